/*
 * Drives a page flow for browsing past league seasons and their awards. It starts on the
 * season-select page, moves to the award menu when a season is chosen, and steps between pages on
 * back and progress commands. Initialize runs once from Start. It finds the scene's LevelManager
 * and NetManager objects, registers itself globally and with the net manager, builds the
 * LeagueHistorySceneUI and opens the season-select page. m_Page holds the current page and is only
 * changed through SetPage, so the button handlers branch on the same page the UI shows. Awake
 * closes popups and shows a loading UI, which Start removes after initialization.
 */
using UnityEngine;

// 리그 수상한 선수 관련 UI
public class LeagueHistorySceneManager : MonoBehaviourExtend, INetwork
{
    private s_LevelManager	LEVEL_MANAGER	= null;
	private s_NetManager  	NETMANAGER    	= null;

    private LeagueHistorySceneUI m_SceneUI;
    private bool m_bInitialize = false; // 초기화 여부

    /// <summary>
    /// Season chosen in OnSelectSeason, narrowed to a byte, so a season number above 255 wraps (300
    /// is stored as 44).
    /// </summary>
    private byte m_SelectSeason;

    /// <summary>
    /// Current page, read by OnBackButton and OnProgressButton to decide where to go next.
    /// </summary>
    private eLEAGUE_RESULT_PAGE m_Page;

    //-----------------------------------------------------------------------
	//-----------------------------------------------------------------------
	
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

    public void OnConnectServer()
    {
    }

    public void OnDisconnectServer()
    {
    }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
    }

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup( true , false ) ;
    }

    public override int GetClassType()
    {
        return 24;
    }
    
    void Awake()
    {
        SceneChangeSetting();
        GameLoadingUI.CreateGameLoadingUI(GameScene.None);
    }

    void Start ()
    {
        Initialize();
        GameLoadingUI.DestoryGameLoadingUI();
    }

    public override void Destroy()
    {
        // Clears the global game-manager registration made in Initialize.
        GlobalData.SetGameManager(null);
    }

    //-----------------------------------------------------------------------
    // Initialize
    void Initialize()
    {
        // Guard so a second call cannot rebuild the UI or register this object again.
        if (m_bInitialize == true) return;

        m_bInitialize = true;

        try
        {
            GameObject lvManager = GameObject.Find("LevelManager");
            if (lvManager != null)
            {
    	        LEVEL_MANAGER=lvManager.GetComponent<s_LevelManager>();
            }

            GameObject nManager = GameObject.Find("NetManager");
            if (nManager != null)
            {
                NETMANAGER = nManager.GetComponent<s_NetManager>();
                // Registers this object so the net manager's connect, disconnect and message
                // callbacks route to the INetwork methods above.
                NETMANAGER.SetInterface(this);
            }

            // If no LevelManager object was found, a null is stored here; the catch block below
            // also logs through this stored level manager.
            GlobalData.SetLevelManager(LEVEL_MANAGER);
            GlobalData.SetGameManager(this);

            m_SceneUI = new LeagueHistorySceneUI();
            // On failure no page is set, so m_Page keeps its default value and the back and
            // progress handlers branch on that.
            if (m_SceneUI.Initialize(this, null) == false)
            {
                Debug.LogError(" LeagueHistorySceneManager Initialize Failed!! ");
                return;
            }

            SetPage(eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT);
        }
        catch (System.Exception ex)
        {
            GlobalData.GetLevelManager().LogFile(ex.ToString());
        }
    }

    //-----------------------------------------------------------------------
    void SetPage(eLEAGUE_RESULT_PAGE page)
    {
        // The page is recorded before the UI is switched, so later button presses see the page now
        // on screen.
        m_Page = page;
        m_SceneUI.SetPage(page);
    }

    public void OnSelectSeason(int nSeasonNumber)
    {
        m_SelectSeason = (byte)nSeasonNumber;
        SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
    }

    void OnCyYoungAwardButton()
    {
    }

    void OnReliefManAwardButton()
    {
    }

    void OnMVPAwardButton()
    {
    }

    void OnASGVPAwardButton()
    {
    }

    void OnHankAaronAwardButton()
    {
    }

    void OnNLSilverSluggerButton()
    {
    }

    //-----------------------------------------------------------------------
    // Command
	public override bool OnBackButton()
	{
        // From season select, back pops this scene. From the award menu it returns to season
        // select. From any of the three award-content pages it returns to the award menu. The
        // other pages do nothing.
        switch (m_Page)
        {
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT:
                LEVEL_MANAGER.PopScene(false, false);
                break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU: SetPage(eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT); break;
            case eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON: break;
            case eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT: break;
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY: break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER: 
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER: 
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:
                SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
                break;
        }
        // Returns false in every case after handling the page change.
        return false;
    }

	public override bool OnProgressButton()
	{
        // Progress only acts on the three award-content pages, sending each back to the award
        // menu.
        switch (m_Page)
        {
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT: break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU: break;
            case eLEAGUE_RESULT_PAGE.eLRP_POST_SEASON: break;
            case eLEAGUE_RESULT_PAGE.eLRP_MY_TEAM_RESULT: break;
            case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_HISTORY: break;
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER: 
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER: 
            case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:
                SetPage(eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU);
                break;
        }
        return false;
    }

	public override bool OnExitButton()
	{
		return false;
	}

	//---------------------------------------------------------------------------------
	void OnGUI()
	{
		Utility.OnGUI();
	}
}
