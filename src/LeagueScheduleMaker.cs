/*
 * Simulates league games and moves the postseason bracket forward. Regular-season rounds and
 * single postseason days are played through CalcMatchResult, which simulates or reads back each
 * game and stores the score and pitchers on the match. Outside the postseason it also updates
 * win/loss records. CreatePostSeasonSchedule (from standings) or CreateForcePostSeasonSchedule
 * (random) fills the wild-card and division series, and after each round
 * _CalcPostSeasonNextSchedule seeds the next series from that round's winners.
 * _Calc_ProgressPostSeaonEnd plays every remaining round in order, from the current league state
 * through the World Series, because each round needs the previous round's winners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Calculate League Schedule
/// </summary>
public class LeagueScheduleMaker
{
	/// <summary>
	/// Plays every match scheduled for the given round. A null list for that round plays nothing,
	/// and matches that already have a result are skipped inside CalcMatchResult.
	/// </summary>
	public static void _CalcDayResult_PennantRace( byte btTotalRound, LEAGUE_PLAYMODE playmode, AISimulationManager manager )
	{
		List<TeamRoundInfo> list = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailyMatchList(btTotalRound);

		if(null != list)
		{
			foreach(TeamRoundInfo info in list)
			{
				CalcMatchResult( info, playmode, manager);
			}
		}
	}	

	/// <summary>
	/// Plays one postseason day: each series of the round named by the current league state gets
	/// its next game. Both division states play all four division series, and states with no case
	/// play nothing.
	/// </summary>
	public static void _CalcDayResult_PostSeason( LEAGUE_PLAYMODE playmode, AISimulationManager manager )
	{
		switch(LeagueManager.LeagueInfo.GetLeagueState())
		{
			case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:	
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_WC), playmode, manager );
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_WC), playmode, manager );
				
				break;
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_DS1), playmode, manager );
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_DS2), playmode, manager );
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_DS1), playmode, manager );
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_DS2), playmode, manager );
				break;

			case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_CS), playmode, manager );
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_CS), playmode, manager );
				break;

			case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
				_CalcMatchResult_PostSeason( LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_WS), playmode, manager );
				break;		
		}
	
	}

	/// <summary>
	/// Only a series without a winner plays a game. The match index is the league play round minus
	/// one, so round 3 plays m_TeamMatchList[2]. CalcSeriesEnd then updates m_WinnerTeamUID, which
	/// the next day's check reads.
	/// </summary>
	private static void _CalcMatchResult_PostSeason( PostseasonScheduleInfo series, LEAGUE_PLAYMODE playmode, AISimulationManager manager )
	{
		// Check Series End
		if( 0 == series.m_WinnerTeamUID )	
		{
			int nNum =  LeagueManager.LeagueInfo.GetLeaguePlayRound();
			
			CalcMatchResult( series.m_TeamMatchList[nNum-1], playmode, manager, true );
			series.CalcSeriesEnd();
		}		
	}	

	/// <summary>
	/// Calculate Progress PostSeaon End
	/// </summary>
	public static void _Calc_ProgressPostSeaonEnd( LEAGUE_PLAYMODE playmode, AISimulationManager manager )
	{
		// The cases form a cascade: from the current state, each remaining round is played to
		// completion, and the next round is seeded from its winners before that round is played. A
		// pennant-race or wild-card state therefore runs the whole bracket, while a World Series
		// state plays only the final.
		switch(LeagueManager.LeagueInfo.GetLeagueState())
		{
			case LEAGUE_STATE.eLS_PENNANTRACE:
			case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:
				// Each _CalcPostSeasonNextSchedule call has to follow the round it names, because
				// it reads that round's series winners.
				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_WILDCARD, playmode, manager );
				_CalcPostSeasonNextSchedule( LEAGUE_STATE.eLS_POSTSEASON_WILDCARD );

				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_DIVISION_SERIES, playmode, manager );	
				_CalcPostSeasonNextSchedule( LEAGUE_STATE.eLS_POSTSEASON_DIVISION1 );

				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_CHAMPION_SHIP, playmode, manager );		
				_CalcPostSeasonNextSchedule( LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP );
				
				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_WORLD_SERIES, playmode, manager );		
				break;
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_DIVISION_SERIES, playmode, manager );
				_CalcPostSeasonNextSchedule( LEAGUE_STATE.eLS_POSTSEASON_DIVISION1 );

				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_CHAMPION_SHIP, playmode, manager );		
				_CalcPostSeasonNextSchedule( LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP );

				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_WORLD_SERIES, playmode, manager );
				break;
			case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_CHAMPION_SHIP, playmode, manager );		
				_CalcPostSeasonNextSchedule( LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP );

				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_WORLD_SERIES, playmode, manager );	
				break;

			case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
				_CalcAllSeries_PostSeason( SERIES_TYPE.eST_WORLD_SERIES, playmode, manager );
				break;
		}
		// Runs after the switch for every state, including states no case handles, so the MVP is
		// computed once the bracket is done.
		LeagueManager.LeagueInfo.GetLeagueRank().CalcWorldSeriesMVP();
	}

	/// <summary>
	/// Finishes every series of one round type. The division round covers two series per league,
	/// and the World Series is a single series.
	/// </summary>
	public static void _CalcAllSeries_PostSeason( SERIES_TYPE type, LEAGUE_PLAYMODE playmode, AISimulationManager manager )
	{
		switch(type)
		{
			case SERIES_TYPE.eST_WILDCARD:		
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_WC), playmode, manager );
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_WC), playmode, manager );			
				break;

			case SERIES_TYPE.eST_DIVISION_SERIES:			
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_DS1), playmode, manager );
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_DS2), playmode, manager );
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_DS1), playmode, manager );
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_DS2), playmode, manager );
				break;

			case SERIES_TYPE.eST_CHAMPION_SHIP:
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_CS), playmode, manager );
				 _CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_CS), playmode, manager );
				break;

			case SERIES_TYPE.eST_WORLD_SERIES:
				_CalcAllMatchResult_PostSeason(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_WS), playmode, manager );
				break;		
		}
	}

	/// <summary>
	/// Steps through the series' matches in list order until a winner is set. Matches already
	/// played make CalcMatchResult return false and are passed over, so a series resumed partway
	/// through continues at its first unplayed game. After each step the four league-player updates
	/// run, and then CalcSeriesEnd checks for a winner.
	/// </summary>
	private static void _CalcAllMatchResult_PostSeason( PostseasonScheduleInfo series, LEAGUE_PLAYMODE playmode, AISimulationManager manager ) 
	{
		int nNum = 0;

		while( 0 == series.m_WinnerTeamUID )
		{
			if(CalcMatchResult( series.m_TeamMatchList[nNum], playmode, manager, true ))
			{
				// Runs only for a game that was simulated in this step, and receives that game's
				// index.
				LeagueManager.LeagueInfo.GetPostseasonSchedule().ApplayRemainMatchPlayer(series, nNum);
			}
			LeagueManager.LeagueInfo.GetLeaguePlayer().ApplyLeagueTeamPlayerRecord();
			LeagueManager.LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerStaminaRecovery();
			LeagueManager.LeagueInfo.GetLeaguePlayer().CalcLeagueTeamPlayerGongPoint();
			LeagueManager.LeagueInfo.GetLeaguePlayer().CalcLeagueTeamPlayerCondition();
			series.CalcSeriesEnd();
			nNum++;
		}		
	}

	/// <summary>
	/// Returns false without changes for a null or already-played match, and true once the result
	/// is stored and both team records are found. If the player's team plays, the shared AI
	/// simulation manager in game data storage is used; any other match uses the manager passed in.
	/// Returns false after storing the score if either team has no TeamResult.
	/// </summary>
	public static bool CalcMatchResult( TeamRoundInfo info, LEAGUE_PLAYMODE playmode, AISimulationManager manager, bool bPostSeason = false )
	{
		if(null == info)		return false;

		if(info.m_result)		return false;
		//Match Schedule Simulation
		bool bOtherTeam;
		byte teamUID;
		// bMyTeamMatch tells whether the player's team is in this match. bOtherTeam picks which
		// side's card data is saved after an auto simulation.
		bool bMyTeamMatch = info.IsTeamMatch(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out bOtherTeam, out teamUID);

		int nHomeTeamScore = 0;
		int nAwayTeamScore = 0;

		//1. Check My Team Matching
		//2. Preferred to True to make the results do not randomly
		if(bMyTeamMatch)
		{
			// Trying to Player Select use AI 
			if(LEAGUE_PLAYMODE.NONE != playmode)
				GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AUTO;

			// Any play mode other than NONE has just forced auto, so only NONE with a stored
			// non-auto type takes the manual branch.
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_AUTO)
			{
				// Simulation AI Result
				GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.LeagueSimulation(info.m_homeTeam, info.m_awayTeam
					, info.m_homeTeamPitcherRot, info.m_awayTeamPitcherRot, out nHomeTeamScore, out nAwayTeamScore);
				info.m_winPitcher = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GetWinPitcher();
				info.m_losePitcher = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GetLosePitcher();
				info.m_savePitcher = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GetSavePitcher();

				// Index 1 holds the home score and index 0 the away score, the same layout the
				// manual branch reads back.
				GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score = nHomeTeamScore;
				GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score = nAwayTeamScore;

				// The away team's card data is written when bOtherTeam is set and the home team's
				// otherwise, followed by the player's own card data.
				if(bOtherTeam)
					GlobalData.GetLevelManager().m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData_Team(info.m_awayTeam);
				else
					GlobalData.GetLevelManager().m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData_Team(info.m_homeTeam);
				
				GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
			}
			else  // Player Select Mode
			{
				// A manually played game has already left its scores and pitcher picks in the
				// shared manager, so they are only read back here.
				nHomeTeamScore = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].m_Score;
				nAwayTeamScore = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].m_Score;

				info.m_winPitcher = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GetWinPitcher();
				info.m_losePitcher = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GetLosePitcher();
				info.m_savePitcher = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.GetSavePitcher();
			}

			// League game data is saved after either branch of the player's match, but not after
			// other teams' matches.
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameDataDB.WriteData();
		}			
		//3. Other Team Matching
		else
		{
			// Preferred to True to make the results do not randomly
			manager.LeagueSimulation(info.m_homeTeam, info.m_awayTeam
									, info.m_homeTeamPitcherRot, info.m_awayTeamPitcherRot, out nHomeTeamScore, out nAwayTeamScore);
			info.m_winPitcher = manager.GetWinPitcher();
			info.m_losePitcher = manager.GetLosePitcher();
			info.m_savePitcher = manager.GetSavePitcher();			
		}

		// The match is marked played before the team lookup, so even the false return below leaves
		// it recorded, and later calls skip it.
		info.m_result = true;
		info.m_homeTeamScore = (byte)(nHomeTeamScore);		
		info.m_awayTeamScore = (byte)(nAwayTeamScore);


		TeamResult homeTeamResult = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(info.m_homeTeam);
		TeamResult awayTeamResult = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(info.m_awayTeam);
		if((null == homeTeamResult) || (null == awayTeamResult))		return false;

		// Win/loss counts change only in the regular season; postseason games count only toward
		// their series. Example: home 5, away 3 gives the home team a win and a home win and the
		// away team a loss. A tie changes no record and is only logged.
		if(!bPostSeason)
		{	
			if(nHomeTeamScore > nAwayTeamScore)
			{
				homeTeamResult._WIN++;
				awayTeamResult._LOSE++;
				homeTeamResult.m_HomeWin++;
			}
			else if(nHomeTeamScore < nAwayTeamScore)
			{
				homeTeamResult._LOSE++;
				awayTeamResult._WIN++;
				homeTeamResult.m_HomeLose++;
			}
			else
			{
				Debug.LogError("Draw!!!!!!!!!!!!!!!%^%&$%^#$%#%$#@#@%");
			}
		}

		return true;
	}

	/// <summary>
	/// Builds the bracket from final standings and returns the state the player's team enters. In
	/// each league the three division winners are sorted with TeamRankComparer. The top one gets
	/// DS1 with no opponent yet, and the wild-card winner is added later by
	/// _CalcPostSeasonNextSchedule. The other two meet in DS2, and the two best wild-card teams
	/// meet in the wild-card series.
	/// </summary>
	public static LEAGUE_STATE CreatePostSeasonSchedule()
	{
		Debug.LogError("CreatePostSeasonSchedule");
		List<TeamResult> teamrank = new List<TeamResult>();
		teamrank.Add(LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRankTeamInfo( LEAGUE_DIVISION.eLD_AL_EAST, 1) );
		teamrank.Add(LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRankTeamInfo( LEAGUE_DIVISION.eLD_AL_WEST, 1) );
		teamrank.Add(LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRankTeamInfo( LEAGUE_DIVISION.eLD_AL_CENTRAL, 1) );
		teamrank.Sort(new TeamRankComparer());

		int nPostSeasonPlayer = 0; // 0- None, 1-Division1, 2-Division2

		// Wild Card
		byte b1 = LeagueManager.LeagueInfo.GetLeagueRank().GetWildcardRankTeamInfo( true, 1 ).m_teamUID;
		byte b2 = LeagueManager.LeagueInfo.GetLeagueRank().GetWildcardRankTeamInfo( true, 2 ).m_teamUID;
		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_WC, b1, b2 );

		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_DS1, teamrank[0].m_teamUID , 0 );
		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_DS2, teamrank[1].m_teamUID , teamrank[2].m_teamUID );
		// Set to 1 when the player's team is the top seed and 2 when it is seed two or three. The
		// NL checks repeat this and only ever assign.
		if(teamrank[0].m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)		nPostSeasonPlayer = 1;
		if(teamrank[1].m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID || teamrank[2].m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) nPostSeasonPlayer = 2;



		//// National League
		teamrank.Clear();
		teamrank.Add(LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRankTeamInfo( LEAGUE_DIVISION.eLD_NL_EAST, 1) );
		teamrank.Add(LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRankTeamInfo( LEAGUE_DIVISION.eLD_NL_WEST, 1) );
		teamrank.Add(LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRankTeamInfo( LEAGUE_DIVISION.eLD_NL_CENTRAL, 1) );
		teamrank.Sort(new TeamRankComparer());

		// Wild Card
		b1 = LeagueManager.LeagueInfo.GetLeagueRank().GetWildcardRankTeamInfo( false, 1 ).m_teamUID;
		b2 = LeagueManager.LeagueInfo.GetLeagueRank().GetWildcardRankTeamInfo( false, 2 ).m_teamUID;
		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_WC, b1, b2 );

		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_DS1, teamrank[0].m_teamUID , 0);
		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_DS2, teamrank[1].m_teamUID , teamrank[2].m_teamUID );
		if(teamrank[0].m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)	nPostSeasonPlayer = 1;
		if(teamrank[1].m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID || teamrank[2].m_teamUID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) nPostSeasonPlayer = 2;


		// Next Section Type
		TeamResult teamResult =	LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
		// Without a TeamResult for the player's team, or for a team that is neither a wild card
		// nor a seed, the method returns eLS_PENNANTRACE.
		if(null != teamResult)
		{
			// Wild-card status is checked before seeding, so it decides the state even when
			// nPostSeasonPlayer is set.
			bool bWildCardTeam = LeagueManager.LeagueInfo.GetLeagueRank().IsWildCardTeam(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
			if(bWildCardTeam)
			{
				Debug.Log("[[[[[[[[[[[[[[[ WILD CARD MATCH ]]]]]]]]]]");
				return LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
			}
			else if(1 == nPostSeasonPlayer)
			{
				return LEAGUE_STATE.eLS_POSTSEASON_DIVISION1;
			}
			else if(2 == nPostSeasonPlayer)
			{
				return LEAGUE_STATE.eLS_POSTSEASON_DIVISION2;
			}else	Debug.Log("[[[[[[[[[[[[[[[ FAIL ]]]]]]]]]]]]");
		}		

		return LEAGUE_STATE.eLS_PENNANTRACE;		
	}


	/// <summary>
	/// Returns a random index into teamresult, not a team UID, whose team is neither the player's
	/// team nor either wild-card UID. It keeps drawing until such an index comes up.
	/// </summary>
	public static int GetRandomTeam (List<TeamResult> teamresult, int wildteam1, int wildteam2)
	{
		int list = 0;
		while (true)
		{
			list = NGUITools.RandomRange(0, teamresult.Count -1);
			
			if (teamresult[list].m_teamUID != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID &&
				teamresult[list].m_teamUID != wildteam1 && 
				teamresult[list].m_teamUID != wildteam2)
				break;       
		}
		return list;
	}

	/// <summary>
	/// Builds both leagues' brackets at random instead of from standings, refreshing team ranks
	/// first. The player's team is placed in its league's wild-card series, the bracket is saved,
	/// and the wild-card state is returned. In each league two drawn division values choose which
	/// divisions supply the wild cards. Slot 0 is the player's division in the player's league and
	/// a random draw in the other league.
	/// </summary>
	public static LEAGUE_STATE CreateForcePostSeasonSchedule()
	{
		LeagueManager.LeagueInfo.GetLeagueRank().UpdateTeamRank();
		List<TeamResult> teamrank = new List<TeamResult>();

		byte pWildTeam1 = 0; byte pWildTeam2 = 0;
		int[] randomTeam_AL = new int[2];
		if( LeagueManager.LeagueInfo.IsAmericanLeague() )
		{
			randomTeam_AL[0] = (int)LeagueManager.LeagueInfo.GetLeagueDivision();
		}else{
			randomTeam_AL[0] = NGUITools.RandomRange(4, 6);
		}
		// Redraws until slot 1 differs from slot 0, so the two wild-card picks are tied to
		// different division values.
		while(true)
		{
			randomTeam_AL[1] = NGUITools.RandomRange(4, 6);
			if (randomTeam_AL[0] != randomTeam_AL[1])
				break;
		}

		//AL
		for (LEAGUE_DIVISION eRankType = LEAGUE_DIVISION.eLD_AL_WEST; (byte)eRankType <= (byte)LEAGUE_DIVISION.eLD_AL_CENTRAL; ++eRankType)
		{
			// For each division in turn: the player's division puts the player's team into
			// wild-card slot 1. A division matching a drawn slot that is still empty supplies a
			// random team for that slot. One more random team, different from both wild cards and
			// the player, becomes the division's series entry.
			List<TeamResult> pAL = LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRank( eRankType );

			if(LeagueManager.LeagueInfo.GetLeagueDivision() == eRankType)
				pWildTeam1 = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;

			//pWildTeam1
			if(pWildTeam1 == 0 && randomTeam_AL[0] == (byte)eRankType)
				pWildTeam1 = pAL[GetRandomTeam(pAL, pWildTeam1, pWildTeam2)].m_teamUID;

			//pWildTeam2
			if(pWildTeam2 == 0 && randomTeam_AL[1] == (byte)eRankType )
				pWildTeam2 = pAL[GetRandomTeam(pAL, pWildTeam1, pWildTeam2)].m_teamUID;

			// teamrank stays in division order and is not sorted, so the first division iterated
			// gets DS1 and the other two meet in DS2.
			teamrank.Add(pAL[GetRandomTeam(pAL, pWildTeam1, pWildTeam2)]);
		}

		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_WC, pWildTeam1, pWildTeam2 );

		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_DS1, teamrank[0].m_teamUID , 0 );
		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_DS2, teamrank[1].m_teamUID , teamrank[2].m_teamUID );


		teamrank.Clear();
		// Both wild-card slots are cleared so the NL pass starts empty, since a non-zero slot is
		// never refilled.
		pWildTeam1 = 0; pWildTeam2 = 0;

		// Mirrors the AL draws, taking the player's division only when the player is not in the
		// American League.
		int[] randomTeam_NL = new int[2];
		if( !LeagueManager.LeagueInfo.IsAmericanLeague() )
		{
			randomTeam_NL[0] = (int)LeagueManager.LeagueInfo.GetLeagueDivision();
		}else{ randomTeam_NL[0] = NGUITools.RandomRange(1, 3); }
		while(true)
		{
			randomTeam_NL[1] = NGUITools.RandomRange(1, 3);
			if (randomTeam_NL[0] != randomTeam_NL[1])
				break;
		}


		//NL
		for (LEAGUE_DIVISION eRankType = LEAGUE_DIVISION.eLD_NL_WEST; (byte)eRankType <= (byte)LEAGUE_DIVISION.eLD_NL_CENTRAL; ++eRankType)
		{
			List<TeamResult> pNL = LeagueManager.LeagueInfo.GetLeagueRank().GetDivisionRank( eRankType );

			if(LeagueManager.LeagueInfo.GetLeagueDivision() == eRankType)
				pWildTeam1 = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;

			//pWildTeam1
			if(pWildTeam1 == 0 && randomTeam_NL[0] == (byte)eRankType)
				pWildTeam1 = pNL[GetRandomTeam(pNL, pWildTeam1, pWildTeam2)].m_teamUID;

			//pWildTeam2
			if(pWildTeam2 == 0 && randomTeam_NL[1] == (byte)eRankType)
				pWildTeam2 = pNL[GetRandomTeam(pNL, pWildTeam1, pWildTeam2)].m_teamUID;

			// As in the AL, entries are added in division order and used unsorted for DS1 and DS2.
			teamrank.Add(pNL[GetRandomTeam(pNL, pWildTeam1, pWildTeam2)]);
		}

		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_WC, pWildTeam1, pWildTeam2 );

		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_DS1, teamrank[0].m_teamUID , 0);
		LeagueManager.LeagueInfo.GetPostseasonSchedule().GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_DS2, teamrank[1].m_teamUID , teamrank[2].m_teamUID );

		GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonScheduleDataDB.WriteData();

		// The state returned is wild card on every call, matching the player's team having been
		// placed in its league's wild-card series.
		return LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
	}

	/// <summary>
	/// Seeds the round after the given one from that round's series winners, so call it only after
	/// those series have a winner.
	/// </summary>
	public static void _CalcPostSeasonNextSchedule( LEAGUE_STATE eType )
	{
		PostseasonSchedule schedule = LeagueManager.LeagueInfo.GetPostseasonSchedule();
			
		switch(eType)
		{
			// DS1 is regenerated with its existing first match's home team, the top seed, and the
			// wild-card winner added as opponent.
			case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:
				// AL
				schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_DS1, 
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_DS1).m_TeamMatchList[0].m_homeTeam,
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_WC).m_WinnerTeamUID );
				// NL
				schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_DS1, 
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_DS1).m_TeamMatchList[0].m_homeTeam,
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_WC).m_WinnerTeamUID );
				break;


			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:

				// AL
				byte bTeam1 = schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_DS1).m_WinnerTeamUID;
				byte bTeam2 = schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_DS2).m_WinnerTeamUID;

				TeamResult team1 = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(bTeam1);
				TeamResult team2 = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(bTeam2);

				if(team1.AVG > team2.AVG)
					schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_CS, 
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_DS1).m_WinnerTeamUID,
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_DS2).m_WinnerTeamUID );
				else 
					schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_AL_CS, 
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_DS2).m_WinnerTeamUID,
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_DS1).m_WinnerTeamUID );

				// NL
				bTeam1 = schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_DS1).m_WinnerTeamUID;
				bTeam2 = schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_DS2).m_WinnerTeamUID;

				team1 = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(bTeam1);
				team2 = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfo(bTeam2);

				if(team1.AVG > team2.AVG)
					schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_CS, 
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_DS1).m_WinnerTeamUID,
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_DS2).m_WinnerTeamUID );
				else 
					schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_NL_CS, 
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_DS2).m_WinnerTeamUID,
					schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_DS1).m_WinnerTeamUID );
					


				break;


			case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
				// WS
				if( LEAGUE_ALLSTAR_GAME.eLAG_AL_WIN == LeagueManager.LeagueInfo.GetLeagueAllStarGame() )
				{
					schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_WS, 
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_CS).m_WinnerTeamUID,
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_CS).m_WinnerTeamUID );
				}
				else
				{
					schedule.GeneratePostseasonSchedule( POST_SEASON_MATCH.ePSM_WS, 
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_NL_CS).m_WinnerTeamUID,
						schedule.GetSeries(POST_SEASON_MATCH.ePSM_AL_CS).m_WinnerTeamUID );
				}
				break;

		}
	}
}
