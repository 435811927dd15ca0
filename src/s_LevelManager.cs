/*
 * Acts as the game's long-lived hub. On Awake it registers itself with GlobalData and builds the
 * scene, UI, player, scene-state, mission, storage and item managers. LoadData loads the table
 * readers later, and other code reaches all of these objects through public fields. PushScene and
 * PopScene get the target scene from the scene manager, may show the loading UI, and start
 * OnLoadScene. That coroutine stores an AsyncOperation that Update reads each frame to fill the
 * progress gauge, and new requests are turned away until it finishes. The class also adjusts the
 * player's currency totals, schedules local push notifications moved out of the early-morning
 * hours, and handles native callbacks for resume, gifts, surface recreation and detected
 * tampering.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;

public class s_LevelManager : MonoBehaviour {
	
	/// <summary>
	/// Seconds the garbage-collection countdown in Update restarts from when it drops below zero;
	/// Awake also loads it into m_fRemainGCCollectTime.
	/// </summary>
	private const float m_fGCCollectTime = 3.3f;
	[HideInInspector]	private LogoSceneManager m_LogoSceneMAnager = null;
	[HideInInspector]	public SceneManager m_GameSceneManager 		= null;
	
	// Data
	public SplineData SPLINE_DATA { get { return m_SplineData; } }
	/// <summary>
	/// Null until LoadData or BuildSplineData creates it; ReleaseData sets it back to null, and
	/// LoadData treats a non-null value as already loaded.
	/// </summary>
	[HideInInspector]	public SplineData m_SplineData 				= null;
	[HideInInspector]	public BallDataReader m_BallDataManager 	= null;
    [HideInInspector]	public AIBallDataReader m_AIBallDataManager = null;
    [HideInInspector]	public GameConfigReader m_GameConfig 		= null;
	[HideInInspector]	public GameRuleReader m_GameRuleData 		= null;
	[HideInInspector]	public AIConstantsDataReader m_AIConstantsData 	= null;
	[HideInInspector]	public AIErrorDataReader m_AIErrorData 			= null;

	[HideInInspector]	public PlayerManager m_PlayerManager 				= null;
	[HideInInspector]	public GameUIManager m_GameUIManager 				= null;
	[HideInInspector]	public FormationDataManager m_FormationDataManager 	= null;
	[HideInInspector]	public SceneStateManager m_SceneStateManager 		= null;
	[HideInInspector]	public TextureData m_TDataManager 					= null; // 텍스쳐 관리
	[HideInInspector]	public TBLManager m_TBLManager 						= null; // 인게임에서 사용할 TBL
	
	[HideInInspector]	public GameDataStorage m_GameDataStorage 				= null;
	[HideInInspector]	public MyTeamPlayerCardManager m_MyTeamPlayerCardManager = null;
	[HideInInspector]	public MyTeamPlayerCardManager m_BattleModeMyTeamPlayerCardManager = null; // 배틀 모드에서 사용하는 내팀 cost와 count를 계산하기 위해 필요
	[HideInInspector]	public MyTeamPlayerCardManager m_BattleModeUserTeamPlayerCardManager = null; // 배틀 모드에서 사용하는 유저팀 cost와 count를 계산하기 위해 필요
	[HideInInspector]	public int m_BattleModeInGameCount = 0; // 배틀 모드에서 MyTeamPlayerCardManager에서 사용하는 49번 방지용 임시 값
	[HideInInspector]	public int m_BattleModeInGameCost = 0;  // 배틀 모드에서 MyTeamPlayerCardManager에서 사용하는 49번 방지용 임시 값
	[HideInInspector]	public MyTeamStaffCardManager m_MyTeamStaffCardManager   = null;
	[HideInInspector]	public MissionManager m_MissionManager       = null;
	[HideInInspector]	public MyItemManager m_MyItemManager         = null;
	[HideInInspector]	public AISimulationDataReader m_AISimulationData = null;

	// net
	public bool m_AutoTrackingMode;
	/// <summary>
	/// Gift and resume callbacks are passed on to this object only when it has been set through
	/// SetRalraTiaMessageDelegate; while it is null they stop after logging.
	/// </summary>
	private IRalraTiaMessageDelegater m_RalraTiaDelegater = null;
	/// <summary>
	/// Null until SetNetManager is called. DisconnectForce, and GameResumeFunc when
	/// NetResumeReconnect is true, use it without a null check, so it must be set before those run.
	/// </summary>
	private s_NetManager	m_NetManager		= null;
	
	// 단축 애니메이션 사용
	public bool m_bShortcutAnimaition			= false;
	
    /// <summary>
    /// Time.time of the last accepted Android back press, used by Update to ignore presses less
    /// than 0.5 seconds apart.
    /// </summary>
    private float m_fBackTime = 0.0f;
    
    /// <summary>
    /// Read and cleared by Update, which then sends the player to LogoScene if the current game
    /// manager is the play manager.
    /// </summary>
    private bool m_bCreateSurfaceToLogoScene = false;

    public bool FirstEnter
    {
        get { return m_bFirstEnter; }
        set { m_bFirstEnter = value; }
    }

    public bool InitialEnter
    {
         get {  return m_bIntitialEnter; }
        set { m_bIntitialEnter = value; }
    }
  
    
    /// <summary>
    /// Runs before Start. It sets up on-screen logging, turns off vsync so the 60 fps target
    /// applies, and seeds Unity's random generator from the tick count, which also makes the
    /// battle-mode home coin flip in Initialize differ between runs.
    /// </summary>
    void Awake()
	{
        m_fRemainGCCollectTime = m_fGCCollectTime;

        ScreenLogSystem.InitLogSystem( 15 );
        ScreenLogSystem.SetActive( true );
        ScreenLogSystem.SetLogSystemType( LOG_SYSTEM_TYPE.eLST_STRING );

        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        UnityEngine.Random.seed = System.Environment.TickCount;

		// Level Manager 설정
        GlobalData.SetLevelManager( transform.GetComponent<s_LevelManager>() );
        if( Initialize() == false )
        {
            Debug.LogError(" s_LevelManager Initialize Fail!!");
        };
	}

    /// <summary>
    /// Runs after every Awake, so the league manager receives a level manager whose managers
    /// Initialize has already built.
    /// </summary>
    void Start()
    {
        Singlton<LeagueManager>.I.Initialize( this );
    }
	
    /// <summary>
    /// Appends one line to GameLog.txt in the persistent data folder and creates the file on first
    /// use. Each line is the local time as yyyy-MM-dd HH:mm:ss, then a comma and space, then the
    /// message. The writer is opened and closed on every call.
    /// </summary>
    public void LogFile( string logString )
    {
        string path = Application.persistentDataPath + "/GameLog.txt";
        FileInfo file = new FileInfo( path );
        StreamWriter swr = null;

        if (file.Exists)
        {
            swr = file.AppendText();
        }
        else
        {
            swr = file.CreateText();
        }

        DateTime dt = DateTime.Now;
        string logDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
        string logStr = logDate + ", " + logString;

        swr.WriteLine(logStr);
        swr.Close();
    }

    /// <summary>
    /// Same as LogFile but writes to ReportLog.txt; NetResume and the exception handler in OnBack
    /// write here.
    /// </summary>
    public void ReportLogFile(string logString)
    {
        string path = Application.persistentDataPath + "/ReportLog.txt";
        FileInfo file = new FileInfo(path);
        StreamWriter swr = null;

        if (file.Exists)
        {
            swr = file.AppendText();
        }
        else
        {
            swr = file.CreateText();
        }

        DateTime dt = DateTime.Now;
        string logDate = dt.ToString("yyyy-MM-dd HH:mm:ss");
        string logStr = logDate + ", " + logString;

        swr.WriteLine(logStr);
        swr.Close();
    }
	
	// 초기화
	bool Initialize()
	{
		// 초기화해야될 항목들
		m_GameSceneManager 		= new SceneManager();
		if( m_GameSceneManager.Initialize() == false )
		{
			return false;
		}
		
        m_GameUIManager     = new GameUIManager();
        if (m_GameUIManager.Initilaize() == false)
        {
            return false;
        }
        Debug.Log("GameUIManager Initialize Success!!");
		
		m_PlayerManager 	= new PlayerManager();
		if( m_PlayerManager.Initialize() == false )
		{
			return false;
		}						
		Debug.Log ("Player Manager Initialize Success!!");

        m_SceneStateManager = new SceneStateManager();
        if (m_SceneStateManager.Initialize() == false)
        {
            return false;
        }
        Debug.Log("Scene State Manager Initialize Success!!");
		
		m_MissionManager = new MissionManager();
		if( m_MissionManager.Initialize() == false )
		{
			return false;
		}
		
		m_GameDataStorage = new GameDataStorage();
		if( !m_GameDataStorage.Initialize() )
		{
			return false;
		}
		Debug.Log ("Game Data Storage Manager Initialize Success!!");
	
		m_MyTeamPlayerCardManager = new MyTeamPlayerCardManager();
		m_MyTeamStaffCardManager  = new MyTeamStaffCardManager();
		
		m_BattleModeMyTeamPlayerCardManager     = new MyTeamPlayerCardManager();
		m_BattleModeUserTeamPlayerCardManager   = new MyTeamPlayerCardManager();
       
        //내팀 앞 홈 기준
        m_BattleModeRandomHome = (UnityEngine.Random.Range(0,100) % 2) == 0 ? true : false;

        m_BattleModeInGameCount = 0;
        m_BattleModeInGameCost  = 0;

        m_BattleModeIntro = true;

		m_MyItemManager = new MyItemManager();
		m_MyItemManager.Initialize();

        Debug.Log ("s_LevelManager Initialize Success!!");
		return true;
	}
	
    /// <summary>
    /// Drops the references to every reader LoadData creates except MyItemManager, then forces a
    /// collection so the memory can be reclaimed. It must run before LoadData can load again,
    /// because LoadData refuses while m_SplineData is set.
    /// </summary>
    public void ReleaseData()
    {
        m_SplineData         = null;
        m_BallDataManager    = null;
        m_AIBallDataManager  = null;
        m_GameConfig         = null;
        m_GameRuleData       = null;
        m_AIConstantsData    = null;
        m_AIErrorData        = null; 
        m_FormationDataManager = null;
        m_TDataManager       = null;
        m_TBLManager         = null;
        m_AISimulationData   = null;

        System.GC.Collect();
    }

    // 시작시 DATA Loading
    public bool LoadData()
    {
        if (m_SplineData != null)
            return false;

        // Spline DATA Loading
        m_SplineData = new SplineData();
        if (m_SplineData.Initialize() == false)
            return false;

        Debug.Log("SPL Data Initialize Success!!");

        m_BallDataManager = new BallDataReader();
        if (m_BallDataManager.Initialize() == false)
        {
            return false;
        }

        Debug.Log("Ball Data Manager Initialize Success!!");

        //AI볼 데이터
        m_AIBallDataManager = new AIBallDataReader();
        if (m_AIBallDataManager.Initialize() == false)
        {
            return false;
        }

        Debug.Log("AI Ball Data Manager Initialize Success!!");


        // Game Config Loading
        m_GameConfig = new GameConfigReader();
        if (m_GameConfig.Initialize() == false)
        {
            return false;
        }

        Debug.Log("Game Config Initialize Success!!");

        // Game Rule Loading
         m_GameRuleData = new GameRuleReader();
        if (m_GameRuleData.Initialize() == false)
        {
            return false;
        }

        Debug.Log("Game Rule Data Initialize Success!!");

        //AIConstants
        m_AIConstantsData = new AIConstantsDataReader();
        if (m_AIConstantsData.Initialize() == false)
        {
            return false;
        }

        Debug.Log("AI Constants Initialize Success!!");

         //AIError
        m_AIErrorData = new AIErrorDataReader();
        if (m_AIErrorData.Initialize() == false)
        {
            return false;
        }

        Debug.Log("AI Error Data Initialize Success!!");

        // Formation Data Loading
        m_FormationDataManager = new FormationDataManager();
        if (m_FormationDataManager.Initialize() == false)
        {
            return false;
        }
        Debug.Log("Formation Data Manager Initialize Success!!");

        // T Texture Data Loading
        m_TDataManager = new TextureData();
        if (m_TDataManager.Initialize() == false)
        {
            return false;
        }
        Debug.Log("TBL Data Manager Initialize Success!!");

        // 인게임에서 사용할 TBL 로딩
        m_TBLManager = new TBLManager();
		if( m_TBLManager.Initilaize() == false ) 
		{
			return false;
		}
        
        Debug.Log("TBL Initialize Success!!");
        
   
		m_AISimulationData = new AISimulationDataReader();
		if ( m_AISimulationData.Initialize() == false )
		{
			return false;
		}
		
		m_MyItemManager = new MyItemManager();
		m_MyItemManager.Initialize();	
	
        return true;

    }

	// 게임 포인트 갱신
	public bool UpdateGamePoint( int nPoint )
	{		
		if( nPoint == 0 )
		{
			return false;
		}
		
		int temp = m_GameDataStorage.m_PersonalData.m_nPoint + nPoint;
		if( temp < 0 )
		{
			return false;
		}

        m_GameDataStorage.m_PersonalData.m_nPoint = temp;
		return true;
	}

	// 게임 캐쉬 갱신 
	public bool UpdateGameCash( int nCash )
	{
		if( nCash == 0 )
		{
			return false;
		}
		
		int temp = m_GameDataStorage.m_PersonalData.m_nCash + nCash;
		if( temp < 0 )
		{
			return false;
		}
		
        m_GameDataStorage.m_PersonalData.m_nCash = temp;
		return true;
	}
	
	// 마일리지 갱신
	public bool UpdateGameMileage( int nMileage )
	{
		if( nMileage == 0 )
		{
			return false;
		}
		
		int temp = m_GameDataStorage.m_PersonalData.m_nMileage + nMileage;
		if( temp < 0 )
		{
			return false;
		}
		
      m_GameDataStorage.m_PersonalData.m_nMileage = temp;
		return true;
	}
	
	// 우정포인트 갱신
	public bool UpdateGameFriendPoint( int nFriendPoint )
	{
		if( nFriendPoint == 0 )
		{
			return false;
		}
		
		int temp = m_GameDataStorage.m_PersonalData.m_FriendPoint + nFriendPoint;
		if( temp < 0 )
		{
			return false;
		}
		
		m_GameDataStorage.m_PersonalData.m_FriendPoint = temp;
		return true;
	}
	
	// 팀 등급 포인트
	public bool UPdateGameTeamPoint( int nInputTeamPoint )
	{
		if( nInputTeamPoint == 0 )
		{
			return false;
		}
		
		int temp = m_GameDataStorage.m_PersonalData.m_nTeamPoint + nInputTeamPoint;
		if( temp < 0 )
		{
			return false;
		}
		
		m_GameDataStorage.m_PersonalData.m_nTeamPoint = temp;
		
		return true;
	}
	
	// 홈런 모드 최고점수 갱신
	public bool UpdateHomerunModeBestScore( int nScore )
	{
		if( nScore == 0 )
		{
			return false;
		}
		m_GameDataStorage.m_GameConfigData.m_uiHomerunModeBestScore = (uint)nScore;
		// 데이터베이스에 기록
		m_GameDataStorage.m_GameConfigDataDB.WriteData();
		
		return true;
	}

	// 스플라인 데이터 
	public void BuildSplineData()

	{
		if( m_SplineData != null ) return;
		
		m_SplineData = new SplineData();
		if( m_SplineData.Initialize() == false )
		{
			Debug.LogError( "SplineData Initialize Failed!!" );
		}
	}

	// Scene 관련
	public GameScene GetCurrentScene()
	{
		return m_GameSceneManager.CurrentScene;
	}

	// Scene 설정
	public void SetCurrentScene( GameScene gameScene )
	{
		m_GameSceneManager.CurrentScene = gameScene;
	}
	
	/// <summary>
	/// Unless Force is set, a request made while an async load is still running is dropped. Force
	/// also goes to the scene manager's PushScene, which returns the scene to load. The loading UI
	/// is shown only for scenes that CheckChangeScene accepts, and loading continues in
	/// OnLoadScene.
	/// </summary>
	public void PushScene( GameScene gameScene, bool Force = false )
	{
		if(!Force)
		{
            if (m_AsyncLoad != null && m_AsyncLoad.isDone == false)
            {
                return;
            }
		}

		m_LoadScene = m_GameSceneManager.PushScene(gameScene, Force);

        // 로딩씬을 통해서 들어가는씬은 CreateGameLoadingUI에서 정보를 표시해준다
		if( CheckChangeScene( m_LoadScene ) )
            GameLoadingUI.CreateGameLoadingUI( m_LoadScene );
		
        StartCoroutine ("OnLoadScene");
	}

    /// <summary>
    /// Same flow as PushScene, but there is no force override, so a pop made during a running load
    /// is always dropped.
    /// </summary>
    public void PopScene( bool bForce = false, bool bAndroid = false)
	{
        if( m_AsyncLoad != null && m_AsyncLoad.isDone == false )
		{
			return;
		}

		// 스택에서 꺼내면서 씬을 로딩한다
        // Android Back 의 경우도 현재 내부 화면에서 씬을 돌릴때와  밖에서 밖으로 로딩할때의 이펙트가 다르기때문에
        // 별도 인자로 구분함,
        m_LoadScene = m_GameSceneManager.PopScene(bAndroid);

        // 로딩씬을 통해서 들어가는씬은 CreateGameLoadingUI에서 정보를 표시해준다
		if(CheckChangeScene(m_LoadScene)) 
            GameLoadingUI.CreateGameLoadingUI( m_LoadScene );
		
        StartCoroutine ("OnLoadScene");

	}

    /// <summary>
    /// Returns false for the scenes that are entered without the loading UI, and true for every
    /// other scene.
    /// </summary>
    public bool CheckChangeScene( GameScene nGameScene )
    {
        if (nGameScene == GameScene.None || nGameScene == GameScene.PressKeyScene || nGameScene ==  GameScene.PreLoadingScene ||
            nGameScene == GameScene.PressKeyScene || nGameScene == GameScene.LoadingScene )
        {
            return false;
        }

        return true;
    }

	
	// scene history에서 지워준다
	public void DeleteScene( GameScene gameScene )
	{
		m_GameSceneManager.DeleteScene( gameScene );
	}
	
	public void SetRalraTiaMessageDelegate( IRalraTiaMessageDelegater Interface)
	{
		m_RalraTiaDelegater = Interface;
	}
	
	public void SetNetManager( s_NetManager net )
	{
		m_NetManager		= net;
	}
	
	public s_NetManager GetNetManager()
	{
		return m_NetManager;	
	}
	
	/// <summary>
	/// Logs an error instead of throwing when Initialize stopped before the scene state manager was
	/// built.
	/// </summary>
	public void PushSceneState( SceneState3 sceneState)
	{
		if( m_SceneStateManager != null )
		{
			m_SceneStateManager.PushState(sceneState);
		}
		else
		{
			Debug.LogError(" PushSceneState.., But m_SceneStateManager == null " );
		}
	}
	
	/// <summary>
	/// Scene name held for other code to read; nothing in this class loads a scene by this string.
	/// </summary>
	string m_LoadSceneName = "HitDefenceLocalScene";
	public void SetLoadSceneName( string strSceneName )
	{
		m_LoadSceneName = strSceneName;
	}
	
	public string GetLoadSceneName()
	{
		return m_LoadSceneName;
	}
	
	
	/// <summary>
	/// Replaced with m_fGCCollectTime in Awake before the first Update, so this starting value is
	/// never used for counting.
	/// </summary>
	private float m_fRemainGCCollectTime = 0.9f;
	# region -Manager_Member
    
    public bool m_OneGameEnd = false;


	// 업데이트
	void Update()
	{
        if (m_bCreateSurfaceToLogoScene)
        {
            m_bCreateSurfaceToLogoScene = false;
            
            MonoBehaviourExtend gamemanager = GlobalData.GetGameManager();

            if( gamemanager != null && gamemanager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
            {
                Debug.LogError("OnCreateSurface - Goto LogoScene");
                PushScene( GameScene.LogoScene );
            }
        }

        // 레벨매니저에 붙여놓은 애들 다 돌린다

		if( m_SceneStateManager != null ) 
        {
            m_SceneStateManager.Update();
        }

        // Input.GetKey is true for every frame the key is held, so the 0.5 second window keeps one
        // held press from firing the back action every frame.
        if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape) == true && Time.time > m_fBackTime + 0.5f)
        {
            m_fBackTime = Time.time;

            MonoBehaviourExtend gamemanager = GlobalData.GetGameManager();
            if (gamemanager != null)
            {
                GlobalUIManager.Instance.BackButton_Public(true);
            }
        }

        // The countdown only restarts when it passes zero; nothing else in this class acts on it.
        m_fRemainGCCollectTime -= Time.deltaTime;
        if (m_fRemainGCCollectTime < 0.0f)
        {
            m_fRemainGCCollectTime = m_fGCCollectTime;
        }
        
        AsyncOperationProgress();
    }
    #endregion
    
    #region <-----------    NATIVE PLUGIN  ----------->
    // 핵 감지하면 불리는 함수 - 게임을 종료해준다
	public void OnHackDetected(String arg)
	{
		int nLang = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang;
        switch (nLang)
        {
		case (int)LANGUAGE.KOR:
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("ERROR", "현재 디바이스가 루팅되었거나, 게임에 악영향을 미치는 프로그램이 탐지되어 게임을 종료합니다.",true, OnBack, "확인" ) );
			break;
            
		case (int)LANGUAGE.JP:
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok("ERROR","改ざんした端末であるか、不正プログラムが検知されたためゲームを終了します。",true,OnBack,"はい") );
			break;
		case (int)LANGUAGE.CHI:
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("ERROR", "您的設備已被root或探測到對遊戲造成不良影響的程式，因此即將退出遊戲。", true, OnBack , "確認"));
			break;
		case (int)LANGUAGE.ESP:
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("ERROR", "Este dispositivo puede estar utilizando un programa ilegal. Cerrando el juego.", true, OnBack , "Aceptar"));
			break;
		default:	//English
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok("ERROR", "The device is either rooted or is using an illegal program. Exiting game now.", true, OnBack, "OK"));
			break;
		}
	}

    /// <summary>
    /// In the editor it shows a popup and returns. On a device it disposes the process threads and
    /// kills the process; any exception goes to ReportLogFile. The finally block still unloads
    /// unused assets, notifies the app side through UnityToApp.GameExit and calls Application.Quit,
    /// which covers the case where the kill throws.
    /// </summary>
    public void OnBack(GameObject go)
    {
		if(UnityEngine.Application.isEditor)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),  BCommonStringTBL.GetStringG(8000254),true,null) );
			return;
		}
		
        try
        {
			ProcessThreadCollection pThreadCollection = Process.GetCurrentProcess().Threads;
			foreach (ProcessThread pThread in pThreadCollection)
			{
				pThread.Dispose();
			}
			
            Process.GetCurrentProcess().Kill();
        }
        catch (Exception e)
        {
            ReportLogFile(e.ToString());
        }
        finally
        {
            Resources.UnloadUnusedAssets();
            UnityToApp.GameExit();
            Application.Quit();
        }
    }

    #region <-----------    Gift   ----------->
    /// <summary>
    /// Logs the raw argument and forwards it to the delegater when one is set; onGetGiftFailed
    /// works the same way.
    /// </summary>
    public void onGetGift(String arg)
    {
        Debug.Log("onGetGift JSON Data : \"" + arg);

        if (m_RalraTiaDelegater != null)
        {
            m_RalraTiaDelegater.onGetGift(arg);
        }
    }

    public void onGetGiftFailed(String arg)
    {
        Debug.Log("onGetGiftFailed arg : \"" + arg);

        if (m_RalraTiaDelegater != null)
        {
            m_RalraTiaDelegater.onGetGiftFailed(arg);
        }
    }
    #endregion

    // 네트워크 리쥼 false - >  true
    bool            m_bNetResume = true;
    public  bool            m_Reconnect         = false;              // 게임 백그라운드로 갔다 올때 무조건  Reconnect 하게
    public  bool            NetResumeReconnect  = false;              // 게임 백그라운드로 갔다 올때 무조건  Reconnect 하게

   
    /// <summary>
    /// Pass false just before a resume that should keep the current connection.
    /// </summary>
    public void SetNetResumr(bool bResume)
    {
	    m_bNetResume = bResume;
    }

    /// <summary>
    /// When the flag allows it and the net manager is connected, disconnects and runs the
    /// disconnect handler. A resume without a connection is only written to the report log.
    /// </summary>
    public void NetResume()
    {
        if (m_NetManager != null)
        {
            if (m_bNetResume == true)
            {
                if (m_NetManager.IsConnected())
                {
                    m_NetManager.Disconnect();
                    m_NetManager.OnDisconnect();
                }
                else
                {
                    ReportLogFile("NetResume() IsConnected is false");
                }
            }
        }

        m_bNetResume = true;
    }
	
	public TEAMMGR_SCENE m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_MAIN;
	public COLLECTION_CATEGORY m_CollectionMenu = COLLECTION_CATEGORY.COLLECTION;
    public int m_OptionMenu = 0;
    [HideInInspector]public bool m_BattleModeRandomHome		= true;
    [HideInInspector]public bool m_BattleModeIntro          = true;
    public SHADOW_OPTION m_ShadowOption = SHADOW_OPTION.eSHO_PROJECTION;
    private bool m_bFirstEnter = true;
	
	public bool m_bFirstLeague = true;
    private bool m_bIntitialEnter = true;
    public eShopTBL_Category m_ShopMenu = eShopTBL_Category.PREMIUM;
    

    /// <summary>
    /// The previous free-agent push is always cancelled first, so a zero or negative time, or game
    /// pushes turned off, just leave none scheduled.
    /// </summary>
    public void SetUpLocalPush_FA( double RemainTime )
    {
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_FreeAgent);

        if (RemainTime <= 0)
            return;

        if (m_GameDataStorage.m_GameConfigData.m_push_Game == false)
            return;

        DateTime dt = DateTime.Now;
        DateTime dtTarget = DateTime.Now;
        dtTarget = dtTarget.AddSeconds(RemainTime);

        // Moves a target in hours 0 to 9 to 09:00 of the same day. At 20:00 with 5 hours left, the
        // target is 01:00, so the delay becomes the 13 hours until 09:00, which is 46800 seconds.
        if (dtTarget.Hour >= 0 && dtTarget.Hour <= 9)
        {
            DateTime dtNew = new DateTime(dtTarget.Year, dtTarget.Month, dtTarget.Day, 9, 0, 0);
            RemainTime = (dtNew - dt).TotalSeconds;
        }

        HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_FreeAgent, "", "MLB_PI", BCommonStringTBL.GetStringG(7001442), (long)RemainTime);
    }

    /// <summary>
    /// Cancels the old rookie push and, when game pushes are on and time remains, registers a new
    /// one with the same 09:00 shift as the free-agent push. SetUpLocalPush_FreeDraft_Pro does the
    /// same with its own ID and text.
    /// </summary>
    public void SetUpLocalPush_FreeDraft_Rookie( double RemainTime_Rookie )
    {
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_FreeDraft_Rookie);

        if (m_GameDataStorage.m_GameConfigData.m_push_Game == false)
            return;

        DateTime dt = DateTime.Now;
        if (RemainTime_Rookie > 0)
        {
            DateTime dtTarget = DateTime.Now;
            dtTarget = dtTarget.AddSeconds(RemainTime_Rookie);
            if (dtTarget.Hour >= 0 && dtTarget.Hour <= 9)
            {
                DateTime dtNew = new DateTime(dtTarget.Year, dtTarget.Month, dtTarget.Day, 9, 0, 0);
                RemainTime_Rookie = (dtNew - dt).TotalSeconds;
            }
        	HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_FreeDraft_Rookie, "", "MLB_PI", BCommonStringTBL.GetStringG(7000449), (long)RemainTime_Rookie);
        }
    }

    public void SetUpLocalPush_FreeDraft_Pro( double RemainTime_Pro )
    {
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_FreeDraft_Pro);

        if (m_GameDataStorage.m_GameConfigData.m_push_Game == false)
            return;

        DateTime dt = DateTime.Now;
        if (RemainTime_Pro > 0)
        {
            DateTime dtTarget = DateTime.Now;
            dtTarget = dtTarget.AddSeconds(RemainTime_Pro);
            if (dtTarget.Hour >= 0 && dtTarget.Hour <= 9)
            {
                DateTime dtNew = new DateTime(dtTarget.Year, dtTarget.Month, dtTarget.Day, 9, 0, 0);
                RemainTime_Pro = (dtNew - dt).TotalSeconds;
            }
        	HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_FreeDraft_Pro, "", "MLB_PI", BCommonStringTBL.GetStringG(7000450), (long)RemainTime_Pro);
        }
    }


    /// <summary>
    /// Cancels all seven common pushes first, then returns without scheduling when data is missing,
    /// the game index is 0, or pushes are off. Otherwise it schedules the three come-back reminders
    /// and, where tickets are below their cap, ticket refill pushes.
    /// </summary>
    public void SetUpLocalPush_Common()
    {
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_SeasonPlay_Reward);
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_SeasonPlay_Pitching);
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_Come_Back);
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_Come_Back_Day7);
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_Come_Back_Day30);
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_BattleTicket);
        HiveManager.UnregisterLocalPush((int)eAosLocalPush.ID_SeasonTicket);

		if (m_GameDataStorage == null || m_GameDataStorage.m_PersonalData == null ||
			m_MyItemManager == null || m_TBLManager == null || m_GameDataStorage.m_PersonalData.m_nGameIndex == 0)
		{
			return;
		}
		
        if (m_GameDataStorage.m_GameConfigData.m_push == false)
            return;

        if (m_GameDataStorage.m_GameConfigData.m_push_Game == false)
            return;

        DateTime dt = DateTime.Now;

        // When the current hour is 0 to 8, this becomes the number of seconds until 09:00 today.
        // At 02:15 it is 7×3600 − 15×60 = 24300. From 09:00 onward it stays 0.
        int nDivideTime = 0;

        if (dt.Hour >= 0 && dt.Hour < 9)
        {
            int nHour = 9 - dt.Hour;
            nDivideTime = nHour * 1 * 60 * 60 - (dt.Minute * 60);
        }

        // The outer test passes with chance 2/3 and the inner one splits that in half, so each of
        // the three string IDs is picked with chance 1/3. A new pick is made for each reminder.
        uint nRandomValue = (uint)((UnityEngine.Random.Range(0.0f, 3.0f) < 2.0f) ? ((UnityEngine.Random.Range(0.0f, 2.0f) < 1.0f) ? 1170085 : 1170086) : 1170087);
        // The reminders fire 7, 15 and 30 days out, plus the night offset so that they land at or
        // after 09:00.
        HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_Come_Back, "", "MLB_PI", BCommonStringTBL.GetStringG(nRandomValue), 3600 * 24 * 7 + nDivideTime);
        nRandomValue = (uint)((UnityEngine.Random.Range(0.0f, 3.0f) < 2.0f) ? ((UnityEngine.Random.Range(0.0f, 2.0f) < 1.0f) ? 1170085 : 1170086) : 1170087);
        HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_Come_Back_Day7, "", "MLB_PI", BCommonStringTBL.GetStringG(nRandomValue), 3600 * 24 * 15 + nDivideTime);
        nRandomValue = (uint)((UnityEngine.Random.Range(0.0f, 3.0f) < 2.0f) ? ((UnityEngine.Random.Range(0.0f, 2.0f) < 1.0f) ? 1170085 : 1170086) : 1170087);
        HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_Come_Back_Day30, "", "MLB_PI", BCommonStringTBL.GetStringG(nRandomValue), 3600 * 24 * 30 + nDivideTime);
        uint nTicketItem = 0;
        // The out value must be non-zero for a ticket push to be scheduled; the return value is
        // the number of tickets held.
        int nHaveServiceTicketCnt = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_TICKET, out nTicketItem);
        TicketData pServcieTicketData = BTicketTBL.GetData(1);
        if (pServcieTicketData != null && nTicketItem != 0)
        {
            int nMaxServiceTicketCnt = pServcieTicketData.MaxChargeCount;
            int nInterval = pServcieTicketData.ChargeTime;
            if (nHaveServiceTicketCnt < nMaxServiceTicketCnt)
            {
                // Time until the ticket is full is the charge interval times the number of missing
                // tickets. With a 1800 second interval, a cap of 5 and 2 tickets held, that is
                // 5400 seconds plus the night offset.
                double RemainTime = (nInterval) * (nMaxServiceTicketCnt - nHaveServiceTicketCnt);
                RemainTime += nDivideTime;

                DateTime dt_test = DateTime.Now;
                dt_test = dt_test.AddSeconds(RemainTime);

                UnityEngine.Debug.Log("Season Ticket Push Add Second : " + RemainTime + "Target Time : " + dt_test);

                // Targets that fall in hours 0 to 8 are moved to 09:00 of that day, and the delay
                // is measured again from now. Only a positive result is registered.
                if (dt_test.Hour >= 0 && dt_test.Hour < 9) // 밤시간 제한이 걸린 상황이면
                {
                    DateTime dtNew = new DateTime(dt_test.Year, dt_test.Month, dt_test.Day, 9, 0, 0);
                    RemainTime = (dtNew - dt).TotalSeconds;
                }
                if (RemainTime > 0)
                    HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_SeasonTicket, "", "MLB_PI", BCommonStringTBL.GetStringG(7000366), (long)RemainTime);
            }
        }

        // Same calculation as the season ticket block, but for battle tickets and their table row.
        uint nBattleItem = 0;
        int nHaveBattleTicketCnt = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTLE_TICKET, out nBattleItem);
        TicketData pBattleTicketData = BTicketTBL.GetData(2);
        if (pBattleTicketData != null && nBattleItem != 0)
        {
            int nMaxBattleTicketCnt = pBattleTicketData.MaxChargeCount;
            int nInterval = pBattleTicketData.ChargeTime;
            if (nHaveBattleTicketCnt < nMaxBattleTicketCnt)
            {
                double RemainTime = (nInterval) * (nMaxBattleTicketCnt - nHaveBattleTicketCnt);
                RemainTime += nDivideTime;

                DateTime dt_test = DateTime.Now;
                dt_test = dt_test.AddSeconds(RemainTime);

                UnityEngine.Debug.Log("Battle Ticket Push Add Second : " + RemainTime + "Target Time : " + dt_test);

                if (dt_test.Hour >= 0 && dt_test.Hour < 9) // 밤시간 제한이 걸린 상황이면
                {
                    DateTime dtNew = new DateTime(dt_test.Year, dt_test.Month, dt_test.Day, 9, 0, 0);
                    RemainTime = (dtNew - dt).TotalSeconds;
                }
                if(RemainTime > 0)
                    HiveManager.RegisterLocalPush((int)eAosLocalPush.ID_BattleTicket, "", "MLB_PI", BCommonStringTBL.GetStringG(7000367), (long)RemainTime);
            }
        }
    }

    /// <summary>
    /// Calls straight into the net manager, so SetNetManager must have been called first.
    /// </summary>
    public void DisconnectForce()
    {
        m_NetManager.DisconnectForce();
    }

    /// <summary>
    /// Shared by the native resume callback and OnApplicationPause. It forces a reconnect when
    /// NetResumeReconnect is set, and during play it opens the pause popup so the match does not
    /// continue unattended.
    /// </summary>
    public void GameResumeFunc()
    {
        if (NetResumeReconnect == true)
        {
            m_NetManager.DisconnectForce();
        }

        MonoBehaviourExtend gamemanager = GlobalData.GetGameManager();

        if (gamemanager != null && gamemanager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            GameUI.OpenGamePausePopup();
        }  

    }

	
	private void onGameResume(String arg)
	{
		Debug.Log("onGameResume arg : \"" + arg);
        
        GameResumeFunc();

		// The resume is forwarded only in the two scenes listed here; other scenes get only the
		// shared handling.
		if( m_RalraTiaDelegater != null)
		{
			if( m_GameSceneManager.CurrentScene == GameScene.PressKeyScene || 
				m_GameSceneManager.CurrentScene == GameScene.SinglePlayMenuScene )
			{
				m_RalraTiaDelegater.onGameResume(arg);
			}
		}

        // Local pushes are rebuilt on every resume so that their delays are measured from the
        // current time.
        SetUpLocalPush_Common();
	}

    #region <-----------    LogoSceneManager  ----------->
	public void SetLogoSceneManager(LogoSceneManager logoSceneManager)
	{
		m_LogoSceneMAnager = logoSceneManager;
	}
	
	public LogoSceneManager GetLogoSceneManager()
	{
		return m_LogoSceneMAnager;
	}
    #endregion
    
    //SPC-Create-Surface 대응
	private void onCreateSurface(String arg)
	{
        // 종료시점에 onCreateSurface가 호출되어 죽는경우가 있음.
        MonoBehaviourExtend gamemanager = GlobalData.GetGameManager();
        
        if (gamemanager != null && gamemanager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
        {
            PushScene(GameScene.LogoScene);
		    Debug.LogError ("OnCreateSurface : \"" + arg);
        }
	}
	#endregion
	
	// 어플리케이션 종료 될때 에셋번들 해제
	void OnApplicationQuit()
	{
		Singlton<AssetBundleManager>.I.UnloadAll();
	}
	
	#region 씬로딩
	/// <summary>
	/// Clears popups and destroys the current game manager before the next scene loads, then starts
	/// loading the scene mapped from m_LoadScene. Any scene not listed leaves m_AsyncLoad as it
	/// was. The stored operation is what PushScene, PopScene and AsyncOperationProgress check for
	/// completion.
	/// </summary>
	IEnumerator OnLoadScene()
	{	
        MonoBehaviourExtend mgr = GlobalData.GetGameManager();

        GamePopupUI.ClearPopUp();

			if( mgr )
				mgr.Destroy();
		switch (m_LoadScene)
        {
		    case GameScene.PreLoadingScene:  	          m_AsyncLoad = Application.LoadLevelAsync(   "PreLoadingScene"               ); break;
		    case GameScene.TeamCreateScene:               m_AsyncLoad = Application.LoadLevelAsync(   "TeamCreateScene"              ); break;        
		    case GameScene.SinglePlayMenuScene: 
                // The scene stack is cleared whenever this menu is loaded, so a later PopScene
                // cannot go back past it.
                m_GameSceneManager.ClearSceneStack();
                m_AsyncLoad = Application.LoadLevelAsync(   "SinglePlayMenuScene"           ); 
                break;        
		        
		    case GameScene.ShopScene:                     m_AsyncLoad = Application.LoadLevelAsync(   "ShopScene"                     ); break;
		    case GameScene.TeamManagementScene:           m_AsyncLoad = Application.LoadLevelAsync(   "TeamManagement"                ); break;
		    case GameScene.InventoryScene:                m_AsyncLoad = Application.LoadLevelAsync(   "InventoryScene"                ); break;
		    case GameScene.OptionScene:                   m_AsyncLoad = Application.LoadLevelAsync(   "GameOptionScene"               ); break;
		    case GameScene.MissionScene:                  m_AsyncLoad = Application.LoadLevelAsync(   "MissionScene"                  ); break;
		    case GameScene.LeagueIntroScene:              m_AsyncLoad = Application.LoadLevelAsync(   "LeagueIntroScene"              ); break;
		    case GameScene.LeagueMainScene:               m_AsyncLoad = Application.LoadLevelAsync(   "LeagueMainScene"               ); break;
		    case GameScene.AllStarScene:                  m_AsyncLoad = Application.LoadLevelAsync(   "AllStarScene"                  ); break;
		    case GameScene.LeagueSettingScene:            m_AsyncLoad = Application.LoadLevelAsync(   "LeagueSettingScene"            ); break;
		    case GameScene.LeagueRankScene:               m_AsyncLoad = Application.LoadLevelAsync(   "LeagueRankScene"               ); break;
		    case GameScene.LeagueScheduleScene:           m_AsyncLoad = Application.LoadLevelAsync(   "LeagueScheduleScene"           ); break;
            case GameScene.LeagueMatchResultScene:        m_AsyncLoad = Application.LoadLevelAsync(   "LeagueMatchResultScene"        ); break;
            case GameScene.LeagueResultScene:             m_AsyncLoad = Application.LoadLevelAsync(   "LeagueResultScene"             ); break;
            case GameScene.MailBoxScene:                  m_AsyncLoad = Application.LoadLevelAsync(   "MailBoxScene"                  ); break;
            case GameScene.BattleMode_LobbyScene:         m_AsyncLoad = Application.LoadLevelAsync(   "BattleModeLobbyScene"          ); break;
          
            case GameScene.BattleMode_ResultScene:        m_AsyncLoad = Application.LoadLevelAsync(   "BattleModeResultScene"         ); break;

            case GameScene.MatchDayLobby:                 m_AsyncLoad = Application.LoadLevelAsync(   "MatchDayLobby"                 ); break;
            case GameScene.MatchDay_ResultScene:          m_AsyncLoad = Application.LoadLevelAsync(   "MatchDayResult"                ); break;

            case GameScene.LogoScene:                     m_AsyncLoad = Application.LoadLevelAsync(   "LogoScene"                     ); break;
            
            case GameScene.LoadingScene:                  m_AsyncLoad = Application.LoadLevelAsync(   "LoadingScene"                  ); break;
            case GameScene.FAScene:                       m_AsyncLoad = Application.LoadLevelAsync(   "FAScene"                       ); break;
            case GameScene.CollectionScene:               m_AsyncLoad = Application.LoadLevelAsync(   "CollectionScene"               ); break;
            case GameScene.LeagueWeekRecordRank:          m_AsyncLoad = Application.LoadLevelAsync(   "LeagueWeekRecordRankScene"     ); break;
            case GameScene.GoldenBallScene:               m_AsyncLoad = Application.LoadLevelAsync(   "GoldenBallScene"               ); break;
            case GameScene.HiveFriendsScene:              m_AsyncLoad = Application.LoadLevelAsync(   "HiveFriendsScene"              ); break;
            case GameScene.HRDerby_Intro:                 m_AsyncLoad = Application.LoadLevelAsync(   "HRDerby_Intro"                 ); break;
            case GameScene.HRDerby_Lobby:                 m_AsyncLoad = Application.LoadLevelAsync(   "HRDerby_Lobby"                 ); break;
            case GameScene.HRDerby_InGame:                m_AsyncLoad = Application.LoadLevelAsync(   "HRDerby_InGame"                ); break;
            case GameScene.HRDerby_Result:                m_AsyncLoad = Application.LoadLevelAsync(   "HRDerby_Result"                ); break;
        }
      
        yield return m_AsyncLoad;
	}
	/// <summary>
	/// Set by PushScene or PopScene right before OnLoadScene starts, and read by that coroutine to
	/// pick the scene.
	/// </summary>
	private GameScene m_LoadScene;
	private  AsyncOperation m_AsyncLoad = null;
	#endregion
	
	/// <summary>
	/// Going to the background runs the same resume handling and reschedules the common pushes
	/// while the app can still register them.
	/// </summary>
	public void OnApplicationPause(bool Pause)
	{
        // Android 의 홈버튼을 눌러 백그라운드로 갈 때
        if (Pause == true)
        {
            if (GlobalData.GetLevelManager() != null)
            {
                GlobalData.GetLevelManager().GameResumeFunc();
            }

            GlobalData.GetLevelManager().SetUpLocalPush_Common();
        }
	}
	
	// 씬로딩 프로그래스바
	public void AsyncOperationProgress()
	{
		// Only while a load is running; once it is done or none exists, the gauge is left as it
		// is.
		if(m_AsyncLoad != null && m_AsyncLoad.isDone==false)
		{
			GameLoadingUI.Control_SetGage( m_AsyncLoad.progress );
		}
	}
	
	public int GetMyTeamPoint()
	{
		return m_GameDataStorage.m_PersonalData.m_nTeamPoint;
	}
}
