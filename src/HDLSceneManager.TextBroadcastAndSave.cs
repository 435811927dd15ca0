/*
 * Keeps the hand-played game and the text-broadcast (TBC) simulation in step for HDLSceneManager.
 * Each pitch, run, substitution and mode switch updates the live counts and teams here, then
 * SaveOnGameData copies them into m_CurSimulationManager and writes the storage record for the
 * current game mode. StartTBC and PlayToTBC pause live play and hand control to m_TBCManager, and
 * TBCToPlay copies the simulation's inning, counts and scores back before it restarts a turn.
 * Unity's FixedUpdate and Update drive the AI manager, the UI and the TBC manager, and they log
 * any exception instead of letting it escape. Network requests for battle entry and double-speed
 * play are also written from here.
 */
using UnityEngine;

using System.Linq;
using Debug = UnityEngine.Debug;

/// <summary>
/// 게임이랑 약간의 연관성이 있으나 로비매니저라서 게임매니저는 아님.
/// </summary>
public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// TBC 에서 게임으로 넘어올때 왼쪽 상단에 출력되는 Pitcher 정보를 설정한다.
    /// </summary>
    public void TBCToPlayPitcherInfo()
    {
        // Nothing can be resolved without a simulation manager, so the method returns and leaves
        // m_PitcherInfo as it was.
        if (m_CurSimulationManager == null)
            return;

        // 불펜에서 선출해서 점수가 났을 수도 있기 때문에 현재 투수를 넣는거보다 우선함.
        if (m_HomeTeamPoint > m_AwayTeamPoint)
        {
            // Home leads, so the winning pitcher is looked up by UID among the simulation's home
            // team and the losing pitcher among the away team. On a tie neither branch runs, and
            // the win, lose and winning-hit fields keep whatever they held before.
            m_AIPlayerManager.m_PitcherInfo.m_WinPitcher = 
                m_CurSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].GetPlayer( m_CurSimulationManager.m_winPitcher.m_PlayerUID );
            // GetPlayer returns null when the UID is not on that team, and SaveOnGameData later
            // treats a null here as no losing pitcher and clears the saved slot.
            m_AIPlayerManager.m_PitcherInfo.m_LosePitcher =
                m_CurSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetPlayer( m_CurSimulationManager.m_losePitcher.m_PlayerUID );
            // The winning-hit batter is looked up in the AIPlayerManager's live TeamManager rather
            // than the simulation team, so the result is an AIPlayer. SaveOnGameData reads its
            // m_AIPlayerData.
            m_AIPlayerManager.m_WinningHitBatter =
                m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTM_HOME].GetPlayer(m_CurSimulationManager.m_winningHitBatter.m_PlayerUID);
        }
        else if (m_HomeTeamPoint < m_AwayTeamPoint )
        {
            // Mirror of the home-lead branch: the away team owns the winning pitcher and the
            // winning hit, and the home team owns the losing pitcher.
            m_AIPlayerManager.m_PitcherInfo.m_WinPitcher =
                m_CurSimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].GetPlayer( m_CurSimulationManager.m_winPitcher.m_PlayerUID );
            m_AIPlayerManager.m_PitcherInfo.m_LosePitcher = 
                m_CurSimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].GetPlayer( m_CurSimulationManager.m_losePitcher.m_PlayerUID );
            m_AIPlayerManager.m_WinningHitBatter =
                m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTM_AWAY].GetPlayer(m_CurSimulationManager.m_winningHitBatter.m_PlayerUID);
        }
        
        // The hold list is rebuilt from scratch each call, so repeated calls do not pile up
        // duplicates.
        AIPlayer addPitcher = null;
        m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Clear();
        for (int i = 0; i < m_CurSimulationManager.m_holdPitcher.Count; ++i)
        {
            // A hold pitcher's UID is tried on the home TeamManager first, and only on a miss on
            // the away TeamManager. A UID found on neither team is dropped from the list.
            addPitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTM_HOME].GetPlayer(
                                m_CurSimulationManager.m_holdPitcher[i].m_PlayerUID );
            if ( addPitcher != null)                                
            {
                m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add( addPitcher.m_AIPlayerData );
                continue;
            }

            addPitcher = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTM_AWAY].GetPlayer( 
                                m_CurSimulationManager.m_holdPitcher[i].m_PlayerUID );
            if (addPitcher != null)
            {
                m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Add(addPitcher.m_AIPlayerData);
                continue;
            }
        }
    }

    /// <summary>
    /// Increments the simulation's hand play count with no null check on m_CurSimulationManager, so
    /// it must only be called while a simulation exists.
    /// </summary>
    public void AddPlayCount()
    {
        m_CurSimulationManager.m_nHandPlayCount++;
    }

    /// <summary>
    /// 현재 상황을 저장한다. Play중이 아닐때는 수행되지 않도록 해야함.
    /// </summary>
    public void SaveOnGameData()
    {
        // m_bSkipSave is a one-shot flag: one call is swallowed and the flag is reset, so the next
        // call saves normally.
        if (m_bSkipSave)
        {
            m_bSkipSave = false;
            return;
        }
        
        // Test mode never persists game state.
        if (GlobalData.g_bTestMode)
            return;

        // Marks the stored game as in progress and snapshots the live inning half, inning and
        // ball-strike-out counts so a resumed game restarts at this pitch.
        m_CurSimulationManager.m_IsGameOn = true;
        m_CurSimulationManager.m_InningType = m_InningType;
        m_CurSimulationManager.m_Inning = m_Inning;
        m_CurSimulationManager.m_OutCount = m_OutCount;
        m_CurSimulationManager.m_StrikeCount = m_StrikeCount;
        m_CurSimulationManager.m_BallCount = m_BallCount;

        // The three base slots are filled the same way. Index 0, 1 and 2 map to the 1ST, 2ST and
        // 3ST runner roles, and each stores the runner's data and the pitcher charged with putting
        // him on base. An empty base stores null in both fields.
        if ( m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) != null )
        {
            m_CurSimulationManager.m_BaseRunner[0].m_Runner = 
                            m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER).m_AIPlayerData;
            m_CurSimulationManager.m_BaseRunner[0].m_OnBasePitcher =
                              m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;

            // The runner's card ID is checked against the attacking team's current lineup. A -1
            // result only writes a log line and the save still goes ahead.
            uint nCardID = m_CurSimulationManager.m_BaseRunner[0].m_Runner.GetPlayerCardInfo().GetCardID();

            if (m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(nCardID) == -1)
                GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
        }
        else
        {
            m_CurSimulationManager.m_BaseRunner[0].m_Runner = null;
            m_CurSimulationManager.m_BaseRunner[0].m_OnBasePitcher = null;
        }

        if (m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) != null)
        {
            m_CurSimulationManager.m_BaseRunner[1].m_Runner =
                            m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER).m_AIPlayerData;
            m_CurSimulationManager.m_BaseRunner[1].m_OnBasePitcher =
                              m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;

            uint nCardID = m_CurSimulationManager.m_BaseRunner[1].m_Runner.GetPlayerCardInfo().GetCardID();

            if (m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(nCardID) == -1)
                GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
        }
        else
        {
            m_CurSimulationManager.m_BaseRunner[1].m_Runner = null;
            m_CurSimulationManager.m_BaseRunner[1].m_OnBasePitcher = null;
        }

        if (m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) != null)
        {
            m_CurSimulationManager.m_BaseRunner[2].m_Runner =
                            m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER).m_AIPlayerData;
            m_CurSimulationManager.m_BaseRunner[2].m_OnBasePitcher =
                              m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER).m_OnBasePitcher.m_AIPlayerData;

            uint nCardID = m_CurSimulationManager.m_BaseRunner[2].m_Runner.GetPlayerCardInfo().GetCardID();

            if (m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(nCardID) == -1)
                GlobalData.GetLevelManager().ReportLogFile("Runner CardId is not Exist");
        }
        else
        {
            m_CurSimulationManager.m_BaseRunner[2].m_Runner = null;
            m_CurSimulationManager.m_BaseRunner[2].m_OnBasePitcher = null;
        }

        // Win, lose and winning-hit entries are set from the live data when present and cleared
        // otherwise, so a stale record never survives a save.
        if (m_AIPlayerManager.m_PitcherInfo.m_WinPitcher != null)
            m_CurSimulationManager.m_winPitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_WinPitcher);
        else
            m_CurSimulationManager.m_winPitcher.Clear();

        if (m_AIPlayerManager.m_PitcherInfo.m_LosePitcher!=null)
            m_CurSimulationManager.m_losePitcher.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_LosePitcher);
        else
            m_CurSimulationManager.m_losePitcher.Clear();

        if ( m_AIPlayerManager.m_WinningHitBatter != null)
            m_CurSimulationManager.m_winningHitBatter.SetPlayer(m_AIPlayerManager.m_WinningHitBatter.m_AIPlayerData);
        else
            m_CurSimulationManager.m_winningHitBatter.Clear();

        // The stored hold list is rebuilt with a fresh SimulPlayerInfo per pitcher so it matches
        // m_PitcherInfo.m_HoldPitcher entry for entry.
        m_CurSimulationManager.m_holdPitcher.Clear();
        for (int i = 0; i < m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher.Count; ++i)
        {
            SimulPlayerInfo info = new SimulPlayerInfo();
            info.SetPlayer(m_AIPlayerManager.m_PitcherInfo.m_HoldPitcher[i]);
            m_CurSimulationManager.m_holdPitcher.Add(info);
        }

        // Index 0 and 1 are the two teams, matching TEAM_TYPE indexes into both m_TeamManager and
        // m_Team.
        for (int i = 0; i < 2; ++i)
        {
            TeamManager teamManager = m_AIPlayerManager.m_TeamManager[i];

            // The current hitter's lineup slot is stored for both teams. A team the hitter is not
            // on gets -1, and falls back to its next lineup slot, so it resumes at the right
            // batter.
            m_CurSimulationManager.m_Team[i].m_CurrBatterLineUp= teamManager.GetBatterCurrLineUP(
                                                m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER));

            if ( m_CurSimulationManager.m_Team[i].m_CurrBatterLineUp == -1)
                m_CurSimulationManager.m_Team[i].m_CurrBatterLineUp =  (int)teamManager.GetBatterNextLineUP();

            // All nine batting slots are copied in order, eBL_NUM_1 into index 0 through eBL_NUM_9
            // into index 8.
            m_CurSimulationManager.m_Team[i].m_BatterLineup[0] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_1).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[1] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_2).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[2] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_3).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[3] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_4).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[4] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_5).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[5] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_6).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[6] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_7).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[7] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_8).m_AIPlayerData;
            m_CurSimulationManager.m_Team[i].m_BatterLineup[8] = teamManager.GetBatter(BATTER_LINEUP.eBL_NUM_9).m_AIPlayerData;

            // The per-inning score list is padded with zeros up to the current inning. With 3
            // stored entries and m_Inning 5, two zeros are added, then entries 0 to 4 are
            // overwritten from the TeamManager. Entries past m_Inning are left untouched.
            if (m_CurSimulationManager.m_Team[i].m_InningScore.Count < m_CurSimulationManager.m_Inning)
            {
                while (m_CurSimulationManager.m_Team[i].m_InningScore.Count != m_CurSimulationManager.m_Inning)
                    m_CurSimulationManager.m_Team[i].m_InningScore.Add(0);
            }

            for (int j = 0; j < m_CurSimulationManager.m_Inning; ++j)
                m_CurSimulationManager.m_Team[i].m_InningScore[j] = teamManager.GetInningScore(j);

            // The total score comes from the scene's point counters, not from a sum of the inning
            // scores.
            m_CurSimulationManager.m_Team[i].m_Score = (i == (int)TEAM_TYPE.eTM_HOME) ? m_HomeTeamPoint : m_AwayTeamPoint;
            m_CurSimulationManager.m_Team[i].m_HCount = teamManager.GetHit();
            m_CurSimulationManager.m_Team[i].m_BBCount = teamManager.GetBall();
        }

		// Each mode writes its own in-progress record and then deletes its hit-ball temp data. A
		// mode not listed writes nothing here, although SavePlayerData still runs.
		switch(GlobalData.g_eGameMode)
		{
		case (int)GAMEMODE.GAMEMODE_LEAGUE:
        {
            // An all-star league game is stored apart from a regular league game, and in both
            // cases the match is then marked as being played.
            if (LeagueManager.LeagueInfo.IsAllStarGame())
				GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.WriteData();
            else
            m_LevelManager.m_GameDataStorage.m_OnLeagueGameDataDB.WriteData();

			LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchState(LEAGUE_MATCH_STATE.eLMS_PLAY);
			m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB.DeleteData();
			break;
        }
		case (int)GAMEMODE.GAMEMODE_BATTLE:
			m_LevelManager.m_GameDataStorage.m_OnBattleModeGameDataDB.WriteData();
			m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.DeleteData();
			break;
		case (int)GAMEMODE.GAMEMODE_MATCHDAY:
			m_LevelManager.m_GameDataStorage.m_OnMatchDayGameDataDB.WriteData();
			m_LevelManager.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.DeleteData();
			break;
		}

        // Player card data is saved after the game record, and SavePlayerData itself only acts in
        // league mode.
        SavePlayerData();
    }

    /// <summary>
    /// League mode only. It saves the opponent's player cards by team ID plus the user's own cards
    /// and the hand-play record temp data.
    /// </summary>
    public void SavePlayerData()
    {
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            TeamManager teamManager;
            // On the user's home ground the opponent is the away team, and otherwise the home
            // team.
            if (GlobalData.IsMyHomeGround())
                teamManager = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTM_AWAY];
            else
                teamManager = m_AIPlayerManager.m_TeamManager[(int)TEAM_TYPE.eTM_HOME];

            m_LevelManager.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.WriteData_Team((int)teamManager.GetTeamID());
            m_LevelManager.m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();
            m_LevelManager.m_GameDataStorage.m_MyHandPlayRecordTempDataDB.WriteData();
        }
    }

    /// <summary>
    /// A third strike (count above 2) records a strikeout, makes the hitter out and shows the out
    /// UI. Strikes 1 and 2 only play their own sound. The save runs in both cases, after the out
    /// has been handled.
    /// </summary>
    public void AddStrikeCount()
    {
        IncStrikeCount(false);

        if (m_StrikeCount > 2)
        {
            m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_STRIKEOUT;
            m_AIPlayerManager.HitterOut();
            ShowOutUI(true);
        }
        else
        {
            switch (m_StrikeCount)
            {
                case 1:
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_STRIKE);
                    break;
                case 2:
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_STRIKE2);
                    break;
            }
        }
        
        SaveOnGameData();
    }

    /// <summary>
    /// The fourth ball (count above 3) shows the walk result, sets the base-on-balls status and
    /// charges the current pitcher as the walked hitter's on-base pitcher. The state is saved
    /// before the per-count sound, and count 4 matches no case below, so only the walk sound plays.
    /// </summary>
    public void AddBallCount()
    {
        IncBallCount(false);

        if (m_BallCount > 3)
        {
            m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOURBALL, false);
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_FOURBALL);

            m_AIPlayerManager.SetAIBallStatus(AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS);
            m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_BALLS;
            m_AIPlayerManager.m_BattingInfo.m_Hitter.m_OnBasePitcher = m_AIPlayerManager.GetPitcher();
        }
        SaveOnGameData();

        switch (m_BallCount)
        {
            case 1:
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_BALL);
                break;
            case 2:
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_BALL2);
                break;
            case 3:
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_BALL3);
                break;
        }
    }

    /// <summary>
    /// In the bottom half a run goes to home, and a home lead at or past m_nEndInning ends the game
    /// at once when bAction is false, after runner positions are adjusted. In the top half a run
    /// only adds to away and never ends the game here.
    /// </summary>
    public void AddGamePoint(bool bAction)
    {
        switch (m_InningType)
        {
            case INNING_TYPE.eIT_BOTTOM:
                IncHomeTeamPoint();
                if(!bAction && m_Inning >= m_nEndInning && m_HomeTeamPoint > m_AwayTeamPoint)
                {
                    m_AIPlayerManager.AdjustRunnerPos(false, true);
                    GameResult();
                }
               break;
            case INNING_TYPE.eIT_TOP:
                IncAwayTeamPoint();
                break;
        }
    }

    /// <summary>
    /// Adds a pitch to the current pitcher and shows his pitch count for today from the card
    /// record.
    /// </summary>
    public void AddPitcherPitchingCount()
    {
        m_AIPlayerManager.AddPitchingCount();
        m_MainUI.SetPitchCount(m_AIPlayerManager.GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT));
    }

    /// <summary>
    /// The AI simulation is stepped on Unity's fixed timestep and skipped while paused. An
    /// exception is logged and swallowed so the next physics step still runs.
    /// </summary>
    void FixedUpdate()
    {
        try
        {
            if (m_pause)
                return;

            if (m_AIPlayerManager != null)
                m_AIPlayerManager.Update();
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().ReportLogFile(e.ToString());
        }
    }

    void Update()
    {
        try
        {
            // The TBC manager is updated before the pause check, so the text broadcast keeps
            // running while StartTBC or PlayToTBC hold m_pause at true.
            m_TBCManager.Update();

            if (m_pause)
                return;

            // Main UI, hit scene and minimap update only when live play is not paused and each
            // object exists. Exceptions are logged rather than thrown.
            if (m_MainUI != null)
                m_MainUI.Update();

            if (m_HDLHitScene != null)
                m_HDLHitScene.Update();

            if (m_Minimap != null)
                m_Minimap.UpdatePosition();
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().ReportLogFile(e.ToString());
        }
    }

    /// <summary>
    /// Active 상태로 있는 UICamera의 상태를 리턴한다.
    /// </summary>
    /// <returns>Active 중인 UICamera LayerMask</returns>
    int GetUICameraLayerMask()
    {
        // Returns the index (0 to 6) of the first active UI layer object, not a bit mask, or -1
        // when none is active.
        for (int i = 0; i < 7; ++i)
        {
            if (m_UILayer[i] != null && m_UILayer[i].activeSelf == true)
                return i;
        }
        
        return -1;
    }

    /// <summary>
    /// Returns false and changes nothing when the AI manager refuses the pitcher. On success it
    /// rechecks hold eligibility against the current score before the new pitcher is shown, so the
    /// outgoing pitcher's hold is judged on the score at the moment of the change.
    /// </summary>
    public bool OnPitcherChangeComplateButton(AIPlayer changePlayer)
    {
        if (!m_AIPlayerManager.ChangePitcher(changePlayer))
            return false;

        m_AIPlayerManager.CheckHoldCondition(m_HomeTeamPoint, m_AwayTeamPoint);
        m_HDLHitScene.m_PlayerPitcher = m_AIPlayerManager.GetPitcher();
        m_AIPlayerManager.CheckSwitchBatter(m_AIPlayerManager.GetHitter());

        // The simulation team data is updated so the stored roster agrees with the live change.
        AISimulationTeam teamData = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();

        // Searches the six pitcher sub slots for the new pitcher's card ID. With no match,
        // teamData stays as it was and only the later stat, save and admission steps run.
        for (int i = 0; i < 6; ++i)
        {
            if (m_HDLHitScene.m_PlayerPitcher.GetCardID() == teamData.m_PitcherSub[i].GetPlayerCardInfo().GetCardID())
            {
                // Read before m_Pitcher is replaced, so this tests the outgoing pitcher's card.
                bool bPitcherBatter = teamData.m_Pitcher.GetPlayerCardBaseInfo().IsPitcher();

                AISimulationPlayer seeMore = null;
                seeMore = teamData.m_Pitcher;
                teamData.m_Pitcher = teamData.m_PitcherSub[i];

                // The incoming pitcher is credited with a game appearance, takes the play order
                // one past the outgoing pitcher's, and inherits his defensive position.
                teamData.m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1, false);
                int nPlayOrder = seeMore.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder + 1;

                teamData.m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = nPlayOrder;
                
                teamData.m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(seeMore.GetPlayerCardInfo().GetCurrGameDefensePosition());
                teamData.m_Pitcher.m_DefensePosition = seeMore.m_DefensePosition;

                bool bNLBatter = false;
                if (teamData.m_eLeague == TEAM_LEAGUE.NL)
                {
                    if (bPitcherBatter == false)
                    {
                        // If the outgoing pitcher did not bat, a pitcher on the bench is moved
                        // into the freed sub slot and the outgoing pitcher takes his batter-sub
                        // place. The loop stops at the first bench pitcher found.
                        for (int j = 0; j < 6; ++j)
                        {
                            if (teamData.m_BatterSub[j].GetPlayerCardBaseInfo().IsPitcher() == true)
                            {
                                bNLBatter = true;
                                AISimulationPlayer toBench = teamData.m_BatterSub[j];
                                teamData.m_BatterSub[j] = seeMore;
                                teamData.m_PitcherSub[i] = toBench;
                                break;
                            }
                        }
                    }

                    // In the NL the new pitcher takes batting slot 8, the ninth spot.
                    teamData.m_BatterLineup[8] = teamData.m_Pitcher;
                }

                // When no bench pitcher was moved, the outgoing pitcher simply takes the freed
                // pitcher sub slot, swapping the two.
                if(bNLBatter == false)
                    teamData.m_PitcherSub[i] = seeMore;
                break;
            }
        }
        
        changePlayer.CalcAIStat();
        SaveOnGameData();
        // Flags that this change came from the button before the pitcher's entrance sequence
        // starts.
        m_bChangePitcherByBtn = true;

        m_HDLHitScene.StartPitcherAdmission();

        return true;
    }

    public byte OnDefenceChangeComplateButton(AIPlayer defencePlayer, AIPlayer changePlayer)
    {
        // The incoming player's position stat is read for the position the outgoing defender is
        // playing. A negative value means he cannot play it.
        int defencePos = (int)changePlayer.m_AIPlayerData.GetPlayerCardInfo().GetBatterPositionStat((BPLAYER_DEF_POSITION)defencePlayer.m_AIPlayerData.GetPlayerCardInfo().GetCurrGameDefensePosition());
        if (defencePos < 0)           // 0이면 C 포지션 입니다.
            return (byte)eDEF_CHANGE_RESULT.eDCR_POS_DIFFER;    

        // Both failure codes return before any state changes, and only the success path saves.
        if (!m_AIPlayerManager.ChangeDefencePlayer(defencePlayer, changePlayer))
            return (byte)eDEF_CHANGE_RESULT.eDCR_BENCH_DIFFER;

        m_AIPlayerManager.InitilaizeResetHitter();
        m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

        // A new catcher must also replace the hit scene's catcher reference.
        if ((int)changePlayer.GetAIRole() == (int)AIBASE_PLAYER_ROLE.eABPR_PLAYER_CATCHER)
            m_HDLHitScene.m_PlayerCatcher = changePlayer;

        AISimulationTeam teamData = m_AIPlayerManager.m_DefenseTeam.GetSimulationTeamData();

        // The lineup slot is looked up for changePlayer after the live change, so it is the slot
        // he took over.
        int nBatterOrder = m_AIPlayerManager.m_DefenseTeam.GetBatterCurrLineUP(changePlayer);

        int nCount;

        // The number of bench slots searched is 5 when the attacking team's league is AL and 6
        // otherwise.
        if ((int)GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == (int)TEAM_LEAGUE.AL)
            nCount = 5;
        else
            nCount = 6;

        for (int i = 0; i < nCount; ++i)
        {

            // On a card ID match the bench player and the lineup player swap places. The new
            // starter gets a game appearance, the outgoing player's defensive position and the
            // slot's play order, and the outgoing player goes to the bench slot with the same play
            // order.
            if (changePlayer.GetCardID() == teamData.m_BatterSub[i].GetPlayerCardInfo().GetCardID())
            {
                AISimulationPlayer seeMore = null;

                seeMore = teamData.m_BatterLineup[nBatterOrder];
                teamData.m_BatterLineup[nBatterOrder] = teamData.m_BatterSub[i];
                teamData.m_BatterLineup[nBatterOrder].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1, false);
                teamData.m_BatterLineup[nBatterOrder].GetPlayerCardInfo().SetCurrGameDefensePosition(seeMore.GetPlayerCardInfo().GetCurrGameDefensePosition());
                teamData.m_BatterLineup[nBatterOrder].m_DefensePosition = seeMore.m_DefensePosition;
                teamData.m_BatterLineup[nBatterOrder].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = nBatterOrder;
                
                
                teamData.m_BatterSub[i] = seeMore;
                teamData.m_BatterSub[i].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = nBatterOrder;
                break;
            }
        }

        changePlayer.CalcAIStat();

        // Only league mode counts a defensive change toward the mission.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_CHANGED_DEFENDER, 1 );

        SaveOnGameData();
        return (byte)eDEF_CHANGE_RESULT.eDCR_SUCCESS;
    }

    /// <summary>
    /// 공격 상황일 때 선수 교체시 사용
    /// </summary>
    public bool OnAttackPlayerChange(AIATK_PLAYER_ROLE role, AIPlayer changePlayer)
    {
        // A hitter change goes through ChangeBatter. Any other role is treated as a base runner,
        // and it fails when no runner holds that role.
        if (role == AIATK_PLAYER_ROLE.eAAPR_HITTER)
        {
            // 타자 Change
            if (!m_AIPlayerManager.ChangeBatter(changePlayer))
                return false;
                
            m_HDLHitScene.m_PlayerBatter = m_AIPlayerManager.GetHitter();
        }
        else
        {
            AIPlayer itemplayer = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer(role);

            if (itemplayer == null)
                return false;
            
            // The minimap swaps its marker before ChangeRunner runs, so the marker is already
            // changed when that call returns false.
            m_Minimap.ChangePlayer(itemplayer, changePlayer);
            if(!m_AIPlayerManager.ChangeRunner(role, changePlayer))
                return false;
        }
        
        m_AIPlayerManager.InitilaizeResetHitter();
        m_HDLHitScene.m_AutoTrackingStartPos = Vector3.zero;

		AISimulationTeam teamData = m_AIPlayerManager.m_AttackTeam.GetSimulationTeamData();

        int nBatterOrder = m_AIPlayerManager.m_AttackTeam.GetBatterCurrLineUP(changePlayer);

        int nCount;

        if ((int)GetAIPlayerManager().m_AttackTeam.GetSimulationTeamData().m_eLeague == (int)TEAM_LEAGUE.AL)
            nCount = 5;
        else
            nCount = 6;

        for (int i = 0; i < nCount; ++i)
		{
			if (changePlayer.GetCardID() == teamData.m_BatterSub[i].GetPlayerCardInfo().GetCardID())
			{
				AISimulationPlayer seeMore = null;

				// Same bench-to-lineup swap as the defensive change, searched over 5 slots when
				// the attacking team is AL and 6 otherwise.
				seeMore = teamData.m_BatterLineup[nBatterOrder];
				teamData.m_BatterLineup[nBatterOrder] = teamData.m_BatterSub[i];
                teamData.m_BatterLineup[nBatterOrder].GetPlayerCardInfo().SetTodayRecordValue(PLAYERCARD_RECORD.GAMES, 1, false);
                teamData.m_BatterLineup[nBatterOrder].GetPlayerCardInfo().SetCurrGameDefensePosition(seeMore.GetPlayerCardInfo().GetCurrGameDefensePosition());
                teamData.m_BatterLineup[nBatterOrder].m_DefensePosition = seeMore.m_DefensePosition;
                teamData.m_BatterLineup[nBatterOrder].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = nBatterOrder;

              teamData.m_BatterSub[i] = seeMore;
				teamData.m_BatterSub[i].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = nBatterOrder;

                // When a pitcher card is pinch-hit for, the stored m_Pitcher is pointed at the
                // substitute now in that slot.
                if (seeMore.GetPlayerCardBaseInfo().IsPitcher() == true)
                    teamData.m_Pitcher = teamData.m_BatterLineup[nBatterOrder];

				break;
			}
        }

        changePlayer.CalcAIStat();

        m_Minimap.UpdatePlayerInfo();
        SaveOnGameData();

        // The minimap is refreshed and the state saved before the batter's entrance sequence
        // starts.
        m_HDLHitScene.StartBatterAdmission();
        return true;
    }

    /// <summary>
    /// The formation enum value is passed straight through as the shift ID.
    /// </summary>
    public void SetDefenceFormation(DEF_FORMATION def)
    {
        m_AIPlayerManager.m_DefenseTeam.ChangeDefenseShift((uint)def);
    }

    /// <summary>
    /// During a tutorial Back is always consumed (returns true). An open reward is claimed, and
    /// otherwise a back prompt from the string table is shown. Outside the tutorial Back goes to
    /// the TBC manager while text broadcast is on, else to the main UI, and returns false.
    /// </summary>
    public override bool OnBackButton()
    {
        // 튜토리얼 중이면 Back 버튼을 막는다.
        if (Singlton<TutoManager>.I.GetActive())
        {
            if (m_MainUI.m_TutoReward.activeSelf)
            {
                OnClick_Rward();
                return true;
            }

            m_MainUI.m_TutoBack.SetActive(true);
            m_MainUI.m_TutoBack.transform.Find("Desc_0").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000278u);
            
            return true;
        }

        if (m_TBCManager.m_SimulationManager.m_TextBroadCast)
        {
            m_TBCManager.OnBackButton();
            return false;
        }

        m_MainUI.OnBackBtn();
        return false;
    }

    public override bool OnExitButton()
    {
        return false;
    }

    public override bool OnProgressButton()
    {
        return false;
    }

    /// <summary>
    /// Shows the loading UI and sends the battle entrance request with the match ID and the in-game
    /// cost.
    /// </summary>
    public void _REQ_BATTLE_ENTER_GAME()
    {
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_GAME_ENTRANCE);

        NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.m_MatchID);
        NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_BattleModeInGameCost);  

        NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Sets m_bWaitingPacket before sending, so IsWaitingPacket reports true from this point.
    /// </summary>
    public void _REQ_DOUBLE_SPEED_PLAY(int nCost)
    {
        m_bWaitingPacket = true;
        GameUI.ActiveLoadingUI(true, string.Empty);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_DOUBLE_SPEED_PLAY);

        // The game mode is sent as one byte, followed by the cost.
        NETMANAGER.Write.Serialize((byte)GlobalData.g_eGameMode);
        NETMANAGER.Write.Serialize(nCost);

        NETMANAGER.Write.SerializeEnd();
    }

    public bool IsWaitingPacket()
    {
        return m_bWaitingPacket;
    }

    /// <summary>
    /// 수동 Play중에 TBC로 넘어갈때 사용한다.
    /// </summary>
    public void StartTBC()
    {
        // Pausing first stops FixedUpdate and the scene updates from running live play while TBC
        // takes over.
        m_pause = true;
        m_TBCManager.m_On = true;
        m_TBCManager.m_SimulationManager.SetScoreBoard();
        // Win, lose and hold info is resolved from the simulation before PlayToTBCPitcherInfo runs
        // in the other direction.
        TBCToPlayPitcherInfo();
        PlayToTBCPitcherInfo();        
        m_TBCManager.m_SimulationManager.m_TextBroadCast = true;
        m_TBCManager.m_Time = float.MaxValue;
        m_TBCManager.m_InBatterBox = true;
        m_TBCManager.m_SimulationManager.UpdateScoreBoard(true, false);
        // Both teams close the inning and relocate their lineups before the save, so the stored
        // lineup is the relocated one.
        for (int i = 0; i < 2; ++i)
        {
            m_AIPlayerManager.m_TeamManager[i].CloseInning();
            m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
        }

        SaveOnGameData();

        // The team at bat in the current half, away in the top and home in the bottom, is
        // reinitialized after the save.
        if (m_InningType == INNING_TYPE.eIT_TOP)
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_AWAY);
        else
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_HOME);

        CommonSoundManager.FadeOutBGM(true);
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATORIDLE);
        m_TBCManager.m_SimulationManager.InBatterBox();
        m_TBCManager.OnEnter();
        m_MainUI.OnExit();
    }

    /// <summary>
    /// Play 모드에서 TBC로 넘어갈때
    /// </summary>
    public void PlayToTBC(bool bTurnChangeOrStart = false)
    {
        // Unlike StartTBC, the main UI is closed first and the scoreboard is updated with the
        // caller's turn-change flag. The pitcher info is only pushed toward TBC.
        m_CommentaryManager.StopSound();   // 원래선 종료 이벤트에서 소리가 꺼지는데,, ㅠㅠ 여기서 일단 죽여야됨.
        m_MainUI.OnExit();
        GlobalData.g_bCheckPlayInningCount = false; //인트로 진행중에 백버튼으로 가기 위함
        m_pause = true;                     // m_pause를 넣어주지 않으면 타격을 한 상황에서 넘어갈 수 있어서,, 큰일납니다.

        m_TBCManager.m_On = true;
        m_TBCManager.m_SimulationManager.InBatterBox();
        m_TBCManager.m_SimulationManager.SetScoreBoard();
        PlayToTBCPitcherInfo();     
        m_TBCManager.m_SimulationManager.m_TextBroadCast = true;
        m_TBCManager.m_Time = float.MaxValue;
        m_TBCManager.m_InBatterBox = true;
        m_TBCManager.m_SimulationManager.UpdateScoreBoard(bTurnChangeOrStart, true);

        for (int i = 0; i < 2; ++i)
        {
            m_AIPlayerManager.m_TeamManager[i].CloseInning();
            m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();
        }

        SaveOnGameData();

        if (m_InningType == INNING_TYPE.eIT_TOP)
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_AWAY);
        else
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_HOME);

        m_TBCManager.OnEnter();
    }

    /// <summary>
    /// TBC 상태에서 다시 수동 Play상태로 들어갈 때
    /// </summary>
    public void TBCToPlay()
    {
        // 타석 BGM으로 부드럽게 전이
        CommonSoundManager.FadeOutBGM(false);
            
        // Unpausing lets FixedUpdate and Update drive live play again, and text broadcast is
        // turned off on the TBC side.
        m_pause = false;
        m_TBCManager.m_On = false;
        
        m_TBCManager.OnExit();
        m_TBCManager.m_SimulationManager.m_TextBroadCast = false;

        // The inning, counts and scores are copied from the simulation before the UI shows them
        // and before SaveOnGameData writes them back.
        m_InningType = m_TBCManager.m_SimulationManager.m_InningType;
        m_Inning = m_TBCManager.m_SimulationManager.m_Inning;

        m_OutCount = m_TBCManager.m_SimulationManager.m_OutCount;
        m_StrikeCount = m_TBCManager.m_SimulationManager.m_StrikeCount;
        m_BallCount = m_TBCManager.m_SimulationManager.m_BallCount;

        m_HomeTeamPoint = m_TBCManager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score;
        m_AwayTeamPoint = m_TBCManager.m_SimulationManager.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;

        m_MainUI.OnEnter();
        m_MainUI.SetTeamActive((int)m_InningType);
        m_MainUI.SetInningText(m_Inning,(int)m_InningType);
        m_MainUI.SetTeamPoint((int)TEAM_TYPE.eTM_AWAY, m_AwayTeamPoint);
        m_MainUI.SetTeamPoint((int)TEAM_TYPE.eTM_HOME, m_HomeTeamPoint);
        m_MainUI.SetBallCount(m_BallCount);
        m_MainUI.SetStrikeCount(m_StrikeCount);
        m_MainUI.SetOutCount(m_OutCount);
        // The witness toggle is reset to off and turned on only under league auto play.
        m_MainUI.GetPlayUI().SetWitnessToggleValue(false);

        if (LeagueManager.bAutoPlay)
            m_MainUI.GetPlayUI().SetWitnessToggleValue(true);

        // Each team is set as not attacking, closed and relocated, then resumes at the batter slot
        // the simulation stored.
        for (int i = 0; i < 2; ++i)
        {
            m_AIPlayerManager.m_TeamManager[i].SetAttackTeam(false);
            m_AIPlayerManager.m_TeamManager[i].CloseInning();
            m_AIPlayerManager.m_TeamManager[i].ReLocatePlayerLineup();

            m_AIPlayerManager.m_TeamManager[i].SetCurrBatterOrder(m_TBCManager.m_SimulationManager.m_Team[i].m_CurrBatterLineUp);
        }

        // In the top half the user pitches on their own home ground and bats otherwise, and the
        // bottom half is the reverse.
        if (m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_AWAY);

            if (GlobalData.IsMyHomeGround())
                SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
            else
                SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
       }
        else
        {
            m_AIPlayerManager.ReInitializeTeam(TEAM_TYPE.eTM_HOME);

            if (GlobalData.IsMyHomeGround())
                SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
            else
                SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);

        }

        // Pitcher results are pulled from the simulation, then game data is applied and saved
        // before the turn starts.
        TBCToPlayPitcherInfo();     

        ApplyGameData();

        SaveOnGameData();

        CheckAndChangeDayLight();

        StartTurn(false, false);
    }

    /// <summary>
    /// A relay throw is only taken from the button while the defence is not played by the AI, and
    /// it passes no target role.
    /// </summary>
    private void OnThrowRelayButton()
    {
        if (IsDefencePlayByAI() == false)
            m_HDLHitScene.OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_NONE);
    }

    /// <summary>
    /// Removes every player marker from the minimap.
    /// </summary>
    public void CelarMinimap()
    {
        m_Minimap.ClearAllPlayer();
    }
}
