/*
 * Sets up a baseball play scene once. It resolves the home and away team IDs, uniforms, difficulty
 * level and stadium from the tutorial state, the game mode and whether the player is at home. It
 * then loads the stadium asset, builds both rosters into a new AIPlayerManager, and points the hit
 * scene and main UI at the resulting players and counts. Inning, half, counts and score are either
 * seeded fresh or, when the mode's simulation manager reports m_IsGameOn, copied back from that
 * manager to continue a game. Team slot 1 of the simulation manager is the home team and slot 0
 * the away team throughout, and the same 1/0 indices are used for the team managers and UI. A
 * failed level-manager attach or a missing team, ground or player-team table row logs an error and
 * returns early, leaving every later step undone.
 */
using UnityEngine;
using System;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
	#region -------------------------------------------------------------------------- BASIC GAME FLOW AND RULE --------------------------------------------------------------------------	

	/// <summary>
	/// Guarded by m_bInitialize so the body runs at most once per instance; repeated calls return
	/// immediately.
	/// </summary>
	private void Initialize()
	{		
		if (m_bInitialize) {
			return;
		}

		// The flag is set before any step that can fail, so an early return further down still
		// blocks a second attempt rather than retrying a half-built scene.
		m_bInitialize = true;
		
		// Keeps the device screen from dimming or locking while the game is played.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		{
			// Resetting the ground to 0 matters for the stadium step below: 0 means no ground was
			// restored from a continued game, which selects the home team's own ground as a
			// fallback.
			GlobalData.g_PlayGround = 0;
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATORIDLE);
			
			// Everything after this reads m_LevelManager (tables, game data storage, logging), so
			// setup cannot go on if attaching it fails.
			if(!AttachingLevelManager()) {
				Debug.LogError("HDLSceneManager Initialize Failed!! ");
				m_LevelManager.ReportLogFile("Scene Initialize Failed : HDLSceneManager");
				return;
			}
			
			m_AIPlayerManager = new AIPlayerManager();
			// A failed AIPlayerManager initialization is only logged; setup continues with the
			// instance as created.
			if (!m_AIPlayerManager.Initilaize(true)) {
				Debug.LogError(" AIPlayerManager Initialize Error!!");
			}

			GlobalData.BGM_Stop();
			
			//SetConstData
			BGlobalConstTBL GlobalConstTBL = m_LevelManager.m_TBLManager.GetTable (TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
			// Both tables are fetched by name and cast with "as"; the constant table receives the
			// difficulty level per mode, and the team table resolves both team IDs into BTeam
			// rows.
			BTeamTBL TeamTBL = m_LevelManager.m_TBLManager.GetTable (TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
			
			
			BTeam _HomeTeam = null;	
			BTeam _AwayTeam = null;	
			
			m_DefenceFormation = new DefenceFormation();
			
			// Becomes true only when the chosen simulation manager reports a game already in
			// progress; it then selects the continue paths for state, roster building, start
			// pitchers and the opening flow.
			bool bIsGameSuccession = false;
			
			uint homeUniformID = 0;
			uint awayUniformID = 0;

			// In a tutorial, the team IDs and the home-ground flag come from the tutorial table
			// instead of global data. The attack tutorial reads rows 0 and 1 and puts the player
			// at home; the defence tutorial reads rows 13 and 12 and puts the player away.
			if(Singlton<TutoManager>.I.GetActive()) 
			{
				if(!Singlton<TutoManager>.I.InitSceneGameObject(GameObject.Find("Anchor")))
				{
					Singlton<TutoManager>.I.SetSceneGameObject(m_TutorialRoot);
				}
				
				// The scenario is advanced before the tutorial type is read, so the branch below
				// sees the type of the new scenario step.
				Singlton<TutoManager>.I.NextScenario();
				
				if(Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK) 
				{
		            // The table values are cast to byte, so each team ID keeps only its low eight
		            // bits; a value of 300 would be stored as 44.
		            m_homeTeamUID = (byte)BTutorialTBL.GetBTutorialInGame(0).m_Val;
		            m_awayTeamUID = (byte)BTutorialTBL.GetBTutorialInGame(1).m_Val;
					GlobalData.SetMyHomeGround(true);
				}
				else
				{
		            m_awayTeamUID = (byte)BTutorialTBL.GetBTutorialInGame(12).m_Val;
		            m_homeTeamUID = (byte)BTutorialTBL.GetBTutorialInGame(13).m_Val;
					GlobalData.SetMyHomeGround(false);
				}
			}
			else if (GlobalData.IsMyHomeGround())
			{
				// At home, the player's team is the home side. League mode with a nonzero
				// g_MyTeamUID and battle mode both use g_MyTeamUID, battle mode even when it is 0;
				// every other case takes the team stored in m_MyTeamData.
				if(GlobalData.g_MyTeamUID != 0 && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) {
					m_homeTeamUID = GlobalData.g_MyTeamUID;
				}
				else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE) {
					m_homeTeamUID = GlobalData.g_MyTeamUID;
				}
				else {
		            m_homeTeamUID = m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
				}
				
	            m_awayTeamUID = GlobalData.g_OtherTeamUID;
			}
			else
			{
				// Mirror of the branch above: the opponent from g_OtherTeamUID hosts and the
				// player's team, chosen by the same rules, plays away.
				m_homeTeamUID = GlobalData.g_OtherTeamUID;
				
				if (GlobalData.g_MyTeamUID != 0 && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) {
					m_awayTeamUID = GlobalData.g_MyTeamUID;
				}
				else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE) {
					m_awayTeamUID = GlobalData.g_MyTeamUID;
				}
				else {
		            m_awayTeamUID = m_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID;
				}
			}
			
			// The away team is checked first, so when both IDs are missing only the away ID is
			// logged before returning.
			if (!TeamTBL.FindFromTBL(m_awayTeamUID , out _AwayTeam)) {
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_awayTeamUID);
				return;										
			}
			
			if (!TeamTBL.FindFromTBL(m_homeTeamUID , out _HomeTeam)) {
				Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_homeTeamUID);
				return;										
			}			
			
			//UNIFORM
			if(GlobalData.IsMyHomeGround())
			{
				//MY
				if(Singlton<TutoManager>.I.GetActive()) //튜토리얼
				{
					// Uniform choice when the player is at home. The tutorial uses each team's
					// table defaults: home uniform for the host, away uniform for the visitor.
					homeUniformID = _HomeTeam.m_HomeUniform;
					awayUniformID = _AwayTeam.m_AwayUniform;
				}
				else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE) //대전
				{
					// In battle mode, each side's uniform comes from the stored battle data, mine
					// for home and the opponent's for away. Each falls back to the team's default
					// when the uniform table has no entry for it; for example, an m_MyUniform
					// missing from the table makes the home side wear _HomeTeam.m_HomeUniform.
					homeUniformID = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniform;
					if(BplayerTeamUniformTBL.GetTeamUniform(homeUniformID) == null){
						homeUniformID = _HomeTeam.m_HomeUniform;
					}
					
					awayUniformID = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform;
					if(BplayerTeamUniformTBL.GetTeamUniform(awayUniformID) == null){
						awayUniformID = _AwayTeam.m_AwayUniform;
					}
				}
				else
				{
					// Other modes ask GameRule for the player's home uniform, while the visiting
					// side wears its table default.
					homeUniformID = GameRule.GetUniformID(true);
					awayUniformID = _AwayTeam.m_AwayUniform;
				}
			}
			else
			{
				// Same rules with the sides swapped: in battle the opponent's stored uniform is
				// checked for home and mine for away, and in other modes
				// GameRule.GetUniformID(false) picks the player's away uniform.
				if(Singlton<TutoManager>.I.GetActive()) //튜토리얼
				{
					homeUniformID = _HomeTeam.m_HomeUniform;
					awayUniformID = _AwayTeam.m_AwayUniform;
				}
				else if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE) //대전
				{
					homeUniformID = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_UserUniform;
					if(BplayerTeamUniformTBL.GetTeamUniform(homeUniformID) == null){
						homeUniformID = _HomeTeam.m_HomeUniform;
					}
					
					awayUniformID = (uint)GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MyUniform;
					if(BplayerTeamUniformTBL.GetTeamUniform(awayUniformID) == null){
						awayUniformID = _AwayTeam.m_AwayUniform;
					}
				}
				else {
					awayUniformID = GameRule.GetUniformID(false);
					homeUniformID = _HomeTeam.m_HomeUniform;
				}
			}

			// The league is derived from the host's team UID. It selects the rule set passed to
			// BuildTeam and stored on the simulation manager, and is replaced by AL for league
			// all-star games below.
			TEAM_LEAGUE teamLeague = Utility.GetLeague (_HomeTeam.m_UID);

			// Tutorial games always start fresh: bIsGameSuccession stays false, and inning, half,
			// outs and both scores are read from fixed tutorial table rows.
			if (Singlton<TutoManager>.I.GetActive()) 
			{
				if(Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
				{
					//ATTACK HITTING
					m_CurSimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
					
					// The attack tutorial takes its level from row 3 and puts the player at bat.
					// Row 7 equal to 1 selects the bottom half; any other value selects the top
					// half.
					GLOBAL_CONST_LEVEL homeTeamlevel = (GLOBAL_CONST_LEVEL)BTutorialTBL.GetBTutorialInGame(3).m_Val;
					GlobalConstTBL.SetLevel(homeTeamlevel);
					SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
					
					m_CurSimulationManager.m_eLeague = teamLeague;
					
					// Chained assignments keep the scene fields and the simulation manager's
					// fields identical. The scores are only stored on the scene; the simulation
					// manager's team scores are not touched here.
					m_InningType = m_CurSimulationManager.m_InningType = (BTutorialTBL.GetBTutorialInGame(7).m_Val == 1) ? INNING_TYPE.eIT_BOTTOM : INNING_TYPE.eIT_TOP;
					m_Inning = m_CurSimulationManager.m_Inning = BTutorialTBL.GetBTutorialInGame(6).m_Val;
					m_OutCount = m_CurSimulationManager.m_OutCount = BTutorialTBL.GetBTutorialInGame(11).m_Val;
					m_StrikeCount = m_CurSimulationManager.m_StrikeCount = 0;
					m_BallCount = m_CurSimulationManager.m_BallCount = 0;
					
					m_HomeTeamPoint = BTutorialTBL.GetBTutorialInGame(4).m_Val;
					m_AwayTeamPoint = BTutorialTBL.GetBTutorialInGame(5).m_Val;
					
					// Both pitcher rotations are 0, so BuildTeam receives rotation 0 for each side
					// in a tutorial.
					m_CurSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
					m_CurSimulationManager.m_TextBroadCast = false;
					m_homePitcherRot = 0;
					m_awayPitcherRot = 0;
					
					//Log
					m_LevelManager.ReportLogFile("TUTORIAL_ATTACK : HDLSceneManager INIT() GAME_START ----------------------------------");
				}
				else
				{
					//DEFENCE HITTING
					m_CurSimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;
					
					// The defence tutorial reads rows 15 to 23 and puts the player on the mound.
					// Here row 16 is the away score and row 17 the home score, the reverse of the
					// attack branch's order for rows 4 and 5.
					GLOBAL_CONST_LEVEL homeTeamlevel = (GLOBAL_CONST_LEVEL)BTutorialTBL.GetBTutorialInGame(15).m_Val;
					GlobalConstTBL.SetLevel(homeTeamlevel);
					SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
					
					m_CurSimulationManager.m_eLeague = teamLeague;
					
					m_InningType = m_CurSimulationManager.m_InningType = (BTutorialTBL.GetBTutorialInGame(19).m_Val == 1) ? INNING_TYPE.eIT_BOTTOM : INNING_TYPE.eIT_TOP;
					m_Inning = m_CurSimulationManager.m_Inning = BTutorialTBL.GetBTutorialInGame(18).m_Val;
					m_OutCount = m_CurSimulationManager.m_OutCount = BTutorialTBL.GetBTutorialInGame(23).m_Val;
					m_StrikeCount = m_CurSimulationManager.m_StrikeCount = 0;
					m_BallCount = m_CurSimulationManager.m_BallCount = 0;
					
					m_AwayTeamPoint = BTutorialTBL.GetBTutorialInGame(16).m_Val;
					m_HomeTeamPoint = BTutorialTBL.GetBTutorialInGame(17).m_Val;
					
					m_CurSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
					m_CurSimulationManager.m_TextBroadCast = false;
					m_homePitcherRot = 0;
					m_awayPitcherRot = 0;
					
					//Log
					m_LevelManager.ReportLogFile("TUTORIAL_DEFENCE : HDLSceneManager INIT() GAME_START ----------------------------------");
				}	
			}
			else
			{
				// Outside the tutorial, each mode owns its own simulation manager, difficulty
				// source and hit-ball temp data. Each follows the same split between a fresh start
				// and a continued game.
				switch(GlobalData.g_eGameMode)
				{
				case (int)GAMEMODE.GAMEMODE_LEAGUE:
					{
						// League mode shares the league simulation manager with the tutorial. Its
						// level comes from the current league level.
						m_CurSimulationManager = m_LevelManager.m_GameDataStorage.m_AILeagueSimulationManager;						
						GLOBAL_CONST_LEVEL homeTeamlevel = (GLOBAL_CONST_LEVEL)LeagueManager.LeagueInfo.GetLeagueLevel();
						GlobalConstTBL.SetLevel(homeTeamlevel);
						
						// m_IsGameOn is read from the simulation manager as left by an earlier
						// session. A true value restores the saved state instead of starting over.
						bIsGameSuccession = m_CurSimulationManager.m_IsGameOn;
						
						if (!bIsGameSuccession)
						{	
							m_LevelManager.ReportLogFile("GAMEMODE_LEAGUE : HDLSceneManager INIT() GAME_START ----------------------------------");
							
							// On a fresh start, the player pitches when at home and bats when
							// away.
							if(GlobalData.IsMyHomeGround()){
								SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
							}
							else{
								SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
							}
							
							// Clearing the stored hit-ball data and its m_IsExist flag keeps a new
							// game from picking up records left by a previous one.
							m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB.DeleteData ();
							m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = false;
						}
						else
						{
							m_LevelManager.ReportLogFile("GAMEMODE_LEAGUE : HDLSceneManager INIT() GAME_CONTINUE -------------------------------");
							// Continuing: inning, half and counts are copied back from the
							// simulation manager. Scores come from team slot 1 (home) and slot 0
							// (away).
							m_InningType = m_CurSimulationManager.m_InningType;
							m_Inning = m_CurSimulationManager.m_Inning;
							m_OutCount = m_CurSimulationManager.m_OutCount;
							m_StrikeCount = m_CurSimulationManager.m_StrikeCount;
							m_BallCount = m_CurSimulationManager.m_BallCount;
							
							m_HomeTeamPoint = m_CurSimulationManager.m_Team[1].m_Score;
							m_AwayTeamPoint = m_CurSimulationManager.m_Team[0].m_Score;
							
							// Restoring the saved ground makes g_PlayGround nonzero, so the
							// stadium fallback below is skipped unless the saved value was 0.
							GlobalData.g_PlayGround = m_CurSimulationManager.m_Ground;
							
							if(GlobalData.IsMyHomeGround()){
								// The role follows the half being played. At home the player
								// pitches in the top half and bats in the bottom half; away it is
								// the reverse, so an away player continuing in the bottom half
								// pitches.
								SetPlayType(m_InningType == INNING_TYPE.eIT_TOP ? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER);
							}
							else{
								SetPlayType(m_InningType == INNING_TYPE.eIT_TOP ? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER);
							}
						}
						
						// Outside all-star games, a season-play mission is credited unless the
						// game is in the postseason, and both pitcher rotations are read from
						// league info. All-star games skip both steps.
						if (!LeagueManager.LeagueInfo.IsAllStarGame ()) {
							if (!LeagueManager.LeagueInfo.IsLeaguePostseason ()) {
								GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHECK_SEASONPLAY, 1);
							}
							
							LeagueManager.LeagueInfo.GetPitcherRot (out m_homePitcherRot, out m_awayPitcherRot);
						}
						
						if (LeagueManager.LeagueInfo.IsAllStarGame ()) {
							// All-star games always use the AL rule set, whatever the home team's
							// league: the teams below are built by it too.
							teamLeague = TEAM_LEAGUE.AL;
							m_CurSimulationManager.m_eLeague = TEAM_LEAGUE.AL;
						} else {
							//승부치기 세팅을 위해 TEAM_LEAGUE를 셋팅합니다.
							m_CurSimulationManager.m_eLeague = teamLeague;
						}
					}
					break;
					
				case (int)GAMEMODE.GAMEMODE_BATTLE:
					{
						// Battle mode uses the network-mode simulation manager and sets the
						// constant table level from my team rate, converted to float.
						m_CurSimulationManager = m_LevelManager.m_GameDataStorage.m_AINetworkModeSimulationManager;
						//승부치기 세팅을 위해 TEAM_LEAGUE를 셋팅합니다.
						m_CurSimulationManager.m_eLeague = teamLeague;
						
						GlobalConstTBL.SetLevel((float)GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_MyTeamRate);

						// As in league mode, a game in progress on this simulation manager
						// switches to the continue path.
						bIsGameSuccession = m_CurSimulationManager.m_IsGameOn;
						
						if (!bIsGameSuccession)
						{
							m_LevelManager.ReportLogFile("GAMEMODE_BATTLE : HDLSceneManager INIT() GAME_START ----------------------------------");
							
							if(GlobalData.IsMyHomeGround()){
								SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
							}
							else{
								SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
							}	

							// Fresh battle games take both rotations from global data and record
							// on the simulation manager whether the player hosts. The continue
							// path assigns neither.
							m_homePitcherRot = (int)GlobalData.g_HomeRotation;
							m_awayPitcherRot = (int)GlobalData.g_AwayRotation;
							
							m_CurSimulationManager.m_IsMyHomeGround = GlobalData.IsMyHomeGround();
							
							// Battle mode keeps its own hit-ball temp data, cleared here on a
							// fresh start.
							m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.DeleteData ();
							m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_Battle.m_IsExist = false;
						}
						else
						{
							m_LevelManager.ReportLogFile("GAMEMODE_BATTLE : HDLSceneManager INIT() GAME_CONTINUE -------------------------------");
							m_InningType = m_CurSimulationManager.m_InningType;
							m_Inning = m_CurSimulationManager.m_Inning;
							m_OutCount = m_CurSimulationManager.m_OutCount;
							m_StrikeCount = m_CurSimulationManager.m_StrikeCount;
							m_BallCount = m_CurSimulationManager.m_BallCount;
							
							m_HomeTeamPoint = m_CurSimulationManager.m_Team[1].m_Score;
							m_AwayTeamPoint = m_CurSimulationManager.m_Team[0].m_Score;
							
							GlobalData.g_PlayGround = m_CurSimulationManager.m_Ground;
							
							if(GlobalData.IsMyHomeGround()){
								SetPlayType(m_InningType == INNING_TYPE.eIT_TOP ? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER);
							}
							else{
								SetPlayType(m_InningType == INNING_TYPE.eIT_TOP ? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER);
							}							
						}
					}
					break;
					
				case (int)GAMEMODE.GAMEMODE_MATCHDAY:
					{
					
						// Match-day mode uses its own simulation manager, and its level is the
						// average of the player's team rates.
						m_CurSimulationManager = m_LevelManager.m_GameDataStorage.m_AIMatchDaySimulationManager;
						
						GlobalConstTBL.SetLevel(GlobalData.GetLevelManager ().m_GameDataStorage.m_MyTeamRate.GetAvg());
						
						bIsGameSuccession = m_CurSimulationManager.m_IsGameOn;
						
						//승부치기 세팅을 위해 TEAM_LEAGUE를 셋팅합니다.
						m_CurSimulationManager.m_eLeague = teamLeague;
						
						if (!bIsGameSuccession)
						{
							if(GlobalData.IsMyHomeGround()){
								SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
							}
							else{
								SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
							}	
							
							// Both sides get the same rotation value from the match-day manager.
							m_homePitcherRot = Singlton<MatchDayManager>.I.rot;
							m_awayPitcherRot = Singlton<MatchDayManager>.I.rot;
							
							m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.DeleteData ();
							m_LevelManager.m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_IsExist = false;
						}
						else
						{
							m_LevelManager.ReportLogFile("GAMEMODE_MATCHDAY : HDLSceneManager INIT() GAME_CONTINUE -------------------------------");
							m_InningType = m_CurSimulationManager.m_InningType;
							m_Inning = m_CurSimulationManager.m_Inning;
							m_OutCount = m_CurSimulationManager.m_OutCount;
							m_StrikeCount = m_CurSimulationManager.m_StrikeCount;
							m_BallCount = m_CurSimulationManager.m_BallCount;
							
							m_HomeTeamPoint = m_CurSimulationManager.m_Team[1].m_Score;
							m_AwayTeamPoint = m_CurSimulationManager.m_Team[0].m_Score;
							
							GlobalData.g_PlayGround = m_CurSimulationManager.m_Ground;
							
							if(GlobalData.IsMyHomeGround()){
								SetPlayType(m_InningType == INNING_TYPE.eIT_TOP ? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER);
							}
							else{
								SetPlayType(m_InningType == INNING_TYPE.eIT_TOP ? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER);
							}
						}
					}
					break;
					
				// Any other mode value only writes a log line. No simulation manager, level or
				// play type is assigned in that case.
				default:
					{
						m_LevelManager.ReportLogFile("Is Not GameMode : " + GlobalData.g_eGameMode);
					}
					break;
				}
			}
			
			//STADIUM
			if (Singlton<TutoManager>.I.GetActive())
			{
				// Tutorials always play at the home team's own ground, overriding anything set
				// above.
				GlobalData.g_PlayGround = _HomeTeam.m_HomeGround;
			}
			else if (GlobalData.g_PlayGround == 0)
			{
				//리그 모드로 구장이 넘겨지지 않았다면 샘플 Field
				GlobalData.g_PlayGround = _HomeTeam.m_HomeGround;

				// A league all-star game that needs a fallback ground gets one of two fixed ground
				// IDs instead of the host's ground. The choice depends on the league start type
				// found for the league's total count.
				if(LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE){
					LEAGUE_START_TYPE leagueType = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());
					if(leagueType == LEAGUE_START_TYPE.ALLSTAR){
						GlobalData.g_PlayGround = 200007;
					}
					else{
						GlobalData.g_PlayGround = 200023;
					}
				}
			}			
			
			BCommonGroundTBL CommonGroundTBL = m_LevelManager.m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;			
			BCommonGround _CommonGround = null;
			// The ground ID must exist in the common ground table, because its resource name and
			// display name drive asset loading and the opening UI.
			if(!CommonGroundTBL.FindFromTBL(GlobalData.g_PlayGround, out _CommonGround)) {
				Debug.LogError("BCommonGroundTBL ID not Exist!! ID : " + GlobalData.g_PlayGround);
				return;
			}
			
			GlobalData.g_groundFileName = _CommonGround.m_Resource;
			// The resource name is used as both folder and file, so a resource "X" loads
			// "Stadium/X/X".
			string sGround = string.Format("Stadium/" + GlobalData.g_groundFileName + "/{0}", _CommonGround.m_Resource);
			GameObject ground = Singlton<AssetBundleManager>.I.LoadData(sGround);
			// The loaded stadium is parented under the player cache manager's transform.
			ground.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
			
			//Optimizing : Material Shader Change
			MeshRenderer []allChildren = ground.GetComponentsInChildren<MeshRenderer>();
			// Every material on every mesh renderer of the stadium gets its shader re-resolved by
			// name through Shader.Find. When no shader of that name is found, the material keeps
			// its current shader and a warning is logged.
			for (int i=0; i<allChildren.Length; i++) {
				for (int ii=0; ii<allChildren[i].materials.Length; ii++) {
					string oriShaderName = allChildren[i].materials[ii].shader.name;
					// Reading Renderer.materials returns per-renderer material instances, so the
					// reassignment affects only this stadium's renderers.
					Shader newShader = Shader.Find(oriShaderName);
					if (newShader != null) {
						allChildren[i].materials[ii].shader = newShader;
					}
					else {
					    Debug.LogWarning( "unable to find shader : "+oriShaderName );
					}
				}
			}		
			
			//Render StandD
			SetStadiumAD();
			
			//DIRTY MANAGER INIT
			InitializeDirtyManager(_CommonGround);
			
			//BACKGROUND
			InitializeBGManager(_HomeTeam, homeUniformID, _AwayTeam, awayUniformID);			
			
			// Team slots on the simulation manager are fixed here: index 1 is the home team and
			// index 0 the away team. The roster calls, start pitchers and UI below rely on the
			// same indices.
			m_CurSimulationManager.m_Team[1].m_UID = m_homeTeamUID;
			m_CurSimulationManager.m_Team[0].m_UID = m_awayTeamUID;
			
			m_CurSimulationManager.m_Team[1].m_teamType = TEAM_TYPE.eTM_HOME;
			m_CurSimulationManager.m_Team[0].m_teamType = TEAM_TYPE.eTM_AWAY;				
			
			// The resolved ground is saved on the simulation manager, which is where a continued
			// game restores g_PlayGround from.
			m_CurSimulationManager.m_Ground = GlobalData.g_PlayGround;



			//선수 dataDB
			uint[] teamCardDB = null;
			// These output arrays are filled by the roster builder for the home team, handed to
			// CreateTeam, then overwritten by the away team's build.
			uint[] teamLineUpDB = null;
			uint[] teamPositionDB = null;
			uint[] teamAltUniformDB = null;
			uint[] teamPitcherTypeDB = null;

			if (!Singlton<TutoManager>.I.GetActive())
			{
				// The start pitchers logged are the values on the simulation manager at this
				// point, before they are assigned further down.
				string logStr = string.Format("RULE : {0} INN : {1} TYPE : {2} ------------- AWAY TEAM : {3} START_P : {4}     VS     HOME TEAM : {5} START_P : {6}",teamLeague.ToString (),m_Inning,m_InningType.ToString (),_AwayTeam.m_Name,m_CurSimulationManager.m_Team[0].m_StartPitcher,_HomeTeam.m_Name,m_CurSimulationManager.m_Team[1].m_StartPitcher);
				GlobalData.GetLevelManager().ReportLogFile(logStr);
			}
			
			//HomeTeam
			m_LevelManager.ReportLogFile("HDLSceneManager INIT() HOMETEAM LOAD -------------------------------");
			
			
			// Tutorial and fresh games build rosters with BuildTeam, which receives the league
			// rule set. Continued games use BuildTeamSuccessionGame, which takes no league
			// argument.
			if (Singlton<TutoManager>.I.GetActive())
			{
				m_LevelManager.ReportLogFile("TUTORIAL : HDLSceneManager INIT() HOMETEAM LOAD -------------------------------");
				
				BuildTeam (TEAM_TYPE.eTM_HOME, m_homePitcherRot, 
				           out teamCardDB,
				           out teamLineUpDB,
				           out teamPositionDB,
				           out teamAltUniformDB,
				           out teamPitcherTypeDB,
				           teamLeague);			
				
				//Create HomeTeam
				m_AIPlayerManager.CreateTeam (TEAM_TYPE.eTM_HOME, 
				                              (uint)_HomeTeam.m_UID, 
				                              homeUniformID, 
				                              m_CurSimulationManager.m_Team [1], 
				                              teamCardDB,
				                              teamLineUpDB,
				                              teamPositionDB,
				                              teamAltUniformDB,
				                              teamPitcherTypeDB);
			}
			else if (bIsGameSuccession)
			{
				// The pitcher rotation is passed here too, although the battle and match-day
				// continue paths do not assign it in this method.
				BuildTeamSuccessionGame(TEAM_TYPE.eTM_HOME, m_homePitcherRot, 
				                        out teamCardDB,
				                        out teamLineUpDB,
				                        out teamPositionDB,
				                        out teamAltUniformDB,
				                        out teamPitcherTypeDB);
				
				//Create HomeTeam
				m_AIPlayerManager.CreateTeam (TEAM_TYPE.eTM_HOME, 
				                              (uint)_HomeTeam.m_UID, 
				                              homeUniformID, 
				                              m_CurSimulationManager.m_Team [1], 
				                              teamCardDB,
				                              teamLineUpDB,
				                              teamPositionDB,
				                              teamAltUniformDB,
				                              teamPitcherTypeDB);
			}
			else
			{
				BuildTeam (TEAM_TYPE.eTM_HOME, m_homePitcherRot, 
				                        out teamCardDB,
				                        out teamLineUpDB,
				                        out teamPositionDB,
				                        out teamAltUniformDB,
				                        out teamPitcherTypeDB,
				                        teamLeague);
				
				//Create HomeTeam
				m_AIPlayerManager.CreateTeam (TEAM_TYPE.eTM_HOME, 
				                              (uint)_HomeTeam.m_UID, 
				                              homeUniformID, 
				                              m_CurSimulationManager.m_Team [1], 
				                              teamCardDB,
				                              teamLineUpDB,
				                              teamPositionDB,
				                              teamAltUniformDB,
				                              teamPitcherTypeDB);
			}
			
			//AwayTeam
			m_LevelManager.ReportLogFile("HDLSceneManager INIT() AWAYTEAM LOAD -------------------------------");
			
			// Same three roster paths for the away team, which is created into simulation team
			// slot 0.
			if (Singlton<TutoManager>.I.GetActive())
			{
				m_LevelManager.ReportLogFile("TUTORIAL : HDLSceneManager INIT() AWAYTEAM LOAD -------------------------------");
				
				BuildTeam (TEAM_TYPE.eTM_AWAY, m_awayPitcherRot, 
				                        out teamCardDB,
				                        out teamLineUpDB,
				                        out teamPositionDB,
				                        out teamAltUniformDB,
				                        out teamPitcherTypeDB,
				                        teamLeague);				
				
				//Create AwayTeam
				m_AIPlayerManager.CreateTeam (TEAM_TYPE.eTM_AWAY, 
				                              (uint)_AwayTeam.m_UID, 
				                              awayUniformID, 
				                              m_CurSimulationManager.m_Team [0], 
				                              teamCardDB,
				                              teamLineUpDB,
				                              teamPositionDB,
				                              teamAltUniformDB,
				                              teamPitcherTypeDB);
			}
			else if (bIsGameSuccession)
			{
				BuildTeamSuccessionGame(TEAM_TYPE.eTM_AWAY, m_awayPitcherRot, 
				                        out teamCardDB,
				                        out teamLineUpDB,
				                        out teamPositionDB,
				                        out teamAltUniformDB,
				                        out teamPitcherTypeDB);		
				
				//Create AwayTeam	
				m_AIPlayerManager.CreateTeam (TEAM_TYPE.eTM_AWAY, 
				                              (uint)_AwayTeam.m_UID, 
				                              awayUniformID, 
				                              m_CurSimulationManager.m_Team [0], 
				                              teamCardDB,
				                              teamLineUpDB,
				                              teamPositionDB,
				                              teamAltUniformDB,
				                              teamPitcherTypeDB);
			}
			else
			{		
				BuildTeam (TEAM_TYPE.eTM_AWAY, m_awayPitcherRot, 
				           out teamCardDB,
				           out teamLineUpDB,
				           out teamPositionDB,
				           out teamAltUniformDB,
				           out teamPitcherTypeDB,
				           teamLeague);	

				//Create AwayTeam	
				m_AIPlayerManager.CreateTeam (TEAM_TYPE.eTM_AWAY, 
				                              (uint)_AwayTeam.m_UID, 
				                              awayUniformID, 
				                              m_CurSimulationManager.m_Team [0], 
				                              teamCardDB,
				                              teamLineUpDB,
				                              teamPositionDB,
				                              teamAltUniformDB,
				                              teamPitcherTypeDB);
			}
			
			//INIT START TURN
			if(m_InningType == INNING_TYPE.eIT_TOP)
			{
				// In the top half the away team bats and the home team fields; in the bottom half
				// the roles swap.
				m_AIPlayerManager.SetAttackTeam(TEAM_TYPE.eTM_AWAY);
				m_AIPlayerManager.SetDefenseTeam(TEAM_TYPE.eTM_HOME);
			}
			else
			{
				m_AIPlayerManager.SetAttackTeam(TEAM_TYPE.eTM_HOME);
				m_AIPlayerManager.SetDefenseTeam(TEAM_TYPE.eTM_AWAY);
			}
			
			//Initialize
			m_AIPlayerManager.m_HDLSceneManager = this;
			// The back-reference to this scene is assigned just before this call, so the AI player
			// manager can reach the scene from the inning setup onward.
			m_AIPlayerManager.InitializeInning();
			
			//이어하기 일 경우 선발 라인업 aiplayer에 저장함
			if (Singlton<TutoManager>.I.GetActive())
			{
				
			}
			else if (bIsGameSuccession)
			{				
				// A continued game restores each team's current place in the batting order before
				// InitializeTurn, so the first turn resumes at the saved batter.
				m_AIPlayerManager.m_TeamManager[1].SetCurrBatterOrder(m_CurSimulationManager.m_Team[1].m_CurrBatterLineUp);
				m_AIPlayerManager.m_TeamManager[0].SetCurrBatterOrder(m_CurSimulationManager.m_Team[0].m_CurrBatterLineUp);
			}

			
			// Called after the attack and defense sides and batting order are set, so the pitcher,
			// hitter and catcher read below belong to the correct sides.
			m_AIPlayerManager.InitializeTurn(true);
			
			//Log
			m_AIPlayerManager.Log_ChangePitcher();
			m_AIPlayerManager.Log_ChangeBatter();
			
			//HIT SCENE INIT
			m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();
			// The pitcher's release state position depends on the player's role: true when the
			// player bats, false when pitching.
			m_HDLHitScene.SetPitcherReleaseStatePos((m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) ? true : false);
						
			m_HDLHitScene.m_PlayerBatter	= m_AIPlayerManager.GetHitter();
			m_HDLHitScene.m_PlayerCatcher	= m_AIPlayerManager.GetCatcher();
			m_HDLHitScene.m_PlayerJudge 	= m_AIPlayerManager.m_JudgeManager.GetJudgePlayer(AIPLAYER_ROLE.eAPR_JUDGE_HOME);
			// The hit scene is initialized only after its pitcher, batter, catcher and home-plate
			// judge have been assigned.
			m_HDLHitScene.Initialize();
			
			//UI SCENE INIT
			SetPlayType(m_PlayType);
			
			//TBC
			m_TBCManager.Initialize(m_homeTeamUID, m_awayTeamUID, this);
			
			//GAMEPLAY UI INIT!!
			m_MainUI.SetTeamActive((int)m_InningType);
			// UI team index 0 is away and 1 is home, matching the simulation slots, and the half
			// is passed as its integer value.
			m_MainUI.SetInningText(m_Inning, (int)m_InningType);
			m_MainUI.SetTeamPoint(0, m_AwayTeamPoint);
			m_MainUI.SetTeamPoint(1, m_HomeTeamPoint);
			m_MainUI.SetBallCount(m_BallCount);
			m_MainUI.SetStrikeCount(m_StrikeCount);
			m_MainUI.SetOutCount(m_OutCount);
			m_MainUI.SetPlayerIcon(GlobalData.IsMyHomeGround());
		
			//승패 투수 할당
			if (Singlton<TutoManager>.I.GetActive())
			{
				// In a tutorial, each side's start pitcher is its team manager's current pitcher.
				// The pitcher's card ID is written back to the simulation manager.
				m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher = m_AIPlayerManager.m_TeamManager[1].GetPitcher();
				m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher = m_AIPlayerManager.m_TeamManager[0].GetPitcher();
				
				m_CurSimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
				m_CurSimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();				
			}
			else if (bIsGameSuccession)
			{
				// A continued game applies its saved data first. It then finds the start pitchers
				// by the card IDs already stored on the simulation manager instead of taking the
				// current pitchers.
				ApplyGameData();
				
				uint homeStartPitcherCardID = 0;
				uint awayStartPitcherCardID = 0;
				
				homeStartPitcherCardID = m_CurSimulationManager.m_Team[1].m_StartPitcher;
				awayStartPitcherCardID = m_CurSimulationManager.m_Team[0].m_StartPitcher;
				
				m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher = m_AIPlayerManager.m_TeamManager[1].GetPlayer(homeStartPitcherCardID);
				m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher = m_AIPlayerManager.m_TeamManager[0].GetPlayer(awayStartPitcherCardID);
			}
			else
			{
				// In a fresh game, the start pitchers are the current pitchers after roster
				// creation, and their card IDs are recorded on the simulation manager.
				m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher = m_AIPlayerManager.m_TeamManager[1].GetPitcher();
				m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher = m_AIPlayerManager.m_TeamManager[0].GetPitcher();
				
				m_CurSimulationManager.m_Team[1].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_HomeStartPitcher.GetCardID();
				m_CurSimulationManager.m_Team[0].m_StartPitcher = m_AIPlayerManager.m_PitcherInfo.m_AwayStartPitcher.GetCardID();																			
			}


			
			BPlayerTeamTBL PlayerTeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable (TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
			BPlayerTeam teamPlayer = null;
			
			// Both teams must have a player-team row; only their existence is checked, as
			// teamPlayer is overwritten by the second lookup.
			if (!PlayerTeamTBL.FindFromTBL (_HomeTeam.m_Team, out teamPlayer)) {
				Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + _HomeTeam.m_Team);
				return;										
			}			
			
			if (!PlayerTeamTBL.FindFromTBL (_AwayTeam.m_Team, out teamPlayer)) {
				Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + _AwayTeam.m_Team);
				return;										
			}				
			
			//HomeTeam OpeningUI String Setup 	
			if (Singlton<TutoManager>.I.GetActive())
			{
				m_MainUI.SetTeamText(1, _HomeTeam.m_Name);
				m_MainUI.SetTeamText(0, _AwayTeam.m_Name);
				
				m_MainUI.SetTeamColor(1, Utility.GetTeamColor (_HomeTeam.m_UID));
				m_MainUI.SetTeamColor(0, Utility.GetTeamColor (_AwayTeam.m_UID));
			}
			else if (LeagueManager.LeagueInfo.IsAllStarGame () && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) {
				// League all-star games show two fixed names from the common string table instead
				// of team names. bALHome decides which name and color (red or blue) goes to the
				// home slot, and the other side gets the opposite pair.
				if (Singlton<AllStarManager>.I.bALHome) {
					m_MainUI.SetTeamText(1, BCommonStringTBL.GetStringG(1008010));
					m_MainUI.SetTeamText(0, BCommonStringTBL.GetStringG(1008011));
					
					m_MainUI.SetTeamColor(1, Color.red);
					m_MainUI.SetTeamColor(0, Color.blue);
				}
				else {
					m_MainUI.SetTeamText(1, BCommonStringTBL.GetStringG(1008011));
					m_MainUI.SetTeamText(0, BCommonStringTBL.GetStringG(1008010));
					
					m_MainUI.SetTeamColor(1, Color.blue);
					m_MainUI.SetTeamColor(0, Color.red);
				}
			}
			else {
				m_MainUI.SetTeamText(1, _HomeTeam.m_Name);
				m_MainUI.SetTeamText(0, _AwayTeam.m_Name);
				
				m_MainUI.SetTeamColor(1, Utility.GetTeamColor (_HomeTeam.m_UID));
				m_MainUI.SetTeamColor(0, Utility.GetTeamColor (_AwayTeam.m_UID));
			}
			

			//Set OpeningUI
			string homeName = _HomeTeam.m_Name;
			string awayName = _AwayTeam.m_Name;
			
			if (Singlton<TutoManager>.I.GetActive())
			{
				m_MainUI.SetOpeningString(_CommonGround.m_Name, homeName, awayName); 
			}
			else if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_BATTLE)
			{
				// Battle mode shows user team names: the player's own name on the side the player
				// occupies and the opponent's name on the other.
				string otherUserName = GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_UserTeamName;
				string myUserName = GlobalData.GetLevelManager ().m_GameDataStorage.m_MyTeamData.m_teamName;
				homeName = GlobalData.IsMyHomeGround() ? myUserName : otherUserName;
				awayName = GlobalData.IsMyHomeGround() ? otherUserName : myUserName;
				
				// These values are ordered home first, not mine first. When the player is away,
				// myCountry, homeTeamRate and myRank hold the opponent's values, matching
				// homeName.
				int myCountry = GlobalData.IsMyHomeGround() ? m_LevelManager.m_GameDataStorage.m_PersonalData.m_nCountry : (int)GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_UserCountry;
				int otherUsercountry = !GlobalData.IsMyHomeGround() ? m_LevelManager.m_GameDataStorage.m_PersonalData.m_nCountry : (int)GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_UserCountry;
				
				int homeTeamRate = GlobalData.IsMyHomeGround() ? GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_MyTeamRate : GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_UserTeamRate;
				int awayTeamRate = !GlobalData.IsMyHomeGround() ? GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_MyTeamRate : GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_UserTeamRate;
				
				int myRank = GlobalData.IsMyHomeGround() ? GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_MyRank : GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_UserRank;
				int otherUserRank = !GlobalData.IsMyHomeGround() ? GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_MyRank : GlobalData.GetLevelManager ().m_GameDataStorage.m_BattleModeData.m_UserRank;
				
				// The battle opening string is set only for a fresh battle; a continued battle
				// sets none here.
				if (!bIsGameSuccession)
				{
					m_MainUI.SetOpeningString_BattleMode(_CommonGround.m_Name, homeName, awayName, 
					                                     myCountry, otherUsercountry,
					                                     homeTeamRate, awayTeamRate,
					                                     myRank, otherUserRank);					
				}
			}
			else
			{
				m_MainUI.SetOpeningString(_CommonGround.m_Name, homeName, awayName); 
			}
			
			//DefenceFormation
			SetDefenceFormation(DEF_FORMATION.eMMDF_NORMAL);
			// Every game starts with the normal defence formation and the minimap's formation list
			// hidden.
			m_Minimap.ShowDefenceFormationList(false);

			//INIT NEXT GAME FLOW : run Opening UI
			if (Singlton<TutoManager>.I.GetActive())
			{
				// Tutorials and fresh games begin with StartGround; a continued game calls
				// StartGame directly.
				m_HDLHitScene.StartGround();
			}
			else if (!bIsGameSuccession) {
				m_HDLHitScene.StartGround();
			}
			else {
				StartGame();
			}
			
			//FOR HIT EFFECT
			m_Eff_Hit_Large = GameObject.Find ("Eff_Hit_Large");
			m_Eff_Hit_Large_UIeffect = GameObject.Find ("Eff_Hit_Large_UIeffect");
			SetEffHitLarge(false, Vector3.zero);

			m_Powder = GameObject.Find ("powder_01");
			m_Powder2 = GameObject.Find ("powder_02");
			// Both powder objects start hidden.
			m_Powder.SetActive(false);
			m_Powder2.SetActive(false);
			
			m_MainUI.InitData();
			
			if (Singlton<TutoManager>.I.GetActive()) {			
			}
			else if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE) {
				// The witness toggle is enabled only in league mode outside the tutorial.
				m_MainUI.GetPlayUI().SetActiveWitnessToggle(true);
			}
			
			if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE || GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY)
			{
				// The alternate uniform setting is copied for league and match-day games. The
				// check does not exclude tutorials, so it also runs for a tutorial whenever the
				// mode value is league.
				m_CurSimulationManager.m_nAltUniform = GlobalData.nAltUniform;
			}
			
			//로컬 푸시 설정
			m_LevelManager.SetUpLocalPush_Common();
		}		
	}	
	//-------------------------------------------------------------------------------------	

	#endregion
}
