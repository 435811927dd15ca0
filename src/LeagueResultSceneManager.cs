/*
 * Controls the league result scene. Awake closes open popups and shows a loading screen. Start
 * sets the game mode to league, runs Initialize and removes the loading screen. Initialize binds
 * the LevelManager and NetManager objects and registers this object globally and as the network
 * interface. It then tells the server the current scene and opens the scene UI with
 * LeagueManager's end state. Server messages go to LeagueManager and back presses go to the scene
 * UI.
 */
using UnityEngine;

public class LeagueResultSceneManager : MonoBehaviourExtend, INetwork
{
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;
    
    LeagueResultSceneUI m_SceneUI;

    private bool m_bInitialize;

    eLEAGUE_RESULT_PAGE m_Page = eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON;
    
    public override int GetClassType()
    {
        return 13;
    }

    void Awake()
    {
        SceneChangeSetting();

        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }
    
    void Start()
    {
        GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_LEAGUE;

        Initialize();

        GameLoadingUI.DestoryGameLoadingUI();
    }

    void _NOTIFY_GAME_SCENE()
    {
        // The message carries a single byte, the scene ID, between start and end.
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);

        NETMANAGER.Write.Serialize((byte)GameScene.LeagueResultScene);

        NETMANAGER.Write.SerializeEnd();
    }
    
    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    public override void Destroy()
    {
        // Clears the global game-manager reference that Initialize set.
        GlobalData.SetGameManager(null);
    }

    void Initialize()
    {
        // The flag is set before the work runs, so a second call does nothing even if the first
        // threw.
        if (m_bInitialize) return;
        m_bInitialize = true;
        
        try
        {
            GameObject LevelManager = GameObject.Find("LevelManager");
            // A missing object tests false here, and LEVEL_MANAGER then stays null but is still
            // handed to GlobalData below.
            if (LevelManager)
            {
                LEVEL_MANAGER = LevelManager.GetComponent<s_LevelManager>();
                LEVEL_MANAGER.SetCurrentScene(GameScene.LeagueResultScene);
            }
    
            GameObject NetManager = GameObject.Find("NetManager");
            if (NetManager)
            {
                NETMANAGER = NetManager.GetComponent<s_NetManager>();
                NETMANAGER.SetInterface(this);
            }

            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);
            m_SceneUI = GameObject.Find("DefaultPanel").GetComponent<LeagueResultSceneUI>();

            // This must come after NetManager is bound, since it writes through NETMANAGER.
            _NOTIFY_GAME_SCENE();

            m_SceneUI.OnEnter(Singlton<LeagueManager>.I.LeagueEndState);

            GlobalUIManager.Instance.SceneChangeSetting();
            GlobalData.BGM_NextTrackPlay();
        }
        catch( System.Exception e )
        {
            // Any exception from the steps above is logged through GlobalData's level manager
            // instead of propagating.
            GlobalData.GetLevelManager().LogFile( "" + e);
        }
    }
    #region Network
    //서버로부터 받은 메시지를 처리하는 함수
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        // The loading indicator is closed for every message type before LeagueManager handles it.
        GameUI.ActiveLoadingUI(false); // 로딩 닫음

        LeagueManager.OnReceiveServerMessage(pType);
    }
    #endregion

    #region Back,Pause,Exit Button
    public override bool OnBackButton()
    {
        m_SceneUI.OnBack();
        // The scene UI handles back, and false is returned in every case.
        return false;
    }

    public override bool OnProgressButton()
    {
        return false;
    }

    public override bool OnExitButton()
    {
        return false;
    }
    #endregion

    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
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
        return;
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
        return;
    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
        return;
    }

    void OnGUI()
    {
        Utility.OnGUI();
    }
}
