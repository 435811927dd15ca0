/*
 * Parses equipment rows from a text asset into BPlayerPartsItem objects keyed by UID, for lookup
 * through FindFromTBL. Names and mesh names are stored as raw text, so neither may contain a
 * comma.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Equipment meshes keyed by m_UID. One row per line: UID, name, ITEM_EQUIP slot, mesh resource.
/// </summary>
public class BPlayerPartsItemTBL : ClassObject
{
	Dictionary<uint, BPlayerPartsItem> m_PartsItemTBL;

	public BPlayerPartsItemTBL() { m_PartsItemTBL = new Dictionary<uint, BPlayerPartsItem>(); }
	~BPlayerPartsItemTBL() { m_PartsItemTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYER_PARTSITEM_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BPlayerPartsItemTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BPlayerPartsItem tData = new BPlayerPartsItem();
			int nIndex = 0;
			tData.m_UID = UInt32.Parse(split[nIndex++]);
			tData.m_Name = split[nIndex++];
			// The int is cast to ITEM_EQUIP without a range check, so an undefined slot number is
			// kept as it is.
			tData.m_EquipType = (ITEM_EQUIP)int.Parse(split[nIndex++]);
			tData.m_MeshName = split[nIndex++];
			// A repeated UID makes Add throw. Fields after the fourth are ignored.
			m_PartsItemTBL.Add(tData.m_UID, tData);
		}

		Debug.LogWarning("-Player m_PartsItemTBL Data " + m_PartsItemTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(UInt32 itemID, out BPlayerPartsItem pData)
	{
		// On a miss this returns false and leaves pData at its type's default.
		return m_PartsItemTBL.TryGetValue(itemID, out pData);
	}
}
