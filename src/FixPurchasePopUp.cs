using UnityEngine;

// 하루 한번 팝업이 뜨는 팝업 스크립트.
public class FixPurchasePopUp : MonoBehaviour 
{
	public UITexture m_Texture;
	
	public GameObject m_CheckMark;

	public UILabel m_Price;

    public UITexture m_PriceSignal;

    public UITexture m_ntSignal;

	void Start () 
	{
	}

	public bool Initialize()
	{		
		bool rstResult = true;
		BFixPurchasePopUp b_data = null;
		b_data = BFixPurchaseTBL.GetBFixPurchasePopUp(0);
		if(b_data == null)
		{
			rstResult = false;	
		}
		else
		{
			// The banner image is picked by the current language index, so m_ImgName needs one
			// entry for every language value or this indexing fails.
			m_Texture.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("CYVERA_UITexture/FixPurchase/"+b_data.m_ImgName[GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang]) as Texture;
			ShopProductInfo rData;
			BShopTBL shopTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;
			shopTbl.GetShopData((uint)b_data.m_ProductUID, out rData);
			if(rData == null)
			{
				Debug.LogError("FixPurchasePopUp::Initialize() not find ShopUID : " + b_data.m_ProductUID.ToString() );
				// A missing shop entry hides the popup, but a missing charge entry below returns
				// false and leaves its active state unchanged.
				gameObject.SetActive(false);
				return false;
			}
			BCommonCharge chargeInfo = BCommonChargeTBL.GetData((uint)rData.m_AndroidID);
									
			if( chargeInfo == null )
			{
				return false;
			}
			
            m_Price.text = HiveManager.GetInAppString(chargeInfo.m_PID);

            // The CNY price shows its own currency mark in front of the number, so the image mark
            // below it is turned off and the label position is reset to variant 1.
            if (HiveManager.GetCountry(chargeInfo.m_PID) == "CNY")
            {
                // png 전용 상점 숫자 아래 표시 텍스트 끄기
                m_PriceSignal.gameObject.SetActive(false);
                // nt 전용 상점 숫자 앞쪽에 표시 텍스트 켜기
                m_ntSignal.gameObject.SetActive(true);
                // png 전용 상점 숫자 위치 조정 해제.
                m_Price.GetComponent<UIPosition>().SetChangePosition(1);
            }
            else
            {
                // png 전용 상점 숫자 아래 표시 텍스트 켜기
                m_PriceSignal.gameObject.SetActive(true);
                // nt 전용 상점 숫자 앞쪽에 표시 텍스트 끄기
                m_ntSignal.gameObject.SetActive(false);
                // png 전용 상점 숫자 위치 조정
                m_Price.GetComponent<UIPosition>().SetChangePosition(0);

                // 실제화폐 표시
                string strImgName = Utility.GetCurrencyImage(chargeInfo.m_PID);
                m_PriceSignal.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("CYVERA_UITexture/FixPurchase/" + strImgName) as Texture;
            }            
 
			// The check mark is cleared on every show, so "hide for today" must be chosen again
			// each time.
			m_CheckMark.SetActive(false);
			
			gameObject.SetActive(true);			
		}
		
		return rstResult;
	}
	
	public void OnClick_Close()
	{		
		// 오늘 다시 보지 않았을 경우 날짜를 기록함.
		if( m_CheckMark.activeSelf == true)
		{
			// Only the day of the month is stored, so a hide set on the 5th also hides the popup
			// on the 5th of the next month unless the reader compares more than this value.
			GlobalData.GetLevelManager().m_GameDataStorage.m_FixPurchaseDay = System.DateTime.Now.Day;
			GlobalData.GetLevelManager().m_GameDataStorage.m_FixPurchaseDB.WriteData();
		}
		
		gameObject.SetActive(false);
		
		// 상점으로 이동.
		if(GlobalData.GetLevelManager().GetCurrentScene() != GameScene.ShopScene)
		{
			// The shop opens on the premium tab; when already in the shop, closing only hides the
			// popup.
			GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
			GlobalData.GetLevelManager().PushScene(GameScene.ShopScene);
		}
	}
	
	// 오늘 다시 보지 않겠습니다. 클릭.
	public void OnClick_CheckBox()
	{		
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		
		if( m_CheckMark.activeSelf == false)
		{
			m_CheckMark.SetActive(true);
		}
		else
		{
			m_CheckMark.SetActive(false);
		}
	}
	
	public void OnClick_BackGround()
	{		
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		
		// 상점으로 이동.
		if(GlobalData.GetLevelManager().GetCurrentScene() != GameScene.ShopScene)
		{
			GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
			GlobalData.GetLevelManager().PushScene(GameScene.ShopScene);
		}
	}
}
