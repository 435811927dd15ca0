/*
 * Runs a card-combining screen where the user picks three to five player or coach cards from an
 * inventory panel and sends them to the server through the scene manager. m_EffectType chooses
 * player or coach mode; the three top toggles switch it, and nearly every method branches on it.
 * Awake builds five slot displays for each card type and the popups. Initialize must run before
 * OnEnter, because OnEnter and the toggle handlers rely on the parent's inventory panel and
 * callbacks. Each inventory click updates the selection lists, then CheckMixCardPosition redraws
 * the slots and CheckMixInfo recomputes the cost, labels and eState. The trade button leads
 * through cash and gold checks and a confirmation popup to OkPlayerTrade or OkCoachTrade.
 */
using System;

using System.Collections.Generic;
using UnityEngine;

public class TeamManagement_MixUI : MonoBehaviour
{
	public GameObject MixSelectGroup;
	public GameObject SuggestGroup;
	public UIButton m_TradeBtn;
	public UILabel TradeInfoLabel;
	private UILabel SuggestValue;
	/// <summary>
	/// Gold cost that CheckMixInfo gets from the mix table for the selected player cards;
	/// OnTradeBtn and OkPlayerTrade add the option popup's point cost to it.
	/// </summary>
	int CurMixmoney;
	/// <summary>
	/// Mode switch set by the top toggle handlers; every branch treats any value other than PLAYER
	/// as coach mode.
	/// </summary>
	EFFECT_TYPE m_EffectType;
	public UILabel TradeInfo2;

	/// <summary>
	/// Filled as an out value by GetTradeDetermine in CheckMixInfo and handed to the option popup;
	/// CanCelMixCard resets it to NORMAL.
	/// </summary>
	private PLAYER_TRADE_TYPE m_PlayerTradeType;

	public GameObject TryButton;
	public GameObject EventTag;

	public GameObject EventGroup1;
	public GameObject EventGroup2;

	public GameObject ExpectedGroup;
	public GameObject DetermineGroup;
	private UILabel DetermineValue;
	private UILabel ExpectedValue;

	public GameObject DetermineInfoPopup;

	/// <summary>
	/// SetMatCard adds a card only while this is null; when it is set, removal redraws with
	/// CheckMixCardPosition(true).
	/// </summary>
	private PlayerCard m_CurMixPlayerCard;
	GameObject m_CurMixCardGroup;
	/// <summary>
	/// Five slot anchors, found by the scene names MixSelectCard1 to MixSelectCard5; each slot
	/// holds one player display and one coach display.
	/// </summary>
	private GameObject[] m_MixCardGroup = new GameObject[5];
	public List<PlayerCard> m_MixPlayerCardList = new List<PlayerCard>();
	PlayerCardDisplay m_CurMixPlayerCardDisplay;
	public List<PlayerCardDisplay> m_MixPlayerCardListDisplay = new List<PlayerCardDisplay>();

	TeamManagementSceneUI m_Parent;
	[HideInInspector] public TM_MixOptionPopUp m_OptionPopUp;
	[HideInInspector] public TeamMgr_InvenPanel m_PlayerInvenPanel;

	/// <summary>
	/// Backing field for eState; assign through the property so the UI side effects run.
	/// </summary>
	TEAMMGR_MIXUI m_eState;

	public ClickDelegate OnclickPitcher;
	public ClickDelegate OnclickBatter;

	InvenData m_CurMixCoachCard;
	CoachCardDisplay m_CurMixCoachCardDisplay;

	public List<InvenData> m_MixCoachCardList = new List<InvenData>();

	public List<CoachCardDisplay> m_MixCoachCardListDisplay = new List<CoachCardDisplay>();

	public GameObject CoachGroup;

	public UILabel HaveCoachCount;

	public CoachInven m_CoachInvenPanel;
	public GameObject SortGorup;
	public UIButton PositionButton;
	public GameObject PositionGroup;
	private COACHPOSITON sortCondition;
	[HideInInspector] public CoachMixOptionPopup CoachOptionPopup;

	/// <summary>
	/// Locked card waiting for the user to confirm in the popup; OnClickPlayerInven sets it, and
	/// LockOk and ReceiveLock read it.
	/// </summary>
	PlayerCard m_CurLockCard;

	/// <summary>
	/// Index 0 is pitcher, 1 is batter and 2 is coach; CheckRefreshInven reads only index 0 to
	/// choose between the pitcher and batter inventory.
	/// </summary>
	public UIToggle[] TopToggle = new UIToggle[3];

	public void Awake()
	{
		GameObject PittingCoach = PositionGroup.transform.FindChild("PittingCoachButton").gameObject;
		GameObject BattingCoach = PositionGroup.transform.FindChild("BattingCoachButton").gameObject;
		GameObject TopCoach = PositionGroup.transform.FindChild("TopCoachButton").gameObject;
		GameObject AllCoach = PositionGroup.transform.FindChild("AllCoachButton").gameObject;

		// Each sort button gets an index, a string id and a further value; all four report to
		// NoneActiveButton, which compares the type it receives with sortCondition.
		PittingCoach.GetComponent<CardInvenSortButton>().Initialize(0, 7000903, 2);
		BattingCoach.GetComponent<CardInvenSortButton>().Initialize(1, 7000902, 1);
		TopCoach.GetComponent<CardInvenSortButton>().Initialize(2, 7001559, 3);
		AllCoach.GetComponent<CardInvenSortButton>().Initialize(3, 7000918, 0);

		PittingCoach.GetComponent<CardInvenSortButton>().onClick = NoneActiveButton;
		BattingCoach.GetComponent<CardInvenSortButton>().onClick = NoneActiveButton;
		TopCoach.GetComponent<CardInvenSortButton>().onClick = NoneActiveButton;
		AllCoach.GetComponent<CardInvenSortButton>().onClick = NoneActiveButton;

		PositionGroup.SetActive(false);

		SuggestValue = SuggestGroup.transform.FindChild("SuggestValue").GetComponent<UILabel>();
		ExpectedValue = ExpectedGroup.transform.FindChild("ExpectedValue").GetComponent<UILabel>();
		DetermineValue = DetermineGroup.transform.FindChild("DetermineValue").GetComponent<UILabel>();

		// Large card displays for the single current card, in player and coach versions, both
		// parented under MixCurCard.
		GameObject TempPlayerCard = (GameObject)Instantiate (Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"));
		m_CurMixPlayerCardDisplay = TempPlayerCard.GetComponent<PlayerCardDisplay>();

		GameObject TempCoachCard = (GameObject)Instantiate (Resources.Load("UI/MLB/TeamManagement/CoachCard_L"));
		m_CurMixCoachCardDisplay = TempCoachCard.GetComponent<CoachCardDisplay>();

		m_OptionPopUp = ICreate.Create<TM_MixOptionPopUp>(gameObject, "UI/TeamManagement/MixOptionPopUp");
		CoachOptionPopup = ICreate.Create<CoachMixOptionPopup>(gameObject, "UI/TeamManagement/CoachMixOptionPopup");

		// Both display lists end with exactly five entries; CheckMixCardPosition indexes the coach
		// list with the player list's count, so they must stay the same length.
		for (int i = 0; i < m_MixCardGroup.Length; i++)
		{
			m_MixCardGroup[i] = GameObject.Find("MixSelectCard"+(i+1));

			GameObject TempMixPlayerCard = (GameObject)Instantiate (Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"));
			PlayerCardDisplay TempMixPlayerCardDisplay = TempMixPlayerCard.GetComponent<PlayerCardDisplay>();
			m_MixPlayerCardListDisplay.Add(TempMixPlayerCardDisplay);
			// Each slot's player and coach displays share its position; CheckMixCardPosition later
			// shows only the one matching the mode.
			m_MixPlayerCardListDisplay[i].m_RootObj.transform.position = m_MixCardGroup[i].transform.position;
			m_MixPlayerCardListDisplay[i].m_RootObj.transform.parent = m_MixCardGroup[i].transform;
			m_MixPlayerCardListDisplay[i].m_RootObj.transform.localScale = Vector3.one;

			m_MixPlayerCardListDisplay[i].SetActive(true);

			GameObject TempMixCoachCard = (GameObject)Instantiate (Resources.Load("UI/MLB/TeamManagement/CoachCard_L"));
			CoachCardDisplay TempMixCoachCardDisplay = TempMixCoachCard.GetComponent<CoachCardDisplay>();
			m_MixCoachCardListDisplay.Add(TempMixCoachCardDisplay);
			m_MixCoachCardListDisplay[i].m_RootObj.transform.position = m_MixCardGroup[i].transform.position;
			m_MixCoachCardListDisplay[i].m_RootObj.transform.parent = m_MixCardGroup[i].transform;
			m_MixCoachCardListDisplay[i].m_RootObj.transform.localScale = Vector3.one;
			m_MixCoachCardListDisplay[i].SetActive(true);
		}

		m_CurMixCardGroup = GameObject.Find("MixCurCard");
		m_CurMixPlayerCardDisplay.m_RootObj.transform.position = m_CurMixCardGroup.transform.position;
		m_CurMixPlayerCardDisplay.m_RootObj.transform.parent = m_CurMixCardGroup.transform;
		m_CurMixPlayerCardDisplay.m_RootObj.transform.localScale = Vector3.one;
		m_CurMixPlayerCardDisplay.SetActive(true);

		m_CurMixCoachCardDisplay.m_RootObj.transform.position = m_CurMixCardGroup.transform.position;
		m_CurMixCoachCardDisplay.m_RootObj.transform.parent = m_CurMixCardGroup.transform;
		m_CurMixCoachCardDisplay.m_RootObj.transform.localScale = Vector3.one;
		m_CurMixCoachCardDisplay.SetActive(true);

		// The current-card group starts hidden, and SetMatCard and OnClickCoachInven hide it again
		// after each add.
		m_CurMixCardGroup.SetActive(false);

		SuggestGroup.SetActive(false);

		ExpectedGroup.SetActive(false);

		m_TradeBtn.isEnabled = false;

		DetermineInfoPopup.SetActive(false);

		// Starts the coach option popup in its cancelled state.
		CoachOptionPopup.OnclickCancle();
    }

    /// <summary>
    /// Stores the parent, borrows its player inventory panel and pitcher and batter callbacks, and
    /// connects the three top toggles.
    /// </summary>
    public void Initialize(TeamManagementSceneUI parent)
	{
		m_Parent = parent;
		m_PlayerInvenPanel = m_Parent.m_InvenPanel;

		OnclickPitcher = m_Parent.OnPitcherBtn;
		OnclickBatter = m_Parent.OnBatterBtn;

		TopToggle[0].GetComponent<UIButton>().ClickDelegate = OnclickPitcherButton;
		TopToggle[1].GetComponent<UIButton>().ClickDelegate = OnclickBatterButton;
		TopToggle[2].GetComponent<UIButton>().ClickDelegate = OnclickCoachButton;
	}

    /// <summary>
    /// Clears the selection and the popup data, purges cloned textures and hides the screen.
    /// </summary>
    public void OnExit()
    {
        CanCelMixCard();

        cleanCloneMemory();
        this.gameObject.SetActive(false);
    }

    //생성되어서 남아있는 이미지들에 대한 캐시, 메모리 정리주는 방법
    void cleanCloneMemory()
    {
        //Texture2D --> Sprite, Texutre각각이 원본 Texture2D에 대한 Clone본이라서 서로다름.
        Texture2D[] texs = Resources.FindObjectsOfTypeAll(typeof(Texture2D)) as Texture2D[];
        // Non-null textures are first copied into a list, and only those whose name contains
        // "(Clone)" are destroyed, with asset destruction allowed.
        if( texs != null )
        {
            List<Texture2D> listPackages = new List<Texture2D>();

            foreach( Texture2D tex in texs )
            {
                if( tex != null )
                {
                    listPackages.Add( tex );
                }
            }

            for( int i = 0; i < listPackages.Count; ++i )
            {
                if( listPackages[ i ] == null )
                {
                    continue;
                }

                if( listPackages[ i ].name.Contains("(Clone)") )
                {
                    DestroyImmediate( listPackages[ i ], true );
                    Resources.UnloadAsset( listPackages[ i ] );
                }
            }
        }
        Resources.UnloadUnusedAssets();

        //강제 GC 실행
        GC.Collect();
    }

    /// <summary>
    /// Outside the tutorial, a non-zero first entry in the stored player or coach trade data makes
    /// the parent show the trade select popup for that type; both checks can fire in one call.
    /// </summary>
    void CehckTrade()
    {
        //Check Trade end Condition
        if (Singlton<TutoManager>.I.GetActive())
        {
        }
        else
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_TradePlayer[0] != 0)
            {
                m_Parent.ShowTradeSelectPopup(EFFECT_TYPE.PLAYER);
            }

            if (GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.m_TradePlayer[0] != 0)
            {
                m_Parent.ShowTradeSelectPopup(EFFECT_TYPE.COACH);
            }
        }
    }

    /// <summary>
    /// Order matters: eState is set to MAIN to leave any sub scene, the pitcher handler resets the
    /// mode when the coach view was left open, and toggle 0 is set true before CheckRefreshInven
    /// reads it to load the pitcher inventory.
    /// </summary>
    public void OnEnter()
    {
        CehckTrade();
        this.gameObject.SetActive(true);
        eState = TEAMMGR_MIXUI.MAIN;
        OnclickPitcherButton();
        m_TradeBtn.isEnabled = false;

        for (int i=0; i<TopToggle.Length; i++)
        {
            TopToggle[i].Refresh();
        }

        TopToggle[0].value = true;

        TopToggle[0].GetComponent<UIButton>().ClickDelegate = OnclickPitcherButton;
        TopToggle[1].GetComponent<UIButton>().ClickDelegate = OnclickBatterButton;
        TopToggle[2].GetComponent<UIButton>().ClickDelegate = OnclickCoachButton;

        // Inventory clicks are registered on each entry so they route to this screen's handlers.
        m_PlayerInvenPanel.InvenClickDelegate(OnClickPlayerInven);
        m_CoachInvenPanel.InvenClickDelegate(OnClickCoachInven);

        CheckRefreshInven();
        CheckMixInfo();

        CoachGroup.SetActive(false);

        Resources.UnloadUnusedAssets();
        GC.Collect();

        Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
        checkingEvnetUI();
    }

    //서버로 부터 받고 씬 전환
	public void MixResult()
    {
		ExitSubScene();
		(GlobalData.GetGameManager() as TeamManagementSceneManager).m_SceneUI.OnExitSubScene();
    }

	/// <summary>
	/// The setter runs its side effects on every assignment, even when the value does not change,
	/// and CheckMixInfo assigns it on each redraw.
	/// </summary>
	public TEAMMGR_MIXUI eState
	{
		get
		{
			return m_eState;
		}
		set
		{
			m_eState = value;
			// MIX shows the selection group, enables the trade button component, enters the TRADE
			// sub scene and sets the bottom text; any other value hides the suggest and expected
			// groups, disables the button, resets both option popups and leaves the sub scene.
			if (m_eState == TEAMMGR_MIXUI.MIX)
			{
				MixSelectGroup.SetActive(true);

				m_TradeBtn.enabled = true;

				(GlobalData.GetGameManager() as TeamManagementSceneManager).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.TRADE);

				(GlobalData.GetGameManager() as TeamManagementSceneManager).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1403013));
			}
			else
			{
				MixSelectGroup.SetActive(true);
				SuggestGroup.SetActive(false);

				ExpectedGroup.SetActive(false);

				m_TradeBtn.isEnabled = false;

				m_OptionPopUp.InitData();
				CoachOptionPopup.InitData();

				(GlobalData.GetGameManager() as TeamManagementSceneManager).m_SceneUI.OnExitSubScene();
			}
		}
	}

	/// <summary>
	/// Returns to MAIN, drops both selection lists and reloads the inventory for the current mode.
	/// </summary>
	public void ExitSubScene()
	{
		eState = TEAMMGR_MIXUI.MAIN;
		CanCelMixCard();

		CheckRefreshInven();
	}

	void CacelCurMixCard()
	{
		m_CurMixPlayerCard = null;
		m_CurMixCoachCard = null;
	}

	/// <summary>
	/// Empties both lists and hides all ten slot displays, but leaves the inventory panels' select
	/// marks alone; callers such as ExitSubScene follow with CheckRefreshInven.
	/// </summary>
	void CanCelMixCard()
    {
		CacelCurMixCard();

		m_OptionPopUp.InitData();
		CoachOptionPopup.InitData();

		m_MixPlayerCardList.Clear();
		m_MixCoachCardList.Clear();

		m_TradeBtn.isEnabled = false;

		for (int i = 0; i < m_MixPlayerCardListDisplay.Count; i++)
			m_MixPlayerCardListDisplay[i].SetActive(false);
		
		for (int i = 0; i < m_MixCoachCardListDisplay.Count; i++)
			m_MixCoachCardListDisplay[i].SetActive(false);		

		m_PlayerTradeType = PLAYER_TRADE_TYPE.NORMAL;
    }

	/// <summary>
	/// After an inventory reload, marks each card still in the active list as selected again; a
	/// player card is skipped when FindInvenCard returns -1, meaning the panel no longer shows it.
	/// </summary>
	void CheckMixCard()
	{
		if (m_EffectType == EFFECT_TYPE.PLAYER)
		{
			for (int i = 0; i < m_MixPlayerCardList.Count; i++)
			{
				int nI = m_PlayerInvenPanel.FindInvenCard(m_MixPlayerCardList[i]);

				if (nI != -1)
				{
					m_PlayerInvenPanel.SetState(m_MixPlayerCardList[i], INVENCARDSTATE.SELECT, false);
				}
			}
		}
		else 
		{
			for (int i = 0; i < m_MixCoachCardList.Count; i++)
			{	
				m_CoachInvenPanel.SetState(m_MixCoachCardList[i], INVENCARDSTATE.SELECT);

			}
		}

	}

	/// <summary>
	/// Player mode loads the pitcher or batter inventory according to TopToggle[0]. Coach mode
	/// shows the count against a fixed maximum of 40, for example 12 coaches gives " ( 12  / 40 )",
	/// and resets the position sort to NONE.
	/// </summary>
	public void CheckRefreshInven()
	{

		if (m_EffectType == EFFECT_TYPE.PLAYER)
		{
			m_PlayerInvenPanel.SetType(INVEN_PANEL.TYPE_WITHOUTLINEUP, INVENPANEL_POSITION_TYPE.TYPE_LEFT);

			if (TopToggle[0].value == true)
			{
				m_PlayerInvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE, true, PLAYERCARD_KIND.NONE, INVEN_SORT_POSITION.DEFAULT, false);
			}
			else
			{
				m_PlayerInvenPanel.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE, true, PLAYERCARD_KIND.NONE, INVEN_SORT_POSITION.DEFAULT, false);
			}
		}
		else 
		{
			int currentCoachCount = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();
			int maxCoachCount = 40;
			HaveCoachCount.text = " ( "+currentCoachCount+"  / "+maxCoachCount+" )";

			PositionButton.Text = getSortString(COACHPOSITON.NONE);
			sortCondition = COACHPOSITON.NONE;
			m_CoachInvenPanel.RefreshInven(COACHPOSITON.NONE);
		}

		// The current card is dropped, the surviving selection is marked again and the slots and
		// info are redrawn.
		CacelCurMixCard();
		CheckMixCard();
		CheckMixCardPosition();
	}

	/// <summary>
	/// Fills slots in reverse order. With n = 1 and three cards, card 0 goes to slot 2, card 1 to
	/// slot 1 and card 2 to slot 0; passing true sets n to 0, which moves each card up one slot.
	/// </summary>
	public void CheckMixCardPosition(bool bCurrentCard = false)
	{
		// Both display lists are hidden first, so only the mode's cards show afterwards.
		for (int i = 0; i < m_MixPlayerCardListDisplay.Count; i++)
		{
			m_MixPlayerCardListDisplay[i].SetActive(false);
			m_MixCoachCardListDisplay[i].SetActive(false);
		}

		if (m_EffectType == EFFECT_TYPE.PLAYER)
		{
			int n = 1;

			if (bCurrentCard == true)
				n = 0;

			for (int i = 0; i < m_MixPlayerCardList.Count; i++)
			{
				m_MixPlayerCardListDisplay[m_MixPlayerCardList.Count - i - n].SetActive(true);
				m_MixPlayerCardListDisplay[m_MixPlayerCardList.Count - i - n].DisplayPlayerCard(m_MixPlayerCardList[i], PLAYERCARD_L_BACKTYPE.POSITION);
			}
		}
		else
		{
			int n = 1;

			if (bCurrentCard == true)
				n = 0;

			for (int i = 0; i < m_MixCoachCardList.Count; i++)
			{
				m_MixCoachCardListDisplay[m_MixCoachCardList.Count - i - n].SetActive(true);

				m_MixCoachCardListDisplay[m_MixCoachCardList.Count - i - n].DisplayCoachCard(m_MixCoachCardList[i]);
			}
		}

		CheckMixInfo();
	}

	/// <summary>
	/// Player mode sums the mix value of each card's kind, for example kinds worth 2, 2 and 3 give
	/// 7, and gets the gold cost for that sum from the trade table.
	/// </summary>
	void CheckMixInfo()
	{
		if (m_EffectType == EFFECT_TYPE.PLAYER)
		{
			int nKindCost = 0;
			for (int i = 0; i < m_MixPlayerCardList.Count; i++)
				nKindCost += BGameCommonTBL.GetMixValue(m_MixPlayerCardList[i].GetKind());

			int nQuatity = 0;

			CurMixmoney = BRuleMixTBL.GetTradeValue(nKindCost, out nQuatity);

			// Five cards show "4", four show "3" and three show "2" and switch to MIX. Cards are
			// added and removed one at a time, so counts of 4 and 5 leave eState at MIX as set
			// when the count reached 3.
			if (m_MixPlayerCardList.Count == 5)
				SuggestValue.text = "4";
			else if (m_MixPlayerCardList.Count >= 4)
				SuggestValue.text = "3";
			else if (m_MixPlayerCardList.Count >= 3)
			{
				eState = TEAMMGR_MIXUI.MIX;
				SuggestValue.text = "2";
			}
			else
			{
				// Below three cards the labels are cleared and eState goes back to MAIN before any
				// table lookup.
				SuggestValue.text = string.Empty;
				eState = TEAMMGR_MIXUI.MAIN;

				ExpectedValue.text = string.Empty;
				DetermineValue.text = string.Empty;
				return;
			}

			ExpectedValue.text = BRuleMixTBL.GetTradeProbabilty(nKindCost);

			int[] SE_PAA = calKind();

			// The determine text uses the kind sum plus the SE and PAA card counts and also sets
			// m_PlayerTradeType.
			DetermineValue.text = BRuleMixTBL.GetTradeDetermine(nKindCost, SE_PAA[0], SE_PAA[1], out m_PlayerTradeType);

			Debug.LogError("m_PlayerTradeType : " + m_PlayerTradeType);
		}
		else
		{
			// Coach mode uses the same count-to-label rule with no cost lookup, and clears only
			// the determine label when fewer than three cards are picked.
			if (m_MixCoachCardList.Count == 5)
				SuggestValue.text = "4";
			else if (m_MixCoachCardList.Count >= 4)
				SuggestValue.text = "3";
			else if (m_MixCoachCardList.Count >= 3)
			{
				eState = TEAMMGR_MIXUI.MIX;
				SuggestValue.text = "2";
			}
			else
			{
				SuggestValue.text = string.Empty;
				eState = TEAMMGR_MIXUI.MAIN;

				DetermineValue.text = string.Empty;
				return;
			}
		}
	}

	/// <summary>
	/// Player mode needs the option popup's cash cost and the gold sum of CurMixmoney and the
	/// popup's point cost; coach mode checks only the cash value selected in the coach popup. When
	/// a check fails, no confirmation opens.
	/// </summary>
	public void OnTradeBtn(int cashcost)
	{
		if (m_EffectType == EFFECT_TYPE.PLAYER)
		{
			if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash(m_OptionPopUp.cashcost))
				return;

			if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckGold(CurMixmoney + m_OptionPopUp.pointcost))
				return;
			
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1001030),
				BCommonStringTBL.GetStringG(1019344), false, OkPlayerTrade, null, null, null, null, false, false, string.Empty, false));
		}
		else
		{
			if (!GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash(CoachOptionPopup.SelectCostValue))
				return;

			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1001030),
				BCommonStringTBL.GetStringG(7001044), false, OkCoachTrade, null, null, null, null, false, false, string.Empty, false));
		}
    }

	/// <summary>
	/// Opens the mode's option popup with OnTradeBtn as the callback; the player popup also gets
	/// the gold cost and trade type.
	/// </summary>
	public void OnOptionBtn()
	{
		if (m_EffectType == EFFECT_TYPE.PLAYER)
		{
			m_OptionPopUp.OnEnter(OnTradeBtn, CurMixmoney, m_PlayerTradeType);
		}
		else
		{
			CoachOptionPopup.OnEnter(OnTradeBtn);
		}
	}

	/// <summary>
	/// Returns [SE count, PAA count] for the selected player cards; one card can add to both
	/// counts.
	/// </summary>
	int[] calKind()
	{
		int[] SE_PAA = new int[2];
		for (int i = 0; i < SE_PAA.Length; i++)
			SE_PAA[i] = 0;
		for (int i = 0; i < m_MixPlayerCardList.Count; i++)
		{
			if (m_MixPlayerCardList[i].IsSECard())
			{
				SE_PAA[0]++;
			}
		}

		for (int i = 0; i < m_MixPlayerCardList.Count; i++)
		{
			if (m_MixPlayerCardList[i].IsPAACard())
			{
				SE_PAA[1]++;
			}
		}
		return SE_PAA;
	}

	public void OkPlayerTrade(GameObject go)
	{
		// When IsEmptyInvenSlot returns true, a message popup opens and the request is not sent.
		if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyInvenSlot())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1001030), BCommonStringTBL.GetStringG(220532),
				false, null));
			return;
		}

		// The kind sum is worked out again as in CheckMixInfo and stored as the trade value before
		// the request.
		int nKindCost = 0;

		for (int i = 0; i < m_MixPlayerCardList.Count; i++)
        {
            nKindCost += BGameCommonTBL.GetMixValue(m_MixPlayerCardList[i].GetKind());
        }

		GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_nTradeValue = nKindCost;

		(GlobalData.GetGameManager() as TeamManagementSceneManager).REQ_TEAMCARD_TRADE(m_MixPlayerCardList, m_OptionPopUp.cashcost,
            CurMixmoney + m_OptionPopUp.pointcost, m_OptionPopUp.league, m_OptionPopUp.region, 0);
	}

	/// <summary>
	/// After the user confirms, sends a lock request with the card's current lock value, then adds
	/// or removes the card in the selection through SetMatCard.
	/// </summary>
	public void LockOk(GameObject go)
	{
		(GlobalData.GetGameManager() as TeamManagementSceneManager).R_TEAM_PLAYERCARD_LOCK((int)m_CurLockCard.GetUniqueID(),
            m_CurLockCard.GetPlayerCardLock());

		SetMatCard(m_CurLockCard);
	}

	/// <summary>
	/// Writes the server's lock byte to m_CurLockCard and reloads the inventory, which marks the
	/// selection again.
	/// </summary>
	public void ReceiveLock(int CardUID, byte btIsLock)
	{
		m_CurLockCard.SetPlayerCardLock(btIsLock);

        CheckRefreshInven();
    }
		
	/// <summary>
	/// Toggles a card. A selected card in the list is removed, while an unselected card is added
	/// only when fewer than five are picked and no current card is set; a sixth card is ignored.
	/// Three or more cards enable trading.
	/// </summary>
	public void SetMatCard(PlayerCard card)
	{
		int nI = m_PlayerInvenPanel.FindInvenCard(card);

		if (m_PlayerInvenPanel.IsState(card, INVENCARDSTATE.SELECT))
		{
			for (int i = 0; i < m_MixPlayerCardList.Count; i++)
			{
				if (m_MixPlayerCardList[i] == card)
				{
					m_PlayerInvenPanel.SetState(card, INVENCARDSTATE.NORMAL, false);
					m_MixPlayerCardList.Remove(m_MixPlayerCardList[i]);

					if (m_CurMixPlayerCard == null)
						CheckMixCardPosition();
					else
						CheckMixCardPosition(true);

					if (m_MixPlayerCardList.Count > 2)
					{
						m_TradeBtn.isEnabled = true;
						SuggestGroup.SetActive(true);
						ExpectedGroup.SetActive(true);
					}
					else
					{
						m_TradeBtn.isEnabled = false;
						SuggestGroup.SetActive(false);
						ExpectedGroup.SetActive(false);
						// Dropping to two cards turns off trading and returns to MAIN.
						eState = TEAMMGR_MIXUI.MAIN;
					}
					return;
				}
			}
		}
		if (m_MixPlayerCardList.Count < 5 && m_CurMixPlayerCard == null)
		{
			m_PlayerInvenPanel.SetState(card, INVENCARDSTATE.SELECT, false);

			m_MixPlayerCardList.Add(card);

			m_CurMixCardGroup.SetActive(false);
			m_CurMixPlayerCard = null;
			CheckMixCardPosition();
			if (m_MixPlayerCardList.Count > 2)
			{
				SuggestGroup.SetActive(true);
				ExpectedGroup.SetActive(true);

				m_TradeBtn.isEnabled = true;
			}
			else
			{
				SuggestGroup.SetActive(false);
				ExpectedGroup.SetActive(false);

				m_TradeBtn.isEnabled = false;
			}
			return;
		}
	}

	/// <summary>
	/// A card whose lock value is 1 opens a confirmation popup instead of being picked;
	/// m_CurLockCard is set so LockOk can act on it. Cancel has no handler, so the card stays
	/// unpicked.
	/// </summary>
	public void OnClickPlayerInven(PlayerCard card)
	{
		m_CurLockCard = null;
		if (card.GetPlayerCardLock() == 1)
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1015104),
				BCommonStringTBL.GetStringG(7001339), false, LockOk, null, null, null, null, false, false, string.Empty, false));

			m_CurLockCard = card;
		}
		else
		{
			SetMatCard(card);
		}
	}

	/// <summary>
	/// Shows the determine info popup and initializes it on each click, even when it is already
	/// open.
	/// </summary>
	public void OnclickInfo()
	{
		if (!DetermineInfoPopup.activeSelf)
		{
			DetermineInfoPopup.SetActive(true);
		}
		
		DetermineInfoPopup.GetComponent<DetermineInfoPopup>().Initialize();
	}

	public void OnclickInfoOut()
	{
		if (DetermineInfoPopup.activeSelf)
		{
			DetermineInfoPopup.SetActive(false);
		}
	}

	/// <summary>
	/// Closes the info popup if it is open and returns true, so a caller can tell the close used up
	/// the input.
	/// </summary>
	public bool checkingInfoPopup()
	{
		bool bCheck = false;

		if (DetermineInfoPopup.activeSelf)
		{
			bCheck = true;
			OnclickInfoOut();
		}

		return bCheck;
	}
		
	/// <summary>
	/// Switches back to player mode only when coming from the coach view, which also clears the
	/// coach selection, then runs the parent's pitcher callback.
	/// </summary>
	public void OnclickPitcherButton()
	{
		if (CoachGroup.activeSelf)
		{
			ExpectedGroup.SetActive(true);
			DetermineGroup.SetActive(true);

			CanCelMixCard();
			m_EffectType = EFFECT_TYPE.PLAYER;
			TradeInfo2.text = BCommonStringTBL.GetStringG(1403011);
			CoachGroup.SetActive(false);

			SuggestGroup.GetComponent<UIPosition>().SetChangePosition((int)m_EffectType);
		}

		if (OnclickPitcher != null)
		{
			OnclickPitcher();
		}

		checkingEvnetUI();
	}

	/// <summary>
	/// Same as the pitcher handler, except that it calls the parent's batter callback.
	/// </summary>
	public void OnclickBatterButton()
	{
		if (CoachGroup.activeSelf)
		{
			ExpectedGroup.SetActive(true);
			DetermineGroup.SetActive(true);

			CanCelMixCard();
			m_EffectType = EFFECT_TYPE.PLAYER;
			TradeInfo2.text = BCommonStringTBL.GetStringG(1403011);
			CoachGroup.SetActive(false);

			SuggestGroup.GetComponent<UIPosition>().SetChangePosition((int)m_EffectType);
		}

		if (OnclickBatter != null)
		{
			OnclickBatter();
		}

		checkingEvnetUI();
	}

	/// <summary>
	/// Switches to coach mode on every call, hides the expected and determine groups and the player
	/// inventory, clears the selection and loads the coach inventory.
	/// </summary>
	public void OnclickCoachButton()
	{
		m_EffectType = EFFECT_TYPE.COACH;
		TradeInfo2.text =BCommonStringTBL.GetStringG(7001398);

        ExpectedGroup.SetActive(false);
        DetermineGroup.SetActive(false);

        SuggestGroup.GetComponent<UIPosition>().SetChangePosition((int)m_EffectType);

		CanCelMixCard();

		m_PlayerInvenPanel.gameObject.SetActive(false);

		CoachGroup.SetActive(true);
		CheckRefreshInven();
		checkingEvnetUI();
	}

	public void OnclickPositionSortButton()
	{
		bool bStateCheck = PositionGroup.activeSelf;

		PositionGroup.SetActive(!bStateCheck);
	}

	/// <summary>
	/// Always shows the chosen label, reloads the coach inventory only when the position differs
	/// from sortCondition, then closes the dropdown.
	/// </summary>
	private void NoneActiveButton(int _type, uint _string)
	{
		PositionButton.Text = BCommonStringTBL.GetStringG(_string);

		if ((int)sortCondition == _type)
		{
		}
		else 
		{
			sortCondition = (COACHPOSITON)_type;
			m_CoachInvenPanel.RefreshInven4Trade(sortCondition);
		}

		PositionGroup.SetActive(false);
	}

	/// <summary>
	/// Coach version of SetMatCard, with the same limit of five and threshold of three, without the
	/// lock check and without touching ExpectedGroup, which is hidden in coach mode.
	/// </summary>
	public void OnClickCoachInven(InvenData nInputData)
	{
		if (m_CoachInvenPanel.IsState(nInputData, INVENCARDSTATE.SELECT))
		{
			for (int i = 0; i < m_MixCoachCardList.Count; i++)
			{
				if (m_MixCoachCardList[i] == nInputData)
				{
					m_CoachInvenPanel.SetState(nInputData, INVENCARDSTATE.NORMAL);
					m_MixCoachCardList.Remove(m_MixCoachCardList[i]);

					if (m_CurMixCoachCard == null)
						CheckMixCardPosition();
					else
						CheckMixCardPosition(true);

					if (m_MixCoachCardList.Count > 2)
					{
						m_TradeBtn.isEnabled = true;
						SuggestGroup.SetActive(true);
					}
					else
					{
						m_TradeBtn.isEnabled = false;
						SuggestGroup.SetActive(false);
						eState = TEAMMGR_MIXUI.MAIN;
					}
					return;
				}
			}
		}
		if (m_MixCoachCardList.Count < 5 && m_CurMixCoachCard == null)
		{	
			m_CoachInvenPanel.SetState(nInputData, INVENCARDSTATE.SELECT);
			m_MixCoachCardList.Add(nInputData);

			m_CurMixCardGroup.SetActive(false);
			m_CurMixCoachCard = null;
			CheckMixCardPosition();
			if (m_MixCoachCardList.Count > 2)
			{
				SuggestGroup.SetActive(true);

				m_TradeBtn.isEnabled = true;
			}
			else
			{
				SuggestGroup.SetActive(false);

				m_TradeBtn.isEnabled = false;
			}
			return;
		}
	}

	public void OkCoachTrade(GameObject go)
	{
		int currentCoachCount = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();

		// Blocks the request at 40 coaches, the same maximum shown in the count label.
		if (currentCoachCount >= 40)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1001030), BCommonStringTBL.GetStringG(7001328),
				false, null));
			return;		
		}

		// The coach popup's selected type is stored as the trade value and also sent with the
		// request.
		GlobalData.GetLevelManager().m_GameDataStorage.m_CoachTradeData.m_nTradeValue = (int)CoachOptionPopup.GetType();

		(GlobalData.GetGameManager() as TeamManagementSceneManager).R_TEAMITEM_MIX(m_MixCoachCardList, 0, CoachOptionPopup.SelectCostValue, (int)CoachOptionPopup.GetType(), false);
	}

	/// <summary>
	/// Hides object.GetType for calls through this class's type; calls through an object or
	/// MonoBehaviour reference still reach System.Object.GetType.
	/// </summary>
	public EFFECT_TYPE GetType()
	{
		return m_EffectType;
	}

	/// <summary>
	/// Uses the same string ids as the sort buttons set up in Awake; an unknown position falls back
	/// to the all-positions label.
	/// </summary>
	string getSortString(COACHPOSITON position)
	{
		switch (position)
		{
			case COACHPOSITON.PITCHING:
			return BCommonStringTBL.GetStringG(7000903);//투수코치
		case COACHPOSITON.BATTING:
			return BCommonStringTBL.GetStringG(7000902);//타격코치
		case COACHPOSITON.TOP:
			return BCommonStringTBL.GetStringG(7001559);//감독
		case COACHPOSITON.NONE:
			return BCommonStringTBL.GetStringG(7000918);//전체	
		default:
			return BCommonStringTBL.GetStringG(7000918);
		}
	}

	/// <summary>
	/// Reads event rows 56 to 58 in player mode or 59 to 61 in coach mode. The first row puts
	/// TryButton at position 0 when shown and at 1 when not.
	/// </summary>
	void checkingEvnetUI()
	{
		BEventUITBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_EVENTUI_TBL) as BEventUITBL;
		EventUIInfo _info1 = null;
		EventUIInfo _info2 = null;
		EventUIInfo _info3 = null;


		if(m_EffectType == EFFECT_TYPE.PLAYER)
		{
			_info1 = tbl.GetEventUIInfo(56);
			_info2 = tbl.GetEventUIInfo(57);
			_info3 = tbl.GetEventUIInfo(58);
		}
		else
		{
			_info1 = tbl.GetEventUIInfo(59);
			_info2 = tbl.GetEventUIInfo(60);
			_info3 = tbl.GetEventUIInfo(61);
		}


		if(_info1.showEvent)
		{
			TryButton.GetComponent<UIPosition>().SetChangePosition(0);
		}
		else
		{
			TryButton.GetComponent<UIPosition>().SetChangePosition(1);
		}

		// Second and third both shown put both groups at 1, only the second puts group 1 at 0 and
		// only the third puts group 2 at 0; when neither is shown, the groups keep their
		// positions.
		if(_info2.showEvent)
		{
			if (_info3.showEvent)
			{
				EventGroup1.GetComponent<UIPosition>().SetChangePosition(1);
				EventGroup2.GetComponent<UIPosition>().SetChangePosition(1);
			}
			else
			{
				EventGroup1.GetComponent<UIPosition>().SetChangePosition(0);
			}
		}
		else
		{
			if (_info3.showEvent)
			{
				EventGroup2.GetComponent<UIPosition>().SetChangePosition(0);
			}
		}
	}
}
