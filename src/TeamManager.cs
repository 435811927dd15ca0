using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One team on the field of the match scene: its AIPlayers (each wrapping the AISimulationPlayer of
/// the team's simulation data), the nine fielders by AIDEF_PLAYER_ROLE2, the batting order and the
/// bench, whose turn at bat is next, the defensive shift, and the runs, hits and walks of each
/// inning. Players get their model for the part they play: fielders when the team takes the field,
/// the batter and runners when they come up.
/// </summary>
public class TeamManager
{
	private AIPlayerManager			m_AIManager;
	private AISimulationTeam		m_SimulationTeam;

	private uint					m_TeamID;
	private uint					m_UniformID;
	private TEAM_TYPE				m_DugOutType;
	private bool					m_bAttack;

	private List<AIPlayer>			m_PlayerList		= new List<AIPlayer>();
	private AIPlayer[]				m_DefensePlayer		= new AIPlayer[9];
	private AIPlayer[]				m_BatterLineUp		= new AIPlayer[(int)BATTER_LINEUP.eBL_MAX];
	private AIPlayer[]				m_SubBatter			= new AIPlayer[6];
	private AIPlayer[]				m_SubPitcher		= new AIPlayer[6];

	// 타석에 들어서는 (또는 들어선) 타순
	private int						m_NextBatter;

	private uint					m_DefenseShiftID	= (uint)DEF_FORMATION.eMMDF_NORMAL;

	private List<int>				m_InningScore		= new List<int>();
	private int						m_Run;
	private int						m_Hit;
	private int						m_Ball;

	#region Setting
	public void SetAIManager( AIPlayerManager aiManager )					{ m_AIManager = aiManager; }
	public void SetSimulationTeamData( AISimulationTeam teamData )			{ m_SimulationTeam = teamData; }
	public AISimulationTeam GetSimulationTeamData()							{ return m_SimulationTeam; }
	public void SetTeamID( uint teamID )									{ m_TeamID = teamID; }
	public byte GetTeamID()													{ return (byte)m_TeamID; }
	public void SetUniformID( uint uniformID )								{ m_UniformID = uniformID; }
	public uint GetUniformID()												{ return m_UniformID; }
	public void SetDugOutType( TEAM_TYPE dugOutType )						{ m_DugOutType = dugOutType; }
	public TEAM_TYPE GetDugOutType()										{ return m_DugOutType; }
	public void SetAttackTeam( bool bAttack )								{ m_bAttack = bAttack; }

	public string GetTeamName()
	{
		BTeamTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_TEAM_TBL ) as BTeamTBL;
		BTeam team;
		if ( !tbl.FindFromTBL( m_TeamID, out team ) )
			return string.Empty;

		return team.m_Name;
	}

	/// <summary>
	/// Adds the players with these card ids, taken from the team's simulation data.
	/// </summary>
	public void AddPlayer( uint[] cardIDList )
	{
		for ( int i = 0; i < cardIDList.Length; ++i )
		{
			if ( cardIDList[i] == 0 || GetPlayer( cardIDList[i] ) != null )
				continue;

			AISimulationPlayer player = m_SimulationTeam.GetPlayer( cardIDList[i] );
			if ( player != null )
				AddPlayer( player );
		}
	}

	public void AddPlayer( AISimulationPlayer player )
	{
		if ( player.GetPlayerCardInfo().GetCardID() == 0 || GetPlayer( player.GetPlayerCardInfo().GetCardID() ) != null )
			return;

		AIPlayer aiPlayer = GameRule.CreateAIPlayer( player.GetPlayerCardInfo(), player.GetPlayerCardBaseInfo() );
		if ( aiPlayer == null )
			return;

		aiPlayer.m_AIPlayerData = player;
		aiPlayer.m_TeamManager = this;
		m_PlayerList.Add( aiPlayer );
	}

	public void SetDefensePosition( uint[] cardIDList )
	{
		for ( int i = 0; i < m_DefensePlayer.Length && i < cardIDList.Length; ++i )
			m_DefensePlayer[i] = GetPlayer( cardIDList[i] );
	}

	public void SetDefensePosition( uint cardID, AIDEF_PLAYER_ROLE2 role )
	{
		m_DefensePlayer[(int)role] = GetPlayer( cardID );
	}

	public void SetBatterLineUP( uint[] cardIDList )
	{
		for ( int i = 0; i < m_BatterLineUp.Length && i < cardIDList.Length; ++i )
			m_BatterLineUp[i] = GetPlayer( cardIDList[i] );
	}

	public void SetBatterLineUP( uint cardID, BATTER_LINEUP order )
	{
		m_BatterLineUp[(int)order] = GetPlayer( cardID );
	}

	public void SetSubBatter( uint[] cardIDList )
	{
		for ( int i = 0; i < m_SubBatter.Length; ++i )
			m_SubBatter[i] = i < cardIDList.Length ? GetPlayer( cardIDList[i] ) : null;
	}

	public void SetSubBatter( uint cardID, int index )
	{
		m_SubBatter[index] = GetPlayer( cardID );
	}

	public void SetSubPitcher( uint[] cardIDList )
	{
		for ( int i = 0; i < m_SubPitcher.Length; ++i )
			m_SubPitcher[i] = i < cardIDList.Length ? GetPlayer( cardIDList[i] ) : null;
	}

	public void SetSubPitcher( uint cardID, int index )
	{
		m_SubPitcher[index] = GetPlayer( cardID );
	}

	/// <summary>
	/// Takes the batting order, the fielders' places, the bench and the pitcher back from the
	/// simulation data, where the substitutions of the game have been written.
	/// </summary>
	public void ReLocatePlayerLineup()
	{
		if ( m_SimulationTeam == null )
			return;

		for ( int i = 0; i < m_BatterLineUp.Length; ++i )
		{
			AIPlayer player = GetPlayer( m_SimulationTeam.m_BatterLineup[i].GetPlayerCardInfo().GetCardID() );
			if ( player == null )
				continue;

			m_BatterLineUp[i] = player;
			AIPLAYER_ROLE role = Utility.ConvertAIPlayerRole( GetPlayerPosition( player ) );
			if ( role != AIPLAYER_ROLE.eAPR_NONE )
				m_DefensePlayer[(int)role] = player;
		}

		for ( int i = 0; i < m_SubBatter.Length; ++i )
			m_SubBatter[i] = GetPlayer( m_SimulationTeam.m_BatterSub[i].GetPlayerCardInfo().GetCardID() );

		for ( int i = 0; i < m_SubPitcher.Length; ++i )
			m_SubPitcher[i] = GetPlayer( m_SimulationTeam.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() );

		AIPlayer pitcher = GetPlayer( m_SimulationTeam.m_Pitcher.GetPlayerCardInfo().GetCardID() );
		if ( pitcher != null )
			m_DefensePlayer[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER] = pitcher;
	}
	#endregion

	#region Players
	public AIPlayer GetPlayer( uint cardID )
	{
		for ( int i = 0; i < m_PlayerList.Count; ++i )
		{
			if ( m_PlayerList[i].m_AIPlayerData.GetPlayerCardInfo().GetCardID() == cardID )
				return m_PlayerList[i];
		}
		return null;
	}

	public AIPlayer GetPitcher()
	{
		return m_DefensePlayer[(int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER];
	}

	public AIPlayer GetDefensePlayer( AIDEF_PLAYER_ROLE2 role )
	{
		return m_DefensePlayer[(int)role];
	}

	public AIPlayer[] GetDefensePlayer()
	{
		return m_DefensePlayer;
	}

	/// <summary>
	/// The batter at that place in the order; places past the ninth go round to the top.
	/// </summary>
	public AIPlayer GetBatter( BATTER_LINEUP order )
	{
		return m_BatterLineUp[(int)order % m_BatterLineUp.Length];
	}

	public AIPlayer GetBatter()
	{
		return m_BatterLineUp[m_NextBatter];
	}

	public AIPlayer GetSubBatter( int index )
	{
		return m_SubBatter[index];
	}

	public AIPlayer GetSubPitcher( int index )
	{
		return m_SubPitcher[index];
	}

	public BPLAYER_DEF_POSITION GetPlayerPosition( AIPlayer player )
	{
		return (BPLAYER_DEF_POSITION)player.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition();
	}

	public int GetBatterCurrLineUP( AIPlayer player )
	{
		for ( int i = 0; player != null && i < m_BatterLineUp.Length; ++i )
		{
			if ( m_BatterLineUp[i] == player )
				return i;
		}
		return -1;
	}

	public int GetBatterCurrLineUP( uint cardID )
	{
		return GetBatterCurrLineUP( GetPlayer( cardID ) );
	}

	public BATTER_LINEUP GetBatterNextLineUP()
	{
		return (BATTER_LINEUP)m_NextBatter;
	}

	public void SetCurrBatterOrder( int order )
	{
		m_NextBatter = order % m_BatterLineUp.Length;
	}

	public void SetNextBatterOrder()
	{
		m_NextBatter = ( m_NextBatter + 1 ) % m_BatterLineUp.Length;
	}

	public void GetBatterLineUpIDList( out uint[] cardIDList )		{ GetIDList( m_BatterLineUp, out cardIDList ); }
	public void GetDefenderLineUpIDList( out uint[] cardIDList )	{ GetIDList( m_DefensePlayer, out cardIDList ); }
	public void GetSubBatterIDList( out uint[] cardIDList )			{ GetIDList( m_SubBatter, out cardIDList ); }
	public void GetSubPitcherIDList( out uint[] cardIDList )		{ GetIDList( m_SubPitcher, out cardIDList ); }

	private static void GetIDList( AIPlayer[] players, out uint[] cardIDList )
	{
		cardIDList = new uint[players.Length];
		for ( int i = 0; i < players.Length; ++i )
			cardIDList[i] = players[i] != null ? players[i].m_AIPlayerData.GetPlayerCardInfo().GetCardID() : 0;
	}

	/// <summary>
	/// The batter whose turn it is, built as the hitter and set as the batting info's batter.
	/// </summary>
	public AIPlayer CreateBatterAndEquip( AIPlayerManager aiManager )
	{
		AIPlayer batter = m_BatterLineUp[m_NextBatter];
		GameRule.BuildAIPlayer( aiManager, batter, AIPLAYER_ROLE.eAPR_HITTER, m_UniformID );

		aiManager.m_BattingInfo.m_Hitter					= batter;
		aiManager.m_BattingInfo.m_RBI						= 0;
		aiManager.m_BattingInfo.m_FlyCatch					= false;
		aiManager.m_BattingInfo.m_PrecedenceRunnerForceOut	= false;
		return batter;
	}

	/// <summary>
	/// The batter at that place in the order, built as the hitter or as a runner.
	/// </summary>
	public AIPlayer CreateBatterAndEquip( int order, AIATK_PLAYER_ROLE role )
	{
		AIPlayer player = m_BatterLineUp[order];
		GameRule.BuildAIPlayer( m_AIManager, player, GetAttackRole( role ), m_UniformID );
		return player;
	}

	private static AIPLAYER_ROLE GetAttackRole( AIATK_PLAYER_ROLE role )
	{
		switch ( role )
		{
			case AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER:	return AIPLAYER_ROLE.eAPR_1ST_RUNNER;
			case AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER:	return AIPLAYER_ROLE.eAPR_2ST_RUNNER;
			case AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER:	return AIPLAYER_ROLE.eAPR_3ST_RUNNER;
			default:									return AIPLAYER_ROLE.eAPR_HITTER;
		}
	}
	#endregion

	#region Change
	/// <summary>
	/// Puts the new player in every place of the old one (order, field, bench) and the old one
	/// in the new one's; the new one takes the old one's part, model place and defensive position.
	/// </summary>
	private void SwapPlayer( AIPlayer oldPlayer, AIPlayer newPlayer )
	{
		AIPlayer[][] places = { m_BatterLineUp, m_DefensePlayer, m_SubBatter, m_SubPitcher };
		for ( int p = 0; p < places.Length; ++p )
		{
			for ( int i = 0; i < places[p].Length; ++i )
			{
				if ( places[p][i] == oldPlayer )
					places[p][i] = newPlayer;
				else if ( places[p][i] == newPlayer )
					places[p][i] = oldPlayer;
			}
		}

		if ( oldPlayer.GetGameObject() != null )
		{
			Vector3 pos = oldPlayer.GetPosition();
			GameRule.BuildAIPlayer( m_AIManager, newPlayer, oldPlayer.GetAIRole(), m_UniformID );
			newPlayer.SetPosition( pos );
			newPlayer.ApplyPJShadow();
			GameObject.Destroy( oldPlayer.GetGameObject() );
		}
	}

	public void ChangePitcher( AIPlayer newPitcher )
	{
		SwapPlayer( GetPitcher(), newPitcher );
	}

	public void ChangeBatter( AIPlayer newBatter )
	{
		SwapPlayer( m_BatterLineUp[m_NextBatter], newBatter );
	}

	public void ChangeRunner( AIPlayer runner, AIPlayer newRunner )
	{
		SwapPlayer( runner, newRunner );
	}

	public void ChangeDefencePlayer( AIPlayer defencePlayer, AIPlayer newPlayer )
	{
		SwapPlayer( defencePlayer, newPlayer );
	}

	/// <summary>
	/// Two fielders trade places: the player goes to the role, the one there to his.
	/// </summary>
	public void SwapDefencePlayer( AIPlayer player, AIDEF_PLAYER_ROLE2 role )
	{
		int from = System.Array.IndexOf( m_DefensePlayer, player );
		AIPlayer other = m_DefensePlayer[(int)role];
		if ( from < 0 || other == null || other == player )
			return;

		m_DefensePlayer[(int)role] = player;
		m_DefensePlayer[from] = other;

		PlayerCard card = player.m_AIPlayerData.GetPlayerCardInfo();
		PlayerCard otherCard = other.m_AIPlayerData.GetPlayerCardInfo();
		int position = card.GetCurrGameDefensePosition();
		card.SetCurrGameDefensePosition( otherCard.GetCurrGameDefensePosition() );
		otherCard.SetCurrGameDefensePosition( position );

		Vector3 spot = player.m_AIPlayerData.m_DefensePosition;
		player.m_AIPlayerData.m_DefensePosition = other.m_AIPlayerData.m_DefensePosition;
		other.m_AIPlayerData.m_DefensePosition = spot;

		player.SetAIRole( (AIPLAYER_ROLE)role );
		other.SetAIRole( (AIPLAYER_ROLE)from );
	}

	/// <summary>
	/// False when the man on the mound cannot pitch on: he is no pitcher or has nothing left.
	/// </summary>
	public bool PitcherChangeCheck()
	{
		AIPlayer pitcher = GetPitcher();
		if ( pitcher == null || !pitcher.m_AIPlayerData.GetPlayerCardBaseInfo().IsPitcher() )
			return false;

		return pitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate() > 0f;
	}

	/// <summary>
	/// False when a fielder stands at a position he cannot play.
	/// </summary>
	public bool MyTeamDefencePositionCheck()
	{
		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( i == (int)AIDEF_PLAYER_ROLE2.eADPR_PITCHER || m_DefensePlayer[i] == null )
				continue;

			PlayerCard card = m_DefensePlayer[i].m_AIPlayerData.GetPlayerCardInfo();
			if ( card.GetBatterPositionStat( (BPLAYER_DEF_POSITION)card.GetCurrGameDefensePosition() ) < 0 )
				return false;
		}
		return true;
	}

	public void CalcPitcherStrength( PITCHER_ADJ_STRENGTH adjStrength )
	{
		GetPitcher().CalcPitcherStrength( adjStrength );
	}

	public void UpdateTeamCalcAIStat()
	{
		for ( int i = 0; i < m_PlayerList.Count; ++i )
			m_PlayerList[i].CalcAIStat();
	}
	#endregion

	#region Field
	public uint GetDefenseShiftID()
	{
		return m_DefenseShiftID;
	}

	public void ChangeDefenseShift( uint shiftID )
	{
		m_DefenseShiftID = shiftID;
		InitializeDefPosition();
	}

	/// <summary>
	/// The team takes the field at the start of its half inning, or stays off it while batting.
	/// </summary>
	public void InitializeInning()
	{
		if ( m_bAttack )
			return;

		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null )
				GameRule.BuildAIPlayer( m_AIManager, m_DefensePlayer[i], (AIPLAYER_ROLE)i, m_UniformID );
		}
		InitializeDefPosition();
	}

	/// <summary>
	/// Before each batter: the fielders go back to their places and wait.
	/// </summary>
	public void InitializeTurn()
	{
		if ( m_bAttack )
			return;

		InitStopAI( null );
		InitializeDefPosition();
		StartDefenseWait();
	}

	/// <summary>
	/// The half inning is over: the team's players leave the field.
	/// </summary>
	public void CloseInning()
	{
		for ( int i = 0; i < m_PlayerList.Count; ++i )
		{
			if ( m_PlayerList[i].GetGameObject() != null )
				GameObject.Destroy( m_PlayerList[i].GetGameObject() );
		}
	}

	/// <summary>
	/// Every fielder at his place in the team's shift, facing home plate.
	/// </summary>
	public void InitializeDefPosition()
	{
		FormationData formation;
		if ( !GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData( m_DefenseShiftID, out formation ) )
			return;

		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			AIPlayer player = m_DefensePlayer[i];
			if ( player == null || player.GetGameObject() == null )
				continue;

			player.GetGameObject().SetActive( true );
			player.SetPosition( formation.GetPosition( (AIDEF_PLAYER_ROLE2)i ) );
			player.LookAt( Vector3.zero, false );
			player.ApplyPJShadow();
		}
	}

	public void SetRepositionPitcher()
	{
		AIPlayer pitcher = GetPitcher();
		FormationData formation;
		if ( pitcher == null || pitcher.GetGameObject() == null || !GlobalData.GetLevelManager().m_FormationDataManager.FindDefShiftData( m_DefenseShiftID, out formation ) )
			return;

		pitcher.GetGameObject().SetActive( true );
		pitcher.SetPosition( formation.GetPosition( AIDEF_PLAYER_ROLE2.eADPR_PITCHER ) );
		pitcher.LookAt( Vector3.zero, false );
		pitcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_P_WAIT_1 );
	}

	/// <summary>
	/// The line-up scene: the fielders take their places and the pitcher walks to the mound.
	/// </summary>
	public void SetPitcherAdmission()
	{
		InitializeDefPosition();
		SetRepositionPitcher();
	}

	/// <summary>
	/// The fielders leave the field between innings.
	/// </summary>
	public void SetDefencePullOut()
	{
		InitStopAI( null );
		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null && m_DefensePlayer[i].GetGameObject() != null )
				m_DefensePlayer[i].GetGameObject().SetActive( false );
		}
	}

	/// <summary>
	/// A home run: the fielders give up on the ball and watch.
	/// </summary>
	public void HomeRunShift()
	{
		InitStopAI( null );
		StartDefenseWait();
	}

	public void InitStopAI( AIPlayer except )
	{
		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null && m_DefensePlayer[i] != except && m_DefensePlayer[i].GetGameObject() != null )
				m_DefensePlayer[i].InitStopAI();
		}
	}

	// 투수와 포수를 뺀 야수들
	private void PlayFielderMotion( PLAYER_MOTION_TYPE motion )
	{
		for ( int i = (int)AIDEF_PLAYER_ROLE2.eADPR_FBMAN; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null && m_DefensePlayer[i].GetGameObject() != null )
				m_DefensePlayer[i].PlayAnimation( motion );
		}
	}

	public void StartDefenseReady()
	{
		PlayFielderMotion( PLAYER_MOTION_TYPE.ePMT_D_READY );
	}

	public void StartDefenseWait()
	{
		PlayFielderMotion( PLAYER_MOTION_TYPE.ePMT_D_WAIT );
	}

	public void SetDefenderWait2Motion()
	{
		PlayFielderMotion( PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT );

		AIPlayer catcher = m_DefensePlayer[(int)AIDEF_PLAYER_ROLE2.eADPR_CATCHER];
		if ( catcher != null && catcher.GetGameObject() != null )
			catcher.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_C_WAIT );
	}

	public void Update()
	{
		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null && m_DefensePlayer[i].GetGameObject() != null )
				m_DefensePlayer[i].UpdateWithMotion();
		}
	}

	public void ApplyShadow( SHADOW_OPTION shadowOption )
	{
		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null && m_DefensePlayer[i].GetBipedLinker() != null )
				m_DefensePlayer[i].GetBipedLinker().ApplyShadowOption( shadowOption );
		}
	}

	public void ActiveNameCard( bool bActive )
	{
		for ( int i = 0; i < m_PlayerList.Count; ++i )
		{
			if ( m_PlayerList[i].GetGameObject() != null && m_PlayerList[i].GetBipedLinker() != null )
				m_PlayerList[i].GetBipedLinker().ActiveNameCard( bActive );
		}
	}

	public void ClearAttrText2Attack()
	{
		for ( int i = 0; i < m_BatterLineUp.Length; ++i )
		{
			if ( m_BatterLineUp[i] != null && m_BatterLineUp[i].GetGameObject() != null && m_BatterLineUp[i].GetBipedLinker() != null )
				m_BatterLineUp[i].GetBipedLinker().ActiveAttrCard( false );
		}
	}

	public void ClearAttrText2Defense()
	{
		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null && m_DefensePlayer[i].GetGameObject() != null && m_DefensePlayer[i].GetBipedLinker() != null )
				m_DefensePlayer[i].GetBipedLinker().ActiveAttrCard( false );
		}
	}

	public void OnDrawGizmos()
	{
		for ( int i = 0; i < m_DefensePlayer.Length; ++i )
		{
			if ( m_DefensePlayer[i] != null )
				m_DefensePlayer[i].m_AIPlayerData.OnDrawGizmos();
		}
	}
	#endregion

	#region Score
	public void AddInningScore( int inning )
	{
		while ( m_InningScore.Count <= inning )
			m_InningScore.Add( 0 );
		++m_InningScore[inning];
	}

	public void SetInningScore( int inning, int score )
	{
		while ( m_InningScore.Count <= inning )
			m_InningScore.Add( 0 );
		m_InningScore[inning] = score;
	}

	public int GetInningScore( int inning )
	{
		return inning < m_InningScore.Count ? m_InningScore[inning] : 0;
	}

	public void SetRun( int run )		{ m_Run = run; }
	public void SetHit( int hit )		{ m_Hit = hit; }
	public int GetHit()					{ return m_Hit; }
	public void AddHit()				{ ++m_Hit; }
	public void SetBall( int ball )		{ m_Ball = ball; }
	public int GetBall()				{ return m_Ball; }
	public void AddBall()				{ ++m_Ball; }
	#endregion
}
