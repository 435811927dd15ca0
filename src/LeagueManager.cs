/*
 * Runs the client side of a baseball league season: creating a league, starting and rolling back
 * single games, settling each day's results, naming monthly and per-game MVPs, and moving through
 * the postseason. LeagueManager is reached as a singleton, and its static LeagueInfo returns that
 * instance's m_LeagueInfo, so static and instance code share one league state. Initialize must run
 * first because it stores the level manager and creates the simulation manager that
 * LeagueScheduleMaker uses for AI-only games. Most steps change LeagueInfo or card records and
 * then write or delete persisted data through the level manager's storage. CardRecord turns a
 * finished game's per-card daily records into a flat list.
 */
using UnityEngine;
using System.Collections.Generic;


public class LeagueManager : Singlton<LeagueManager>
{
	/// <summary>
	/// Set only by Initialize; every method reaching game storage through it needs Initialize to
	/// have run.
	/// </summary>
	s_LevelManager LEVEL_MANAGER;
	public LeagueNetMessage m_NetMessage = new LeagueNetMessage();
	public LeagueInfo m_LeagueInfo = new LeagueInfo();
	public LeagueMissionManager LeagueMission = new LeagueMissionManager();
	public static LeagueInfo LeagueInfo
	{
		get { return Singlton<LeagueManager>.I.m_LeagueInfo; }
	}
	/// <summary>
	/// Created in Initialize and handed to each LeagueScheduleMaker call that simulates games the
	/// player does not play.
	/// </summary>
	AISimulationManager m_simulationManager;

	public LEAGUE_PLAYMODE m_PlayMode = LEAGUE_PLAYMODE.NONE;
	public static bool bAutoPlay = false;

	public bool bCareerOn = true;

	bool m_BreakDaySkip = false;
	bool m_LeagueEnd = false;
	public LEAGUE_STATE LeagueEndState = LEAGUE_STATE.eLS_NONE;
	public LEAGUE_STATE LeagueOldEndState = LEAGUE_STATE.eLS_NONE;
	public LEAGUE_PLAYMODE PLAYMODE
	{
		get { return m_PlayMode; }
		set { m_PlayMode = value; }
	}
	public bool BREAKDAY_SKIP { get { return m_BreakDaySkip; } set { m_BreakDaySkip = value; } }
	public bool ISLEAGUEEND { get { return m_LeagueEnd; } set { m_LeagueEnd = value; } }

	/// <summary>
	/// Always returns true; calling it again replaces the simulation manager and runs the
	/// net-message setup again.
	/// </summary>
	public bool Initialize(s_LevelManager mgr )
	{
		LEVEL_MANAGER = mgr;
		m_simulationManager = new AISimulationManager();
		m_NetMessage.Init();
		return true;
	}
	public static void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		Singlton<LeagueManager>.I.m_NetMessage.OnReceiveServerMessage(pType);
	}

	/// <summary>
	/// Prepares the shared AI simulation manager for the next game and saves it as the in-progress
	/// game.
	/// </summary>
	public void StartGame()
	{
		bool bTemp = false;
		GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.Init();

		GlobalData.g_bCheckPlayInningCount = false;
		// Inning counting is checked only for games played in full; every other play type leaves it off.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_ALL)
		{
			GlobalData.g_bCheckPlayInningCount = true;
		}


		// An all-star game only saves its own in-progress data, so none of the inning or hand-play
		// setup below applies to it.
		if (LeagueInfo.IsAllStarGame())
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.WriteData();
		}
		else
		{
			switch (LeagueInfo.GetMatchInfo().GetLeagueMatchType())
			{
				case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3:
				case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6:
				case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9:
					LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay = true;
					break;
				case LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL:
				case LEAGUE_MATCH_TYPE.eLMT_AI_CHANCE:
				case LEAGUE_MATCH_TYPE.eLMT_AI_ATTACK:
					LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast = true;
					break;
				default:
					break;
			}
			// The hand-play flag is captured here and restored after the partial simulation below,
			// so whatever LeagueSimulation leaves in it is overwritten.
			bTemp = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay;
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_Inning = 1;
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_EndInning = 0;

			// HANDPLAY3 gets an end inning of 6 and HANDPLAY6 an end inning of 3, so the simulated
			// innings plus the hand-played ones make the 9 set later.
			switch (LeagueInfo.GetMatchInfo().GetLeagueMatchType())
			{
				case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3:
					GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_nAltUniform = GlobalData.nAltUniform;
					LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_EndInning = 6;
					break;
				case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6:
					GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_nAltUniform = GlobalData.nAltUniform;
					LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_EndInning = 3;
					break;
			}

			// For these two types, the early innings are simulated up to the end inning set above
			// before the game opens; the out scores are not used here.
			if (LeagueInfo.GetMatchInfo().GetLeagueMatchType() == LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3 ||
				LeagueInfo.GetMatchInfo().GetLeagueMatchType() == LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6)
			{
				int nMyTeamScore = 0;
				int nOtherTeamScore = 0;
				TeamRoundInfo ai_roundinfo = LeagueInfo.GetMyTeamRoundInfo();
				LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.LeagueSimulation(ai_roundinfo.m_homeTeam, ai_roundinfo.m_awayTeam, ai_roundinfo.m_homeTeamPitcherRot, ai_roundinfo.m_awayTeamPitcherRot, out nMyTeamScore, out nOtherTeamScore);
				LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_IsGameOn = true;
			}
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_bHandPlay = bTemp;
			// Reset to a full 9 innings after the partial simulation, before the in-progress game
			// is written.
			LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.m_EndInning = 9;
			LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.WriteData();
		}

	}

	/// <summary>
	/// Builds the schedule, then team data, then player data, and stops at the first step that
	/// returns false. Team ranks are computed only when all three succeed.
	/// </summary>
	public bool GenerateLeague()
	{
		if (!LeagueInfo.GetPennantraceSchedule().GeneratePennantraceSchedule())
		{
			return false;
		}

		if (!LeagueInfo.GetLeagueTeam().GenerateLeagueTeamdata())
		{
			return false;
		}

		if (!LeagueInfo.GetLeaguePlayer().GenerateLeaguePlayerData())
		{
			return false;
		}

		LeagueInfo.GetLeagueRank().UpdateTeamRank();

		return true;
	}

	/// <summary>
	/// Starts a new season: it clears LeagueInfo, fills it from the given values, builds the
	/// league, saves it, and resets the player's cards for the season.
	/// </summary>
	public bool LeagueStart(int nLeagueUID, LEAGUE_STATE eState, int nSeasonNumber, LEAGUE_LEVEL eLevel, byte btPlayRound, byte btTotalRound, int nRosterVersion)
	{
		LEVEL_MANAGER.m_bFirstLeague = false;
		LeagueInfo.Reset();		

		LeagueInfo.SetLeagueUID(nLeagueUID);
		LeagueInfo.SetLeagueState(eState);
		// The division is derived from the player's team UID rather than passed in.
		LeagueInfo.SetLeagueDivision(Utility.GetDivision(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID));
		LeagueInfo.SetLeagueLevel(eLevel);
		LeagueInfo.SetLeaguePlayRound(btPlayRound);
		LeagueInfo.SetLeagueTotalRound(btTotalRound);
		
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueDataDB.m_Version = nRosterVersion;
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueDataDB.WriteData();
		// LeagueStart returns true whatever GenerateLeague returns; the schedule and team data are
		// written right after.
		GenerateLeague();		

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueScheduleDataDB.WriteData();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamDataDB.WriteData();
		LEVEL_MANAGER.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
		
		// The player's cards lose their season, month and today records and get full stamina, so
		// nothing carries over from the last season.
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearSeasonRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearAllTodayRecord();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamDataDB.WriteData();

		// Home run derby progress is deleted and the derby manager reinitialized with each new
		// season.
		LEVEL_MANAGER.m_GameDataStorage.m_OnHomerunDerbyGameDataDB.DeleteData();
		Singlton<HRDerbyManager>.I.Initialize();

		return true;
	}

	/// <summary>
	/// During the postseason only the postseason schedule is written; otherwise only the regular
	/// schedule is. Card data is written in both cases.
	/// </summary>
	void SaveLeagueData()
	{
		if (IsPostSeason())
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonScheduleDataDB.WriteData();
		}
		else
		{
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueScheduleDataDB.WriteData();
		}

		LEVEL_MANAGER.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
	}

	/// <summary>
	/// Undoes the game in progress so it can be played again: team results and today records are
	/// rolled back, and all saved in-progress data is deleted.
	/// </summary>
	public void ReMatch()
	{
		LeagueInfo.GetLeagueTeam().RollbackTeamResult();
		LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerReturnTodayRecord();
		LEVEL_MANAGER.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataReturnTodayRecord();

		if (LeagueInfo.IsAllStarGame())
		{
			AllStarManager.RollBackStamina();
		}

		Singlton<LeagueHandsPlayDataManager>.I.ResetTotalData();
		LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = false;
		LEVEL_MANAGER.m_GameDataStorage.m_OnAllStarGameDataDB.DeleteData();
		AllStarManager.Clear();

		GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameLinupDB.DeleteData();
		// In the postseason the current round's match is cleared and the series winner reset. The
		// round is 1-based, and 0 is clamped to index 0: round 3 clears index 2, and round 0 or 1
		// clears index 0.
		if (LeagueInfo.IsLeaguePostseason())
		{
			POST_SEASON_MATCH eCurrPostSeasonMatch = LeagueUtility.ConvertPostseasonMatch(m_LeagueInfo.GetLeagueState(), m_LeagueInfo.GetLeagueDivision());
			PostseasonScheduleInfo schedule = m_LeagueInfo.GetPostseasonSchedule().GetSeries(eCurrPostSeasonMatch);
			int playRound = m_LeagueInfo.GetLeaguePlayRound();
			if (playRound > 0)
			{
				playRound--;
			}

			schedule.m_TeamMatchList[playRound].m_result = false;
			schedule.m_TeamMatchList[playRound].m_homeTeamScore = 0;
			schedule.m_TeamMatchList[playRound].m_awayTeamScore = 0;
			schedule.m_WinnerTeamUID = 0;
		}
	}

	/// <summary>
	/// Returns 1 when the monthly MVP belongs to the player's team and 0 otherwise, including when
	/// no MVP is chosen. It calls CalcMonthMVP, so it also records the MVP and clears monthly
	/// records.
	/// </summary>
	public byte CalcMonthMVPEx()
	{
		PlayerCard mPlayerCard = Singlton<LeagueManager>.I.CalcMonthMVP();

		if (mPlayerCard != null
			&& mPlayerCard.GetTeamID() == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Team ranks are refreshed after a regular-season game; postseason games leave them alone.
	/// </summary>
	public void TodayMatchEnd()
	{
		if (!IsPostSeason())
		{
			LeagueInfo.GetLeagueRank().UpdateTeamRank();
		}
	}

	/// <summary>
	/// Commits the finished game to league data; this must follow the game and come before the next
	/// day's round.
	/// </summary>
	public void SaveTodayMatchData()
	{
		// An all-star game does not count toward season records: its saved data is deleted and
		// league players' today records are cleared.
		if (m_LeagueInfo.IsAllStarGame())
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.DeleteData();
			LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerClearTodayRecord();
		}
		else
		{
			// Records are applied before stamina, points and condition are recalculated, and
			// before ranks, so rankings include this game.
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.ApplyMyteamPlayerCardRecord();
			LeagueInfo.GetLeaguePlayer().ApplyLeagueTeamPlayerRecord();
			LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerStaminaRecovery();
			LeagueInfo.GetLeaguePlayer().CalcLeagueTeamPlayerGongPoint();
			LeagueInfo.GetLeaguePlayer().CalcLeagueTeamPlayerCondition();
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CalcMyteamCardPlayerDataGongPoint();
			LeagueInfo.GetLeagueRank().UpdateTeamRank();
			LeagueInfo.GetLeagueRank().UpdatePlayerRankList();
			// The in-progress game is deleted only after records are applied, so an interruption
			// before this point leaves the game restorable.
			LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.DeleteData();

			LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamDataDB.WriteData();
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
			LEVEL_MANAGER.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
			GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameLinupDB.DeleteData();
		}


	}

	/// <summary>
	/// Wipes all saved league, schedule, in-progress, all-star and derby data and clears
	/// LeagueInfo. Player-card stamina is refilled only when asked.
	/// </summary>
	public void InitLeague(bool bPlayerCardFullStamina)
	{
		LeagueInfo.Reset();

		LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_LeagueScheduleDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonScheduleDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.DeleteData();
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.DeleteData();
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameLinupDB.DeleteData();
		Singlton<LeagueHandsPlayDataManager>.I.InitLocalData();

		if (bPlayerCardFullStamina)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
		}

		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = false;
		LEVEL_MANAGER.m_GameDataStorage.m_OnHomerunDerbyGameDataDB.DeleteData();
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_HomerunDerby.DeleteData();
		AllStarManager.Clear();

		// 홈런 더비 상태 리셋
		Singlton<HRDerbyManager>.I.Initialize();
		Singlton<HRDerbyManager>.I.ResetAllProgress();
	}

	/// <summary>
	/// Returns league state to how it was before the current game by rolling back team results and
	/// today records and deleting saved game data. The flag parameter is not read.
	/// </summary>
	public void RestoreLeagueOnGameData(bool bRollback = false)
	{
		LeagueInfo.GetLeagueTeam().RollbackTeamResult();

		LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.DeleteData();
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.DeleteData();
		GlobalData.GetLevelManager().m_GameDataStorage.m_OnLeagueGameLinupDB.DeleteData();

		// All-star team data is deleted only for an all-star game.
		if (m_LeagueInfo.IsAllStarGame())
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_AllStarTeamDataDB.DeleteData();
		}

		m_LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerReturnTodayRecord();

		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataReturnTodayRecord();

		if (LeagueInfo.IsLeaguePostseason())
		{
			POST_SEASON_MATCH eCurrPostSeasonMatch = LeagueUtility.ConvertPostseasonMatch(m_LeagueInfo.GetLeagueState(), m_LeagueInfo.GetLeagueDivision());
			PostseasonScheduleInfo schedule = LeagueInfo.GetPostseasonSchedule().GetSeries(eCurrPostSeasonMatch);

			//현재 시리즈에서 승리한팀이 있으면
			if (schedule.m_WinnerTeamUID != 0)
			{
				int oldRoundMatch = m_LeagueInfo.GetLeaguePlayRound();

				schedule.m_WinnerTeamUID = 0;
				schedule.m_TeamMatchList[oldRoundMatch - 1].m_result = false;
				schedule.m_TeamMatchList[oldRoundMatch - 1].m_homeTeamScore = 0;
				schedule.m_TeamMatchList[oldRoundMatch - 1].m_awayTeamScore = 0;
			}
		}
		else
		{
			// 정규시즌은 홈&어웨이가 있기 때문에 롤백 하지 않는다
			// 따라서 RestoreLeagueOnGameData 함수가 자동매치에 호출되는 경우엔 변화가 없음
		}

		LEVEL_MANAGER.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
	}

	public TeamPlayerData GetLeagueTeamPlayerData(byte team)
	{
		return LeagueInfo.GetLeaguePlayer().GetTeamPlayerData(team);
	}

	public PlayerCard GetPlayerCard(byte teamID, uint cardID)
	{
		return LeagueInfo.GetLeaguePlayer().GetTeamPlayerCard(teamID, cardID);
	}

	public bool IsPostSeason()
	{
		return LeagueInfo.IsLeaguePostseason();
	}

	/// <summary>
	/// Sets the global opponent UID and home/away flag for the player's current game, and refreshes
	/// the season buff first.
	/// </summary>
	public void SetMyMatch()
	{
		GlobalData.g_SeasonBuffValue = SeasonBuffTBL.CalcSeasonBuffValue_G();

		if (LeagueInfo.IsLeaguePostseason())
		{
			POST_SEASON_MATCH eCurrPostSeasonMatch = LeagueUtility.ConvertPostseasonMatch(m_LeagueInfo.GetLeagueState(), m_LeagueInfo.GetLeagueDivision());
			TeamRoundInfo roundinfo = LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(eCurrPostSeasonMatch, LeagueInfo.GetLeaguePlayRound());
			// If the series has no match for this round, the globals keep their previous values.
			if (roundinfo != null)
			{
				byte otherTeam = 0;
				bool bHomeGround = false;
				roundinfo.IsTeamMatch(LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, out bHomeGround, out otherTeam);

				GlobalData.g_OtherTeamUID = otherTeam;
				if (bHomeGround)
				{
					GlobalData.SetMyHomeGround(true);
				}
				else
				{
					GlobalData.SetMyHomeGround(false);
				}
			}
		}
		else
		{
			byte btCurrTotalRound = LeagueInfo.GetLeagueTotalRound();
			// Only rounds with scheduled games are searched. The first daily match that includes
			// the player's team sets the opponent and side; if none does, the globals are
			// unchanged.
			if (LeagueInfo.GetPennantraceSchedule().IsMatchScheduleRound(btCurrTotalRound))
			{
				List<TeamRoundInfo> list = LeagueInfo.GetPennantraceSchedule().GetDailyMatchList(btCurrTotalRound);
				foreach (TeamRoundInfo roundinfo in list)
				{
					if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == roundinfo.m_homeTeam)
					{
						GlobalData.g_OtherTeamUID = roundinfo.m_awayTeam;
						GlobalData.SetMyHomeGround(true);
						break;
					}
					else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == roundinfo.m_awayTeam)
					{
						GlobalData.g_OtherTeamUID = roundinfo.m_homeTeam;
						GlobalData.SetMyHomeGround(false);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Simulates the rest of the day's games through LeagueScheduleMaker and then saves the
	/// matching schedule and card data. Always returns true.
	/// </summary>
	public bool CalcDayResult(byte btTotalRound)
	{

		if (IsPostSeason())
		{

			LeagueScheduleMaker._CalcDayResult_PostSeason(m_PlayMode, m_simulationManager);
		}
		else
		{

			LeagueScheduleMaker._CalcDayResult_PennantRace(btTotalRound, m_PlayMode, m_simulationManager);
		}

		SaveLeagueData();

		return true;
	}

	/// <summary>
	/// Returns null unless this round is the last of a month and has a daily schedule. Otherwise it
	/// takes the best monthly point earner, stores them as that month's MVP, and clears monthly
	/// records.
	/// </summary>
	public PlayerCard CalcMonthMVP()
	{
		if (!LeagueInfo.IsMonthlyLastRound())
		{
			return null;
		}

		byte btCurrTotalRound = LeagueInfo.GetLeagueTotalRound();
		DailyScheduleInfo info = LeagueInfo.GetPennantraceSchedule().GetDailySchedule(btCurrTotalRound);
		if (info == null)
		{
			return null;
		}

		PlayerCard mPlayerCard = LeagueInfo.GetLeagueRank().GetMonthGPBestPlayer();
		// Monthly records are cleared and saved only when an MVP was found, so a month without one
		// keeps its records.
		if (mPlayerCard != null)
		{
			LeagueInfo.GetLeagueMvp().SetMonthlyMvp(info.m_Month, mPlayerCard.GetCardID(), mPlayerCard.GetTeamID(), mPlayerCard.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT));
			LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerClearMonthRecord();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearMonthRecord();
			LEVEL_MANAGER.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData();
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
		}

		return mPlayerCard;
	}

	/// <summary>
	/// Uses the MVP chosen by the last simulated game; when there is none, nothing is recorded.
	/// </summary>
	public void CalcGameMVP()
	{
		PlayerCard mPlayerCard = LEVEL_MANAGER.m_GameDataStorage.m_AILeagueSimulationManager.GetMVP();
		if (mPlayerCard == null)
		{
			return;
		}


		LeagueInfo.GetLeagueMvp().SetMatchMvp(mPlayerCard);
	}

	/// <summary>
	/// After a postseason game, settles the current series and returns the league state the caller
	/// should move to. With no series winner yet it returns the current state unchanged. The round
	/// argument is not read.
	/// </summary>
	public LEAGUE_STATE UpdateNextRound(byte btCurrentTotalRound)
	{
		POST_SEASON_MATCH eCurrPostSeasonMatch = LeagueUtility.ConvertPostseasonMatch(m_LeagueInfo.GetLeagueState(), m_LeagueInfo.GetLeagueDivision());
		PostseasonScheduleInfo schedule = m_LeagueInfo.GetPostseasonSchedule().GetSeries(eCurrPostSeasonMatch);

		LEAGUE_STATE eChangeState = m_LeagueInfo.GetLeagueState();

		// Remaining matches are cleared before checking for a winner, so this happens even when
		// the series continues.
		LeagueInfo.GetPostseasonSchedule().ClearRemainMatchlist();

		//현재 시리즈에서 승리한팀이 있으면
		if (schedule.m_WinnerTeamUID != 0)
		{
			// If another team won the series, the player is out: the rest of the postseason is
			// simulated and eLS_NONE is returned without saving the schedule here.
			if (schedule.m_WinnerTeamUID != LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
			{
				LeagueScheduleMaker._Calc_ProgressPostSeaonEnd(m_PlayMode, m_simulationManager);
				return LEAGUE_STATE.eLS_NONE;
			}

			// When the player's team wins a round, the other series of that round are simulated
			// and the next stage is chosen. Both division states lead to the championship.
			switch (LeagueInfo.GetLeagueState())
			{
				case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:
					LeagueScheduleMaker._CalcAllSeries_PostSeason(SERIES_TYPE.eST_WILDCARD, m_PlayMode, m_simulationManager);
					eChangeState = LEAGUE_STATE.eLS_POSTSEASON_DIVISION1; // 디비전 시리즈 이전으로
					break;

				case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
				case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
					LeagueScheduleMaker._CalcAllSeries_PostSeason(SERIES_TYPE.eST_DIVISION_SERIES, m_PlayMode, m_simulationManager);
					eChangeState = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP; // 챔피온 시리즈 이전으로
					break;
				case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
					LeagueScheduleMaker._CalcAllSeries_PostSeason(SERIES_TYPE.eST_CHAMPION_SHIP, m_PlayMode, m_simulationManager);
					eChangeState = LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES; // 월드 시리즈 이전으로

					break;
				case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
					//월드시리즈가 종료면
					//시뮬레이션 필요없이 승리처리

					if (schedule.m_WinnerTeamUID == LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID)
					{
						eChangeState = LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN;
					}
					else
					{
						eChangeState = LEAGUE_STATE.eLS_NONE;
					}

					LeagueInfo.GetLeagueRank().CalcWorldSeriesMVP();
					break;
			}

			// The next schedule is built from the state LeagueInfo still holds, not eChangeState,
			// because this method does not change LeagueInfo's state.
			LeagueScheduleMaker._CalcPostSeasonNextSchedule(LeagueInfo.GetLeagueState());
			LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonScheduleDataDB.WriteData();
		}
		// The season buff is recalculated on every path except the early return for elimination.
		GlobalData.g_SeasonBuffValue = SeasonBuffTBL.CalcSeasonBuffValue_G();

		return eChangeState;
	}

	/// <summary>
	/// Ends the regular season: it finalizes player ranks, title holders and team ranks, builds the
	/// postseason schedule, and simulates whatever the player does not play.
	/// </summary>
	public LEAGUE_STATE CaculatePennantRaceEnd()
	{
		LeagueInfo.GetLeagueRank().UpdatePlayerRankList();
		LeagueInfo.GetLeagueRank().UpdateTitleHolder();
		LeagueInfo.GetLeagueRank().UpdateTeamRank();
		LEAGUE_STATE ret_state = LeagueScheduleMaker.CreatePostSeasonSchedule();
		
		switch(ret_state)
		{
			// eLS_PENNANTRACE from the schedule builder leads to simulating the whole postseason
			// to its end.
			case LEAGUE_STATE.eLS_PENNANTRACE:
				LeagueScheduleMaker._Calc_ProgressPostSeaonEnd(m_PlayMode, m_simulationManager);
				break;
			case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:
				break;
			// When the player starts in a division series, the wildcard series are simulated first
			// and the next schedule is built from the wildcard stage.
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
			case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
				LeagueScheduleMaker._CalcAllSeries_PostSeason(SERIES_TYPE.eST_WILDCARD, m_PlayMode, m_simulationManager);
				LeagueScheduleMaker._CalcPostSeasonNextSchedule(LEAGUE_STATE.eLS_POSTSEASON_WILDCARD);
				break;
		}

		LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonScheduleDataDB.WriteData();

		return ret_state;
	}

	/// <summary>
	/// Shows the loading UI and sends a league reset request with an empty body. The local restore
	/// runs at once, without waiting for a reply, and the match info is reset afterward.
	/// </summary>
	public void ReagueReset(s_NetManager NETMANAGER)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_LEAGUE_GAME_RESET);
		NETMANAGER.Write.SerializeEnd();

		Singlton<LeagueManager>.I.RestoreLeagueOnGameData();
		m_LeagueInfo.GetMatchInfo().Reset();
	}
}

/// <summary>
/// One non-zero daily stat for one card: the team, a card or unique ID, the stat type as a byte,
/// and the value as a short.
/// </summary>
public class CardRecord
{
	public byte TeamID;
	public uint CardID;
	public byte RecordType;
	public short record;

	public CardRecord(byte _TeamID, uint _CardID, byte _RecordType, short _record)
	{
		TeamID = _TeamID;
		CardID = _CardID;
		RecordType = _RecordType;
		record = _record;


	}
	/// <summary>
	/// Collects every positive daily stat from both teams' cards for a match. Myteam 1 marks the
	/// home side as the player's and 2 the away side; for that side, entries use unique IDs and
	/// UIDList gets its cards that neither batted nor pitched. Any other value gives card IDs
	/// everywhere and an empty UIDList.
	/// </summary>
	public static List<CardRecord> CaculateRecord(TeamRoundInfo roundinfo, int Myteam, out List<uint> UIDList)
	{
		List<CardRecord> _cardreocrdlist = new List<CardRecord>();
		UIDList = new List<uint>();
		TeamPlayerData HomeTeamDATA = LeagueManager.LeagueInfo.GetLeaguePlayer().GetTeamPlayerData(roundinfo.m_homeTeam);
		TeamPlayerData AwayTeamDATA = LeagueManager.LeagueInfo.GetLeaguePlayer().GetTeamPlayerData(roundinfo.m_awayTeam);
		List<PlayerCard> HomeTeamPCList;
		BATTER_TYPE ePlayerBattingMode = BATTER_TYPE.DH;
		List<PlayerCard> AwayTeamPCList;
		TEAM_LEAGUE leage = Utility.GetLeague(roundinfo.m_homeTeam);
		// A home team in the NL league plays without a designated hitter, so its batting mode sets
		// which equipped cards are listed.
		if (leage == TEAM_LEAGUE.NL)
		{
			ePlayerBattingMode = BATTER_TYPE.NONEDH;

		}
		// The player's home lineup comes from simulation team slot 1 and an away lineup from slot
		// 0. Only cards the player still owns are kept; other teams use their league player data.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == roundinfo.m_homeTeam)
		{

			List<PlayerCard> pcList;
			GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].GetUniqueEquipPlayerList(out pcList, ePlayerBattingMode);
			HomeTeamPCList = new List<PlayerCard>();
			HomeTeamPCList.Clear();
			for (int i = 0; i < pcList.Count; i++)
			{
				if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.DoIHaveThisCard(pcList[i].GetUniqueID(), pcList[i].IsPitcher()))
				{
					HomeTeamPCList.Add(pcList[i]);
					BPlayerCardBaseInfo c = new BPlayerCardBaseInfo();
					c.initialize(pcList[i].GetCardID());
				}

			}
		}
		else
		{
			HomeTeamDATA.GetUniqueEquipPlayerList(out HomeTeamPCList);
		}
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == roundinfo.m_awayTeam)
		{
			List<PlayerCard> pcList;
			GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].GetUniqueEquipPlayerList(out pcList, ePlayerBattingMode);
			AwayTeamPCList = new List<PlayerCard>();
			AwayTeamPCList.Clear();
			for (int i = 0; i < pcList.Count; i++)
			{
				if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.DoIHaveThisCard(pcList[i].GetUniqueID(), pcList[i].IsPitcher()))
				{
					AwayTeamPCList.Add(pcList[i]);
					BPlayerCardBaseInfo c = new BPlayerCardBaseInfo();
					c.initialize(pcList[i].GetCardID());

				}
			}
		}
		else
		{
			AwayTeamDATA.GetUniqueEquipPlayerList(out AwayTeamPCList);
		}

		// Stat types 0 to 41 are read and cast to short, and zero or negative values are skipped.
		// A value of 3 for type j becomes CardRecord(team, id, (byte)j, 3).
		for (int i = 0; i < HomeTeamPCList.Count; i++)
		{
			for (int j = 0; j < 42; j++)
			{
				short _record = (short)HomeTeamPCList[i].GetTodayRecordValue((PLAYERCARD_RECORD)j);
				if (_record > 0)
				{
					if (Myteam == 1)
					{
						CardRecord pc = new CardRecord(HomeTeamPCList[i].GetTeamID(), HomeTeamPCList[i].GetUniqueID(), (byte)((PLAYERCARD_RECORD)j), _record);
						_cardreocrdlist.Add(pc);
					}
					else
					{
						CardRecord pc = new CardRecord(HomeTeamPCList[i].GetTeamID(), HomeTeamPCList[i].GetCardID(), (byte)((PLAYERCARD_RECORD)j), _record);
						_cardreocrdlist.Add(pc);
					}
				}
			}
			// A card with zero bats and zero pitch count counts as not having played. Its unique
			// ID is added to UIDList once, with a linear scan to skip duplicates.
			if (HomeTeamPCList[i].GetTodayRecordValue(PLAYERCARD_RECORD.BATS) == 0 && HomeTeamPCList[i].GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT) == 0)
			{
				if (Myteam == 1)
				{
					bool tf = true;
					for (int k = 0; k < UIDList.Count; k++)
					{
						if (UIDList[k] == HomeTeamPCList[i].GetUniqueID())
							tf = false;
					}
					if (tf == true)
						UIDList.Add(HomeTeamPCList[i].GetUniqueID());
				}
			}
		}
		// Same as the home loop, with Myteam 2 marking the away side as the player's.
		for (int i = 0; i < AwayTeamPCList.Count; i++)
		{
			for (int j = 0; j < 42; j++)
			{
				short _record = (short)AwayTeamPCList[i].GetTodayRecordValue((PLAYERCARD_RECORD)j);
				if (_record > 0)
				{
					if (Myteam == 2)
					{
						CardRecord pc = new CardRecord(AwayTeamPCList[i].GetTeamID(), AwayTeamPCList[i].GetUniqueID(), (byte)((PLAYERCARD_RECORD)j), _record);
						_cardreocrdlist.Add(pc);
					}
					else
					{
						CardRecord pc = new CardRecord(AwayTeamPCList[i].GetTeamID(), AwayTeamPCList[i].GetCardID(), (byte)((PLAYERCARD_RECORD)j), _record);
						_cardreocrdlist.Add(pc);
					}

				}
			}
			if (AwayTeamPCList[i].GetTodayRecordValue(PLAYERCARD_RECORD.BATS) == 0 && AwayTeamPCList[i].GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT)==0)
			{
				if (Myteam == 2)
				{
					bool tf = true;
					for (int k = 0; k < UIDList.Count; k++)
					{
						if (UIDList[k] == AwayTeamPCList[i].GetUniqueID())
							tf = false;
					}
					if (tf == true)
						UIDList.Add(AwayTeamPCList[i].GetUniqueID());
				}
			}
		}
		return _cardreocrdlist;
	}

}
