/*
 * Sets up the collection scene and handles its server traffic. Awake closes popups, shows a
 * loading screen and runs Initialize. Initialize finds the scene UI, level manager and net manager
 * by GameObject name, registers this object with the globals and the net manager, notifies the
 * server of the scene change, then starts the UI, top bar and music. Start removes the loading
 * screen. A reward claim goes out through _REQ_COLLECTION_COMPLETE, and its reply is parsed in
 * _A_CollectionComplete, which updates point and cash, marks the collection's reward as claimed in
 * CollectionInfomationManager and opens the reward popup.
 */
using UnityEngine;

public class CollectionSceneManager : MonoBehaviourExtend, INetwork
{
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;


    /// <summary>
    /// Set at the end of Initialize so the lookups and UI setup run only once.
    /// </summary>
    bool m_bInitilaize = false;


    CollectionSceneUI m_Scene;

    #region MonoBehaviour Function

    void Awake()
    {
        // Popups left from the previous scene are closed before the loading screen is created and
        // setup begins.
        SceneChangeSetting();

        GameLoadingUI.CreateGameLoadingUI(GameScene.None);

        Initialize();
    }

    // Use this for initialization
    void Start()
    {
        GameLoadingUI.DestoryGameLoadingUI();
    }

    public override void Destroy()
    {
        // Clears the global game manager reference set in Initialize, then drops this object's own
        // manager references.
        GlobalData.SetGameManager(null);

        NETMANAGER = null;

        LEVEL_MANAGER = null;
    }
    #endregion

    #region Initilaize

    /// <summary> 초기화 함수.</summary>
    public void Initialize()
    {
        // Runs before the once-only guard, so a repeated Initialize call still registers this
        // object as the game manager.
        GlobalData.SetGameManager(this);

        if (m_bInitilaize == true)
            return;

        // This lookup has no null check, so the scene must contain an object named CollectionScene
        // with a CollectionSceneUI.
        m_Scene = GameObject.Find("CollectionScene").GetComponent<CollectionSceneUI>();

        //! Level Manager
        GameObject _obj;
        _obj = GameObject.Find("LevelManager");
        if (_obj)
        {
            LEVEL_MANAGER = _obj.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene(GameScene.CollectionScene);
        }

        //! Net Manager
        _obj = GameObject.Find("NetManager");
        if (_obj)
        {
            NETMANAGER = _obj.GetComponent<s_NetManager>();
            // Registers this object as the net manager's INetwork handler.
            NETMANAGER.SetInterface(this);
        }

        // Uses NETMANAGER without a null check, so the NetManager object must have been found
        // above.
        _NOTIFY_GAME_SCENE();

        //! Game Data Manager에 Building
        GlobalData.SetLevelManager(LEVEL_MANAGER);

        //! Game Manager 셋
        GlobalData.SetGameManager(this);

        //! 초기화(1회 한정)
        m_bInitilaize = true;

        //! set GUI 띄우기 문제가 문제임
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);

        // 씬 초기화.
        m_Scene.Initialize();

        // 현재 씬 BGM 플레이 
        GlobalData.BGM_NextTrackPlay();
    }



    #region Native Call Back

    public override bool OnBackButton()
    {
        // Passes the scene UI's back handling result straight through.
        return m_Scene.OnBack();
    }

    public void OnHomeButton()
    {
        m_Scene.OnHome();
    }

    public void SetBackButton()
    {
        Utility.ChangeHomeBtn(m_Scene.m_HomeButton, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
    }

    public override bool OnExitButton()
    {
        return false;
    }

    public override bool OnProgressButton()
    {
        return false;
    }

    #endregion

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    #endregion //! Initilaize

    #region DATA

    public override int GetClassType()
    {
        // Identifies this game manager as the collection type.
        return (int)GAMEMANAGER_TYPE.eGMT_COLLECTION;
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

    /// <summary>
    /// UI 이밴트 콜백
    /// </summary>
    /// <param name="go">이벤트 발생하는 Collider의 GameObject</param>
    public override void OnUIEvent(GameObject go,POINTER_INFO pInfo)
    {

    }

    /// <summary>
    /// 카메라 (PRJ_3D=> UI) 줌/아웃 후 보고 콜백
    /// </summary>
    /// <param name="reportType">REPORT TYPE</param>
    public override void OnReport(global::OBJECT_REPORT_TYPE reportType, GameObject go)
    {

    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {

    }

    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {

    }

    #endregion

    #region Network Counter Function
    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    //! OnGUI
    void OnGUI()
    {
        Utility.OnGUI();
    }
    
    /// <summary>
    /// 서버로 보내기 - 게임 씬 변경을 서버에 알림.
    /// </summary>
    public void _NOTIFY_GAME_SCENE()
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        // The scene is sent as a single byte holding the GameScene value.
        NETMANAGER.Write.Serialize((byte)global::GameScene.CollectionScene);	//! 보내는 데이타
        NETMANAGER.Write.SerializeEnd();
    }


    /// <summary>
    /// 서버로 보내기 - 서비스팀 콜렉션 완성 요청
    /// </summary>
    public void _REQ_COLLECTION_COMPLETE(int _inputCollectionID)
    {
        NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_COLLECTION_COMPLETE);

        // The collection ID is written as an Int32.
        NETMANAGER.Write.Serialize(_inputCollectionID);

        NETMANAGER.Write.SerializeEnd();
        Debug.LogError("R_COLLECTION_COMPLETE" + _inputCollectionID);
    }


    public void OnReceiveServerMessage(global::PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_COLLECTION_COMPLETE:
                _A_CollectionComplete();
                break;
        }
    }

    /// <summary>
    /// 서버로 보내기 - 서비스팀 콜렉션 완성에 대한 요청 리스폰스
    /// </summary>
    private void _A_CollectionComplete()
    {
        // The reply starts with a result byte, and the rest of the payload is read only on OK.
        byte _result = NETMANAGER.Read.ReadByte();

        if (_result == (int)eReceiveMessageResults.eRMR_OK)
        {
            // The first Int32 is the collection ID used below. _completeCollection and
            // _AllCollection are read but not used, which keeps the read position aligned for
            // point and cash.
            int _ok = NETMANAGER.Read.ReadInt32();
            int _completeCollection = NETMANAGER.Read.ReadInt32();
            int _AllCollection = NETMANAGER.Read.ReadInt32();
            int _point = NETMANAGER.Read.ReadInt32();
            int _cash = NETMANAGER.Read.ReadInt32();

            // Point and cash are passed to the level manager before the top bar is refreshed, so
            // the refresh shows the new values.
            GlobalData.GetLevelManager().UpdateGamePoint(_point);
            GlobalData.GetLevelManager().UpdateGameCash(_cash);
            GlobalUIManager.Instance.RefreshPointAndCash();
            
            //! UI 출력
            CollectionInfomationManager.I.UpdateRewardCollection((uint)_ok);
            // Once the manager has recorded the claim for this ID, the popup is filled with the
            // same ID and then shown.
            m_Scene.m_collectionUI.m_RewardPopup.SetInfomation((uint)_ok);
            m_Scene.m_collectionUI.m_RewardPopup.gameObject.SetActive(true);
            m_Scene.m_collectionUI.CompleteGroup.SetActive(true);
        }
        else if( _result == (int)eReceiveMessageResults.eRMR_COLLECTION_COMPLETE_ALREADY )
        {
            // Every failure branch only logs and leaves the collection state untouched.
            Debug.LogError("Collection Error Code : _A_CollectionComplete already");
        }
        else if (_result == (int)eReceiveMessageResults.eRMR_COLLECTION_COMPLETE_MALLOC)
        {
            Debug.LogError("Collection Error Code : _A_CollectionComplete" + _result);
        }
        else if (_result == (int)eReceiveMessageResults.eRMR_COLLECTION_COMPLETE_FULL)
        {
            Debug.LogError("Collection Error Code : _A_CollectionComplete" + _result);
        }
        else
        {
            Debug.LogError("Collection Error Code : _A_CollectionComplete" + _result);
        }

        
    }

    #endregion
}
