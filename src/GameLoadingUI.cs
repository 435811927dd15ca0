/*
 * Shows a loading screen picked at random from the BLoading table for the scene being loaded. The
 * screen has a title, an explanation, a progress slider and one of three panels: player cards, a
 * shop item or a help image. CreateGameLoadingUI chooses the entry and keeps it in m_LoadingData
 * until DestoryGameLoadingUI clears it. It then builds or reactivates the "GameLoadingUI" object
 * under "Anchor", caches its widgets in the static fields, and fills the texts and the panel for
 * the entry's type. Control_SetGage moves the slider during loading and never lowers it. All state
 * is static, so only one loading screen exists at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;



public class GameLoadingUI
{
	/// <summary>
	/// Widget references are found once, when the prefab is instantiated, and are reused whenever
	/// an existing GameLoadingUI object is found again.
	/// </summary>
	static		public		UILabel							m_Title					= null;
	static		public		UILabel							m_Explain				= null;
	static		public		UISlider						m_Gage					= null;

	static		public		GameObject						m_PlayerCard			= null;
	static		public		GameObject						m_PlayerCount2			= null;
	static		public		GameObject						m_PlayerCount3			= null;
	static		public		GameObject						m_PlayerCount4			= null;
	static		public		GameObject						m_PlayerCount5			= null;

	static		public		GameObject						m_Item					= null;
	static		public		UITexture						m_ItemTexture			= null;
	static		public		GameObject						m_ItemNormal			= null;
	static		public		UISprite						m_NormalIcon			= null;
	static		public		UILabel							m_NormalUnitPrice		= null;
	static		public		GameObject						m_ItemSale				= null;
	static		public		UISprite						m_SaleIcon				= null;
	static		public		UILabel							m_SaleUnitPrice			= null;
	static		public		UILabel							m_SalePrice				= null;
	static		public		UILabel							m_SalePercent			= null;

	static		public		GameObject						m_Help					= null;

	/// <summary>
	/// This is the chosen table entry. While it is non-null, Control_CreateUI skips selection and
	/// shows this entry again. It stays null when no screen should be shown.
	/// </summary>
	static		public		BLoading						m_LoadingData			= null;
	/// <summary>
	/// This is the last value written to the slider, always kept within 0 to 1 by Control_SetGage.
	/// </summary>
	static		public		float							m_LoadingGage			= 0.0f;

	public	static	GameObject	m_Ui	= null;
	/// <summary>
	/// With GameScene.None no new entry is chosen, so the UI only appears if an entry was already
	/// set. The gauge is then forced to full, which has an effect only once m_Gage has been found.
	/// </summary>
	public static void CreateGameLoadingUI(GameScene nLoadScene = GameScene.None)
	{
		Control_CreateUI(nLoadScene);


		if (nLoadScene == GameScene.None)
		{
			Control_SetGage(1.0f);
		}
	}
	
	//当たり前だけれどUIを破壊してしまうのでうまく使ってくだされ……
	public static void DestoryGameLoadingUI()
	{
		// Clearing the entry and gauge makes the next CreateGameLoadingUI call choose a new entry
		// and start the slider from zero.
		m_LoadingData = null;
		m_LoadingGage = 0.0f;

		if (m_Ui != null)
		{
			GameObject.Destroy(m_Ui);
		}
	}
	
	
    /*------------------------------
     * 作成コントロール
     -------------------------------*/

	private static void Control_CreateUI(GameScene nLoadScene)
	{
		//すでに作られている時は作らない。
		if (m_LoadingData == null)
		{
			m_LoadingGage = 0.0f;
	
			List<BLoading> nTemp = new List<BLoading>();
	
			// Candidates are entries flagged for exposure whose m_Exposure equals the integer
			// value of the requested scene.
			foreach (KeyValuePair<uint, BLoading> nPair in BLoadingTBL.GetTBL())
			{
				BLoading nData = nPair.Value;
	
				if (nData.m_IsExposure == true && nData.m_Exposure == (int)nLoadScene)
				{
					nTemp.Add(nData);
				}
			}
	
			
			// For the loading scene, one candidate is picked and then kept with probability
			// m_ExposurePercent. Random.Range(1, 101) yields 1 to 100, so with a percent of 30,
			// rolls 31 to 100 drop it and no screen is shown. If there are no candidates, nothing
			// is shown either.
			if ( nLoadScene == GameScene.LoadingScene )
			{
				if (nTemp.Count > 0)
				{
					m_LoadingData = nTemp[UnityEngine.Random.Range(0, nTemp.Count)];
					
					if (UnityEngine.Random.Range(1, 101) > m_LoadingData.m_ExposurePercent)
					{
						m_LoadingData = null;
					}
				}
			}
			else if (nLoadScene == GameScene.None)
			{
				m_LoadingData = null;
			}
			else if (nTemp.Count <= 0)
			{
				// Other scenes without their own candidates fall back to a random entry from the
				// whole table.
				m_LoadingData = BLoadingTBL.GetRandomData();
			}
			else
			{
				m_LoadingData = nTemp[UnityEngine.Random.Range(0, nTemp.Count)];
			}
		}
		

				
		// Without an entry, no UI is built or shown and the widget fields keep their earlier
		// values.
		if (m_LoadingData != null)
		{
			m_Ui = GameObject.Find("GameLoadingUI");
			if (m_Ui == null)
			{
				m_Ui = UnityEngine.Object.Instantiate(Resources.Load("UI/GameLoadingUI/GameLoadingUI")) as GameObject;
				// The object is parented to the scene's "Anchor" object first and its local scale
				// is reset after that.
				m_Ui.transform.parent = GameObject.Find("Anchor").transform;
				m_Ui.transform.localScale = Vector3.one;
				m_Ui.name				= "GameLoadingUI";
				m_Title					= m_Ui.transform.Find("Anchor_T").transform.Find("Title").GetComponent<UILabel>();
				m_Explain				= m_Ui.transform.Find("Anchor_B").transform.Find("Explain").GetComponent<UILabel>();
				m_Gage					= m_Ui.transform.Find("Anchor_B").GetComponent<UISlider>();
				m_PlayerCard			= m_Ui.transform.Find("PlayerCard").gameObject;
				m_PlayerCount2			= m_PlayerCard.transform.Find("PlayerCount_2").gameObject;
				m_PlayerCount3			= m_PlayerCard.transform.Find("PlayerCount_3").gameObject;
				m_PlayerCount4			= m_PlayerCard.transform.Find("PlayerCount_4").gameObject;
				m_PlayerCount5			= m_PlayerCard.transform.Find("PlayerCount_5").gameObject;
				m_Item					= m_Ui.transform.Find("Item").gameObject;
				m_ItemTexture			= m_Item.transform.Find("ItemTexture").GetComponent<UITexture>();
				m_ItemNormal			= m_Item.transform.Find("Normal").gameObject;
				m_NormalIcon			= m_ItemNormal.transform.Find("PriceIcon").GetComponent<UISprite>();
				m_NormalUnitPrice		= m_ItemNormal.transform.Find("UnitPrice").GetComponent<UILabel>();
				m_ItemSale				= m_Item.transform.Find("Sale").gameObject;
				m_SaleIcon				= m_ItemSale.transform.Find("PriceIcon").GetComponent<UISprite>();
				m_SaleUnitPrice			= m_ItemSale.transform.Find("UnitPrice").GetComponent<UILabel>();
				m_SalePrice				= m_ItemSale.transform.Find("SalePrice").GetComponent<UILabel>();
				m_SalePercent			= m_ItemSale.transform.Find("Percent").GetComponent<UILabel>();
				m_Help					= m_Ui.transform.Find("Help").gameObject;
			}
			else
			{
				// An existing GameLoadingUI is reused; the widget fields still refer to it from
				// when it was built, so the text and panel setup below apply to it.
				m_Ui.SetActive(true);
			}
	
	
			// An ID of zero or less hides the label instead of setting its text.
			if (m_LoadingData.m_TopStringID <= 0)
			{
				m_Title.gameObject.SetActive(false);
			}
			else
			{
				m_Title.text = BCommonStringTBL.GetStringG((uint)m_LoadingData.m_TopStringID);
			}

			if (m_LoadingData.m_BottomStringID <= 0)
			{
				m_Explain.gameObject.SetActive(false);
			}
			else
			{
				m_Explain.text = BCommonStringTBL.GetStringG((uint)m_LoadingData.m_BottomStringID);
			}
	
			Control_SelectUI(m_LoadingData.m_Type);
			
			// This reapplies the stored gauge. After a destroy it is 0, but Control_SetGage keeps
			// any higher value already on the slider.
			Control_SetGage(m_LoadingGage);
		}
	}
	
	
	/// <summary>
	/// All three panels are hidden first, so exactly one stays visible. The choice is made on
	/// m_LoadingData.m_Type: 1 shows player cards, 2 shows a shop item, and any other value shows
	/// the help image.
	/// </summary>
	private static void Control_SelectUI(int nType)
	{
		m_PlayerCard.SetActive(false);
		m_Item.SetActive(false);
		m_Help.SetActive(false);
		
		if (m_LoadingData.m_Type == 1)
		{			
			m_PlayerCard.SetActive(true);						
			Control_PlayerCardUI();
		}		
		else if (m_LoadingData.m_Type == 2)
		{	
			m_Item.SetActive(true);	
			Control_ItemUI();
		}	
		else
		{		
			m_Help.SetActive(true);
			Control_HelpUI();
		}
	}
	
	
	/// <summary>
	/// nLimit counts the non-zero IDs among the first five m_DetailID slots. Cards are then made
	/// from indices 0 to nLimit-1, so the non-zero IDs are expected at the front.
	/// </summary>
	private static void Control_PlayerCardUI()
	{
		int		nCount			= 0;
		int		nLimit			= 0;
		bool	nSamePlayer		= false;
		GameObject nRoot		= null;
		
		for (nCount = 0; nCount < 5; nCount++)
		{
			if (m_LoadingData.m_DetailID[nCount] != 0)
			{
				nLimit++;
			}
		}
		
		// With zero or one ID no card is created, and the panel texture is not loaded either.
		if (nLimit <= 1)
		{
			m_PlayerCount2.SetActive(false);
			m_PlayerCount3.SetActive(false);
			m_PlayerCount4.SetActive(false);
			m_PlayerCount5.SetActive(false);
		}
		else
		{
			// Two cards use PlayerCount_2 and three use PlayerCount_3. With four or five, cards 0
			// and 1 go under the layout root and the rest under its OtherPanel. For example, with
			// nLimit 4, cards 2 and 3 go under PlayerCount_4/OtherPanel.
			for (nCount = 0; nCount < nLimit; nCount++)
			{
				if (nLimit <= 2)
				{
					nRoot = m_PlayerCount2;
					// This applies only in the two-card layout. If the second ID repeats the
					// first, the flag is set before the call for index 1, so only the second card
					// is flipped.
					if (nCount > 0 && m_LoadingData.m_DetailID[nCount-1] == m_LoadingData.m_DetailID[nCount])
					{
						nSamePlayer = true;
					}
				}
				else if (nLimit <= 3)
				{
					nRoot = m_PlayerCount3;
				}
				else if (nLimit <= 4)
				{
					if (nCount <= 1)
					{
						nRoot = m_PlayerCount4;
					}
					else
					{
						nRoot = m_PlayerCount4.transform.Find("OtherPanel").gameObject;
					}
				}
				else
				{
					if (nCount <= 1)
					{
						nRoot = m_PlayerCount5;
					}
					else
					{
						nRoot = m_PlayerCount5.transform.Find("OtherPanel").gameObject;
					}
				}
				Control_ApplyPlayerCard(nRoot, nCount, nSamePlayer);
			}
			

			// Only the unused layouts are hidden; the layout in use keeps its current active
			// state.
			if (nLimit <= 2)
			{
				m_PlayerCount3.SetActive(false);
				m_PlayerCount4.SetActive(false);
				m_PlayerCount5.SetActive(false);
			}
			else if (nLimit <= 3)
			{
				m_PlayerCount2.SetActive(false);
				m_PlayerCount4.SetActive(false);
				m_PlayerCount5.SetActive(false);
			}
			else if (nLimit <= 4)
			{
				m_PlayerCount2.SetActive(false);
				m_PlayerCount3.SetActive(false);
				m_PlayerCount5.SetActive(false);
			}
			else
			{
				m_PlayerCount2.SetActive(false);
				m_PlayerCount3.SetActive(false);
				m_PlayerCount4.SetActive(false);
			}
		}
	}
	
	
	/// <summary>
	/// This instantiates a large player card and places it at the world position of nRoot's
	/// "Position_" child for this index, for example "Position_2" for nIdx 2.
	/// </summary>
	private static void Control_ApplyPlayerCard(GameObject nRoot, int nIdx, bool nSamePlayer)
	{
		GameObject nObject = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L")) as GameObject;
		nObject.transform.parent		= nRoot.transform;
		nObject.transform.localScale	= Vector3.one;
		nObject.transform.position		= nRoot.transform.Find("Position_" + nIdx).transform.position;
		
		BPlayerCardBaseInfo	nCard = new BPlayerCardBaseInfo();
		PlayerCardDisplay	nScript	= nObject.GetComponent<PlayerCardDisplay>();
				
		nCard.initialize((uint)m_LoadingData.m_DetailID[nIdx]);			
		nScript.DisplayPlayerCard(nCard, 0, true, PLAYERCARD_DISPLAY_TYPE.DETAILDISPLAY);

		
		// When the same player repeats, the card is flipped and the title is replaced by the
		// card's name. Month cards get "month`yy name" and other special cards get "yy name",
		// where Substring(2) turns a year of 2015 into "15".
		if (nSamePlayer == true)
		{
			nScript.ToggleTrun();
			
			if (nScript.m_PlayerCard_BaseInfo.IsSeCard() == true || nScript.m_PlayerCard_BaseInfo.IsMonthCard() == true)
			{
				if (nScript.m_PlayerCard_BaseInfo.IsMonthCard() == true)
				{
					m_Title.text = nScript.m_PlayerCard_BaseInfo.GetMonth() + "`" + nScript.m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2) + " " + nScript.m_PlayerCard_BaseInfo.GetName();
				}
				else
				{
					m_Title.text = nScript.m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2) + " " + nScript.m_PlayerCard_BaseInfo.GetName();
				}
			}
			else
			{
				m_Title.text = nScript.m_PlayerCard_BaseInfo.GetName();
			}
		}
		// The card is locked so it can no longer be turned.
		nScript.SetTurnLock(true);
					
		// The panel background is loaded from the entry's file name on every card call, so with
		// several cards the same texture is assigned repeatedly.
		m_PlayerCard.transform.Find("Texture").GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/GameLoadingUI/" + m_LoadingData.m_FileName) as Texture;
	}
	
	
	/// <summary>
	/// The shop product comes from the first detail ID. If it is not found, both price panels are
	/// hidden and neither texture is set.
	/// </summary>
	private static void Control_ItemUI()
	{
		ShopProductInfo nData = BShopTBL.GetData((uint)m_LoadingData.m_DetailID[0]);
		if (nData == null)
		{
			m_ItemSale.SetActive(false);
			m_ItemNormal.SetActive(false);
			return;
		}
		
		m_ItemTexture.mainTexture = BItemTBL.GetItemIconTexture((uint)nData.m_BuyItemUID);
		
		// The sale flag selects which price panel is shown. For cash purchases the price is a
		// string ID looked up in the common string table. Other purchases show the number with N0
		// grouping, for example "12,500" under an English culture.
		if (nData.m_SaleIcon == false)
		{
			m_ItemSale.SetActive(false);
			
			Utility.GetPriceIcon(m_NormalIcon, nData);
			if (nData.m_BuyMethod == eShopTBL_BuyMethod.CASH)
			{
				m_NormalUnitPrice.text	= BCommonStringTBL.GetStringG((uint)nData.m_ProductPrice[0]);
			}
			else
			{
				m_NormalUnitPrice.text	= nData.m_ProductUnitPrice[0].ToString("N0");
			}
		}
		else
		{
			m_ItemNormal.SetActive(false);
			
			Utility.GetPriceIcon(m_SaleIcon, nData);
			if (nData.m_BuyMethod == eShopTBL_BuyMethod.CASH)
			{
				// The cash sale unit price is written without N0 grouping, unlike the other
				// numeric prices.
				m_SaleUnitPrice.text	= nData.m_ProductUnitPrice[0].ToString();
				m_SalePrice.text		= BCommonStringTBL.GetStringG((uint)nData.m_ProductPrice[0]);
			}
			else
			{
				m_SaleUnitPrice.text	= nData.m_ProductUnitPrice[0].ToString("N0");
				m_SalePrice.text		= nData.m_ProductPrice[0].ToString("N0");
			}
			m_SalePercent.text	= nData.m_ProductSalePercent[0].ToString("N0");
		}
		
		
		m_Item.transform.Find("Texture").GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/GameLoadingUI/" + m_LoadingData.m_FileName) as Texture;
	}
	
	
	private static void Control_HelpUI()
	{
		m_Help.transform.Find("Texture").GetComponent<UITexture>().mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/GameLoadingUI/" + m_LoadingData.m_FileName) as Texture;
	}
	
	
	
	
	/*------------------------------
     * 更新コントロール
     -------------------------------*/

	public static void Control_SetGage(float nGage)
	{
		// Nothing happens before the slider exists. The value never drops below the slider's
		// current value and is clamped to 0 to 1. For example, with the slider at 0.6, passing 0.4
		// leaves it at 0.6 and passing 1.3 sets it to 1.
		if (m_Gage != null)
		{
			m_LoadingGage = nGage;

			if (m_Gage.value > m_LoadingGage)
			{
				m_LoadingGage = m_Gage.value;
			}
			
			if (m_LoadingGage <= 0.0f)
			{
				m_LoadingGage = 0.0f;
			}
			else if (m_LoadingGage >= 1.0f)
			{
				m_LoadingGage = 1.0f;
			}
			
			m_Gage.value = m_LoadingGage;
		}
	}



    /*------------------------------
     * 外部関数
     -------------------------------*/
	
	public static BLoading Control_GetLoadingData()
	{
		return m_LoadingData;
	}
	
	
	/// <summary>
	/// Setting a non-null entry before CreateGameLoadingUI skips the random selection and shows
	/// that entry.
	/// </summary>
	public static void Control_SetLoadingData(BLoading nData)
	{
		m_LoadingData = nData;
	}
}
