/*
 * Drives a help panel with four tabs: three paged help sections (introduce, system, controls), a
 * tutorial list, and a license link. Awake caches each page's Title and Desc labels, SetString
 * fills every label from the string table, and Init resets each section to its first page and
 * shows the tab whose toggle is on. SetState switches tabs and calls SetCurPage or SetTutorial,
 * while OnPreview and OnNext step through the current section's pages, redrawing the page counter
 * and arrows. The tutorial buttons may first show a confirm or replay popup, then configure the
 * TutoManager singleton and push a new scene.
 */
using UnityEngine;

public class GameOption_Help : Mono_UI 
{
    
    /// <summary>
    /// Tab caption labels. SetString fills them, and NumLabel receives the colour-tagged page
    /// counter built by SetNumString.
    /// </summary>
    public UILabel IntroduceLabel;
    public UILabel SystemLabel;
    public UILabel ControllLabel;
    public UILabel TutorialLabel;
    public UILabel LicenseLabel;
    public UILabel NumLabel;

    /// <summary>
    /// Current tab. OnPreview and OnNext read it to decide which page list to step, and they do
    /// nothing while it is TUTORIAL.
    /// </summary>
    public OPTIONHELP_STATE eState;

    /// <summary>
    /// Page roots for each paged section. At most one page per list is meant to be active: the Init
    /// methods and the page-step methods keep it that way, and the active index is the current
    /// page.
    /// </summary>
    public GameObject[] IntroduceList = new GameObject[6];
    public GameObject[] SystemList = new GameObject[8];
    public GameObject[] ControllList = new GameObject[6];

    /// <summary>
    /// Label caches that Awake fills from SystemList. They are fixed at eight entries, so
    /// SystemList must not hold more than eight pages or Awake indexes past their end.
    /// </summary>
    private UILabel[] SystemTitleList = new UILabel[8];
    private UILabel[] SystemDescList = new UILabel[8];

    /// <summary>
    /// Awake fills these from ControllList, indexing them by its length, so the two must have the
    /// same size (six pages, as SetString fills). The same applies to the introduce arrays below.
    /// </summary>
    public UILabel[] ControllTitleList = new UILabel[6];
    public UILabel[] ControllDescList = new UILabel[6];

    /// <summary>
    /// Both arrays are indexed by casting OPTIONHELP_STATE to int, so element order must match the
    /// enum, e.g. StateGroup[(int)OPTIONHELP_STATE.TUTORIAL] is the tutorial group.
    /// </summary>
    public UIToggle[] StateToggle = new UIToggle[4];
    public GameObject[] StateGroup = new GameObject[4];

    public UILabel[] IntroduceTitleList = new UILabel[6];
    public UILabel[] IntroduceDescList = new UILabel[6];

    public GameObject m_PreviewBtn;
    public GameObject m_NextBtn;
    public GameObject m_closeBtn;

    public GameObject m_TutoPanel;
    /// <summary>
    /// Per-tutorial button and reward rows, indexed the same way as TutoManager.m_Reward (attack 0,
    /// defence 1, line-up 2, trade 3, train 4, recruit 5). SetTutorial and the click handlers rely
    /// on that order.
    /// </summary>
    public GameObject[] m_TutoBtn = new GameObject[6];
    public GameObject[] m_TutoRward = new GameObject[6];
    public GameObject m_TutoCheckBox;

    /// <summary>
    /// Set by OnTutorialConfirm_Ok and cleared only by OnTutorialConfirm_Close. While true, clicks
    /// on a tutorial that has no reward yet skip the confirm popup and start it at once.
    /// </summary>
    public bool m_TutoConfirm;

    /// <summary>
    /// Remembers which tutorial button was pressed, so that the popup callbacks OnTutorialAgain and
    /// OnTutorialConfirm_Ok know which one to start.
    /// </summary>
    public eTutoType m_SelectType = eTutoType.NONE;

    /// <summary>
    /// Assigned only through SetHomeBtn, so that call must come before Init if Init is to hand a
    /// real button to Utility.ChangeHomeBtn.
    /// </summary>
    private GameObject m_HomeBtn;
    //플레이 가이드
    private void Awake()
    {
        // Each page must have direct children named Title and Desc. A missing child makes Find
        // return null, and GetComponent then throws. SetString reads these caches, so it must run
        // after Awake.
        for (int i = 0; i < SystemList.Length; i++)
        {
            SystemTitleList[i] = SystemList[i].transform.Find("Title").GetComponent<UILabel>();
            SystemDescList[i] = SystemList[i].transform.Find("Desc").GetComponent<UILabel>();
        }

        for (int i = 0; i < ControllList.Length; i++)
        {
            ControllTitleList[i] = ControllList[i].transform.Find("Title").GetComponent<UILabel>();
            ControllDescList[i] = ControllList[i].transform.Find("Desc").GetComponent<UILabel>();
        }

        for (int i = 0; i < IntroduceList.Length; i++)
        {
            IntroduceTitleList[i] = IntroduceList[i].transform.Find("Title").GetComponent<UILabel>();
            IntroduceDescList[i] = IntroduceList[i].transform.Find("Desc").GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// The section resets run first, so each section starts on page 0 before the active tab's
    /// counter and arrows are drawn.
    /// </summary>
    public override void Init()
    {
        IntroduceList_Init();
        SystemList_Init();
        ControllList_Init();

        // Calls SetState for every toggle whose value is on, so if more than one is on, the last
        // one wins.
        for(int i = 0; i < StateToggle.Length;i++)
        {
            if(StateToggle[i].value)
            {
                SetState((OPTIONHELP_STATE)i);
            }
        }
        // When a tutorial is still marked active while this panel opens, the tutorial tab is
        // forced on and the tutorial is ended here.
        if(Singlton<TutoManager>.I.GetActive())
        {
            StateToggle[(int)OPTIONHELP_STATE.TUTORIAL].value = true;
            OnTutorial();

            // For these four types, which the Tutorial_ methods start with SetActive(true), the
            // scene stack is cleared and rebuilt with only the single-play menu, and the home
            // button is passed to Utility.ChangeHomeBtn. Attack and defence skip this and only get
            // TutorialEnd.
            if(Singlton<TutoManager>.I.GetTutoType() == eTutoType.ENTRY ||
                Singlton<TutoManager>.I.GetTutoType() == eTutoType.TRADE ||
                Singlton<TutoManager>.I.GetTutoType() == eTutoType.TRAIN ||
                Singlton<TutoManager>.I.GetTutoType() == eTutoType.RECRUIT)
            {
                Utility.ChangeHomeBtn(m_HomeBtn, true);
                GlobalData.GetLevelManager().m_GameSceneManager.ClearSceneStack();
                GlobalData.GetLevelManager().m_GameSceneManager.AddSceneStack(GameScene.SinglePlayMenuScene);
            }
            Singlton<TutoManager>.I.TutorialEnd();
        }
    }

    /// <summary>
    /// Hides every introduce page, then shows page 0. The other two _Init methods follow the same
    /// pattern, and each assumes its list has at least one entry.
    /// </summary>
    void IntroduceList_Init()
    {
        for (int i = 0; i < IntroduceList.Length; i++)
        {
            IntroduceList[i].SetActive(false);
        }

        IntroduceList[0].SetActive(true);
    }

    void SystemList_Init()
    {
        for (int i = 0; i < SystemList.Length; i++)
        {
            SystemList[i].SetActive(false);
        }

        SystemList[0].SetActive(true);
    }

    void ControllList_Init()
    {
        for (int i = 0; i < ControllList.Length; i++)
        {
            ControllList[i].SetActive(false);
        }

        ControllList[0].SetActive(true);
    }

    /// <summary>
    /// Fills every caption from BCommonStringTBL by numeric id. It uses the label caches from
    /// Awake, and it looks up extra children by name on specific pages, so the page hierarchy must
    /// contain them.
    /// </summary>
    public void SetString()
    {
        IntroduceLabel.text = BCommonStringTBL.GetStringG(1002015);
        SystemLabel.text = BCommonStringTBL.GetStringG(1002014);
        ControllLabel.text = BCommonStringTBL.GetStringG(1181139);
        TutorialLabel.text = BCommonStringTBL.GetStringG(1181140);
        LicenseLabel.text = BCommonStringTBL.GetStringG(1181220);

        //==================================================================
        SystemTitleList[0].text = BCommonStringTBL.GetStringG(1181194);
        SystemTitleList[1].text = BCommonStringTBL.GetStringG(1181196);
        SystemTitleList[2].text = BCommonStringTBL.GetStringG(7001419);
        SystemTitleList[3].text = BCommonStringTBL.GetStringG(1181192);
        SystemTitleList[4].text = BCommonStringTBL.GetStringG(7000781);
        SystemTitleList[5].text = BCommonStringTBL.GetStringG(1181202);
        SystemTitleList[6].text = BCommonStringTBL.GetStringG(1181204);
        SystemTitleList[7].text = BCommonStringTBL.GetStringG(1181206);

        // System page 1 has extra description labels Desc2 to Desc5, found by name at fill time
        // rather than cached.
        SystemList[1].transform.Find("Desc2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181197);
        SystemList[1].transform.Find("Desc3").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181198);
        SystemList[1].transform.Find("Desc4").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181199);
        SystemList[1].transform.Find("Desc5").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001417);

        // System page 2's descriptions are set here directly, so SystemDescList[2] is not written
        // below and is skipped in the flag loop that follows.
        SystemList[2].transform.Find("Desc").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001429);
        SystemList[2].transform.Find("Desc2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001415);

        SystemDescList[0].text = BCommonStringTBL.GetStringG(1181195);
        SystemDescList[1].text = BCommonStringTBL.GetStringG(1181200);
        SystemDescList[3].text = BCommonStringTBL.GetStringG(1181193);
        SystemDescList[4].text = BCommonStringTBL.GetStringG(7001416);
        SystemDescList[5].text = BCommonStringTBL.GetStringG(1181203);
        SystemDescList[6].text = BCommonStringTBL.GetStringG(1181205);
        SystemDescList[7].text = BCommonStringTBL.GetStringG(1181207);

        // Clears the bSetting flag on each cached system description's LabelHeightCaculate
        // component, except index 2. Every other Desc label therefore needs that component, or
        // GetComponent returns null and the assignment throws.
        for (int i = 0; i < SystemDescList.Length; i++)
        {
            if (i == 2)
                continue;
            SystemDescList[i].GetComponent<LabelHeightCaculate>().bSetting = false;
        }

        // Controll===========================================================
        ControllTitleList[0].text = BCommonStringTBL.GetStringG(1181208);
        ControllTitleList[1].text = BCommonStringTBL.GetStringG(1181210);
        ControllTitleList[2].text = BCommonStringTBL.GetStringG(1181212);
        ControllTitleList[3].text = BCommonStringTBL.GetStringG(1181214);
        ControllTitleList[4].text = BCommonStringTBL.GetStringG(1181216);
        ControllTitleList[5].text = BCommonStringTBL.GetStringG(1181218);

        ControllDescList[0].text = BCommonStringTBL.GetStringG(1181209);
        ControllDescList[1].text = BCommonStringTBL.GetStringG(1181211);
        ControllDescList[2].text = BCommonStringTBL.GetStringG(1181213);
        ControllDescList[3].text = BCommonStringTBL.GetStringG(1181215);
        ControllDescList[4].text = BCommonStringTBL.GetStringG(1181217);
        ControllDescList[5].text = BCommonStringTBL.GetStringG(1181219);
        //Introduce============================================================
        IntroduceTitleList[0].text = BCommonStringTBL.GetStringG(1181180);
        IntroduceTitleList[1].text = BCommonStringTBL.GetStringG(1181182);
        IntroduceTitleList[2].text = BCommonStringTBL.GetStringG(1181184);
        IntroduceTitleList[3].text = BCommonStringTBL.GetStringG(1181186);
        IntroduceTitleList[4].text = BCommonStringTBL.GetStringG(1181188);
        IntroduceTitleList[5].text = BCommonStringTBL.GetStringG(1181190);

        IntroduceDescList[0].text = BCommonStringTBL.GetStringG(1181181);
        IntroduceDescList[1].text = BCommonStringTBL.GetStringG(1181183);
        IntroduceDescList[2].text = BCommonStringTBL.GetStringG(1181185);
        IntroduceDescList[3].text = BCommonStringTBL.GetStringG(1181187);
        IntroduceDescList[4].text = BCommonStringTBL.GetStringG(1181189);
        IntroduceDescList[5].text = BCommonStringTBL.GetStringG(1181191);

        //Tuturial=============================================================
        m_TutoPanel.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1181140);
        m_TutoPanel.transform.Find("Explain").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001136);

        // Each tutorial button must contain Button/Label for its caption and Result/CompleteLabel
        // and Result/InCompleteLabel, which SetTutorial toggles later.
        m_TutoBtn[0].transform.Find("Button").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001130);
        m_TutoBtn[1].transform.Find("Button").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001131);
        m_TutoBtn[2].transform.Find("Button").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001132);
        m_TutoBtn[3].transform.Find("Button").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001133);
        m_TutoBtn[4].transform.Find("Button").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001134);
        m_TutoBtn[5].transform.Find("Button").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7001135);

        for (int i = 0; i < m_TutoBtn.Length; i++)
        {
            m_TutoBtn[i].transform.Find("Result").transform.Find("CompleteLabel").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1004027);
            m_TutoBtn[i].transform.Find("Result").transform.Find("InCompleteLabel").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000213);
        }
    }

    /// <summary>
    /// Activates only the group whose index equals the state's integer value and hides the others.
    /// Then it redraws the counter and arrows for the new tab, or the reward list for the tutorial
    /// tab.
    /// </summary>
    void SetState(OPTIONHELP_STATE _State)
    {
        eState = _State;

        for (int i = 0; i < StateGroup.Length; i++)
        {
            if (i == (int)_State)
            {
                // A section is reset to page 0 only when its group was hidden before. Pressing the
                // tab that is already shown keeps its current page. For example, going from SYSTEM
                // to a hidden CONTROLL group runs ControllList_Init, so SetCurPage then finds page
                // 0 and hides the previous arrow.
                if(StateGroup[i].activeSelf == false)
                {
                    switch (eState)
                    {
                        case OPTIONHELP_STATE.CONTROLL:
                            ControllList_Init();
                            break;
                        case OPTIONHELP_STATE.INTRODUCE:
                            IntroduceList_Init();
                            break;
                        case OPTIONHELP_STATE.SYSTEM:
                            SystemList_Init();
                            break;
                        case OPTIONHELP_STATE.TUTORIAL:
                            break;
                    }   
                }
                
                StateGroup[i].SetActive(true);
            }
            else
            {
                StateGroup[i].SetActive(false);
            }
        }

        switch (eState)
        {
            case OPTIONHELP_STATE.CONTROLL:
                SetCurPage(ControllList);
                break;
            case OPTIONHELP_STATE.INTRODUCE:
                SetCurPage(IntroduceList);
                break;
            case OPTIONHELP_STATE.SYSTEM:
                SetCurPage(SystemList);
                break;
            case OPTIONHELP_STATE.TUTORIAL:
                SetTutorial(eState);
                break;
        }
    }

    public void OnIntroduce()
    {
        SetState(OPTIONHELP_STATE.INTRODUCE);
    }

    public void OnSystem()
    {
        SetState(OPTIONHELP_STATE.SYSTEM);
    }

    public void OnControll()
    {
        SetState(OPTIONHELP_STATE.CONTROLL);
    }

    public void OnTutorial()
    {
        SetState(OPTIONHELP_STATE.TUTORIAL);
    }

    /// <summary>
    /// Opens the license page in the system browser through Application.OpenURL. It does not change
    /// the tab state.
    /// </summary>
    public void OnLicense()
    {
        Application.OpenURL("http://license.example/license/apache/");
    }

    /// <summary>
    /// Steps back one page in the current section. In the tutorial state no case matches, so
    /// nothing changes.
    /// </summary>
    public void OnPreview()
    {
        switch(eState)
        {
            case OPTIONHELP_STATE.CONTROLL:
                SetPreviewPage(ControllList);
                break;
            case OPTIONHELP_STATE.INTRODUCE:
                SetPreviewPage(IntroduceList);
                break;
            case OPTIONHELP_STATE.SYSTEM:
                SetPreviewPage(SystemList);
                break;
        }
    }

    public void OnNext()
    {
        switch (eState)
        {
            case OPTIONHELP_STATE.CONTROLL:
                SetNextPage(ControllList);
                break;
            case OPTIONHELP_STATE.INTRODUCE:
                SetNextPage(IntroduceList);
                break;
            case OPTIONHELP_STATE.SYSTEM:
                SetNextPage(SystemList);
                break;
        }
    }

    /// <summary>
    /// Finds the first active page and redraws the counter for it. If no page is active, NumLabel
    /// is left as is and the arrows are drawn as if page 0 were current.
    /// </summary>
    void SetCurPage(GameObject[] list)
    {
        int curpage = 0;
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].activeSelf)
            {
                SetNumString(i, list.Length);
                curpage = i;
                break;
            }
        }
        SetArrow(curpage, list.Length);
    }

    /// <summary>
    /// Moves the active page forward by one. When the active page is already the last one, the
    /// condition fails, the loop finishes without moving anything, and curpage stays 0.
    /// </summary>
    void SetNextPage(GameObject[] list)
    {
        int curpage = 0;
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].activeSelf)
            {
                if (i + 1 != list.Length)
                {
                    list[i].SetActive(false);
                    list[i + 1].SetActive(true);
                    SetNumString(i + 1, list.Length);
                    curpage = i + 1;
                    break;
                }
            }
        }
        SetArrow(curpage, list.Length);
    }

    /// <summary>
    /// Mirror of SetNextPage. When page 0 is active, nothing moves.
    /// </summary>
    void SetPreviewPage(GameObject[] list)
    {
        int curpage = 0;
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i].activeSelf)
            {
                if (i != 0)
                {
                    list[i].SetActive(false);
                    list[i - 1].SetActive(true);
                    SetNumString(i - 1, list.Length);
                    curpage = i - 1;
                    break;
                }
            }
        }
        SetArrow(curpage, list.Length);
    }

    /// <summary>
    /// Builds an NGUI colour-tagged list of page numbers in which a colour tag lasts until the next
    /// one. The current page gets the highlight colour, and white is restored on the page after it
    /// and on page 1. For example, maxcount 6 and currentcount 2 give "[ffffff]1 2 [ffab00]3
    /// [ffffff]4 5 6 ". Every number is followed by a space, including the last.
    /// </summary>
    void SetNumString(int currentcount, int maxcount)
    {
        string text = string.Empty;

        for (int i = 0; i < maxcount; i++)
        {
            if (i == currentcount)
            {
                text += string.Format("[ffab00]{0} ", (i + 1).ToString());
            }
            else if (i-1 == currentcount)
            {
                text += string.Format("[ffffff]{0} ", (i + 1).ToString());
            }
            else if(i == 0)
            {
                text += string.Format("[ffffff]{0} ", (i + 1).ToString());
            }
            else
                text += string.Format("{0} ", (i + 1).ToString());
        }
        NumLabel.text = text;
    }

    /// <summary>
    /// Hides the previous arrow on the first page and the next arrow on the last page, and shows
    /// both in between. For example, page 5 of 6 hides next. When nNowPage is 0, the first branch
    /// wins even for a single-page list.
    /// </summary>
    void SetArrow(int nNowPage, int nMaxPage)
    {
        if(nNowPage == 0)
        {
            m_PreviewBtn.SetActive(false);
            m_NextBtn.SetActive(true);
        }
        else if(nNowPage == nMaxPage - 1)
        {
            m_PreviewBtn.SetActive(true);
            m_NextBtn.SetActive(false);
        }
        else
        {
            m_PreviewBtn.SetActive(true);
            m_NextBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Refreshes every tutorial row from TutoManager. The loop runs over m_Reward.Length, so
    /// m_TutoBtn and m_TutoRward need at least that many entries.
    /// </summary>
    void SetTutorial(OPTIONHELP_STATE nState)
    {
        BTutorialReward _Info = null;
        ItemInfo _ItemInfo = null;
        for (int i = 0; i < Singlton<TutoManager>.I.m_Reward.Length; i++)
        {
            // m_Reward[i] marks tutorial i as completed. It picks the on or non sprite and shows
            // either the complete or the incomplete label.
            if (Singlton<TutoManager>.I.m_Reward[i])
            {
                m_TutoBtn[i].transform.Find("Button").transform.Find("Background").GetComponent<UISprite>().spriteName = "tutorial_01_on";
                m_TutoBtn[i].transform.Find("Result").transform.Find("CompleteLabel").gameObject.SetActive(true);
                m_TutoBtn[i].transform.Find("Result").transform.Find("InCompleteLabel").gameObject.SetActive(false);
            }
            else
            {
                m_TutoBtn[i].transform.Find("Button").transform.Find("Background").GetComponent<UISprite>().spriteName = "tutorial_01_non";
                m_TutoBtn[i].transform.Find("Result").transform.Find("CompleteLabel").gameObject.SetActive(false);
                m_TutoBtn[i].transform.Find("Result").transform.Find("InCompleteLabel").gameObject.SetActive(true);
            }

            // Fills the progress bar by count, not by which tutorials are done. For example,
            // m_RewardCount 3 activates bars 0, 1 and 2 and leaves 3 to 5 inert.
            if(Singlton<TutoManager>.I.m_RewardCount > i)
            {
                m_TutoRward[i].transform.Find("ActiveBar").gameObject.SetActive(true);
                m_TutoRward[i].transform.Find("InertBar").gameObject.SetActive(false);
            }
            else
            {
                m_TutoRward[i].transform.Find("ActiveBar").gameObject.SetActive(false);
                m_TutoRward[i].transform.Find("InertBar").gameObject.SetActive(true);
            }

            // Reward row i comes from the reward table entry at index i and its item. The icon is
            // set first, then the caption is chosen by the item's UID.
            _Info = BTutorialTBL.GetBTutorialReward(i);
            _ItemInfo = BItemTBL.GetItem(_Info.m_ItemID);
            m_TutoRward[i].transform.Find("Item").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(_ItemInfo);
            // Two UIDs show only the count with a unit string. Any other item shows its name, " X
            // ", the count and a suffix string. The "N0" format adds group separators and no
            // decimals, e.g. 1500 becomes 1,500 in an invariant-like culture.
            if (_ItemInfo.UID == 7000001)
            {
                m_TutoRward[i].transform.Find("Item").transform.Find("Label").GetComponent<UILabel>().text = _Info.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220744);
            }
            else if (_ItemInfo.UID == 7000002)
            {
                m_TutoRward[i].transform.Find("Item").transform.Find("Label").GetComponent<UILabel>().text = _Info.m_Count.ToString("N0") + " " + BCommonStringTBL.GetStringG(220745);
            }
            else
            {
                m_TutoRward[i].transform.Find("Item").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(_ItemInfo.ItemNameIndex) + " X " + _Info.m_Count.ToString("N0") + BCommonStringTBL.GetStringG(220746);
            }
        }

        m_TutoCheckBox.SetActive(false);
    }

    /// <summary>
    /// Every tutorial click handler follows this pattern. It clears TutoIn and records the
    /// selection. A completed tutorial (m_Reward[0] here) gets a replay popup whose OK calls
    /// OnTutorialAgain. An uncompleted one gets a confirm popup unless m_TutoConfirm is already
    /// set, in which case it starts directly with m_Again false.
    /// </summary>
    public void OnClick_TutorialAttakBtn()
    {
        Singlton<TutoManager>.I.SetTutoIn(false);
        m_SelectType = eTutoType.ATTACK;
        if(Singlton<TutoManager>.I.m_Reward[0] == false)
        {
            if(m_TutoConfirm == false)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, new UIEventListener.VoidDelegate(OnTutorialConfirm_Ok), new UIEventListener.VoidDelegate(OnTutorialConfirm_Close), null, null, null, false, false, string.Empty));
            }
            else
            {
                Singlton<TutoManager>.I.m_Again = false;

                Tutorial_Attak();
            }
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, new UIEventListener.VoidDelegate(OnTutorialAgain), null, null, null, null, false, false, string.Empty));
        }
    }

    /// <summary>
    /// TutoManager is configured before the scene change: type, active, scenario index -1, team
    /// side, auto tracking, then InitEntry. The load-scene name must be set before the loading
    /// scene is pushed so that the loader knows where to go.
    /// </summary>
    public void Tutorial_Attak()
    {
        Singlton<TutoManager>.I.SetTutoType(eTutoType.ATTACK);
        Singlton<TutoManager>.I.SetActive(true);
        Singlton<TutoManager>.I.SetSenarioIdx(-1);
        Singlton<TutoManager>.I.SetTeam(false);
        Singlton<TutoManager>.I.SetAutoTracking(true);
        Singlton<TutoManager>.I.InitEntry();
        GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_TUTORIAL;
        GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
        GlobalData.GetLevelManager().PushScene(GameScene.LoadingScene, false);
    }

    public void OnClick_TutorialDefenceBtn()
    {
        Singlton<TutoManager>.I.SetTutoIn(false);
        m_SelectType = eTutoType.DEFENCE;
        if (Singlton<TutoManager>.I.m_Reward[1] == false)
        {
            if (m_TutoConfirm == false)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, new UIEventListener.VoidDelegate(OnTutorialConfirm_Ok), new UIEventListener.VoidDelegate(OnTutorialConfirm_Close), null, null, null, false, false, string.Empty));
            }
            else
            {
                Singlton<TutoManager>.I.m_Again = false;

                Tutorial_Defence();
            }
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, new UIEventListener.VoidDelegate(OnTutorialAgain), null, null, null, null, false, false, string.Empty));
        }
    }

    /// <summary>
    /// Same as the attack setup, but with team true and the tutorial's pitch preset to a bad
    /// release with a pitch count of 0, before InitEntry.
    /// </summary>
    public void Tutorial_Defence()
    {
        Singlton<TutoManager>.I.SetTutoType(eTutoType.DEFENCE);
        Singlton<TutoManager>.I.SetActive(true);
        Singlton<TutoManager>.I.SetSenarioIdx(-1);
        Singlton<TutoManager>.I.SetTeam(true);
        Singlton<TutoManager>.I.SetAutoTracking(true);
        Singlton<TutoManager>.I.SetPitch(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD);
        Singlton<TutoManager>.I.SetPitchCount(0);
        Singlton<TutoManager>.I.InitEntry();
        GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_TUTORIAL;
        GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
        GlobalData.GetLevelManager().PushScene(GameScene.LoadingScene, false);
    }

    public void OnClick_TutorialLineUpBtn()
    {
        Singlton<TutoManager>.I.SetTutoIn(false);
        m_SelectType = eTutoType.ENTRY;
        if (Singlton<TutoManager>.I.m_Reward[2] == false)
        {
            if (m_TutoConfirm == false)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, new UIEventListener.VoidDelegate(OnTutorialConfirm_Ok), new UIEventListener.VoidDelegate(OnTutorialConfirm_Close), null, null, null, false, false, string.Empty));
            }
            else
            {
                Singlton<TutoManager>.I.m_Again = false;

                Tutorial_LineUp();
            }
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, new UIEventListener.VoidDelegate(OnTutorialAgain), null, null, null, null, false, false, string.Empty));
        }
    }

    /// <summary>
    /// Unlike the match tutorials, this one does not switch the game mode. It sets the
    /// team-management jump page to the roster before pushing that scene. Trade and train below do
    /// the same with their own pages.
    /// </summary>
    public void Tutorial_LineUp()
    {
        Singlton<TutoManager>.I.SetTutoType(eTutoType.ENTRY);
        Singlton<TutoManager>.I.SetActive(true);
        Singlton<TutoManager>.I.SetSenarioIdx(-1);
        Singlton<TutoManager>.I.InitEntry();
        GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_ROSTER;
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
    }

    public void OnClick_TutorialTradeBtn()
    {
        Singlton<TutoManager>.I.SetTutoIn(false);
        m_SelectType = eTutoType.TRADE;
        if (Singlton<TutoManager>.I.m_Reward[3] == false)
        {
            if (m_TutoConfirm == false)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, new UIEventListener.VoidDelegate(OnTutorialConfirm_Ok), new UIEventListener.VoidDelegate(OnTutorialConfirm_Close), null, null, null, false, false, string.Empty));
            }
            else
            {
                Singlton<TutoManager>.I.m_Again = false;

                Tutorial_Trade();
            }
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, new UIEventListener.VoidDelegate(OnTutorialAgain), null, null, null, null, false, false, string.Empty));
        }
    }

    public void Tutorial_Trade()
    {
        Singlton<TutoManager>.I.SetTutoType(eTutoType.TRADE);
        Singlton<TutoManager>.I.SetActive(true);
        Singlton<TutoManager>.I.SetSenarioIdx(-1);
        Singlton<TutoManager>.I.InitEntry();
        GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRADE;
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
    }

    public void OnClick_TutorialTrainBtn()
    {
        Singlton<TutoManager>.I.SetTutoIn(false);
        m_SelectType = eTutoType.TRAIN;
        if (Singlton<TutoManager>.I.m_Reward[4] == false)
        {
            if (m_TutoConfirm == false)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, new UIEventListener.VoidDelegate(OnTutorialConfirm_Ok), new UIEventListener.VoidDelegate(OnTutorialConfirm_Close), null, null, null, false, false, string.Empty));
            }
            else
            {
                Singlton<TutoManager>.I.m_Again = false;

                Tutorial_Train();
            }
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, new UIEventListener.VoidDelegate(OnTutorialAgain), null, null, null, null, false, false, string.Empty));
        }
    }

    public void Tutorial_Train()
    {
        Singlton<TutoManager>.I.SetTutoType(eTutoType.TRAIN);
        Singlton<TutoManager>.I.SetActive(true);
        Singlton<TutoManager>.I.SetSenarioIdx(-1);
        Singlton<TutoManager>.I.InitEntry();
        GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRAINING;
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
    }

    public void OnClick_TutorialRecruitBtn()
    {
        Singlton<TutoManager>.I.SetTutoIn(false);
        m_SelectType = eTutoType.RECRUIT;
        if (Singlton<TutoManager>.I.m_Reward[5] == false)
        {
            if (m_TutoConfirm == false)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, new UIEventListener.VoidDelegate(OnTutorialConfirm_Ok), new UIEventListener.VoidDelegate(OnTutorialConfirm_Close), null, null, null, false, false, string.Empty));
            }
            else
            {
                Singlton<TutoManager>.I.m_Again = false;

                Tutorial_Recruit();
            }
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, new UIEventListener.VoidDelegate(OnTutorialAgain), null, null, null, null, false, false, string.Empty));
        }
    }

    /// <summary>
    /// Recruit pushes the single-play menu scene directly and sets no jump page.
    /// </summary>
    public void Tutorial_Recruit()
    {
        Singlton<TutoManager>.I.SetTutoType(eTutoType.RECRUIT);
        Singlton<TutoManager>.I.SetActive(true);
        Singlton<TutoManager>.I.SetSenarioIdx(-1);
        Singlton<TutoManager>.I.InitEntry();
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
    }

    /// <summary>
    /// Hides the tutorial panel and returns to the introduce tab by setting that toggle on and
    /// switching state. The state switch resets the introduce pages to page 0 if its group was
    /// hidden.
    /// </summary>
    public void OnClick_TutorialCloseBtn()
    {
        m_TutoPanel.SetActive(false);

        StateToggle[(int)OPTIONHELP_STATE.INTRODUCE].value = true;
        OnIntroduce();
    }

    /// <summary>
    /// OK callback of the replay popup. It marks the run as a repeat through m_Again, then starts
    /// the tutorial recorded in m_SelectType. With NONE, no case matches and nothing starts.
    /// </summary>
    public void OnTutorialAgain(GameObject go)
    {
        Singlton<TutoManager>.I.m_Again = true;

        switch (m_SelectType)
        {
            case eTutoType.ATTACK:
                Tutorial_Attak();
                break;
            case eTutoType.DEFENCE:
                Tutorial_Defence();
                break;
            case eTutoType.ENTRY:
                Tutorial_LineUp();
                break;
            case eTutoType.TRADE:
                Tutorial_Trade();
                break;
            case eTutoType.TRAIN:
                Tutorial_Train();
                break;
            case eTutoType.RECRUIT:
                Tutorial_Recruit();
                break;
        }
    }

    /// <summary>
    /// OK callback of the confirm popup. It sets m_TutoConfirm first, so re-entering the matching
    /// click handler takes the direct-start branch instead of opening the popup again.
    /// </summary>
    public void OnTutorialConfirm_Ok(GameObject go)
    {
        m_TutoConfirm = true;

        switch (m_SelectType)
        {
            case eTutoType.ATTACK:
                OnClick_TutorialAttakBtn();
                break;
            case eTutoType.DEFENCE:
                OnClick_TutorialDefenceBtn();
                break;
            case eTutoType.ENTRY:
                OnClick_TutorialLineUpBtn();
                break;
            case eTutoType.TRADE:
                OnClick_TutorialTradeBtn();
                break;
            case eTutoType.TRAIN:
                OnClick_TutorialTrainBtn();
                break;
            case eTutoType.RECRUIT:
                OnClick_TutorialRecruitBtn();
                break;
        }
    }

    public void OnTutorialConfirm_Close(GameObject go)
    {
        m_TutoConfirm = false;
    }

    /// <summary>
    /// Stores the button that Init passes to Utility.ChangeHomeBtn. Call it before Init.
    /// </summary>
    public void SetHomeBtn(GameObject nHomeBtn)
    {
        m_HomeBtn = nHomeBtn;
    }
}
