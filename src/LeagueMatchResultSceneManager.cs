/*
 * Runs the league match result scene. On start it finds the level and network managers, registers
 * itself as the network handler and as the global game manager, and tells the server which scene
 * is open. It then either requests league info on the first league entry or calls Init, which
 * works out the day's result from the match state. Once bResult is set, OnGameEnd adds up career
 * points and sends the game-end request; server replies come back through OnReceiveServerMessage
 * and ReceiveGameEnd, which feed LeagueMatchResultSceneUI. The scene runs at Time.timeScale 2, and
 * the paths that leave it reset the time scale to 1 first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PitcherRecordSortClass
{
    public PlayerCard Pitcher;
}

/// <summary>
/// Sorts pitcher entries in ascending order of today's play order, so entries with orders 3, 1 and
/// 2 end up as 1, 2, 3. A null entry or null Pitcher throws NullReferenceException.
/// </summary>
public class PlayerOrderCompare : IComparer<PitcherRecordSortClass>
{
    public int Compare(PitcherRecordSortClass a, PitcherRecordSortClass b)
    {
        return a.Pitcher.GetTodayRecord().m_PlayOrder.CompareTo(b.Pitcher.GetTodayRecord().m_PlayOrder);
    }
}

public class LeagueMatchResultSceneManager : MonoBehaviourExtend, INetwork
{
    //	UI 클레스 
    private LeagueMatchResultSceneUI m_SceneUI = null;
    // 초기화를 한번만 했는지 여부 
    private bool m_bInitialize = false;
    //	Manager
    private s_LevelManager LEVEL_MANAGER = null;
    public s_NetManager NETMANAGER = null;

    //	패킷 처리 유효시간 체크
    private CustomTimer m_bPacketLock = null;
    /// <summary>
    /// Set by CheckWinlose from the AI simulator's final scores.
    /// </summary>
    public bool bMyteamWin = true;
    /// <summary>
    /// OnGameEnd does nothing until this is true. ReceiveMatchResult sets it, and so does
    /// CalculateMatch when the match state is none of PLAY, RESULT or END.
    /// </summary>
    public bool bResult = false;

    public bool bLeagueEnd = false;
    /// <summary>
    /// OnGameEnd adds to this value and does not reset it, so every call with a completed result
    /// adds again.
    /// </summary>
    public int careerpoint = 0;

    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_MATCH_RESULT;
    }

    /// <summary>
    /// Closes open popups and shows the loading UI before Start runs; Start removes the loading UI.
    /// </summary>
    void Awake()
    {
        SceneChangeSetting();

        GameLoadingUI.CreateGameLoadingUI(GameScene.None);

    }

    //	GameManager 객체 등록 
    void Start()
    {
        // Even if Initialize throws, the top bar is still shown and the loading UI is still
        // removed afterwards.
        try
        {
            this.Initialize();

        }

        catch (System.Exception ex)
        {
            GlobalData.GetLevelManager().ReportLogFile(ex.ToString());

        }
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
        GameLoadingUI.DestoryGameLoadingUI();
    }

    /// <summary>
    /// Undoes the global game manager registration made in Initialize.
    /// </summary>
    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    ///	초기화 함수
    private void Initialize()
    {
        // Initialization runs once; later calls return here.
        if (m_bInitialize)
            return;

        m_bInitialize = true;

        try
        {
            GlobalData.g_eGameMode = 1;

            // If either manager object is missing, its field stays null. The first later use then
            // throws and lands in the catch block below, which resets the league and shows an
            // error popup.
            GameObject levelObject = GameObject.Find("LevelManager");
            if (levelObject)
            {
                this.LEVEL_MANAGER = levelObject.GetComponent<s_LevelManager>();
                this.LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueMatchResultScene);

            }

            GameObject netObject = GameObject.Find("NetManager");
            if (netObject)
            {
                this.NETMANAGER = netObject.GetComponent<s_NetManager>();

                //프로토콜 대리자 등록
                NETMANAGER.SetInterface(this);

            }

            GlobalData.SetLevelManager(this.LEVEL_MANAGER);
            GlobalData.SetGameManager(this);

            // Must come after NETMANAGER has been found, because the notification is written
            // through it.
            _NOTIFY_GAME_SCENE();

            m_bPacketLock = new CustomTimer();

            // Init and every UI forwarding method use m_SceneUI, so it must be found before Init
            // runs.
            m_SceneUI = GameObject.Find("MainPanel").GetComponent<LeagueMatchResultSceneUI>();

            // On the first entry the scene asks the server for league info instead of calling
            // Init, and clears the flag so later entries call Init directly.
            if (LEVEL_MANAGER.m_bFirstLeague)
            {
                LeagueManager.I.m_NetMessage.R_LEAGUE_INFO();
                LEVEL_MANAGER.m_bFirstLeague = false;
            }
            else
            {
                this.Init();
            }
            // Clears the player cache, unloads stacked asset bundles and unused assets, then
            // forces a garbage collection.
            GlobalData.GetPlayerCacheManager().ClearAll();
            AssetBundleManager.I.UnLoad_Stacked_Bundle();
            Resources.UnloadUnusedAssets();
            System.GC.Collect();

            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            GlobalData.BGM_NextTrackPlay();

            // The scene runs at double speed. LeagueMatchReset and UpdateRematch set the time
            // scale back to 1 before leaving.
            Time.timeScale = 2f;
        }
        catch (System.Exception ex)
        {
            LeagueManager.I.ReagueReset(NETMANAGER);
            GamePopupUI.GameErrorPopup();
        }
    }

    // 매니저가 시작될때 실행 
    public void Init()
    {
        // While the total round is below the default match count, the day's match is calculated.
        // Otherwise the UI goes straight to the reward state and the end-of-league check runs.
        if (LeagueManager.LeagueInfo.GetLeagueTotalRound() < (int)LEAGUE_MATCH_COUNT.eLMC_DEFAULT_MATCHCOUNT)
        {
            this.CalculateMatch();
        }
        else
        {
            m_SceneUI.SetState(LEAGUERESULT_STATE.REWARD);
            this.CheckLeagueEnd();
        }

        // OnEnter also switches the UI to the MATCH state, and it runs after the branch above.
        m_SceneUI.OnEnter();

        CheckWinlose();//승패체크

        // When the match info reports a reset, the league is reset and an error popup opens; the
        // lineup read below still runs.
        if (LeagueManager.LeagueInfo.GetMatchInfo().IsLeagueMatchReset())
        {
            Debug.LogError("test");
            LeagueManager.I.ReagueReset(NETMANAGER);
            GamePopupUI.GameErrorPopup();
        }

        LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameLinupDB.ReadData();
    }

    /// <summary>
    /// Puts the time scale back to 1 before resetting the league and moving to the single-play
    /// menu.
    /// </summary>
    public void LeagueMatchReset(GameObject go)
    {
        Time.timeScale = 1;
        LeagueManager.I.ReagueReset(NETMANAGER);
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene);
    }
    /// <summary>
    /// Picks its work from the league match state. PLAY calculates the day, saves team data and
    /// requests the game result; RESULT only recalculates the day; END requests the player result.
    /// Any other state just marks the result ready, without calling OnGameEnd.
    /// </summary>
    private void CalculateMatch()
    {
        if (LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchState() == LEAGUE_MATCH_STATE.eLMS_PLAY)
        {
            try
            {
				// A failure in the day calculation resets the league, and the save and result
				// request below are skipped.
				LeagueManager.I.CalcDayResult( LeagueManager.LeagueInfo.GetLeagueTotalRound() );
            }
            catch (System.Exception ex)
            {
                GlobalData.GetLevelManager().ReportLogFile(ex.ToString());
                LeagueManager.I.ReagueReset(NETMANAGER);
                GamePopupUI.GameErrorPopup();
                return;
            }

            // Runs only when the day calculation succeeded, because the catch block above returns.
            LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamDataDB.WriteData();

            LeagueManager.I.m_NetMessage._REQ_LEAGUE_GAME_RESULT();
        }
        else if (LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchState() == LEAGUE_MATCH_STATE.eLMS_RESULT)
        {
            try
            {
                // Exceptions here are swallowed, and nothing is saved or requested in this state.
                LeagueManager.I.CalcDayResult(LeagueManager.LeagueInfo.GetLeagueTotalRound() );
                
            }
            catch (System.Exception ex)
            {
            }
        }
        else if(LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchState() == LEAGUE_MATCH_STATE.eLMS_END)
        {
            LeagueManager.I.m_NetMessage.R_LEAGUE_GAME_PLAYER_RESULT();
        }
        else
        {
            bResult = true;
        }
    }

    /// <summary>
    /// Marks the result as ready and then runs the game-end step, so OnGameEnd passes its bResult
    /// guard.
    /// </summary>
    public void ReceiveMatchResult()
    {
        bResult = true;
        OnGameEnd();
    }


    /// <summary>
    /// The UI back handler runs for its effect; both paths return false.
    /// </summary>
    public override bool OnBackButton()
    {
        if (m_SceneUI.OnBackBtn())
            return false;
        
        return false;
    }

    public void OnGameEnd()
    {
        // Does nothing until the match result has been marked ready.
        if (!bResult)
            return;
        LeagueManager.I.CalcGameMVP();
        // For a non-all-star game, each career mission in state CURRENTGAMECOMPLETE adds the
        // ItemCount entry at the first index whose leaguelevel matches the current league level.
        // Example: leaguelevel {1,2,3}, ItemCount {10,20,30} and level 2 add 20.
        if (!LeagueManager.LeagueInfo.IsAllStarGame())
        {
            AISimulationManager AISimulator = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

            for (int i = 0; i < AISimulator.m_CareercompleteList.Count; ++i)
            {
                if (AISimulator.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    CareerMissionData data = CareerMissionTBL.GetData(AISimulator.m_CareercompleteList[i].MissionUID);
                    for (int j = 0; j < data.leaguelevel.Length; j++)
                    {
                        if (data.leaguelevel[j] == (int)LeagueManager.LeagueInfo.GetLeagueLevel())
                        {
                            careerpoint += (int)data.ItemCount[j];
                            break;
                        }
                    }
                }
            }
        }

        // Postseason and all-star games send 0. A regular-season game sends the monthly MVP result
        // only on a month's last round, and eLMAR_NONE otherwise.
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            LeagueManager.I.m_NetMessage._REQ_GAME_END(0);
        }
        else if (LeagueManager.LeagueInfo.IsAllStarGame())
        {
            LeagueManager.I.m_NetMessage._REQ_GAME_END(0);
        }
        else
        {
            byte nRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
            DailyScheduleInfo dailySchedule = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(nRound);

            byte monthMVpRetValue = (byte)LeagueMVP_AWARD_RESULT.eLMAR_NONE;
            if (dailySchedule.IsMonthlyLastRound())
            {
                monthMVpRetValue = LeagueManager.I.CalcMonthMVPEx();
            }
            LeagueManager.I.m_NetMessage._REQ_GAME_END(monthMVpRetValue);
        }
    }

    /// <summary>
    /// Runs after the server accepts a rematch. It replays the match and restores game mode and
    /// time scale. It then loads the league game scene when the user's team plays this round or it
    /// is the all-star game; otherwise it reloads this result scene.
    /// </summary>
    private void UpdateRematch()
    {
        LeagueManager.I.ReMatch();

        GlobalData.g_eGameMode = 1;

        Time.timeScale = 1;

        if (LeagueManager.LeagueInfo.IsMyTeamMatchRound() || LeagueManager.LeagueInfo.IsAllStarGame())
        {
            GameScene scene = LeagueManager.LeagueInfo.GetLeagueGameScene();

            LEVEL_MANAGER.PushScene(scene);
        }
        else
            LEVEL_MANAGER.PushScene(GameScene.LeagueMatchResultScene);

    }

    #region INetwork
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // LeagueManager sees every protocol first. This class then handles only the rematch reply
        // and the all-star end reply.
        LeagueManager.OnReceiveServerMessage(pType);
        switch (pType)
        {
            case PROTOCAL_TYPE.A_LEAGUE_GAME_REMATCH:
                {
                    GameUI.ActiveLoadingUI(false, string.Empty);
                    // The reply is a result byte followed by two int32 costs, point then cash. All
                    // three are read before branching, whatever the result.
                    byte retValue = NETMANAGER.Read.ReadByte();
                    int nCostPoint = NETMANAGER.Read.ReadInt32();
                    int nCostItem = NETMANAGER.Read.ReadInt32();
                    // On success today's records are cleared, both costs are deducted and the
                    // displayed totals refreshed. The rematch mission is counted and the match
                    // state goes back to READY before the rematch starts. Results 1 to 3 are only
                    // logged; 4 and any other value show different popups.
                    if (retValue == 0)
                    {
                        LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
                        GlobalData.GetLevelManager().UpdateGamePoint(-nCostPoint);
                        GlobalData.GetLevelManager().UpdateGameCash(-nCostItem);
                        GlobalUIManager.Instance.RefreshPointAndCash();
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_USED_REMATCH, 1);
                        LeagueManager.I.m_LeagueInfo.GetMatchInfo().SetLeagueMatchState(LEAGUE_MATCH_STATE.eLMS_READY);
                        this.UpdateRematch();
                    }
                    else if (retValue == (byte)1)
                    {
                        Debug.LogError("//리그 uid가 다름");
                    }
                    else if (retValue == (byte)2)
                    {
                        Debug.LogError("\t\t\t//리그 진행상태가 다름");
                    }
                    else if (retValue == (byte)3)
                    {
                        Debug.LogError("//리그 게임이 이미 종료되었음");
                    }
                    else if (retValue == (byte)4)
                    {
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(7000200), true, null, null, string.Empty));
                    }
                    else
                    {
                        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220376), true, null, null, string.Empty));
                    }
                    break;
                }
            case PROTOCAL_TYPE.A_LEAGUE_ALLSTAR_GAME_END:
                this.OnReceiveAllStarGameEnd();
                break;
        }
    }

    public void SetLeagueEnd(bool bleague)
    {
        bLeagueEnd = bleague;
    }

    public void OnConnectServer()
    {
        ;
    }

    public void OnDisconnectServer()
    {
       
    }


    /// <summary>
    /// On result 0 the reply carries four bytes and an int32, read in the order league state, play
    /// round, total round, all-star state, points. The UI moves to the reward state, all-star data
    /// and today's records are cleared, and the league fields are updated. Stamina is refilled and
    /// the points added. Other results are only logged.
    /// </summary>
    private void OnReceiveAllStarGameEnd()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
        byte retValue = NETMANAGER.Read.ReadByte();

        if (0 == retValue)
        {			// 성공 
            byte state = NETMANAGER.Read.ReadByte();
            byte playRound = NETMANAGER.Read.ReadByte();
            byte totalRound = NETMANAGER.Read.ReadByte();
            byte gamestate = NETMANAGER.Read.ReadByte();
            int temp = NETMANAGER.Read.ReadInt32();

            m_SceneUI.SetState(LEAGUERESULT_STATE.REWARD);

            GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.DeleteData();

            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
            LeagueManager.LeagueInfo.GetLeaguePlayer().LeagueTeamPlayerClearTodayRecord();

            LeagueManager.LeagueInfo.SetLeagueState((LEAGUE_STATE)state);
            LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchState(LEAGUE_MATCH_STATE.eLMS_READY);
            LeagueManager.LeagueInfo.SetLeaguePlayRound(playRound);
            LeagueManager.LeagueInfo.SetLeagueTotalRound(totalRound);
            LeagueManager.LeagueInfo.SetLeagueAllStarGame((LEAGUE_ALLSTAR_GAME)gamestate);

            LEVEL_MANAGER.m_MyTeamPlayerCardManager.MyteamCardPlayerDataFullLeagueStamina();
            LEVEL_MANAGER.UpdateGamePoint(temp);
        }
        else if (1 == retValue)
        {	//	요청한 리그 UID와 진행중인 리그 UID 틀림.
            Debug.LogError("OnReceiveAllStarGameEnd: " + retValue);
        }
        else if (2 == retValue)
        {	//	요청한 리그 라운드와 진행중인 리그 라운드 틀림.
            Debug.LogError("OnReceiveAllStarGameEnd: " + retValue);
        }
        else if (3 == retValue)
        {	//	오늘 날짜의 리그 일정이 아님.
            Debug.LogError("OnReceiveAllStarGameEnd: " + retValue);
        }
        else
        {	//	예상치 못한 에러.
            Debug.LogError("OnReceiveAllStarGameEnd: " + retValue);
        }

    }

    /// <summary>
    /// Shows the loading UI, which the rematch reply handler hides. It then sends the league UID,
    /// state, play round, total round and the two costs, between SerializeStart and SerializeEnd.
    /// </summary>
    public void _REQ_GAME_REMATCH(int nCostPoint, int nCostCash)
    {
        List<CardGameRecordPitcher> PitcherList = null;

        LEVEL_MANAGER.m_MyTeamPlayerCardManager.LeaguePitcherResult(out PitcherList);

        GameUI.ActiveLoadingUI(true, string.Empty);
        LeagueManager.I.SetMyMatch();

        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LEAGUE_GAME_REMATCH );

        //리그의 UID( 바르게 접근하는지 확인용 )
        NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueUID());
        //리그의 상태
        NETMANAGER.Write.Serialize((byte) LeagueManager.LeagueInfo.GetLeagueState());
        //현재 진행 중인 라운드
        NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeaguePlayRound());
        //라운드의 전체 횟수
        NETMANAGER.Write.Serialize(LeagueManager.LeagueInfo.GetLeagueTotalRound());
        NETMANAGER.Write.Serialize(nCostPoint);
        NETMANAGER.Write.Serialize(nCostCash);

        NETMANAGER.Write.SerializeEnd();
    }

    public void ReceiveRandomReward()
    {
        m_SceneUI.ReceiveReward();
    }
    /// <summary>
    /// When the equipped staff card has a UID above 0 and no games left, a notice popup is created
    /// under the Anchor object if one is found. The card then moves to the inventory, using the UID
    /// read before the move. After that the reward UI is filled, the league end check runs and the
    /// season MVP mission is counted.
    /// </summary>
    public void ReceiveGameEnd(int rewarditem, int rewarditemcount, int rewarditem2, int rewarditemcount2, byte Group, byte Group2, byte Winlose)
    {
        if (GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID() > 0 && GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetLimitNumberOfGames() <= 0)
        {
            uint staffCardUID = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard().GetUniqueID();
            GameObject soundObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/CommanderPopup"));
            GameObject AnchorObject = GameObject.Find("Anchor");
            if (AnchorObject != null)
            {
                soundObject.transform.parent = AnchorObject.transform;
                soundObject.transform.localScale = Vector3.one;
            }
            soundObject.GetComponent<CommanderPopup>().Initialize(COMMANDERPOPUPSTATE.NOTICE_RECHARTER, GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard());

            GlobalData.GetLevelManager().m_MyTeamStaffCardManager.EqipStaffCardGotoInven(staffCardUID);
        }

        m_SceneUI.SetReward(rewarditem , rewarditemcount, rewarditem2, rewarditemcount2, Group, Group2, Winlose );

        CheckLeagueEnd();

        if (LeagueManager.LeagueInfo.GetLeagueMvp().IsTeamMatchMvpBelong(this.LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID))
        {
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_SEASONMVP, 1);
        }
        GlobalData.GetLevelManager().m_OneGameEnd = true;
        LeagueHandsPlayDataManager.I.Update(false);

    }
    /// <summary>
    /// Called from Init when all rounds are played and from ReceiveGameEnd. The previous league
    /// state is kept in LeagueOldEndState before any end request is sent.
    /// </summary>
    public void CheckLeagueEnd()
    {
        LeagueManager.I.LeagueOldEndState = LeagueManager.LeagueInfo.GetLeagueState();

        // The schedule is looked up for the round before the total: a total of 10 gives 9. A total
        // of 0 wraps to 255, because the int result is cast to byte unchecked.
        byte roundValue = (byte)(LeagueManager.LeagueInfo.GetLeagueTotalRound() - 1);
        if (false == LeagueManager.LeagueInfo.IsLeaguePostseason())
        { // 정규 리그
            DailyScheduleInfo dailySchedule = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(roundValue);

            if (true == dailySchedule.IsLeagueLastRound())
            {
                // A result of eLS_PENNANTRACE is sent and stored as eLS_NONE; any other state is
                // passed through as it is.
                LEAGUE_STATE retState = LeagueManager.I.CaculatePennantRaceEnd();
                if (retState == LEAGUE_STATE.eLS_PENNANTRACE)
                {
                    retState = LEAGUE_STATE.eLS_NONE;
                    LeagueManager.I.LeagueEndState = LEAGUE_STATE.eLS_NONE;
                }
                else
                {
                    LeagueManager.I.LeagueEndState = retState;
                }
                LeagueManager.I.m_NetMessage._REQ_LEAGUE_PENNANTRACE_END((byte)retState);
            }
        }
        else
        { // 포스트시즌
            // eLS_NONE from UpdateNextRound ends the postseason. Any other state ends the series
            // only once psInfo has a nonzero winner UID, and then the player result is requested.
            POST_SEASON_MATCH enMatch = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
            LEAGUE_STATE retState = LeagueManager.I.UpdateNextRound(roundValue);
            PostseasonScheduleInfo psInfo = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(enMatch);

            if ((LEAGUE_STATE)LEAGUE_STATE.eLS_NONE == retState)
            {
                LeagueManager.I.LeagueEndState = retState;
                LeagueManager.I.m_NetMessage._REQ_LEAGUE_POSTSEASON_END();
            }
            else
            {
                //승자가 결정
                if (psInfo.m_WinnerTeamUID != 0)
                {
                    LeagueHandsPlayDataManager.I.SetTeamData(retState);
                    LeagueManager.I.LeagueEndState = retState;
                    LeagueManager.I.m_NetMessage.REQ_LEAGUE_POSTSEASON_PLAYER_RESULT();
                }
            }
        }
    }
    /// <summary>
    /// Reads a result byte and, on success, a league state byte, which is applied even when it is
    /// neither 0 nor 3; that case is only logged.
    /// </summary>
    private void ReceivHRDerbyEnd()
    {
        GameUI.ActiveLoadingUI(false, string.Empty);
        byte retValue = NETMANAGER.Read.ReadByte();

        if (0 == retValue)
        {			// 성공 
            byte state = NETMANAGER.Read.ReadByte();
            LeagueManager.LeagueInfo.SetLeagueState((LEAGUE_STATE)state);

            if (0 != state && 3 != state)
            {
                Debug.LogError("ReceivHRDerbyEnd() Invalid League State : " + state);
            }
        }
    }
    #endregion
    void _NOTIFY_GAME_SCENE()
    {
        // Tells the server that this scene is open by sending its GameScene value as one byte.
        this.NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        this.NETMANAGER.Write.Serialize((byte)GameScene.LeagueMatchResultScene);
        this.NETMANAGER.Write.SerializeEnd();
    }
    void Update()
    {
        // While the packet lock is active, elapsed time accumulates; past 15 it deactivates, hides
        // the loading UI and shows a popup. smoothDeltaTime is scaled by Time.timeScale, so at
        // scale 2 this happens after about 7.5 real seconds.
        if (m_bPacketLock.Active)
        {
            m_bPacketLock.Time += Time.smoothDeltaTime;
            if (m_bPacketLock.Time > 15)
            {
                m_bPacketLock.Active = false;
                GameUI.ActiveLoadingUI(false, string.Empty);
                BCommonStringTBL data = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220738), false, null, null, string.Empty));
            }
        }
    }
    void OnGUI()
    {
        Utility.OnGUI();

    }
    public override bool OnExitButton()
    {
        return true;
    }
    public override void RJoystickOnPress(RJoyStick stick)
    {

    }
    public override void RJoyStickOnRelease(RJoyStick stick)
    {

    }
    public override void RJoyStickOnChange(RJoyStick stick)
    {

    }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {

    }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
    }
    /// <summary>
    /// Called from Awake, so popups left open from the previous scene close before loading starts.
    /// </summary>
    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }
    public override bool OnProgressButton()
    {
        return false;
    }
    /// <summary>
    /// Only a strictly higher m_Team[1] score counts as team 1 winning, so a tie is treated as a
    /// team 0 win.
    /// </summary>
    public void CheckWinlose()
    {
        AISimulationManager AISimulator = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        if (LeagueManager.LeagueInfo.IsAllStarGame())
        {
            TEAM_LEAGUE Userleague;
            Userleague = Utility.GetLeague(GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID);

            // In the all-star game the user's side comes from their team's league. Example: with
            // bALHome set and m_Team[1] ahead, an AL user wins and any other user
            // loses.
            if (AISimulator.m_Team[1].m_Score > AISimulator.m_Team[0].m_Score)
            {
                if (AllStarManager.I.bALHome)
                {
                    if (Userleague == TEAM_LEAGUE.AL)
                        bMyteamWin = true;
                    else
                        bMyteamWin = false;

                }
                else
                {
                    if (Userleague == TEAM_LEAGUE.AL)
                        bMyteamWin = false;
                    else
                        bMyteamWin = true;
                }
            }
            else
            {
                if (AllStarManager.I.bALHome)
                {
                    if (Userleague == TEAM_LEAGUE.AL)
                        bMyteamWin = false;
                    else
                        bMyteamWin = true;
                }
                else
                {
                    if (Userleague == TEAM_LEAGUE.AL)
                        bMyteamWin = true;
                    else
                        bMyteamWin = false;
                }
            }
        }
        else
        {
            // Outside the all-star game, the user wins when their team UID matches the
            // higher-scoring side. Example: at 3 to 3 a user on m_Team[0] wins.
            if (AISimulator.m_Team[1].m_Score > AISimulator.m_Team[0].m_Score)
            {
                if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == AISimulator.m_Team[1].m_UID)
                    bMyteamWin = true;
                else
                    bMyteamWin = false;
            }
            else
            {
                if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == AISimulator.m_Team[0].m_UID)
                    bMyteamWin = true;
                else
                    bMyteamWin = false;
            }
        }
    }

    public void SettingStartBatterList(List<int> inputBatterList)
    {
        m_SceneUI.SettingStartBatterList(inputBatterList);
    }
}
