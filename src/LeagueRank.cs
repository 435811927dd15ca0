/*
 * Keeps the league standings and player leaderboards, and derives season awards from them.
 * UpdateTeamRank copies the league teams and sorts them. It splits them into six division lists
 * plus an AL and an NL wildcard list, then assigns ranks and games behind through CalcRank.
 * UpdatePlayerRankList rebuilds the AL/NL batter and pitcher card lists from other teams' rosters
 * and the player's own equipped cards. Every leaderboard method filters and sorts a new list drawn
 * from those four lists. UpdateTitleHolder reads the same lists to fill the award and silver
 * slugger cards, so it must run after UpdatePlayerRankList.
 */
using System.Collections.Generic;

//--------------------------------------
//
// リーグのランキングをソートして扱うクラス
//
//--------------------------------------

public class LeagueRank
{

	#region private data

	// チームランキング
	private List<TeamResult> m_TeamRanking = new List<TeamResult>();
	/// <summary>
	/// Division standings filled by UpdateTeamRank in the order TeamRankComparer gives. Index 0 is
	/// the division leader, and index n-1 is the team at position n, which can share a lower rank
	/// number when teams tie.
	/// </summary>
	private List<TeamResult> m_AL_Ranking_West = new List<TeamResult>();
	private List<TeamResult> m_NL_Ranking_West = new List<TeamResult>();
	private List<TeamResult> m_AL_Ranking_Central = new List<TeamResult>();
	private List<TeamResult> m_NL_Ranking_Central = new List<TeamResult>();
	private List<TeamResult> m_AL_Ranking_East = new List<TeamResult>();
	private List<TeamResult> m_NL_Ranking_East = new List<TeamResult>();
	/// <summary>
	/// Up to five teams per league that are not first in their own division, in overall sorted
	/// order. CalcRank gives them a wildcard rank and games behind the first entry of this list.
	/// </summary>
	private List<TeamResult> m_AL_Ranking_Wildcard = new List<TeamResult>();
	private List<TeamResult> m_NL_Ranking_Wildcard = new List<TeamResult>();

	/// <summary>
	/// Cards ranked as batters. AddBatter also puts pitchers here, so every method that builds a
	/// hitter leaderboard drops cards whose main position is pitcher.
	/// </summary>
	private List<PlayerCard> m_ALRankBatterList = new List<PlayerCard>();
	private List<PlayerCard> m_NLRankBatterList = new List<PlayerCard>();

	/// <summary>
	/// Cards ranked as pitchers: starting and sub pitcher slots of other rosters plus the player's
	/// own equipped pitchers. Only cards with at least one game are added.
	/// </summary>
	private List<PlayerCard> m_ALRankPitcherList = new List<PlayerCard>();
	private List<PlayerCard> m_NLRankPitcherList = new List<PlayerCard>();

	/// <summary>
	/// One card per SEASON_AWARDS value. The cards are created once in the constructor and
	/// overwritten in place by the award methods and SetAwardPlayer, so a card returned by
	/// GetAwardPlayer reflects later updates.
	/// </summary>
	private PlayerCard[] m_AwardPlayer = new PlayerCard[(int)SEASON_AWARDS.eSA_MAX];

	/// <summary>
	/// Silver slugger cards per league, indexed by BPLAYER_DEF_POSITION. CalcSlugger fills every
	/// slot from eBPDP_DH upward except the pitcher slot.
	/// </summary>
	private PlayerCard[] m_AL_SilverSlugger = new PlayerCard[(int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX];
	private PlayerCard[] m_NL_SilverSlugger = new PlayerCard[(int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX];
	
	#endregion

	#region public method

	/// <summary>
	/// Creates every award and slugger card up front so later methods can write into the arrays
	/// without null checks. Award cards also get Init(); slugger cards are only constructed.
	/// </summary>
	public LeagueRank()
	{
		for( int i = 0; i < (int)SEASON_AWARDS.eSA_MAX; i++ )
		{
			m_AwardPlayer[i] = new PlayerCard();
			m_AwardPlayer[i].Init();
		}


		// Both slugger arrays share this bound, which is what lets SetAwardPlayerRecord walk them
		// with one index.
		for(int i = 0; i < (int)BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; i++)
		{
			m_AL_SilverSlugger[i] = new PlayerCard();
			m_NL_SilverSlugger[i] = new PlayerCard();
		}
	}
	/// <summary>
	/// Clears the award card contents and empties the division, wildcard and player lists.
	/// m_TeamRanking and the slugger cards are not touched here; UpdateTeamRank clears
	/// m_TeamRanking itself before refilling it.
	/// </summary>
	public void Reset()
	{
		for( int i = 0; i < (int)SEASON_AWARDS.eSA_MAX; i++ )
		{
			m_AwardPlayer[i].Clear();
		}


		m_AL_Ranking_West.Clear();
		m_NL_Ranking_West.Clear();
		m_AL_Ranking_Central.Clear();
		m_NL_Ranking_Central.Clear();
		m_AL_Ranking_East.Clear();
		m_NL_Ranking_East.Clear();
		m_AL_Ranking_Wildcard.Clear();
		m_NL_Ranking_Wildcard.Clear();

		m_ALRankBatterList.Clear();
		m_NLRankBatterList.Clear();

		m_ALRankPitcherList.Clear();
		m_NLRankPitcherList.Clear();
	}

	/// <summary>
	/// Rebuilds the batter and pitcher lists from current roster data. Run it before
	/// UpdateTitleHolder or any leaderboard method, because those only read these lists.
	/// </summary>
	public void UpdatePlayerRankList()
	{
		SetBatterRankList();
		SetPitcherRankList();
	}

	/// <summary>
	/// Recomputes the awards from the current player lists. The World Series MVP is not among them;
	/// it is set only through CalcWorldSeriesMVP. Each step leaves its award card unchanged when
	/// its leaderboard comes back empty.
	/// </summary>
	public void UpdateTitleHolder()
	{
		CalcALCyYoungAward();
		CalcNLCyYoungAward();
		CalcALHankAaronAward();
		CalcNLHankAaronAward();
		CalcALReliefManPointAward();
		CalcNLReliefManPointAward();
		CalcALMVPAward();
		CalcNLMVPAward();
		CalcBatterTripleCrown();
		CalcPitcherTripleCrown();
		CalcSlugger();
	}

	/// <summary>
	/// Rebuilds all standings from scratch. Every list is cleared first, so repeated calls give the
	/// same result and never duplicate teams.
	/// </summary>
	public void UpdateTeamRank()
	{
		m_TeamRanking.Clear();
		m_AL_Ranking_West.Clear();
		m_NL_Ranking_West.Clear();
		m_AL_Ranking_Central.Clear();
		m_NL_Ranking_Central.Clear();
		m_AL_Ranking_East.Clear();
		m_NL_Ranking_East.Clear();

		m_AL_Ranking_Wildcard.Clear();
		m_NL_Ranking_Wildcard.Clear();

		// TeamResult is a reference type, since CalcRank assigns fields on the foreach variable.
		// The rank fields written below therefore land on the league's own team info, which
		// GetTeamRank later reads back.
		Dictionary<byte, TeamResult> teamList = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfoList();

		foreach( KeyValuePair<byte, TeamResult> elem in teamList )
		{
			m_TeamRanking.Add( elem.Value );
		}

		// The whole league is sorted once and then distributed in that order. Each division and
		// wildcard list therefore comes out already sorted and needs no second sort.
		m_TeamRanking.Sort(new TeamRankComparer());

		// Each team goes to its division list, and a team that is not its division's leader is
		// also offered to its league's wildcard list. Example: AL order East1, East2, West1,
		// Central1, West2 gives the wildcard list East2, West2.
		foreach( TeamResult elem in m_TeamRanking )
		{
			switch( elem.m_Division )
			{
				case LEAGUE_DIVISION.eLD_AL_CENTRAL :
					m_AL_Ranking_Central.Add(elem);
					
					// A count above 1 right after the Add means an earlier team already leads this
					// division, so division leaders never enter the wildcard list; the list stops
					// growing at five.
					if(m_AL_Ranking_Central.Count > 1)
					{
						if(m_AL_Ranking_Wildcard.Count < 5)
							m_AL_Ranking_Wildcard.Add(elem);
						
					}

					break;
				case LEAGUE_DIVISION.eLD_AL_EAST :
					m_AL_Ranking_East.Add(elem);
					
					if(m_AL_Ranking_East.Count > 1)
					{
						if(m_AL_Ranking_Wildcard.Count < 5)
							m_AL_Ranking_Wildcard.Add(elem);
					
					}
					break;
				case LEAGUE_DIVISION.eLD_AL_WEST :
					m_AL_Ranking_West.Add(elem);
					
					if(m_AL_Ranking_West.Count > 1)
					{
						if(m_AL_Ranking_Wildcard.Count < 5)
							m_AL_Ranking_Wildcard.Add(elem);
					
					}
					break;
				case LEAGUE_DIVISION.eLD_NL_CENTRAL :
					m_NL_Ranking_Central.Add(elem);
					if(m_NL_Ranking_Central.Count > 1)
					{
						if(m_NL_Ranking_Wildcard.Count < 5)
							m_NL_Ranking_Wildcard.Add(elem);
					
					}
					break;
				case LEAGUE_DIVISION.eLD_NL_EAST :
					m_NL_Ranking_East.Add(elem);
					
					if(m_NL_Ranking_East.Count > 1)
					{
						if(m_NL_Ranking_Wildcard.Count < 5)
							m_NL_Ranking_Wildcard.Add(elem);
					}
					break;
				case LEAGUE_DIVISION.eLD_NL_WEST :
					m_NL_Ranking_West.Add(elem);
					
					if(m_NL_Ranking_West.Count > 1)
					{
						if(m_NL_Ranking_Wildcard.Count < 5)
							m_NL_Ranking_Wildcard.Add(elem);
					}
					break;
			}
		}

		// Division lists are ranked with bWildCard false, which also saves each team's previous
		// division rank before overwriting it.
		CalcRank(m_AL_Ranking_Central, false);
		CalcRank(m_AL_Ranking_East, false);
		CalcRank(m_AL_Ranking_West, false);
		CalcRank(m_NL_Ranking_Central, false);
		CalcRank(m_NL_Ranking_East, false);
		CalcRank(m_NL_Ranking_West, false);
		// Wildcard ranking writes only the wildcard fields, so a team keeps both its division rank
		// and its wildcard rank.
		CalcRank(m_AL_Ranking_Wildcard, true);
		CalcRank(m_NL_Ranking_Wildcard, true);
	}

	/// <summary>
	/// Assigns ranks and games behind along an already-sorted list. A team shares the previous
	/// team's rank only when both its AVG and its wins minus losses equal the previous team's.
	/// Otherwise it takes its 1-based position, so a tie between the first two gives ranks 1, 1, 3.
	/// Games behind is half the gap in wins minus losses from the list's first team.
	/// </summary>
	private void CalcRank(List<TeamResult> TeamRankList, bool bWildCard)
	{
		
		byte rank = 1;
		byte currentRank = 0;
		float avg = 0;
		// -100 marks that the first team's wins minus losses has not been captured yet; the first
		// pass through the loop replaces it.
		int FirstWin = -100;
		int AfterWin = 0;
		int temp = 0;

		foreach(TeamResult team in TeamRankList)
		{


			if(!bWildCard)
			{
				// Copied before m_CurrDivisionRank is overwritten below, so the rank from the
				// previous update survives one more update.
				team.m_PrevDivisionRank = team.m_CurrDivisionRank;
			}
			

			if(FirstWin == -100)
			{
				FirstWin = team._WIN - team._LOSE;
			}

			AfterWin = team._WIN - team._LOSE;
			currentRank++;
			// avg and temp hold the previous team's values. For the first team both start at 0 and
			// rank is already 1, so the first team always ends with rank 1.
			if(team.AVG != avg)
			{
				rank = currentRank;
			}
			else if(temp != AfterWin)
			{
				rank = currentRank;
			}

			if(bWildCard)
			{
				team.m_WildCardRank = rank;
				// Example: the first team at 60-40 gives FirstWin 20, and a team at 55-45 has
				// AfterWin 10, so it is (20 - 10) * 0.5 = 5.0 games behind. The first team itself
				// always gets 0.
				team.m_WildCardGameBehind = (FirstWin - AfterWin)*0.5f;
			}
			else
			{
				team.m_CurrDivisionRank = rank;
				team.m_DivisionGameBehind = (FirstWin - AfterWin)*0.5f;
			}

			
			avg = team.AVG;
			temp = team._WIN - team._LOSE;

		}
		
	}

	/// <summary>
	/// Returns the current division rank stored on the league's team info, or 0 when the team UID
	/// is unknown. The value is only current after UpdateTeamRank has run.
	/// </summary>
	public int GetTeamRank( byte btTeamUID )
	{
		TeamResult teamResult = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo( btTeamUID );

		if( teamResult != null ) {
			return teamResult.m_CurrDivisionRank;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Returns the team's match count, or 0 for an unknown team UID. The rank filters use this
	/// count as their qualification base.
	/// </summary>
	public int GetTeamMatchCount(byte btTeamUID)
	{
		TeamResult teamResult = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo( btTeamUID );

		if( teamResult != null ) {
			return teamResult.GetTeamMatchCount();
		} else {
			return 0;
		}
	}

	/// <summary>
	/// Returns the stored award card itself, indexed directly by the SEASON_AWARDS value.
	/// </summary>
	public PlayerCard GetAwardPlayer(SEASON_AWARDS eAwardsType)
	{
		return m_AwardPlayer[(int)eAwardsType];
	}


	/// <summary>
	/// bAL selects the AL or NL slugger array, and pos must be below eBPDP_BEST_MAX.
	/// </summary>
	public PlayerCard GetSlugger(BPLAYER_DEF_POSITION pos, bool bAL)
	{
		if(bAL)
			return m_AL_SilverSlugger[(int)pos];
		else
			return m_NL_SilverSlugger[(int)pos];
	}

	/// <summary>
	/// Writes an award result that arrives as raw bytes, setting only the team ID and card ID;
	/// record values are applied later through SetAwardPlayerRecord. The league of btTeamUID
	/// decides which slugger array, or which league-specific award slot, receives the result.
	/// </summary>
	public void SetAwardPlayer(byte btAwardType, byte btAwardParam, byte btTeamUID, int nCardID)
	{
		TEAM_LEAGUE eLeague = Utility.GetLeague(btTeamUID);
		if(btAwardType == (byte)E_LEAGUE_AWARD_TYPE.eLAT_SIVER_SLUGGER)
		{
			if(eLeague == TEAM_LEAGUE.AL)
			{
				// btAwardParam indexes the position array directly, so it must be below eBPDP_BEST_MAX.
				m_AL_SilverSlugger[btAwardParam].SetTeamID( btTeamUID );
				m_AL_SilverSlugger[btAwardParam].SetCardID( (uint)nCardID );
			}
			else
			{
				m_NL_SilverSlugger[btAwardParam].SetTeamID( btTeamUID );
				m_NL_SilverSlugger[btAwardParam].SetCardID( (uint)nCardID );

			}
		}
		else
		{
			// SeasonAwardPlayer.GetAwardType maps the award type together with the league to the
			// m_AwardPlayer slot index.
			SEASON_AWARDS eAwardsType = SeasonAwardPlayer.GetAwardType((E_LEAGUE_AWARD_TYPE)btAwardType, eLeague);
			m_AwardPlayer[(int)eAwardsType].SetTeamID( btTeamUID );
			m_AwardPlayer[(int)eAwardsType].SetCardID( (uint)nCardID );
		}
	}
	/// <summary>
	/// Applies one record value to every award and slugger card whose card ID matches, so a player
	/// holding several awards gets the value on each of those cards. It needs the card IDs that
	/// SetAwardPlayer set beforehand.
	/// </summary>
	public void SetAwardPlayerRecord(byte btTeamUID, int nCardID, byte btRecordType, int nRecordValue )
	{
		// Only the first eight award slots are scanned here.
		for(int i = 0; i < 8; i++)
		{
			if( m_AwardPlayer[i].GetCardID() == nCardID )
			{
				m_AwardPlayer[i].SetTotalRecordValue((PLAYERCARD_RECORD)btRecordType, nRecordValue);
			}
		}

		// The AL and NL slugger arrays have the same length, so one index walks both of them.
		for(int i = 0; i < m_AL_SilverSlugger.Length; i++)
		{
			if(m_AL_SilverSlugger[i].GetCardID() == nCardID)
				m_AL_SilverSlugger[i].SetTotalRecordValue((PLAYERCARD_RECORD)btRecordType, nRecordValue);
			if(m_NL_SilverSlugger[i].GetCardID() == nCardID)
				m_NL_SilverSlugger[i].SetTotalRecordValue((PLAYERCARD_RECORD)btRecordType, nRecordValue);
			
		}
	}

	/// <summary>
	/// Returns the stored division list rather than a copy, so a caller's changes alter the
	/// standings. An unknown division gives null.
	/// </summary>
	public List<TeamResult> GetDivisionRank( LEAGUE_DIVISION eDivision )
	{
		switch( eDivision ) {
		case LEAGUE_DIVISION.eLD_AL_WEST:
			return m_AL_Ranking_West;
		case LEAGUE_DIVISION.eLD_AL_CENTRAL:
			return m_AL_Ranking_Central;
		case LEAGUE_DIVISION.eLD_AL_EAST:
			return m_AL_Ranking_East;
		case LEAGUE_DIVISION.eLD_NL_WEST:
			return m_NL_Ranking_West;
		case LEAGUE_DIVISION.eLD_NL_CENTRAL:
			return m_NL_Ranking_Central;
		case LEAGUE_DIVISION.eLD_NL_EAST:
			return m_NL_Ranking_East;
		default:
			return null;
		}
	}

	/// <summary>
	/// btRank is 1-based, so rank 1 reads index 0. A rank above the division's team count, or an
	/// unmatched division, returns null. This returns the team at that list position, whose stored
	/// rank can be lower when teams tie.
	/// </summary>
	public TeamResult GetDivisionRankTeamInfo(LEAGUE_DIVISION eDivision, byte btRank )
	{
		switch( eDivision ) {
		case LEAGUE_DIVISION.eLD_AL_WEST:
			if(btRank <= m_AL_Ranking_West.Count) {
				return m_AL_Ranking_West[btRank-1];
			}
			break;
		case LEAGUE_DIVISION.eLD_AL_CENTRAL:
			if(btRank <= m_AL_Ranking_Central.Count) {
				return m_AL_Ranking_Central[btRank-1];
			}
			break;
		case LEAGUE_DIVISION.eLD_AL_EAST:
			if(btRank <= m_AL_Ranking_East.Count) {
				return m_AL_Ranking_East[btRank-1];
			}
			break;
		case LEAGUE_DIVISION.eLD_NL_WEST:
			if(btRank <= m_NL_Ranking_West.Count) {
				return m_NL_Ranking_West[btRank-1];
			}
			break;
		case LEAGUE_DIVISION.eLD_NL_CENTRAL:
			if(btRank <= m_NL_Ranking_Central.Count) {
				return m_NL_Ranking_Central[btRank-1];
			}
			break;
		case LEAGUE_DIVISION.eLD_NL_EAST:
			if(btRank <= m_NL_Ranking_East.Count) {
				return m_NL_Ranking_East[btRank-1];
			}
			break;
		}
		return null;
	}

	/// <summary>
	/// Same 1-based lookup over the AL or NL wildcard list; a rank above that list's count returns
	/// null.
	/// </summary>
	public TeamResult GetWildcardRankTeamInfo( bool bAmericanLeague, byte btRank )
	{
		if( bAmericanLeague ) {
			if( btRank <= m_AL_Ranking_Wildcard.Count ) {
				return m_AL_Ranking_Wildcard[btRank-1];
			}
		} else {
			if( btRank <= m_NL_Ranking_Wildcard.Count ) {
				return m_NL_Ranking_Wildcard[btRank-1];
			}
		}
		return null;
	}

	
	
	/// <summary>
	/// Only the first two entries of each wildcard list are checked. Both lists must therefore hold
	/// at least two teams, which requires UpdateTeamRank to have found two non-leaders in each
	/// league.
	/// </summary>
	public bool IsWildCardTeam( byte btTeamUID )
	{
		if( m_AL_Ranking_Wildcard[0].m_teamUID == btTeamUID ) {
			return true;
		} else if( m_AL_Ranking_Wildcard[1].m_teamUID == btTeamUID ) {
			return true;
		} else if( m_NL_Ranking_Wildcard[0].m_teamUID == btTeamUID ) {
			return true;
		} else if( m_NL_Ranking_Wildcard[1].m_teamUID == btTeamUID ) {
			return true;
		}

		return false;
	}
	//Player Rank

	private void SetBatterRankList()
	{
		// Builds the AL and NL batter lists. Other teams' rosters come from the league's player
		// data and are routed by the league of their team UID. The player's own equipped batters
		// and pitchers are then appended to the list for their own league.
		m_ALRankBatterList.Clear();
		m_NLRankBatterList.Clear();

		Dictionary<byte, TeamPlayerData> teamList = LeagueManager.LeagueInfo.GetLeaguePlayer().GetPlayerList();

		foreach( KeyValuePair<byte, TeamPlayerData> elem in teamList )
		{
			if(Utility.GetLeague((byte)Utility.GetTeamUID(elem.Value.m_teamUID)) == TEAM_LEAGUE.AL)				
				AddBatter(elem.Value, m_ALRankBatterList);
			else
				AddBatter(elem.Value, m_NLRankBatterList);
		}

		//inhouse
		byte teamUID = (byte)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		// The player's own cards go to the list of the league its team belongs to.
		List<PlayerCard> Myleaguelist = null;
		if(Utility.GetLeague(teamUID) == TEAM_LEAGUE.AL)
			Myleaguelist = m_ALRankBatterList;
		else
			Myleaguelist = m_NLRankBatterList;

		PlayerCard mycard = null;
		int count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);

		//Player
		for( int j=0; j<count; j++ )
		{
			mycard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, j );
			// Cards without a game are left out, matching the filter AddBatter applies to other
			// teams.
			if(mycard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				Myleaguelist.Add(mycard);

		}

		// Own equipped pitchers also enter the batter list, as AddBatter does for other teams'
		// pitchers; hitter leaderboards later drop them by main position.
		count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);

		//Pitcher
		for( int j=0; j<count; j++ )
		{
			mycard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, j );
			if(mycard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				Myleaguelist.Add(mycard);

		}


	}

	/// <summary>
	/// Same flow as SetBatterRankList but for pitchers only: AddPitcher handles other rosters, then
	/// the player's equipped pitchers with at least one game are appended.
	/// </summary>
	private void SetPitcherRankList()
	{
		m_ALRankPitcherList.Clear();
		m_NLRankPitcherList.Clear();

		Dictionary<byte, TeamPlayerData> teamList = LeagueManager.LeagueInfo.GetLeaguePlayer().GetPlayerList();

		foreach( KeyValuePair<byte, TeamPlayerData> elem in teamList )
		{
			if(Utility.GetLeague((byte)Utility.GetTeamUID(elem.Value.m_teamUID)) == TEAM_LEAGUE.AL)				
				AddPitcher(elem.Value, m_ALRankPitcherList);
			else
				AddPitcher(elem.Value, m_NLRankPitcherList);
		}

		//inhouse
		byte teamUID = (byte)Utility.GetTeamUID(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		List<PlayerCard> Myleaguelist = null;
		if(Utility.GetLeague(teamUID) == TEAM_LEAGUE.AL)
			Myleaguelist = m_ALRankPitcherList;
		else
			Myleaguelist = m_NLRankPitcherList;

		PlayerCard mycard = null;
		int count = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);

	
		//Pitcher
		for( int j=0; j<count; j++ )
		{
			mycard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard( PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, j );
			if(mycard.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				Myleaguelist.Add(mycard);

		}
		
	}

	/// <summary>
	/// Adds every starting batter, sub batter, starting pitcher and sub pitcher whose GAMES value
	/// is above 0, in that order.
	/// </summary>
	private void AddBatter(TeamPlayerData _TeamPlayerData, List<PlayerCard> PlayerCardList)
	{
		//Staring
		for(int i = 0; i < _TeamPlayerData.m_StartingBatterList.Length; i++)
		{
			if( _TeamPlayerData.m_StartingBatterList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				PlayerCardList.Add(_TeamPlayerData.m_StartingBatterList[i]);
		}

		//Sub
		for(int i = 0; i < _TeamPlayerData.m_SubBatterList.Length; i++)
		{
			if( _TeamPlayerData.m_SubBatterList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				PlayerCardList.Add(_TeamPlayerData.m_SubBatterList[i]);
		}

		//PitcherStaring
		for(int i = 0; i < _TeamPlayerData.m_StartingPitcherList.Length; i++)
		{
			if( _TeamPlayerData.m_StartingPitcherList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				PlayerCardList.Add(_TeamPlayerData.m_StartingPitcherList[i]);
		}

		//PitcherSub
		for(int i = 0; i < _TeamPlayerData.m_SubPitcherList.Length; i++)
		{
			if( _TeamPlayerData.m_SubPitcherList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				PlayerCardList.Add(_TeamPlayerData.m_SubPitcherList[i]);
		}
	}

	/// <summary>
	/// Adds starting pitchers, then sub pitchers, whose GAMES value is above 0.
	/// </summary>
	private void AddPitcher(TeamPlayerData _TeamPlayerData, List<PlayerCard> PlayerCardList)
	{
	
		//PitcherStaring
		for(int i = 0; i < _TeamPlayerData.m_StartingPitcherList.Length; i++)
		{
			if( _TeamPlayerData.m_StartingPitcherList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				PlayerCardList.Add(_TeamPlayerData.m_StartingPitcherList[i]);
		}

		//PitcherSub
		for(int i = 0; i < _TeamPlayerData.m_SubPitcherList.Length; i++)
		{
			if( _TeamPlayerData.m_SubPitcherList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				PlayerCardList.Add(_TeamPlayerData.m_SubPitcherList[i]);
		}
	}

	//타이틀홀더 계산하기

	public void CalcALCyYoungAward()
	{
		// Cy Young: AL pitchers with season GP above 0 are sorted by PlayerSeasonGPRankComparer.
		// The top card's info and linked record are copied onto the award card, and an empty list
		// leaves the previous winner in place.
		List<PlayerCard> rankList = null;

		PitcherRankComparer(TEAM_LEAGUE.AL,  PITCHER_RANK_TYPE.ePRT_S_GP, false, out rankList);

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_CY_YOUNG].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_CY_YOUNG].SetLinkRecord(rankList[0]);
		}
	}

	public void CalcNLCyYoungAward()
	{
		List<PlayerCard> rankList = null;

		// Same as the AL Cy Young, over NL pitchers.
		PitcherRankComparer(TEAM_LEAGUE.NL,  PITCHER_RANK_TYPE.ePRT_S_GP, false, out rankList);

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_CY_YOUNG].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_CY_YOUNG].SetLinkRecord(rankList[0]);
		}
	}
	
	public void CalcALHankAaronAward()
	{
		List<PlayerCard> rankList = null;

		// Hank Aaron: AL cards with season GP above 0 whose main position is not pitcher, ranked
		// by season GP; the leader fills the award card.
		BatterRankComparer( TEAM_LEAGUE.AL,  BATTER_RANK_TYPE.eBRT_S_GP, false, out rankList );

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_HANK_AARON].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_HANK_AARON].SetLinkRecord(rankList[0]);
		}

	}

	public void CalcNLHankAaronAward()
	{
		List<PlayerCard> rankList = null;

		BatterRankComparer( TEAM_LEAGUE.NL,  BATTER_RANK_TYPE.eBRT_S_GP, false, out rankList );

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_HANK_AARON].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_HANK_AARON].SetLinkRecord(rankList[0]);
		}

	}

	public void CalcALReliefManPointAward()
	{
		List<PlayerCard> rankList = null;

		// Relief award: AL pitchers with RELEIF_POINT above 0, sorted by
		// PitcherReliefManRankComparer.
		PitcherRankComparer(TEAM_LEAGUE.AL, PITCHER_RANK_TYPE.ePRT_RELEIF_POINT, false, out rankList);

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_RELIEF_MAN].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_RELIEF_MAN].SetLinkRecord(rankList[0]);
		}
	}

	public void CalcNLReliefManPointAward()
	{
		List<PlayerCard> rankList = null;

		PitcherRankComparer(TEAM_LEAGUE.NL, PITCHER_RANK_TYPE.ePRT_RELEIF_POINT, false, out rankList);

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_RELIEF_MAN].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_RELIEF_MAN].SetLinkRecord(rankList[0]);
		}
	}

	public void CalcALMVPAward()
	{
		List<PlayerCard> rankList = null;

		// MVP ranks the league's batters and pitchers together by season GP, so a pitcher can win
		// it.
		SeasonGPRankComparer(TEAM_LEAGUE.AL, out rankList);

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_MVP].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_AL_MVP].SetLinkRecord(rankList[0]);
		}
		
	}

	public void CalcNLMVPAward()
	{
		List<PlayerCard> rankList = null;

		SeasonGPRankComparer(TEAM_LEAGUE.NL, out rankList);

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_MVP].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_NL_MVP].SetLinkRecord(rankList[0]);
		}
	}

	/// <summary>
	/// Picks the World Series MVP from the winning team's equipped players. When the winner's UID
	/// equals the player's own team UID, the own card manager supplies the list; otherwise the
	/// league's roster data for that team does. The leader is stored with SetCopyRecord, while the
	/// other awards use SetLinkRecord.
	/// </summary>
	public void CalcWorldSeriesMVP()
	{
		List<PlayerCard> rankList = null;

		if(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_WS).m_WinnerTeamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPlayerList(out rankList);
		}
		else
		{

			TeamPlayerData TeamPlayerList = Singlton<LeagueManager>.I.GetLeagueTeamPlayerData( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_WS).m_WinnerTeamUID );

			TeamPlayerList.GetEquipPlayerList(out rankList);
		}

		// No GP filter applies here, so every equipped player of the winning team competes,
		// including players with zero points.
		rankList.Sort(new PlayerSeasonGPRankComparer());

		if(rankList.Count > 0)
		{
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_WS_MVP].SetCardInfo(rankList[0]);
			m_AwardPlayer[(int)SEASON_AWARDS.eSA_WS_MVP].SetCopyRecord(rankList[0]);
		}
	}

	/// <summary>
	/// Fills each slugger slot from eBPDP_DH up to eBPDP_BEST_MAX, skipping the pitcher position.
	/// Each lookup rebuilds and sorts a league season GP list, so a full pass sorts twice per
	/// position. A null result, when no ranked player has that defense position, leaves the slot as
	/// it was.
	/// </summary>
	public void CalcSlugger()
	{
		for( BPLAYER_DEF_POSITION i = BPLAYER_DEF_POSITION.eBPDP_DH; i < BPLAYER_DEF_POSITION.eBPDP_BEST_MAX; i++)
		{
			if(i == BPLAYER_DEF_POSITION.eBPDP_PITCHER)	
				continue;

			// The lookup goes through LeagueManager.LeagueInfo.GetLeagueRank() rather than this
			// instance, so it reads the player lists of the LeagueRank that returns.
			PlayerCard _alCard = LeagueManager.LeagueInfo.GetLeagueRank().GetGPBestPosition(TEAM_LEAGUE.AL, i );

			if(_alCard != null)
			{
				m_AL_SilverSlugger[(int)i].SetCardInfo(_alCard);
				m_AL_SilverSlugger[(int)i].SetLinkRecord(_alCard);
			}

			_alCard = LeagueManager.LeagueInfo.GetLeagueRank().GetGPBestPosition(TEAM_LEAGUE.NL, i);

			if(_alCard != null)
			{
				m_NL_SilverSlugger[(int)i].SetCardInfo(_alCard);
				m_NL_SilverSlugger[(int)i].SetLinkRecord(_alCard);
			}
		}
	
	}
	
	
	/// <summary>
	/// Checks among the player's own batters (myTeam true) whether one card leads AVG, HR and RBI
	/// at once. It returns as soon as a list is empty or that list's leader has a different card ID
	/// from the AVG leader.
	/// </summary>
	public void CalcBatterTripleCrown()
	{
		uint beforeCardID = 0;
		List<PlayerCard> rankList = null;
		// Example of AVG qualification: with 20 team matches the filter wants BATS of at least 62.
		// The MAIN check then wants AB of at least 18 * 3.1 = 55.8 for a batter who played 18
		// games.
		AllBatterRankComparer(BATTER_RANK_TYPE.eBRT_AVG, true, out rankList, RANKSTATE.MAIN);
		if(rankList.Count <=0) return;
		beforeCardID = rankList[0].GetCardID();
		rankList.Clear();
		AllBatterRankComparer(BATTER_RANK_TYPE.eBRT_HR, true , out rankList, RANKSTATE.MAIN);

		if(rankList.Count <=0) return;
		if(beforeCardID != rankList[0].GetCardID()) return;
		
		rankList.Clear();
		AllBatterRankComparer(BATTER_RANK_TYPE.eBRT_RBI, true , out rankList, RANKSTATE.MAIN);

		if(rankList.Count <=0) return;
		if(beforeCardID != rankList[0].GetCardID()) return;

		if(rankList[0].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
		}

		rankList.Clear();
		rankList = null;

	}

	/// <summary>
	/// Same check for the player's own pitchers over ERA, WIN and SO. ERA in MAIN state also needs
	/// at least as many innings as games played.
	/// </summary>
	public void CalcPitcherTripleCrown()
	{
		uint beforeCardID = 0;
		List<PlayerCard> rankList = null;
		// Only the ERA leader's card ID is kept; the WIN and SO lists are compared against it.
		AllPitcherRankComparer(PITCHER_RANK_TYPE.ePRT_ERA, true, out rankList, RANKSTATE.MAIN);
		if(rankList.Count <=0) return;

		beforeCardID = rankList[0].GetCardID();
		rankList.Clear();
		AllPitcherRankComparer(PITCHER_RANK_TYPE.ePRT_WIN, true , out rankList, RANKSTATE.MAIN);
			
		if(rankList.Count <=0) return;

		if(beforeCardID != rankList[0].GetCardID()) return;

		rankList.Clear();
		AllPitcherRankComparer(PITCHER_RANK_TYPE.ePRT_SO, true , out rankList, RANKSTATE.MAIN);
			
		if(rankList.Count <=0) return;
		if(beforeCardID != rankList[0].GetCardID()) return;

		if(rankList[0].GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
		}

		rankList.Clear();
		rankList = null;
	}

	/// <summary>
	/// Returns the highest season GP card in the league whose defense position equals position, or
	/// null if there is none. The ranking list is rebuilt on every call.
	/// </summary>
	public PlayerCard GetGPBestPosition(TEAM_LEAGUE league, BPLAYER_DEF_POSITION position)
	{
		List<PlayerCard> rankList = null;

		SeasonGPRankComparer(league, out rankList);
		
		for(int j =0; j < rankList.Count; j++)
		{
			if(rankList[j].GetDefensePosition() == (int)position)
			{
				
				return rankList[j];
			}
		}
		
		
		return null;
	}
	
	/// <summary>
	/// Returns the top card of the month GP leaderboard across both leagues, or null when nobody
	/// has month GP above 0.
	/// </summary>
	public PlayerCard GetMonthGPBestPlayer()
	{
		List<PlayerCard> rankList = null;
		
		MonthGPRankComparer(out rankList);

		if(rankList.Count > 0)
			return rankList[0];

		return null;
	}

	/// <summary>
	/// Walks the season GP leaderboard of both leagues and returns the first card of the given
	/// team, which is that team's top scorer. Returns null if the team has no ranked card.
	/// </summary>
	public PlayerCard GetGPBestPlayer(uint teamUID)
	{
		List<PlayerCard> rankList = null;
		
		SeasonGPRankComparer(out rankList);

		for(int i = 0; i < rankList.Count; i++)
		{
			if( rankList[i].GetTeamID() == teamUID )
				return rankList[i];
		}
		
		return null;
	}

	/// <summary>
	/// Merges all four lists, keeping cards from the batter lists that have month GP above 0 and a
	/// main position other than pitcher, plus cards from the pitcher lists with month GP above 0.
	/// The result is then sorted by month GP. Skipping pitcher main positions among batters means a
	/// pitcher card in both lists is added only once, from the pitcher list.
	/// </summary>
	public void MonthGPRankComparer(out List<PlayerCard> rankList, int teamid = -1)
	{
		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankBatterList.Count; i++)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_M_GP, false, m_ALRankBatterList[i]))
			{
				_nfo.initialize(m_ALRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_ALRankBatterList[i] );
			}
		}
		
		for(int i = 0; i < m_NLRankBatterList.Count; i++)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_M_GP, false, m_NLRankBatterList[i]))
			{
				_nfo.initialize(m_NLRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_NLRankBatterList[i] );
			}
		}
		
		for(int i = 0; i < m_ALRankPitcherList.Count; i++)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_M_GP, false, m_ALRankPitcherList[i]))
			{
				
				rankList.Add( m_ALRankPitcherList[i] );
			}
		}
		
		for(int i = 0; i < m_NLRankPitcherList.Count; i++)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_M_GP, false, m_NLRankPitcherList[i]))
			{
				
				rankList.Add( m_NLRankPitcherList[i] );
			}
		}
		rankList.Sort(new PlayerMonthGPRankComparer());
	}

	/// <summary>
	/// Season GP version across both leagues, built the same way. The result is a new list, so
	/// callers can reorder it without touching the stored lists.
	/// </summary>
	public void SeasonGPRankComparer(out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		rankList = new List<PlayerCard>();

		for(int i = 0; i < m_ALRankBatterList.Count; i++)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_ALRankBatterList[i]))
			{
				_nfo.initialize(m_ALRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_ALRankBatterList[i] );
			}
		}

		for(int i = 0; i < m_NLRankBatterList.Count; i++)
		{
			if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_NLRankBatterList[i]))
			{
				_nfo.initialize(m_NLRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_NLRankBatterList[i] );
			}
		}

		for(int i = 0; i < m_ALRankPitcherList.Count; i++)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_ALRankPitcherList[i]))
			{
				
				rankList.Add( m_ALRankPitcherList[i] );
			}
		}

		for(int i = 0; i < m_NLRankPitcherList.Count; i++)
		{
			if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_NLRankPitcherList[i]))
			{
				
				rankList.Add( m_NLRankPitcherList[i] );
			}
		}

		rankList.Sort(new PlayerSeasonGPRankComparer());

	}

	/// <summary>
	/// Season GP board for one league only; the MVP award and GetGPBestPosition use it.
	/// </summary>
	public void SeasonGPRankComparer(TEAM_LEAGUE league, out List<PlayerCard> rankList)
	{
		
		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		rankList = new List<PlayerCard>();

		if(league == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < m_ALRankBatterList.Count; i++)
			{
				if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_ALRankBatterList[i]))
				{
					_nfo.initialize(m_ALRankBatterList[i].GetCardID());
					if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
						rankList.Add( m_ALRankBatterList[i] );
				}
			}

			for(int i = 0; i < m_ALRankPitcherList.Count; i++)
			{
				if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_ALRankPitcherList[i]))
				{
					
					rankList.Add( m_ALRankPitcherList[i] );
				}
			}
		}
		else
		{
			for(int i = 0; i < m_NLRankBatterList.Count; i++)
			{
				if(BatterRankFilter(BATTER_RANK_TYPE.eBRT_S_GP, false, m_NLRankBatterList[i]))
				{
					_nfo.initialize(m_NLRankBatterList[i].GetCardID());
					if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
						rankList.Add( m_NLRankBatterList[i] );
				}
			}

			for(int i = 0; i < m_NLRankPitcherList.Count; i++)
			{
				if(PitcherRankFilter(PITCHER_RANK_TYPE.ePRT_S_GP, false, m_NLRankPitcherList[i]))
				{
					
					rankList.Add( m_NLRankPitcherList[i] );
				}
			}
		}
		rankList.Sort(new PlayerSeasonGPRankComparer());
	}

	/// <summary>
	/// Lists the non-pitcher cards in one league's batter list with no record filter, in stored
	/// order; the result is not sorted.
	/// </summary>
	public void AllBatterList( LEAGUE_DIVISION _Type, out List<PlayerCard> rankList)
	{
		rankList = new List<PlayerCard>();
		
		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		
	
		// NL divisions (below eLD_AL_WEST) select the NL batter list, and all others select the AL
		// list.
		if((int)_Type < (int)LEAGUE_DIVISION.eLD_AL_WEST)
		{
			for(int i = 0; i < m_NLRankBatterList.Count; i++)
			{
				_nfo.initialize(m_NLRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_NLRankBatterList[i] );
			}
			
		}
		else
		{
			for(int i = 0; i < m_ALRankBatterList.Count; i++)
			{
				_nfo.initialize(m_ALRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_ALRankBatterList[i] );
			}
		}


		
			
	}

	/// <summary>
	/// Builds the leaderboard for one batter stat across both leagues. myTeam keeps only the
	/// player's team, AllList admits cards that fail BatterRankFilter, and pitchers by main
	/// position are dropped. In MAIN state, AVG, OBP, SLG and OPS also need AB of at least 3.1
	/// times games played. An empty result is returned unsorted.
	/// </summary>
	public void AllBatterRankComparer(BATTER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList, RANKSTATE _state, bool AllList = false)
	{
		//타율과 슬러깅과 출루는 별로도 검사한다.
		
		bool isSpecialRank = false;

		// These four types are the only ones that get the at-bat qualification below.
		if(type == BATTER_RANK_TYPE.eBRT_AVG || type == BATTER_RANK_TYPE.eBRT_OBP 
			|| type == BATTER_RANK_TYPE.eBRT_SLG || type == BATTER_RANK_TYPE.eBRT_OPS)
			isSpecialRank = true;

		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		uint inhouseTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();

		for(int i = 0; i < m_ALRankBatterList.Count; i++)
		{
			if(myTeam)
				if(m_ALRankBatterList[i].GetTeamID() != inhouseTeamUID) continue;

			// With AllList true a card enters even when BatterRankFilter rejects it; the myTeam
			// check above still applies.
			if(BatterRankFilter(type, myTeam, m_ALRankBatterList[i]) || AllList)
			{
				_nfo.initialize(m_ALRankBatterList[i].GetCardID());
				if(_state == RANKSTATE.MAIN && isSpecialRank)
				{
					// Example: a batter with 30 games gives A = 93 and needs at least 93 at bats
					// to stay in. AllList does not bypass this check.
					float A = m_ALRankBatterList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) * 3.1f;
					float B = m_ALRankBatterList[i].GetTotalRecord().GetAB();
					
					if( A <= B)
					{
						if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
							rankList.Add( m_ALRankBatterList[i] );
					}
					
				}
				else
				{
					if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
						rankList.Add( m_ALRankBatterList[i] );
				}
				
			}
		}

		for(int i = 0; i < m_NLRankBatterList.Count; i++)
		{
			if(myTeam)
				if(m_NLRankBatterList[i].GetTeamID() != inhouseTeamUID) continue;

			if(BatterRankFilter(type, myTeam, m_NLRankBatterList[i]) || AllList)
			{
				_nfo.initialize(m_NLRankBatterList[i].GetCardID());

				if(_state == RANKSTATE.MAIN && isSpecialRank)
				{
					float A = m_NLRankBatterList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) * 3.1f;
					float B = m_NLRankBatterList[i].GetTotalRecord().GetAB();
					
					if( A <= B)
					{
						if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
							rankList.Add( m_NLRankBatterList[i] );
					}
					
				}
				else
				{
					if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
						rankList.Add( m_NLRankBatterList[i] );
				}
				
			}

		}

		_nfo = null;

		if(rankList.Count <=0 ) return;

		// Each type maps to its own comparer. A type without a case here, such as
		// eBRT_HOMERUNDERBY, leaves the list in insertion order.
		switch( type )
		{
			case BATTER_RANK_TYPE.eBRT_GAME :
				rankList.Sort(new PlayerGameRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_BATS :
				rankList.Sort(new BatterBatsRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_AVG :
				rankList.Sort(new BatterAVGRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_RBI :
				rankList.Sort(new BatterRBIRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_RUNS :
				rankList.Sort(new BatterRunsRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_HR :
				rankList.Sort(new BatterHRRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:
				rankList.Sort(new Batter1BRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:
				rankList.Sort(new Batter2BRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:
				rankList.Sort(new Batter3BRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_SB :
				rankList.Sort(new BatterSBRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_BALLS :
				rankList.Sort(new BatterBBRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_SLG :
				rankList.Sort(new BatterSLGRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_OBP :
				rankList.Sort(new BatterOBPRankComparer());
				break;

			case BATTER_RANK_TYPE.eBRT_OPS :
				rankList.Sort(new BatterOPSRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_M_GP:
				rankList.Sort(new PlayerMonthGPRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_S_GP:
				rankList.Sort(new PlayerSeasonGPRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_T_GP :
				rankList.Sort(new PlayerTotalGPRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_HIT :
				rankList.Sort(new BatterHitRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_ATBAT :
				rankList.Sort(new BatterAtBatRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_SF :
				rankList.Sort(new BatterStealFailRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_HITBYPITCH :
				rankList.Sort(new BatterHitbyPitchRankComparer());
				break;
			case BATTER_RANK_TYPE.eBRT_SO :
				rankList.Sort(new BatterStrikeOutRankComparer());
				break;
		}
		
		
	}

	/// <summary>
	/// Converts a list already sorted best-first into competition ranks. An entry gets a new rank,
	/// equal to its 1-based position, only when its value is lower than the entry before it, so 30,
	/// 30, 25 gives ranks 1, 1, 3. Count stats read a PLAYERCARD_RECORD directly; the other stats
	/// take the branch below.
	/// </summary>
	public List<SortInfomation> sortBatterRank(BATTER_RANK_TYPE type, List<PlayerCard> rankList)
	{
		//타율과 슬러깅과 출루는 별로도 검사한다.

		PLAYERCARD_RECORD kind = PLAYERCARD_RECORD.MAX;
		bool sortOn = true;
		
		switch( type )
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			kind = PLAYERCARD_RECORD.GAMES;
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			kind = PLAYERCARD_RECORD.BATS;
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			kind = PLAYERCARD_RECORD.RBI;
			break;
		case BATTER_RANK_TYPE.eBRT_RUNS :
			kind = PLAYERCARD_RECORD.RUNS;
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			kind = PLAYERCARD_RECORD.HOMERUN;
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:
			kind = PLAYERCARD_RECORD.HIT1;
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:
			kind = PLAYERCARD_RECORD.HIT2;
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:
			kind = PLAYERCARD_RECORD.HIT3;
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			kind = PLAYERCARD_RECORD.STEAL_SUCCESS;
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP:
			kind = PLAYERCARD_RECORD.GONG_POINT;
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP:
			kind = PLAYERCARD_RECORD.GONG_POINT;
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			kind = PLAYERCARD_RECORD.GONG_POINT;
			break;
		case BATTER_RANK_TYPE.eBRT_HITBYPITCH :
			kind = PLAYERCARD_RECORD.HITBYPITCH;
			break;
		case BATTER_RANK_TYPE.eBRT_SO :
			kind = PLAYERCARD_RECORD.STRIKEOUTS;
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
		case BATTER_RANK_TYPE.eBRT_BALLS :
		case BATTER_RANK_TYPE.eBRT_SLG :
		case BATTER_RANK_TYPE.eBRT_OBP :
		case BATTER_RANK_TYPE.eBRT_OPS :
		case BATTER_RANK_TYPE.eBRT_HIT :
		case BATTER_RANK_TYPE.eBRT_ATBAT :
		case BATTER_RANK_TYPE.eBRT_SF :
			// These stats have no single PLAYERCARD_RECORD to read, so each is compared through
			// its own getter in the second branch.
			sortOn = false;
			break;
		}

		
		List<SortInfomation> result = new List<SortInfomation>();
		if(sortOn)
		{
			int nRank = 1;
			
			for(int i = 0; i < rankList.Count; i++)
			{
				SortInfomation _info = new SortInfomation();
				int value = 0;
				if(i == 0)
					value = rankList[i].GetTotalRecordValue(kind);
				else
				{
					// Equal values keep the current nRank, which is how ties share a rank.
					if(rankList[i].GetTotalRecordValue(kind) < rankList[i-1].GetTotalRecordValue(kind) )
						nRank = i + 1;
				}

				_info._id = rankList[i].GetCardID();
				_info._rank = nRank;
				result.Add(_info);
			}	
		}
		else 
		{
			int nRank = 1;
			switch( type )
			{
			case BATTER_RANK_TYPE.eBRT_HIT :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						int value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetHits();
						else
						{
							if(rankList[i].GetTotalRecord().GetHits() < rankList[i-1].GetTotalRecord().GetHits() )
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case BATTER_RANK_TYPE.eBRT_ATBAT:
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						int value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetAB();
						else
						{
							if(rankList[i].GetTotalRecord().GetAB() < rankList[i-1].GetTotalRecord().GetAB() )
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case BATTER_RANK_TYPE.eBRT_AVG :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetAVG();
						else
						{
							// Rates are compared as truncated thousandths, so .3338 and .3331 both
							// give 333 and tie.
							int A = (int) (rankList[i].GetTotalRecord().GetAVG() * 1000);
							int B = (int) (rankList[i-1].GetTotalRecord().GetAVG() * 1000);


							if(A < B)
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case BATTER_RANK_TYPE.eBRT_SLG :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetSLG();
						else
						{
							int A = (int) (rankList[i].GetTotalRecord().GetSLG() * 1000);
							int B = (int) (rankList[i-1].GetTotalRecord().GetSLG() * 1000);


							if(A < B)
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case BATTER_RANK_TYPE.eBRT_OBP :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetOBP();
						else
						{
							int A = (int) (rankList[i].GetTotalRecord().GetOBP() * 1000);
							int B = (int) (rankList[i-1].GetTotalRecord().GetOBP() * 1000);


							if(A < B)
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case BATTER_RANK_TYPE.eBRT_OPS:
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetOPS();
						else
						{
							int A = (int) (rankList[i].GetTotalRecord().GetOPS() * 1000);
							int B = (int) (rankList[i-1].GetTotalRecord().GetOPS() * 1000);


							if(A < B)
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case BATTER_RANK_TYPE.eBRT_BALLS :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetBalls();
						else
						{
							if(rankList[i].GetTotalRecord().GetBalls() < rankList[i-1].GetTotalRecord().GetBalls() )
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;

			case BATTER_RANK_TYPE.eBRT_SF :
				nRank = 1;
				for(int i = 0; i < rankList.Count; i++)
				{
					SortInfomation _info = new SortInfomation();
					float value = 0;
					if(i == 0)
						value = rankList[i].GetTotalRecord().GetSteal_Fail();
					else
					{
						if(rankList[i].GetTotalRecord().GetSteal_Fail() < rankList[i-1].GetTotalRecord().GetSteal_Fail() )
							nRank = i + 1;
					}
						

					_info._id = rankList[i].GetCardID();
					_info._rank = nRank;
					result.Add(_info);
				}	
				break;
			}		
		}		

		return result;
	}
	/// <summary>
	/// Assigns ranks to a sorted pitcher list. Count stats expect the list highest first. ERA, WHIP
	/// and opponent average expect it lowest first, so their branches start a new rank when the
	/// value rises.
	/// </summary>
	public List<SortInfomation> sortPitcherRank(PITCHER_RANK_TYPE type, List<PlayerCard> rankList)
	{
		List<SortInfomation> result = new List<SortInfomation>();


		PLAYERCARD_RECORD kind = PLAYERCARD_RECORD.MAX;
		bool sortOn = true;
		
		switch( type )
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			kind = PLAYERCARD_RECORD.GAMES;
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			// Innings ranks read OUTS, so ties are judged in whole outs.
			kind = PLAYERCARD_RECORD.OUTS;
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			kind = PLAYERCARD_RECORD.WIN;
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			kind = PLAYERCARD_RECORD.LOSE;
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			kind = PLAYERCARD_RECORD.CG;
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			kind = PLAYERCARD_RECORD.SHO;
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			kind = PLAYERCARD_RECORD.SAVE;
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			kind = PLAYERCARD_RECORD.HOLD;
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			kind = PLAYERCARD_RECORD.P_STRIKEOUTS;
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			kind = PLAYERCARD_RECORD.P_BALLS;
			break;
		case PITCHER_RANK_TYPE.ePRT_RUNS :
			kind = PLAYERCARD_RECORD.P_RUNS;
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			kind = PLAYERCARD_RECORD.QS;
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP:
			kind = PLAYERCARD_RECORD.GONG_POINT;
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP:
			kind = PLAYERCARD_RECORD.GONG_POINT;
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			kind = PLAYERCARD_RECORD.GONG_POINT;
			break;
		case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT :
			kind = PLAYERCARD_RECORD.RELEIF_POINT;
			break;
		case PITCHER_RANK_TYPE.ePRT_COMPETE_IN :
			kind = PLAYERCARD_RECORD.COMPETE_IN;
			break;
		case PITCHER_RANK_TYPE.ePRT_STARTING :
			kind = PLAYERCARD_RECORD.STARTING_COUNT;
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT :
			kind = PLAYERCARD_RECORD.P_HITS;
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN :
			kind = PLAYERCARD_RECORD.P_HOMERUN;
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			sortOn = false;
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			sortOn = false;
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONET_AVG :
			sortOn = false;
			break;
		}

		
		if(sortOn)
		{
			int nRank = 1;

			for(int i = 0; i < rankList.Count; i++)
			{
				SortInfomation _info = new SortInfomation();
				int value = 0;
				if(i == 0)
					value = rankList[i].GetTotalRecordValue(kind);
				else
				{
					if(rankList[i].GetTotalRecordValue(kind) < rankList[i-1].GetTotalRecordValue(kind) )
						nRank = i + 1;
				}

				_info._id = rankList[i].GetCardID();
				_info._rank = nRank;
				result.Add(_info);
			}	
		}

		else
		{

			int nRank = 1;
			switch( type )
			{
			case PITCHER_RANK_TYPE.ePRT_OPPONET_AVG :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetOpponentBattingAverage();
						else
						{
							int A = (int) (rankList[i].GetTotalRecord().GetOpponentBattingAverage() * 1000);
							int B = (int) (rankList[i-1].GetTotalRecord().GetOpponentBattingAverage() * 1000);
							
							// For opponent average, a higher value than the previous entry starts
							// a new rank.
							if(A > B)
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case PITCHER_RANK_TYPE.ePRT_WHIP :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetWHIP();
						else
						{
							// WHIP is compared at two decimals, so 1.237 and 1.231 both give 123
							// and tie.
							int A = (int) (rankList[i].GetTotalRecord().GetWHIP() * 100);
							int B = (int) (rankList[i-1].GetTotalRecord().GetWHIP() * 100);

							if(A > B)
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			case PITCHER_RANK_TYPE.ePRT_ERA :
					nRank = 1;
					for(int i = 0; i < rankList.Count; i++)
					{
						SortInfomation _info = new SortInfomation();
						float value = 0;
						if(i == 0)
							value = rankList[i].GetTotalRecord().GetERA();
						else
						{
							// ERA is compared as truncated thousandths; for example, 3.4567 gives
							// 3456.
							int A = (int) (rankList[i].GetTotalRecord().GetERA() * 1000);
							int B = (int) (rankList[i-1].GetTotalRecord().GetERA() * 1000);
							if(A > B)
								nRank = i + 1;
						}

						_info._id = rankList[i].GetCardID();
						_info._rank = nRank;
						result.Add(_info);
					}	
					break;
			}		
		}	

		
		return result;
	}
	/// <summary>
	/// Sorts the caller's list in place with the comparer for type, without filtering.
	/// </summary>
	public void BatterRankComparer(BATTER_RANK_TYPE type, List<PlayerCard> rankList)
	{
		switch( type )
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			rankList.Sort(new BatterBatsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			rankList.Sort(new BatterAVGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			rankList.Sort(new BatterRBIRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RUNS :
			rankList.Sort(new BatterRunsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			rankList.Sort(new BatterHRRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:
			rankList.Sort(new Batter1BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:
			rankList.Sort(new Batter2BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:
			rankList.Sort(new Batter3BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			rankList.Sort(new BatterSBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BALLS :
			rankList.Sort(new BatterBBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SLG :
			rankList.Sort(new BatterSLGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			rankList.Sort(new BatterOBPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OPS:
			rankList.Sort(new BatterOPSRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP:
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP:
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HIT :
			rankList.Sort(new BatterHitRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_ATBAT :
			rankList.Sort(new BatterAtBatRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SF :
			rankList.Sort(new BatterStealFailRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HITBYPITCH :
			rankList.Sort(new BatterHitbyPitchRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SO :
			rankList.Sort(new BatterStrikeOutRankComparer());
			break;
		}
	}


	/// <summary>
	/// Own-team batter board. Other teams' cards are skipped before filtering, and the filter runs
	/// with myTeam true, which relaxes OBP to any card with BATS above 0.
	/// </summary>
	public void MyTeamBatterRankComparer(BATTER_RANK_TYPE type, out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		uint inhouseTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();

		for(int i = 0; i < m_ALRankBatterList.Count; i++)
		{
			if(m_ALRankBatterList[i].GetTeamID() != inhouseTeamUID) continue;

			if(BatterRankFilter(type, true, m_ALRankBatterList[i]))
			{
				_nfo.initialize(m_ALRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_ALRankBatterList[i] );
			}
		}

		for(int i = 0; i < m_NLRankBatterList.Count; i++)
		{
			if(m_NLRankBatterList[i].GetTeamID() != inhouseTeamUID) continue;

			if(BatterRankFilter(type, true, m_NLRankBatterList[i]))
			{
				_nfo.initialize(m_NLRankBatterList[i].GetCardID());
				if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					rankList.Add( m_NLRankBatterList[i] );
			}
		}

		_nfo = null;

		if(rankList.Count <=0 ) return;

		switch( type )
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			rankList.Sort(new BatterBatsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			rankList.Sort(new BatterAVGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			rankList.Sort(new BatterRBIRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RUNS :
			rankList.Sort(new BatterRunsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			rankList.Sort(new BatterHRRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:
			rankList.Sort(new Batter1BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:
			rankList.Sort(new Batter2BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:
			rankList.Sort(new Batter3BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			rankList.Sort(new BatterSBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BALLS :
			rankList.Sort(new BatterBBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SLG :
			rankList.Sort(new BatterSLGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			rankList.Sort(new BatterOBPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OPS :
			rankList.Sort(new BatterOPSRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP:
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP:
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HIT :
			rankList.Sort(new BatterHitRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_ATBAT :
			rankList.Sort(new BatterAtBatRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SF :
			rankList.Sort(new BatterStealFailRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HITBYPITCH :
			rankList.Sort(new BatterHitbyPitchRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SO :
			rankList.Sort(new BatterStrikeOutRankComparer());
			break;
		}
	}

	/// <summary>
	/// Single-league batter board with an optional own-team restriction; unlike the two-league
	/// version, it also sorts eBRT_HOMERUNDERBY.
	/// </summary>
	public void BatterRankComparer(TEAM_LEAGUE league, BATTER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		uint inhouseTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();

		if(league == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < m_ALRankBatterList.Count; i++)
			{
				if(myTeam)
					if(m_ALRankBatterList[i].GetTeamID() != inhouseTeamUID) continue;

				if(BatterRankFilter(type, myTeam, m_ALRankBatterList[i]))
				{
					_nfo.initialize(m_ALRankBatterList[i].GetCardID());
					if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
						rankList.Add( m_ALRankBatterList[i] );
				}
			}
		}
		else
		{
			for(int i = 0; i < m_NLRankBatterList.Count; i++)
			{
				if(myTeam)
					if(m_NLRankBatterList[i].GetTeamID() != inhouseTeamUID) continue;

				if(BatterRankFilter(type, myTeam, m_NLRankBatterList[i]))
				{
					_nfo.initialize(m_NLRankBatterList[i].GetCardID());
					if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
						rankList.Add( m_NLRankBatterList[i] );
				}

			}
		}

		_nfo = null;

		if(rankList.Count <=0 ) return;

		switch( type )
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			rankList.Sort(new BatterBatsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			rankList.Sort(new BatterAVGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			rankList.Sort(new BatterRBIRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_RUNS :
			rankList.Sort(new BatterRunsRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			rankList.Sort(new BatterHRRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT:
			rankList.Sort(new Batter1BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT:
			rankList.Sort(new Batter2BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT:
			rankList.Sort(new Batter3BRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			rankList.Sort(new BatterSBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_BALLS :
			rankList.Sort(new BatterBBRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SLG :
			rankList.Sort(new BatterSLGRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			rankList.Sort(new BatterOBPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_OPS:
			rankList.Sort(new BatterOPSRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP:
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP:
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HIT :
			rankList.Sort(new BatterHitRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_ATBAT :
			rankList.Sort(new BatterAtBatRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SF :
			rankList.Sort(new BatterStealFailRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_HITBYPITCH :
			rankList.Sort(new BatterHitbyPitchRankComparer());
			break;
		case BATTER_RANK_TYPE.eBRT_SO :
			rankList.Sort(new BatterStrikeOutRankComparer());
			break;
		// Derby sorting exists only in this single-league overload among the filtered batter
		// boards.
		case BATTER_RANK_TYPE.eBRT_HOMERUNDERBY :
			rankList.Sort(new BatterHRDerbyRankComparer());
			break;

		}
	}



	/// <summary>
	/// Single-league pitcher board. The pitcher lists hold only pitcher slots, so no main-position
	/// check is done; an empty result is returned unsorted.
	/// </summary>
	public void PitcherRankComparer(TEAM_LEAGUE league, PITCHER_RANK_TYPE type, bool myTeam, out List<PlayerCard> rankList)
	{
		
		uint inhouseTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
		
		if(league == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < m_ALRankPitcherList.Count; i++)
			{
				if(myTeam)
					if(m_ALRankPitcherList[i].GetTeamID() != inhouseTeamUID) continue;

				if(PitcherRankFilter(type, myTeam, m_ALRankPitcherList[i]))
				{
				
					rankList.Add( m_ALRankPitcherList[i] );
				}
			}
		}
		else
		{
			for(int i = 0; i < m_NLRankPitcherList.Count; i++)
			{
				if(myTeam)
					if(m_NLRankPitcherList[i].GetTeamID() != inhouseTeamUID) continue;

				if(PitcherRankFilter(type, myTeam, m_NLRankPitcherList[i]))
				{
				
					rankList.Add( m_NLRankPitcherList[i] );
				}
			}
		}
		
		if(rankList.Count <=0 ) return;

		switch( type )
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			rankList.Sort(new PitcherInningRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			rankList.Sort(new PitcherERARankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			rankList.Sort(new PitcherWinRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			rankList.Sort(new PitcherLoseRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			rankList.Sort(new PitcherCGRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			rankList.Sort(new PitcherSHORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			rankList.Sort(new PitcherSaveRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			rankList.Sort(new PitcherHoldRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			rankList.Sort(new PitcherSORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			rankList.Sort(new PitcherBBRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RUNS :
			rankList.Sort(new PitcherRunsRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			rankList.Sort(new PitcherQSRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			rankList.Sort(new PitcherWHIPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP:
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP:
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT :
			rankList.Sort( new PitcherReliefManRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_COMPETE_IN :
			rankList.Sort( new PitcherCompeteInRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_STARTING :
			rankList.Sort( new PitcherStartingRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT :
			rankList.Sort( new PitcherOpponetHitRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN :
			rankList.Sort( new PitcherOpponetHomerunRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONET_AVG :
			rankList.Sort( new PitcherOpponetAVGnRankComparer());
			break;
		}


	}

	/// <summary>
	/// Pitcher board across both leagues. In MAIN state, ERA, opponent average and WHIP also need
	/// innings at least equal to games played. AllList admits cards that fail PitcherRankFilter but
	/// does not bypass that innings check.
	/// </summary>
	public void AllPitcherRankComparer(PITCHER_RANK_TYPE type,  bool myTeam, out List<PlayerCard> rankList, RANKSTATE _state, bool AllList = false)
	{
		bool isSpecialRank = false;

		if(type == PITCHER_RANK_TYPE.ePRT_ERA || type == PITCHER_RANK_TYPE.ePRT_OPPONET_AVG || type == PITCHER_RANK_TYPE.ePRT_WHIP)
			isSpecialRank = true;
		
		uint inhouseTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
	
		
		
		for(int i = 0; i < m_ALRankPitcherList.Count; i++)
		{
			if(myTeam)
				if(m_ALRankPitcherList[i].GetTeamID() != inhouseTeamUID) continue;
			
			if(PitcherRankFilter(type, myTeam, m_ALRankPitcherList[i]) || AllList)
			{
				if(_state == RANKSTATE.MAIN && isSpecialRank)
				{
					// Example: a pitcher with 12 games needs at least 12 innings to stay on the
					// ERA board.
					float A = m_ALRankPitcherList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES);
					float B = m_ALRankPitcherList[i].GetTotalRecord().GetInning();
					
					if( A <= B)
					{
						rankList.Add( m_ALRankPitcherList[i] );
					}
					
				}
				else
				{
					rankList.Add( m_ALRankPitcherList[i] );
				}
			}
		}
		
		for(int i = 0; i < m_NLRankPitcherList.Count; i++)
		{
			if(myTeam)
				if(m_NLRankPitcherList[i].GetTeamID() != inhouseTeamUID) continue;
			
			if(PitcherRankFilter(type, myTeam, m_NLRankPitcherList[i]) || AllList)
			{
				if(_state == RANKSTATE.MAIN && isSpecialRank)
				{
					float A = m_NLRankPitcherList[i].GetTotalRecordValue(PLAYERCARD_RECORD.GAMES);
					float B = m_NLRankPitcherList[i].GetTotalRecord().GetInning();
					
					if( A <= B)
					{
						rankList.Add( m_NLRankPitcherList[i] );
					}
					
				}
				else
				{
					rankList.Add( m_NLRankPitcherList[i] );
				}
			}
		}
		
		
		// Unlike the other boards there is no early return on an empty list; the list is returned
		// non-null either way.
		switch( type )
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			rankList.Sort(new PitcherInningRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			rankList.Sort(new PitcherERARankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			rankList.Sort(new PitcherWinRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			rankList.Sort(new PitcherLoseRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			rankList.Sort(new PitcherCGRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			rankList.Sort(new PitcherSHORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			rankList.Sort(new PitcherSaveRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			rankList.Sort(new PitcherHoldRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			rankList.Sort(new PitcherSORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			rankList.Sort(new PitcherBBRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RUNS :
			rankList.Sort(new PitcherRunsRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			rankList.Sort(new PitcherQSRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			rankList.Sort(new PitcherWHIPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP:
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP:
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT :
			rankList.Sort( new PitcherReliefManRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_COMPETE_IN :
			rankList.Sort( new PitcherCompeteInRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_STARTING :
			rankList.Sort( new PitcherStartingRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT :
			rankList.Sort( new PitcherOpponetHitRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN :
			rankList.Sort( new PitcherOpponetHomerunRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONET_AVG :
			rankList.Sort( new PitcherOpponetAVGnRankComparer());
			break;
		}

		
			
	}

	/// <summary>
	/// Sorts the caller's pitcher list in place, without filtering.
	/// </summary>
	public void PitcherRankComparer(PITCHER_RANK_TYPE type,  List<PlayerCard> rankList)
	{
		
		switch( type )
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			rankList.Sort(new PitcherInningRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			rankList.Sort(new PitcherERARankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			rankList.Sort(new PitcherWinRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			rankList.Sort(new PitcherLoseRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			rankList.Sort(new PitcherCGRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			rankList.Sort(new PitcherSHORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			rankList.Sort(new PitcherSaveRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			rankList.Sort(new PitcherHoldRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			rankList.Sort(new PitcherSORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			rankList.Sort(new PitcherBBRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RUNS :
			rankList.Sort(new PitcherRunsRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			rankList.Sort(new PitcherQSRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			rankList.Sort(new PitcherWHIPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP:
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP:
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT :
			rankList.Sort( new PitcherReliefManRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_COMPETE_IN :
			rankList.Sort( new PitcherCompeteInRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_STARTING :
			rankList.Sort( new PitcherStartingRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT :
			rankList.Sort( new PitcherOpponetHitRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN :
			rankList.Sort( new PitcherOpponetHomerunRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONET_AVG :
			rankList.Sort( new PitcherOpponetAVGnRankComparer());
			break;
		}
	}

	/// <summary>
	/// Own-team pitchers across both leagues, filtered with myTeam true and sorted by type.
	/// </summary>
	public void AllMyPitcherRankComparer(PITCHER_RANK_TYPE type, out List<PlayerCard> rankList)
	{
		uint inhouseTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		rankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_ALRankPitcherList.Count; i++)
		{
			if(m_ALRankPitcherList[i].GetTeamID() != inhouseTeamUID) continue;
			
			if(PitcherRankFilter(type, true, m_ALRankPitcherList[i]))
			{
				rankList.Add( m_ALRankPitcherList[i] );
			}
		}
		
		for(int i = 0; i < m_NLRankPitcherList.Count; i++)
		{
			if(m_NLRankPitcherList[i].GetTeamID() != inhouseTeamUID) continue;
			
			if(PitcherRankFilter(type, true, m_NLRankPitcherList[i]))
			{
				rankList.Add( m_NLRankPitcherList[i] );
			}
		}
		
		if(rankList.Count <=0 ) return;
		
		switch( type )
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			rankList.Sort(new PlayerGameRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			rankList.Sort(new PitcherInningRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			rankList.Sort(new PitcherERARankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			rankList.Sort(new PitcherWinRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			rankList.Sort(new PitcherLoseRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			rankList.Sort(new PitcherCGRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			rankList.Sort(new PitcherSHORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			rankList.Sort(new PitcherSaveRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			rankList.Sort(new PitcherHoldRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			rankList.Sort(new PitcherSORankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			rankList.Sort(new PitcherBBRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RUNS :
			rankList.Sort(new PitcherRunsRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			rankList.Sort(new PitcherQSRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			rankList.Sort(new PitcherWHIPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP:
			rankList.Sort(new PlayerMonthGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP:
			rankList.Sort(new PlayerSeasonGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			rankList.Sort(new PlayerTotalGPRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT :
			rankList.Sort( new PitcherReliefManRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_COMPETE_IN :
			rankList.Sort( new PitcherCompeteInRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_STARTING :
			rankList.Sort( new PitcherStartingRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT :
			rankList.Sort( new PitcherOpponetHitRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN :
			rankList.Sort( new PitcherOpponetHomerunRankComparer());
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONET_AVG :
			rankList.Sort( new PitcherOpponetAVGnRankComparer());
			break;
		}
		
	}
#endregion private method
	
#region filter
	
	/// <summary>
	/// Decides whether a card belongs on a batter board; most types only need the stat above 0.
	/// AVG, SLG, OPS, and OBP outside own-team boards need BATS of at least 3.1 times the team's
	/// match count, so 40 matches require 124. Month GP reads the month record; the other GP types
	/// read the season total.
	/// </summary>
	private bool BatterRankFilter(BATTER_RANK_TYPE type, bool myTeam , PlayerCard playercardData)
	{
		switch( type ) 
		{
		case BATTER_RANK_TYPE.eBRT_GAME :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_BATS :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_AVG :
			// An unknown team gives 0 matches, so the threshold becomes 0 and any card passes.
			float teambycount = GetTeamMatchCount(playercardData.GetTeamID());
			
			teambycount *= 3.1f;

			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= teambycount)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_RBI :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RBI) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_RUNS :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_HR :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_SB :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_SINGLE_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) > 0 )
				return true;		
			break;
		case BATTER_RANK_TYPE.eBRT_DOUBLE_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2) > 0 )
				return true;				
			break;
		case BATTER_RANK_TYPE.eBRT_TRIPLE_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3) > 0 )
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_BALLS :
			if(playercardData.GetTotalRecord().GetBalls() > 0 )
				return true;
			break;
			
		case BATTER_RANK_TYPE.eBRT_SLG :
			float team = GetTeamMatchCount(playercardData.GetTeamID());
			team *= 3.1f;
			
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= team)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_OBP :
			if(myTeam)
			{
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) > 0)
					return true;
			}
			else
			{
				float opsTeamCount = GetTeamMatchCount(playercardData.GetTeamID());
				
				opsTeamCount *= 3.1f;
				
				if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= opsTeamCount)
					return true;
			}
			break;
		case BATTER_RANK_TYPE.eBRT_OPS :
			float opsTeam = GetTeamMatchCount(playercardData.GetTeamID());
			
			opsTeam *= 3.1f;
			
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.BATS) >= opsTeam)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_M_GP :
			if(playercardData.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_S_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_T_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_ATBAT :
			if( playercardData.GetTotalRecord().GetAB() > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_SF:
			if( playercardData.GetTotalRecord().GetSteal_Fail() > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_HITBYPITCH:
			if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HITBYPITCH) > 0)
				return true;
			break;
		case BATTER_RANK_TYPE.eBRT_SO:
			if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STRIKEOUTS) > 0 )
				return true;
			break;
		// Derby admission only needs one game played.
		case BATTER_RANK_TYPE.eBRT_HOMERUNDERBY:
			if( playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0 )
				return true;
			
			break;
		}
		
		return false;
	}

	/// <summary>
	/// Pitcher counterpart of the batter filter. ERA and WHIP need innings, counted as OUTS / 3
	/// with integer division, of at least the team's match count.
	/// </summary>
	private bool PitcherRankFilter(PITCHER_RANK_TYPE type, bool myTeam, PlayerCard playercardData)
	{
		switch( type ) 
		{
		case PITCHER_RANK_TYPE.ePRT_GAME :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_INNING :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_ERA :
			int teambycount = GetTeamMatchCount(playercardData.GetTeamID());
			// Example: with 10 team matches, 29 outs gives 9 and fails, while 30 outs gives 10 and
			// passes.
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS)/3 >= teambycount)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_WIN :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.WIN) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_LOSE :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_CG :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.CG) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_SHO :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.SHO) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_SAVE :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_HOLD :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_SO :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_BB :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_RUNS :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_QS :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.QS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_WHIP :
			int teambycount1 = GetTeamMatchCount(playercardData.GetTeamID());
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS)/3 >= teambycount1)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_M_GP :
			if(playercardData.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_S_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_T_GP :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_RELEIF_POINT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.RELEIF_POINT) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_COMPETE_IN :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.COMPETE_IN) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_STARTING :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.STARTING_COUNT) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HIT :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITS) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONENT_HOMERUN :
			if(playercardData.GetTotalRecordValue(PLAYERCARD_RECORD.P_HOMERUN) > 0)
				return true;
			break;
		case PITCHER_RANK_TYPE.ePRT_OPPONET_AVG :
			if(playercardData.GetTotalRecord().GetOpponentBattingAverage() > 0)
				return true;
			break;
		}
		
		return false;
	}
	
	/// <summary>
	/// With leader true, returns the three AL division leaders in West, East, Central order; each
	/// division list must then be non-empty. With leader false, returns a new list holding the AL
	/// wildcard teams in ranked order.
	/// </summary>
	public List<TeamResult> GetALTeamResult(bool leader)
	{
		List<TeamResult> r = new List<TeamResult>();

		if(leader)
		{
			r.Add(m_AL_Ranking_West[0]);
			r.Add(m_AL_Ranking_East[0]);
			r.Add(m_AL_Ranking_Central[0]);
		}
		else
		{
			for(int i = 0; i < m_AL_Ranking_Wildcard.Count; i++)
			{
				r.Add(m_AL_Ranking_Wildcard[i]);
			}
		}

		return r;
	}

	/// <summary>
	/// NL counterpart, with the same order and the same preconditions.
	/// </summary>
	public List<TeamResult> GetNLTeamResult(bool leader)
	{
		List<TeamResult> r = new List<TeamResult>();

		if(leader)
		{
			r.Add(m_NL_Ranking_West[0]);
			r.Add(m_NL_Ranking_East[0]);
			r.Add(m_NL_Ranking_Central[0]);
		}
		else
		{
			for(int i = 0; i < m_NL_Ranking_Wildcard.Count; i++)
			{
				r.Add(m_NL_Ranking_Wildcard[i]);
			}
		}

		return r;
	}

	/// <summary>
	/// Builds derby candidates from each league's non-pitcher batters, sorted by
	/// BatterHRDerbyRankComparer. Only the list for the player's own league is then cut to 15
	/// entries; the other list keeps every candidate.
	/// </summary>
	public void HomeRunDerbyComparer(out List<PlayerCard> ALrankList, out List<PlayerCard> NLrankList)
	{
		BPlayerCardBaseInfo _nfo = new BPlayerCardBaseInfo();
		
		ALrankList = new List<PlayerCard>();

		for(int i = 0; i < m_ALRankBatterList.Count; i++)
		{
			_nfo.initialize(m_ALRankBatterList[i].GetCardID());
			if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				ALrankList.Add( m_ALRankBatterList[i] );
		}

		ALrankList.Sort(new BatterHRDerbyRankComparer());
		
		NLrankList = new List<PlayerCard>();
		
		for(int i = 0; i < m_NLRankBatterList.Count; i++)
		{
			_nfo.initialize(m_NLRankBatterList[i].GetCardID());
			if(_nfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				NLrankList.Add( m_NLRankBatterList[i] );
		}

		NLrankList.Sort(new BatterHRDerbyRankComparer());


		TEAM_LEAGUE MyTeamLeague = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		bool find = false;
		// If none of the top 15 has a nonzero GetUniqueID, the first such card further down is
		// inserted at index 14. The list is then trimmed to 15, so that card ends in slot 15 and
		// the former 15th is dropped. If no card has one, fisrt stays 0 and the top card is
		// duplicated at index 14.
		if(MyTeamLeague == TEAM_LEAGUE.AL)
		{
			for(int i = 0; i < 15; i++)
			{
				if(ALrankList[i].GetUniqueID() != 0)
				{
					find = true;
				}
			
				
			}
			if(!find)
			{
				int fisrt  = 0;
				for(int i = 0; i < ALrankList.Count; i++)
				{
					if(ALrankList[i].GetUniqueID() != 0)
					{
						fisrt = i;
						break;
					}
				}
				ALrankList.Insert(14, ALrankList[fisrt]);
			}

			ALrankList.RemoveRange(15, ALrankList.Count-15);
		}
		else
		{
			// Reads entries 0 through 14 directly, so the NL list must hold at least 15 cards; the
			// AL branch has the same requirement.
			for(int i = 0; i < 15; i++)
			{
				if(NLrankList[i].GetUniqueID() != 0)
				{
					find = true;
				}
			
				
			}
			if(!find)
			{
				int fisrt  = 0;
				for(int i = 0; i < NLrankList.Count; i++)
				{
					if(NLrankList[i].GetUniqueID() != 0)
					{
						fisrt = i;
						break;
					}
				}
				NLrankList.Insert(14, NLrankList[fisrt]);
			}

			NLrankList.RemoveRange(15, NLrankList.Count-15);
		}
	}
#endregion filter
}
