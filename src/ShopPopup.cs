/*
 * Hub of shop shortcut buttons. Init shows the shop information button and one info label when the
 * language setting equals 1, and the other label otherwise. Each click handler stores a shop
 * category on the level manager and pushes the shop scene. The category is written before
 * PushScene, so it is already set when the scene change starts.
 */
using UnityEngine;

public class ShopPopup : Mono_UI
{
		public GameObject m_ShopInfoBtn;
		public GameObject m_KorInfoLabel;
		public GameObject m_ElseInfoLabel;

		public override void Init ()
		{
				// m_Lang is compared with a single value. Every other language gets the alternate
				// label and no info button.
				if (GlobalData.GetLevelManager ().m_GameDataStorage.m_GameConfigData.m_Lang == 1) {
						m_ShopInfoBtn.SetActive (true);
						m_KorInfoLabel.SetActive (true);
						m_ElseInfoLabel.SetActive (false);
				} else {
						m_ShopInfoBtn.SetActive (false);
						m_KorInfoLabel.SetActive (false);
						m_ElseInfoLabel.SetActive (true);
				}
		}

		//프리미엄 상점 버튼 클릭
		public void OnClick_PremiumShopButton ()
		{
				GlobalData.GetLevelManager ().m_ShopMenu = eShopTBL_Category.PREMIUM;
				GlobalData.GetLevelManager ().PushScene (GameScene.ShopScene, true);
		}

		//선수 상점 버튼 클릭
		public void OnClick_PlayerShopButton ()
		{
				GlobalData.GetLevelManager ().m_ShopMenu = eShopTBL_Category.PLAYER;
				GlobalData.GetLevelManager ().PushScene (GameScene.ShopScene, true);
		}

		//아이템 상점 버튼 클릭
		public void OnClick_ItemShopButton ()
		{
				GlobalData.GetLevelManager ().m_ShopMenu = eShopTBL_Category.ITEM;
				GlobalData.GetLevelManager ().PushScene (GameScene.ShopScene, true);
		}

		//유니폼 상점 버튼 클릭
		public void OnClick_UniformShopButton ()
		{
				GlobalData.GetLevelManager ().m_ShopMenu = eShopTBL_Category.UNIFORM;
				GlobalData.GetLevelManager ().PushScene (GameScene.ShopScene, true);
		}

		//VIP 상점 버튼 클릭
		public void OnClick_VipShopButton ()
		{
				GlobalData.GetLevelManager ().m_ShopMenu = eShopTBL_Category.VIP;
				GlobalData.GetLevelManager ().PushScene (GameScene.ShopScene, true);
		}

		//골드 상점 구매 버튼 클릭
		public void OnClick_GoldShopButton ()
		{
				GlobalData.GetLevelManager ().m_ShopMenu = eShopTBL_Category.GOLD;
				GlobalData.GetLevelManager ().PushScene (GameScene.ShopScene, true);
		}

		//별 구매 버튼 클릭
		public void OnClick_StarShopButton ()
		{
				GlobalData.GetLevelManager ().m_ShopMenu = eShopTBL_Category.STAR;
				GlobalData.GetLevelManager ().PushScene (GameScene.ShopScene, true);
		}

		//상점 꿀팁 보기 버튼 클릭
		public void Onclick_ShopInfomation ()
		{
				// Opens the same string-table link as the payment popup's information button.
				Application.OpenURL (BCommonStringTBL.GetStringG (7000486));
		}
}
