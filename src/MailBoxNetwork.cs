/*
 * Builds mail-box requests on the scene manager's network writer and decodes the server's answers,
 * applying any rewards to the player's global game data. Each Request_ method starts a packet,
 * writes its fields in a fixed order and ends it. OnReceiveServerMessage routes each answer type
 * to one Receive_ method, which must read the fields in exactly the order the server wrote them. A
 * lock flag keeps only one mail-list page in flight at a time, and only Receive_MailList clears
 * it. Every Receive_ method ends by hiding the loading UI that the request showed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MailBoxNetwork
{
	/// <summary>
	/// Set by Initialize. Every request and receive method dereferences it, so Initialize must run
	/// before any other call.
	/// </summary>
	private MailBoxSceneManager m_SceneManager = null;

	/// <summary>
	/// True from the moment a list page is requested until its answer is processed.
	/// Request_MailList ignores calls while it is set, and Receive_MailList clears it on both the
	/// success and the failure path.
	/// </summary>
	private bool m_RequestListLock
	{
		get;
		set;
	}

	/// <summary>
	/// Stores the scene manager, clears the list lock and sends the game-scene notice at once, so
	/// the network manager must already be usable when this runs.
	/// </summary>
	public void Initialize(MailBoxSceneManager nSceneManager)
	{
		m_SceneManager = nSceneManager;
		m_RequestListLock = false;
		Notice_GameScene();
	}

	public void Notice_GameScene()
	{
		// Every packet here has the same shape: SerializeStart with the protocol type, then the
		// body fields, then SerializeEnd to finish it.
		m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		m_SceneManager.m_NetManager.Write.Serialize((byte)6);
		m_SceneManager.m_NetManager.Write.SerializeEnd();
	}

	private void Control_NetworkException(int nErrorCode)
	{
		// Shows an OK popup whose message ends with the numeric code. Receive_MailList passes -1
		// for its own page-mismatch case, while the other handlers pass the server's result byte.
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220508u) + "\n" + BCommonStringTBL.GetStringG(1090501u) + " = " + nErrorCode, true, m_SceneManager.Key_Error, null));
	}

	/// <summary>
	/// Lets callers check whether a list page is still pending before they ask for another.
	/// </summary>
	public bool Control_GetNetworkLock()
	{
		return m_RequestListLock;
	}

	public void Request_MailList(int nMailPage)
	{
		// A call made while a page is outstanding is dropped entirely, including the loading UI.
		if (!m_RequestListLock)
		{
			GameUI.ActiveLoadingUI(true);
			m_RequestListLock = true;
			m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_LIST);
			// Only the low 8 bits of the page number are sent. Receive_MailList compares the page
			// echoed back against m_MailPage.
			m_SceneManager.m_NetManager.Write.Serialize((byte)nMailPage);
			m_SceneManager.m_NetManager.Write.SerializeEnd();
		}
	}

	public void Request_MailDelete(MailData nMailData)
	{
		GameUI.ActiveLoadingUI(true);
		m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_DELETE);
		// The encryption type is set after SerializeStart and before the body, the same order
		// every encrypted request here uses. The list request and the scene notice are sent
		// without it.
		m_SceneManager.m_NetManager.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ID);
		m_SceneManager.m_NetManager.Write.SerializeEnd();
	}

	public void Request_MailReceive(MailData nMailData)
	{
		GameUI.ActiveLoadingUI(true);
		m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_RECV);
		m_SceneManager.m_NetManager.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ID);
		// The attachment's item type, id and count follow the mail id in this fixed order.
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ItemType);
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ItemID);
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ItemCount);
		m_SceneManager.m_NetManager.Write.SerializeEnd();
	}

	public void Request_MailAllReceive()
	{
		int num = 0;
		GameUI.ActiveLoadingUI(true);
		// Caps the batch at the first 10 mails in the list. With 25 loaded mails num is 10, and
		// with 4 it is 4. With none, a packet whose count byte is 0 is still sent.
		num = ((m_SceneManager.m_MailDataList.Count >= 10) ? 10 : m_SceneManager.m_MailDataList.Count);
		m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_RECV_ALL);
		m_SceneManager.m_NetManager.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		// The count byte comes before the entries. Each entry carries the same four fields as a
		// single receive, in the same order.
		m_SceneManager.m_NetManager.Write.Serialize((byte)num);
		for (int i = 0; i < num; i++)
		{
			m_SceneManager.m_NetManager.Write.Serialize(m_SceneManager.m_MailDataList[i].m_ID);
			m_SceneManager.m_NetManager.Write.Serialize(m_SceneManager.m_MailDataList[i].m_ItemType);
			m_SceneManager.m_NetManager.Write.Serialize(m_SceneManager.m_MailDataList[i].m_ItemID);
			m_SceneManager.m_NetManager.Write.Serialize(m_SceneManager.m_MailDataList[i].m_ItemCount);
		}
		m_SceneManager.m_NetManager.Write.SerializeEnd();
	}

	public void Request_MailUse(MailData nMailData)
	{
		GameUI.ActiveLoadingUI(true);
		m_SceneManager.m_NetManager.Write.SerializeStart(PROTOCAL_TYPE.R_MAIL_USE_ITEM);
		m_SceneManager.m_NetManager.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ID);
		// Unlike the receive request, this body has no item type, only the id, item id and count.
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ItemID);
		m_SceneManager.m_NetManager.Write.Serialize(nMailData.m_ItemCount);
		m_SceneManager.m_NetManager.Write.SerializeEnd();
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE nType)
	{
		// Any other packet type falls through with no effect.
		switch (nType)
		{
		case PROTOCAL_TYPE.A_MAIL_LIST:
			Receive_MailList();
			break;
		case PROTOCAL_TYPE.A_MAIL_DELETE:
			Receive_MailDelete();
			break;
		case PROTOCAL_TYPE.A_MAIL_RECV_PLAYERCARD:
			Receive_MailReceive_PlayerCard();
			break;
		case PROTOCAL_TYPE.A_MAIL_RECV_COACHCARD:
			Receive_MailReceive_CoachCard();
			break;
		case PROTOCAL_TYPE.A_MAIL_RECV_ITEM:
			Receive_MailReceive_Item();
			break;
		case PROTOCAL_TYPE.A_MAIL_RECV_ALL:
			Receive_MailAllReceive();
			break;
		case PROTOCAL_TYPE.A_MAIL_USE_RANDOM_ITEM:
			Receive_MailUseRandomItem();
			break;
		case PROTOCAL_TYPE.A_MAIL_USE_RANDOM_PLAYERCARD:
			Receive_MailUseRandom_PlayerCard();
			break;
		case PROTOCAL_TYPE.A_MAIL_USE_RANDOM_COACHCARD:
			Receive_MailUseRandom_CoachCard();
			break;
		}
	}

	public void Receive_MailList()
	{
		// The answer starts with the page it belongs to, the total mail count and the number of
		// entries on this page.
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		int num2 = m_SceneManager.m_NetManager.Read.ReadInt32();
		int num3 = m_SceneManager.m_NetManager.Read.ReadByte();
		// The echoed page must match the page currently expected. On a mismatch no entries are
		// read and an error popup with code -1 is shown, but the cleanup below still runs.
		if (m_SceneManager.m_MailPage == num && num2 >= 0 && num3 >= 0)
		{
			m_SceneManager.m_MailTotalCount = num2;
			if (num3 > 0)
			{
				// On the first page the target slot becomes -1. On later pages it points at the
				// last mail already loaded, before the new ones are appended: with 20 mails held
				// it is 19.
				m_SceneManager.m_MainUi.m_TargetSlot = ((m_SceneManager.m_MailPage != 1) ? (m_SceneManager.m_MailDataList.Count - 1) : (-1));
				for (int i = 0; i < num3; i++)
				{
					MailData mailData = new MailData();
					mailData.m_ID = m_SceneManager.m_NetManager.Read.ReadInt64();
					mailData.m_Type = m_SceneManager.m_NetManager.Read.ReadByte();
					mailData.m_ContentData1 = m_SceneManager.m_NetManager.Read.ReadInt32();
					mailData.m_ContentData2 = m_SceneManager.m_NetManager.Read.ReadInt32();
					mailData.m_MessageUID = m_SceneManager.m_NetManager.Read.ReadInt32();
					mailData.m_MessageString = m_SceneManager.m_NetManager.Read.ReadString();
					mailData.m_ItemType = m_SceneManager.m_NetManager.Read.ReadByte();
					mailData.m_ItemID = m_SceneManager.m_NetManager.Read.ReadInt32();
					mailData.m_ItemCount = m_SceneManager.m_NetManager.Read.ReadInt32();
					// The remaining time arrives as a double and is truncated toward zero, so 5.9
					// becomes 5.
					mailData.m_RemainHour = (int)m_SceneManager.m_NetManager.Read.ReadDouble();
					// All fields are read before this check, which keeps the stream aligned. Mails
					// with a zero item id or count are logged and dropped, and mails whose id is
					// already listed are skipped, so a page received twice adds no duplicates.
					if (mailData.m_ItemID == 0 || mailData.m_ItemCount == 0)
					{
						Debug.LogError("Receive_MailList() Invalid Mail Data");
					}
					else if (!m_SceneManager.Control_ExistMailData(mailData.m_ID))
					{
						m_SceneManager.m_MailDataList.Add(mailData);
					}
				}
				// The page advances only when at least one entry arrived, so an empty page leaves
				// m_MailPage unchanged.
				m_SceneManager.m_MailPage++;
			}
		}
		else
		{
			Control_NetworkException(-1);
		}
		// This cleanup runs on both success and failure. It signals the end of the list with
		// false, hides the loading UI, clears the lock so another page can be requested, and
		// destroys the loading screen.
		m_SceneManager.Control_MailReceiveEnd(false);
		GameUI.ActiveLoadingUI(false);
		m_RequestListLock = false;
		GameLoadingUI.DestoryGameLoadingUI();
	}

	public void Receive_MailDelete()
	{
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		// The mail id is read whatever the result is, but only a result of 0 removes the mail from
		// the list.
		long nID = m_SceneManager.m_NetManager.Read.ReadInt64();
		if (num == 0)
		{
			m_SceneManager.Control_DeleteMailData(nID);
			m_SceneManager.Control_MailReceiveEnd(true);
		}
		else
		{
			Control_NetworkException(num);
		}
		GameUI.ActiveLoadingUI(false);
	}

	public void Receive_MailReceive_PlayerCard()
	{
		// A result of 0 carries the card fields. A result of 1 opens a fixed notice popup instead,
		// and any other value is shown as an error code.
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		if (num == 0)
		{
			// Both arrays go to CreateCard with every element set to 0.
			int[] array = new int[10];
			Array.Clear(array, 0, 10);
			int[] array2 = new int[3];
			Array.Clear(array2, 0, 3);
			long nID = m_SceneManager.m_NetManager.Read.ReadInt64();
			byte nPos = m_SceneManager.m_NetManager.Read.ReadByte();
			int nRank = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nPlayerCSVID = m_SceneManager.m_NetManager.Read.ReadInt32();
			byte nTeamID = m_SceneManager.m_NetManager.Read.ReadByte();
			byte nSPID = m_SceneManager.m_NetManager.Read.ReadByte();
			byte nPassive = m_SceneManager.m_NetManager.Read.ReadByte();
			// The mail is removed before the card is built, using the id the server echoed back.
			m_SceneManager.Control_DeleteMailData(nID);
			// A card not found in the table gives an origin team UID of 0, as in the receive-all
			// path, and is not marked below.
			BPlayerCard card = BPlayerCardTBL.GetCard((uint)nPlayerCSVID);
			uint nOriginTeamUID = (card != null) ? card.m_PlayerUID : 0u;
			uint nTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
			// Cards whose table grade is 2 or higher are also flagged as new in the collection
			// manager.
			if (card != null && (int)card.m_Grade >= 2)
			{
				Singlton<CollectionInfomationManager>.I.SetNewCard(nPlayerCSVID);
			}
			// The team UID is cast to a byte for this parameter, which keeps only its low 8 bits.
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CreateCard(nPos, nRank, nPlayerCSVID, 0, 0, nTeamID, nPassive, 0f, nSPID, nOriginTeamUID, (byte)nTeamUID, array, array2, 0, 0, 0, 0);
			m_SceneManager.Control_MailReceiveEnd(true);
		}
		else if (num == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000297u)));
		}
		else
		{
			Control_NetworkException(num);
		}
		GameUI.ActiveLoadingUI(false);
	}

	public void Receive_MailReceive_CoachCard()
	{
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		if (num == 0)
		{
			int[] array = new int[10];
			Array.Clear(array, 0, 10);
			long nID = m_SceneManager.m_NetManager.Read.ReadInt64();
			// Here the position is read as an Int32, unlike the byte used for player cards. It is
			// followed by rank, table id and ten single-byte values copied into the array.
			int nPos = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nRank = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nCoachCSVID = m_SceneManager.m_NetManager.Read.ReadInt32();
			for (int i = 0; i < 10; i++)
			{
				array[i] = m_SceneManager.m_NetManager.Read.ReadByte();
			}
			m_SceneManager.Control_DeleteMailData(nID);
			GlobalData.GetLevelManager().m_MyTeamStaffCardManager.CreateCard(nPos, nRank, 0, nCoachCSVID, 0, array);
			m_SceneManager.Control_MailReceiveEnd(true);
		}
		else if (num == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220531u)));
		}
		else
		{
			Control_NetworkException(num);
		}
		GameUI.ActiveLoadingUI(false);
	}

	public void Receive_MailReceive_Item()
	{
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		if (num == 0)
		{
			long nID = m_SceneManager.m_NetManager.Read.ReadInt64();
			int num2 = m_SceneManager.m_NetManager.Read.ReadByte();
			int num3 = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nCSVID = m_SceneManager.m_NetManager.Read.ReadInt32();
			// Any flag byte of 1 or more counts as true. It chooses adding a new inventory entry
			// over increasing an existing stack.
			bool flag = ((m_SceneManager.m_NetManager.Read.ReadByte() < 1) ? false : true);
			byte nUseBuyItemFlag = m_SceneManager.m_NetManager.Read.ReadByte();
			int num4 = m_SceneManager.m_NetManager.Read.ReadInt32();
			m_SceneManager.Control_DeleteMailData(nID);
			// Types 5 to 8 are currency-style rewards applied to the level manager's totals, with
			// num4 as the amount. Every other type goes to the item manager.
			switch (num2)
			{
			case 6:
				GlobalData.GetLevelManager().UpdateGameCash(num4);
				break;
			case 5:
				GlobalData.GetLevelManager().UpdateGamePoint(num4);
				break;
			case 7:
				GlobalData.GetLevelManager().UpdateGameMileage(num4);
				break;
			case 8:
				GlobalData.GetLevelManager().UpdateGameFriendPoint(num4);
				break;
			default:
				if (flag)
				{
					// With the buy-item flag set, the item is added as a stack of num4. Otherwise
					// num4 is a number of days: one item is added, expiring now plus that many
					// days, stored as an OLE Automation date. For example, 7 gives the local time
					// one week from now.
					if (0 < nUseBuyItemFlag)
					{
						GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(num3, nCSVID, 0, 0.0, 0, (ushort)num4);
					}
					else
					{
						TimeSpan value = new TimeSpan(num4, 0, 0, 0);
						DateTime dateTime = DateTime.Now + value;
						GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(num3, nCSVID, 0, dateTime.ToOADate(), 0, 1);
					}
				}
				else
				{
					// An existing stack, keyed by the item UID num3, is increased by num4,
					// narrowed to a short.
					GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData((uint)num3, (short)num4);
				}
				// Only this non-currency branch raises the new-item counter, by one per mail.
				GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount++;
				break;
			}
			// The popup gets the item table id and the amount even for currency types. Point and
			// cash displays are refreshed afterward.
			m_SceneManager.m_MainUi.Control_ReceivePopup(true, nCSVID, num4);
			GlobalUIManager.Instance.RefreshPointAndCash();
			m_SceneManager.Control_MailReceiveEnd(true);
		}
		else if (num == 1)
		{
			// Result 1 is a capacity failure. At 50 or more normal inventory slots only an OK
			// notice appears. Below that, an OK/Cancel popup appears whose confirm handler opens
			// the shop.
			int btNormalInvenCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btNormalInvenCount;
			if (btNormalInvenCount >= 50)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220531u)));
			}
			else
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001664u), false, OnBuyItemBtn));
			}
		}
		else
		{
			Control_NetworkException(num);
		}
		GameUI.ActiveLoadingUI(false);
	}

	public void Receive_MailAllReceive()
	{
		// The player-card table is fetched once, before the loop that needs it.
		BPlayerCardTBL bPlayerCardTBL = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
		BPlayerCard card = null;
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		if (num == 0)
		{
			// The success body has four counted sections read in a fixed order: deleted mail ids,
			// items, player cards and coach cards. Each section starts with a byte count, and num2
			// is reused for every count.
			int num2 = m_SceneManager.m_NetManager.Read.ReadByte();
			for (int i = 0; i < num2; i++)
			{
				long nID = m_SceneManager.m_NetManager.Read.ReadInt64();
				m_SceneManager.Control_DeleteMailData(nID);
			}
			int num3 = 0;
			int num4 = 0;
			int num5 = 0;
			bool flag = false;
			byte nUseBuyItemFlag = 0;
			int num6 = 0;
			int num7 = 0;
			// These arrays are shared by all the cards in the loops below. Both are cleared again
			// before each player card, and each coach card overwrites all ten elements of array.
			int[] array = new int[10];
			Array.Clear(array, 0, 10);
			int[] array2 = new int[3];
			Array.Clear(array2, 0, 3);
			num2 = m_SceneManager.m_NetManager.Read.ReadByte();
			for (int j = 0; j < num2; j++)
			{
				num3 = m_SceneManager.m_NetManager.Read.ReadByte();
				num4 = m_SceneManager.m_NetManager.Read.ReadInt32();
				num5 = m_SceneManager.m_NetManager.Read.ReadInt32();
				flag = ((m_SceneManager.m_NetManager.Read.ReadByte() < 1) ? false : true);
				nUseBuyItemFlag = m_SceneManager.m_NetManager.Read.ReadByte();
				num6 = m_SceneManager.m_NetManager.Read.ReadInt32();
				// The types map to the same totals as in the single-item receive, just listed in a
				// different case order.
				switch (num3)
				{
				case 5:
					GlobalData.GetLevelManager().UpdateGamePoint(num6);
					break;
				case 6:
					GlobalData.GetLevelManager().UpdateGameCash(num6);
					break;
				case 7:
					GlobalData.GetLevelManager().UpdateGameMileage(num6);
					break;
				case 8:
					GlobalData.GetLevelManager().UpdateGameFriendPoint(num6);
					break;
				default:
					if (flag)
					{
						if (0 < nUseBuyItemFlag)
						{
							GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(num4, num5, 0, 0.0, 0, (ushort)num6);
							num7 += num6;
						}
						else
						{
							// As in the single receive, a day count here becomes an expiry date
							// for one item, measured from the local time now.
							TimeSpan value = new TimeSpan(num6, 0, 0, 0);
							DateTime dateTime = DateTime.Now + value;
							GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(num4, num5, 0, dateTime.ToOADate(), 0, 1);
							num7++;
						}
					}
					else
					{
						GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData((uint)num4, (short)num6);
						num7 += num6;
					}
					GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount += num7;
					break;
				}
			}
			num2 = m_SceneManager.m_NetManager.Read.ReadByte();
			for (int k = 0; k < num2; k++)
			{
				byte nPos = m_SceneManager.m_NetManager.Read.ReadByte();
				int nRank = m_SceneManager.m_NetManager.Read.ReadInt32();
				int num8 = m_SceneManager.m_NetManager.Read.ReadInt32();
				byte nTeamID = m_SceneManager.m_NetManager.Read.ReadByte();
				byte nSPID = m_SceneManager.m_NetManager.Read.ReadByte();
				byte nPassive = m_SceneManager.m_NetManager.Read.ReadByte();
				// If the card is not found in the table, the origin team UID stays 0, card is null
				// and the grade check below is skipped.
				uint nOriginTeamUID = 0u;
				if (bPlayerCardTBL.FindFromTBL((uint)num8, out card))
				{
					nOriginTeamUID = card.m_PlayerUID;
				}
				// The current team UID is read again for every card, and like the single-card path
				// it is cast to a byte for CreateCard.
				uint nTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
				Array.Clear(array, 0, 10);
				Array.Clear(array2, 0, 3);
				if (card != null && (int)card.m_Grade >= 2)
				{
					Singlton<CollectionInfomationManager>.I.SetNewCard(num8);
				}
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CreateCard(nPos, nRank, num8, 0, 0, nTeamID, nPassive, 0f, nSPID, nOriginTeamUID, (byte)nTeamUID, array, array2, 0, 0, 0, 0);
			}
			num2 = m_SceneManager.m_NetManager.Read.ReadByte();
			for (int l = 0; l < num2; l++)
			{
				// Each coach entry carries position, rank, table id and ten bytes, which replace
				// every element of the shared array before CreateCard.
				int num9 = m_SceneManager.m_NetManager.Read.ReadInt32();
				int nRank = m_SceneManager.m_NetManager.Read.ReadInt32();
				int nCoachCSVID = m_SceneManager.m_NetManager.Read.ReadInt32();
				for (int m = 0; m < 10; m++)
				{
					array[m] = m_SceneManager.m_NetManager.Read.ReadByte();
				}
				GlobalData.GetLevelManager().m_MyTeamStaffCardManager.CreateCard(num9, nRank, 0, nCoachCSVID, 0, array);
			}
			// The popup is opened with -1 in place of a single item id and amount.
			m_SceneManager.m_MainUi.Control_ReceivePopup(true, -1, -1);
			GlobalUIManager.Instance.RefreshPointAndCash();
			m_SceneManager.Control_MailReceiveEnd(true);
		}
		else if (num == 1)
		{
			int btNormalInvenCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btNormalInvenCount;
			if (btNormalInvenCount >= 50)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220531u)));
			}
			else
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001664u), false, OnBuyItemBtn));
			}
		}
		else
		{
			Control_NetworkException(num);
		}
		GameUI.ActiveLoadingUI(false);
	}

	public void Receive_MailUseRandomItem()
	{
		int num = 0;
		// A result of 0 means success, 1 means the inventory-capacity case, and 2 shows its own
		// notice. Any other value is shown as an error code.
		int num2 = m_SceneManager.m_NetManager.Read.ReadByte();
		if (num2 == 0)
		{
			List<int> list = new List<int>();
			List<int> list2 = new List<int>();
			MailData mailData = null;
			ItemInfo itemInfo = null;
			// The fixed header carries the mail id and four currency rewards, each a table id
			// paired with an amount: point, cash, mileage and friend point. A byte count of item
			// entries follows.
			long id = m_SceneManager.m_NetManager.Read.ReadInt64();
			int nCSVID = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nPoint = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nCashReceiveItemID = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nCash = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nMileageReceiveItemID = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nMileage = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nFriendPointCSVID = m_SceneManager.m_NetManager.Read.ReadInt32();
			int nFriendPoint = m_SceneManager.m_NetManager.Read.ReadInt32();
			int num3 = m_SceneManager.m_NetManager.Read.ReadByte();
			int num4 = 0;
			// The mail is looked up before it is deleted because its item's table entry supplies
			// the EffectValue passed to the random-box display.
			mailData = m_SceneManager.Control_FindMailData(id);
			itemInfo = BItemTBL.GetItem((uint)mailData.m_ItemID);
			m_SceneManager.Control_DeleteMailData(id);
			// Only positive amounts are applied and listed. The two lists are kept parallel, with
			// table ids in list and amounts in list2 at matching indexes, in the order cash,
			// point, mileage, friend point, then items.
			if (nCash > 0)
			{
				GlobalData.GetLevelManager().UpdateGameCash(nCash);
				list.Add(nCashReceiveItemID);
				list2.Add(nCash);
			}
			if (nPoint > 0)
			{
				GlobalData.GetLevelManager().UpdateGamePoint(nPoint);
				list.Add(nCSVID);
				list2.Add(nPoint);
			}
			if (0 < nMileage)
			{
				// Mileage and friend points are added straight to the personal data here, while
				// cash and points go through the level manager's update methods.
				GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nMileage += nMileage;
				list.Add(nMileageReceiveItemID);
				list2.Add(nMileage);
			}
			if (0 < nFriendPoint)
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_FriendPoint += nFriendPoint;
				list.Add(nFriendPointCSVID);
				list2.Add(nFriendPoint);
			}
			bool flag = false;
			for (; num < num3; num++)
			{
				bool flag2 = ((m_SceneManager.m_NetManager.Read.ReadByte() < 1) ? false : true);
				int nItemUID = m_SceneManager.m_NetManager.Read.ReadInt32();
				int num5 = m_SceneManager.m_NetManager.Read.ReadInt32();
				int num6 = m_SceneManager.m_NetManager.Read.ReadInt32();
				int num7 = m_SceneManager.m_NetManager.Read.ReadByte();
				list.Add(num5);
				list2.Add(num6);
				// A zero new-item flag increases an existing stack. A nonzero flag looks the item
				// up in the table, and the entry is skipped if it is absent.
				if (!flag2)
				{
					GlobalData.GetLevelManager().m_MyItemManager.IncreaseItemData((uint)nItemUID, (short)num6);
					num4 += num6;
				}
				else
				{
					ItemInfo item = BItemTBL.GetItem((uint)num5);
					if (item != null)
					{
						// Coach-random items go to the coach item store and switch the final
						// display to the coach card effect. Otherwise a last byte of 1 adds a
						// stack, and any other value makes num6 a day count for one expiring item.
						if (item.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COACH_RANDOM)
						{
							GlobalData.GetLevelManager().m_MyItemManager.AddCoachItem(nItemUID, num5, 0, 0.0, 0, (ushort)num6);
							flag = true;
						}
						else if (num7 == 1)
						{
							GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(nItemUID, num5, 0, 0.0, 0, (ushort)num6);
							num4 += num6;
						}
						else
						{
							TimeSpan value = new TimeSpan(num6, 0, 0, 0);
							DateTime dateTime = DateTime.Now + value;
							GlobalData.GetLevelManager().m_MyItemManager.AddInventoryItem(nItemUID, num5, 0, dateTime.ToOADate(), 0, 1);
							num4++;
						}
					}
				}
				GlobalData.GetLevelManager().m_MyItemManager.m_NewInvenItemCount += num4;
			}
			// If any coach-random item arrived, the coach effect gets only the id list. Otherwise
			// the random box gets both lists, and nothing opens when they are empty.
			if (flag)
			{
				m_SceneManager.m_MainUi.Control_OpenCoachCardOpenEffect(list);
			}
			else if (list.Count > 0 && list2.Count > 0)
			{
				m_SceneManager.m_MainUi.Control_OpenRandomBox(list, list2, 0u, false, itemInfo.EffectValue);
			}
			m_SceneManager.Control_MailReceiveEnd(true);
			GlobalUIManager.Instance.RefreshPointAndCash();
		}
		else if (num2 == 1)
		{
			int btNormalInvenCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btNormalInvenCount;
			if (btNormalInvenCount >= 50)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220531u)));
			}
			else
			{
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001664u), false, OnBuyItemBtn));
			}
		}
		else if (num2 == 2)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001329u)));
		}
		else
		{
			Control_NetworkException(num2);
		}
		GameUI.ActiveLoadingUI(false);
	}

	public void Receive_MailUseRandom_CoachCard()
	{
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		if (num == 0)
		{
			long id = m_SceneManager.m_NetManager.Read.ReadInt64();
			m_SceneManager.Control_DeleteMailData(id);
			List<StaffCard> list = new List<StaffCard>();
			int[] array = new int[10];
			Array.Clear(array, 0, 10);
			// The count is read as a byte. Only the cards CreateCard returns as non-null are
			// collected for the reveal effect.
			byte b = m_SceneManager.m_NetManager.Read.ReadByte();
			for (int i = 0; i < b; i++)
			{
				int nPos = m_SceneManager.m_NetManager.Read.ReadInt32();
				int nRank = m_SceneManager.m_NetManager.Read.ReadInt32();
				int nCoachCSVID = m_SceneManager.m_NetManager.Read.ReadInt32();
				for (int j = 0; j < 10; j++)
				{
					array[j] = m_SceneManager.m_NetManager.Read.ReadByte();
				}
				StaffCard staffCard = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.CreateCard(nPos, nRank, 0, nCoachCSVID, 0, array);
				if (staffCard != null)
				{
					list.Add(staffCard);
				}
			}
			if (list.Count > 0)
			{
				m_SceneManager.m_MainUi.Control_OpenCommanderCardOpenEffect(list);
			}
			m_SceneManager.Control_MailReceiveEnd(true);
		}
		else if (num == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000864u)));
		}
		else
		{
			Control_NetworkException(num);
		}
		GameUI.ActiveLoadingUI(false);
	}

	public void Receive_MailUseRandom_PlayerCard()
	{
		int num = m_SceneManager.m_NetManager.Read.ReadByte();
		if (num == 0)
		{
			long id = m_SceneManager.m_NetManager.Read.ReadInt64();
			// The count comes before the entries. Entries whose table id is not found in the card
			// table are read and then skipped entirely.
			int num2 = m_SceneManager.m_NetManager.Read.ReadByte();
			List<PlayerCard> list = new List<PlayerCard>();
			BPlayerCard bPlayerCard = null;
			int[] array = new int[10];
			Array.Clear(array, 0, 10);
			int[] array2 = new int[3];
			Array.Clear(array2, 0, 3);
			List<int> list2 = new List<int>();
			m_SceneManager.Control_DeleteMailData(id);
			for (int i = 0; i < num2; i++)
			{
				byte nPos = m_SceneManager.m_NetManager.Read.ReadByte();
				int nRank = m_SceneManager.m_NetManager.Read.ReadInt32();
				int num3 = m_SceneManager.m_NetManager.Read.ReadInt32();
				byte nTeamID = m_SceneManager.m_NetManager.Read.ReadByte();
				byte nSPID = m_SceneManager.m_NetManager.Read.ReadByte();
				byte nPassive = m_SceneManager.m_NetManager.Read.ReadByte();
				bPlayerCard = BPlayerCardTBL.GetCard((uint)num3);
				if (bPlayerCard != null)
				{
					// Cards of kind 2 or higher are collected and reported to the collection
					// manager in one call after the loop.
					if ((int)bPlayerCard.m_Kind >= 2)
					{
						list2.Add(num3);
					}
					PlayerCard playerCard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.CreateCard(nPos, nRank, num3, 0, 0, nTeamID, nPassive, 0f, nSPID, bPlayerCard.m_PlayerUID, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, array, array2, 0, 0, 0, 0);
					if (playerCard != null)
					{
						list.Add(playerCard);
					}
				}
			}
			if (list2.Count > 0)
			{
				Singlton<CollectionInfomationManager>.I.SetNewCardList(list2.ToArray(), 0);
			}
			if (list.Count > 0)
			{
				m_SceneManager.m_MainUi.Control_OpenPlayCardOpenEffect(list);
			}
			m_SceneManager.Control_MailReceiveEnd(true);
		}
		else if (num == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000297u)));
		}
		else
		{
			Control_NetworkException(num);
		}
		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Confirm handler for the inventory-capacity popups. It selects the shop's item category
	/// before pushing the shop scene.
	/// </summary>
	public void OnBuyItemBtn(UnityEngine.GameObject go)
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
	}
}
