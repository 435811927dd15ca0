/*
 * Holds the owned monthly gift entries and the purchasable gift ids. OnReceiveMonthlyGiftList
 * replaces both lists from a server packet and, on the main menu scene, updates the menu icon
 * through CheckMainMenuIcon. ListRefresh and UpdateData change single entries after an attendance
 * check or a purchase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FixPurchaseData
{
	public uint m_UID=0;
	public int m_Check = 0;
	public int m_RemainDay = 0;
	public int m_CheckCount = 0;
	public int m_AddCheckCount = 0;
}

public class FixPurchaseSingleton : Singlton<FixPurchaseSingleton>
{
	public List<FixPurchaseData> m_FixPurchaseDataList = new List<FixPurchaseData>();
	public List<int> m_MonthlyGiftList = new List<int>();
	public FixPurchaseSingleton()
	{
	}

	public static void OnReceiveMonthlyGiftList(s_NetManager NETMANAGER)
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		// Reading order must match the packet. Each entry is an int32 UID followed by four bytes:
		// check flag, check count, remaining days and extra checks. After the entries, a second
		// count byte gives the number of int32 gift ids.
		byte listcount = NETMANAGER.Read.ReadByte();
		// Both lists are cleared before reading, so each packet replaces the previous state.
		Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList.Clear();
		Singlton<FixPurchaseSingleton>.I.m_MonthlyGiftList.Clear();

		if (listcount > 0)
		{
			for (int i = 0; i < listcount; i++)
			{
				FixPurchaseData data = new FixPurchaseData();
				data.m_UID = (uint)NETMANAGER.Read.ReadInt32();
				data.m_Check = NETMANAGER.Read.ReadByte();
				data.m_CheckCount = NETMANAGER.Read.ReadByte();
				data.m_RemainDay = NETMANAGER.Read.ReadByte();
				data.m_AddCheckCount = NETMANAGER.Read.ReadByte();
				Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList.Add(data);
			}
		}
		byte count = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < count; i++)
		{
			Singlton<FixPurchaseSingleton>.I.m_MonthlyGiftList.Add(NETMANAGER.Read.ReadInt32());
		}


		MonoBehaviourExtend manager = GlobalData.GetGameManager();

		//메인메뉴면
		if (manager.GetClassType() == 14)
		{
			SinglePlayMenuSceneManager singlemenu = manager as SinglePlayMenuSceneManager;
			singlemenu.m_SceneUI.UpdateMonthlyGiftIcon(Singlton<FixPurchaseSingleton>.I.CheckMainMenuIcon());
		}
	}
	public eFixPurchase CheckMainMenuIcon()
	{
		eFixPurchase bReturn = eFixPurchase.CHECK_NONE;
		// CHECK_NONE with no entries, CHECK_ACTIVE with entries, and CHECK_INERT once any entry
		// has m_Check 1; the loop stops at that entry.
		if (m_FixPurchaseDataList.Count <= 0)
		{
			bReturn= eFixPurchase.CHECK_NONE;
		}
		else
		{
			bReturn= eFixPurchase.CHECK_ACTIVE;
			for (int i = 0; i < m_FixPurchaseDataList.Count; i++)
			{
				if (m_FixPurchaseDataList[i].m_Check == 1)
				{
					bReturn = eFixPurchase.CHECK_INERT;
					i = m_FixPurchaseDataList.Count;
				}
			}
		}		
		return bReturn;
	}
	public void ListRefresh(FixPurchaseData nFixPurchaseData)
	{
		BFixPurchase fixdata = BFixPurchaseTBL.GetBFixPurchase(nFixPurchaseData.m_UID);

		bool bRemove = false;

		// An entry whose check count has reached the table's day count is removed; otherwise the
		// stored entry with the same UID is replaced. Only the first match changes, and an unknown
		// UID changes nothing.
		if (nFixPurchaseData.m_CheckCount >= fixdata.m_Day)
		{
			bRemove = true;
		}
		for (int i = 0; i < m_FixPurchaseDataList.Count; i++)
		{

			if (m_FixPurchaseDataList[i].m_UID == nFixPurchaseData.m_UID)
			{
				if (bRemove)
				{
					m_FixPurchaseDataList.Remove(m_FixPurchaseDataList[i]);
				}
				else
				{
					m_FixPurchaseDataList[i] = nFixPurchaseData;
				}
				break;
			}
		}

	}
	public void UpdateData(int nUID)
	{
		// The charge UID maps to a fix purchase UID. The purchase counts as the first checked day,
		// so a 30-day gift starts with a check count of 1 and 29 days remaining.
		BCommonCharge iteminfo = BCommonChargeTBL.GetData((uint)nUID);
		BFixPurchase fixdata = BFixPurchaseTBL.GetBFixPurchase(iteminfo.m_FixPurchaseUID);
		if (fixdata != null)
		{
			FixPurchaseData data = new FixPurchaseData();
			data.m_UID = fixdata.m_UID;
			data.m_Check = 0;
			data.m_CheckCount =1;
			data.m_RemainDay = fixdata.m_Day-1;
			m_FixPurchaseDataList.Add(data);
			MonoBehaviourExtend manager = GlobalData.GetGameManager();
			if (manager.GetClassType() == 14)
			{
				SinglePlayMenuSceneManager singlemenu = manager as SinglePlayMenuSceneManager;
				singlemenu.m_SceneUI.RefreshMonthlyGiftPopup();
			}
		}
	}
}
