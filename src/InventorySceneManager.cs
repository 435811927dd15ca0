/*
 * Drives the inventory screen: it sends inventory, random-box, team-reset and league-cancel
 * requests to the server, then applies the replies to the local item, card and team data and to
 * the scene UI. Awake binds the InventorySceneUI on the InventoryPanel object, and Start then
 * finds the level and net managers, registers this object with the net manager and announces the
 * scene. Each request method shows the loading UI and writes one packet. The reply arrives in
 * OnReceiveServerMessage, which picks a handler by protocol type and then closes the loading UI.
 * Handlers read fields from NETMANAGER.Read in a fixed wire order, update the item or card
 * managers, then tell m_SceneUI what to redraw, while the team-reset flow stores an item ID in
 * m_uiUsingItemUniqueID for OnInitTeam to send later.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventorySceneManager : MonoBehaviourExtend, INetwork
{
	/// <summary>
	/// Filled in Start from the object named LevelManager; every reply handler dereferences it
	/// without a null check, so it must be set before any reply is handled.
	/// </summary>
	s_LevelManager LEVEL_MANAGER = null;
	/// <summary>
	/// Assigned only in Start, which also passes this object to SetInterface; every request writes
	/// through its Write stream and every handler reads through its Read stream.
	/// </summary>
	s_NetManager NETMANAGER = null;

	/// <summary>
	/// Bound in Awake, which runs before Start, so the UI exists before any reply handler calls
	/// into it.
	/// </summary>
	InventorySceneUI	m_SceneUI = null;
	/// <summary>
	/// Inventory unique ID of the team-delete item found by onClickResetTeam or onClickOkTeamInit;
	/// zero means none was found, and OnInitTeam then sends no request.
	/// </summary>
	uint m_uiUsingItemUniqueID = 0;
	#region Override
	public override void RJoystickOnPress(RJoyStick stick)
	{
	}
	public override void RJoyStickOnRelease(RJoyStick stick)
	{
	}
	public override void RJoyStickOnChange(RJoyStick stick)
	{
	}
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{
	}
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
	}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
	}
	public void OnConnectServer()
	{
	}
	public void OnDisconnectServer()
	{
	}
	public override int GetClassType()
	{
		return 49;
	}
	public override void Destroy()
	{
	}
	public override void SceneChangeSetting()
	{
		// Awake calls this first, so any popup that is still open is closed before this scene's UI
		// is initialised.
		GamePopupUI.ClosePopup(true, false);
	}
	#endregion
	/// <summary>
	/// Opens the loading UI that Start closes, and binds the scene UI found under the object named
	/// InventoryPanel, passing this manager to it through init.
	/// </summary>
	void Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);
		m_SceneUI = GameObject.Find("InventoryPanel").GetComponent<InventorySceneUI>();
		m_SceneUI.init(this);
	}
	// Use this for initialization
	void Start ()
	{
		// Managers are looked up by object name, and the net manager gets this object as its
		// interface before the first packet is written below.
		GameObject go = GameObject.Find( "LevelManager" );
		if (go)
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
		
		go = GameObject.Find( "NetManager" );
		if (go)
		{
			NETMANAGER = go.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface( this );
		}
		   
		// Publishes this scene's managers globally; the next line reads the level manager back
		// through GlobalData, so this order is required.
		GlobalData.SetLevelManager( LEVEL_MANAGER );
		GlobalData.SetGameManager( this );
		GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount = 0;
		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
		// Tells the server which scene is active with a single-byte payload; unlike the request
		// methods, it shows no loading UI.
		NOTIFY_GAME_SCENE();
		GlobalData.BGM_NextTrackPlay();
		// Closes the loading UI opened in Awake once setup is done.
		GameLoadingUI.DestoryGameLoadingUI();
	}
	public override bool OnBackButton()
	{
		return true;
	}
	public override bool OnExitButton()
	{
		return false;
	}
	public override bool OnProgressButton()
	{
		return false;
	}
    /// <summary>
    /// Every packet is first offered to LeagueManager, then dispatched by type. Each handler must
    /// read its fields in the exact order the server wrote them, and types not listed here are not
    /// read at all.
    /// </summary>
    public void OnReceiveServerMessage( PROTOCAL_TYPE pType )
    {
		LeagueManager.OnReceiveServerMessage(pType);
		switch ( pType )
		{
		case PROTOCAL_TYPE.A_TEAMITEM_DELETE:
			ReceiveItemDelete();
			break;
		case PROTOCAL_TYPE.A_RANDOMBOX_ITEM:
			ReceiveRandomBox_Item();
			break;
		case PROTOCAL_TYPE.A_RANDOMBOX_PLAYERCARD:
			ReceiveRandomBox_PlayerCard();
			break;
		case PROTOCAL_TYPE.A_RANDOMBOX_COACHCARD:
			ReceiveRandomBox_CoachCard();
			break;
		case PROTOCAL_TYPE.A_TEAMITEM_EQUIP:
			ReceiveItemEquip();
			break;

		// 팀 삭제 요청 받을때
		case PROTOCAL_TYPE.A_GAMEACCOUNT_TEAM_DELETE:
			onTeamDelete();
			break;

		// 아이템 사용 응답
		case PROTOCAL_TYPE.A_TEAMITEM_USEITEM:
			A_TEAMITEM_USEITEM();
			break;
        }    
		
		// Runs after every type, handled or not, so the loading UI opened by a request closes when
		// any reply arrives, even when a handler returns early.
		if (GameUI.IsActive_CommonLoadingUI())
			GameUI.ActiveLoadingUI( false );	
    }

    /// <summary>
    /// Fields go out as category, inventory UID, equip flag and slot, in that order;
    /// ReceiveItemEquip reads the reply.
    /// </summary>
    public void REQ_TEAMITEM_EQUIP(byte btCategory,int nInvenUID,byte btEquiped,byte btEquipSlot)
    {
		GameUI.ActiveLoadingUI(true);
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMITEM_EQUIP );
		NETMANAGER.Write.Serialize( btCategory );
		NETMANAGER.Write.Serialize( nInvenUID );
		NETMANAGER.Write.Serialize( btEquiped );		
		NETMANAGER.Write.Serialize( btEquipSlot );
		NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// The count travels with the request, and the random-box reply handlers decrease the box stack
    /// by the count the server echoes back.
    /// </summary>
    public void REQ_RANDOMBOX_OPEN( byte btCategory, int nInvenUID, ushort usCount )
    {
		GameUI.ActiveLoadingUI(true);
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_RANDOMBOX_OPEN );
		NETMANAGER.Write.Serialize( btCategory );
		NETMANAGER.Write.Serialize( nInvenUID );
		NETMANAGER.Write.Serialize( usCount );
		NETMANAGER.Write.SerializeEnd();
    }

    public void NOTIFY_GAME_SCENE()
    {
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.N_GAME_SCENE );
		NETMANAGER.Write.Serialize( (byte)2 );
		NETMANAGER.Write.SerializeEnd();
    }

    /// <summary>
    /// Reads type, inventory UID and result. On result 0 the item is removed locally, and the UI is
    /// told only if DeleteMyItemData succeeded, so an unknown UID changes nothing on screen. Any
    /// other result is only logged.
    /// </summary>
    void ReceiveItemDelete()
    {  
		byte btType = NETMANAGER.Read.ReadByte();
		int nInvenUID = NETMANAGER.Read.ReadInt32();
		byte btResult = NETMANAGER.Read.ReadByte();
		
		if ( btResult == 0 )
		{
			if (LEVEL_MANAGER.m_MyItemManager.DeleteMyItemData((uint)nInvenUID) == true)
			{
				m_SceneUI.ItemDeleteResult((ItemInfo.E_ITEM_CATEGORY)btType);
			}
		}
		else
		{
			Debug.LogError( "Network:A_TEAMITEM_DELETE Error Return:" + btResult );
		} 
    }

    /// <summary>
    /// Reads category, inventory UID and result. On success the stack drops by one, and the UI
    /// redraws the whole list when DecreaseItemData sets bRefresh, otherwise only that UID's count.
    /// Result 2 has its own popup, other codes a generic one with the code appended, and ExitPopup
    /// runs in every case.
    /// </summary>
    void ReceiveRandomBox_Money()
    {  
		byte		m_btCategory;
		uint		m_nInvenUID;
		
		m_btCategory		= NETMANAGER.Read.ReadByte();
		m_nInvenUID			= (uint)NETMANAGER.Read.ReadInt32();
		byte btResult = NETMANAGER.Read.ReadByte();
		
		if ( btResult == 0 )
		{
			bool bRefresh = false;
			if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(m_nInvenUID, 1, out bRefresh) == true)
			{
				if (bRefresh == true)
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.REFRESH, 0);
				}
				else
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.CHANGECOUNT, m_nInvenUID);
				}
			}
		}
		else if ( btResult == 2 )
		{
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 220567 ), BCommonStringTBL.GetStringG( 220531 ), false ) );
		}
		else
		{
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1090501 ), BCommonStringTBL.GetStringG( 1090501 ) + btResult.ToString(), false ) );
			Debug.LogError( "Network:A_RANDOMBOX_ITEM Error Return:" + btResult );
		}

		m_SceneUI.ExitPopup();
    }

	/// <summary>
	/// Success layout: four UID/count pairs for money, cash, mileage and friend points, then a slot
	/// count, then per slot a type byte, inventory UID, item UID, count and duration byte. All four
	/// pairs are read even when their counts are zero, which keeps the slot data aligned.
	/// </summary>
	void ReceiveRandomBox_Item()
	{
		byte		m_btCategory;
		uint		m_nInvenUID;
		ushort		m_usCount;

		m_btCategory		= NETMANAGER.Read.ReadByte();
		m_nInvenUID			= (uint)NETMANAGER.Read.ReadInt32();
		m_usCount			= NETMANAGER.Read.ReadUInt16();
		byte btResult = NETMANAGER.Read.ReadByte();

		if (btResult == 0)
		{
			List<int>	OpenItemUIDList		= new List<int>();
			List<int>	OpenItemUIDCountList= new List<int>();
			int nGameMoneyUID = NETMANAGER.Read.ReadInt32();
			int nGameMoneyCount = NETMANAGER.Read.ReadInt32();
			int nGameCashUID = NETMANAGER.Read.ReadInt32();
			int nGameCashCount = NETMANAGER.Read.ReadInt32();
			int nGameMileageUID = NETMANAGER.Read.ReadInt32();
			int nGameMileageCount = NETMANAGER.Read.ReadInt32();
			int nGameFriendPointUID = NETMANAGER.Read.ReadInt32();
			int nGameFriendPointCount = NETMANAGER.Read.ReadInt32();

			// Only positive amounts are applied and listed; for example, money 500 with cash 0
			// adds just the pair (money UID, 500) to the reveal lists.
			if (0 < nGameMoneyCount)
			{
				GlobalData.GetLevelManager().UpdateGamePoint(nGameMoneyCount);
				OpenItemUIDList.Add(nGameMoneyUID);
				OpenItemUIDCountList.Add(nGameMoneyCount);
			}

			if (0 < nGameCashCount)
			{
				GlobalData.GetLevelManager().UpdateGameCash(nGameCashCount);
				OpenItemUIDList.Add(nGameCashUID);
				OpenItemUIDCountList.Add(nGameCashCount);
			}

			if (0 < nGameMileageCount)
			{
				GlobalData.GetLevelManager().UpdateGameMileage(nGameMileageCount);
				OpenItemUIDList.Add(nGameMileageUID);
				OpenItemUIDCountList.Add(nGameMileageCount);
			}

			if (0 < nGameFriendPointCount)
			{
				GlobalData.GetLevelManager().UpdateGameFriendPoint(nGameFriendPointCount);
				OpenItemUIDList.Add(nGameFriendPointUID);
				OpenItemUIDCountList.Add(nGameFriendPointCount);
			}

			// Runs once after all four currency updates, so the top bar shows the new totals.
			GlobalUIManager.Instance.RefreshPointAndCash();

			byte nItemSlot = NETMANAGER.Read.ReadByte();

			bool bExistCoachCard = false;

			for (int i = 0; i < nItemSlot; i++)
			{
				byte		btItemType = NETMANAGER.Read.ReadByte();
				int			nInvenUID = NETMANAGER.Read.ReadInt32();
				int			nResultItemUID = NETMANAGER.Read.ReadInt32();
				int			nItemCount = NETMANAGER.Read.ReadInt32();
				byte		btDuration = NETMANAGER.Read.ReadByte();

				// Added before the count may be rewritten below, so the reveal shows the raw
				// server count, such as a number of days rather than 1.
				OpenItemUIDList.Add(nResultItemUID);
				OpenItemUIDCountList.Add(nItemCount);


				// Type 1 creates a new inventory entry; any other type adds nItemCount to the
				// existing stack identified by nInvenUID.
				if (btItemType == 1)
				{
					double dExpire = 0;

					// A duration byte other than 1 makes the count a number of days. For example,
					// count 7 gives an expiry of now plus seven days as an OLE Automation date,
					// and a single item is stored. Duration 1 keeps the count with expiry 0.
					if (btDuration != 1)
					{
						System.TimeSpan ts = new System.TimeSpan(nItemCount, 0, 0, 0);
						System.DateTime time = System.DateTime.Now + ts;
						dExpire = time.ToOADate();
						nItemCount = 1;
					}


					// Items missing from the item table are skipped. Coach-random items go to the
					// coach list and set the flag that switches the final reveal.
					ItemInfo kItemInfo = BItemTBL.GetItem((uint)nResultItemUID);
					if (null != kItemInfo)
					{
						if (kItemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COACH_RANDOM)
						{
							LEVEL_MANAGER.m_MyItemManager.AddCoachItem(nInvenUID, nResultItemUID, 0, dExpire, 0, (ushort)nItemCount);
							bExistCoachCard = true;
						}
						else
						{
							LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nInvenUID, nResultItemUID, 0, dExpire, 0, (ushort)nItemCount);
						}
						m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.REFRESH, 0);
					}
				}
				else
				{
					if (LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nInvenUID, (short)nItemCount) == true)
					{
						m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.CHANGECOUNT, (uint)nInvenUID);
					}
				}

				
			}

			// Without a coach card the generic box reveal is shown, and only if something was
			// listed. With one, the coach effect gets the full UID list, currencies included.
			if (bExistCoachCard == false)
			{
				if (OpenItemUIDList.Count > 0 && OpenItemUIDCountList.Count > 0)
				{
					m_SceneUI.ShowRandomBox(OpenItemUIDList, OpenItemUIDCountList, m_nInvenUID);
				}
			}
			else
			{
				m_SceneUI.CoachCardOpenEffect(OpenItemUIDList);
			}

			// 오픈한 아이템은 삭제
			bool bRefresh = false;
			// The opened boxes are removed last, by the count the server echoed, after every
			// reward has been applied.
			if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(m_nInvenUID, (short)m_usCount, out bRefresh) == true)
			{
				if (bRefresh == true)
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.REFRESH, 0);
				}
				else
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.CHANGECOUNT, m_nInvenUID);
				}
			}			
		}
		else if ( btResult == 2 )
		{
			// Results 2 and 3 each have their own message. Any other nonzero code shows a generic
			// popup with the code appended and is logged.
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 220567 ), BCommonStringTBL.GetStringG( 220531 ), false ) );
		} 
		else if ( btResult == 3 )
		{
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 220567 ), BCommonStringTBL.GetStringG( 7001329 ), false ) );
		}
		else
		{
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1090501 ), BCommonStringTBL.GetStringG( 1090501 ) + btResult.ToString(), false ) );
			Debug.LogError( "Network:A_RANDOMBOX_ITEM Error Return:" + btResult );
		}

		// Runs on every result, success or failure.
		m_SceneUI.ExitPopup();
	}


	/// <summary>
	/// Success layout: a card count, then per card a unique ID, card UID, experience and ten skill
	/// bytes, each widened into the int array.
	/// </summary>
	void ReceiveRandomBox_CoachCard()
	{
		byte		m_btCategory;
		uint		m_nInvenUID;
		ushort		m_usCount;

		m_btCategory		= NETMANAGER.Read.ReadByte();
		m_nInvenUID			= (uint)NETMANAGER.Read.ReadInt32();
		m_usCount			= NETMANAGER.Read.ReadUInt16();
		byte btResult = NETMANAGER.Read.ReadByte();

		List<StaffCard> cardList = new List<StaffCard>();

		if ( btResult == 0 )
		{
			// One array serves every card, and its ten slots are overwritten for each card before
			// CreateCard.
			int[] m_CoachSkillUIDList = new int[10];
			System.Array.Clear(m_CoachSkillUIDList, 0, 10);

			byte ResultTotalCard = NETMANAGER.Read.ReadByte();

			for ( int i = 0 ; i < ResultTotalCard ; i++ )
			{
				int	m_nCardUniqueID			= NETMANAGER.Read.ReadInt32();
				int m_nCardUID				= NETMANAGER.Read.ReadInt32();
				int	m_nExp					= NETMANAGER.Read.ReadInt32();

				for (int j = 0; j < 10; j++)
				{
					m_CoachSkillUIDList[j]	= NETMANAGER.Read.ReadByte();
				}

				StaffCard card = LEVEL_MANAGER.m_MyTeamStaffCardManager.CreateCard(m_nCardUniqueID, m_nCardUID, 0, m_nExp, 0, m_CoachSkillUIDList);
				// Cards that CreateCard returns as null are left out of the reveal.
				if (card != null)
					cardList.Add(card);
			}

			bool bRefresh = false;
			// The boxes are removed before the effect plays; the refresh or count update follows
			// the same bRefresh rule as the other box handlers.
			if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(m_nInvenUID, (short)m_usCount, out bRefresh) == true)
			{
				if (bRefresh == true)
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.REFRESH, 0);
				}
				else
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.CHANGECOUNT, m_nInvenUID);
				}
			}

			// Called even when the list is empty, unlike the player-card path, which checks the
			// count first.
			m_SceneUI.CommanderCardOpenEffect(cardList);
		}
		else if (btResult == 2)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000864), false));
		}
		else
		{
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1090501 ), BCommonStringTBL.GetStringG( 1090501 ) + btResult.ToString(), false ) );
			Debug.LogError( "Network:A_RANDOMBOX_CARD Error Return:" + btResult );
		}

		m_SceneUI.ExitPopup();
	}


	/// <summary>
	/// Success layout: a card count, then per card an equip slot, unique ID, card UID, kind byte,
	/// offence byte and defence byte.
	/// </summary>
	void ReceiveRandomBox_PlayerCard()
	{
		byte		m_btCategory;
		uint		m_nInvenUID;
		ushort		m_usCount;

		m_btCategory		= NETMANAGER.Read.ReadByte();
		m_nInvenUID			= (uint)NETMANAGER.Read.ReadInt32();
		m_usCount			= NETMANAGER.Read.ReadUInt16();
		byte btResult = NETMANAGER.Read.ReadByte();

		if ( btResult == 0 )
		{
			BPlayerCardTBL	PlayerCardTBL		= LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_PLAYERCARD_TBL ) as BPlayerCardTBL;
			BPlayerCard		playerCardTBL		= null;
			List<PlayerCard>playerCard			= new List<PlayerCard>();
			List<int>		new_220_CardList	= new List<int>();
			uint			m_teamUID			= LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
			// The skill list and old-ability array stay all zeros, and every card is created with
			// them.
			int[]			m_SkillUIDList		= new int[10];
			System.Array.Clear(m_SkillUIDList, 0, 10);

			int[] card_old_iAbility = new int[3];
			System.Array.Clear(card_old_iAbility, 0, 3);

			byte ResultTotalCard = NETMANAGER.Read.ReadByte();
			for (int i = 0; i < ResultTotalCard ; i++ )
			{
				byte	btEquipSlot		= NETMANAGER.Read.ReadByte();
				int		m_nCardUniqueID	= NETMANAGER.Read.ReadInt32();
				int		iUID			= NETMANAGER.Read.ReadInt32();
				byte	btCardKind		= NETMANAGER.Read.ReadByte();
				byte	btOffence		= NETMANAGER.Read.ReadByte();
				byte	btDefence		= NETMANAGER.Read.ReadByte();
				uint	m_playerUID		= 0;

				// The player UID stays 0 when the card UID is not found in the player-card table.
				if (PlayerCardTBL.FindFromTBL((uint)iUID, out playerCardTBL) == true)
					m_playerUID = playerCardTBL.m_PlayerUID;

				// Cards whose table kind is 2 or higher are collected and passed to the collection
				// manager as new cards after the loop.
				if (playerCardTBL != null && (int)playerCardTBL.m_Kind >= 2)
				{
					new_220_CardList.Add(iUID);
				}

				// The (byte) cast keeps only the low eight bits of the team UID; for example, 300
				// becomes 44.
				PlayerCard thisPlayerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CreateCard(btEquipSlot
					, m_nCardUniqueID, iUID, 0, 0, btCardKind , btDefence, 0f, btOffence, m_playerUID, (byte)m_teamUID, m_SkillUIDList, card_old_iAbility
					, 0, 0, 0, 0);
					

				if (thisPlayerCard != null)
					playerCard.Add(thisPlayerCard);
				
			}

			if (new_220_CardList.Count > 0)
			{
				Singlton<CollectionInfomationManager>.I.SetNewCardList( new_220_CardList.ToArray(), 0 );
			}

			// 오픈한 아이템은 삭제
			bool bRefresh = false;
			// Removes the opened boxes by the echoed count, after all cards are created.
			if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(m_nInvenUID, (short)m_usCount, out bRefresh) == true)
			{
				if (bRefresh == true)
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.REFRESH, 0);
				}
				else
				{
					m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)m_btCategory, ITEMRESULT.CHANGECOUNT, m_nInvenUID);
				}
				
			}

			// The reveal plays only when at least one card was created.
			if (playerCard.Count != 0)
				m_SceneUI.PlayCardOpenEffect(playerCard);
		}
		else if (btResult == 2)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220532), false));
		}
		else
		{
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1090501 ), BCommonStringTBL.GetStringG( 1090501 ) + btResult.ToString(), false ) );
			Debug.LogError( "Network:A_RANDOMBOX_CARD Error Return:" + btResult );
		}

		m_SceneUI.ExitPopup();
	}

    /// <summary>
    /// Type, inventory UID, equip flag, slot, result and a card UID are all read, whatever the
    /// result.
    /// </summary>
    void ReceiveItemEquip()
    {
		byte btType = NETMANAGER.Read.ReadByte();
		int nInvenUID = NETMANAGER.Read.ReadInt32();
		byte btEquiped = NETMANAGER.Read.ReadByte();
		byte btEquipSlot = NETMANAGER.Read.ReadByte();
		byte btResult = NETMANAGER.Read.ReadByte();

		int nCardUID = NETMANAGER.Read.ReadInt32();	// 장착 아이템의 경우 UID만 적용해 준다.

		if (btResult == 0)
		{
			InvenData kInvenData = null;
			// An equip (flag 1) looks the item up with FindInven, and an unequip with FindEquip. A
			// miss logs and returns without touching the UI.
			if ( btEquiped == 1 )
			{
				if(LEVEL_MANAGER.m_MyItemManager.FindInven((uint)nInvenUID, out kInvenData) == false )
				{
					Debug.LogError( "FindInven error InvenUID:" + nInvenUID );
					return;
				}
			}
			else
			{
				if(LEVEL_MANAGER.m_MyItemManager.FindEquip( (uint)nInvenUID, out kInvenData) == false )
				{
					Debug.LogError( "FindEquip error InvenUID:" + nInvenUID );
					return;
				}
			}

			ItemInfo kItemInfo = BItemTBL.GetItem(kInvenData.ItemUID);
			if (null != kItemInfo)
			{
				if ( btEquiped == 0)
				{
					if(LEVEL_MANAGER.m_MyItemManager.TakeOnOff( (uint)nInvenUID , btEquipSlot, false) == false)
					{
						Debug.LogError( "TakeOnOff Item Error nInvenUID:" + nInvenUID + "|btEquipSlot:" + btEquipSlot + "|btEquiped:" + btEquiped);
						return;
					}
				}
				else
				{
					// Before equipping, any uniform that GetEquipUniform reports in that slot is
					// taken off; the result of that take-off isn't checked.
					uint uiEquipUniform = LEVEL_MANAGER.m_MyItemManager.GetEquipUniform(btEquipSlot);
					if(uiEquipUniform != 0)
					{
						// 이미 착용중인 의상이 있다면 벗겨준다.(의상 없이 장착을 시도하지 못하도록 함)
						LEVEL_MANAGER.m_MyItemManager.TakeOnOff( uiEquipUniform, btEquipSlot, false);
					}

					if(LEVEL_MANAGER.m_MyItemManager.TakeOnOff( (uint)nInvenUID , btEquipSlot, true) == false)
					{
						Debug.LogError( "TakeOnOff Item Error nInvenUID:" + nInvenUID + "|btEquipSlot:" + btEquipSlot + "|btEquiped:" + btEquiped);
						return;
					}
				}

				// Only uniforms update the UI; other categories change local equip state silently.
				if (kItemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
				{
					m_SceneUI.UniformEquipResult(btEquiped, kInvenData, kItemInfo);
				}
			}
		}
		else
		{
			Debug.LogError( "Network:A_TEAMITEM_EQUIP Error Return:" + btResult );
		}
    }
	public void SetUsingItemUniqueID(uint uiItemUID)
	{
		m_uiUsingItemUniqueID = uiItemUID;
	}

	/* 팀 관련 사용 ======================================================================================================*/

	/// <summary>
	/// 팀 아이템 삭제 핸들러
	/// </summary>
	void _REQ_TEAM_DELETE()
	{
		// Sends the stored item ID as a signed int; onTeamDelete handles the reply.
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_GAMEACCOUNT_TEAM_DELETE );
		NETMANAGER.Write.Serialize( (int)m_uiUsingItemUniqueID );
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// 리그 취소
	/// </summary>
	void _REQ_LEAGUE_CANCEL()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_LEAGUE_END_CANCEL );
		NETMANAGER.Write.SerializeEnd();
	}


	/// <summary>
	/// 팀 재창단
	/// </summary>
	/// <param name="go">Go.</param>
	void OnInitTeam( GameObject go )
	{
		GameUI.ActiveLoadingUI(true);

		// OnInitTeam opens the loading UI before this check. When no item is set, no request is
		// sent, so the loading UI is closed here.
		if ( m_uiUsingItemUniqueID > 0 )
		{
			// 팀삭제 아이템 숨기고 팀삭제 신청
			_REQ_TEAM_DELETE();
		}
		else
		{
			GameUI.ActiveLoadingUI( false );
		}
	}

	/// <summary>
	/// 리그 취소 버튼
	/// </summary>
	public void InitLeague()
	{
		// Does nothing while another popup is open. Confirming calls OnInitLeague, which sends
		// R_LEAGUE_END_CANCEL with an empty body.
		if ( GamePopupUI.IsOpenPopup() == true )
			return;
		
		GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG( 220567 )		// 알림
			, BCommonStringTBL.GetStringG( 1002021 )	// 리그 참가를 취소하시겠습니까?
			, false
			, OnInitLeague ));	// 확인
	}

	/// <summary>
	/// 리그 포기 확인
	/// </summary>
	/// <param name="go">Go.</param>
	void OnInitLeague( GameObject go )
	{
		_REQ_LEAGUE_CANCEL();
	}
	
	/// <summary>
	/// 팀 삭제 후 맵으로 이송
	/// </summary>
	void onTeamDelete()
	{
		// The inventory UID is read only on success. If the one-item decrease fails, it logs and
		// returns before any team data is reset.
		byte		byResult;
		
		byResult = NETMANAGER.Read.ReadByte();


		if (byResult == 0)
		{
			int nInvenUID = NETMANAGER.Read.ReadInt32();

			bool bRefresh = false;
			if (LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInvenUID, 1, out bRefresh) == false)
			{
				Debug.LogError("onTeamDelete() DecreaseItemData error");
				return;
			}
			// 리그 관련 데이터 초기화
			LeagueManager leagueMgr = Singlton<LeagueManager>.I;
			// After the item is consumed, league state, team and player-card storage, line-up and
			// battle-mode data are all reset before the scene changes to team creation.
			leagueMgr.InitLeague(false);

			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamDataDB.DeleteData();
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamPlayerCardDataDB.DeleteData();

			LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearLineUp();


			// BattleModeData 초기화
			Singlton<LeagueHandsPlayDataManager>.I.ResetTotalData();

			GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeData.Control_InitDataAndDB();
			GlobalData.GetLevelManager().m_GameDataStorage.m_BattleModeDataDB.WriteData();
			GlobalData.GetLevelManager().m_BattleModeInGameCount = 0;
			GlobalData.GetLevelManager().m_BattleModeInGameCost = 0;

			LEVEL_MANAGER.PushScene( GameScene.TeamCreateScene, false );

			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate = 0;		// 팀 랭크
		}
		else
		{
			// On failure the result code is formatted into the message as TEAM_DELETE_ followed by
			// the number.
			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 220567 )
				, string.Format( BCommonStringTBL.GetStringG( 1170137 ), "TEAM_DELETE_" + byResult.ToString() )
				, true ) );
		}
		GameUI.ActiveLoadingUI( false );
	}

	// 게임장으로 이동
	public void onChangeGameScene(GameObject go)
	{
		LEVEL_MANAGER.PushScene( GameScene.SinglePlayMenuScene, false );
	}

	/// <summary>
	/// 팀 초기화 버튼 클릭시
	/// </summary>
	/// <param name="go">Go.</param>
	public void onClickResetTeam( GameObject go )
	{
		// Does nothing while a popup is open. Otherwise it stores the ID of a held team-delete
		// item, then confirms through OnInitTeam if CanIInitTeam allows it, shows a notice if not,
		// or, with no item, offers to buy one through the scene UI.
		if ( GamePopupUI.IsOpenPopup() == true )
			return;

		uint uiUsingItemUID = 0;	// 사용할 아이템 UID

		int nItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, out uiUsingItemUID);
		SetUsingItemUniqueID(uiUsingItemUID);
		
		BItemTBL	itemTBL	= (GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL )) as BItemTBL;
		uint itemUID = itemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM);
		
		if(uiUsingItemUID > 0)	// 아이템 사용
		{
			if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CanIInitTeam())
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000853),
					false, OnInitTeam));
			}
			else
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG(7000854)));
			}
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1002019), false, m_SceneUI.OnBuyItemBtn));
		}
	}

	/// <summary>
	/// 팀 재창단 팝업 클릭시 버튼 핸들러
	/// </summary>
	/// <param name="go">Go.</param>
	public void onClickOkTeamInit( GameObject go )
	{
		// Also refreshes the stored item ID, then opens the use-item popup with the table's
		// team-delete item UID and the held count. Confirming runs OnInitTeam, which sends nothing
		// when no item was found.
		uint	uiUsingItemUID = 0;	// 사용할 아이템 UID

		int nItemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, out uiUsingItemUID);
		SetUsingItemUniqueID(uiUsingItemUID);

		BItemTBL	itemTBL	= (GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_ITEM_TBL )) as BItemTBL;
		uint itemUID = itemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM);
		
		GamePopupUI.OpenPopup_UseItem( new CPopupInfo_UseItem( BCommonStringTBL.GetStringG( 1002018 )
			, itemUID
			, (uint)nItemCount
			, OnInitTeam
			, null
			, m_SceneUI.OnBuyItemBtn 
		));
	}
#region REQ_TEAMITEM_DELETE
	/// <summary>
	/// 팀 관련 사용 end ======================================================================================================
	/// </summary>

	/// <summary>
	/// 인벤 관련 사용 ======================================================================================================
	/// </summary>
	public void REQ_TEAMITEM_DELETE(byte btCategory, int nInvenUID)
	{
		// Shows the loading UI and sends category and inventory UID; ReceiveItemDelete handles the
		// reply.
		GameUI.ActiveLoadingUI(true);
		
		NETMANAGER.Write.SerializeStart( PROTOCAL_TYPE.R_TEAMITEM_DELETE );
		NETMANAGER.Write.Serialize( btCategory );
		NETMANAGER.Write.Serialize(nInvenUID);
		NETMANAGER.Write.SerializeEnd();
	}
	#endregion

	public void SettingList()
	{
		// Always loads the normal-item category.
		m_SceneUI.SetInventory(ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM);
	}

	public void RefreshInven(ItemInfo.E_ITEM_CATEGORY ItemCategory, bool bFrash = false)
	{
		m_SceneUI.SetInventory(ItemCategory, bFrash);
	}

	public void RememberPosition()
	{
		m_SceneUI.SaveInvenPosition();
	}

	public void R_TEAMITEM_USEITEM(int nItemUniqueID)
	{
		// Sends only the item's unique ID; A_TEAMITEM_USEITEM handles the reply.
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
		NETMANAGER.Write.Serialize(nItemUniqueID);	
		NETMANAGER.Write.SerializeEnd();
	}

	public void A_TEAMITEM_USEITEM()
	{
		// All five fields are read before the result check, so the layout is the same for every
		// result.
		byte	byResult	= NETMANAGER.Read.ReadByte();
		int		nINVENUID	= NETMANAGER.Read.ReadInt32();
		int		nItemCount	= NETMANAGER.Read.ReadInt32();

		byte	byEffectCategory = NETMANAGER.Read.ReadByte();
		byte	byEffectValue = NETMANAGER.Read.ReadByte();

		if ( byResult == 0 )
		{
			bool m_bIsRefresh = false;
			// The stack is decreased by the server-reported count, and the call's result and
			// refresh flag are both ignored here.
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(
				(uint)nINVENUID, (short)nItemCount, out m_bIsRefresh);

			switch (byEffectCategory) 
			{
			case (byte) ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND :
				// An inventory-extension effect adds the effect value to the stored normal
				// inventory count; for example, 30 plus 10 gives 40. Other effect categories
				// change nothing here.
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btNormalInvenCount += byEffectValue;		// 아이템 인벤 증가
				break;
			}

			GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 1015104 )
				, BCommonStringTBL.GetStringG( 220330 )		// 적용되었습니다.
				, false ) );
		}
		else if (byResult == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG(7001490)
				, false));
		}
		else
		{
			// Any result other than 0 or 1 shows a popup whose confirm button moves to
			// SinglePlayMenuScene through onChangeGameScene.
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501),
				 BCommonStringTBL.GetStringG(7000200),true,onChangeGameScene));
		}

		// On every result the popup is exited, the normal-item list is reloaded with bFrash set,
		// and the loading UI is closed.
		m_SceneUI.ExitPopup();
		RefreshInven(ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM, true);

		GameUI.ActiveLoadingUI( false );
	}
}
