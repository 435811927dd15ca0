/*
 * Runs the charge popup, which has two tabs: a star group sold through in-app purchase and a gold
 * group bought with stars. Initialize finds the child objects, and InitString fills up to six
 * buttons per tab from the common charge table. InitString also records each slot's table ID so
 * the per-button handlers can look the entry up by slot index. Gold buttons go through a stars
 * check and a confirmation to the parent's _REQ_GOLD_PAYMENT. Star buttons store the chosen UID on
 * the parent and, on confirmation, call its _REQ_PAY_START.
 */
using UnityEngine;

public class PaymentPopup : MonoBehaviour
{
	public GlobalUIManager m_Parent;

	public GameObject m_StarGroup;
	public GameObject m_GoldGroup;

	public GameObject m_CloseBtn;

	//골드가 구매하기 요청문자일때 전송 구분할 변수
	int m_SelectedGoldID = 0;

	/// <summary>
	/// Both arrays are indexed by slot. m_UID holds the charge-table keys of gold entries, and
	/// m_PID holds the m_UID field of star entries.
	/// </summary>
	uint[] m_UID = new uint[6];
	uint[] m_PID = new uint[6];

	BCommonStringTBL m_CommonStringTBL;

	void Start()
	{
	}

	public void Initialize(GlobalUIManager Parent)
	{
		m_Parent = Parent;

		m_StarGroup = gameObject.transform.FindChild("StarGroup").gameObject;
		m_GoldGroup = gameObject.transform.FindChild("GoldGroup").gameObject;

		m_CloseBtn = gameObject.transform.FindChild("CloseButton2").gameObject;

		InitString();

		m_CloseBtn.GetComponent<UIButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

		gameObject.SetActive(false);
	}

	public void InitString()
	{
		// Without a table manager nothing is filled and m_CommonStringTBL stays unset, yet OnEnter
		// reads it for its title.
		if (GlobalData.GetLevelManager().m_TBLManager == null)
			return;

		BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);
		m_CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

		//우선 골드랑 스타 다 체크하고 강제지정해보자
		int goldUID = 0;
		int starUID = 0;

		// Slots fill in the table's enumeration order: the first type-1 entry goes to Btn1 of the
		// gold group, the next to Btn2, and so on. Star entries must also match the market of the
		// current app version.
		foreach (System.Collections.Generic.KeyValuePair<uint, BCommonCharge> obj in CommonChargeTBL.GetChargeTBL())
		{
			if (obj.Value.m_Type == 1)
			{
				m_UID[goldUID] = obj.Key;

				Transform goldBtn = m_GoldGroup.transform.FindChild("Btn" + (goldUID + 1).ToString());
				goldBtn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(obj.Value.m_Name);

				goldBtn.FindChild("Bonus").GetComponent<UILabel>().text = obj.Value.m_GoldBonus.ToString("N0");
				goldBtn.FindChild("Cost").GetComponent<UILabel>().text = obj.Value.m_UseStar.ToString();

				// Pairs of slots share an icon: slots 0 and 1 load 7000005, and slots 2 and 3 load
				// 7000006.
				int img = 7000005 + (goldUID / 2);
				goldBtn.FindChild("Background2").GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/" + img) as Texture;

				goldUID++;
			}
			else if (obj.Value.m_Type == 0 && obj.Value.m_Market == UnityToApp.getVersion())
			{
				// Matching star entries beyond the sixth are skipped.
				if (starUID >= 6)
					continue;

				m_PID[starUID] = obj.Value.m_UID;

				Transform starBtn = m_StarGroup.transform.FindChild("Btn" + (starUID + 1).ToString());
				starBtn.GetComponent<UIButton>().Text = BCommonStringTBL.GetStringG(obj.Value.m_Name);

				starBtn.FindChild("BonusStar").GetComponent<UILabel>().text = obj.Value.m_StarBonus.ToString("N0");
				starBtn.FindChild("BonusMileage").GetComponent<UILabel>().text = obj.Value.m_MileageBonus.ToString("N0");
				starBtn.FindChild("Cost").GetComponent<UILabel>().text = HiveManager.GetInAppString(obj.Value.m_PID);
				//통화 기호 뿌려주기
				starBtn.transform.Find("Cost").transform.Find("costimg").GetComponent<UISprite>().spriteName = Utility.GetCurrencyImage(obj.Value.m_PID);
				// MakePixelPerfect resizes the sprite to the size of the newly assigned currency
				// image.
				starBtn.transform.Find("Cost").transform.Find("costimg").GetComponent<UISprite>().MakePixelPerfect();

				int img = 7000011 + (starUID / 2);
				starBtn.FindChild("Background2").GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/" + img) as Texture;
				starUID++;
			}
		}
	}

	public void OnEnter(bool bCash)
	{
		//인앱 결제가 허용되지 않으면 실 재화 충전 안됨
		if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 0)
		{
			// With in-app charging off, the gold tab is shown even when the star tab was asked
			// for.
			bCash = false;
		}

		if (bCash)
		{
			gameObject.transform.FindChild("PaymentTitle").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(220745) + " " + m_CommonStringTBL.GetString(220801);
		}
		else
		{
			gameObject.transform.FindChild("PaymentTitle").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(220271) + " " + m_CommonStringTBL.GetString(220801);
		}

		gameObject.SetActive(true);
		m_StarGroup.SetActive(bCash);
		m_GoldGroup.SetActive(!bCash);

		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);

		gameObject.GetComponent<UIPanel>().depth = 25;
		// Depth 140 puts the popup above panels drawn at lower depth when the parent flags
		// m_OneMoreBuy. Otherwise the depth goes back to 25.
		if (m_Parent.m_OneMoreBuy)
			gameObject.GetComponent<UIPanel>().depth = 140;
	}

	public void OnClose()
	{
		//무조건 지원할수 있도록
		SetCloseEvent(null);
		gameObject.SetActive(false);
	}

	public void OnChargeGold1Button() { SetChargeGoldButton(262000, 0); }
	public void OnChargeGold2Button() { SetChargeGoldButton(262001, 1); }
	public void OnChargeGold3Button() { SetChargeGoldButton(262002, 2); }
	public void OnChargeGold4Button() { SetChargeGoldButton(262003, 3); }
	public void OnChargeGold5Button() { SetChargeGoldButton(262004, 4); }
	public void OnChargeGold6Button() { SetChargeGoldButton(262005, 5); }


	/// <summary>
	/// goldID is the value later sent to the server. dataIdx picks the table entry recorded for
	/// that slot in InitString.
	/// </summary>
	void SetChargeGoldButton(int goldID, int dataIdx)
	{
		m_SelectedGoldID = goldID;

		BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);

		BCommonCharge chargeData;
		CommonChargeTBL.FindFromTBL(m_UID[dataIdx], out chargeData);

		if (chargeData.m_Type == 1)
		{
			BCommonStringTBL StringTable = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

			//현금이 부족한 경우.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash < chargeData.m_UseStar)
			{
				// 인앱 결제가 허용된 경우 별 구매 권유 메세지, 그렇지 않은 경우 별 충전 불가 안내 메세지
				if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
				{
					// Confirming this opens the star tab through ShowBuyCash.
					GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567) /*알림*/, BCommonStringTBL.GetStringG(220468) /*별이 부족합니다*/, false,
				ShowBuyCash, null));

					return;
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567) /*알림*/, BCommonStringTBL.GetStringG(1006012) /*별 부족 안내*/, false, null));
					return;
				}
			}

			string BuyString = string.Format(StringTable.GetString(220497) /*별 {0} 개를 지불하여 골드 {1} 를 구매하시겠습니냐?*/, chargeData.m_UseStar, chargeData.m_Gold);

			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567) /*알림*/, BuyString, false,
				ChargeGoldOkBtn));
		}
	}

	//스타가 부족할 경우 출력되는 팝업
	private void ShowBuyCash(GameObject go)
	{
		OnEnter(true);
	}

	private void ChargeGoldOkBtn(GameObject go)
	{
		if (m_SelectedGoldID > 0)
		{
			m_Parent._REQ_GOLD_PAYMENT(m_SelectedGoldID);

			m_SelectedGoldID = 0;
		}
	}

	/// <summary>
	/// 스타를 구매할려고 했을떄 문구 팝업 띄우기
	/// </summary>
	/// <param name="nUID"></param>
	private void PopupChargeStar( int nUID )
	{
		BCommonChargeTBL CommonChargeTBL = (BCommonChargeTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL);

		BCommonCharge chargeData;
		if (CommonChargeTBL.FindFromTBL((uint)nUID, out chargeData))
		{
			// Stored on the parent so OnChargeStarOk can send it; cancel resets it to 0. A UID
			// missing from the table opens nothing.
			m_Parent.m_nUID = nUID;

			string temp;
			temp = string.Format(BCommonStringTBL.GetStringG(1181349) /*별%d개*/, chargeData.m_Star );

			string szText;
			szText = string.Format(BCommonStringTBL.GetStringG(220794) /*{0} 상품이 결재 현황 창으로 연결됩니다. 결제 금액 {1} 에 해당하는 상품 구매가 진행됩니다*/, temp, HiveManager.GetInAppString(chargeData.m_PID));

			// The trailing arguments add an information button wired to
			// OnBtn_Information(GameObject).
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), szText, false, OnChargeStarOk, OnChargeStarCancel , null, null, null, false, false, string.Empty, true, OnBtn_Information));
		}
	}


	public void OnBtn_Information(GameObject go)
	{
		Application.OpenURL(BCommonStringTBL.GetStringG(7000486));
	}

	//내부갱신용 함수
	private void OnChargeStarOk(GameObject go)
	{
		m_Parent._REQ_PAY_START(m_Parent.m_nUID, 0);
	}

	private void OnChargeStarCancel(GameObject go)
	{
		m_Parent.m_nUID = 0;
	}

	//별 충전
	private void ChargeStar(int idx)
	{
		PopupChargeStar((int)m_PID[idx]);
	}

	//인덱스 그룹일지라도 각각 따로 할당해야 인스펙터 변경이 쉽다
	public void OnChargeStar1Button() { ChargeStar(0); }
	public void OnChargeStar2Button() { ChargeStar(1); }
	public void OnChargeStar3Button() { ChargeStar(2); }
	public void OnChargeStar4Button() { ChargeStar(3); }
	public void OnChargeStar5Button() { ChargeStar(4); }
	public void OnChargeStar6Button() { ChargeStar(5); }
	
	public void SetCloseEvent(UIEventListener.VoidDelegate pFunc = null)
	{
		// Null removes the handler, and OnClose uses that to reset it.
		m_CloseBtn.GetComponent<UIButton>().onClickEx = pFunc;
	}

	/// <summary>
	/// Opens the same link as the GameObject overload, for callers that pass no argument.
	/// </summary>
	public void OnBtn_Information()
	{
		Application.OpenURL(BCommonStringTBL.GetStringG(7000486));
	}
}
