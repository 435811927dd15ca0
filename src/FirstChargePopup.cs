/*
 * Runs the first-charge offer popup. Initialize finds the ChargePopUpGroup object and wires its
 * six slot buttons and its close button. SetChargeContents fills each slot from first-charge and
 * common-charge table rows and stores their charge IDs. A slot click passes the stored ID either
 * straight to the parent's payment request or to an OK/Cancel confirmation, and then closes the
 * popup. m_Parent.m_nUID carries the chosen ID between the confirmation and its answer.
 */
using UnityEngine;

public class FirstChargePopup : MonoBehaviour
{
	public GlobalUIManager	m_Parent;

    public GameObject		m_ChargeGroup;
    private	UITexture		m_ChargePopupImg;

    private BCommonChargeTBL m_CommonChargeTBL;
    private BCommonFirstChargeTBL m_CommonFirstChargeTBL;

    /// <summary>
    /// Index k holds slot k+1 and the charge ID shown in it. Initialize and SetChargeContents fill
    /// both arrays.
    /// </summary>
    private GameObject[]	m_Slot = new GameObject[6];
	private uint[]			m_CommonChargeUID = new uint[6];

	// Use this for initialization
	void Start ()
	{
		
	}

	/// <summary>
	/// This must run before any slot is clicked, because the handlers and table fields are set
	/// here.
	/// </summary>
	public 	void	Initialize(GlobalUIManager Parent)
	{
		m_Parent		= Parent;

		// GameObject.Find only sees active objects, so the group must be active when this runs.
		m_ChargeGroup = GameObject.Find("ChargePopUpGroup");
		m_ChargePopupImg = m_ChargeGroup.transform.FindChild("Texture").GetComponent<UITexture>();	

		m_Slot[0] = m_ChargeGroup.transform.FindChild("Slot1").gameObject;	m_Slot[0].GetComponent<UIButton>().onClickEx = OnChargeButton1;
		m_Slot[1] = m_ChargeGroup.transform.FindChild("Slot2").gameObject;	m_Slot[1].GetComponent<UIButton>().onClickEx = OnChargeButton2;
		m_Slot[2] = m_ChargeGroup.transform.FindChild("Slot3").gameObject;	m_Slot[2].GetComponent<UIButton>().onClickEx = OnChargeButton3;
		m_Slot[3] = m_ChargeGroup.transform.FindChild("Slot4").gameObject;	m_Slot[3].GetComponent<UIButton>().onClickEx = OnChargeButton4;
		m_Slot[4] = m_ChargeGroup.transform.FindChild("Slot5").gameObject;	m_Slot[4].GetComponent<UIButton>().onClickEx = OnChargeButton5;
		m_Slot[5] = m_ChargeGroup.transform.FindChild("Slot6").gameObject;	m_Slot[5].GetComponent<UIButton>().onClickEx = OnChargeButton6;


		m_ChargeGroup.transform.FindChild("CloseBtn").GetComponent<UIButton>().onClickEx = OnChargeCloseBtn;
		m_ChargeGroup.SetActive(true);

        m_CommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
        m_CommonFirstChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FIRSTCHARGE_TBL) as BCommonFirstChargeTBL;
    }

	public	void	ActiveChargePopupGroup()
	{
		if(!gameObject.activeSelf)	return;

    	m_ChargeGroup.SetActive(true);
	}

    public void SetChargePopupTexture(string str)
    {
		m_ChargeGroup.transform.FindChild("Texture").GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/FirstCharge/" + str) as Texture;
    }

    public bool SetChargeContents(int YearAndMonth)
    {
        BCommonFirstChargeTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FIRSTCHARGE_TBL) as BCommonFirstChargeTBL;
        // Row UIDs are YearAndMonth * 100 plus a slot number. A missing first row rejects the
        // month before the group is shown.
        BCommonFirstCharge data = tbl.GetFirstChargeDataByUID((uint)YearAndMonth * 100 + (uint)1);
        if  (data == null)      return false;

        m_ChargeGroup.SetActive(true);
        // The image name is chosen by the current language index.
        string str = data.m_szChargePopupImg[GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang];
        SetChargePopupTexture(str);

		int offset = 0;
		// When getVersion() returns 4, the slots read suffixes 7 to 12 instead of 1 to 6. For
		// YearAndMonth N, slot 1 then uses N*100+7.
		if(UnityToApp.getVersion() == 4)
		{
			offset = 6;
		}

        for ( int i = 1; i <= 6; i++)
        {
			uint uid = (uint)YearAndMonth * 100 + (uint)i + (uint)offset;
            // Entries 2 to 6, and the ones shifted by the offset, are null-checked like entry 1.
            data = tbl.GetFirstChargeDataByUID(uid);
            if  (data == null)
            {
                // A gap hides the group and returns false, although earlier slots have already
                // been written.
                m_ChargeGroup.SetActive(false);
                return false;
            }
            m_CommonChargeUID[i-1] = data.m_CommonChargeID;

            BCommonChargeTBL tbl2 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
            BCommonCharge data2 = null;
            tbl2.FindFromTBL(data.m_CommonChargeID, out data2);

            m_Slot[i - 1].transform.FindChild("Desc").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG((uint)data.m_PopupTitleStringID);
	     
		   // Type 1 rows show gold and hide the star and mileage parts. Type 0 rows show stars
		   // with a currency image and hide the gold parts.
		   if     (data2.m_Type == 1)
            {
                m_Slot[i - 1].transform.FindChild("Cash").GetComponent<UILabel>().text = HiveManager.GetInAppString(data2.m_PID);
                m_Slot[i - 1].transform.FindChild("Star").GetComponent<UILabel>().text = data2.m_Gold.ToString("N0");
                m_Slot[i - 1].transform.FindChild("costimg").gameObject.SetActive(true);
				m_Slot[i - 1].transform.FindChild("StarIcon").gameObject.SetActive(false);
                m_Slot[i - 1].transform.FindChild("StarBonus").gameObject.SetActive(false);
				m_Slot[i - 1].transform.FindChild("MileageIcon").gameObject.SetActive(false);
				m_Slot[i - 1].transform.FindChild("MileageBonus").gameObject.SetActive(false);
            }
            else if (data2.m_Type == 0)
            {
                m_Slot[i - 1].transform.FindChild("Cash").GetComponent<UILabel>().text = HiveManager.GetInAppString(data2.m_PID);
                m_Slot[i - 1].transform.FindChild("Star").GetComponent<UILabel>().text = data2.m_Star.ToString("N0");
                m_Slot[i - 1].transform.FindChild("costimg").GetComponent<UISprite>().spriteName = Utility.GetCurrencyImage(data2.m_PID);
				m_Slot[i - 1].transform.FindChild("costimg").GetComponent<UISprite>().MakePixelPerfect();
				m_Slot[i - 1].transform.FindChild("GoldIcon").gameObject.SetActive(false);
                m_Slot[i - 1].transform.FindChild("GoldBonus").gameObject.SetActive(false);
            }

            // Bonus type 1 shows the first-charge star and mileage bonuses, and type 2 shows the
            // first-charge gold bonus. Type 3 shows the common row's own gold or star bonus,
            // chosen by that row's type. Other values leave the bonus labels unchanged.
            switch (data.m_BonusType)
            {
                case 1:
                    m_Slot[i - 1].transform.FindChild("StarBonus").GetComponent<UILabel>().text = data.m_nChargeStarBonus.ToString("N0");
					m_Slot[i - 1].transform.FindChild("MileageBonus").GetComponent<UILabel>().text = data.m_nChargeMileageBonus.ToString("N0");
                    break;
                case 2:
                    m_Slot[i - 1].transform.FindChild("GoldBonus").GetComponent<UILabel>().text = data.m_nChargeGoldBonus.ToString("N0");
                    break;
                case 3:
                    if (data2.m_Type == 1)
                        m_Slot[i - 1].transform.FindChild("GoldBonus").GetComponent<UILabel>().text = data2.m_GoldBonus.ToString("N0");
                    else if (data2.m_Type == 0)
                    {
                        m_Slot[i - 1].transform.FindChild("StarBonus").GetComponent<UILabel>().text = data2.m_StarBonus.ToString("N0");
						m_Slot[i - 1].transform.FindChild("MileageBonus").GetComponent<UILabel>().text = data.m_nChargeMileageBonus.ToString("N0");
                    }
                    break;
                default:
                    break;
            }
        }

        return true;
    }

	void	OnEventBuyOK(GameObject go)
	{
	}

	void	OnEventBuyCancel(GameObject go)
	{
		gameObject.SetActive(false);

		// Only the single play menu manager is notified; in other scenes the popup is simply
		// hidden.
		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
		if( gameManager != null && gameManager.GetClassType() == (int)( GAMEMANAGER_TYPE.eGMT_SINGLE_MENU ) )
		{
			SinglePlayMenuSceneManager manager = gameManager as SinglePlayMenuSceneManager;
			if( manager != null ) manager.ReturnFromFirstChargePopup();
		}
	}

	public void	OnExit(GameObject go)
	{
		gameObject.SetActive(false);

		MonoBehaviourExtend gameManager = GlobalData.GetGameManager();
		if( gameManager != null && gameManager.GetClassType() == (int)( GAMEMANAGER_TYPE.eGMT_SINGLE_MENU ) )
		{
			SinglePlayMenuSceneManager manager = gameManager as SinglePlayMenuSceneManager;
			if( manager != null ) manager.ReturnFromFirstChargePopup();
		}
	}

	/// <summary>
	/// Slot buttons 1 to 6 map to indices 0 to 5 of m_CommonChargeUID.
	/// </summary>
	void	OnChargeButton1(GameObject go)
	{
		ChargeStar(0);
	}
	void	OnChargeButton2(GameObject go)
	{
		ChargeStar(1);
	}
	void	OnChargeButton3(GameObject go)
	{
		ChargeStar(2);
	}
	void	OnChargeButton4(GameObject go)
	{
		ChargeStar(3);
	}
	void	OnChargeButton5(GameObject go)
	{
		ChargeStar(4);
	}
	void	OnChargeButton6(GameObject go)
	{
		ChargeStar(5);
	}

	void	OnChargeCloseBtn(GameObject go)
	{
		m_ChargeGroup.SetActive(false);
	}

	void 	ChargeStar( int idx )
	{
		// The T store market sends the payment request straight away, and other markets ask for
		// confirmation first. Either way, OnExit then hides the popup and returns control to the
		// single play menu.
		if(UnityToApp.getVersion() == (int)eMarketType.E_MARKET_TSTORE)
		{
			m_Parent._REQ_PAY_START((int)m_CommonChargeUID[idx], PROMOTION_CASH_PID.BONUS_NONE);
		}
		else
		{
			PopupChargeStar((int)m_CommonChargeUID[idx]);
		}

		OnExit(null);
	}

	void PopupChargeStar(int nUID)
	{
        BCommonChargeTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
        BCommonCharge data = null;
        if (tbl.FindFromTBL((uint)nUID, out data))
        {
            // The ID is kept on the parent until OK sends it or Cancel clears it to 0.
            m_Parent.m_nUID = nUID;
            string sz = string.Format(BCommonStringTBL.GetStringG(220794), BCommonStringTBL.GetStringG(data.m_Name), BCommonStringTBL.GetStringG((uint)data.m_StarCost));
            GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG(220567), sz, false, OnChargeStarOk, OnChargeStarCancel, null, null, null, false, false, string.Empty, true, OnBtn_Information ) );
        }
	}

	public void OnBtn_Information(GameObject go)
	{
		Application.OpenURL(BCommonStringTBL.GetStringG(7000486));
	}

	void OnChargeStarOk(GameObject go)
	{
		// Pays with the ID saved by PopupChargeStar and no promotion bonus.
		m_Parent._REQ_PAY_START(m_Parent.m_nUID, PROMOTION_CASH_PID.BONUS_NONE);
	}

	void OnChargeStarCancel(GameObject go)
	{
		m_Parent.m_nUID = 0;
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
