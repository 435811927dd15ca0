using UnityEngine;
using System.Collections.Generic;

public class ShopSceneManager : MonoBehaviourExtend, INetwork
{

	public List<ShopProductInfo>	m_ShopDataList = new List<ShopProductInfo>();
	public List<ShopProductPremium> m_ShopDataListPremiumList = new List<ShopProductPremium>();
	public List<ShopProductPremiumUser> m_ShopDataListPremiumUserList = new List<ShopProductPremiumUser>();
	public CategoryShopList[] m_CategoryList = new CategoryShopList[7];

	private s_LevelManager	LEVEL_MANAGER;
	private s_NetManager	NETMANAGER;

	public ShopSceneUI	m_SceneUI;

	public int m_BuyCount = 0;
	public GameObject m_TutorialRoot;

	public int m_OneMoreBuyIdx		= -1;
	public int m_OneMoreBuyCount	= -1;
	public bool m_OneMoreBuyAgain	= false;

	public LuckyPullData m_LuckyPullData;
	bool bLuckyAutoPopup = false;

	bool bOnce = false;

	public uint m_LuckyPlayer1 = 0;
	public uint m_LuckyPlayer2 = 0;

	// 구매 요청 중복 전송 방지
	private bool bSendbuy = false;

	void Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI( GameScene.None );
	}

	void Start()
	{
		Initialize();
		GameLoadingUI.DestoryGameLoadingUI();
	}

	void Initialize()
	{
		GameObject LEVELMGR = GameObject.Find("LevelManager");
		if( LEVELMGR ) {
			LEVEL_MANAGER = LEVELMGR.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene( GameScene.ShopScene );
		}

		GameObject NETMGR = GameObject.Find("NetManager");
		if( NETMGR ) {
			NETMANAGER = NETMGR.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);


		_NOTIFY_SHOP_SCENE();

		m_SceneUI = GameObject.Find("MainPanel").GetComponent<ShopSceneUI>();
		m_SceneUI.Initialize(this);
		m_SceneUI.m_SelectMenu = GlobalData.GetLevelManager().m_ShopMenu;

		for(int i = 0; i < 7; i++)
		{
			m_CategoryList[i] = new CategoryShopList();
		}

		// 상점 상품 정보 요청
		_REQ_SHOPLIST();

		if( Singlton<TutoManager>.I.GetActive() )
		{
			if(!Singlton<TutoManager>.I.InitSceneGameObject(GameObject.Find("Anchor")))
			{
				Singlton<TutoManager>.I.SetSceneGameObject(m_TutorialRoot);
			}

			Singlton<TutoManager>.I.SetSenarioIdx(3);
			Singlton<TutoManager>.I.NextScenario();
		}

		// 공지 사항 활성화 제어
		m_SceneUI.Control_TopButton();

		Singlton<BMPopupManager>.I.PlayShopPopup();
	}

	// 프리미엄 상품 데이터 업데이트
	void PremiumBuyItem(int nShopID, int nSellCount)
	{
		if(m_SceneUI.m_SelectMenu == eShopTBL_Category.PREMIUM ||
			m_SceneUI.m_SelectMenu == eShopTBL_Category.VIP)
		{
			for(int i = 0; i < m_ShopDataList.Count; i++)
			{
				if(nShopID == m_ShopDataList[i].m_UID)
				{
					m_ShopDataListPremiumList[i].m_SellCount = nSellCount;
					i = m_ShopDataList.Count;
				}
			}

			bool bPremiumUserCheck = false;
			// 구매 개수 누적
			for(int i = 0; i < m_ShopDataListPremiumUserList.Count; i++)
			{
				if(nShopID == m_ShopDataListPremiumUserList[i].m_ShopUID)
				{
					m_ShopDataListPremiumUserList[i].m_BuyCount += m_BuyCount;
					i = m_ShopDataListPremiumUserList.Count;
					bPremiumUserCheck = true;
				}
			}

			// 구매 기록이 없는 경우
			if(!bPremiumUserCheck)
			{
				ShopProductPremiumUser data = new ShopProductPremiumUser();
				data.m_ShopUID		= nShopID;
				data.m_BuyCount		= m_BuyCount;
				m_ShopDataListPremiumUserList.Add(data);
			}
			

			// 구매 남은 개수 정리
			Singlton<AlarmShopData>.I.Control_ShopInAlarmReFresh(m_ShopDataListPremiumUserList, m_ShopDataList, m_ShopDataListPremiumList);
		}
	}

	// 상점 목록 백업
	void ShopDataListBackUp(eShopTBL_Category nShopMenu)
	{
		// 낮은 확율로 발생하는 문제에 대응
		if(m_ShopDataList.Count > 0)
		{
			if(!m_CategoryList[(int)nShopMenu-1].m_NetCheck)
			{
				m_CategoryList[(int)nShopMenu-1].m_ShopDataList.Clear();

				// 프리미엄 재화 일때 따로 네트워크 체크
				if(nShopMenu == eShopTBL_Category.PREMIUM ||
					nShopMenu == eShopTBL_Category.VIP)
				{
					m_CategoryList[(int)nShopMenu-1].m_NetCheck = false;
				}
				else
				{
					m_CategoryList[(int)nShopMenu-1].m_NetCheck = true;
				}

				for(int i = 0; i < m_ShopDataList.Count; i++)
				{
					m_CategoryList[(int)nShopMenu-1].m_ShopDataList.Add(m_ShopDataList[i]);
				}
			}
		}
	}

	void _NOTIFY_SHOP_SCENE()
	{
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)1 );
		NETMANAGER.Write.SerializeEnd();
	}

	public void _REQ_SHOPLIST()
	{
		// 상점 상품 정보 요청, sub type(eShopTBL_Category)
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_SHOP_PRODUCT_LIST );
		NETMANAGER.Write.Serialize((byte)m_SceneUI.m_SelectMenu );
		NETMANAGER.Write.SerializeEnd();
	}

	public void _REQ_SHOPBUY(int nShopID, eShopTBL_BuyMethod eBuyMethod, eShopTBL_BuyCountType eBuyCountType, int nCost, int CouponInvenUID = 0)
	{
		// 구매버튼 두번 눌린것 처리
		if(bSendbuy)
		{
			return;
		}

		if( (int)eBuyMethod < 1 || 6 <= (int)eBuyMethod )
		{
			Debug.LogError("_REQ_SHOPBUY() Invalid Buy Method type : "+eBuyMethod.ToString());
			return;
		}

		if( (int)eBuyCountType < 0 || 3 <= (int)eBuyCountType )
		{
			Debug.LogError("_REQ_SHOPBUY() Invalid Buy Count type : "+eBuyCountType.ToString());
			return;
		}


		// 구매버튼 두번 눌린것 처리
		bSendbuy = true;

		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_SHOP_BUY );
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
		NETMANAGER.Write.Serialize( nShopID );
		NETMANAGER.Write.Serialize( (byte)eBuyMethod );
		NETMANAGER.Write.Serialize( (byte)eBuyCountType );
		NETMANAGER.Write.Serialize( (byte)( m_OneMoreBuyAgain ? 1:0 ) );
		NETMANAGER.Write.Serialize( CouponInvenUID );
		NETMANAGER.Write.Serialize( nCost );
		NETMANAGER.Write.SerializeEnd();
	}

	public void _REQ_TEAMITEMUSE(int nItemUniqueID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
		NETMANAGER.Write.Serialize(nItemUniqueID);
		NETMANAGER.Write.SerializeEnd();
	}

	public void _REQ_RANDOMBOXOPEN(byte btCategory, int nInvenUID)
	{
		// 구매버튼 두번 눌린것 처리
		if(bSendbuy)
		{
			return;
		}

		// 구매버튼 두번 눌린것 처리
		bSendbuy = true;

		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_RANDOMBOX_OPEN );
		NETMANAGER.Write.Serialize(btCategory);
		NETMANAGER.Write.Serialize(nInvenUID);
		NETMANAGER.Write.Serialize((ushort)1);
		NETMANAGER.Write.SerializeEnd();
	}

	public void _REQ_LUCKYPULL_LIST(bool bAutoPopup = false)
	{
		bLuckyAutoPopup = bAutoPopup;

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_SHOP_LUCKYDIP_INFO );
		NETMANAGER.Write.SerializeEnd();
	}

	public void _REQ_LUCKYPULL_REFRESH(int nuid, int ncostpoint)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_SHOP_LUCKYDIP_CHANGE );
		NETMANAGER.Write.Serialize(nuid);
		NETMANAGER.Write.Serialize(ncostpoint);
		NETMANAGER.Write.SerializeEnd();
	}

	public void _REQ_LUCKYPULL_BUY(int nuid, int ninvenid, int TicketCount, int costcash)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_SHOP_LUCKYDIP_SELECT );
		NETMANAGER.Write.Serialize(nuid);
		NETMANAGER.Write.Serialize(ninvenid);
		NETMANAGER.Write.Serialize(TicketCount);
		NETMANAGER.Write.Serialize(costcash);
		NETMANAGER.Write.SerializeEnd();
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch( pType )
		{
			case PROTOCAL_TYPE.A_SHOP_NORMAL_PRODUCT_LIST : OnReceiveServer_REQ_SHOPLIST(); break;
			case PROTOCAL_TYPE.A_SHOP_PRIMIUM_PRODUCT_LIST : OnReceiveServer_REQ_SHOPLIST_PREMIUM(); break;
			case PROTOCAL_TYPE.A_SHOP_BUY : OnReceiveServer_REQ_SHOPBUY(); break;
			case PROTOCAL_TYPE.E_SHOP_BUY_CARD_PLAYER : OnReceiveServer_REQ_SHOPBUY_PLAYERCARD(); break;
			case PROTOCAL_TYPE.E_SHOP_BUY_CARD_COACH : OnReceiveServer_REQ_SHOPBUY_COACHCARD(); break;
			case PROTOCAL_TYPE.E_SHOP_BUY_ITEM : OnReceiveServer_REQ_SHOPBUY_ITEM(); break;
			case PROTOCAL_TYPE.A_TEAMITEM_USEITEM : OnReceiveServer_REQ_TEAMITEMUSE(); break;
			case PROTOCAL_TYPE.A_RANDOMBOX_ITEM : OnReceiveServer_REQ_RANDOMBOXOPEN(); break;
			case PROTOCAL_TYPE.A_TUTORIAL_COMPLETE : OnReceiveServer_REQ_TUTORIAL(); break;
			case PROTOCAL_TYPE.A_SHOP_LUCKYDIP_INFO : OnReceiveServer_REQ_LUCKYPULL_LIST(); break;
			case PROTOCAL_TYPE.A_SHOP_LUCKYDIP_CHANGE : OnReceiveServer_REQ_LUCKYPULL_REFRESH(); break;
			case PROTOCAL_TYPE.A_SHOP_LUCKYDIP_SELECT : OnReceiveServer_REQ_LUCKYPULL_BUY(); break;
		}
	}

	void OnReceiveServer_REQ_SHOPLIST()
	{
		// 일상 상점 목록
		//응답에 sub type추가
		eShopTBL_Category pShopCategory = (eShopTBL_Category)NETMANAGER.Read.ReadByte();

		int productlist = NETMANAGER.Read.ReadByte();

		int[] OrderValueSave_List = new int[productlist];
		ShopProductInfo[] OrderValueSave_data = new ShopProductInfo[productlist];

		//카테고리 리스트 표시 순서 고려해 데이타 담는대 순서 변경
		m_ShopDataList.Clear();

		if(m_SceneUI.m_SelectMenu == eShopTBL_Category.STAR )
		{
			GlobalUIManager.Instance.OpenStarPackagePopup(true);
		}

		if(m_SceneUI.m_SelectMenu == pShopCategory)
		{
			for(int i = 0; i < productlist; i++)
			{
				int nShopID = (int)NETMANAGER.Read.ReadUInt32();
				OrderValueSave_data[i] = null;
				OrderValueSave_data[i] = BShopTBL.GetData((uint)nShopID);

				if(null != OrderValueSave_data[i])
				{
					if(OrderValueSave_data[i].m_IsOpen == true)
					{
						OrderValueSave_List[i] = OrderValueSave_data[i].m_OrderValue;

						if(2 == OrderValueSave_data[i].m_IsOpenType)//1회 한정 상품 최하위 포지션으로 보내기
						{
							OrderValueSave_List[i] = BShopTBL.GetDataCount() + 1;
						}

					}
					else//표시 안하는 상품 최하위 포지션으로 보내기
					{
						OrderValueSave_List[i] = BShopTBL.GetDataCount() + 1;
					}
				}
				else
				{
					OrderValueSave_List[i] = BShopTBL.GetDataCount() + 1;
				}
			}
		}
		else
		{
			GamePopupUI.OpenPopup_Ok( 
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnErrorBack)
				) 
			); 
		}
		/////////////////////////////////////////////////
		//	ShopMenu 출력 순서를 위한 정렬 작업
		/////////////////////////////////////////////////
		for (int i = 0; i < OrderValueSave_List.Length -1; i++) 
		{           
			for (int j = 0; j < OrderValueSave_List.Length -1-i; j++)
			{ 
				if (OrderValueSave_List[j] > OrderValueSave_List[j + 1]) 
				{
					int indexTemp1 = OrderValueSave_List[j+1];          
					ShopProductInfo Data_Temp = OrderValueSave_data[j+1];

					OrderValueSave_List[j+1] = OrderValueSave_List[j];          
					OrderValueSave_data[j+1] = OrderValueSave_data[j];

					OrderValueSave_List[j] = indexTemp1;          
					OrderValueSave_data[j] = Data_Temp;
				}
			}
		}
		/////////////////////////////////////////////////
		//	ShopMenu 출력 순서에 맞춘 데이터 등록
		/////////////////////////////////////////////////
		for(int i = 0; i < OrderValueSave_List.Length; i++)
		{
			if(OrderValueSave_List[i] != BShopTBL.GetDataCount() + 1)
			{
				m_ShopDataList.Add(OrderValueSave_data[i]);
			}
		}

		int nlibpokerState = 0;
		
#if !UNITY_EDITOR
		nlibpokerState = HiveManager.GetOfferwallState();
#endif

		if( pShopCategory == eShopTBL_Category.STAR && nlibpokerState == -14 )
		{
			ShopProductInfo pShop = new ShopProductInfo();

			////////////////////////////////////////////////////
			// 빈 상품을 맨 앞에 추가, 나머지는 한 칸씩 뒤로 이동
			////////////////////////////////////////////////////
			m_ShopDataList.Add(pShop);

			for( int i = m_ShopDataList.Count - 1; i > 0; --i )
			{
				m_ShopDataList[i] = m_ShopDataList[ i-1 ];
			}
		}

		// 상품 목록 임시 보관
		ShopDataListBackUp(pShopCategory);
		// 카테고리 슬롯 제어
		m_SceneUI.SelectShopMenu();

		GameUI.ActiveLoadingUI(false, string.Empty);
	}
	void OnReceiveServer_REQ_SHOPLIST_PREMIUM()
	{
		// 데이터 초기화
		m_ShopDataListPremiumUserList.Clear();

		int nUserCount = NETMANAGER.Read.ReadByte();
		// 구매 개수 정보
		if(nUserCount > 0)
		{
			for(int i = 0; i < nUserCount; i++)
			{
				ShopProductPremiumUser data = new ShopProductPremiumUser();
				data.m_ShopUID		= NETMANAGER.Read.ReadInt32();
				data.m_BuyCount		= NETMANAGER.Read.ReadInt32();
				m_ShopDataListPremiumUserList.Add(data);
			}
		}

		// 프리미엄 수량 정보
		int nCount = NETMANAGER.Read.ReadByte();
		int[] OrderValueSave_List = new int[nCount];
		ShopProductInfo[] OrderValueSave_data = new ShopProductInfo[nCount];
		int[] OrderValueSave_Cnt = new int[nCount];
		double[] OrderValueSave_Reset = new double[nCount];

		m_ShopDataList.Clear();
		//프리미엄데이터 담는곳 초기화
		m_ShopDataListPremiumList.Clear();

		if(nCount > 0)
		{
			for(int i = 0; i < nCount; i++)
			{
				int nShopUID	= NETMANAGER.Read.ReadInt32();

				OrderValueSave_data[i] = null;
				OrderValueSave_data[i] = BShopTBL.GetData((uint)nShopUID);

				if(null != OrderValueSave_data[i])
				{
					if(OrderValueSave_data[i].m_IsOpen == true)
					{
						OrderValueSave_List[i] = OrderValueSave_data[i].m_OrderValue;

						if(2 == OrderValueSave_data[i].m_IsOpenType)//1회 한정 상품 최하위 포지션으로 보내기
						{
							OrderValueSave_List[i] = BShopTBL.GetDataCount() + 1;
						}

					}
					else//표시 안하는 상품 최하위 포지션으로 보내기
					{
						OrderValueSave_List[i] = BShopTBL.GetDataCount() + 1;
					}
				}
				else
				{
					OrderValueSave_List[i] = BShopTBL.GetDataCount() + 1;
				}

				OrderValueSave_Cnt[i] = NETMANAGER.Read.ReadInt32();
				OrderValueSave_Reset[i] = NETMANAGER.Read.ReadDouble();
			}
		}

		/////////////////////////////////////////////////
		//	ShopMenu 출력 순서를 위한 정렬 작업
		/////////////////////////////////////////////////
		for (int i = 0; i < OrderValueSave_List.Length -1; i++) 
		{           
			for (int j = 0; j < OrderValueSave_List.Length -1-i; j++)
			{ 
				if (OrderValueSave_List[j] > OrderValueSave_List[j + 1]) 
				{
					int indexTemp1 = OrderValueSave_List[j+1];          
					ShopProductInfo Data_Temp = OrderValueSave_data[j+1];
					int Data_Count = OrderValueSave_Cnt[j+1];
					double Data_Reset = OrderValueSave_Reset[j+1];

					OrderValueSave_List[j+1] = OrderValueSave_List[j];          
					OrderValueSave_data[j+1] = OrderValueSave_data[j];
					OrderValueSave_Cnt[j+1] = OrderValueSave_Cnt[j];
					OrderValueSave_Reset[j+1] = OrderValueSave_Reset[j];

					OrderValueSave_List[j] = indexTemp1;          
					OrderValueSave_data[j] = Data_Temp;
					OrderValueSave_Cnt[j] = Data_Count;
					OrderValueSave_Reset[j] = Data_Reset;
				}
			}
		}
		/////////////////////////////////////////////////
		//	ShopMenu 출력 순서에 맞춘 데이터 등록
		/////////////////////////////////////////////////
		for(int i = 0; i < OrderValueSave_List.Length; i++)
		{
			if(OrderValueSave_List[i] != BShopTBL.GetDataCount() + 1)
			{
				m_ShopDataList.Add(OrderValueSave_data[i]);
				ShopProductPremium Data_ShopProductPremium = new ShopProductPremium();//프리미엄 데이터
				Data_ShopProductPremium.m_SellCount = OrderValueSave_Cnt[i];
				Data_ShopProductPremium.m_RemainTime = OrderValueSave_Reset[i];
				m_ShopDataListPremiumList.Add(Data_ShopProductPremium);
			}
		}

		//럭키뽑기시스템온오프
		if( BGameCommonTBL.GetGameCommonDataG ( GAMECOMMON_DATA.eGCOM_LUCKYPULL ) >= 1 )
		{
			if( bOnce == false)
			{		
				_REQ_LUCKYPULL_LIST(false);
				bOnce = true;
			}
			else
			{
				GameUI.ActiveLoadingUI(false, string.Empty);
				LuckyPull_OnReceiveServer_REQ_SHOPLIST_PREMIUM();
			}
		}
		else
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
			LuckyPull_OnReceiveServer_REQ_SHOPLIST_PREMIUM();
		}
	}

	void LuckyPull_OnReceiveServer_REQ_SHOPLIST_PREMIUM()
	{
		// 상품 목록 임시 보관
		ShopDataListBackUp(m_SceneUI.m_SelectMenu);
		// 리셋 이벤트 방식으로 로드
		m_SceneUI.SelectShopMenu();

		// 구매 남은 개수 정리
		Singlton<AlarmShopData>.I.Control_ShopInAlarmReFresh(m_ShopDataListPremiumUserList, m_ShopDataList, m_ShopDataListPremiumList);
	}

	void OnReceiveServer_REQ_LUCKYPULL_LIST()
	{
		bool bcancle = false;

		m_LuckyPullData = new LuckyPullData();

		m_LuckyPullData.m_UID = (uint)NETMANAGER.Read.ReadInt32();
		m_LuckyPullData.m_FixCount = NETMANAGER.Read.ReadByte();
		
		if( m_LuckyPullData.m_UID <= 0 )
		{
			bcancle = true;
		}
		else
		{
			for(int i = 0; i < m_LuckyPullData.m_PlayerCardUID.Length; i++ )
			{
				m_LuckyPullData.m_PlayerCardUID[i] = (uint)NETMANAGER.Read.ReadInt32();
				if( m_LuckyPullData.m_PlayerCardUID[i] < 0 )
				{
					bcancle = true;
				}
			}

			//남은시간
			m_LuckyPullData.m_RemainTime = (double)NETMANAGER.Read.ReadInt32();
		}

		if( bcancle )//error
		{
			m_LuckyPullData.m_RemainTime = 0;
			m_LuckyPullData = null;
		}
		else if( bLuckyAutoPopup )
		{
			bLuckyAutoPopup = false;
			m_SceneUI.LuckyPullEffect(m_LuckyPullData, false);
		}

		if( !bcancle )
		{
			m_LuckyPlayer1 = m_LuckyPullData.m_PlayerCardUID[0];
			m_LuckyPlayer2 = m_LuckyPullData.m_PlayerCardUID[1];
		}

		GameUI.ActiveLoadingUI(false, string.Empty);
		LuckyPull_OnReceiveServer_REQ_SHOPLIST_PREMIUM();
	}

	void OnReceiveServer_REQ_LUCKYPULL_REFRESH()
	{
		int result = NETMANAGER.Read.ReadByte();

		if( result == 0)
		{
			m_LuckyPullData.m_UID = (uint)NETMANAGER.Read.ReadInt32();

			int nGamePoint = NETMANAGER.Read.ReadInt32();
			GlobalData.GetLevelManager().UpdateGamePoint(-nGamePoint);
			GlobalUIManager.Instance.RefreshPointAndCash();

			for(int i = 0; i < m_LuckyPullData.m_PlayerCardUID.Length; i++ )
			{
				m_LuckyPullData.m_PlayerCardUID[i] = (uint)NETMANAGER.Read.ReadInt32();
			}

			m_SceneUI.LuckyPullEffect(m_LuckyPullData, true);
		}
		else if( result == 1)
		{
			//리스트를 다시 받아서 아래에 갱신된 데이터로 팝업 보여주기
			_REQ_LUCKYPULL_LIST(false);
		}
		else if( result == 2 )
		{
		}
		else if( result == 3 )
		{
		}
		else if( result == 4 )
		{
		}
		else if( result == 5 )
		{
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), 
					BCommonStringTBL.GetStringG(220508), true, 
					new UIEventListener.VoidDelegate (OnErrorBack) )); 
		}

		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	void OnReceiveServer_REQ_LUCKYPULL_BUY()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		int result = NETMANAGER.Read.ReadByte();

		if( result == 0)
		{
			int nItemUid = NETMANAGER.Read.ReadInt32();
			int cost = NETMANAGER.Read.ReadInt32();

			GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash -= NETMANAGER.Read.ReadInt32();

			//재갱신
			GlobalUIManager.Instance.RefreshPointAndCash();

			byte Division	= NETMANAGER.Read.ReadByte();

			int  TableUID	= NETMANAGER.Read.ReadInt32();
			int  InvenUID	= NETMANAGER.Read.ReadInt32();

			byte Option		= NETMANAGER.Read.ReadByte();

			byte reorzChg	= NETMANAGER.Read.ReadByte();
			byte teamBonus	= NETMANAGER.Read.ReadByte();

			m_LuckyPullData.SelectCardUID = (uint)InvenUID;

			InvenData pItemData = null;
			GlobalData.GetLevelManager().m_MyItemManager.FindInven((uint)nItemUid, out pItemData);
			
			if (pItemData != null)
			{
				bool bVisualDecrease = true;
				GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nItemUid, (short)cost, out bVisualDecrease);
			}

			uint playerUid = 0;

			BPlayerCardTBL cardTBl = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
			BPlayerCard cardData = null;

			if (cardTBl.FindFromTBL((uint)InvenUID, out cardData))
			{
				playerUid = cardData.m_PlayerUID;
			}

			uint teamUid = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
			int[] _skillLevel = new int[10];
			System.Array.Clear(_skillLevel, 0, 10);

			int[] _useTeamBonus = new int[3];
			System.Array.Clear(_useTeamBonus, 0, 3);

			PlayerCard pNewCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CreateCard((byte)Division, TableUID, InvenUID, 
				0, 0, Option, teamBonus, 0, reorzChg, playerUid, (byte)teamUid, 
				_skillLevel, _useTeamBonus, 0, 0, 0, 0);

			m_SceneUI.LuckyPullEffectRefresh();
		}
		else if( result == 1 )
		{
		}
		else if( result == 2 )
		{
			_REQ_LUCKYPULL_LIST(false);
		}
		else if( result == 3 )		
		{
			m_SceneUI.LuckyPullEffectExit();
		}
		else if( result == 4 )		
		{
			m_SceneUI.LuckyPullEffectExit();
		}
		else if( result == 5 )	
		{
			m_SceneUI.LuckyPullEffectExit();

			GamePopupUI.OpenPopup_Ok
			(
				new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1170323), 
					false, null, null, string.Empty )
			);
		}
		else
		{
			m_SceneUI.LuckyPullEffectExit();
		}
	}

	void OnReceiveServer_REQ_SHOPBUY()
	{
		// 구매 버튼 두번 눌린것 처리
		bSendbuy = false;

		int nResult = NETMANAGER.Read.ReadByte();

		int nShopID = NETMANAGER.Read.ReadInt32();
		int nSellCount = NETMANAGER.Read.ReadInt32();

		//프리미엄 데이터 업데이트
		if(nResult == 0 ||
		   nResult == 1 ||
		   nResult == 2)
		{
			// 프리미엄 데이터 갱신
			PremiumBuyItem(nShopID,nSellCount);
			m_SceneUI.SetCategoryList(false);
		}

		switch(nResult)
		{
		case 0:
			{
				int nPoint		= NETMANAGER.Read.ReadInt32();
				int nCash		= NETMANAGER.Read.ReadInt32();
				int nMileage	= NETMANAGER.Read.ReadInt32();
				int nFriendPoint	= NETMANAGER.Read.ReadInt32();

				// 수치 재갱신
				GlobalData.GetLevelManager().UpdateGamePoint( nPoint );
				GlobalData.GetLevelManager().UpdateGameCash( nCash );
				GlobalData.GetLevelManager().UpdateGameMileage( nMileage );
				GlobalData.GetLevelManager().UpdateGameFriendPoint( nFriendPoint );

				byte bChange = NETMANAGER.Read.ReadByte();				// 조각 획득 여부
				int nInvenID = NETMANAGER.Read.ReadInt32();				// 인벤아이템 아이디

				// 재갱신
				GlobalUIManager.Instance.RefreshPointAndCash();

				// 아이템 사용
				if( 0 < nInvenID )
				{
					bool bVisualDecrease = false;
					LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInvenID, 1, out bVisualDecrease);
				}

				m_SceneUI.SetMileage();
				m_SceneUI.SetFriendPoint();
			}
			break;
		case 1:
			{
				int nPoint		= NETMANAGER.Read.ReadInt32();
				int nCash		= NETMANAGER.Read.ReadInt32();
				int nMileage	= NETMANAGER.Read.ReadInt32();
				int nFriendPoint	= NETMANAGER.Read.ReadInt32();

				// 수치 재갱신
				GlobalData.GetLevelManager().UpdateGamePoint( nPoint );
				GlobalData.GetLevelManager().UpdateGameCash( nCash );
				GlobalData.GetLevelManager().UpdateGameMileage( nMileage );
				GlobalData.GetLevelManager().UpdateGameFriendPoint( nFriendPoint );

				byte bChange = NETMANAGER.Read.ReadByte();				// 조각 획득 여부
				int nInvenID = NETMANAGER.Read.ReadInt32();				// 인벤아이템 아이디

				// 아이템 사용
				if( 0 < nInvenID )
				{
					bool bVisualDecrease = false;
					LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInvenID, 1, out bVisualDecrease);
				}

				// 재갱신
				GlobalUIManager.Instance.RefreshPointAndCash();

				m_SceneUI.SetMileage();
				m_SceneUI.SetFriendPoint();

				GamePopupUI.OpenPopup_Ok
				(
					new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220528), 
						false, null, null, string.Empty )
				);
			}
			break;
		case 2:
			{
				int nPoint		= NETMANAGER.Read.ReadInt32();
				int nCash		= NETMANAGER.Read.ReadInt32();
				int nMileage	= NETMANAGER.Read.ReadInt32();
				int nFriendPoint	= NETMANAGER.Read.ReadInt32();

				// 수치 재갱신
				GlobalData.GetLevelManager().UpdateGamePoint( nPoint );
				GlobalData.GetLevelManager().UpdateGameCash( nCash );
				GlobalData.GetLevelManager().UpdateGameMileage( nMileage );
				GlobalData.GetLevelManager().UpdateGameFriendPoint( nFriendPoint );

				byte bChange = NETMANAGER.Read.ReadByte();				// 조각 획득 여부

				int nInvenID = NETMANAGER.Read.ReadInt32();				// 인벤아이템 아이디

				// 아이템 사용
				if( 0 < nInvenID )
				{
					bool bVisualDecrease = false;
					LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInvenID, 1, out bVisualDecrease);
				}

				// 재갱신
				GlobalUIManager.Instance.RefreshPointAndCash();

				m_SceneUI.SetMileage();
				m_SceneUI.SetFriendPoint();

				GamePopupUI.OpenPopup_Ok
				(
					new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220529), 
						false, null, null, string.Empty )
				);
			}
			break;
		case 3:
			{
				GamePopupUI.OpenPopup_Ok
				(
					new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220805), 
						false, null, null, string.Empty )
				);
			}
			break;
		case 4:
			{
				GamePopupUI.OpenPopup_Ok
				(
					new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220374), 
						false, null, null, string.Empty )
				);
			}
			break;
		case 8:
			{
				GamePopupUI.OpenPopup_Ok
				(
					new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000607), 
						false, null, null, string.Empty )
				);
			}
			break;
		default:
			Debug.LogError("Network: A_SHOP_BUY Error = "+nResult);
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), 
					BCommonStringTBL.GetStringG(7001469), true, 
					new UIEventListener.VoidDelegate (OnErrorBack) ) 
				); 
			break;
		}

		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	void OnReceiveServer_REQ_SHOPBUY_PLAYERCARD() //플레이여 카드구매
	{
		try
		{
			BPlayerCardTBL pPlayerCardTable = (BPlayerCardTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
			BPlayerTBL pPlayerTable = (BPlayerTBL)LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);
			BPlayerCard pBasePlayerCardTableData = null; 

			// 연출을 위한 선수 카드 클래스
			List<PlayerCard> pNewPlayerCard = new List<PlayerCard>();

			//		저장 된 선수
			List<int> m_pNewCardList = new List<int>();

			int[] _skillLevel = new int[10];
			System.Array.Clear(_skillLevel, 0, 10);

			int[] _useTeamBonus = new int[3];
			System.Array.Clear(_useTeamBonus, 0, 3);

			// 선수 카드의 경우 console이 무조건 0
			uint teamUid = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;

			byte count = NETMANAGER.Read.ReadByte();
			for( byte i = 0; i < count; i++ )
			{
				byte Division	= NETMANAGER.Read.ReadByte();

				int  TableUID	= NETMANAGER.Read.ReadInt32();
				int  InvenUID	= NETMANAGER.Read.ReadInt32();

				byte Option		= NETMANAGER.Read.ReadByte();

				byte reorzChg	= NETMANAGER.Read.ReadByte();
				byte teamBonus	= NETMANAGER.Read.ReadByte();

				uint playerUid = 0;
				// 카드 정보 획득
				if (pPlayerCardTable.FindFromTBL((uint)InvenUID, out pBasePlayerCardTableData))
				{
					playerUid = pBasePlayerCardTableData.m_PlayerUID;
				}
				else
				{
					Debug.LogError("ShopSceneManager, Invalid nPlayerCardUID !!! = " + InvenUID );
				}

				//New Card 저장
				if( (int)pBasePlayerCardTableData.m_Kind >= 2)//일반 카드라면
				{
					m_pNewCardList.Add(InvenUID);
				}

				// 클라이언트 인벤토리 SetData
				PlayerCard pNewCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CreateCard((byte)Division, TableUID, InvenUID, 
					0, 0, Option, teamBonus, 0, reorzChg, playerUid, (byte)teamUid, 
					_skillLevel, _useTeamBonus, 0, 0, 0, 0);

				if (pNewCard == null)
				{
					continue;
				}

				// 연출을 위해 Add
				pNewPlayerCard.Add(pNewCard);
			}

			// 새로운 플레이어 카드인 경우
			if(m_pNewCardList.Count > 0)
			{
				Singlton<CollectionInfomationManager>.I.SetNewCardList(m_pNewCardList.ToArray(), 0);
			}

			// 미션
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.GET_H_PLAYERPICK,m_BuyCount);
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_PLAYERPICK,m_BuyCount);


			if(pNewPlayerCard.Count != 0)
			{
				m_SceneUI.PlayCardOpenEffect(pNewPlayerCard);
			}
		}
		catch(System.Exception)
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnErrorBack)
				) 
			); 
		}
		
		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	void OnReceiveServer_REQ_SHOPBUY_COACHCARD()
	{
		List<StaffCard> pNewStaffCard = new List<StaffCard>();

		int[] _skillLevel = new int[10];
		System.Array.Clear(_skillLevel, 0, 10);

		byte count = NETMANAGER.Read.ReadByte();
		for( byte i = 0; i < count; i++ )
		{
			int TableUID = NETMANAGER.Read.ReadInt32();
			int InvenUID = NETMANAGER.Read.ReadInt32();

			int teamUid = NETMANAGER.Read.ReadInt32();

			for(int j = 0; j < 10; j++)
			{
				_skillLevel[j] =NETMANAGER.Read.ReadByte();
			}

			StaffCard pNewCard = LEVEL_MANAGER.m_MyTeamStaffCardManager.CreateCard(  
				TableUID, InvenUID, 0 , teamUid , 0, _skillLevel );

			if (pNewCard != null) 
			{			
				pNewStaffCard.Add(pNewCard);
			}
		}

		if(pNewStaffCard.Count  != 0)
		{
			m_SceneUI.CommanderCardOpenEffect(pNewStaffCard);
		}

		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	void OnReceiveServer_REQ_SHOPBUY_ITEM()
	{
		// 획득 아이템 갯수
		byte bSupplyListCount = NETMANAGER.Read.ReadByte();

		int nItemUID = 0;

		for(int i = 0; i < (int)bSupplyListCount; ++i)
		{
			nItemUID = NETMANAGER.Read.ReadInt32();
			ushort ItemCount = NETMANAGER.Read.ReadUInt16();

			if(!GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData((uint)nItemUID,(short)ItemCount))
			{
				Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Inven UID : "+nItemUID);
			}
			else
			{
				GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount++;
			}
		}

		// 소모 아이템 갯수
		byte useitemCount = NETMANAGER.Read.ReadByte();

		for(int i = 0; i < (int)useitemCount; ++i)
		{
			nItemUID = NETMANAGER.Read.ReadInt32();

			int nItemTableUID = NETMANAGER.Read.ReadInt32();
			double nItemTime = NETMANAGER.Read.ReadDouble();
			ushort ItemCount = NETMANAGER.Read.ReadUInt16();
			if( 0 < nItemTime )
			{
				nItemTime = System.DateTime.Now.ToOADate() + nItemTime; 
			}

			if(!LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nItemTableUID, 0, nItemTime, 0, ItemCount))
			{
				Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Inven UID : "+nItemUID);
			}
			else
			{
				GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount++;
			}
		}

		if(useitemCount != 0 || bSupplyListCount != 0)
		{
			// 현재 상품 데이터
			BShopTBL pShopTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;
			BItemTBL pItemTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

			ShopProductInfo pShopInfo = null;
			if( !pShopTable.GetShopData( (uint)m_SceneUI.m_ShopData.m_UID, out pShopInfo ) )
			{
				Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Shop Item : "+(uint)m_SceneUI.m_ShopData.m_UID);
				GamePopupUI.OpenPopup_Ok(
					new CPopupInfo_Ok (
						BCommonStringTBL.GetStringG (1090501), 
						BCommonStringTBL.GetStringG (220508), 
						true, 
						new UIEventListener.VoidDelegate (OnErrorBack)
					) 
				); 
				GameUI.ActiveLoadingUI(false, string.Empty);
				return;
			}

			ItemInfo pItemInfo = null;
			if( !pItemTable.FindFromTBL( (uint)pShopInfo.m_BuyItemUID, out pItemInfo ) )
			{
				Debug.LogError("ERROR : ShopSceneManager::ReceiveBuyItem() Not Find Item : "+pShopInfo.m_BuyItemUID);
				GamePopupUI.OpenPopup_Ok(
					new CPopupInfo_Ok (
						BCommonStringTBL.GetStringG (1090501), 
						BCommonStringTBL.GetStringG (220508), 
						true, 
						new UIEventListener.VoidDelegate (OnErrorBack)
					) 
				); 
				GameUI.ActiveLoadingUI(false, string.Empty);
				return;
			}

			//이벤트 코드 (박스아이템)
			switch(pItemInfo.EffectCategory)
			{
			case (ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND):
				ActiveBatterInvenExtendPopup();
				break;
			case (ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND):
				ActivePitcherInvenExtendPopup();
				break;
			case (ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND):
				ActiveNormalInvenExtendPopup();
				break;
			case (ItemInfo.E_EFFECT_CATEGORY.E_ITEM_RANDOMBOX):
				if(GlobalData.GetLevelManager().m_MyItemManager.CheckInven4RandomBox())
				{
					_REQ_RANDOMBOXOPEN(3, nItemUID);
				}
				else
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220338),
						BCommonStringTBL.GetStringG(1006014), false, null, null, string.Empty ) );	
				}
				break;
			case (ItemInfo.E_EFFECT_CATEGORY.E_ITEM_PACKAGEBOX):
				_REQ_RANDOMBOXOPEN(3, nItemUID);
				break;
			default:
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220338),
					BCommonStringTBL.GetStringG(1006014), false, null, null, string.Empty ) );
				break;
			}
		}

		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	void OnReceiveServer_REQ_RANDOMBOXOPEN()
	{
		// 구매 버튼 두번 눌린것 처리
		bSendbuy = false;

		// 결과
		byte nResult = NETMANAGER.Read.ReadByte();
		uint nItemInvenUID = (uint)NETMANAGER.Read.ReadInt32();
		ushort nUseItemCount = NETMANAGER.Read.ReadUInt16();

		// 사용 불가 예외처리
		byte nResultEx = NETMANAGER.Read.ReadByte();

		if( nResultEx == 0 )
		{
			List<int>	_CommonList = new List<int>();
			List<int>	_ItemCountList = new List<int>();

			int nUID = NETMANAGER.Read.ReadInt32();
			int nPoint = NETMANAGER.Read.ReadInt32();

			int nCash_Uid = NETMANAGER.Read.ReadInt32();
			int nCash = NETMANAGER.Read.ReadInt32();

			int nMileage_Uid = NETMANAGER.Read.ReadInt32();
			int nMileage = NETMANAGER.Read.ReadInt32();

			int nFriendPoint_Uid = NETMANAGER.Read.ReadInt32();
			int nFriendPoint = NETMANAGER.Read.ReadInt32();

			if(0 < nPoint)
			{
				// 재화 갱신
				GlobalData.GetLevelManager().UpdateGamePoint( nPoint );
				// 목록 추가
				_CommonList.Add( nUID );
				_ItemCountList.Add( nPoint );
			}

			if(0 < nCash)
			{
				// 재화 갱신
				GlobalData.GetLevelManager().UpdateGameCash( nCash );
				// 목록 추가
				_CommonList.Add( nCash_Uid );
				_ItemCountList.Add( nCash );
			}

			if(0 < nMileage)
			{
				// 재화 갱신
				GlobalData.GetLevelManager().UpdateGameMileage( nMileage );
				// 목록 추가
				_CommonList.Add( nMileage_Uid );
				_ItemCountList.Add( nMileage );
			}

			if(0 < nFriendPoint)
			{
				// 재화 갱신
				GlobalData.GetLevelManager().UpdateGameFriendPoint( nFriendPoint );
				// 목록 추가
				_CommonList.Add( nFriendPoint_Uid );
				_ItemCountList.Add( nFriendPoint );
			}
			// 재화 변동
			GlobalUIManager.Instance.RefreshPointAndCash();

			// 보상 아이템 갯수
			byte resultListCount = NETMANAGER.Read.ReadByte();
			bool bCoachCard = false;

			for(int i = 0; i < (int)resultListCount; ++i)
			{
				byte nCategory = NETMANAGER.Read.ReadByte();
				int nItemUID = NETMANAGER.Read.ReadInt32();			// InvenUID
				int nItemTableUID = NETMANAGER.Read.ReadInt32();	// ItemTblUID
				int nCount = NETMANAGER.Read.ReadInt32();
				byte team = NETMANAGER.Read.ReadByte();

				_CommonList.Add( nItemTableUID );
				_ItemCountList.Add( nCount );

				if(nCategory == 1)//실제 인벤추가되는 아이템이라면
				{
					double nItemTime = 0;

					// 기간제 아이템: 일수를 만료 시간으로 변환
					if( 1 != (int)team )
					{
						System.TimeSpan DayCount = new System.TimeSpan(nCount, 0, 0, 0);
						System.DateTime OpenTime = System.DateTime.Now + DayCount;
						nItemTime = OpenTime.ToOADate();

						nCount = 1;
					}

					ItemInfo pItemInfo = BItemTBL.GetItem((uint)nItemTableUID);
					if(pItemInfo != null)
					{
						if(pItemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COACH_RANDOM)
						{
							LEVEL_MANAGER.m_MyItemManager.AddCoachItem(nItemUID, nItemTableUID, 0, nItemTime, 0, (ushort)nCount);
							bCoachCard = true;
						}
						else
						{
							LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nItemUID, nItemTableUID, 0, nItemTime, 0, (ushort)nCount);
						}
					}

					GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount++;
				}
				else //실제 인벤에 추가되지 않는 아이템이라면
				{
					LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nItemUID,(short)nCount);
					GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount++;
				}
			}

			if(bCoachCard == false )
			{
				// 보상아이템 출력 & 리스트에 추가
				if(_CommonList.Count > 0 && _ItemCountList.Count > 0)
				{
					m_SceneUI.ShowRandomBox(_CommonList, _ItemCountList, nItemInvenUID, true);
				}
			}
			else if(_CommonList.Count != 0)
			{
				m_SceneUI.CoachCardOpenEffect(_CommonList);
			}

			// 사용 아이템 제거
			bool bItemVisualDecrease = false;
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nItemInvenUID, (short)nUseItemCount, out bItemVisualDecrease );

		}
		else if( nResultEx == 2 )
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (220567), 
					BCommonStringTBL.GetStringG (220531), 
					false, null, null, string.Empty ) );
		}
		else if( nResultEx == 3 )
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (220567), 
					BCommonStringTBL.GetStringG (7001329), 
					false, null, null, string.Empty ) );
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnErrorBack)
				)
			); 
			Debug.LogError("Network:A_RANDOMBOX_ITEM Error Return:"+nResultEx);
		}
		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	void ActiveBatterInvenExtendPopup()
	{
		BGameCommonTBL pGameCommonTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		// 타자 슬롯 갯수 확인 최대치임
		if( LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btBatterInvenCount >=  150 )
		{
			return;
		}

		BShopTBL pShopTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

		ShopProductInfo pShopInfo = null;
		if( !pShopTable.GetShopData( (uint)m_SceneUI.m_ShopData.m_UID, out pShopInfo ) )
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnErrorBack)
					) 
				); 

			return;
		}
		else
		{
			UseBattterInvenExtend();
		}
	}

	void UseBattterInvenExtend()
	{
		uint ItemInvenUID = 0;

		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND, out ItemInvenUID);
		// 사용
		_REQ_TEAMITEMUSE((int)ItemInvenUID);
	}

	void ActivePitcherInvenExtendPopup()
	{
		BGameCommonTBL pGameCommonTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;

		// 투수 슬롯 갯수 확인 최대치임
		if( LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount >=  150 )
		{
			return;
		}

		BShopTBL pShopTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

		ShopProductInfo pShopInfo = null;
		if( !pShopTable.GetShopData( (uint)m_SceneUI.m_ShopData.m_UID, out pShopInfo ) )
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnErrorBack)
					) 
				);

			return;
		}
		else
		{
			UsePitcherInvenExtend();
		}
	}

	void UsePitcherInvenExtend()
	{
		uint ItemInvenUID = 0;

		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND, out ItemInvenUID);
		_REQ_TEAMITEMUSE((int)ItemInvenUID);
	}

	void ActiveNormalInvenExtendPopup()
	{
		// 상점 인벤 슬롯 갯수 확인 최대치임
		if( LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btNormalInvenCount >=  50 )
		{
			return;
		}

		BShopTBL pShopTable = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

		ShopProductInfo pShopInfo = null;
		if( !pShopTable.GetShopData( (uint)m_SceneUI.m_ShopData.m_UID, out pShopInfo ) )
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnErrorBack)
					) 
				);

			return;
		}
		else
		{
			UseNormalInvenExtend();
		}
	}

	void UseNormalInvenExtend()
	{
		uint ItemInvenUID = 0;

		LEVEL_MANAGER.m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND, out ItemInvenUID);
		_REQ_TEAMITEMUSE((int)ItemInvenUID);
	}

	void OnReceiveServer_REQ_TEAMITEMUSE()
	{
		byte bResult = NETMANAGER.Read.ReadByte();
		int nItemID = NETMANAGER.Read.ReadInt32();
		int nCount = NETMANAGER.Read.ReadInt32();

		byte bEffectCategory = NETMANAGER.Read.ReadByte();

		byte btCount = NETMANAGER.Read.ReadByte();

		string _strMsg = string.Empty;

		if(bResult == 0)
		{
			bool bVisualDecrease = false;
			// 수량 차감
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nItemID, (short)nCount, out bVisualDecrease);
			// 뉴아이템 차감
			GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount--;

			// 실제 인벤토리 용량 갱신
			switch((ItemInfo.E_EFFECT_CATEGORY)bEffectCategory)
			{
			case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btBatterInvenCount+=(byte)btCount;
				// 슬롯 확장
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
				break;
			case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount+=(byte)btCount;
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
				break;
			case ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND:
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btNormalInvenCount+=(byte)btCount;
				break;
			}
				
			// 사용 결과 출력
			BItemTBL pItemTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			uint nItemUID = pItemTable.GetItemUIDbyEffectCategory((ItemInfo.E_EFFECT_CATEGORY)bEffectCategory);

			_strMsg = BItemTBL.GetItemName( nItemUID ) + string.Format(BCommonStringTBL.GetStringG(220405), 1) 
				+"\n\n"+ BCommonStringTBL.GetStringG(220330);

			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok (BCommonStringTBL.GetStringG (1015104), _strMsg, false, null, null, string.Empty ) );
		}
		else if(bResult == 1)
		{
			// 모두 사용하셨습니다.
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok (BCommonStringTBL.GetStringG (1015104), BCommonStringTBL.GetStringG (1015111), false, null, null, string.Empty ) );
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnErrorBack)
					)
				); 
		}

		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	// 정보 획득 실패
	public void OnErrorBack( GameObject go ) {
		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
	}

	public void OnClick_Explain()
	{
		Singlton<TutoManager>.I.OnClick_Explain();
	}

	public void OnClick_StringFinish()
	{
		Singlton<TutoManager>.I.OnClick_StringFinish();
	}

	public void OnClick_Balloon()
	{
		Singlton<TutoManager>.I.OnClick_Balloon();
	}

	public void OnClick_Touch()
	{
		Singlton<TutoManager>.I.OnClick_Touch();
	}

	public void OnClick_Rward()
	{
		Singlton<TutoManager>.I.OnClick_Reward();
	}

	public void OnTutoErrorBack( GameObject go ) {
		OnClick_Rward();
	}

	public void OnClick_BackOk()
	{
		Singlton<TutoManager>.I.SetTutoEnd(true);
		OnTutoErrorBack(null);
	}
	public void OnClick_BackClose()
	{
		m_SceneUI.m_TutoBack.SetActive(false);
	}

	// 튜토리얼 정보 요청
	public void _REQ_TUTORIAL()
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		short nScenarioValue = 0;
		switch( Singlton<TutoManager>.I.GetTutoType ())
		{
		case eTutoType.ATTACK:
			nScenarioValue = 0x01;
			break;

		case eTutoType.DEFENCE:
			nScenarioValue = 0x02;
			break;

		case eTutoType.ENTRY:
			nScenarioValue = 0x04;
			break;

		case eTutoType.TRADE:
			nScenarioValue = 0x08;
			break;

		case eTutoType.TRAIN:
			nScenarioValue = 0x10;
			break;

		case eTutoType.RECRUIT:
			nScenarioValue = 0x20;
			break;
		}


		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TUTORIAL_COMPLETE );
		NETMANAGER.Write.Serialize(nScenarioValue);
		NETMANAGER.Write.SerializeEnd();
	}

	void OnReceiveServer_REQ_TUTORIAL()
	{
		byte nResult = NETMANAGER.Read.ReadByte();
		short nScenario = NETMANAGER.Read.ReadInt16();

		if(nResult == (byte)0 )//정상완료
		{
			Singlton<TutoManager>.I.InitReward(nScenario);
		}
		else//에러로 인한 팝업 출력
		{
			GamePopupUI.OpenPopup_Ok(
				new CPopupInfo_Ok (
					BCommonStringTBL.GetStringG (1090501), 
					BCommonStringTBL.GetStringG (220508), 
					true, 
					new UIEventListener.VoidDelegate (OnTutoErrorBack)
					)
				);
		}
		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	public void GoStarShop(bool bCash)
	{
		if( bCash )
		{
			m_SceneUI.OnGo_StarShop( null );
		}
		else
		{
			m_SceneUI.OnGo_GoldShop( null );
		}
	}

	public void ReFreshCoupon()
	{
		m_SceneUI.settingCouponUI(true);
	}

	//======================================================================
	// 인터페이스 함수 구현
	//======================================================================
	public override int GetClassType() {	return 26; }
	public override void RJoystickOnPress (RJoyStick stick) {}
	public override void RJoyStickOnRelease (RJoyStick stick) {}
	public override void RJoyStickOnChange (RJoyStick stick) {}
	public override void OnUIEvent (GameObject go, POINTER_INFO pInfo) {}
	public override void OnReport (OBJECT_REPORT_TYPE reportType, GameObject go) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) {}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) {}
	public void OnConnectServer() {}
	public void OnDisconnectServer() { }
	public override bool OnExitButton() { return false; }
	public override bool OnProgressButton() { return false; }

	public override void SceneChangeSetting() {
		//	팝업이 떠 있을 경우 팝업을 때줌.
		GamePopupUI.ClosePopup(true, false);
	}

	public override void Destroy() {
		GlobalData.SetGameManager(null);
	}

	public override bool OnBackButton () {
		if(Singlton<TutoManager>.I.GetActive())
		{
			if(m_SceneUI.m_TutoReward.activeSelf)
			{
				OnClick_Rward();
				return true;
			}
			else
			{
				m_SceneUI.m_TutoBack.SetActive(true);
			}
			return true;
		}

		if(m_SceneUI.OnBack())
		{
			return true;
		}
		return false;
	}

	public void OnClick_StarPackage()
	{
		if(Singlton<StarPackageSingleton>.I.m_StarPackageDataList.Count > 0)
		{
			if(m_SceneUI.m_StarPackage == null)
			{
				m_SceneUI.m_StarPackage = Instantiate(Resources.Load("UI/StarPackage/StarPackage")) as GameObject;
				m_SceneUI.m_StarPackage.transform.parent = GameObject.Find("Anchor").transform;
				m_SceneUI.m_StarPackage.transform.localScale = Vector3.one;
			}

			m_SceneUI.m_StarPackage.GetComponent<StarPackage>().Initialize();

		}
		else{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000760), false, null, null, string.Empty ) );
		}
	}

	public void OnClick_FixPurchase()
	{
		if(	m_SceneUI.m_FixPurchase == null )
		{
			m_SceneUI.m_FixPurchase = ICreate.Create<FixPurchase>( "Anchor", "UI/FixPurchase/FixPurchase" );
		}

		m_SceneUI.m_FixPurchase.OnEnter();
	}
}
