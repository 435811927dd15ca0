using UnityEngine;

//16.01.25 DayCheck 기능 필요없음 - 로비에서 더이상 노출 시키지 않기로 함
public class StarPackagePopUp : MonoBehaviour
{
    public UITexture m_Texture;

    public GameObject m_CheckBox;
    public GameObject m_CheckMark;

    //인자로 들어온 값을 노출시키는지 확인
    bool m_CheckDay;

    //이 클래스가 시작되자마자 체크되면 안됨(등록과 만료기간 확인)
    //버튼이 눌러져야 체크함수로 데이터 확인필요

    //등록된 친구인지 확인
    public bool Initialize(bool nCheckDay)
    {
        bool bResult = true;

        BFixPurchasePopUp popup = null;
        m_CheckDay = nCheckDay;

        //우선 한 품목만 임의로 사용할 예정
        popup = BFixPurchaseTBL.GetBFixPurchasePopUp(1);

        if (popup == null)		//등록되지 않음
        {
            bResult = false;
        }
        else
        {
            // m_Lang indexes m_ImgName directly, so every language value needs an image name in
            // the array.
            m_Texture.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/StarPackage/" + popup.m_ImgName[GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang]) as Texture;

            //오늘 하루 안보기
            if (m_CheckDay)
            {
                m_CheckBox.SetActive(true);
            }
            else
            {
                m_CheckBox.SetActive(false);
            }
            // The checkmark always starts cleared, so "hide today" must be ticked again each time
            // the popup opens.
            m_CheckMark.SetActive(false);			//이미 클릭중이거나, 터치시 On/Off

            //모든 준비가 끝났다면, UI활성화
            gameObject.SetActive(true);
        }

        return bResult;
    }

    public void OnBtn_Close()
    {
        //체크버튼이 활성화 되어있을 경우에만 체크해서 기록해줌
        if (m_CheckDay)
        {
            if (m_CheckMark.activeSelf)
            {
                //하루제한체크 - 오늘날짜 기록
                GlobalData.GetLevelManager().m_GameDataStorage.m_StarPackageDay = System.DateTime.Now.Day;

                //하루안보기 오늘날짜 기록해주기
                GlobalData.GetLevelManager().m_GameDataStorage.m_StarPackageDB.WriteData();
            }
        }

        //팝업 비활성화
        gameObject.SetActive(false);

        //16.03.31 TUTORIAL 끝 - 유도 팝업 제거
        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
        {
            GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
            GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
        }
    }

    public void OnBtn_CheckBox()
    {
        if (m_CheckDay)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

            //누를때마다 필드 반대로 변경
            if (m_CheckMark.activeSelf)
            {
                m_CheckMark.SetActive(false);
            }
            else
            {
                m_CheckMark.SetActive(true);
            }
        }
    }

    public void OnClick_BackGround()
    {
        //16.01.25 DayCheck 는 X 버튼으로 닫아도 항상 나오도록 개선
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

        //로비에서만 쓰는 팝업이 아니라 상점에서도 씀 - 나가는 버튼 다름
        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.SinglePlayMenuScene)
        {
            SinglePlayMenuSceneManager menu = (SinglePlayMenuSceneManager)GlobalData.GetGameManager();
            if (menu != null)
                menu.OnClick_StarPackage();

            this.gameObject.SetActive(false);
        }
        else if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene)
        {
            ShopSceneManager shopMenu = (ShopSceneManager)GlobalData.GetGameManager();
            if (shopMenu != null)
                shopMenu.OnClick_StarPackage();

            this.gameObject.SetActive(false);
        }
        else
        {
            //OnDestroy 씬 벗어날때, Dontdestroy로 뒀기 때문에 활성화 하면 로비에서 진입됨
            Singlton<StarPackageSingleton>.I.m_AutoOpen = true;
            GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
        }
    }
}
