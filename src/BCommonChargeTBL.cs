using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Charge offers keyed by m_UID, in file order. One row per line, the BCommonCharge fields in
/// declaration order: UID, name string id, type, star cost, star, star bonus, mileage bonus, item
/// bonus UID, item bonus count, use type, use star, use gold, gold, gold bonus, fixed purchase UID,
/// market, prize, store product id, product name.
/// </summary>
public class BCommonChargeTBL : ClassObject
{
	Dictionary<uint, BCommonCharge> m_ChargeTBL;

	public BCommonChargeTBL() { m_ChargeTBL = new Dictionary<uint, BCommonCharge>(); }
	~BCommonChargeTBL() { m_ChargeTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_COMMON_CHARGE_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCommonChargeTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BCommonCharge tData = new BCommonCharge();
			int nIndex = 0;
			tData.m_UID = uint.Parse(split[nIndex++]);
			tData.m_Name = uint.Parse(split[nIndex++]);
			tData.m_Type = byte.Parse(split[nIndex++]);
			tData.m_StarCost = int.Parse(split[nIndex++]);
			tData.m_Star = int.Parse(split[nIndex++]);
			tData.m_StarBonus = int.Parse(split[nIndex++]);
			tData.m_MileageBonus = int.Parse(split[nIndex++]);
			tData.m_ItemBonusUID = int.Parse(split[nIndex++]);
			tData.m_ItemBonusCount = int.Parse(split[nIndex++]);
			tData.m_UseType = byte.Parse(split[nIndex++]);
			tData.m_UseStar = int.Parse(split[nIndex++]);
			tData.m_UseGold = int.Parse(split[nIndex++]);
			tData.m_Gold = int.Parse(split[nIndex++]);
			tData.m_GoldBonus = int.Parse(split[nIndex++]);
			tData.m_FixPurchaseUID = uint.Parse(split[nIndex++]);
			tData.m_Market = byte.Parse(split[nIndex++]);
			tData.m_Prize = byte.Parse(split[nIndex++]);
			tData.m_PID = split[nIndex++];
			tData.m_ProductName = split[nIndex++];
			m_ChargeTBL.Add(tData.m_UID, tData);
		}

		Debug.LogWarning("-Charge m_ChargeTBL Data " + m_ChargeTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint chargeID, out BCommonCharge pData)
	{
		return m_ChargeTBL.TryGetValue(chargeID, out pData);
	}

	/// <summary>
	/// Finds the offer sold under a store product id.
	/// </summary>
	public bool FindPID(string pid, out BCommonCharge pData)
	{
		foreach (BCommonCharge charge in m_ChargeTBL.Values)
		{
			if (charge.m_PID == pid)
			{
				pData = charge;
				return true;
			}
		}
		pData = null;
		return false;
	}

	/// <summary>
	/// The offers in file order.
	/// </summary>
	public List<KeyValuePair<uint, BCommonCharge>> GetChargeTBL()
	{
		return new List<KeyValuePair<uint, BCommonCharge>>(m_ChargeTBL);
	}

	/// <summary>
	/// Null when the UID is not in the table.
	/// </summary>
	public static BCommonCharge GetData(uint chargeID)
	{
		BCommonChargeTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
		BCommonCharge pData = null;
		tbl.FindFromTBL(chargeID, out pData);
		return pData;
	}
}
