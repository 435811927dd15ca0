/// <summary>
/// Holds battle-mode state for the player's side ("My") and the opponent ("User"): match counters,
/// team and uniform settings, add-state arrays, and batter and pitcher lineups of 15 and 11 slots.
/// Initialize resets the counters and then calls Control_InitLineUp, which replaces every lineup
/// slot with a new empty entry. Control_CheckData reports whether the player's lineup has been
/// filled in. Control_InitDataAndDB pairs the in-memory reset with deleting the stored battle-mode
/// data.
/// </summary>
public class BattleModeData
{
	public int m_SeasonCount = 0;
	public int m_MatchID = 0;
	public int m_DailyCount = 0;
	public bool m_HomeGround = false;

	public int m_MyTeamDeck = 0;
	public int m_MyUniform = 0;
	public int m_MyUniformItem = 0;
	public int m_MyTeamID = 0;
	public int m_MyTeamRate = 0;
	public int m_MyRank = 0;
	public int[] m_MySupervisionAddState = new int[ 10 ];
	public int m_MySupervisionID = 0;
	/// <summary>
	/// These arrays start full of nulls, so Control_InitLineUp must run before any slot is read.
	/// </summary>
	public BattleModeDataLineUp[] m_MyBatterLineUp = new BattleModeDataLineUp[ 15 ];
	public BattleModeDataLineUp[] m_MyPictherLineUp = new BattleModeDataLineUp[ 11 ];

	public int m_UserGameID = 0;
	public int m_UserTeamDeck = 0;
	public int m_UserUniform = 0;
	public int m_UserUniformItem = 0;
	public int m_UserTeamID = 0;
	public int m_UserTeamRate = 0;
	public int m_UserRank = 0;
	public int m_UserScore = 0;
	public int m_UserGetWinScore = 0;
	public int m_UserGetLoseScore = 0;
	public string m_UserTeamName = string.Empty;
	public E_COUNTRY_CODE m_UserCountry = E_COUNTRY_CODE.eCC_NORTH_AMERICA;
	public int[] m_UserSupervisionAddState = new int[ 10 ];
	public int m_UserSupervisionID = 0;
	public BattleModeDataLineUp[] m_UserBatterLineUp = new BattleModeDataLineUp[ 15 ];
	public BattleModeDataLineUp[] m_UserPictherLineUp = new BattleModeDataLineUp[ 11 ];

	public void Initialize()
	{
		m_SeasonCount = 0;
		m_MatchID = 0;
		m_DailyCount = 0;
		m_HomeGround = false;

		Control_InitLineUp();
	}

	public void Control_InitLineUp()
	{
		m_MyTeamDeck = 0;
		m_MyUniform = 0;
		m_MyUniformItem = 0;
		m_MyTeamID = 0;
		m_MyTeamRate = 0;
		m_MyRank = 0;

		for( int i = 0; i < m_MySupervisionAddState.Length; ++i )
		{
			m_MySupervisionAddState[i] = 0;
		}
		m_MySupervisionID = 0;
		// A single loop fills the My and User batter arrays at the same index, so both arrays must
		// keep the same length. The pitcher loop below pairs its arrays the same way.
		for( int i = 0; i < m_MyBatterLineUp.Length; ++i )
		{
			m_MyBatterLineUp[i] = new BattleModeDataLineUp();
			// A value of -1 in m_CardType and in both positions marks a slot as empty, and
			// Control_CheckData tests for that value.
			m_MyBatterLineUp[i].m_CardType = -1;
			m_MyBatterLineUp[i].m_PlayerCardID = 0;
			m_MyBatterLineUp[i].m_SlotIndex = 0;
			m_MyBatterLineUp[i].m_SlotIndex2 = 0;
			m_MyBatterLineUp[i].m_Position = -1;
			m_MyBatterLineUp[i].m_Position2 = -1;
			for( int j = 0; j < m_MyBatterLineUp[i].m_AddState.Length; ++j )
			{
				m_MyBatterLineUp[i].m_AddState[j] = 0;
			}
			for( int j = 0; j < m_MyBatterLineUp[i].m_HiddenStat.Length; ++j )
			{
				m_MyBatterLineUp[i].m_HiddenStat[j] = 0;
			}

			m_UserBatterLineUp[i] = new BattleModeDataLineUp();
			m_UserBatterLineUp[i].m_CardType = -1;
			m_UserBatterLineUp[i].m_PlayerCardID = 0;
			m_UserBatterLineUp[i].m_SlotIndex = 0;
			m_UserBatterLineUp[i].m_SlotIndex2 = 0;
			m_UserBatterLineUp[i].m_Position = -1;
			m_UserBatterLineUp[i].m_Position2 = -1;
			for( int j = 0; j < m_UserBatterLineUp[i].m_AddState.Length; ++j )
			{
				m_UserBatterLineUp[i].m_AddState[j] = 0;
			}
			for( int j = 0; j < m_UserBatterLineUp[i].m_HiddenStat.Length; ++j )
			{
				m_UserBatterLineUp[i].m_HiddenStat[j] = 0;
			}
		}

		m_UserGameID = 0;
		m_UserTeamDeck = 0;
		m_UserUniform = 0;
		m_UserUniformItem = 0;
		m_UserTeamID = 0;
		m_UserTeamRate = 0;
		m_UserRank = 0;
		m_UserScore = 0;
		m_UserGetWinScore = 0;
		m_UserGetLoseScore = 0;
		m_UserTeamName = string.Empty;
		m_UserCountry = E_COUNTRY_CODE.eCC_NORTH_AMERICA;

		m_UserSupervisionID = 0;
		for( int i = 0; i < m_UserSupervisionAddState.Length; ++i )
		{
			m_UserSupervisionAddState[i] = 0;
		}
		for( int i = 0; i < m_MyPictherLineUp.Length; ++i )
		{
			m_MyPictherLineUp[i] = new BattleModeDataLineUp();
			m_MyPictherLineUp[i].m_CardType = -1;
			m_MyPictherLineUp[i].m_PlayerCardID = 0;
			m_MyPictherLineUp[i].m_SlotIndex = 0;
			m_MyPictherLineUp[i].m_SlotIndex2 = 0;
			m_MyPictherLineUp[i].m_Position = -1;
			m_MyPictherLineUp[i].m_Position2 = -1;
			for( int j = 0; j < m_MyPictherLineUp[i].m_AddState.Length; ++j )
			{
				m_MyPictherLineUp[i].m_AddState[j] = 0;
			}
			for( int j = 0; j < m_MyPictherLineUp[i].m_HiddenStat.Length; ++j )
			{
				m_MyPictherLineUp[i].m_HiddenStat[j] = 0;
			}
				
			m_UserPictherLineUp[i] = new BattleModeDataLineUp();
			m_UserPictherLineUp[i].m_CardType = -1;
			m_UserPictherLineUp[i].m_PlayerCardID = 0;
			m_UserPictherLineUp[i].m_SlotIndex = 0;
			m_UserPictherLineUp[i].m_SlotIndex2 = 0;
			m_UserPictherLineUp[i].m_Position = -1;
			m_UserPictherLineUp[i].m_Position2 = -1;
			for( int j = 0; j < m_UserPictherLineUp[i].m_AddState.Length; ++j )
			{
				m_UserPictherLineUp[i].m_AddState[j] = 0;
			}
			for( int j = 0; j < m_UserPictherLineUp[i].m_HiddenStat.Length; ++j )
			{
				m_UserPictherLineUp[i].m_HiddenStat[j] = 0;
			}
		}
	}

	public bool Control_CheckData()
	{
		bool isSccess = false;

		// Only the first batter slot is checked: a card type other than -1 there counts as data
		// being present. Before Control_InitLineUp has run, this slot is null and the check
		// throws.
		if( m_MyBatterLineUp[0].m_CardType != -1 )
		{
			isSccess = true;
		}

		return isSccess;
	}

	public void Control_InitDataAndDB()
	{
		// The in-memory fields are reset before the stored battle-mode data is deleted through the
		// level manager.
		Initialize();
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnBattleModeGameDataDB.DeleteData();
	}
}

/// <summary>
/// One lineup slot: a card ID and card type, two slot indexes, two positions, ten add-state values
/// and three hidden stats. Each instance allocates its own arrays.
/// </summary>
public class BattleModeDataLineUp
{
	public int m_CardType;
	public int m_PlayerCardID;
	public int m_SlotIndex;
	public int m_SlotIndex2;
	public int m_Position;
	public int m_Position2;
	public int[] m_AddState = new int[ 10 ];
	public int[] m_HiddenStat = new int[ 3 ];
}
