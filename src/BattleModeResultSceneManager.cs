using UnityEngine;
using System;

/// <summary>
/// Result screen of a battle: the final score of both teams, the saved battle game cleared, the result sent to the
/// server, and OK back to the battle lobby. m_Team[1] is home and m_Team[0] away, as in the other result scenes.
/// </summary>
public class BattleModeResultSceneManager : MonoBehaviourExtend, INetwork
{
    s_LevelManager LEVEL_MANAGER;

    s_NetManager NETMANAGER;

    public override int GetClassType() { return 42; }

    void Awake()
    {
        SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }

    void Start()
    {
#if !UNITY_EDITOR    
		try
#endif
        {
            Initialize();
        }
#if !UNITY_EDITOR    
		catch(System.Exception e)
		{
			GlobalData.GetLevelManager().ReportLogFile(e.ToString());
		}
#endif
        GameLoadingUI.DestoryGameLoadingUI();
    }

    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    void Initialize()
    {
        LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
        LEVEL_MANAGER.SetCurrentScene(GameScene.BattleMode_ResultScene);

        NETMANAGER = GameObject.Find("NetManager").GetComponent<s_NetManager>();
        NETMANAGER.SetInterface(this);

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        GC.Collect();

        Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();

        Resources.UnloadUnusedAssets();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        _NOTIFY_BATTLE_SCENE();

        BattleModeData data = LEVEL_MANAGER.m_GameDataStorage.m_BattleModeData;
        AISimulationManager simul = LEVEL_MANAGER.m_GameDataStorage.m_AINetworkModeSimulationManager;
        int nMyScore = simul.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0].m_Score;
        int nUserScore = simul.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1].m_Score;
        string myName = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName;

        GameObject.Find("HomeTeamName").GetComponent<UILabel>().text = GlobalData.IsMyHomeGround() ? myName : data.m_UserTeamName;
        GameObject.Find("AwayTeamName").GetComponent<UILabel>().text = GlobalData.IsMyHomeGround() ? data.m_UserTeamName : myName;
        GameObject.Find("HomeTeamScore").GetComponent<UILabel>().text = simul.m_Team[1].m_Score.ToString();
        GameObject.Find("AwayTeamScore").GetComponent<UILabel>().text = simul.m_Team[0].m_Score.ToString();
        // A tie counts as a win, as the lobby's history shows it.
        GameObject.Find("GameResult").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(nMyScore >= nUserScore ? 220700u : 220701u);

        LEVEL_MANAGER.m_OneGameEnd = true;

        // The game is over: its saved copy is dropped as the lobby's reset does (which also clears the simulation's
        // score), keeping the season and the day.
        int nMatchID = data.m_MatchID;
        int nSeasonCount = data.m_SeasonCount;
        int nDailyCount = data.m_DailyCount;
        data.Control_InitDataAndDB();
        data.m_SeasonCount = nSeasonCount;
        data.m_DailyCount = nDailyCount;
        LEVEL_MANAGER.m_GameDataStorage.m_BattleModeDataDB.WriteData();
        LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.DeleteData();

        _NOTIFY_GAME_END(nMatchID, nMyScore, nUserScore);

        GlobalData.BGM_NextTrackPlay();
    }

    public void OnOk()
    {
        LEVEL_MANAGER.PushScene(GameScene.BattleMode_LobbyScene, true);
    }

    public override bool OnBackButton()
    {
        OnOk();

        return false;
    }

    public override bool OnExitButton() { return true; }

    public override bool OnProgressButton() { return false; }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_BATTLE_GAME_END:
                {
                    ReceiveGameEnd();
                }
                break;
        }
    }

    void _NOTIFY_BATTLE_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);

        NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_BATTLE);

        NETMANAGER.Write.SerializeEnd();
    }

    void _NOTIFY_GAME_END(int nMatchID, int nMyScore, int nUserScore)
    {
        GameUI.ActiveLoadingUI(true);

        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_GAME_END);

        NETMANAGER.Write.Serialize(nMatchID);
        NETMANAGER.Write.Serialize((short)nMyScore);
        NETMANAGER.Write.Serialize((short)nUserScore);

        NETMANAGER.Write.SerializeEnd();
    }

    void ReceiveGameEnd()
    {
        GameUI.ActiveLoadingUI(false);

        // 0 recorded; else the server has no such game running.
        if (NETMANAGER.Read.ReadByte() != 0)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001397), false));
        }
    }

    public void OnConnectServer() { }

    public void OnDisconnectServer() { }

    public override void RJoystickOnPress(RJoyStick stick) { }

    public override void RJoyStickOnRelease(RJoyStick stick) { }

    public override void RJoyStickOnChange(RJoyStick stick) { }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }

    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
}
