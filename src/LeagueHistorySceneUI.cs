/*
 * Builds the widgets of the league history scene and switches them for LeagueHistorySceneManager.
 * Initialize stores the manager and the common string table, then AttachUI creates the season
 * history, one-player, two-player and best-player sub-UIs. AttachUI also finds the scene's right
 * and left buttons, tip label and button list, and spawns four main buttons from a prefab. The
 * right and left buttons forward clicks to the manager's OnProgressButton and OnBackButton, which
 * pick the next page and call SetPage here. SetPage shows the history group only on season select
 * and sets button visibility, tip text and home-button state per page. Initialize must run first,
 * because SetPage uses objects that AttachUI finds.
 */
using UnityEngine;

public class LeagueHistorySceneUI : SceneUI 
{
    private LeagueHistorySceneManager m_Manager;

    private LeagueHistoryUI m_HisttoryUI;
    private LeagueAwardMenuUI m_AwardMenu;

    private LeagueAwardOnePlayerUI m_AwardPlayerOne;
    private LeagueAwardTwoPlayerUI m_AwardPlayerTwo;
    private LeagueAwardBestPlayerUI m_AwardPlayerBset;

    GameObject m_RightBtn   = null;
	GameObject m_LeftBtn    = null;

    UILabel m_TipString = null;

    /// <summary>
    /// Fixed at four slots. AttachUI fills every slot in a loop and then wires slots 0 to 3 by
    /// index, so changing the size needs matching wiring.
    /// </summary>
    private GameObject[] m_Btn = new GameObject[4];
    private BCommonStringTBL m_CommonSringTBL;
    private GameObject m_BtnListGrid;
    private GameObject m_BtnListPanel;

    public override int GetClassType()
    {
        return 5;
    }

    public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
    {
        m_Manager = manager as LeagueHistorySceneManager;

        // Fetched before AttachUI, which reads titles and strings from this table.
        m_CommonSringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        AttachUI();

        // Returns true unconditionally, so the manager's failure branch is only reached if this
        // changes.
        return true;
    }

    public override void Destroy()
    {
    }

    public override bool ProcessFunction(eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2)
    {
        return true;
    }

    public override void Update()
    {
    }

    void AttachUI()
    {
        m_HisttoryUI = new LeagueHistoryUI();
        m_HisttoryUI.AttachUI();
        m_HisttoryUI.SetTitle(m_CommonSringTBL.GetString(220152));//220152    시즌 기록{0} ~ {1}
        
        m_AwardPlayerOne = new LeagueAwardOnePlayerUI();
        m_AwardPlayerOne.AttachUI();

        m_AwardPlayerTwo = new LeagueAwardTwoPlayerUI();
        m_AwardPlayerTwo.AttachUI();

        m_AwardPlayerBset = new LeagueAwardBestPlayerUI();

	    m_RightBtn  = GameObject.Find("RightBtn");
		m_LeftBtn   = GameObject.Find("LeftBtn");
        m_TipString = GameObject.Find("TipString").GetComponent<UILabel>();

        // onClickEx takes handlers with a GameObject parameter, so these wrappers at the end of
        // the class forward to the manager.
        m_RightBtn.GetComponent<UIButton>().onClickEx = OnProgressButton;
		m_LeftBtn.GetComponent<UIButton>().onClickEx = OnBackButton;
        
		// Only the left button gets the popup-cancel click sound.
		m_LeftBtn.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
        
        m_BtnListPanel = GameObject.Find("MainBtnList");
		m_BtnListGrid = GameObject.Find("MainBtnList_Grid");

        for (int i = 0; i < m_Btn.Length; ++i)
        {
            // Each button is a new child of the grid, instantiated from the prefab at this
            // Resources path, and initialized before use.
            m_Btn[i] = NGUITools.AddChild(m_BtnListGrid, Resources.Load("UI/MLB/TeamManagement/MainBtn") as GameObject);
            m_Btn[i].GetComponent<UIDragPanelContents_Btn>().Init();

        }

        // Repositioning is requested once, after all four children exist, and the scroll view is
        // reset so the list starts at its origin.
        m_BtnListGrid.GetComponent<UIGrid>().repositionNow = true;
        m_BtnListPanel.GetComponent<UIScrollView>().ResetPosition();

		// Slot 0 is put in the CLICK state and gets no onClick handler, unlike slots 1 to 3.
		m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetState( DragPanelContens_State.CLICK );
		m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001023)); //Home
        
        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Mission;
        m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001021)); //Mission
        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Achievement;
        m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1001022)); //Achievement
         m_Btn[3].GetComponent<UIDragPanelContents_Btn>().onClick = OnClickBtn_Inventory;
        m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1004010)); //Inventory

        // The left button's home look depends on whether the previous scene was the main menu.
        // SetPage repeats this for season select and forces it off on the other handled pages.
        Utility.ChangeHomeBtn(m_LeftBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());

    }

    //리더보드 > 미션
    public void OnClickBtn_Mission()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
    }
    //리더보드 > 업적
    public void OnClickBtn_Achievement()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
    }
    //리더보드 > 인벤토리
    public void OnClickBtn_Inventory()
    {
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
        // Pushes the inventory scene on top of this one, passing true as the second argument.
        GlobalData.GetLevelManager().PushScene(GameScene.InventoryScene, true);
    }

    //-------------------------------------------------------------------------------------------------------
    public void SetPage(eLEAGUE_RESULT_PAGE ePage)
    {
        // The history group is visible only on season select and hidden on every other page,
        // including those the switch below ignores.
        m_HisttoryUI.SetShowGroup(ePage == eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT);

        // Post-season, my-team-result and league-history pages have no case, so their buttons,
        // list and tip text stay as they were.
        switch (ePage)
        {
        case eLEAGUE_RESULT_PAGE.eLRP_LEAGUE_SEASON_SELECT:      
            m_LeftBtn.SetActive(true);	    
            m_BtnListPanel.SetActive(true);   
            m_RightBtn.SetActive(false);	

            m_TipString.text = string.Empty;

            Utility.ChangeHomeBtn(m_LeftBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
            
            break;
        case eLEAGUE_RESULT_PAGE.eLRP_AWARD_MENU:               
            m_LeftBtn.SetActive(true);	    
            m_BtnListPanel.SetActive(false); 
            m_RightBtn.SetActive(false);	

            m_TipString.text = m_CommonSringTBL.GetString(1012013);//: 이번 시즌을 빛낸 선수들을 확인하세요
        
            // On the award menu the left button is never shown as home, matching the manager's
            // back handling, which returns to season select.
            Utility.ChangeHomeBtn(m_LeftBtn, false); 

            break;
        case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_TWOPLAYER: 
        case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_ONEPLAYER: 
        case eLEAGUE_RESULT_PAGE.eLRP_AWARD_CONTANTS_BESTPLAYER:  
            m_LeftBtn.SetActive(true);	    
            m_BtnListPanel.SetActive(false); 
            m_RightBtn.SetActive(false);	
            
            m_TipString.text = string.Empty;
            
            Utility.ChangeHomeBtn(m_LeftBtn, false); 
            break;
        }
    }

    //-------------------------------------------------------------------------------------------------------
    public void SetSeasonRecord(SeasonHistoryData sData)
    {
	    // Passes the season data straight to the history sub-UI.
	    m_HisttoryUI.SetSesonInfo(sData);
	}

	// 성과상 과
	public void SetDoublePlayerAward(PlayerAwardRecord al, PlayerAwardRecord nl)
	{
        m_AwardPlayerTwo.SetDoublePlayerAward(al, nl);
	}

	// 성과상
	public void SetPlayerAward(PlayerAwardRecord rc)
	{
        m_AwardPlayerOne.SetPlayerAward(rc);
	}

    // 양 리그에서 각 포지션 1b, 2b, 3b, ss, opt, BP 베스트 1명
	public void SetBestPositionPlayer(BPLAYER_DEF_POSITION pos, BPlayerCardBaseInfo player)
	{

	}

	// 베스트 AL/NL팀 구분
	public void SetBestPositionLeague(bool bAL)
	{
	    // Passes the league choice to the best-player sub-UI.
	    m_AwardPlayerBset.SelectLeague(bAL);
	}
    
    //-------------------------------------------------------------------------------------------------------
    public void OnProgressButton(GameObject go)
    {
		// The clicked object is ignored and the manager's return value is discarded.
		m_Manager.OnProgressButton();
	}

	public void OnBackButton(GameObject go)
	{
	    // The clicked object is ignored; the manager decides the page from its own m_Page.
	    m_Manager.OnBackButton();
	}
}
