/*
 * Shows a drawn set of player, coach or commander cards in pages of at most five, lets them be
 * flipped one at a time or all at once, and then offers Next, Close or a shop repeat-purchase
 * panel. A PlayEffect overload stores the list, picks one or two pages, lays out the current page
 * through SetData and hides every button. When the background animation's message callback fires,
 * OnStart plays each item's entry and shows the open-all button. OnShowCard, set as each item's
 * open callback, waits until every card on the page is open and then schedules SetNextState or
 * SetCloseState one second later. OnBack sends the back action to whichever of Next, open-all or
 * Close is visible.
 */
using UnityEngine;
using System.Collections.Generic;


public class CardOpenEffect : Mono_UI
{
	public GameObject m_CloseBtn;
	public GameObject m_AllOpenBtn;
	public GameObject m_NextBtn;

	public Animation m_BgEffect;

    public GameObject m_ShopOneMoreBuy;

	/// <summary>
	/// Selects which of the three lists the paging code reads; only the list matching the last
	/// PlayEffect call is set.
	/// </summary>
	EFFECT_TYPE m_EffectType;
	List<PlayerCard> PlayerCardList;
	List<ItemInfo> CoachCardList;
	List<StaffCard> CommanderCardList;

	/// <summary>
	/// Five items created once in Awake; item i shows entry i + CurrentPage*5 of the active list.
	/// </summary>
	List<CardEffectItem> m_CardListItem = new List<CardEffectItem>();

	/// <summary>
	/// MaxPage is 1 or 2 and CurrentPage is 0 or 1, so at most ten cards are paged through.
	/// </summary>
	int MaxPage;
	int CurrentPage;

    ShopProductInfo m_ShopData = null;

    /// <summary>
    /// -1 means no repeat purchase; any other value indexes m_ShopData's per-product arrays and
    /// picks which shop button OnBtn_OneMore presses again (0, 1 or 2).
    /// </summary>
    int m_Idx = -1;

	public void Awake()
	{
		// Entry of the cards waits for the background animation, which calls OnStart through this
		// callback.
		m_BgEffect.GetComponent<animationMessage>().m_callback = OnStart;

		// Five items, matching the cap of five cards per page used by every paging method.
		for(int i=0; i< 5; ++i)
		{
			CardEffectItem obj	= ICreate.Create<CardEffectItem>(gameObject, "UI/TeamManagement/CardEffectItem");
			obj.openCall		= OnShowCard;
			m_CardListItem.Add(obj);
		}

        // The panel's back action runs OnBack, which presses whichever button is visible.
        OnClose += OnBack;
	}

	public override void Init ()
	{


	}
	public void Start()
	{
	}

	/// <summary>
	/// Player overload. Example: 7 cards give MaxPage 2, page 0 shows 5 cards and page 1 shows 2.
	/// </summary>
	public void PlayEffect(List<PlayerCard> _CardList, int nIdx = -1, ShopProductInfo nShopData = null)
	{
		m_EffectType = EFFECT_TYPE.PLAYER;
		gameObject.SetActive(true);
		PlayerCardList = _CardList;

		if(PlayerCardList.Count > 5)
		{
			MaxPage = 2;
		}
		else
		{
			MaxPage = 1;
		}

		CurrentPage = 0;

		SetData();

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT);

		// All three buttons stay hidden until OnStart shows open-all after the intro animation.
		m_CloseBtn.SetActive(false);
		m_NextBtn.SetActive(false);
		m_AllOpenBtn.SetActive(false);
        // The panel is switched on first so Control_OneMoreSetData can either fill it or hide it
        // again.
        m_ShopOneMoreBuy.SetActive(true);

        m_Idx = nIdx;

        // -1 hides the panel and puts Close at its first position; any other index fills the panel
        // from nShopData, which must then be non-null and have entries at nIdx.
        if(m_Idx == -1)
        {
            m_ShopData = null;
            Control_OneMoreSetData(false);
        }
        else
        {
            m_ShopData = nShopData;
            Control_OneMoreSetData(true);
        }
	}

	/// <summary>
	/// Coach overload; same flow as the player one, except the repeat-purchase state is cleared
	/// before nIdx is applied.
	/// </summary>
	public void PlayEffect(List<ItemInfo> _CardList, int nIdx = -1, ShopProductInfo nShopData = null)
	{
		m_EffectType = EFFECT_TYPE.COACH;
		gameObject.SetActive(true);
		CoachCardList = _CardList;

		if(CoachCardList.Count > 5)
		{
			MaxPage = 2;
		}
		else
		{
			MaxPage = 1;
		}

		CurrentPage = 0;

		SetData();

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT);

		m_CloseBtn.SetActive(false);
		m_NextBtn.SetActive(false);
		m_AllOpenBtn.SetActive(false);

        // Cleared here and set again from nIdx below, so the end state matches the player
        // overload.
        m_Idx = -1;
        m_ShopData = null;
        Control_OneMoreSetData(false);

        m_ShopOneMoreBuy.SetActive(true);

        m_Idx = nIdx;

        if(m_Idx == -1)
        {
            m_ShopData = null;
            Control_OneMoreSetData(false);
        }
        else
        {
            m_ShopData = nShopData;
            Control_OneMoreSetData(true);
        }
	}

	/// <summary>
	/// Commander overload with the same flow as the coach one.
	/// </summary>
	public void PlayEffect(List<StaffCard> _CardList, int nIdx = -1, ShopProductInfo nShopData = null)
	{
		m_EffectType = EFFECT_TYPE.COMMANDER;
		gameObject.SetActive(true);
		CommanderCardList = _CardList;

		if(CommanderCardList.Count > 5)
		{
			MaxPage = 2;
		}
		else
		{
			MaxPage = 1;
		}

		CurrentPage = 0;

		SetData();

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_TEAMMGR_DRAFT);

		m_CloseBtn.SetActive(false);
		m_NextBtn.SetActive(false);
		m_AllOpenBtn.SetActive(false);

        m_Idx = -1;
        m_ShopData = null;
        Control_OneMoreSetData(false);

        m_ShopOneMoreBuy.SetActive(true);

        m_Idx = nIdx;

        if(m_Idx == -1)
        {
            m_ShopData = null;
            Control_OneMoreSetData(false);
        }
        else
        {
            m_ShopData = nShopData;
            Control_OneMoreSetData(true);
        }
	}


	void OnStart()
	{

		// Cards left on the current page, capped at 5; e.g. 7 cards on page 1 give 7 - 5 = 2.
		int nSize = 0;
		if(m_EffectType == EFFECT_TYPE.PLAYER)
		{
			nSize = PlayerCardList.Count - (CurrentPage * 5);
		}
		else if(m_EffectType == EFFECT_TYPE.COACH)
		{
			nSize = CoachCardList.Count - (CurrentPage * 5);
		}
		else
		{
			nSize = CommanderCardList.Count - (CurrentPage * 5);
		}
		if(nSize > 5)
		{
			nSize = 5;
		}

		for (int i = 0; i < nSize; ++i)
		{
			m_CardListItem[i].OnEnter();
		}

		m_AllOpenBtn.SetActive(true);

		// During the recruitment tutorial at step 8, seeing the cards enter moves the tutorial on.
		if (Singlton<TutoManager>.I.GetActive() &&
			Singlton<TutoManager>.I.GetTutoType() == eTutoType.RECRUIT &&
			Singlton<TutoManager>.I.GetSenarioIdx() == 8 )
		{
			Singlton<TutoManager>.I.NextScenario();
		}
	}

	/// <summary>
	/// Returns early when every card on the page is already open; otherwise hides the buttons and
	/// flips each card with a 0.1 s stagger, item 0 at 0 s up to item 4 at 0.4 s.
	/// </summary>
	public void OnAllShowCard()
	{
		bool bCheck = true;
		int nSize = 0;
		if(m_EffectType == EFFECT_TYPE.PLAYER)
		{
			nSize = PlayerCardList.Count - (CurrentPage * 5);
		}
		else if(m_EffectType == EFFECT_TYPE.COACH)
		{
			nSize = CoachCardList.Count - (CurrentPage * 5);
		}
		else
		{
			nSize = CommanderCardList.Count - (CurrentPage * 5);
		}
		if(nSize > 5)
		{
			nSize = 5;
		}

		for (int i = 0; i < nSize; ++i)
		{
			if(!m_CardListItem[i].bOpen)
			{
				bCheck = false;
			}
		}

		if(bCheck)
		{
			return;
		}

		// Buttons are hidden so nothing can be pressed while the cards flip; OnShowCard brings
		// Next or Close back.
		SetCardOpenState();
		for (int i = 0; i < nSize; ++i)
		{
			m_CardListItem[i].OnOpenCard(i*0.1f);
		}
	}

	/// <summary>
	/// Counts open items on the page; when all are open, shows Close after 1 s on the last page,
	/// Next otherwise. Invoke calls by method name, so renaming SetCloseState or SetNextState
	/// breaks this without a compile error.
	/// </summary>
	public void OnShowCard()
	{
		int nSize = 0;
		if(m_EffectType == EFFECT_TYPE.PLAYER)
		{
			nSize = PlayerCardList.Count - (CurrentPage * 5);
		}
		else if(m_EffectType == EFFECT_TYPE.COACH)
		{
			nSize = CoachCardList.Count - (CurrentPage * 5);
		}
		else
		{
			nSize = CommanderCardList.Count - (CurrentPage * 5);
		}
		if(nSize > 5)
		{
			nSize = 5;
		}
		int OpenCnt = 0;

		for (int i = 0; i < nSize; ++i)
		{
			if(m_CardListItem[i].bOpen)
			{
				++OpenCnt;
			}
		}

		if(nSize == OpenCnt)
		{
			// Last page when CurrentPage + 1 equals MaxPage, e.g. page 1 of 2.
			if(MaxPage == CurrentPage+1)
			{
				Invoke("SetCloseState", 1.0f);
			}
			else
			{
				Invoke("SetNextState", 1.0f);
			}
		}
	}

	void SetData()
	{
		// Every item is hidden first so items left over from a fuller page stay hidden.
		for(int i=0; i<m_CardListItem.Count; ++i)
		{
			m_CardListItem[i].gameObject.SetActive(false);
		}

		int nSize = 0;
		if(m_EffectType == EFFECT_TYPE.PLAYER)
		{
			nSize = PlayerCardList.Count - (CurrentPage * 5);
		}
		else if(m_EffectType == EFFECT_TYPE.COACH)
		{
			nSize = CoachCardList.Count - (CurrentPage * 5);
		}
		else
		{
			nSize = CommanderCardList.Count - (CurrentPage * 5);
		}
		if(nSize > 5)
		{
			nSize = 5;
		}

		// Start x is one step left of the first card, since each card adds 142 before placing. 5
		// cards: start -426, cards at -284, -142, 0, 142, 284. 2 cards: start -222, cards at -80
		// and 62.
		Vector3 pos = Vector3.zero;
		if(nSize %2 == 0)
		{
			pos.x = -80 + ((-142)*(nSize/2));
		}
		else
		{
			pos.x = -142*((nSize/2)+1);
		}

		for (int i = 0; i < nSize; ++i)
		{
			if(m_EffectType == EFFECT_TYPE.PLAYER)
			{
				m_CardListItem[i].SetData(PlayerCardList[i+(CurrentPage*5)]);
			}
			else if(m_EffectType == EFFECT_TYPE.COACH)
			{
				m_CardListItem[i].SetData(CoachCardList[i+(CurrentPage*5)]);

			}
			else
			{
				m_CardListItem[i].SetData(CommanderCardList[i+(CurrentPage*5)]);
			}

			pos.x = pos.x + 142;
			pos.y =  18;

			m_CardListItem[i].transform.localPosition = pos;
		}
	}


	/// <summary>
	/// Goes straight to page 1 and replays entry without waiting for the background animation.
	/// </summary>
	public void OnNextBtn()
	{
		m_NextBtn.SetActive(false);
		CurrentPage = 1;
		SetData();
		OnStart();
	}

	/// <summary>
	/// Checks Next, then open-all, then Close; while cards are entering or flipping none is visible
	/// and back does nothing.
	/// </summary>
	public void OnBack()
	{
		if(m_NextBtn.activeSelf)
		{
			OnNextBtn();
		}
		else if(m_AllOpenBtn.activeSelf)
		{
			OnAllShowCard();
		}
		else if(m_CloseBtn.activeSelf)
		{
			OnCloseBtn();
		}
	}

	/// <summary>
	/// After OnExit, and only outside the tutorial for player cards, tells the mailbox scene that
	/// receiving ended or refreshes the inventory list.
	/// </summary>
	public void OnCloseBtn()
	{
		OnExit();

		// While the tutorial is active no scene follow-up is made.
		if(Singlton<TutoManager>.I.GetActive()){
		}
		else if(m_EffectType == EFFECT_TYPE.PLAYER)
		{
			if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.MailBoxScene)
			{
				MailBoxSceneManager kGameManager = (MailBoxSceneManager)GlobalData.GetGameManager();
				if(kGameManager != null)
				{
					kGameManager.Control_MailReceiveEnd(true);
				}
			}

			if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.InventoryScene)
			{
				InventorySceneManager kGameManager = (InventorySceneManager)GlobalData.GetGameManager();
				if(kGameManager != null)
				{
					kGameManager.SettingList();
				}
			}

		}
	}


	void SetCardOpenState()
	{
		m_CloseBtn.SetActive(false);
		m_NextBtn.SetActive(false);
		m_AllOpenBtn.SetActive(false);
	}
	/// <summary>
	/// The repeat-purchase buttons, hidden by Control_OneMoreSetData, appear only here, once every
	/// card has been opened.
	/// </summary>
	void SetCloseState()
	{
		m_CloseBtn.SetActive(true);
		m_NextBtn.SetActive(false);
		m_AllOpenBtn.SetActive(false);

        if(m_Idx != -1)
        {
            m_ShopOneMoreBuy.transform.Find("ButtonInfo").gameObject.SetActive(true);
        }
	}
	void SetNextState()
	{
		m_CloseBtn.SetActive(false);
		m_NextBtn.SetActive(true);
		m_AllOpenBtn.SetActive(false);
	}

    /// <summary>
    /// With true, fills team logo and name, currency balances, discount text, count, currency icon
    /// and prices from m_ShopData at m_Idx, moves Close to CloseButtonPos_2 and hides ButtonInfo
    /// until SetCloseState. With false, moves Close to CloseButtonPos_1 and hides the panel. m_Idx
    /// must be set before the call.
    /// </summary>
    void Control_OneMoreSetData(bool nActive)
    {
        if(nActive)
        {
            m_ShopOneMoreBuy.transform.Find("TeamInfo").transform.Find("Logo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_32x32);
            m_ShopOneMoreBuy.transform.Find("TeamInfo").transform.Find("Name").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
            // "N0" adds group separators with no decimals, e.g. 12345 becomes "12,345" in an
            // English culture.
            m_ShopOneMoreBuy.transform.Find("Star").transform.Find("Label").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash.ToString("N0");
            m_ShopOneMoreBuy.transform.Find("Gold").transform.Find("Label").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint.ToString("N0");
            m_ShopOneMoreBuy.transform.Find("Mileage").transform.Find("Label").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nMileage.ToString("N0");
            m_ShopOneMoreBuy.transform.Find("Friend").transform.Find("Label").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_FriendPoint.ToString("N0");

            m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("LabelSale").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(7000551), m_ShopData.m_ProductOneMorePercent[m_Idx]);
            m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Count").GetComponent<UILabel>().text = "X" + m_ShopData.m_ProductCount[m_Idx].ToString("N0");

            if(m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.GOLD)
            {
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon01gold";
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if(m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR)
            {
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon02star";
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if(m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.MILEAGE)
            {
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon03";
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if(m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.FRIENDPOINT)
            {
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName = "com_icon05f1";
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
            }
            else if(m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH)
            {
            }


            // m_SaleIcon picks the product price, otherwise the unit price; SalePrice below always
            // shows the repeat price.
            if(m_ShopData.m_SaleIcon)
            {
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text = m_ShopData.m_ProductPrice[m_Idx].ToString("N0");
            }
            else
            {
                m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text = m_ShopData.m_ProductUnitPrice[m_Idx].ToString("N0");
            }

            m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("OneMore").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text =  m_ShopData.m_ProductOneMorePrice[m_Idx].ToString("N0");
            
            m_CloseBtn.transform.position = m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("CloseButtonPos_2").transform.position;

            m_ShopOneMoreBuy.transform.Find("ButtonInfo").gameObject.SetActive(false);
        }
        else
        {
            m_CloseBtn.transform.position = m_ShopOneMoreBuy.transform.Find("ButtonInfo").transform.Find("CloseButtonPos_1").transform.position;
            
            m_ShopOneMoreBuy.SetActive(false);
        }
    }

    /// <summary>
    /// The shop manager is looked up only in the shop scene. With a repeat index it tries the
    /// purchase; without one it asks the shop UI to reset repeat buying and closes. Outside the
    /// shop scene a repeat index does nothing.
    /// </summary>
    public void OnBtn_OneMore()
    {
        ShopSceneManager kManager = null;
        
        if(GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene)
        {
            kManager = (ShopSceneManager)GlobalData.GetGameManager();
        }
        
        if(m_Idx != -1)
        {
            if(kManager != null)
            {
                Control_OneMoreBuy(kManager);
            }
        }
        else
        {
            if(kManager != null)
            {
                kManager.m_SceneUI.Control_InitOneMoreBuy(true);
            }

            OnCloseBtn();
        }
    }

    void Control_OneMoreBuy(ShopSceneManager nManager)
    {
        // Uses the buy method and the repeat price cast to int; when the check passes, closes and
        // presses the shop button for m_Idx. Indices other than 0 to 2 only close.
        if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckData(m_ShopData.m_BuyMethod, (int)m_ShopData.m_ProductOneMorePrice[m_Idx], true))
        {
            OnCloseBtn();
            
            if(m_Idx == 0)
            {
                nManager.m_SceneUI.OnClick_1Btn();
            }
            else if(m_Idx == 1)
            {
                nManager.m_SceneUI.OnClick_2Btn();
            }
            else if(m_Idx == 2)
            {
                nManager.m_SceneUI.OnClick_3Btn();
            }
        }
    }
}
