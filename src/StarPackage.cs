/*
 * Runs a star package shop panel. Initialize fills a scrolling grid with one slot per entry in the
 * shared StarPackageSingleton list and caches the bonus popup's children. A slot's buy button
 * calls OnBtn_Purchase, which records the package in the singleton and starts payment, or closes
 * the panel if the slot's timer has ended. After a purchase, Control_PurchaseBonusPopUpOpen raises
 * the purchase count, updates the list, rebuilds the grid and may open the three-tier bonus popup.
 * Control_PurchaseError resets the singleton, destroys the panel and, in the single play menu
 * scene, requests the list again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StarPackage : MonoBehaviour
{
	// Linkers
	public GameObject m_List;
	public GameObject m_Grid;

	/// <summary>
	/// Root of the bonus popup; Initialize finds its children by name, so those names must match
	/// the ones written there.
	/// </summary>
	public GameObject m_BonusPopUp;
	public GameObject m_InformationBtn;

	// Member Variables
	private GameObject m_Bonus_0;
	/// <summary>
	/// m_Bonus_0 to m_Bonus_2 hold the three tier objects under the popup's List child, filled by
	/// index 0, 1 and 2 in Control_OpenBonusPopUp.
	/// </summary>
	private GameObject m_Bonus_1;
	private GameObject m_Bonus_2;
	/// <summary>
	/// Cached once because both labels are rewritten every time the popup opens.
	/// </summary>
	private UILabel m_PurchasCount;
	private UILabel m_Explain;

	// Methods
	/// <summary>
	/// 초기화.
	/// </summary>
	public void Initialize()
	{
		// The list is built before the panel is activated, so the grid already holds its slots
		// when first shown.
		Control_SetList();
		this.gameObject.SetActive(true);
		m_BonusPopUp.SetActive(false);
		
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 1)
		{
			m_InformationBtn.SetActive(true);
		}
		else
		{
			m_InformationBtn.SetActive(false);
		}

		// These lookups must run before Control_OpenBonusPopUp reads the cached references; if a
		// child name is missing, Find returns null and this line throws.
		m_Bonus_0 = m_BonusPopUp.transform.Find("List").transform.Find("Bomus_0").gameObject;
		m_Bonus_1 = m_BonusPopUp.transform.Find("List").transform.Find("Bomus_1").gameObject;
		m_Bonus_2 = m_BonusPopUp.transform.Find("List").transform.Find("Bomus_2").gameObject;
		m_PurchasCount = m_BonusPopUp.transform.Find("PurchaseCount").GetComponent<UILabel>();
		m_Explain = m_BonusPopUp.transform.Find("Explain").GetComponent<UILabel>();
	}

	/// <summary>
	/// 스타 패키지 리스트 출력.
	/// </summary>
	public void Control_SetList()
	{
		GameObject item = null;

		// 기존 슬롯 삭제
		for (int i = 0; i < m_Grid.transform.childCount; ++ i)
		{
			// Destroy takes effect only at the end of the frame, so the old slots still count as
			// children at this point.
			UnityEngine.Object.Destroy(m_Grid.transform.GetChild(i).gameObject);
		}
		// Detaching empties the grid now, so the layout calls below see only the new slots.
		m_Grid.transform.DetachChildren();

		// 신규 슬롯 생성
		for (int i = 0; i < Singlton<StarPackageSingleton>.I.m_StarPackageDataList.Count; ++ i)
		{
			item = null;

			// Slot 생성
			item = Instantiate(Resources.Load<GameObject>("UI/StarPackage/StarPackageSlot")) as GameObject;
			// Assigning parent keeps the world scale, which can change localScale, so it is reset
			// to one on the next line.
			item.transform.parent = m_Grid.transform;
			item.transform.localScale = Vector3.one;
			item.name = "StarPackageSlot_" + i.ToString();

			// Set
			item.GetComponent<StarPackageListItem>().Control_SetData(Singlton<StarPackageSingleton>.I.m_StarPackageDataList[i], OnBtn_Purchase);
		}

		// With three or fewer packages the scroll view stops dragging when the content fits; with
		// more, the setting is left as it was.
		if (Singlton<StarPackageSingleton>.I.m_StarPackageDataList.Count <= 3)
		{
			m_List.GetComponent<UIScrollView>().disableDragIfFits = true;
		}

		m_Grid.GetComponent<UIWrapContent>().minIndex = Singlton<StarPackageSingleton>.I.m_StarPackageDataList.Count;
		m_Grid.GetComponent<UIWrapContent>().maxIndex = 0;
		// Sorting, repositioning and resetting the scroll run after every slot exists, so the
		// layout matches the rebuilt list.
		m_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		m_Grid.GetComponent<UIGrid>().Reposition();
		m_List.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// 구매에 대한 처리.
	/// </summary>
	public void Control_PurchaseBonusPopUpOpen(GameObject nGameObject)
	{
		// The purchase count rises by one and the bonus level is recomputed; the call returns true
		// when the level changes. Example: thresholds 5, 10 and 20 with a previous count of 4 give
		// level -1, and the new count 5 gives level 0, so it returns true.
		bool isLevelUp = false;
		bool isStarPatch = false;
		// Control_UpdateList finds the bought package through m_PurchasePackage, set in
		// OnBtn_Purchase, and then clears it, so it must run before the grid is rebuilt.
		bool isLevelUpCheck = false;

		// PurchaseCount 체크	
		isLevelUpCheck = Singlton<StarPackageSingleton>.I.Control_PurchaseCount(Singlton<StarPackageSingleton>.I.m_PurchaseCount + 1);

		// 기존데이터 삭제
		Singlton<StarPackageSingleton>.I.Control_UpdateList();
		// 리스트 갱신
		Control_SetList();

		// 레벨업 확인
		if (isLevelUpCheck == true)
		{
			isLevelUp = true;

			isStarPatch = true;
		}
		else
		{	
			isLevelUp = false;
			isStarPatch = false;

			// 구매 실패 상황
			if (GlobalData.m_StarPackageFirstFail == false)
			{
				// 다른 패치 내용을 안보여줌
				GlobalData.m_StarPackageFirstFail = true;

				// Without a level change the popup opens only once, tracked by a global flag that
				// this method never clears.
				isStarPatch = true;
			}
		}

		// 각종 보너스 정보
		if (isStarPatch == true)
		{
			// With an empty bonus list, no popup is shown.
			if (Singlton<StarPackageSingleton>.I.m_PurchaseBonusList.Count > 0)
			{
				Control_OpenBonusPopUp(isLevelUp);
			}
		}
	}

	/// <summary>
	/// 구매후 PopUp 호출.
	/// </summary>
	public void Control_OpenBonusPopUp(bool nKind)
	{
		// nKind is true when a purchase has just raised the bonus level and false when the popup
		// is opened only to view it.
		m_BonusPopUp.SetActive(true);

		// Count Text
		m_PurchasCount.text = string.Format(BCommonStringTBL.GetStringG(7000617), Singlton<StarPackageSingleton>.I.m_PurchaseCount.ToString("N0"));

		// 1
		// Title Text
		m_Bonus_0.transform.Find("Title").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(7000612), Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[0].m_Count.ToString("N0"));
		// Item Count
		m_Bonus_0.transform.Find("Count").GetComponent<UILabel>().text = "X" + Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[0].m_ItemCount.ToString("N0");
		// Texture
		m_Bonus_0.transform.Find("Texture").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[0].m_ItemID);
		// Ani Off
		m_Bonus_0.transform.Find("Eff_Check_on_A").GetComponent<Animation>().gameObject.SetActive(false);
		// Check Setting		
		if (Singlton<StarPackageSingleton>.I.m_PurchaseCountLevel < 0)
		{
			// 구매 조건 전
			m_Bonus_0.transform.Find("Check").GetComponent<UISprite>().gameObject.SetActive(false);
		}
		else
		{
			// 구매 조건 후
			m_Bonus_0.transform.Find("Check").GetComponent<UISprite>().gameObject.SetActive(true);
			
			// 연출 적용
			if (nKind == true && Singlton<StarPackageSingleton>.I.m_PurchaseCount == Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[0].m_Count)
			{
				// A tier gets its check mark once the level reaches the tier's index, and it
				// animates only when the count equals that tier's threshold. Example: thresholds
				// 5, 10 and 20 with a count of 10 give level 1, so tiers 0 and 1 are checked and
				// only tier 1 animates.
				m_Bonus_0.transform.Find("Eff_Check_on_A").GetComponent<Animation>().gameObject.SetActive(true);
			}
		}

		// 2
		// Title Text
		m_Bonus_1.transform.Find("Title").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(7000612), Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[1].m_Count.ToString("N0"));
		// Item Count
		m_Bonus_1.transform.Find("Count").GetComponent<UILabel>().text = "X" + Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[1].m_ItemCount.ToString("N0");
		// Texture
		m_Bonus_1.transform.Find("Texture").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[1].m_ItemID);
		// Ani Off
		m_Bonus_1.transform.Find("Eff_Check_on_A").GetComponent<Animation>().gameObject.SetActive(false);
		// Check Setting		
		if (Singlton<StarPackageSingleton>.I.m_PurchaseCountLevel < 1)
		{
			// 구매 조건 전
			m_Bonus_1.transform.Find("Check").GetComponent<UISprite>().gameObject.SetActive(false);
		}
		else
		{
			// 구매 조건 후
			m_Bonus_1.transform.Find("Check").GetComponent<UISprite>().gameObject.SetActive(true);

			// 연출 적용
			if (nKind == true && Singlton<StarPackageSingleton>.I.m_PurchaseCount == Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[1].m_Count)
			{
				m_Bonus_1.transform.Find("Eff_Check_on_A").GetComponent<Animation>().gameObject.SetActive(true);
			}
		}

		// 3
		// Title Text
		m_Bonus_2.transform.Find("Title").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(7000612), Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[2].m_Count.ToString("N0"));
		// Item Count
		m_Bonus_2.transform.Find("Count").GetComponent<UILabel>().text = "X" + Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[2].m_ItemCount.ToString("N0");
		// Texture
		m_Bonus_2.transform.Find("Texture").GetComponent<UITexture>().mainTexture = BItemTBL.GetItemIconTexture(Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[2].m_ItemID);
		// Ani Off
		m_Bonus_2.transform.Find("Eff_Check_on_A").GetComponent<Animation>().gameObject.SetActive(false);
		// Check Setting		
		if (Singlton<StarPackageSingleton>.I.m_PurchaseCountLevel < 2)
		{
			// 구매 조건 전
			m_Bonus_2.transform.Find("Check").GetComponent<UISprite>().gameObject.SetActive(false);
		}
		else
		{
			// 구매 조건 후
			m_Bonus_2.transform.Find("Check").GetComponent<UISprite>().gameObject.SetActive(true);

			// 연출 적용
			if (nKind == true && Singlton<StarPackageSingleton>.I.m_PurchaseCount == Singlton<StarPackageSingleton>.I.m_PurchaseBonusList[2].m_Count)
			{
				m_Bonus_2.transform.Find("Eff_Check_on_A").GetComponent<Animation>().gameObject.SetActive(true);
			}
		}

		// 설명
		if (nKind == true)
		{
			// The explanation text differs between the level-up form and the viewing form.
			m_Explain.text = BCommonStringTBL.GetStringG(7000614);
		}
		else
		{
			m_Explain.text = BCommonStringTBL.GetStringG(7000613);
		}
	}

	// 패키지 구매시 에러 처리
	public void Control_PurchaseError(GameObject nGameObject)
	{
		// This clears the list, count, pending package and bonus list before the list is requested
		// again.
		Singlton<StarPackageSingleton>.I.Initialize();

		// Close
		OnBtn_Close();

		// 구매 메뉴 호출
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
		{
			SinglePlayMenuSceneManager mManager = (SinglePlayMenuSceneManager)GlobalData.GetGameManager();

			if (mManager != null)
			{
				mManager._REQ_STARPACKAGELIST();
			}
		}
	}
    
	// Buttons
	public void OnBtn_Purchase(BCommonCharge nCommonCharge, BStarpackageChargeData nStarpackageChargeData, bool timeover)
	{
        // Stored before payment starts, so Control_UpdateList can find the bought package once the
        // purchase completes.
        Singlton<StarPackageSingleton>.I.m_PurchasePackage = nStarpackageChargeData;

        // timeover is the slot's end flag, which is set when the slot's countdown finishes.
        if(timeover)
        {
			// timeover
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(7001609), false));

			// 누르면 메뉴 다시 적용 해줌.
			OnBtn_Close();
        }
        else
		{
            GlobalUIManager.Instance._REQ_PAY_START((int)nCommonCharge.m_UID, 0);
        }
    }
	
	/// <summary>
	/// Exit
	/// </summary>
	public void OnBtn_Close()
	{
		// Destroying the object removes the grid and all its slots, so reopening needs a new panel
		// and a new call to Initialize.
		UnityEngine.Object.Destroy(this.gameObject);
	}

	/// <summary>
	/// 스타스토어에서 보너스 정보보기
	/// </summary>
	public void OnBtn_BonusPopUp()
	{
		if (Singlton<StarPackageSingleton>.I.m_PurchaseBonusList.Count > 0)
		{
			// Opened with false, so no tier animates and the viewing explanation is shown.
			Control_OpenBonusPopUp(false);
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001340), false));
		}
	}

	/// <summary>
	/// 보너스 정보 팝업 닫기
	/// </summary>
	public void OnBtn_BonusPopUpOk()
	{
		m_BonusPopUp.SetActive(false);
	}

	/// <summary>
	/// 한국가입자 infomation 정보보이기
	/// </summary>
	public void OnBtn_Information()
	{
		Application.OpenURL(BCommonStringTBL.GetStringG(7000486));
	}

}
