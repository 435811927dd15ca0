/*
 * Shows a limited-time sale popup and buys its item over the network.
 * OneTimePopUpManager.CheckOneTimePopUp sends a list request for a type, and
 * OnReceiveServerMessage routes the reply to OnReceiveItemIndex. That method looks up the returned
 * ID in the one-time table and opens or reuses the popup. The popup's buy button checks cash,
 * confirms, hides the popup and calls REQ_BUY. The buy reply in OneReceiveBuy adjusts cash and
 * mileage locally and refreshes the top bar.
 */
using UnityEngine;

class OneTimePopUP : MonoBehaviour
{
	OneTimeInfo m_Info;

	UITexture	m_Texture;
	UILabel		m_Desc;

	public void Awake()
	{
		Transform T = transform.Find("OkCancel_Frame");

		m_Texture	= T.Find("Texture")	.GetComponent<UITexture>();
		m_Desc		= T.Find("Desc")	.GetComponent<UILabel>();
	}

	public void OnEnter(OneTimeInfo Info)
	{
		m_Info = Info;
		gameObject.SetActive(true);

		m_Texture.mainTexture	= Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/OneTimePopUp/" + m_Info.GetImg()) as Texture;
		m_Desc.text				= BCommonStringTBL.GetStringG((uint)Info.desc);
	}

	public void OnExit()
	{
		// Closing always asks for confirmation. Only OnCloseOk hides the popup; cancel leaves it
		// open.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(1170089) /*팝업창을 닫으시겠습니까?*/, false, OnCloseOk, OnCloseCancel));
	}

	public void OnCloseOk(GameObject go)
	{
		gameObject.SetActive(false);
	}

	public void OnCloseCancel(GameObject go)
	{
	}

	public void OnBuy()
	{
		//비용 부족
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash < m_Info.Buy)
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(1019251) /*보유자금이 부족합니다.*/, false, OnCashShopOk));
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(1019250) /*한정판매 상품을 구매하시겠습니까?*/, false, OnBuyOk));
		}
	}

	public void OnBuyOk(GameObject go)
	{
		// The popup is hidden before the request is sent. m_Info stays set, so its ID can still be
		// read.
		OnCloseOk(null);

		Singlton<OneTimePopUpManager>.I.REQ_BUY(m_Info.nID);
	}

	public void OnCashShopOk(GameObject go)
	{
		GlobalUIManager.Instance.OnChargeCash(true);
	}

}


class OneTimePopUpManager : Singlton<OneTimePopUpManager>
{
	s_NetManager NETMANAGER;

	OneTimePopUpTBL m_TBL;
	ONETIMETYPE m_eType;

	/// <summary>
	/// Holds one flag per type, indexed by the enum value. A flag is set when a list reply arrives,
	/// whatever its result, and nothing here clears it. After that, later checks for that type send
	/// no request.
	/// </summary>
	bool[] m_bOnce = new bool[8];

	public void CheckOneTimePopUp(ONETIMETYPE eType)
	{
		//하루에 타입당 한번씩 띄우기
		if (m_bOnce[(int)eType])
		{
			return;
		}

		GameObject NetMgr = GameObject.Find("NetManager");
		NETMANAGER = NetMgr.GetComponent<s_NetManager>();

		// Stored for OnReceiveItemIndex, which marks the flag of whatever type was stored last
		// when the reply arrives.
		m_eType = eType;

		if (m_TBL == null)
		{
			m_TBL = (OneTimePopUpTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ONETIME_TBL);
		}

		REQ_ITEMINDEX();
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// The loading indicator is hidden for every protocol passed in, before dispatch. Other
		// protocol types are otherwise ignored.
		GameUI.ActiveLoadingUI(false);

		switch (pType)
		{
			case PROTOCAL_TYPE.A_ONETIME_SALES_LIST: OnReceiveItemIndex(); break;
			case PROTOCAL_TYPE.A_ONETIME_SALES_BUY: OneReceiveBuy(); break;
		}
	}
	
	//리퀘스트
	void REQ_ITEMINDEX()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_ONETIME_SALES_LIST);
		NETMANAGER.Write.Serialize((byte)m_eType);
		NETMANAGER.Write.SerializeEnd();
	}

	public void REQ_BUY(int nID)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_ONETIME_SALES_BUY);
		NETMANAGER.Write.Serialize(nID);
		NETMANAGER.Write.SerializeEnd();
	}

	//UI 백버튼 처리
	public bool OnBackBtn()
	{
		// GameObject.Find sees only active objects. Once OnCloseOk has hidden the popup, this
		// returns false and the back press is left to the caller.
		GameObject OneTime = GameObject.Find("OneTimePopUP(Clone)");

		if(OneTime != null)
		{
			OneTimePopUP Pop = OneTime.GetComponent<OneTimePopUP>();
			Pop.OnExit();

			return true;
		}

		return false;
	}

	//답변
	void OnReceiveItemIndex()
	{
		//리시브는 랜덤할인 TBL Index를 줍니다.
		byte result = NETMANAGER.Read.ReadByte();
		// The result byte and the ID are both read before the result is checked. A nonzero result
		// only sets the flag.
		int ID = NETMANAGER.Read.ReadInt32();

		m_bOnce[(int)m_eType] = true;

		//이미 구매하였습니다.
		if (result != 0)
		{
			return;
		}

		OneTimeInfo OneTime = m_TBL.GetPopUp(ID);

		if (OneTime != null)
		{
			OneTimePopUP OneTimePop = null;
			// An existing active popup is reused instead of creating a second instance.
			GameObject OneTimePopUP = GameObject.Find("OneTimePopUP(Clone)");

			if (OneTimePopUP == null)
			{
				OneTimePop = ICreate.Create<OneTimePopUP>("Anchor", "UI/MLB/GlobalUI/OneTimePopUp");
			}
			else
			{
				OneTimePop = OneTimePopUP.GetComponent<OneTimePopUP>();
			}

			OneTimePop.OnEnter(OneTime);
		}
	}

	public void OneReceiveBuy()
	{
		byte nResult = NETMANAGER.Read.ReadByte();

		if(nResult == 0)
		{
			// A success reply carries the cash spent and the mileage gained; for example, 5000
			// cash with nBuyCash 1200 becomes 3800. Results 3 and 4 show notices, and any other
			// nonzero result shows nothing.
			int nBuyCash = NETMANAGER.Read.ReadInt32();
			int nGetMileage = NETMANAGER.Read.ReadInt32();
			
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash -= nBuyCash;
			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nMileage += nGetMileage;

			//현금 갱신
			GlobalUIManager.Instance.RefreshPointAndCash();

			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220338) /*결과*/, BCommonStringTBL.GetStringG(1006014) /*제대로 구매했다는 메시지*/, false, null));
		}
		else if (nResult == 3)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567) /*알림*/, BCommonStringTBL.GetStringG(220805), false, null));
		}
		else if (nResult == 4)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567) /*알림*/, BCommonStringTBL.GetStringG(220531), false, null));
		}
	}
}
