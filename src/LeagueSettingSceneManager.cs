/*
 * Runs the league setting scene. Start finds the LevelManager and NetManager scene objects,
 * registers this object as the network interface and as the global game manager, tells the server
 * which scene is active, loads the scene UI and starts the league data. Awake closes popups and
 * shows a loading UI, and Start removes that UI once Initialize has finished. Server messages go
 * straight to LeagueManager. The back button either pops the scene or opens the intro scene,
 * depending on whether a league is open.
 */
using UnityEngine;

public class LeagueSettingSceneManager : MonoBehaviourExtend, INetwork {
    LeagueSettingSceneUI m_SceneUI;

    // Network Component
    private s_LevelManager LEVEL_MANAGER = null;
    /// <summary>
    /// Both managers are set in Initialize from scene objects named LevelManager and NetManager.
    /// Each stays null when its object is absent.
    /// </summary>
    private s_NetManager NETMANAGER = null;

    #region INetwork
    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }


    /// <summary>
    /// Every protocol type is passed on unfiltered to the static LeagueManager handler.
    /// </summary>
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        LeagueManager.OnReceiveServerMessage( pType );
    }
    #endregion

    #region MonoBehaviourExtend CallBack
    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_LEAGUE_SETTING;
    }


    public override void Destroy()
    {
        // Clears the global reference so GlobalData no longer returns this scene manager after it
        // is destroyed.
        GlobalData.SetGameManager(null);
    }
    #endregion


    #region Initialize
    void Initialize ()
    {			
        // Level Manager
        GameObject Go = GameObject.Find( "LevelManager" );
        if ( Go )
        {
            LEVEL_MANAGER = Go.GetComponent< s_LevelManager >();
            LEVEL_MANAGER.SetCurrentScene( GameScene.LeagueSettingScene );
        }	
				
        // Net Manager
        Go = GameObject.Find( "NetManager" );
        if ( Go )
        {
            NETMANAGER = Go.GetComponent< s_NetManager >();
            // Registering here is what routes server packets to OnReceiveServerMessage.
            NETMANAGER.SetInterface( this );
        }	

        GlobalData.SetLevelManager( LEVEL_MANAGER );
        GlobalData.SetGameManager( this );

        // Must run after NETMANAGER is assigned, because the notification writes through it.
        _NOTIFY_LEAGUE_SCENE();
        
        m_SceneUI = GameObject.Find("MainPanel").GetComponent<LeagueSettingSceneUI>();

        // Runs after GlobalData has the level and game managers, so league code can reach them.
        Singlton<LeagueManager>.I.InitLeague(false);        

        GlobalUIManager.Instance.SceneChangeSetting();

        GlobalData.BGM_NextTrackPlay();
    }
    #endregion

    #region MonoBehaviourExtend
    void Awake()
    {
        SceneChangeSetting();

        // The loading UI created here covers Initialize and is destroyed at the end of Start.
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }

    void Start()
    {
        Initialize();

        GameLoadingUI.DestoryGameLoadingUI();
    }
    #endregion
    
    public override bool OnBackButton()
    {
        // Both branches return false. The scene change itself is requested from LEVEL_MANAGER.
        if(LeagueManager.LeagueInfo.IsLeagueOpen())
        {
             LEVEL_MANAGER.PopScene(false);
        }
        else
        {
            LEVEL_MANAGER.PushScene(GameScene.LeagueIntroScene);
        }
        return false;    
    }
    

    /// <summary>
    /// Writes one N_GAME_SCENE packet whose payload is the scene id cast to a byte, so the
    /// GameScene value must fit in 0 to 255.
    /// </summary>
    void _NOTIFY_LEAGUE_SCENE()
    {
        NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
        NETMANAGER.Write.Serialize( (byte)GameScene.LeagueSettingScene );
        NETMANAGER.Write.SerializeEnd();
    }

    public void ReceiveLeagueStart()
    {
        
    }
		

    #region MonoBehaviourExtend override
    public override bool OnExitButton()
    {
        return false;
    }
    public void OnHomeButton(){}
    public override void RJoystickOnPress(RJoyStick stick){}
    public override void RJoyStickOnRelease(RJoyStick stick){}
    public override void RJoyStickOnChange(RJoyStick stick){}
    public override void OnUIEvent (GameObject go, POINTER_INFO pInfo){}
    public override void OnReport (OBJECT_REPORT_TYPE reportType,GameObject go){}
    public override void OnMotionComplete (GameObject go, PLAYER_MOTION2 motion){}
    public override void OnMotionComplete (GameObject go, PLAYER_MOTION_TYPE motion){}
    public override bool OnProgressButton(){return false;} 
    #endregion

    /// <summary>
    /// Called from Awake, so popups left open by the previous scene are closed before the loading
    /// UI appears.
    /// </summary>
    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true,false);
    }

    void OnGUI()
    {
        Utility.OnGUI();
    }
}
