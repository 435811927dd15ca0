using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collection sets keyed by CollectionID. One row per line: collection id, title string id, image
/// name, display index, new tag (0 or 1), reward item UID, reward item count, reward stars, reward
/// gold.
/// </summary>
public class BCollectionTBL : ClassObject
{
	Dictionary<uint, CollectionUIInfomation> m_CollectionTBL;

	public BCollectionTBL() { m_CollectionTBL = new Dictionary<uint, CollectionUIInfomation>(); }
	~BCollectionTBL() { m_CollectionTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_COLLECTION_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCollectionTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			CollectionUIInfomation tData = new CollectionUIInfomation();
			int nIndex = 0;
			tData.CollectionID = uint.Parse(split[nIndex++]);
			tData.TextIndex = uint.Parse(split[nIndex++]);
			tData.Normal_ImageString = split[nIndex++];
			tData.DisplayIndex = int.Parse(split[nIndex++]);
			tData.DisplayNewTag = int.Parse(split[nIndex++]) != 0;
			tData.RewardItemUID = uint.Parse(split[nIndex++]);
			tData.RewardItemCNT = uint.Parse(split[nIndex++]);
			tData.RewardStar = uint.Parse(split[nIndex++]);
			tData.RewardGold = uint.Parse(split[nIndex++]);
			m_CollectionTBL.Add(tData.CollectionID, tData);
		}

		Debug.LogWarning("-Collection m_CollectionTBL Data " + m_CollectionTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public int GetCollectionCount()
	{
		return m_CollectionTBL.Count;
	}

	/// <summary>
	/// The first collection id; the sets are numbered on from it without gaps.
	/// </summary>
	public uint GetFirstCollectionID()
	{
		uint first = uint.MaxValue;
		foreach (uint id in m_CollectionTBL.Keys)
			first = Math.Min(first, id);
		return m_CollectionTBL.Count == 0 ? 0 : first;
	}

	/// <summary>
	/// Null when the collection id is not in the table.
	/// </summary>
	public CollectionUIInfomation GetCollectionInfomation(uint collectionID)
	{
		CollectionUIInfomation info = null;
		m_CollectionTBL.TryGetValue(collectionID, out info);
		return info;
	}

	public static CollectionUIInfomation BGetCollectionInfomation(uint collectionID)
	{
		BCollectionTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COLLECTION_TBL) as BCollectionTBL;
		return tbl.GetCollectionInfomation(collectionID);
	}
}
