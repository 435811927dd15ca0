/*
 * Runs the persistent global UI layer: the top bar, the shared payment, first-charge,
 * fixed-purchase, star-package and VIP popups, back-button handling, and the client side of the
 * payment protocol. Other code reaches it through Instance, which finds or spawns the GlobalUI
 * prefab. Awake then binds the top bar and payment popup, and Init caches the network manager that
 * the payment requests write through. A store purchase starts with _REQ_PAY_START.
 * OnReceiveServerMessage handles the A_PAYMENT_START reply by starting the platform purchase,
 * whose callback BillingPurchase stores the receipt and schedules _REQ_PAY_END; the A_PAYMENT_END
 * reply then credits currency and closes popups. Back presses go through onBackButton, which
 * closes the topmost overlay first and pops the scene only when nothing else took the press.
 */
using System;
using UnityEngine;

public class GlobalUIManager : MonoBehaviour
{
	public static string title;

	/// <summary>
	/// Read once when the class is first initialised; GoogleStartBilling compares against it so
	/// billing preparation runs only on Android.
	/// </summary>
	private static RuntimePlatform _platform = Application.platform;

	/// <summary>
	/// Set by Init so repeated calls keep the first NetManager lookup; it becomes true even when no
	/// NetManager was found, leaving NETMANAGER null.
	/// </summary>
	private bool m_bInitialize;

	/// <summary>
	/// Its Write and Read streams carry the payment requests and replies handled here;
	/// OnReceiveServerMessage reads each reply field by field in a fixed order, which must match
	/// the packet layout.
	/// </summary>
	private s_NetManager NETMANAGER;

	public static float m_fOrigTutoBtnZPos;

	private uint[] m_PID = new uint[6];

	/// <summary>
	/// Charge UID from the last A_PAYMENT_START whose row is USETYPE_PAY; it is set just before the
	/// charge-type switch that may start the platform purchase.
	/// </summary>
	public int m_nUID;

	public PaymentPopup m_PaymentPopUp;

	private GlobalUI_Topbar m_UI;

	public GameObject m_FirstChargePopup;

	public ShopPopup m_shopPopup;

	public GameObject m_FixPurchasePopUp;

	public VipPopup m_VipPopUp;

	/// <summary>
	/// Overwritten by OnChargeGold and OnChargeCash on every call; ActiveFirstChargeEventPopup
	/// reads it to raise the popup's panel depth, but only at the moment it creates the popup.
	/// </summary>
	public bool m_OneMoreBuy;

	public GameObject m_StarPackagePopUp;

	/// <summary>
	/// Unity names an instantiated prefab with a (Clone) suffix, so once this getter has spawned
	/// GlobalUI, later calls find and reuse it. When it is absent, the getter loads the prefab and
	/// parents it under the object named Anchor with unit scale, so Anchor must exist at that
	/// moment. In both cases it returns the manager on the child StaticUI Root.
	/// </summary>
	public static GlobalUIManager Instance
	{
		get
		{
			GameObject gameObject = GameObject.Find("GlobalUI(Clone)");
			if (gameObject == null)
			{
				gameObject = (UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/GlobalUI")) as GameObject);
				GameObject gameObject2 = GameObject.Find("Anchor");
				gameObject.transform.parent = gameObject2.transform;
				gameObject.transform.localScale = Vector3.one;
				return gameObject.transform.Find("StaticUI Root").GetComponent<GlobalUIManager>();
			}
			return gameObject.transform.Find("StaticUI Root").GetComponent<GlobalUIManager>();
		}
	}

	/// <summary>
	/// TopBarGroup and PaymentGroup must already exist in the scene; the payment popup gets its
	/// back-reference to this manager before Init caches the network manager.
	/// </summary>
	private void Awake()
	{
		m_UI = GameObject.Find("TopBarGroup").GetComponent<GlobalUI_Topbar>();
		m_PaymentPopUp = GameObject.Find("PaymentGroup").GetComponent<PaymentPopup>();
		m_PaymentPopUp.Initialize(this);
		Init();
	}

	public void UpdateVIP()
	{
		m_UI.UpdateVIP();
	}

	private void Start()
	{
	}

	/// <summary>
	/// Looks up the NetManager object once. Every _REQ_ method and the A_PAYMENT_START reply write
	/// through the cached component, so Init must have found it before any payment request.
	/// </summary>
	public void Init()
	{
		if (!m_bInitialize)
		{
			GameObject gameObject = GameObject.Find("NetManager");
			if ((bool)gameObject)
			{
				NETMANAGER = gameObject.GetComponent<s_NetManager>();
			}
			m_bInitialize = true;
		}
	}

	/// <summary>
	/// The title goes into a static field before the top bar refreshes, so every instance shares
	/// the value.
	/// </summary>
	public void SetPageTitle(string str)
	{
		title = str;
		m_UI.RefreshPageTitle();
	}

	/// <summary>
	/// BroadcastPopupUI.ChangeScene runs whether the bar is shown or hidden.
	/// </summary>
	public void ShowTopbar(bool show, GLOBALUI_TYPE eType = GLOBALUI_TYPE.TYPE1)
	{
		if (show)
		{
			m_UI.OnEnter(eType);
		}
		else
		{
			m_UI.OnExit();
		}
		BroadcastPopupUI.ChangeScene();
	}

	/// <summary>
	/// Both corner tweens are reset first and are then either enabled to play or disabled.
	/// </summary>
	public void MoveEventTopbar(bool bMove)
	{
		m_UI.m_TopBarGroup_TL.GetComponent<TweenPosition>().Reset();
		m_UI.m_TopBarGroup_TR.GetComponent<TweenPosition>().Reset();
		if (bMove)
		{
			m_UI.m_TopBarGroup_TL.GetComponent<TweenPosition>().enabled = true;
			m_UI.m_TopBarGroup_TR.GetComponent<TweenPosition>().enabled = true;
		}
		else
		{
			m_UI.m_TopBarGroup_TL.GetComponent<TweenPosition>().enabled = false;
			m_UI.m_TopBarGroup_TR.GetComponent<TweenPosition>().enabled = false;
		}
	}

	private void SetUserBoast(string userName, BPlayerCardBaseInfo player, byte enchantCount, byte type)
	{
	}

	/// <summary>
	/// Skipped when the current scene equals enum value 0, during PreLoadingScene, and in quest
	/// bingo or play ball scenes. Otherwise the player UID is expanded into a card info object and
	/// handed to the private overload.
	/// </summary>
	public void SetUserBoast(string userName, uint playerUID, byte enchantCount, byte type)
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() != 0 && GlobalData.GetLevelManager().GetCurrentScene() != GameScene.PreLoadingScene && GlobalData.GetGameManager().GetClassType() != ClassType.eCT_QuestBingoScene && GlobalData.GetGameManager().GetClassType() != ClassType.eCT_PlayBallScene)
		{
			BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();
			bPlayerCardBaseInfo.initialize(playerUID);
			SetUserBoast(userName, bPlayerCardBaseInfo, enchantCount, type);
		}
	}

	public void RefreshAll()
	{
		m_UI.RefreshAll();
	}

	public void RefreshPointAndCash()
	{
		m_UI.RefreshPointAndCash();
	}

	/// <summary>
	/// Closes open popups, then picks a top bar layout per scene: TYPE2 for league main,
	/// single-play menu, league intro, league settings and battle lobby; TYPE3 for league results;
	/// TYPE1 for all others. Only the default case plays the event topbar tweens, and only league
	/// intro and league settings set a page title. The logo scene manager reference is cleared
	/// after every case.
	/// </summary>
	public void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, true);
		switch (GlobalData.GetLevelManager().GetCurrentScene())
		{
		case GameScene.LeagueMainScene:
		case GameScene.SinglePlayMenuScene:
			ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
			MoveEventTopbar(false);
			break;
		case GameScene.LeagueIntroScene:
		case GameScene.LeagueSettingScene:
			ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
			MoveEventTopbar(false);
			SetPageTitle(BCommonStringTBL.GetStringG(1019356u));
			break;
		case GameScene.BattleMode_LobbyScene:
			ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
			MoveEventTopbar(false);
			break;
		case GameScene.LeagueResultScene:
			ShowTopbar(true, GLOBALUI_TYPE.TYPE3);
			MoveEventTopbar(false);
			break;
		default:
			ShowTopbar(true, GLOBALUI_TYPE.TYPE1);
			MoveEventTopbar(true);
			break;
		}
		GlobalData.GetLevelManager().SetLogoSceneManager(null);
	}

	public void OnCloseButton()
	{
		m_PaymentPopUp.OnClose();
	}

	public void OnCloseFirstPaymentButton()
	{
		m_FirstChargePopup.GetComponent<FirstChargePopup>().OnExit(null);
	}

	/// <summary>
	/// m_OneMoreBuy is stored before branching. In-game opens the payment popup in gold mode,
	/// bForceShop pushes the shop scene on the GOLD tab, and otherwise ShowShopPopup(false)
	/// decides; bIngame wins when both flags are set.
	/// </summary>
	public void OnChargeGold(bool bIngame = false, bool bForceShop = false, bool nOneMore = false)
	{
		m_OneMoreBuy = nOneMore;
		if (bIngame)
		{
			m_PaymentPopUp.OnEnter(false);
		}
		else if (bForceShop)
		{
			GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.GOLD;
			GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
		}
		else
		{
			ShowShopPopup(false);
		}
	}

	/// <summary>
	/// Inside the shop scene, the current game manager is cast to ShopSceneManager and switches
	/// tabs itself. Elsewhere, the cash path pushes the shop on the STAR tab only when the in-app
	/// charge setting equals 1 and does nothing otherwise, while the gold path always pushes the
	/// shop on the GOLD tab.
	/// </summary>
	public void ShowShopPopup(bool bCash = true)
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene)
		{
			ShopSceneManager shopSceneManager = (ShopSceneManager)GlobalData.GetGameManager();
			shopSceneManager.GoStarShop(bCash);
		}
		else if (bCash)
		{
			if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
			{
				GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.STAR;
				GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
			}
		}
		else
		{
			GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.GOLD;
			GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
		}
	}

	/// <summary>
	/// Counterpart of OnChargeGold for cash: in-game opens the payment popup with true, bForceShop
	/// goes to the STAR tab only when the in-app charge setting is 1, and otherwise
	/// ShowShopPopup(true) decides.
	/// </summary>
	public void OnChargeCash(bool bIngame = false, bool bForceShop = false, bool nOneMore = false)
	{
		m_OneMoreBuy = nOneMore;
		if (bIngame)
		{
			m_PaymentPopUp.OnEnter(true);
		}
		else if (bForceShop)
		{
			if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
			{
				GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.STAR;
				GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
			}
		}
		else
		{
			ShowShopPopup(true);
		}
	}

	public bool IsPaymentPopupActive()
	{
		return m_PaymentPopUp.gameObject.activeSelf;
	}

	/// <summary>
	/// Returns false until the popup exists, since ActiveFirstChargeEventPopup creates it lazily.
	/// </summary>
	public bool IsFirstPaymentPopupActive()
	{
		if (m_FirstChargePopup == null)
		{
			return false;
		}
		return m_FirstChargePopup.gameObject.activeSelf;
	}

	/// <summary>
	/// Shows the generic loading UI, which the A_PAYMENT_GOLD reply hides; the AES-encrypted body
	/// carries only the UID.
	/// </summary>
	public void _REQ_GOLD_PAYMENT(int nUID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAYMENT_GOLD);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(nUID);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Sends nothing and shows no billing loading UI when nUID is not in the common charge table.
	/// Otherwise the request carries game index, team name, VID, charge UID and shop UID in that
	/// order, and the server answers with A_PAYMENT_START.
	/// </summary>
	public void _REQ_PAY_START(int nUID, int nShopUID)
	{
		BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		BCommonCharge row = null;
		if (bCommonChargeTBL.FindFromTBL((uint)nUID, out row))
		{
			GameUI.ActiveLoadingUI_Billing(true);
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAYMENT_START);
			NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
			NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nGameIndex);
			NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName);
			NETMANAGER.Write.Serialize(HiveManager.GetHiveVID());
			NETMANAGER.Write.Serialize(nUID);
			NETMANAGER.Write.Serialize(nShopUID);
			NETMANAGER.Write.SerializeEnd();
		}
	}

	/// <summary>
	/// Invoked by name from BillingPurchase. The stored product ID must map to a charge row; if it
	/// does not, the billing data is discarded and the billing loading UI hidden without contacting
	/// the server.
	/// </summary>
	public void _REQ_PAY_END()
	{
		BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		BCommonCharge row = null;
		if (!bCommonChargeTBL.FindPID(GlobalData.g_BillingData.m_PID, out row))
		{
			GlobalData.g_BillingData.Clear();
			GameUI.ActiveLoadingUI_Billing(false);
			return;
		}
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAYMENT_END);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nGameIndex);
		NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName);
		NETMANAGER.Write.Serialize(HiveManager.GetHiveVID());
		// The empty string and byte 0 fill fixed slots. The A_PAYMENT_START handler sends this
		// same layout, with byte 1 and an empty signature and receipt, for rows that are not
		// USETYPE_PAY.
		NETMANAGER.Write.Serialize(string.Empty);
		NETMANAGER.Write.Serialize(row.m_UID);
		NETMANAGER.Write.Serialize((byte)0);
		NETMANAGER.Write.SerializeA(GlobalData.g_BillingData.m_Signature);
		NETMANAGER.Write.SerializeA(GlobalData.g_BillingData.m_Receipt);
		NETMANAGER.Write.Serialize(HiveManager.GetVersion());
		NETMANAGER.Write.Serialize(HiveManager.getDeviceModel());
		NETMANAGER.Write.Serialize(HiveManager.getOsVersion());
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Callback for HiveManager purchases and restores. The data is stored first because
	/// _REQ_PAY_END reads it back from GlobalData one second later. Invoke looks the method up by
	/// its name string, so renaming _REQ_PAY_END would stop the end request from being sent. TID is
	/// not used.
	/// </summary>
	public void BillingPurchase(string pid, string receipt, string signature, string TID)
	{
		GlobalData.g_BillingData.SetBillingData(pid, receipt, signature);
		Invoke("_REQ_PAY_END", 1f);
	}

	/// <summary>
	/// Restored purchases are routed through BillingPurchase, so they follow the same delayed
	/// _REQ_PAY_END path as a fresh purchase.
	/// </summary>
	public void RestoreBilling()
	{
		GlobalData.GetLevelManager().SetNetResumr(false);
		HiveManager.BillingRestore(BillingPurchase);
	}

	public void GoogleStartBilling()
	{
		if (_platform == RuntimePlatform.Android)
		{
			GlobalData.GetLevelManager().SetNetResumr(false);
			HiveManager.BillingPrepare();
		}
	}

	/// <summary>
	/// Dispatches the three payment replies. Each case reads its fields in a fixed order before
	/// branching, and adding or reordering reads must match the packet layout.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch (pType)
		{
		case PROTOCAL_TYPE.A_PAYMENT_GOLD:
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
			byte result = NETMANAGER.Read.ReadByte();
			int point = NETMANAGER.Read.ReadInt32();
			int cash = NETMANAGER.Read.ReadInt32();
			if (result == 0)
			{
				// Gold is bought with cash, so the reply's cash is subtracted and its point added.
				// For point 500 and cash 10, cash changes by -10 and point by +500, and the
				// success text is formatted with 500.
				int iAddVal = -cash;
				GlobalData.GetLevelManager().UpdateGameCash(iAddVal);
				GlobalData.GetLevelManager().UpdateGamePoint(point);
				RefreshPointAndCash();
				string iMessage = string.Format(BCommonStringTBL.GetStringG(1019231u), point);
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), iMessage));
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(1006012u)));
			}
			break;
		}
		case PROTOCAL_TYPE.A_PAYMENT_START:
		{
			byte result = NETMANAGER.Read.ReadByte();
			if (result == 0)
			{
				int chargeUID = NETMANAGER.Read.ReadInt32();
				string message = NETMANAGER.Read.ReadString();
				BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
				BCommonCharge row = null;
				// An unknown charge UID ends handling here and no purchase is started.
				if (!bCommonChargeTBL.FindFromTBL((uint)chargeUID, out row))
				{
					break;
				}
				// Rows that are not USETYPE_PAY bypass the platform store. The end request goes
				// out at once with flag byte 1 and an empty signature and receipt, instead of
				// waiting for BillingPurchase.
				if (row.m_UseType != BCOMMONCHARGE_TYPE.USETYPE_PAY)
				{
					NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_PAYMENT_END);
					NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
					NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nGameIndex);
					NETMANAGER.Write.Serialize(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName);
					NETMANAGER.Write.Serialize(HiveManager.GetHiveVID());
					NETMANAGER.Write.Serialize(string.Empty);
					NETMANAGER.Write.Serialize(chargeUID);
					NETMANAGER.Write.Serialize((byte)1);
					NETMANAGER.Write.SerializeA(string.Empty);
					NETMANAGER.Write.SerializeA(string.Empty);
					NETMANAGER.Write.Serialize(HiveManager.GetVersion());
					NETMANAGER.Write.Serialize(HiveManager.getDeviceModel());
					NETMANAGER.Write.Serialize(HiveManager.getOsVersion());
					NETMANAGER.Write.SerializeEnd();
					break;
				}
				m_nUID = chargeUID;
				// Only these four charge types start a platform purchase; with any other type,
				// m_nUID is set and nothing further happens.
				switch (row.m_Type)
				{
				case BCOMMONCHARGE_TYPE.TYPE_DEFAULT:
				case BCOMMONCHARGE_TYPE.TYPE_GOOGLE:
				case BCOMMONCHARGE_TYPE.TYPE_NEW_GOOGLE:
				case BCOMMONCHARGE_TYPE.TYPE_HIVE:
					GlobalData.GetLevelManager().SetNetResumr(false);
					HiveManager.BillingPurchase(row.m_PID, BillingPurchase);
					break;
				}
			}
			else
			{
				GameUI.ActiveLoadingUI_Billing(false);
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220799u)));
			}
			break;
		}
		case PROTOCAL_TYPE.A_PAYMENT_END:
		{
			// All eight integers are read before any branch, so the reply is consumed in full
			// whatever the result.
			byte result = NETMANAGER.Read.ReadByte();
			int chargeUID = NETMANAGER.Read.ReadInt32();
			int price = NETMANAGER.Read.ReadInt32();
			int addCash = NETMANAGER.Read.ReadInt32();
			int addPoint = NETMANAGER.Read.ReadInt32();
			int addMileage = NETMANAGER.Read.ReadInt32();
			int bonusValue1 = NETMANAGER.Read.ReadInt32();
			int bonusValue2 = NETMANAGER.Read.ReadInt32();
			int refreshCount = NETMANAGER.Read.ReadInt32();
			GameUI.ActiveLoadingUI_Billing(false);
			bool popupShown = false;
			MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
			// Results 0 and 2 both clear the stored billing data and call BillingFinish, which is
			// passed true only for 0. Only result 0 credits currency and updates the UI. Any other
			// result takes the error branch and leaves the billing data in place.
			if (result == 0 || result == 2)
			{
				GlobalData.g_BillingData.Clear();
				if (result == 0)
				{
					BCommonChargeTBL bCommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
					BCommonCharge row3 = null;
					if (bCommonChargeTBL.FindFromTBL((uint)chargeUID, out row3))
					{
						// Reports the purchase with the row's product ID, quantity 1, currency USD
						// and the server's price; this is skipped when the charge UID is not in
						// the table.
						Partytrack.sendPayment(row3.m_PID, 1, "USD", price);
					}
				}
				GlobalData.GetLevelManager().SetNetResumr(false);
				HiveManager.BillingFinish((result != 0) ? false : true);
				if (result == 0)
				{
					int iAddVal2 = addCash;
					int iAddVal3 = addPoint;
					GlobalData.GetLevelManager().UpdateGameCash(iAddVal2);
					GlobalData.GetLevelManager().UpdateGamePoint(iAddVal3);
					// Cash and point go through the level manager helpers, but mileage is added
					// directly to the stored personal data.
					GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nMileage += addMileage;
					RefreshPointAndCash();
					Singlton<FixPurchaseSingleton>.I.UpdateData(chargeUID);
					if (gameManager != null)
					{
						// A pending star package purchase replaces the generic success popup with
						// an icon popup whose callback belongs to the current scene's StarPackage
						// component.
						if (Singlton<StarPackageSingleton>.I.m_PurchasePackage != null)
						{
							popupShown = true;
							switch (gameManager.GetClassType())
							{
							case (int)GAMEMANAGER_TYPE.eGMT_SHOP:
							{
								ShopSceneManager shopSceneManager2 = gameManager as ShopSceneManager;
								GamePopupUI.OpenPopup_Icon(new CPopupInfo_Icon(BCommonStringTBL.GetStringG(7000618u), Singlton<StarPackageSingleton>.I.m_PurchasePackage.m_ItemID, 0u, shopSceneManager2.m_SceneUI.m_StarPackage.GetComponent<StarPackage>().Control_PurchaseBonusPopUpOpen, BCommonStringTBL.GetStringG(220484u)));
								break;
							}
							case (int)GAMEMANAGER_TYPE.eGMT_SINGLE_MENU:
							{
								SinglePlayMenuSceneManager singlePlayMenuSceneManager = gameManager as SinglePlayMenuSceneManager;
								GamePopupUI.OpenPopup_Icon(new CPopupInfo_Icon(BCommonStringTBL.GetStringG(7000618u), Singlton<StarPackageSingleton>.I.m_PurchasePackage.m_ItemID, 0u, singlePlayMenuSceneManager.m_SceneUI.m_StarPackage.GetComponent<StarPackage>().Control_PurchaseBonusPopUpOpen, BCommonStringTBL.GetStringG(220484u)));
								break;
							}
							}
						}
						else if (gameManager.GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_SHOP)
						{
							ShopSceneManager shopSceneManager3 = gameManager as ShopSceneManager;
							shopSceneManager3.m_SceneUI.SetMileage();
							shopSceneManager3.m_SceneUI.SetFriendPoint();
							// On any tab other than STAR, a positive refreshCount clears
							// m_NetCheck on the selected category and rebuilds the list.
							// Categories index the list at value minus one, so a menu value of 2
							// touches m_CategoryList[1].
							if (refreshCount > 0 && shopSceneManager3.m_SceneUI.m_SelectMenu != eShopTBL_Category.STAR)
							{
								shopSceneManager3.m_CategoryList[(int)(shopSceneManager3.m_SceneUI.m_SelectMenu - 1)].m_NetCheck = false;
								shopSceneManager3.m_SceneUI.SetCategoryList(true);
							}
						}
					}
					if (!popupShown)
					{
						string iMessage2 = Utility.GetPaymentProductListString(addCash, addPoint, addMileage, bonusValue1, bonusValue2);
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), iMessage2));
					}
					// After a success, open first-charge and payment popups are closed; both
					// checks tolerate a popup that was never created.
					if (m_FirstChargePopup != null && m_FirstChargePopup.activeSelf)
					{
						m_FirstChargePopup.GetComponent<FirstChargePopup>().OnExit(null);
					}
					if (m_PaymentPopUp != null && m_PaymentPopUp.gameObject.activeSelf)
					{
						m_PaymentPopUp.GetComponent<PaymentPopup>().OnClose();
					}
				}
			}
			else
			{
				// On failure with a pending star package, the error popup routes its OK to the
				// scene StarPackage's Control_PurchaseError; otherwise a plain error popup is
				// shown.
				if (gameManager != null && Singlton<StarPackageSingleton>.I.m_PurchasePackage != null)
				{
					popupShown = true;
					switch (gameManager.GetClassType())
					{
					case (int)GAMEMANAGER_TYPE.eGMT_SINGLE_MENU:
					{
						SinglePlayMenuSceneManager singlePlayMenuSceneManager2 = gameManager as SinglePlayMenuSceneManager;
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220799u), true, singlePlayMenuSceneManager2.m_SceneUI.m_StarPackage.GetComponent<StarPackage>().Control_PurchaseError));
						break;
					}
					case (int)GAMEMANAGER_TYPE.eGMT_SHOP:
					{
						ShopSceneManager shopSceneManager = gameManager as ShopSceneManager;
						GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220799u), true, shopSceneManager.m_SceneUI.m_StarPackage.GetComponent<StarPackage>().Control_PurchaseError));
						break;
					}
					}
				}
				if (!popupShown)
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220799u)));
				}
			}
			break;
		}
		}
	}

	private void Update()
	{
	}

	private string GoogleVerifyString(string arg0)
	{
		string result = WWW.EscapeURL(arg0);
		return result;
	}

	public void BackButton_Public(bool bAndroid)
	{
		onBackButton(bAndroid);
	}

	public static void EnableTutorialBtn(bool bEnable)
	{
		// Does nothing when no Shortcut_TutorialButton exists in the scene.
		GameObject gameObject = GameObject.Find("Shortcut_TutorialButton");
		if ((bool)gameObject)
		{
			gameObject.GetComponent<UIButton>().isEnabled = !bEnable;
			gameObject.GetComponent<UIButton>().isEnabled = bEnable;
		}
	}

	/// <summary>
	/// Runs before any PopScene in onBackButton, so the current scene is still the one being left;
	/// leaving the option scene writes the config DB.
	/// </summary>
	private void ProcessShortcutChangeScene()
	{
		switch (GlobalData.GetLevelManager().GetCurrentScene())
		{
		case GameScene.OptionScene:
			GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();
			break;
		}
	}

	private void onBackButton()
	{
		onBackButton(false);
	}

	public void onBackButton_And()
	{
		onBackButton(true);
	}

	/// <summary>
	/// Returns without action when there is no game manager, during the play manager, or while any
	/// of the four loading overlays is up. After that, the first handler to take the press wins, in
	/// this order: a generic popup (unless a tutorial is active), the popup system's own back
	/// handling, the first-charge, payment, star package and fixed-purchase popups, one-time
	/// popups, and quest bingo or play ball scenes. Only then does the per-scene switch decide
	/// whether to pop the scene.
	/// </summary>
	private void onBackButton(bool bAndroid)
	{
		Debug.LogWarning("Shortcut onBackButton PopScene : " + GlobalData.GetLevelManager().GetCurrentScene());
		if (GlobalData.GetGameManager() == null)
		{
			return;
		}
		if (GlobalData.GetGameManager().GetClassType() == (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER)
		{
			return;
		}
		if (GameUI.IsActive_CommonLoadingUI())
		{
			return;
		}
		if (GameUI.IsActive_BillingLoadingUI())
		{
			return;
		}
		if (GameUI.IsActive_ReConnetLoadingUI())
		{
			return;
		}
		if (GameUI.IsActive_DelayNetworkLoadingUI())
		{
			return;
		}
		if (GamePopupUI.IsOpenPopup() && !Singlton<TutoManager>.I.GetActive())
		{
			GamePopupUI.ClosePopup(false, true);
			return;
		}
		if (GamePopupUI.OnBackPopup())
		{
			return;
		}
		if (IsFirstPaymentPopupActive())
		{
			OnCloseFirstPaymentButton();
			return;
		}
		if (IsPaymentPopupActive())
		{
			OnCloseButton();
			return;
		}
		if (IsStarPackagePopUpActive())
		{
			OnCloseStarPackagePopUp();
			return;
		}
		if (IsFixPurchasePopUpActive())
		{
			OnCloseFixPurchasePopUp();
			return;
		}
		if (Singlton<OneTimePopUpManager>.I.OnBackBtn())
		{
			return;
		}
		if (GlobalData.GetGameManager().GetClassType() == ClassType.eCT_QuestBingoScene || GlobalData.GetGameManager().GetClassType() == ClassType.eCT_PlayBallScene)
		{
			GlobalData.GetGameManager().OnBackButton();
			return;
		}
		// flag decides whether the scene is popped at the end. Every case except default forces it
		// to false, and default keeps the manager's answer only when no tutorial is active.
		bool flag = true;
		switch (GlobalData.GetLevelManager().GetCurrentScene())
		{
		case GameScene.TeamCreateScene:
			// In team creation, a true from the manager opens the exit confirmation; the scene is
			// not popped either way.
			if (GlobalData.GetGameManager().OnBackButton())
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220410u), false, onGameExit));
			}
			flag = false;
			break;
		case GameScene.PreLoadingScene:
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220410u), false, onGameExit));
			flag = false;
			break;
		case GameScene.SinglePlayMenuScene:
			// With a tutorial active, the manager still handles the press but its result is
			// discarded.
			if (Singlton<TutoManager>.I.GetActive())
			{
				flag = GlobalData.GetGameManager().OnBackButton();
				flag = false;
			}
			else
			{
				// Outside a tutorial, a true from the manager means the exit confirmation is shown
				// instead of popping the scene.
				flag = GlobalData.GetGameManager().OnBackButton();
				if (flag)
				{
					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220410u), false, onGameExit));
					flag = false;
				}
			}
			break;
		case GameScene.LogoScene:
			// The logo scene inverts the usual meaning: when the manager does not take the press,
			// the exit popup opens.
			flag = GlobalData.GetGameManager().OnBackButton();
			if (!flag)
			{
				ActiveGameExitPopup();
			}
			flag = false;
			break;
		default:
			flag = GlobalData.GetGameManager().OnBackButton();
			if (Singlton<TutoManager>.I.GetActive())
			{
				flag = false;
			}
			break;
		}
		ProcessShortcutChangeScene();
		if (flag)
		{
			// bAndroid is passed through to PopScene; onBackButton_And sets it to true and the
			// parameterless overload to false.
			GlobalData.GetLevelManager().PopScene(false, bAndroid);
		}
	}

	/// <summary>
	/// Text and button labels are chosen by the config language values 1 to 4, with English for any
	/// other value; every variant confirms through onGameExit.
	/// </summary>
	public void ActiveGameExitPopup()
	{
		switch (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang)
		{
		case 1:
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, "게임을 종료 하시겠습니까?", false, onGameExit, null, "확인", "취소"));
			break;
		case 3:
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, "ゲームを終了しますか?", false, onGameExit, null, "はい", "いいえ"));
			break;
		case 2:
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, "是否結束遊戲？", false, onGameExit, null, "確認", "取消"));
			break;
		case 4:
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, "\u00bfSalir del juego?", false, onGameExit, null, "Aceptar", "Cancelar"));
			break;
		default:
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, "Exit Game?", false, onGameExit, null, "OK", "CANCEL"));
			break;
		}
	}

	private void onProgressButton()
	{
		GlobalData.GetGameManager().OnProgressButton();
	}

	/// <summary>
	/// OK callback of the exit confirmation; it hands off to the level manager's OnBack with no
	/// object.
	/// </summary>
	private void onGameExit(GameObject go)
	{
		GlobalData.GetLevelManager().OnBack(null);
	}

	/// <summary>
	/// The popup is created on first use, parented here with unit scale and panel depth 80, or 150
	/// if m_OneMoreBuy is set at that moment; later calls reuse it without changing the depth. The
	/// Vat child stays visible only when the config language value is 1. If SetChargeContents
	/// rejects YearAndMonth, the popup is hidden and false is returned.
	/// </summary>
	public bool ActiveFirstChargeEventPopup(int YearAndMonth)
	{
		if (m_FirstChargePopup == null)
		{
			m_FirstChargePopup = (UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/FirstChargePopup")) as GameObject);
			m_FirstChargePopup.GetComponent<FirstChargePopup>().Initialize(this);
			m_FirstChargePopup.transform.parent = base.transform;
			m_FirstChargePopup.transform.localScale = Vector3.one;
			m_FirstChargePopup.GetComponent<UIPanel>().depth = 80;
			if (m_OneMoreBuy)
			{
				m_FirstChargePopup.GetComponent<UIPanel>().depth = 150;
			}
		}
		m_FirstChargePopup.SetActive(true);
		m_FirstChargePopup.transform.Find("ChargePopUpGroup").transform.Find("Vat").gameObject.SetActive(true);
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang != 1)
		{
			m_FirstChargePopup.transform.Find("ChargePopUpGroup").transform.Find("Vat").gameObject.SetActive(false);
		}
		FirstChargePopup component = m_FirstChargePopup.GetComponent<FirstChargePopup>();
		if (!component.SetChargeContents(YearAndMonth))
		{
			m_FirstChargePopup.SetActive(false);
			return false;
		}
		return true;
	}

	public void OnTeamLogoButton()
	{
		m_UI.OnTeamLogoBtn();
	}

	/// <summary>
	/// Opens only when table entry 0 exists with m_DisPlay above zero and the saved day from the DB
	/// differs from today's day of month. With saved day 14 and today 14, nothing opens and false
	/// is returned. A missing entry also hides any existing popup.
	/// </summary>
	public bool OpenFixPurchasePopup()
	{
		bool result = false;
		int today = 0;
		int savedDay = 0;
		BFixPurchasePopUp bFixPurchasePopUp = null;
		GlobalData.GetLevelManager().m_GameDataStorage.m_FixPurchaseDB.ReadData();
		savedDay = GlobalData.GetLevelManager().m_GameDataStorage.m_FixPurchaseDay;
		today = DateTime.Now.Day;
		bFixPurchasePopUp = BFixPurchaseTBL.GetBFixPurchasePopUp(0u);
		if (bFixPurchasePopUp == null)
		{
			if (m_FixPurchasePopUp != null)
			{
				m_FixPurchasePopUp.SetActive(false);
			}
		}
		else if (savedDay != today && bFixPurchasePopUp.m_DisPlay > 0)
		{
			if (m_FixPurchasePopUp == null)
			{
				m_FixPurchasePopUp = (UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/FixPurchasePopUp")) as GameObject);
				m_FixPurchasePopUp.transform.parent = base.transform;
				m_FixPurchasePopUp.transform.localScale = Vector3.one;
			}
			if (!m_FixPurchasePopUp.GetComponent<FixPurchasePopUp>().Initialize())
			{
				m_FixPurchasePopUp.SetActive(false);
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Same rules as OpenFixPurchasePopup, but for table entry 1. When nCheckDay is false, the day
	/// comparison is skipped and only m_DisPlay above zero is required; nCheckDay is also passed to
	/// the popup's Initialize.
	/// </summary>
	public bool OpenStarPackagePopup(bool nCheckDay)
	{
		bool result = false;
		int day = 0;
		int savedDay = 0;
		GlobalData.GetLevelManager().m_GameDataStorage.m_StarPackageDB.ReadData();
		savedDay = GlobalData.GetLevelManager().m_GameDataStorage.m_StarPackageDay;
		day = DateTime.Now.Day;
		BFixPurchasePopUp bFixPurchasePopUp = BFixPurchaseTBL.GetBFixPurchasePopUp(1u);
		if (bFixPurchasePopUp == null)
		{
			if (m_StarPackagePopUp != null)
			{
				m_StarPackagePopUp.SetActive(false);
			}
		}
		else if (nCheckDay)
		{
			if (savedDay != day && bFixPurchasePopUp.m_DisPlay > 0)
			{
				if (m_StarPackagePopUp == null)
				{
					m_StarPackagePopUp = (UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/StarPackagePopUp")) as GameObject);
					m_StarPackagePopUp.transform.parent = base.transform;
					m_StarPackagePopUp.transform.localScale = Vector3.one;
				}
				if (!m_StarPackagePopUp.GetComponent<StarPackagePopUp>().Initialize(nCheckDay))
				{
					m_StarPackagePopUp.SetActive(false);
				}
				else
				{
					result = true;
				}
			}
		}
		else if (bFixPurchasePopUp.m_DisPlay > 0)
		{
			if (m_StarPackagePopUp == null)
			{
				m_StarPackagePopUp = (UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/GlobalUI/StarPackagePopUp")) as GameObject);
				m_StarPackagePopUp.transform.parent = base.transform;
				m_StarPackagePopUp.transform.localScale = Vector3.one;
			}
			if (!m_StarPackagePopUp.GetComponent<StarPackagePopUp>().Initialize(nCheckDay))
			{
				m_StarPackagePopUp.SetActive(false);
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	public bool IsFixPurchasePopUpActive()
	{
		if (m_FixPurchasePopUp == null)
		{
			return false;
		}
		return m_FixPurchasePopUp.gameObject.activeSelf;
	}

	/// <summary>
	/// Dereferences the popup directly; onBackButton calls this only after IsFixPurchasePopUpActive
	/// has confirmed the popup exists and is active.
	/// </summary>
	public void OnCloseFixPurchasePopUp()
	{
		m_FixPurchasePopUp.GetComponent<FixPurchasePopUp>().OnClick_Close();
	}

	public bool IsStarPackagePopUpActive()
	{
		if (m_StarPackagePopUp == null)
		{
			return false;
		}
		return m_StarPackagePopUp.gameObject.activeSelf;
	}

	public void OnCloseStarPackagePopUp()
	{
		m_StarPackagePopUp.GetComponent<StarPackagePopUp>().OnBtn_Close();
	}

	/// <summary>
	/// The VIP popup is created on the first press and reused after that; every press calls
	/// OnEnter.
	/// </summary>
	public void OnVIPBtn()
	{
		if (m_VipPopUp == null)
		{
			m_VipPopUp = ICreate.Create<VipPopup>(base.gameObject, "UI/Common/VIPPopup");
		}
		m_VipPopUp.OnEnter();
	}
}
