/*
 * Drives a shop screen in Unity: a category menu, a scrolling list of product slots, a purchase
 * popup with three quantity buttons, a coupon tab, repeat-purchase tracking and several reward
 * effects. Initialize caches scene objects by name and must run before anything else, because the
 * fields stay null until it does. A category button sets m_SelectMenu. SetCategoryList then either
 * copies that category's cached products into m_Manager.m_ShopDataList and redraws through
 * SelectShopMenu, or asks the manager to fetch the list. Tapping a slot stores m_ShopData and
 * opens SetPopUp. The popup buttons lead to Set3BtnBuyItem, which checks VIP grade, inventory
 * caps, currency and coupon before it calls m_Manager._REQ_SHOPBUY. SetPopUp fills the coupon
 * arrays and the popup references, and SetPopUpActive(false) resets them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ShopSceneUI : MonoBehaviour
{
	/// <summary>
	/// Scene manager handed in by Initialize. This class reads its product lists and lucky-pull
	/// data and writes its repeat-purchase fields (m_OneMoreBuyIdx, m_OneMoreBuyAgain,
	/// m_OneMoreBuyCount, m_BuyCount).
	/// </summary>
	private ShopSceneManager m_Manager;

	/// <summary>
	/// Product picked last through OnClick_SelectBtn. SetPopUp is only called with this same
	/// object, so the buy-method checks inside the popup read it interchangeably with their
	/// parameter. Set3BtnBuyItem, OnClick_OkBtn and the card effects also read it.
	/// </summary>
	public ShopProductInfo m_ShopData;

	/// <summary>
	/// The integer value of this category is used directly as an index into m_ShopMenuBtn in
	/// SetMenuGroup, and minus one as an index into m_Manager.m_CategoryList in SetCategoryList, so
	/// the enum values must line up with both arrays.
	/// </summary>
	public eShopTBL_Category m_SelectMenu = eShopTBL_Category.PREMIUM;

	GameObject				m_ShopList;
	GameObject				m_ShopGrid;

	/// <summary>
	/// Uniform filter: toggle slots 0..5 are given SortButton ids 1..6. m_selectUnifom holds the
	/// chosen id, and m_UniformList maps ids 1..6 to the products of that team group, built lazily
	/// by settingUnifomList.
	/// </summary>
	GameObject				m_UnifomGorup;
	UIToggle[] 				m_unifomToggle = new UIToggle[6];
	int						m_selectUnifom = 0;
	Dictionary<int,List<ShopProductInfo>>	m_UniformList = new Dictionary<int, List<ShopProductInfo>>();

	GameObject				m_EmptyLabel;

	/// <summary>
	/// Eight slots, but index 0 stays null and 1..7 hold the category buttons, so a category's
	/// integer value can index the array without an offset.
	/// </summary>
	GameObject[]			m_ShopMenuBtn = new GameObject[8];
	UILabel					m_Mileage;
	UILabel					m_FriendPoint;

	GameObject				m_MenuGroup;

	GameObject				m_PopUp;
	GameObject				m_PopUpItem;
	GameObject				m_PopUpMoney;

	GameObject				m_InformationBtn;
	GameObject				m_InfoamtionBtn4Popup;

	[HideInInspector] public CardOpenEffect		m_CardOpenEffect;
	RandomBoxPopUp			m_RandomBoxPopUp;
	LuckyPullEffect			m_LuckyPullEffect;

	/// <summary>
	/// Set only for PREMIUM and VIP popups. While it is non-null, Update keeps calling
	/// ShopListFind, which finds the matching list slot and stores its object and ShopListItem in
	/// the next two fields. The popup buttons read m_BuyCheck from m_PopUpScript.
	/// </summary>
	ShopProductInfo			m_PopUpData = null;
	GameObject				m_PopUpGameObject = null;
	ShopListItem			m_PopUpScript = null;

	// UI
	SHOPSTATE m_State;

	GameObject m_CouponGroup;
	GameObject m_InfoGroup;

	GameObject m_CouponList;
	GameObject m_CouponGrid;
	UIToggle m_InfoToggle;
	UIToggle m_CouponToggle;
	UILabel m_MinLabel;
	/// <summary>
	/// Per quantity button: the price label that a coupon rewrites, the price before any coupon,
	/// and the price after the selected coupon. A null label or a zero price means that button
	/// takes no part in coupon pricing, as with cash buttons or empty slots.
	/// </summary>
	UILabel[] m_CouponLabel = new UILabel[3];
	int[] m_AfterCoupon = new int[3];
	int[] m_BeforeCoupon = new int[3];
	/// <summary>
	/// Decided per popup in SetPopUp. It is true only for STAR or GOLD buy methods whose combined
	/// button prices exceed the coupon minimum. It gates both the coupon discount in Set3BtnBuyItem
	/// and the message shown on the coupon tab.
	/// </summary>
	bool canUseCoupon = false;

	/// <summary>
	/// couponInfoList and couponInvenInfoList are parallel: the same index holds a coupon's table
	/// entry and its inventory record, both filled by getCouponInfoList. couponList holds the
	/// instantiated CouponItem objects, which may be fewer than the coupons when they are recycled.
	/// </summary>
	List<ItemInfo> couponInfoList = new List<ItemInfo>();
	List<InvenData> couponInvenInfoList = new List<InvenData>();
	List<GameObject> couponList = new List<GameObject>();
	/// <summary>
	/// Inventory record of the coupon chosen on the coupon tab, or null for none. It is compared by
	/// reference against inventory entries in getCouponInvenID.
	/// </summary>
	public InvenData m_SelectCoupon = null;

	public GameObject m_TutoReward;
	public GameObject m_TutoBack;

	// star package
	public GameObject m_StarPackage;
	public FixPurchase m_FixPurchase = null;

	/////////////////////////////////////////////////////////////////////////////

	/////////////////////////////////////////////////////////////////////////////
	public void Initialize(ShopSceneManager nSceneManager)
	{
		// GameObject.Find returns only active objects, so every lookup below runs before the
		// matching object is hidden. Because of that, calling Initialize a second time would fail
		// on objects that are now inactive.
		m_Manager = nSceneManager;

		m_ShopList = GameObject.Find("ShopList");
		m_ShopGrid = m_ShopList.transform.Find("Grid").gameObject;

		m_UnifomGorup = GameObject.Find("UnifomGorup").gameObject;
		m_unifomToggle[0] = m_UnifomGorup.transform.FindChild("AL_E").GetComponent<UIToggle>();
		m_unifomToggle[1] = m_UnifomGorup.transform.FindChild("AL_C").GetComponent<UIToggle>();
		m_unifomToggle[2] = m_UnifomGorup.transform.FindChild("AL_W").GetComponent<UIToggle>();
		m_unifomToggle[3] = m_UnifomGorup.transform.FindChild("NL_E").GetComponent<UIToggle>();
		m_unifomToggle[4] = m_UnifomGorup.transform.FindChild("NL_C").GetComponent<UIToggle>();
		m_unifomToggle[5] = m_UnifomGorup.transform.FindChild("NL_W").GetComponent<UIToggle>();

		// The ids 1..6 given here are the values that come back through OnSelectUniformSort and
		// that key m_UniformList, matching the 1..6 range checks in SetShopList.
		m_unifomToggle[0].GetComponent<SortButton>().Initialize(1,0);
		m_unifomToggle[1].GetComponent<SortButton>().Initialize(2,0);
		m_unifomToggle[2].GetComponent<SortButton>().Initialize(3,0);
		m_unifomToggle[3].GetComponent<SortButton>().Initialize(4,0);
		m_unifomToggle[4].GetComponent<SortButton>().Initialize(5,0);
		m_unifomToggle[5].GetComponent<SortButton>().Initialize(6,0);
		// Every uniform toggle reports its click to the same handler, which tells them apart by
		// the id set above.
		for (int i = 0; i < m_unifomToggle.Length; ++i) {
			m_unifomToggle[i].GetComponent<SortButton>().onClickEvent = OnSelectUniformSort;
		}
		// Hidden until the uniform category is selected; control_Uniform_toggle shows it again.
		m_UnifomGorup.SetActive(false);

		m_EmptyLabel = GameObject.Find("EmptyLabel");

		m_Mileage = GameObject.Find("Point").GetComponent<UILabel>();
		m_FriendPoint = GameObject.Find("FriendPoint").GetComponent<UILabel>();

		// 왼쪽 메뉴
		m_MenuGroup = GameObject.Find("MenuGroup");

		// Slot 0 is left empty on purpose so that slots 1..7 match the category values that
		// SetMenuGroup loops over.
		m_ShopMenuBtn[0]	= null;

		m_ShopMenuBtn[1]	= m_MenuGroup.transform.Find("PremiumBtn").gameObject;
		// The back and front labels get the same text because SetMenuGroup only swaps which one is
		// visible, depending on whether the button is the selected one.
		m_ShopMenuBtn[1].transform.Find("BackLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1181340);
		m_ShopMenuBtn[1].transform.Find("FrontLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1181340);

		m_ShopMenuBtn[2]	= m_MenuGroup.transform.Find("PlayerBtn").gameObject;
		m_ShopMenuBtn[2].transform.Find("BackLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1006003);
		m_ShopMenuBtn[2].transform.Find("FrontLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1006003);

		m_ShopMenuBtn[3]	= m_MenuGroup.transform.Find("ItemBtn").gameObject;
		m_ShopMenuBtn[3].transform.Find("BackLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1006005);
		m_ShopMenuBtn[3].transform.Find("FrontLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1006005);

		m_ShopMenuBtn[4]	= m_MenuGroup.transform.Find("UniformBtn").gameObject;
		m_ShopMenuBtn[4].transform.Find("BackLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1006004);
		m_ShopMenuBtn[4].transform.Find("FrontLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1006004);

		m_ShopMenuBtn[5]	= m_MenuGroup.transform.Find("VipBtn").gameObject;
		m_ShopMenuBtn[5].transform.Find("BackLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1181344);
		m_ShopMenuBtn[5].transform.Find("FrontLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(1181344);

		m_ShopMenuBtn[6]	= m_MenuGroup.transform.Find("GoldBtn").gameObject;
		m_ShopMenuBtn[6].transform.Find("BackLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(220744);
		m_ShopMenuBtn[6].transform.Find("FrontLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(220744);

		m_ShopMenuBtn[7]	= m_MenuGroup.transform.Find("StarBtn").gameObject;
		m_ShopMenuBtn[7].transform.Find("BackLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(220745);
		m_ShopMenuBtn[7].transform.Find("FrontLabel").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG(220745);

		// 팝업
		m_PopUp = GameObject.Find("PopUp");

		// The popup has two bodies: ItemPresent for goods bought with quantity buttons, and
		// MoneyPresent for STAR and GOLD currency packs. SetPopUp hides whichever one it does not
		// use.
		m_PopUpItem = m_PopUp.transform.Find("ItemPresent").gameObject;
		m_PopUpMoney = m_PopUp.transform.Find("MoneyPresent").gameObject;

		m_InfoToggle = m_PopUpItem.transform.FindChild("InfoToggle").GetComponent<UIToggle>();
		m_CouponToggle = m_PopUpItem.transform.FindChild("CouponToggle").GetComponent<UIToggle>();

		m_InfoGroup = m_PopUpItem.transform.FindChild("ItemInfoGroup").gameObject;
		m_CouponGroup = m_PopUpItem.transform.FindChild("CouponGroup").gameObject;

		m_CouponList = m_CouponGroup.transform.FindChild("List").gameObject;
		m_CouponGrid = m_CouponList.transform.FindChild("Grid").gameObject;

		m_InfoamtionBtn4Popup = m_PopUp.transform.FindChild("InformationBtn_Popup").gameObject;

		m_MinLabel = m_CouponGroup.transform.FindChild("MinLabel").GetComponent<UILabel>();
		// The minimum-price notice is formatted once with the coupon minimum from the common
		// table. SetPopUp later only shows or hides it.
		m_MinLabel.text = string.Format(BCommonStringTBL.GetStringG(7000597), BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_COUPONMINPRICE));

		// Must follow the coupon grid lookup above, because closing the popup clears coupon items
		// and calls into m_CouponGrid's UIWrapContent.
		SetPopUpActive(false);

		m_InformationBtn	= GameObject.Find("InformationBtn");
		// Uses the default PREMIUM category, so the information button starts in the state that
		// category wants.
		Control_InformationBtn();
		
		SetMileage();
		SetFriendPoint();
		// Resets the manager's repeat-purchase state to idx -1, again false, count -1 before any
		// purchase can happen.
		Control_InitOneMoreBuy(true);
		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE_SHOP);

		// Both tutorial reward popups are found while active, then hidden; they are public so
		// other code can show them.
		m_TutoReward = GameObject.Find("RewardInfoPopUp");
		m_TutoReward.SetActive(false);

		m_TutoBack = GameObject.Find("RewardBackPopUp");
		m_TutoBack.SetActive(false);
			
		GameObject go = GameObject.Find("HomeBtn");
		// Chooses the home button's appearance depending on whether the previous scene was the
		// main menu.
		Utility.ChangeHomeBtn(go,GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
	}

	/////////////////////////////////////////////////////////////////////////////
	void Update()
	{
		// Runs every frame. ShopListFind returns at once unless a PREMIUM or VIP popup has set
		// m_PopUpData. Otherwise it scans the product list and searches the grid each frame, so
		// the popup's ItemInfo label mirrors the slot's live Top/Label.
		ShopListFind();
	}

	/////////////////////////////////////////////////////////////////////////////
	public void SetMileage()
	{
		// "N0" inserts group separators and drops decimals by the current culture, for example
		// 1234567 becomes "1,234,567" under a comma-grouping culture.
		m_Mileage.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nMileage.ToString("N0");
	}

	public void SetFriendPoint()
	{
		m_FriendPoint.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_FriendPoint.ToString("N0");
	}

	/////////////////////////////////////////////////////////////////////////////
	#region 상점UI	
	//액션: 상점 타입상태지정
	public void SelectShopMenu()
	{
		// Order: rebuild the slots for m_SelectMenu, highlight the matching menu button, then
		// close any open popup. Closing also resets the coupon state.
		SetShopList();
		SetMenuGroup();
		SetPopUpActive(false);
	}
	
	//UI: 상점 리스트
	private void SetShopList()
	{
		// Counts the slots created, including the lucky-pull slot. It drives the drag setting, the
		// wrap bounds and the empty label at the end.
		int		nGridIdx = 0;

		//리스트 초기화
		for(int i = 0; i < m_ShopGrid.transform.childCount; i++)
		{
			// Destroy only takes effect at the end of the frame, so DetachChildren right after it
			// removes the old slots from the grid at once. Otherwise the Reposition below and the
			// later "ShopSlot_" name lookups could still see them.
			GameObject.Destroy(m_ShopGrid.transform.GetChild(i).gameObject);
		}
		m_ShopGrid.transform.DetachChildren();

		//상점 추가
		GameObject nShopSlot;
		// The lucky-pull slot is added first and only in PREMIUM when the manager has lucky-pull
		// data. It is named "LuckyPull", so the "ShopSlot_" lookups never match it.
		if( m_SelectMenu == eShopTBL_Category.PREMIUM &&
			m_Manager.m_LuckyPullData != null )
		{
			nShopSlot = (GameObject)Instantiate(Resources.Load("UI/Shop/ShopSlot"));
			nShopSlot.transform.parent = m_ShopGrid.transform;
			nShopSlot.transform.localScale = Vector3.one;
			nShopSlot.name = "LuckyPull";
			nShopSlot.GetComponent<ShopListItem>().SetLuckyPullData(m_Manager.m_LuckyPullData, OnClick_FreeBtn,
																	m_Manager.m_LuckyPlayer1, m_Manager.m_LuckyPlayer2);
			++nGridIdx;
		}

		if( m_Manager.m_ShopDataList.Count > 0 )
		{
			if( m_SelectMenu == eShopTBL_Category.UNIFORM )
			{
				// The uniform groups are built on the first visit and then reused for as long as
				// the dictionary has entries.
				if( m_UniformList.Count == 0 )
				{
					settingUnifomList();
				}

				// Keeps the group id within 1..6. The initial value 0, for instance, becomes 1, so
				// the first visit shows group 1.
				if( m_selectUnifom < 1 || m_selectUnifom > 6 )
				{
					m_selectUnifom = 1;
				}

				List<ShopProductInfo> _slist = null;
				// A group with no products adds no slots, which leaves nGridIdx unchanged and can
				// show the empty label.
				if( m_UniformList.TryGetValue(m_selectUnifom, out _slist ) )
				{
					for(int i = 0; i < _slist.Count ; i++)
					{
						nShopSlot = (GameObject)Instantiate(Resources.Load("UI/Shop/ShopSlot"));
						nShopSlot.transform.parent = m_ShopGrid.transform;
						nShopSlot.transform.localScale = Vector3.one;
						// Here slot names count positions within the chosen group's list, not
						// within m_ShopDataList.
						nShopSlot.name = "ShopSlot_" + i.ToString();
						nShopSlot.GetComponent<ShopListItem>().SetShopData(_slist[i], null, null, OnClick_SelectBtn, OnClick_FreeBtn);
					}
					nGridIdx += _slist.Count;
				}
			}
			else
			{
				for(int i = 0; i < m_Manager.m_ShopDataList.Count; i++)
				{
					nShopSlot = (GameObject)Instantiate(Resources.Load("UI/Shop/ShopSlot"));
					nShopSlot.transform.parent = m_ShopGrid.transform;
					nShopSlot.transform.localScale = Vector3.one;
					nShopSlot.name = "ShopSlot_"+i.ToString();
					// For PREMIUM and VIP, each slot also gets the premium entry at the same index
					// plus the shared premium user list. m_ShopDataListPremiumList is expected to
					// be at least as long as m_ShopDataList.
					if( m_SelectMenu == eShopTBL_Category.PREMIUM || 
						m_SelectMenu == eShopTBL_Category.VIP )
					{
						nShopSlot.GetComponent<ShopListItem>().SetShopData( m_Manager.m_ShopDataList[i],
															m_Manager.m_ShopDataListPremiumList[i],
															m_Manager.m_ShopDataListPremiumUserList,
															OnClick_SelectBtn,
															OnClick_FreeBtn );
					}
					else
					{
						nShopSlot.GetComponent<ShopListItem>().SetShopData( m_Manager.m_ShopDataList[i],
															null, null,
															OnClick_SelectBtn,
															OnClick_FreeBtn );
					}							
				}
				nGridIdx += m_Manager.m_ShopDataList.Count;
			}
		}
		else
		{
			// With no products in the uniform category, the team toggles are hidden as well.
			if( m_SelectMenu == eShopTBL_Category.UNIFORM )
			{
				m_UnifomGorup.SetActive(false);
			}
		}

		// Five or fewer slots turn off dragging when the content fits the view.
		if( nGridIdx <= 5 )
		{
			m_ShopList.GetComponent<UIScrollView>().disableDragIfFits = true;
		}

		// The wrap bounds are set from the slot count before the wrap sort, the grid reposition
		// and the scroll reset, so the new slots are laid out from the top.
		m_ShopGrid.GetComponent<UIWrapContent>().minIndex = nGridIdx;
		m_ShopGrid.GetComponent<UIWrapContent>().maxIndex = 0;
		m_ShopGrid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();

		m_ShopGrid.GetComponent<UIGrid>().Reposition();
		m_ShopList.GetComponent<UIScrollView>().ResetPosition();

		// The empty label appears when nothing was created, lucky-pull slot included.
		if (nGridIdx == 0)
		{
			m_EmptyLabel.SetActive(true);	
		}
		else
		{
			m_EmptyLabel.SetActive(false);
		}
	}

	private void SetMenuGroup()
	{
		// For each button 1..7, the one whose index equals the selected category's value shows
		// BackGround and FrontLabel; the others show BackLabel only. For example, UNIFORM
		// highlights index 4 only if its enum value is 4, which is where Initialize stored
		// UniformBtn.
		for(int i = 1 ; i < 8 ; i++)
		{
			if((int)m_SelectMenu == i)
			{				
				m_ShopMenuBtn[i].transform.Find("BackGround").gameObject.SetActive(true);
				m_ShopMenuBtn[i].transform.Find("BackLabel").gameObject.SetActive(false);
				m_ShopMenuBtn[i].transform.Find("FrontLabel").gameObject.SetActive(true);
			}
			else
			{
				m_ShopMenuBtn[i].transform.Find("BackGround").gameObject.SetActive(false);
				m_ShopMenuBtn[i].transform.Find("BackLabel").gameObject.SetActive(true);
				m_ShopMenuBtn[i].transform.Find("FrontLabel").gameObject.SetActive(false);			
			}
		}
	}

	private void SetPopUp(ShopProductInfo nShopData)
	{
		// Hides the popup information button first; the STAR category branch and the cash
		// buy-method branch turn it back on.
		Control_InformationBtnPopup(false);
		m_State = SHOPSTATE.SHOPSTATE_INFO;

		// Activates the popup together with both bodies. Each branch below then deactivates the
		// body it does not use.
		SetPopUpActive(true);

		// The item table entry of the product being bought supplies the icon, name, grades and
		// descriptions for every branch.
		ItemInfo nItem = BItemTBL.GetItem((uint)nShopData.m_BuyItemUID);

		// This is a first decision that coupons are allowed. The total-price check at the end of
		// the method can still turn it off.
		if (nShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR ||
			nShopData.m_BuyMethod == eShopTBL_BuyMethod.GOLD) {
			this.canUseCoupon = true;
		} else {
			this.canUseCoupon = false;
		}

		if (nShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR) {
			this.m_MinLabel.gameObject.SetActive(true);
		} else {
			this.m_MinLabel.gameObject.SetActive(false);
		}

		// STAR category: the money body shows a star pack bought through the charge table row
		// found by m_AndroidID.
		if (nShopData.m_Category == eShopTBL_Category.STAR)
		{
			////////////////////////////////////////////////////////////////////////////////////
			//클릭 유닛_재화구입정보/팝업_공통
			m_PopUpItem.SetActive(false);

			//팝업 타이틀명
			m_PopUp.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220745) + BCommonStringTBL.GetStringG(220801);

			Control_InformationBtnPopup(true);
			
			//팝업 지급 항목(재화) 아이콘
			m_PopUpMoney.transform.Find("Icon").GetComponent<UITexture>().mainTexture	= BItemTBL.GetItemIconTexture(nItem);			

			//팝업 지급 항목(재화) 개수명
			BCommonCharge nCharge			= BCommonChargeTBL.GetData((uint)nShopData.m_AndroidID);
			m_PopUpMoney.transform.Find("Label").GetComponent<UILabel>().text			= string.Format(BCommonStringTBL.GetStringG(1181346), nCharge.m_Star.ToString("N0"));

			//팝업 지급 항목(재화)
			string nBonusStar = string.Empty;
			// Bonus text is assembled piece by piece. Star bonus 100 with mileage bonus 50 gives
			// the header, a space, the star part, then ", " and the mileage part. A mileage bonus
			// alone gets no leading comma, and with neither bonus the Bonus label is set to empty.
			if( nCharge.m_StarBonus > 0 )
			{
				nBonusStar = string.Format(BCommonStringTBL.GetStringG(1181349), nCharge.m_StarBonus.ToString("N0"));
			}

			string nBonusMile = string.Empty;
			if( nCharge.m_MileageBonus > 0 )
			{
				if( nBonusStar == string.Empty )
				{
					nBonusMile = string.Format(BCommonStringTBL.GetStringG(1181350), nCharge.m_MileageBonus.ToString("N0"));
				}
				else
				{
					nBonusMile = ", " + string.Format(BCommonStringTBL.GetStringG(1181350), nCharge.m_MileageBonus.ToString("N0"));
				}
			}

			string nBonusRes = string.Empty;
			if( nBonusStar != string.Empty || nBonusMile != string.Empty )
			{
				nBonusRes = BCommonStringTBL.GetStringG(1181347) + " " + nBonusStar + nBonusMile;
			}
			m_PopUpMoney.transform.Find("Bonus").GetComponent<UILabel>().text			= nBonusRes;

			//팝업 버튼 텍스트
			m_PopUpMoney.transform.Find("OkBtn").transform.Find("Label").GetComponent<UILabel>().text	= BCommonStringTBL.GetStringG(220340);
			m_PopUpMoney.transform.Find("CancelBtn").transform.Find("Label").GetComponent<UILabel>().text	= BCommonStringTBL.GetStringG(220341);			
			////////////////////////////////////////////////////////////////////////////////////
		}
		else if( nShopData.m_Category == eShopTBL_Category.GOLD)
		{
			////////////////////////////////////////////////////////////////////////////////////
			//클릭 유닛_교환정보/팝업_공통
			m_PopUpItem.SetActive(false);

			//팝업 타이틀명
			m_PopUp.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220744) + BCommonStringTBL.GetStringG(220801);

			//팝업 지급 항목(재화) 아이콘
			m_PopUpMoney.transform.Find("Icon").GetComponent<UITexture>().mainTexture	= BItemTBL.GetItemIconTexture(nItem);			

			//팝업 지급 항목(재화) 개수명
			BCommonCharge nCharge			= BCommonChargeTBL.GetData((uint)nShopData.m_AndroidID);

			// GOLD category: the label shows the stars spent and the gold received, both from the
			// charge row, with a single optional gold bonus line below.
			m_PopUpMoney.transform.Find("Label").GetComponent<UILabel>().text			= string.Format(BCommonStringTBL.GetStringG(1181345), nCharge.m_UseStar.ToString("N0"), nCharge.m_Gold.ToString("N0"));

			//팝업 지급 항목(재화)
			string nBonusGold = string.Empty;
			if( nCharge.m_GoldBonus > 0 )
			{
				nBonusGold = string.Format(BCommonStringTBL.GetStringG(1181348), nCharge.m_GoldBonus.ToString("N0"));
			}

			string nBonusRes = string.Empty;
			if( nBonusGold != string.Empty )
			{
				nBonusRes = BCommonStringTBL.GetStringG(1181347) + " " + nBonusGold;
			}
			m_PopUpMoney.transform.Find("Bonus").GetComponent<UILabel>().text			= nBonusRes;

			//팝업 버튼 텍스트
			m_PopUpMoney.transform.Find("OkBtn").transform.Find("Label").GetComponent<UILabel>().text	= BCommonStringTBL.GetStringG(220340);
			m_PopUpMoney.transform.Find("CancelBtn").transform.Find("Label").GetComponent<UILabel>().text	= BCommonStringTBL.GetStringG(220341);			
			////////////////////////////////////////////////////////////////////////////////////
		}
		else
		{
			// Item body. The charge row is fetched here because the cash buy-method branches take
			// their currency image and store price from its m_PID.
			BCommonCharge nCharge			= BCommonChargeTBL.GetData((uint)nShopData.m_AndroidID);

			//팝업 타이틀명
			m_PopUp.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1006009);

			//팝업 지급 항목명
			m_PopUpItem.transform.Find("ItemName").GetComponent<UILabel>().text	= BCommonStringTBL.GetStringG(nItem.ItemNameIndex);

			////////////////////////////////////////////////////////////////////////////////////
			if( nShopData.m_Category == eShopTBL_Category.PREMIUM ||
				nShopData.m_Category == eShopTBL_Category.VIP )
			{
				//강화비율 표시 텍스트와 아이콘
				m_PopUpItem.transform.Find("ItemInfo").gameObject.SetActive(true);
				
				//강화비율 표시 수치 갱신
				m_PopUpData = nShopData;
				ShopListFind();
			}
			else
			{
				m_PopUpItem.transform.Find("ItemInfo").gameObject.SetActive(false);
			}
			////////////////////////////////////////////////////////////////////////////////////						
			

			////////////////////////////////////////////////////////////////////////////////////
			//팝업 지급 항목 아이콘
			m_PopUpItem.transform.Find("ItemIcon").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(nItem);

			// The year label above the icon is hidden for zero or negative values and otherwise
			// set from the string table.
			if( nItem.ItemInfoYear <= 0 )
			{
				m_PopUpItem.transform.Find("IconTopLabel").gameObject.SetActive(false);
			}
			else
			{
				m_PopUpItem.transform.Find("IconTopLabel").GetComponent<UILabel>().text			= BCommonStringTBL.GetStringG(nItem.ItemInfoYear);
			}

			// Under BONUS_EVENT, each quantity button shows its bonus badge and count only when
			// its own m_BonusCount entry is positive. Without the event, every badge is hidden.
			if( nShopData.m_BonusIcon == eShopTBL_BonusIcon.BONUS_EVENT )
			{
				//각 사항별 버튼내 이벤트 추가치 수치 적용(가독성을 위해 적용)
				if( nShopData.m_BonusCount[0] > 0)
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("BonusCount").gameObject.SetActive(true);
					m_PopUpItem.transform.Find("1_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(true);
					m_PopUpItem.transform.Find("1_Btn").transform.Find("BonusCountLabel").GetComponent<UILabel>().text		= string.Format(BCommonStringTBL.GetStringG(1181276), nShopData.m_BonusCount[0]);
				}
				else
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("BonusCount").gameObject.SetActive(false);
					m_PopUpItem.transform.Find("1_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(false);				
				}

				if( nShopData.m_BonusCount[1] > 0)
				{
					m_PopUpItem.transform.Find("2_Btn").transform.Find("BonusCount").gameObject.SetActive(true);
					m_PopUpItem.transform.Find("2_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(true);
					m_PopUpItem.transform.Find("2_Btn").transform.Find("BonusCountLabel").GetComponent<UILabel>().text		= string.Format(BCommonStringTBL.GetStringG(1181276), nShopData.m_BonusCount[1]);
				}
				else
				{
					m_PopUpItem.transform.Find("2_Btn").transform.Find("BonusCount").gameObject.SetActive(false);
					m_PopUpItem.transform.Find("2_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(false);				
				}

				if( nShopData.m_BonusCount[2] > 0)
				{
					m_PopUpItem.transform.Find("3_Btn").transform.Find("BonusCount").gameObject.SetActive(true);
					m_PopUpItem.transform.Find("3_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(true);
					m_PopUpItem.transform.Find("3_Btn").transform.Find("BonusCountLabel").GetComponent<UILabel>().text		= string.Format(BCommonStringTBL.GetStringG(1181276), nShopData.m_BonusCount[2]);
				}
				else
				{
					m_PopUpItem.transform.Find("3_Btn").transform.Find("BonusCount").gameObject.SetActive(false);
					m_PopUpItem.transform.Find("3_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(false);				
				}
			}
			else
			{
				m_PopUpItem.transform.Find("1_Btn").transform.Find("BonusCount").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("1_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("2_Btn").transform.Find("BonusCount").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("2_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("3_Btn").transform.Find("BonusCount").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("3_Btn").transform.Find("BonusCountLabel").gameObject.SetActive(false);				
			}			

			//각 버튼 사용 권한 여부, 사용 권한 아이콘 갱신
			if( nShopData.m_ProductCount[0] <= 0 )
			{
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().normalSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().hoverSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().pressedSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().disabledSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("1_Btn").transform.Find("Background").GetComponent<UISprite>().spriteName = "btn_outside_01_inactive";
			}
			else
			{
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().normalSprite		= "com_btn03_non";
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().hoverSprite		= "com_btn03_over";
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().pressedSprite		= "com_btn03_over";
				m_PopUpItem.transform.Find("1_Btn").GetComponent<UIButton>().disabledSprite		= "com_btn03_non";
				m_PopUpItem.transform.Find("1_Btn").transform.Find("Background").GetComponent<UISprite>().spriteName = "com_btn03_non";
			}

			if( nShopData.m_ProductCount[1] <= 0 )
			{
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().normalSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().hoverSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().pressedSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().disabledSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Background").GetComponent<UISprite>().spriteName = "btn_outside_01_inactive";
			}
			else
			{
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().normalSprite		= "com_btn03_non";
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().hoverSprite		= "com_btn03_over";
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().pressedSprite		= "com_btn03_over";
				m_PopUpItem.transform.Find("2_Btn").GetComponent<UIButton>().disabledSprite		= "com_btn03_non";
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Background").GetComponent<UISprite>().spriteName = "com_btn03_non";
			}

			if( nShopData.m_ProductCount[2] <= 0 )
			{
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().normalSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().hoverSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().pressedSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().disabledSprite		= "btn_outside_01_inactive";
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Background").GetComponent<UISprite>().spriteName = "btn_outside_01_inactive";
			}
			else
			{
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().normalSprite		= "com_btn03_non";
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().hoverSprite		= "com_btn03_over";
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().pressedSprite		= "com_btn03_over";
				m_PopUpItem.transform.Find("3_Btn").GetComponent<UIButton>().disabledSprite		= "com_btn03_non";
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Background").GetComponent<UISprite>().spriteName = "com_btn03_non";
			}			

			//각 버튼 내 수량 텍스트 갱신
			m_PopUpItem.transform.Find("1_Btn").transform.Find("Count").GetComponent<UILabel>().text		= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "X" + nShopData.m_ProductCount[0].ToString("N0");
			m_PopUpItem.transform.Find("2_Btn").transform.Find("Count").GetComponent<UILabel>().text		= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "X" + nShopData.m_ProductCount[1].ToString("N0");
			m_PopUpItem.transform.Find("3_Btn").transform.Find("Count").GetComponent<UILabel>().text		= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "X" + nShopData.m_ProductCount[2].ToString("N0");
			// Uniform products overwrite the text above with the count followed by a string-table
			// suffix instead of the "X" prefix.
			if (nShopData.m_Category == eShopTBL_Category.UNIFORM)
			{
				m_PopUpItem.transform.Find("1_Btn").transform.Find("Count").GetComponent<UILabel>().text	= nShopData.m_ProductCount[0] <= 0 ? string.Empty : nShopData.m_ProductCount[0].ToString("N0") + BCommonStringTBL.GetStringG(220747);
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Count").GetComponent<UILabel>().text	= nShopData.m_ProductCount[1] <= 0 ? string.Empty : nShopData.m_ProductCount[1].ToString("N0") + BCommonStringTBL.GetStringG(220747);
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Count").GetComponent<UILabel>().text	= nShopData.m_ProductCount[2] <= 0 ? string.Empty : nShopData.m_ProductCount[2].ToString("N0") + BCommonStringTBL.GetStringG(220747);
			}

			// On sale, the Event child replaces Normal on all three buttons. Below, each available
			// button gets the buy-method icon, and MakePixelPerfect resizes it only when a sprite
			// name was set.
			if( nShopData.m_SaleIcon == true )
			{
				m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").gameObject.SetActive(false);

				m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").gameObject.SetActive(true);
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").gameObject.SetActive(true);
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").gameObject.SetActive(true);

				if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.GOLD )
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon01gold";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon01gold";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon01gold";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR )
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon02star";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon02star";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon02star";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.MILEAGE)
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon03";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon03";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon03";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
				{
					// Cash products take their currency icon from the charge row's m_PID instead
					// of a fixed sprite.
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : Utility.GetCurrencyImage(nCharge.m_PID);
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : Utility.GetCurrencyImage(nCharge.m_PID);
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : Utility.GetCurrencyImage(nCharge.m_PID);
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.FRIENDPOINT)
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon05f1";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon05f1";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon05f1";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}

				// On a cash sale, Price shows the store's localized string for m_PID, and
				// SalePrice is looked up in the string table using the price value as the key. No
				// coupon label is bound, so coupons never rewrite cash prices.
				if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text					= HiveManager.GetInAppString(nCharge.m_PID);
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text				= nShopData.m_ProductCount[0] <= 0 ? string.Empty : BCommonStringTBL.GetStringG((uint)nShopData.m_ProductPrice[0]);
				}
				else
				{
					// For other currencies, Price shows the unit price and SalePrice the price
					// actually charged. SalePrice becomes the coupon label, and the charged price
					// is kept as the pre-coupon price.
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : nShopData.m_ProductUnitPrice[0].ToString("N0");
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text				= nShopData.m_ProductCount[0] <= 0 ? string.Empty : nShopData.m_ProductPrice[0].ToString("N0");
					
					m_CouponLabel[0] = m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>();
					m_BeforeCoupon[0] = (int)nShopData.m_ProductPrice[0];
				}
				// The strike-through slash is shown, then hidden again for a button with no
				// product.
				m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Slash").GetComponent<UISprite>().gameObject.SetActive(true);

				if( nShopData.m_ProductCount[0] <= 0 )
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").transform.Find("Slash").GetComponent<UISprite>().gameObject.SetActive(false);
				}				

				if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
				{
					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text					= HiveManager.GetInAppString(nCharge.m_PID);
					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text				= nShopData.m_ProductCount[1] <= 0 ? string.Empty : BCommonStringTBL.GetStringG((uint)nShopData.m_ProductPrice[1]);
				}
				else
				{
					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : nShopData.m_ProductUnitPrice[1].ToString("N0");
					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text				= nShopData.m_ProductCount[1] <= 0 ? string.Empty : nShopData.m_ProductPrice[1].ToString("N0");

					m_CouponLabel[1] = m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>();
					m_BeforeCoupon[1] = (int)nShopData.m_ProductPrice[1];
				}
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Slash").GetComponent<UISprite>().gameObject.SetActive(true);

				if( nShopData.m_ProductCount[1] <= 0 )
				{
					m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").transform.Find("Slash").GetComponent<UISprite>().gameObject.SetActive(false);
				}				

				if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
				{
					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text					= HiveManager.GetInAppString(nCharge.m_PID);
					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text				= nShopData.m_ProductCount[2] <= 0 ? string.Empty : BCommonStringTBL.GetStringG((uint)nShopData.m_ProductPrice[2]);
				}
				else
				{
					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : nShopData.m_ProductUnitPrice[2].ToString("N0");
					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>().text				= nShopData.m_ProductCount[2] <= 0 ? string.Empty : nShopData.m_ProductPrice[2].ToString("N0");
					
					m_CouponLabel[2] = m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("SalePrice").GetComponent<UILabel>();
					m_BeforeCoupon[2] = (int)nShopData.m_ProductPrice[2];
				}
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Slash").GetComponent<UISprite>().gameObject.SetActive(true);

				if( nShopData.m_ProductCount[2] <= 0 )
				{
					m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").transform.Find("Slash").GetComponent<UISprite>().gameObject.SetActive(false);
				}
			}
			else 
			{
				// Without a sale, Normal is shown and Event is hidden, and icons follow the same
				// buy-method choice as above.
				m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").gameObject.SetActive(true);
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").gameObject.SetActive(true);
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").gameObject.SetActive(true);

				m_PopUpItem.transform.Find("1_Btn").transform.Find("Event").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("2_Btn").transform.Find("Event").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("3_Btn").transform.Find("Event").gameObject.SetActive(false);

				if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.GOLD )
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon01gold";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon01gold";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon01gold";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR )
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon02star";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon02star";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon02star";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.MILEAGE)
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon03";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon03";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon03";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
				{
					// Cash products bring back the popup information button after SetPopUp hid it
					// at the start.
					Control_InformationBtnPopup(true);
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : Utility.GetCurrencyImage(nCharge.m_PID);
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : Utility.GetCurrencyImage(nCharge.m_PID);
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : Utility.GetCurrencyImage(nCharge.m_PID);
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}
				else if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.FRIENDPOINT)
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : "com_icon05f1";
					if( m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : "com_icon05f1";
					if( m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}

					m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : "com_icon05f1";
					if( m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().spriteName != string.Empty )
					{
						m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Icon").GetComponent<UISprite>().MakePixelPerfect();
					}
				}


				// Cash prices show the store string for m_PID on every available button. Non-cash
				// prices show m_ProductPrice and bind all three Normal/Price labels for coupon
				// rewriting.
				if( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : HiveManager.GetInAppString(nCharge.m_PID);
					m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : HiveManager.GetInAppString(nCharge.m_PID);
					m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : HiveManager.GetInAppString(nCharge.m_PID);
				}
				else
				{
					m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[0] <= 0 ? string.Empty : nShopData.m_ProductPrice[0].ToString("N0");
					m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[1] <= 0 ? string.Empty : nShopData.m_ProductPrice[1].ToString("N0");
					m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>().text					= nShopData.m_ProductCount[2] <= 0 ? string.Empty : nShopData.m_ProductPrice[2].ToString("N0");
					
					m_CouponLabel[0] = m_PopUpItem.transform.Find("1_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>();
					m_CouponLabel[1] = m_PopUpItem.transform.Find("2_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>();
					m_CouponLabel[2] = m_PopUpItem.transform.Find("3_Btn").transform.Find("Normal").transform.Find("Price").GetComponent<UILabel>();
					m_BeforeCoupon[0] = (int)nShopData.m_ProductPrice[0];
					m_BeforeCoupon[1] = (int)nShopData.m_ProductPrice[1];
					m_BeforeCoupon[2] = (int)nShopData.m_ProductPrice[2];
				}
			}

			// With the event band shown, the three buttons sit at local y -124, otherwise at -136.
			// Their x and z are kept.
			float nSize = 0.0f;
			if( nShopData.m_BonusIcon == eShopTBL_BonusIcon.BONUS_EVENT )
			{
				m_PopUpItem.transform.Find("Band").gameObject.SetActive(true);
				m_PopUpItem.transform.Find("BandExplain").gameObject.SetActive(true);

				m_PopUpItem.transform.Find("Band").transform.Find("Label").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG((uint)nShopData.m_BonusIconString);
				m_PopUpItem.transform.Find("BandExplain").transform.Find("Label").GetComponent<UILabel>().text		= BCommonStringTBL.GetStringG((uint)nShopData.m_BonusItemName);


				nSize = -124.0f;
				m_PopUpItem.transform.Find("1_Btn").localPosition = new Vector3(m_PopUpItem.transform.Find("1_Btn").localPosition.x,nSize,m_PopUpItem.transform.Find("1_Btn").localPosition.z);
				m_PopUpItem.transform.Find("2_Btn").localPosition = new Vector3(m_PopUpItem.transform.Find("2_Btn").localPosition.x,nSize,m_PopUpItem.transform.Find("2_Btn").localPosition.z);
				m_PopUpItem.transform.Find("3_Btn").localPosition = new Vector3(m_PopUpItem.transform.Find("3_Btn").localPosition.x,nSize,m_PopUpItem.transform.Find("3_Btn").localPosition.z);		
			}	
			else
			{
				m_PopUpItem.transform.Find("Band").gameObject.SetActive(false);
				m_PopUpItem.transform.Find("BandExplain").gameObject.SetActive(false);

				nSize = -136.0f;
				m_PopUpItem.transform.Find("1_Btn").localPosition = new Vector3(m_PopUpItem.transform.Find("1_Btn").localPosition.x,nSize,m_PopUpItem.transform.Find("1_Btn").localPosition.z);
				m_PopUpItem.transform.Find("2_Btn").localPosition = new Vector3(m_PopUpItem.transform.Find("2_Btn").localPosition.x,nSize,m_PopUpItem.transform.Find("2_Btn").localPosition.z);
				m_PopUpItem.transform.Find("3_Btn").localPosition = new Vector3(m_PopUpItem.transform.Find("3_Btn").localPosition.x,nSize,m_PopUpItem.transform.Find("3_Btn").localPosition.z);		

			}

			// The money body is not used by item products.
			m_PopUpMoney.SetActive(false);
		}

		// 정보 UI
		if(!m_InfoGroup.activeSelf)
		{
			m_InfoGroup.SetActive(true);
		}

		// 등급
		if(nItem.MinGrade <= 0 || nItem.MaxGrade <= 0)
		{
			m_InfoGroup.transform.Find("GradeLabel").GetComponent<UILabel>().text				= string.Empty;
			m_InfoGroup.transform.Find("Grade").gameObject.SetActive(false);
		}
		else if((int)nItem.InvenCheckType < 3)
		{
			m_InfoGroup.transform.Find("GradeLabel").GetComponent<UILabel>().text				= BCommonStringTBL.GetStringG(1060448);
			m_InfoGroup.transform.Find("Grade").gameObject.SetActive(true);

			// 등급 - B
			m_InfoGroup.transform.Find("Grade").transform.Find("B").transform.Find("B_Grade").gameObject.SetActive(false);
			// 등급 - S
			m_InfoGroup.transform.Find("Grade").transform.Find("S").transform.Find("S_Grade").gameObject.SetActive(false);
			// 등급 - G
			m_InfoGroup.transform.Find("Grade").transform.Find("G").transform.Find("G_Grade").gameObject.SetActive(false);
			// 등급 - P
			m_InfoGroup.transform.Find("Grade").transform.Find("P").transform.Find("P_Grade").gameObject.SetActive(false);
			// 등급 - SE
			m_InfoGroup.transform.Find("Grade").transform.Find("SE").transform.Find("SE_Grade").gameObject.SetActive(false);
			// 등급 - BE
			m_InfoGroup.transform.Find("Grade").transform.Find("BE").transform.Find("BE_Grade").gameObject.SetActive(false);

			// Each of the six markers lights when its grade number 1..6 lies inside [MinGrade,
			// MaxGrade]. For example, Min 2 and Max 4 light S, G and P.
			if( nItem.MinGrade <= 1 && 1 <= nItem.MaxGrade )
			{
				m_InfoGroup.transform.Find("Grade").transform.Find("B").transform.Find("B_Grade").gameObject.SetActive(true);
			}
			if( nItem.MinGrade <= 2 && 2 <= nItem.MaxGrade )
			{
				m_InfoGroup.transform.Find("Grade").transform.Find("S").transform.Find("S_Grade").gameObject.SetActive(true);
			}
			if( nItem.MinGrade <= 3 && 3 <= nItem.MaxGrade )
			{
				m_InfoGroup.transform.Find("Grade").transform.Find("G").transform.Find("G_Grade").gameObject.SetActive(true);
			}
			if( nItem.MinGrade <= 4 && 4 <= nItem.MaxGrade )
			{
				m_InfoGroup.transform.Find("Grade").transform.Find("P").transform.Find("P_Grade").gameObject.SetActive(true);
			}
			if( nItem.MinGrade <= 5 && 5 <= nItem.MaxGrade )
			{
				m_InfoGroup.transform.Find("Grade").transform.Find("SE").transform.Find("SE_Grade").gameObject.SetActive(true);
			}
			if( nItem.MinGrade <= 6 && 6 <= nItem.MaxGrade )
			{
				m_InfoGroup.transform.Find("Grade").transform.Find("BE").transform.Find("BE_Grade").gameObject.SetActive(true);
			}
		}		

		// 안내문
		m_InfoGroup.transform.Find("ExplainLabel").GetComponent<UILabel>().text			= BCommonStringTBL.GetStringG(1015114);
		m_InfoGroup.transform.Find("Explain").GetComponent<UILabel>().text				= BCommonStringTBL.GetStringG(nItem.ItemDescIndex);

		// The second description pair appears only when the item has a positive second description
		// index.
		if( nItem.ItemDescIndex2 <= 0 )
		{
			m_InfoGroup.transform.Find("ExplainLabel2").gameObject.SetActive(false);
			m_InfoGroup.transform.Find("Explain2").gameObject.SetActive(false);
		}
		else
		{
			m_InfoGroup.transform.Find("ExplainLabel2").gameObject.SetActive(true);
			m_InfoGroup.transform.Find("Explain2").gameObject.SetActive(true);
			m_InfoGroup.transform.Find("ExplainLabel2").GetComponent<UILabel>().text			= BCommonStringTBL.GetStringG(1190028);
			m_InfoGroup.transform.Find("Explain2").GetComponent<UILabel>().text					= BCommonStringTBL.GetStringG(nItem.ItemDescIndex2);
		}

		// Adds up the three pre-coupon prices. Closing the popup resets them to zero, so they hold
		// only what the non-cash item branches wrote this time. For example, with a minimum of 500
		// and prices 100, 200 and 150, the total is 450, so coupons are disabled. STAR and GOLD
		// packs leave zeros and are disabled too.
		int couponMinPrice = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_COUPONMINPRICE);
		int totalPrice = 0;
		for (int i = 0; i < m_BeforeCoupon.Length; ++i) {
			totalPrice += m_BeforeCoupon[i];
		}
		if (totalPrice <= couponMinPrice) {
			this.canUseCoupon = false;
		}

		// Applies the INFO state set at the start, so the popup opens on the information tab.
		this.settingUI();
	}

	private void ShopListFind()
	{
		// Does nothing unless a PREMIUM or VIP popup is open.
		if( m_PopUpData != null )
		{
			//수치 갱신 전 팝업 가능 여부를 확인한다
			for( int i = 0 ; i < m_Manager.m_ShopDataList.Count ; i++ )
			{
				// Matches by product UID and expects a grid child named "ShopSlot_" plus the
				// matching index. Setting i to Count ends the loop after the first match.
				if( m_PopUpData.m_UID == m_Manager.m_ShopDataList[i].m_UID )
				{
					m_PopUpGameObject		                = m_ShopGrid.transform.Find("ShopSlot_" + i).gameObject;
					m_PopUpScript			                = m_PopUpGameObject.GetComponent<ShopListItem>();
					i						                = m_Manager.m_ShopDataList.Count;
				}
			}
			
			//수치 갱신 전 팝업 가능 여부에 따른 행위 분기
			if( m_PopUpGameObject != null )
			{
				// The list slot owns the live value, so its Top/Label colour and text are copied
				// into the popup each time this runs.
				m_PopUpItem.transform.Find("ItemInfo").transform.Find("Label").GetComponent<UILabel>().color			= m_PopUpGameObject.transform.Find("Top").transform.Find("Label").GetComponent<UILabel>().color;
				m_PopUpItem.transform.Find("ItemInfo").transform.Find("Label").GetComponent<UILabel>().text			= m_PopUpGameObject.transform.Find("Top").transform.Find("Label").GetComponent<UILabel>().text;
			}
			else
			{
				// Without a slot for the product, the popup references are dropped and the label
				// is blanked, which also stops further per-frame searches.
				m_PopUpData = null;
				m_PopUpGameObject = null;
				m_PopUpScript = null;
				m_PopUpItem.transform.Find("ItemInfo").transform.Find("Label").GetComponent<UILabel>().text			= string.Empty;
			}
		}
	}
	#endregion
	//팝업
	private void SetPopUpActive(bool nVal)
	{
		// Closing resets coupon pricing: no bound labels, zero pre-coupon prices, no selected
		// coupon, and the coupon item objects destroyed.
		if (nVal == false)
		{
			for (int i = 0; i < m_CouponLabel.Length; ++i)
			{
				m_CouponLabel[i] = null;
				m_BeforeCoupon[i] = 0;
			}

			m_SelectCoupon = null;

			for (int i = 0; i < this.couponList.Count; ++i) {
				// Unparents each item before Destroy because destruction is deferred to the end of
				// the frame, and the grid must not count them when it re-sorts below.
				this.couponList[i].transform.parent = null;
				GameObject.Destroy(this.couponList[i]);
				this.couponList[i] = null;
			}
			this.couponList.Clear();
			this.m_CouponGrid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		}

		// Opening activates all three objects; SetPopUp then hides the body it does not use.
		m_PopUp.SetActive(nVal);
		m_PopUpItem.SetActive(nVal);
		m_PopUpMoney.SetActive(nVal);

		// Clearing these after closing is what stops ShopListFind's per-frame work.
		if (nVal == false)
		{
			m_PopUpData				        = null;
			m_PopUpGameObject		        = null;
			m_PopUpScript	= null;
		}
	}	
	
	#region 이펙트
	//UI: 카드 획득 이펙트
	public void PlayCardOpenEffect(List<PlayerCard> CardList)
	{
		// The card-open effect is created under "Anchor" on first use and reused afterwards; the
		// three card effect methods share it.
		if( m_CardOpenEffect == null )
		{
			m_CardOpenEffect	= ICreate.Create<CardOpenEffect>("Anchor","UI/TeamManagement/CardOpenEffect");
		}
		// Passes the manager's repeat-purchase index and the current product so the effect can
		// follow the purchase that produced these cards.
		m_CardOpenEffect.PlayEffect(CardList,m_Manager.m_OneMoreBuyIdx,m_ShopData);
	}

	//UI: 코치 획득 이펙트
	public void CoachCardOpenEffect(List<int> nInputItemIDList)
	{
		// Converts the item ids to table entries in the same order before playing the shared card
		// effect.
		List<ItemInfo> nList = new List<ItemInfo>();

		for(int i = 0; i < nInputItemIDList.Count; i++)
		{
			ItemInfo nItem = BItemTBL.GetItem((uint)nInputItemIDList[i]);
			nList.Add(nItem);
		}

		if( m_CardOpenEffect == null )
		{
			m_CardOpenEffect	= ICreate.Create<CardOpenEffect>("Anchor","UI/TeamManagement/CardOpenEffect");
		}
		m_CardOpenEffect.PlayEffect(nList,m_Manager.m_OneMoreBuyIdx,m_ShopData);			
	}	
	
	//UI: 커맨더 획득 이펙트
	public void CommanderCardOpenEffect(List<StaffCard> CardList)
	{		
		if( m_CardOpenEffect == null )
		{
			m_CardOpenEffect	= ICreate.Create<CardOpenEffect>("Anchor","UI/TeamManagement/CardOpenEffect");
		}
		m_CardOpenEffect.PlayEffect(CardList,m_Manager.m_OneMoreBuyIdx,m_ShopData);
	}

	//UI: 럭키 뽑기 이펙트
	public void LuckyPullEffect(LuckyPullData nLuckyPullData,bool nIsRefresh)
	{
		// Null data does nothing. When the manager's current lucky-pull data has run out of time,
		// a list refresh is requested instead of playing the effect.
		if( nLuckyPullData == null )
		{
			return;
		}
		else if( m_Manager.m_LuckyPullData.m_RemainTime <= 0 )
		{
			m_Manager._REQ_LUCKYPULL_LIST(true);
			return;
		}

		// The first call creates the effect. A later non-refresh call destroys the existing
		// instance, found by Unity's "(Clone)" suffix under Anchor, and creates a fresh one. A
		// refresh call reuses the existing instance.
		if( m_LuckyPullEffect == null )
		{
			m_LuckyPullEffect	= ICreate.Create<LuckyPullEffect>("Anchor","UI/Shop/LuckyPullEffect");
		}
		else if( nIsRefresh == false )
		{
			Transform nAnchor = GameObject.Find("Anchor").transform;
			GameObject nRandomBoxPopUpPrefab	= nAnchor.transform.Find("LuckyPullEffect(Clone)").gameObject;
			if (nRandomBoxPopUpPrefab != null)
			{
				GameObject.Destroy(nRandomBoxPopUpPrefab);
			}
			m_LuckyPullEffect				= null;
			m_LuckyPullEffect	= ICreate.Create<LuckyPullEffect>("Anchor","UI/Shop/LuckyPullEffect");
		}
		m_LuckyPullEffect.Control_PlayEffect(nLuckyPullData,nIsRefresh);
	}

	/// <summary>
	/// Both of these expect LuckyPullEffect to have created the effect object first.
	/// </summary>
	public void LuckyPullEffectRefresh()
	{
		m_LuckyPullEffect.LuckyPullEffectRefresh();
	}	
	
	public void LuckyPullEffectExit()
	{
		m_LuckyPullEffect.OnExit();
	}

	/////////////////////
	//UI: 랜덤 박스 보상
	public void ShowRandomBox(List<int> UIDList,List<int> CountList,uint nInvenUID,bool nIsInvenID = true, uint nEffectValue = 0)
	{
		// The random-box popup is created under "Anchor" on first use and reused for later
		// rewards.
		if( m_RandomBoxPopUp == null )
		{
			m_RandomBoxPopUp	= ICreate.Create<RandomBoxPopUp>("Anchor","UI/Effect/Randombox");
		}
		
		m_RandomBoxPopUp.OnEnter(UIDList,CountList,nInvenUID,nIsInvenID,nEffectValue);
	}
	#endregion
	
	#region 버튼 이벤트
	//상점 목록 리스트 - 수량 선택 구매
	public void Set3BtnBuyItem(int nIdx)
	{
		// While the tutorial is active, a purchase attempt only closes the popup.
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			SetPopUpActive(false);
			return;
		}

		//VIP 등급 부족
		if( m_ShopData != null && GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade < m_ShopData.m_VipGrade )
		{
			VipInfo nVipInfo = BVipBenefitTBL.GetData(E_VIP_BENEFITS.eVB_GRADE_POINT);
			int nNeedPoint = 0;
			if( nVipInfo.value.Length > GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.btVipGrade + 1 )
			{
				nNeedPoint = nVipInfo.value[(int)m_ShopData.m_VipGrade] - GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.nTotalVipPoint;
			}
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000598), false, null, null,
														"\n\n\n" + string.Format(BCommonStringTBL.GetStringG(7001803), m_ShopData.m_VipGrade, nNeedPoint)));
			return;
		}

		// A button with no product does nothing and leaves the popup open.
		if( m_ShopData.m_ProductCount[nIdx] > 0 )
		{
			// Cash products outside the STAR menu go straight to the payment flow with the charge
			// UID and product UID, bypassing coupons and repeat purchases.
			if( m_SelectMenu != eShopTBL_Category.STAR && m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH )
			{
				BCommonCharge nCharge = BCommonChargeTBL.GetData((uint)m_ShopData.m_AndroidID);
				GlobalUIManager.Instance._REQ_PAY_START((int)nCharge.m_UID, m_ShopData.m_UID);
			}
			else if( m_Manager.m_OneMoreBuyAgain == false )
			{
				// A coupon id is sought only when coupons are allowed, one is selected and this
				// button's price exceeds the minimum. If the selected coupon is no longer found,
				// the id stays -1 and the full price is charged.
				int nCouponID = -1;
				int nPrice = (int)m_ShopData.m_ProductPrice[nIdx];
				int nCouponMinPrice = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_COUPONMINPRICE);
				if( this.canUseCoupon && m_SelectCoupon != null && nPrice > nCouponMinPrice )
				{
					nCouponID = getCouponInvenID();
				}
				if( nCouponID != -1 )
				{
					// The discounted price comes from m_AfterCoupon, which OnclickCoupon filled
					// when the coupon was chosen.
					nPrice = m_AfterCoupon[nIdx];
				}

				//인벤 확장 한도 확인
				ItemInfo nItem = BItemTBL.GetItem((uint)m_ShopData.m_BuyItemUID);
				// Inventory expansion items are refused once the slot counts reach their caps: 150
				// for pitchers and batters, 50 for normal items. The refusal message is shown and
				// the purchase popup stays open.
				if( nItem.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND )
				{
					if( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount >= 150 )
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001464), false, null, null, string.Empty));
						return;
					}
				}
				else if( nItem.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND )
				{
					if( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount >= 150 )
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001465), false, null, null, string.Empty));
						return;
					}
				}
				else if( nItem.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND )
				{
					if( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btNormalInvenCount >= 50 )
					{
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001487), false, null, null, string.Empty));
						return;
					}
				}

				// The request is sent only when CheckData accepts the buy method and price. The
				// index becomes the buy-count type, and the manager remembers the quantity.
				// Repeat-purchase tracking starts only for purchases that were actually sent.
				if( GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckData(m_ShopData.m_BuyMethod, nPrice, false) )
				{
					m_Manager.m_BuyCount = m_ShopData.m_ProductCount[nIdx];
					m_Manager._REQ_SHOPBUY(m_ShopData.m_UID, m_ShopData.m_BuyMethod, (eShopTBL_BuyCountType)nIdx, nPrice, nCouponID);
					Control_CheckOneMoreBuy(m_ShopData, nIdx);
				}
			}
			else
			{
				//반복구매
				m_Manager.m_BuyCount = m_ShopData.m_ProductCount[nIdx];
				m_Manager._REQ_SHOPBUY(m_ShopData.m_UID, m_ShopData.m_BuyMethod, (eShopTBL_BuyCountType)nIdx, (int)m_ShopData.m_ProductOneMorePrice[nIdx], 0);
				Control_InitOneMoreBuy(false);
			}
			// Every path that reaches here closes the popup, which also discards the coupon
			// choice.
			SetPopUpActive(false);
		}
	}

	//카테고리별 상점 목록 갱신
	public void SetCategoryList(bool nRefresh)
	{
		// Category values start at 1, so PREMIUM at value 1 reads entry 0 of m_CategoryList.
		int nCategoryIdx = (int)m_SelectMenu - 1;

		// When the category's data is already loaded, a refresh copies it into the working list
		// and redraws; otherwise the popup is just closed. When it is not loaded yet, a shop-list
		// request goes to the manager.
		if( m_Manager.m_CategoryList[nCategoryIdx].m_NetCheck == true )
		{
			if( nRefresh == true )
			{
				m_Manager.m_ShopDataList.Clear();
				for(int i = 0; i < m_Manager.m_CategoryList[nCategoryIdx].m_ShopDataList.Count; i++)
				{
					m_Manager.m_ShopDataList.Add(m_Manager.m_CategoryList[nCategoryIdx].m_ShopDataList[i]);
				}
				SelectShopMenu();
			}
			else
			{
				SetPopUpActive(false);
			}
		}
		else
		{
			m_Manager._REQ_SHOPLIST();
		}
	}

	//UI: 좌측 상단 메뉴
	public void OnClick_HomeBtn()
	{
		//코치 리그룸 다른곳에서 진입했는지 체크
		if( Singlton<LeagueManager>.I.m_LeagueInfo.IsLeagueMatchPlaying() == true )
		{
			if( Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().m_LeaugeMatchState == LEAGUE_MATCH_STATE.eLMS_RESULT ||
				Singlton<LeagueManager>.I.m_LeagueInfo.GetMatchInfo().m_LeaugeMatchState == LEAGUE_MATCH_STATE.eLMS_END )
			{
				GameScene nLeagueGameScene = LeagueManager.LeagueInfo.GetLeagueGameScene();
				GlobalData.GetLevelManager().PushScene(nLeagueGameScene, false);
			}
		}
		
		// Resets the shop menu stored on the level manager to PREMIUM before leaving this scene.
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
		GlobalData.GetLevelManager().PopScene(false, false);
	}
	
	public void OnClick_PremiumShopBtn()
	{
		// Every category button reacts only when the category actually changes. It switches,
		// reloads the list, then updates the information button and uniform toggles for the new
		// category.
		if( m_SelectMenu != eShopTBL_Category.PREMIUM )
		{
			m_SelectMenu	= eShopTBL_Category.PREMIUM;
			SetCategoryList(true);
			Control_TopButton();
		}
	}
	
	public void OnClick_PlayerShopBtn()
	{
		if( m_SelectMenu != eShopTBL_Category.PLAYER )
		{
			m_SelectMenu	= eShopTBL_Category.PLAYER;
			SetCategoryList(true);
			Control_TopButton();				
		}
	}

	public void OnClick_ItemShopBtn()
	{
		if( m_SelectMenu != eShopTBL_Category.ITEM )
		{
			m_SelectMenu		= eShopTBL_Category.ITEM;
			SetCategoryList(true);
			Control_TopButton();				
		}
	}
	
	public void OnClick_UniformShopBtn()
	{
		if( m_SelectMenu != eShopTBL_Category.UNIFORM )
		{
			m_SelectMenu		= eShopTBL_Category.UNIFORM;
			SetCategoryList(true);
			Control_TopButton();
		}
	}
	
	public void OnClick_VipShopBtn()
	{
		if( m_SelectMenu != eShopTBL_Category.VIP )
		{
			m_SelectMenu	= eShopTBL_Category.VIP;
			SetCategoryList(true);
			Control_TopButton();
		}
	}
	
	public void OnClick_GoldShopBtn()
	{
		if( m_SelectMenu != eShopTBL_Category.GOLD )
		{
			m_SelectMenu	= eShopTBL_Category.GOLD;
			SetCategoryList(true);
			Control_TopButton();
		}
	}
	
	public void OnClick_StarShopBtn()
	{
		if( m_SelectMenu != eShopTBL_Category.STAR )
		{
			m_SelectMenu	= eShopTBL_Category.STAR;
			SetCategoryList(true);
			Control_TopButton();
		}
	}

	//UI: 공지사항 이벤트 재화구입으로 이동
	public void OnGo_StarShop(GameObject go)
	{
		if( m_SelectMenu != eShopTBL_Category.STAR )
		{
			// Used as the OK callback of the not-enough-stars popup. It switches only when the
			// common-table in-app charge value is 1.
			if( BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) != 1 )
			{
				return;
			}

			m_SelectMenu	= eShopTBL_Category.STAR;
			SetCategoryList(true);
		}
	}

	//UI: 공지사항 이벤트 교환소로 이동
	public void OnGo_GoldShop(GameObject go)
	{
		if( m_SelectMenu != eShopTBL_Category.GOLD )
		{
			m_SelectMenu	= eShopTBL_Category.GOLD;
			SetCategoryList(true);
		}
	}

	/////////////////////////////////////////////////////////////////////////////
	//상점 목록 리스트 - 대화창
	public void OnClick_SelectBtn(ShopProductInfo nShopData, int nBuyCheck)
	{
		// Choosing a new product cancels any pending repeat purchase before the popup logic runs.
		Control_InitOneMoreBuy(true);

		m_ShopData			= nShopData;
		// The slot's buy-check value decides whether the popup opens or a message explains why the
		// product cannot be bought.
		SelectBuyPopUp((eShopListItem)nBuyCheck, true);
	}
	
	//상점 목록 리스트 - 대화창 in
	private void OnClick_FreeBtn(bool nFreeStar)
	{
		// A true flag opens the offerwall promotion. A false flag plays the lucky pull, but only
		// after confirming that the batter and then the pitcher inventories still have slots
		// beyond their last used index.
		if( nFreeStar == true )
		{
			HiveManager.ShowPromotion("offerwall", false);
		}
		else
		{
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount <= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex())
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1181389),true));
				return;
			}
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount <= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex())
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1181388),true));
				return;
			}

			LuckyPullEffect(m_Manager.m_LuckyPullData,false);
		}
	}
	
	//상점 목록 리스트 - 대화창 닫기
	public void OnClick_CloseBtn()
	{
		SetPopUpActive(false);
	}
	
	//상점 목록 리스트 - 대화창 OK
	public void OnClick_OkBtn()
	{
		// Closes the popup first; m_ShopData survives because SetPopUpActive does not clear it.
		SetPopUpActive(false);
		
		BCommonCharge nCharge			= BCommonChargeTBL.GetData((uint)m_ShopData.m_AndroidID);		
		// Cash packs start payment with the product UID, or with product 0 when bought from the
		// STAR menu.
		if ( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.CASH)
		{
			//재화구입
			if( m_SelectMenu != eShopTBL_Category.STAR )
			{
				GlobalUIManager.Instance._REQ_PAY_START((int)nCharge.m_UID,m_ShopData.m_UID);
				return;
			}
			//특별한 패키지
			else
			{
				GlobalUIManager.Instance._REQ_PAY_START((int)nCharge.m_UID,0);
				return;
			}
		}
		
		//일반규칙 재화거래
		if ( m_ShopData.m_BuyMethod == eShopTBL_BuyMethod.STAR)
		{
			// Star purchases go through when the pack's star cost is within the player's m_nCash.
			// Otherwise the player gets either a jump to the star shop or a plain notice,
			// depending on the in-app charge setting.
			if (nCharge.m_UseStar <= GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash)
			{
				GlobalUIManager.Instance._REQ_GOLD_PAYMENT((int)nCharge.m_UID);
				return;
			}
			else
			{
				if( BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1 )
				{
					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567),
																			BCommonStringTBL.GetStringG(220468),
																			false,
																			OnGo_StarShop,
																			null));
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1006012),false));	
				}
				return;
			}
		}
	}
	
	//상점 목록 리스트 - 확인하기
	public void OnClick_1Btn()
	{
		// The three quantity buttons share this logic and differ only in their index 0, 1 or 2.
		int nClickIndex =		0;
		
		//일반/팝업규칙
		if( m_SelectMenu == eShopTBL_Category.PREMIUM || m_SelectMenu == eShopTBL_Category.VIP )
		{
			//일반 규칙
			if( m_PopUpData != null )
			{	
				SelectBuyPopUp(m_PopUpScript.m_BuyCheck, false, nClickIndex);		
			}
			//특수 규칙
			else if( m_Manager.m_OneMoreBuyAgain == true )
			{
				ShopListItem nCheckOneMoreBuyScript = Control_CheckProductOneMoreBuy();
				if( nCheckOneMoreBuyScript != null )
				{
					SelectBuyPopUp(nCheckOneMoreBuyScript.m_BuyCheck, false, nClickIndex);
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, m_Manager.OnErrorBack, null,string.Empty));
				}
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, m_Manager.OnErrorBack, null,string.Empty));
			}			
		}
		//팝업규칙 3버튼 선택
		else
		{
			// Other categories buy directly, without a buy-check lookup.
			Set3BtnBuyItem(nClickIndex);
		}			
	}
	
	public void OnClick_2Btn()
	{
		int nClickIndex =		1;
		
		//일반/팝업규칙
		if( m_SelectMenu == eShopTBL_Category.PREMIUM || m_SelectMenu == eShopTBL_Category.VIP )
		{
			//일반 규칙
			if( m_PopUpData != null )
			{	
				SelectBuyPopUp(m_PopUpScript.m_BuyCheck, false, nClickIndex);		
			}
			//특수 규칙
			else if( m_Manager.m_OneMoreBuyAgain == true )
			{
				ShopListItem nCheckOneMoreBuyScript = Control_CheckProductOneMoreBuy();
				if( nCheckOneMoreBuyScript != null )
				{
					SelectBuyPopUp(nCheckOneMoreBuyScript.m_BuyCheck, false, nClickIndex);
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, m_Manager.OnErrorBack, null,string.Empty));
				}
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, m_Manager.OnErrorBack, null,string.Empty));
			}			
		}
		//팝업규칙 3버튼 선택
		else
		{
			Set3BtnBuyItem(nClickIndex);
		}			
	}
	
	public void OnClick_3Btn()
	{
		int nClickIndex =		2;
		
		//일반/팝업규칙
		if( m_SelectMenu == eShopTBL_Category.PREMIUM || m_SelectMenu == eShopTBL_Category.VIP )
		{
			//일반 규칙
			if( m_PopUpData != null )
			{	
				SelectBuyPopUp(m_PopUpScript.m_BuyCheck, false, nClickIndex);		
			}
			//특수 규칙
			else if( m_Manager.m_OneMoreBuyAgain == true )
			{
				ShopListItem nCheckOneMoreBuyScript = Control_CheckProductOneMoreBuy();
				if( nCheckOneMoreBuyScript != null )
				{
					SelectBuyPopUp(nCheckOneMoreBuyScript.m_BuyCheck, false, nClickIndex);
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, m_Manager.OnErrorBack, null,string.Empty));
				}
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, m_Manager.OnErrorBack, null,string.Empty));
			}			
		}
		//팝업규칙 3버튼 선택
		else
		{
			Set3BtnBuyItem(nClickIndex);
		}		
	}

	public void OnBtn_Information()
	{
		// Opens the address held in the string table.
		Application.OpenURL(BCommonStringTBL.GetStringG(7000486));
	}

	/// <summary>
	/// Back closes an open popup, or otherwise leaves the shop; both paths return false.
	/// </summary>
	public bool OnBack()
	{
		if( m_PopUp.activeSelf == true )
		{
			OnClick_CloseBtn();
		}
		else
		{
			OnClick_HomeBtn();
		}
		return false;
	}

	#endregion

	#region 하단 추가(infomation, coupon)
	/// <summary>
	/// Switching tabs is skipped when the requested tab is already shown.
	/// </summary>
	public void Onclick_Infomation()
	{
		if (this.m_State == SHOPSTATE.SHOPSTATE_INFO)
			return;
		m_State = SHOPSTATE.SHOPSTATE_INFO;
		settingUI ();
	}

	public void Onclick_Coupon()
	{
		if (this.m_State == SHOPSTATE.SHOPSTATE_COUPON)
			return;
		m_State = SHOPSTATE.SHOPSTATE_COUPON;
		settingUI ();
	}

	void settingUI()
	{
		// Refreshes both toggles before changing visibility and setting the active toggle's value.
		m_InfoToggle.Refresh ();
		m_CouponToggle.Refresh ();

		switch (m_State)
		{
		case SHOPSTATE.SHOPSTATE_INFO:
			m_CouponGroup.SetActive (false);
			m_InfoGroup.SetActive (true);
			m_InfoToggle.value = true;
			break;
		case SHOPSTATE.SHOPSTATE_COUPON:
			m_CouponGroup.SetActive (true);
			m_InfoGroup.SetActive (false);
			m_CouponToggle.value = true;
			// Opening the coupon tab reloads the coupons from inventory without clearing the
			// current selection.
			settingCouponUI (false);
			break;
		}
	}

	public void settingCouponUI(bool reFresh = false)
	{
		if (this.couponInfoList.Count > 0)
			this.couponInfoList.Clear ();
		// Reloads the coupon list from inventory; getCouponInfoList also refills the parallel
		// inventory list in the same order.
		this.couponInfoList = getCouponInfoList ();
		// A refresh clears the selected coupon, which restores the pre-coupon prices on the
		// labels, and destroys the existing items so they are rebuilt below.
		if (reFresh) {
			this.OnclickCoupon (null, null);

			if (this.couponList.Count > 0) {
				this.couponList.Clear ();
				for (int i = 0; i < m_CouponGrid.transform.childCount; i++)
					GameObject.Destroy (m_CouponGrid.transform.GetChild (i).gameObject);
				m_CouponGrid.transform.DetachChildren ();
			}
		}
		// No coupons: drag is disabled and any remaining items are destroyed and detached from the
		// grid.
		if (this.couponInfoList.Count == 0) {
			this.m_CouponList.GetComponent<UIScrollView> ().disableDragIfFits = true;
			if (this.couponList.Count > 0) {
				this.couponList.Clear ();
				for (int i = 0; i < m_CouponGrid.transform.childCount; i++)
					GameObject.Destroy (m_CouponGrid.transform.GetChild (i).gameObject);
				m_CouponGrid.transform.DetachChildren ();
			}
		} else if (this.couponList.Count <= 0) {
			if (this.couponInfoList.Count > 5) {
				for (int i = 0; i < 5; ++i) {
					GameObject nBonusItem = (GameObject)Instantiate (Resources.Load ("UI/Shop/CouponItem"));
					nBonusItem.transform.parent = m_CouponGrid.transform;
					nBonusItem.transform.localScale = Vector3.one;
					if (this.couponInvenInfoList [i] == this.m_SelectCoupon) {
						nBonusItem.GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], true);
					} else {
						nBonusItem.GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], false);
					}
					nBonusItem.GetComponent<CouponItem> ().onClick = OnclickCoupon;
					this.couponList.Add (nBonusItem);
				}
				this.m_CouponGrid.GetComponent<UIGrid> ().Reposition ();
				this.m_CouponList.GetComponent<UIScrollView> ().ResetPosition ();
				this.m_CouponGrid.GetComponent<UIWrapContent> ().SortBasedOnScrollMovement ();
			} else {
				for (int i = 0; i < this.couponInfoList.Count; ++i) {
					GameObject nBonusItem = (GameObject)Instantiate (Resources.Load ("UI/Shop/CouponItem"));
					nBonusItem.transform.parent = m_CouponGrid.transform;
					nBonusItem.transform.localScale = Vector3.one;
					if (this.couponInvenInfoList [i] == this.m_SelectCoupon) {
						nBonusItem.GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], true);
					} else {
						nBonusItem.GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], false);
					}
					nBonusItem.GetComponent<CouponItem> ().onClick = OnclickCoupon;
					this.couponList.Add (nBonusItem);
				}
				this.m_CouponList.GetComponent<UIScrollView> ().disableDragIfFits = true;
				this.m_CouponGrid.GetComponent<UIGrid> ().Reposition ();
			}
		} else if (this.couponList.Count > this.couponInfoList.Count) {
			for (int i = 0; i < this.couponList.Count; ++i) {
				this.couponList[i].SetActive(false);
			}
			for (int i = 0; i < this.couponInfoList.Count; ++i) {
				this.couponList[i].SetActive(true);
				if (this.couponInvenInfoList [i] == this.m_SelectCoupon) {
					this.couponList[i].GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], true);
				} else {
					this.couponList[i].GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], false);
				}
			}
		} else {
			for (int i = 0; i < this.couponList.Count; ++i) {
				this.couponList[i].SetActive(true);
				if (this.couponInvenInfoList [i] == this.m_SelectCoupon) {
					this.couponList[i].GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], true);
				} else {
					this.couponList[i].GetComponent<CouponItem> ().Initialize (this.couponInfoList [i], this.couponInvenInfoList [i], false);
				}
				this.couponList[i].GetComponent<CouponItem> ().onClick = OnclickCoupon;
			}
		}

		// The wrap range covers the data indices 0..Count-1, and OnUpdateItem refills recycled
		// items.
		if (this.couponInfoList.Count > 0) {
			m_CouponGrid.GetComponent<UIWrapContent>().minIndex = 0;
			m_CouponGrid.GetComponent<UIWrapContent>().maxIndex = this.couponInfoList.Count-1;
			m_CouponGrid.GetComponent<UIWrapContent>().onInitializeItem = OnUpdateItem;
		}

		// The tab label is hidden when coupons exist and are allowed, shown in grey when they are
		// allowed but there are none, and shown in red with dragging disabled when this product
		// cannot take a coupon.
		if (this.canUseCoupon) {
			UILabel emptyLabel = m_CouponGroup.transform.FindChild ("Label").GetComponent<UILabel> ();
			if (this.couponInfoList.Count > 0)
				emptyLabel.gameObject.SetActive (false);
			else {
				emptyLabel.gameObject.SetActive (true);
				emptyLabel.color = Color.gray;
				emptyLabel.text = BCommonStringTBL.GetStringG (7000591);
			}
		} else {
			UILabel emptyLabel = m_CouponGroup.transform.FindChild ("Label").GetComponent<UILabel> ();
			this.m_CouponList.GetComponent<UIScrollView> ().disableDragIfFits = true;
			emptyLabel.gameObject.SetActive (true);
			emptyLabel.color = Color.red;
			emptyLabel.text = BCommonStringTBL.GetStringG (7000592);
		}
	}

	/// <summary>
	/// Wrap callback: the item stored at wrapIndex in couponList is re-initialised with the coupon
	/// at realIndex, and marked selected when that coupon's inventory record is the chosen one.
	/// </summary>
	public void OnUpdateItem (GameObject go, int wrapIndex, int realIndex)
	{
		if (this.couponInvenInfoList [realIndex] == this.m_SelectCoupon) {
			this.couponList [wrapIndex].GetComponent<CouponItem> ().Initialize (this.couponInfoList [realIndex], this.couponInvenInfoList [realIndex], true);
		} else {
			this.couponList [wrapIndex].GetComponent<CouponItem> ().Initialize (this.couponInfoList [realIndex], this.couponInvenInfoList [realIndex], false);
		}
		this.couponList[wrapIndex].GetComponent<CouponItem> ().onClick = OnclickCoupon;
	}

	/// <summary>
	/// Scans the inventory item list and keeps entries whose table item exists, is not an init item
	/// and is in the coupon category. For example, inventory [coupon A, potion, coupon C] yields
	/// [A, C] with the matching records in the same order.
	/// </summary>
	List<ItemInfo> getCouponInfoList()
	{
		if (this.couponInvenInfoList.Count > 0)
			this.couponInvenInfoList.Clear ();
		List<ItemInfo> nList = new List<ItemInfo>();
		List<InvenData> aList = GlobalData.GetLevelManager ().m_MyItemManager.GetList (E_ITEM.E_INVEN_ITEM);

		foreach (InvenData data in aList) {

			ItemInfo item = BItemTBL.GetItem (data.ItemUID);
			if (item != null && item.IsInitItem == false)
			{
				if (item.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPONITEM)
				{
					nList.Add(item);
					this.couponInvenInfoList.Add(data);
				}
			}
		}
		return nList;
	}

	public void OnclickCoupon(ItemInfo item, InvenData invenItem)
	{
		// The selection is stored first, and null stands for no coupon. Only labels that were
		// bound by SetPopUp are rewritten.
		this.m_SelectCoupon = invenItem;
		if (invenItem == null) {
			// Removing the coupon puts back the pre-coupon price on each bound label with a
			// positive price.
			for (int i = 0; i < m_CouponLabel.Length; ++i) {
				if (m_CouponLabel [i] != null) {
					if (this.m_BeforeCoupon [i] > 0) {
						m_CouponLabel [i].text = this.m_BeforeCoupon [i].ToString ("N0");
					}
				}
			}
		} else {
			int couponMinPrice = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_COUPONMINPRICE);
			for (int i = 0; i < m_CouponLabel.Length; ++i)
			{
				if (m_CouponLabel [i] != null)
				{
					// Prices above the minimum are discounted with EffectValue treated as a
					// percentage off, truncated toward zero and at least 1. For example,
					// EffectValue 15 and price 999 give 0.85 × 999 = 849.15, so 849.
					if (this.m_BeforeCoupon [i] > couponMinPrice) {
						int price = (int)(((100-item.EffectValue)*0.01)*this.m_BeforeCoupon[i]);
						if (price < 1)
							price = 1;
						this.m_AfterCoupon [i] = price;
						if (price > 0) {
							m_CouponLabel [i].text = price.ToString ("N0");
						}
					} else {
						// Prices at or below the minimum keep their original value, so
						// Set3BtnBuyItem charges the full price for them.
						this.m_AfterCoupon [i] = this.m_BeforeCoupon [i];
						if (this.m_AfterCoupon [i] > 0) {
							m_CouponLabel [i].text = this.m_AfterCoupon [i].ToString ("N0");
						}
					}
				}
			}
		}
	}

	int getCouponInvenID()
	{
		// Looks the selection up again in the current inventory. Besides the coupon category, this
		// check also requires the E_COUPON effect category.
		List<InvenData> aList = GlobalData.GetLevelManager ().m_MyItemManager.GetList (E_ITEM.E_INVEN_ITEM);

		foreach (InvenData data in aList) {

			ItemInfo item = BItemTBL.GetItem (data.ItemUID);
			if (item != null) {
				if (item.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPONITEM && item.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COUPON )
				{
					// Matches by object reference to the record chosen in OnclickCoupon, and
					// returns its unique id as an int; -1 means no usable coupon.
					if (this.m_SelectCoupon == data)
					{
						Debug.LogError("InvenData 선택한 쿠폰 : " + BCommonStringTBL.GetStringG (item.ItemNameIndex));
						return (int)data.ItemUniqueID;
					}
				}
			}
		}
		return -1;
	}

	void SelectBuyPopUp(eShopListItem nBuyCheck, bool nFlag, int nIdx = 0)
	{
		// Only BUY proceeds. With the flag set it opens the popup for m_ShopData, otherwise it
		// buys the quantity at nIdx. The other states show their own message popups.
		if(nBuyCheck == eShopListItem.BUY)
		{
			if(nFlag == true)
			{
				SetPopUp(m_ShopData);
			}
			else
			{
				Set3BtnBuyItem(nIdx);
			}
		}
		else if(nBuyCheck == eShopListItem.DAILY)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1181353),false));
		}
		else if(nBuyCheck == eShopListItem.SELL)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1181354),false));
		}
		else if(nBuyCheck == eShopListItem.COUNT)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1181355),false));
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),BCommonStringTBL.GetStringG(1181358),false));
		}
	}
	#endregion	
	
	#region 반복구매
	void Control_CheckOneMoreBuy(ShopProductInfo nShopInfo, int nIdx)
	{
		// Copies the product's repeat count to the manager. A count of zero or more arms a repeat
		// purchase for this quantity index, while a negative count leaves the previous state,
		// which OnClick_SelectBtn resets.
		m_Manager.m_OneMoreBuyCount                                = nShopInfo.m_OneMoreCount;
		if( m_Manager.m_OneMoreBuyCount >= 0 )
		{
			m_Manager.m_OneMoreBuyIdx			                   = nIdx;					//반복 상품 선택
			m_Manager.m_OneMoreBuyAgain			                   = true;
		}
	}

	//UI&구매관련 사항 반복횟수 초기화
	public void Control_InitOneMoreBuy(bool nInit)
	{
		//강제 초기화
		if(nInit == true)
		{
			// Forced reset: no index, no pending repeat purchase, count -1.
			m_Manager.m_OneMoreBuyIdx							= -1;
			m_Manager.m_OneMoreBuyAgain							= false;
			m_Manager.m_OneMoreBuyCount							= -1;
		}
		//강제 초기화가 아니라면, 
		else
		{
			//반복횟수가 0일경우 반복구매 선택을 강제 실행
			if(m_Manager.m_OneMoreBuyCount == 0)
			{
				m_Manager.m_OneMoreBuyAgain						= true;
			}
			else
			{
				//현재 구매를 시도한 상품 반복횟수 감소
				m_Manager.m_OneMoreBuyCount--;

				//현재 구매를 시도한 상품 무한반복일 경우 다른 화면 출력방지
				if(m_Manager.m_OneMoreBuyCount <= 0)
				{
					m_Manager.m_OneMoreBuyCount					= -1;
				}

				//반복구매를 시도할 횟수가 남아있을 경우
				if(m_Manager.m_OneMoreBuyCount > 0)
				{
					//재시도를 허용
					m_Manager.m_OneMoreBuyAgain						= true;
				}
				//더이상 반복구매를 시도할 횟수가 남아있지 않.무한일경우 정상구매
				else
				{
					m_Manager.m_OneMoreBuyIdx						= -1;
					m_Manager.m_OneMoreBuyAgain						= false;
					m_Manager.m_OneMoreBuyCount						= -1;
				}
			}
		}		
	}

	//반복구매 상품의 목록 슬롯 찾기
	private ShopListItem Control_CheckProductOneMoreBuy()
	{
		// Finds the list slot of m_ShopData by UID, using the position in m_ShopDataList as the
		// "ShopSlot_" suffix; returns null when the product is not in the list.
		ShopListItem nScript = null;
		for(int i = 0; i < m_Manager.m_ShopDataList.Count; i++)
		{
			if( m_ShopData.m_UID == m_Manager.m_ShopDataList[i].m_UID )
			{
				nScript = m_ShopGrid.transform.Find("ShopSlot_" + i).GetComponent<ShopListItem>();
				break;
			}
		}
		return nScript;
	}
	#endregion

	#region 상단 버튼
	/// <summary>
	/// Called after a category change so the information button and the uniform toggles match the
	/// new category.
	/// </summary>
	public void Control_TopButton()
	{
		Control_InformationBtn();
		control_Uniform_toggle();
	}

	private void Control_InformationBtn()
	{
		// Hidden unless the configured language value is 1; then shown only for PREMIUM, STAR and
		// VIP.
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang != 1 )
		{
			m_InformationBtn.SetActive(false);
		}
		else if( m_SelectMenu == eShopTBL_Category.PREMIUM ||
				 m_SelectMenu == eShopTBL_Category.STAR ||
				 m_SelectMenu == eShopTBL_Category.VIP )
		{
			if( !m_InformationBtn.activeSelf )
			{
				m_InformationBtn.SetActive(true);
			}
		}
		else
		{
			m_InformationBtn.SetActive(false);
		}
	}

	private void Control_InformationBtnPopup(bool IsInApp)
	{
		// The popup's information button needs both the in-app flag and language value 1;
		// otherwise it is hidden.
		if( IsInApp == false )
		{
			m_InfoamtionBtn4Popup.SetActive(false);
		}
		else if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang != 1 )
		{
			m_InfoamtionBtn4Popup.SetActive(false);
		}
		else if( !m_InfoamtionBtn4Popup.activeSelf )
		{
			m_InfoamtionBtn4Popup.SetActive(true);
		}
	}
	#endregion

	#region 유니폼
	void control_Uniform_toggle()
	{
		// The toggles appear only in the uniform category, where they are refreshed and the first
		// one (group 1) is switched on.
		if(m_SelectMenu != eShopTBL_Category.UNIFORM)
		{
			m_UnifomGorup.SetActive(false);
		}
		else
		{
			m_UnifomGorup.SetActive(true);
			for(int i = 0; i < this.m_unifomToggle.Length; ++i)
			{
				this.m_unifomToggle[i].Refresh();
			}
			this.m_unifomToggle[0].value = true;
		}
	}

	void settingUnifomList()
	{
		// Groups uniform products by team. Products whose uniform or team entry is missing are
		// skipped, and each group keeps the list order.
		for(int i = 0; i < m_Manager.m_ShopDataList.Count; i++)
		{
			ItemInfo nItem                                          = BItemTBL.GetItem((uint)m_Manager.m_ShopDataList[i].m_BuyItemUID);
			if( nItem.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM)
			{
				BPlayerTeamUniform uniformInfo =BplayerTeamUniformTBL.GetTeamUniform(nItem.EffectValue);
				if(uniformInfo != null)
				{
					TeamID teamInfo =TeamIDTBL.GetDataByID((byte)uniformInfo.m_TeamUID);
					if(teamInfo != null)
					{
						int teamCategory = 0;
						ShopProductInfo info = m_Manager.m_ShopDataList[i];
						List<ShopProductInfo> tempList =null;
						// League 0 maps to groups 1..3 and any other league to 4..6, chosen by
						// Division mod 3: remainder 0 gives the first group of the three, 2 the
						// second and 1 the third. For example, league 0 division 4 gives remainder
						// 1, so group 3, and league 1 division 3 gives group 4.
						if(teamInfo.m_League == 0)
						{	
							if(teamInfo.m_Division%3 == 0)
							{
								teamCategory = 1; 
							}
							else if(teamInfo.m_Division%3 == 2)
							{
								teamCategory = 2; 
							}
							else
							{
								teamCategory = 3;
							}
						}
						else
						{
							if(teamInfo.m_Division%3 == 0)
							{
								teamCategory = 4; 
							}
							else if(teamInfo.m_Division%3 == 2)
							{
								teamCategory = 5; 
							}
							else
							{
								teamCategory = 6; 
							}
						}
						if( this.m_UniformList.TryGetValue(teamCategory,out tempList))
						{
							tempList.Add(info);
						}
						else
						{
							tempList = new List<ShopProductInfo>();
							tempList.Add(info);
							this.m_UniformList.Add(teamCategory,tempList);
						}
					}
				}
			}
		}			
	}

	public void OnSelectUniformSort(uint _index,string name)
	{
		// Clicking the group already shown does nothing.
		if(_index == this.m_selectUnifom)
			return;
		else
		{
			m_selectUnifom = (int)_index;
			// Out-of-range ids fall back to group 2 here, while SetShopList falls back to 1.
			if(m_selectUnifom < 1 || m_selectUnifom > 6)
			{
				this.m_selectUnifom = 2;
			}
			// The loading UI is shown around the synchronous list rebuild.
			GameUI.ActiveLoadingUI(true);							
			SetShopList();
			GameUI.ActiveLoadingUI(false);
		}
	}

	#endregion
}
