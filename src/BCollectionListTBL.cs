using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cards of each collection set. One row per line: collection id, card id, player UID, card
/// kind; a set's cards keep their file order.
/// </summary>
public class BCollectionListTBL : ClassObject
{
	Dictionary<uint, List<CollectionListInfo>> m_CollectionListTBL;

	public BCollectionListTBL() { m_CollectionListTBL = new Dictionary<uint, List<CollectionListInfo>>(); }
	~BCollectionListTBL() { m_CollectionListTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_COLLECTIONLIST_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCollectionListTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			int nIndex = 0;
			uint collectionID = uint.Parse(split[nIndex++]);
			CollectionListInfo tData = new CollectionListInfo();
			tData.CardID = uint.Parse(split[nIndex++]);
			tData.PlyerUID = uint.Parse(split[nIndex++]);
			tData.CardKind = uint.Parse(split[nIndex++]);

			List<CollectionListInfo> cards;
			if (!m_CollectionListTBL.TryGetValue(collectionID, out cards))
			{
				cards = new List<CollectionListInfo>();
				m_CollectionListTBL.Add(collectionID, cards);
			}
			cards.Add(tData);
		}

		Debug.LogWarning("-Collection m_CollectionListTBL Data " + m_CollectionListTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// The set's cards in file order; an empty list when the set has none.
	/// </summary>
	public List<CollectionListInfo> GetCollectionListInfomation(uint collectionID)
	{
		List<CollectionListInfo> cards;
		if (m_CollectionListTBL.TryGetValue(collectionID, out cards))
		{
			return cards;
		}
		return new List<CollectionListInfo>();
	}
}
