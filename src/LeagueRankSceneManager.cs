/*
 * Runs the league ranking scene. On Awake it forces popups closed and shows a loading screen; on
 * Start it does a one-time setup and then removes that screen. Setup refreshes the player rank
 * list, registers the level manager and this object as globals, binds the main panel UI and sets
 * its button labels from the common string table. After setup, back-button, team-rank and
 * team-data requests are passed to the UI objects found during setup, while joystick, motion and
 * report callbacks do nothing.
 */
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;

// 리그랭킹
public class LeagueRankSceneManager : MonoBehaviourExtend
{
    //==============================================================
    // 멤버변수
    //==============================================================
    LeagueRankSceneUI		m_SceneUI;
    LeagueTeamDataUI m_TeamDataUI;
    /// <summary>
    /// Set inside Initialize so that repeated calls return early and the setup runs only once.
    /// </summary>
    bool					m_bInitialize	= false;				// 초기화 했는지

    /// <summary>
    /// Stays null when no "LevelManager" object exists, and is still passed to GlobalData in that
    /// case.
    /// </summary>
    s_LevelManager			LEVEL_MANAGER;
    
    //==============================================================
    // 실행부분
    //==============================================================
    public override int GetClassType() { return 18; }
    
    void Awake()
    {
        SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI( GameScene.None );
    }

    // Use this for initialization
    void Start()
    {
        Initialize();
        GameLoadingUI.DestoryGameLoadingUI();
    }

    void OnDisable()
    {

    }

    //==============================================================
    // 상속클래스 함수
    //==============================================================
    public override void SceneChangeSetting() 
    {
        // 팝업 강제 종료
        GamePopupUI.ClosePopup( true, false );        
    }

    public override void Destroy() {}

    //==============================================================
    // 처음 초기화 함수
    void Initialize()
    {
        // 초기화 했는지
        if( m_bInitialize == true )
            return;
            
        LeagueManager.LeagueInfo.GetLeagueRank().UpdatePlayerRankList();

        // 초기화 했다.
        m_bInitialize	= true;

        // 레벨 매니저
        GameObject obj	= GameObject.Find( "LevelManager" );
        // Unity's GameObject-to-bool test is false both for a missing object and for a destroyed
        // one.
        if ( obj ) {
            LEVEL_MANAGER	= obj.GetComponent<s_LevelManager>();
            LEVEL_MANAGER.SetCurrentScene( GameScene.LeagueRankScene );
        }

        // 전역변수 초기화
        GlobalData.SetLevelManager( LEVEL_MANAGER );
        GlobalData.SetGameManager( this );

        // UI생성
        GameObject ui = GameObject.Find("MainPanel");
        m_SceneUI = ui.GetComponent<LeagueRankSceneUI>();
        m_SceneUI.AttachUI();

        // Reads the table through the level manager registered a few lines above, so that
        // registration must come first.
        BCommonStringTBL common_str_table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
        m_SceneUI.SetAllPlayerButtonText(common_str_table.GetString(220150));
        m_SceneUI.SetMyPlayerButtonText(common_str_table.GetString(220151));

        ui = GameObject.Find("MainPanel");
        // The team data view is the "TotalTeamRankGroup" child of the same main panel that holds
        // the scene UI.
        m_TeamDataUI = ui.transform.FindChild("TotalTeamRankGroup").GetComponent<LeagueTeamDataUI>();

        // 메뉴띄우기
        m_SceneUI.SetMenu(true, 1);
		
        // Whether the post-season tab is shown follows the league's current post-season state.
        m_SceneUI.SetPostSeasonTab(LeagueManager.LeagueInfo.IsLeaguePostseason());

        // Viewing this scene counts once toward the league-ranking mission.
        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_LOOK_LEAGUE_RANKING, 1);

        GlobalUIManager.Instance.ShowTopbar( true, GLOBALUI_TYPE.TYPE2 );
    }

    //==============================================================
    // 고정 조이스틱
    public override void RJoystickOnPress(RJoyStick stick) {}
    public override void RJoyStickOnRelease(RJoyStick stick) {}
    public override void RJoyStickOnChange(RJoyStick stick) {}
   
    //==============================================================
    // UI클릭 등
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) {}
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) {}
    // 모션완료 체크
    public override void OnMotionComplete( GameObject go, PLAYER_MOTION2 motion )			{}
    public override void OnMotionComplete( GameObject go, PLAYER_MOTION_TYPE motion )		{}
    //==============================================================
    // 이벤트
    // 뒤로가기
    public override bool OnBackButton() { return m_SceneUI.OnBackButton(); }
    public override bool OnExitButton() { return false; }
    // 버튼
    public override bool OnProgressButton() { return false; }

    public void OnMyTeamRankButton()
    {
        m_SceneUI.OnMyTeamRankButton();
    }

    void OnGUI()
    {
        Utility.OnGUI();
    }

    /// <summary>
    /// Shows the team data group through OnEnter and hides it through OnExit; it needs Initialize
    /// to have run, since m_TeamDataUI is assigned there.
    /// </summary>
    public void SetDataUI(bool bShow)
    {
        if(bShow)
        {
            m_TeamDataUI.OnEnter();
        }
        else
        {
            m_TeamDataUI.OnExit();
        }
    }
}

//========================================================================
// 정렬을 하기 위해 생성됨
public class SortInfomation
{
    /// <summary>
    /// Pairs a rank with an id so entries can be sorted by rank.
    /// </summary>
    public int _rank;
    public uint _id;
}
