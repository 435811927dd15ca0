/*
 * Controls the home run derby intro scene. On Start it binds to LevelManager and NetManager,
 * reports the scene to the server, shows the intro panel and hides the participant panel.
 * OnNextButton steps from intro to participants and then into the lobby scene, and OnBackButton
 * steps back or leaves to the single play menu. Init sets up the derby manager, or skips past the
 * intro when setup has already ended.
 */
using UnityEngine;

public class HRDerby_IntroSceneManager : MonoBehaviourExtend, INetwork
{
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;
    bool m_bInitialize = false;

    public HRDerby_Intro_IntroPanel IntroPanel;
    public HRDerby_Intro_ParticipantPanel ParticipantPanel;

    public GameObject LeftBtn;

    /// <summary>
    /// Type id 60; the lobby scene returns 61.
    /// </summary>
    public override int GetClassType() { return 60; }

    void Awake()
    {
        SceneChangeSetting();

        // The loading UI created here is removed in Start once Initialize has run.
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }

    // Use this for initialization
    void Start()
    {
        Initialize();
        GameLoadingUI.DestoryGameLoadingUI();
    }

    bool AttachingLevelManager()
    {
        LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
        if (LEVEL_MANAGER == null) { return false; }

        NETMANAGER = GameObject.Find("NetManager").GetComponent<s_NetManager>();
        if (NETMANAGER == null) { return false; }
        // The interface is registered before the scene notice is sent, so server messages are
        // routed to this object.
        NETMANAGER.SetInterface(this);

        // Sends N_GAME_SCENE with the HRDerby_Intro value, but only when the network writer
        // exists.
        _NOTIFY_GAME_SCENE();

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        return true;
    }

    void Initialize()
    {
        // Start is the only caller shown; the flag is set before any work, so a failed attach is
        // never retried.
        if (m_bInitialize) return;
        m_bInitialize = true;

        if (!AttachingLevelManager())
        {
            LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : HomeRunModeSceneManager");

            return;
        }

        GameObject goLM = GameObject.Find("LevelManager");
        if (goLM)
            UnityToApp.setUnityListerner(goLM);

        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);

        IntroPanel.OnEnter();
        ParticipantPanel.OnExit();

        // On the first league entry, a league info request is sent and Init is not called on this
        // path.
        if (LEVEL_MANAGER.m_bFirstLeague)
        {
            Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_INFO(); // -> _RECEIVE_LEAGUEINFO
            LEVEL_MANAGER.m_bFirstLeague = false;
        }
        else
        {
            Init(); // WaitPopup에서 리턴되는 경우에도 사용되고 있음
        }
    }

    public void Init()
    {
        // The rank list is refreshed before the manager is initialized and participants are set
        // up.
        if (!Singlton<HRDerbyManager>.I.SetupEnd)
        {
            LeagueManager.LeagueInfo.GetLeagueRank().UpdatePlayerRankList();

            Singlton<HRDerbyManager>.I.Initialize();
            Singlton<HRDerbyManager>.I.Setup_Participant();
        }
        else
        {
            // 레이스 이미 시작한 놈이 켣내
            OnNextButton();
        }

        // Game data is written in both branches.
        GlobalData.GetLevelManager().m_GameDataStorage.m_OnHomerunDerbyGameDataDB.WriteData();
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // All server messages are passed on to LeagueManager.
        LeagueManager.OnReceiveServerMessage(pType);
    }

    public void OnConnectServer(){}
    public void OnDisconnectServer() { }

    void _NOTIFY_GAME_SCENE()
    {
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)GameScene.HRDerby_Intro);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    public override void Destroy() { }

    public override void SceneChangeSetting() { }

    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }

    /// <summary>
    /// From the intro panel this leaves for the single play menu; from the participant panel it
    /// returns to the intro and restores the home button. It always returns false.
    /// </summary>
    public override bool OnBackButton()
    {
        if (IntroPanel.gameObject.activeSelf)
        {
            GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
        }
        else if(ParticipantPanel.gameObject.activeSelf)
        {
            ParticipantPanel.OnExit();
            IntroPanel.OnEnter();

            Utility.ChangeHomeBtn(LeftBtn, true);
        }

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

    public void OnNextButton()
    {
        if (IntroPanel.gameObject.activeSelf)
        {
            IntroPanel.OnExit();
            ParticipantPanel.OnEnter();

            Utility.ChangeHomeBtn(LeftBtn, false);
        }
        else if (ParticipantPanel.gameObject.activeSelf)
        {
            // The step is set to AI_ROUND_START before the lobby loads, so the lobby's SetupStep
            // starts with the AI round.
            Singlton<HRDerbyManager>.I.SetStep(HRDerby_Basic_Step.AI_ROUND_START);
            LEVEL_MANAGER.PushScene(GameScene.HRDerby_Lobby, false);
        }
    }

    public void OnPrevButton()
    {
        OnBackButton();
    }
}
