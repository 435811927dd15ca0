using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Special edition entries of the player book. One row per line: the normal player UID, the
/// special edition player UID, then its bronze, silver, gold, platinum, signature and black edition
/// card ids. m_TBL groups the rows by normal player UID in file order; m_SETBL keys each row by its
/// special edition UID.
/// </summary>
public class BCollection_PlayerBook_SE_TBL : ClassObject
{
	public Dictionary<uint, List<BCollection_PlayerBook_SE_Infomation>> m_TBL;
	public Dictionary<uint, BCollection_PlayerBook_SE_Infomation> m_SETBL;

	public BCollection_PlayerBook_SE_TBL()
	{
		m_TBL = new Dictionary<uint, List<BCollection_PlayerBook_SE_Infomation>>();
		m_SETBL = new Dictionary<uint, BCollection_PlayerBook_SE_Infomation>();
	}
	~BCollection_PlayerBook_SE_TBL() { m_TBL = null; m_SETBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYERBOOK_SE_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCollection_PlayerBook_SE_TBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BCollection_PlayerBook_SE_Infomation tData = new BCollection_PlayerBook_SE_Infomation();
			int nIndex = 0;
			tData.CardUID = uint.Parse(split[nIndex++]);
			tData.SECardUID = uint.Parse(split[nIndex++]);
			tData.BronzeID = uint.Parse(split[nIndex++]);
			tData.SilverID = uint.Parse(split[nIndex++]);
			tData.GoldID = uint.Parse(split[nIndex++]);
			tData.PlatinumID = uint.Parse(split[nIndex++]);
			tData.SignatureID = uint.Parse(split[nIndex++]);
			tData.BlackEditionID = uint.Parse(split[nIndex++]);

			List<BCollection_PlayerBook_SE_Infomation> list;
			if (!m_TBL.TryGetValue(tData.CardUID, out list))
			{
				list = new List<BCollection_PlayerBook_SE_Infomation>();
				m_TBL.Add(tData.CardUID, list);
			}
			list.Add(tData);
			m_SETBL.Add(tData.SECardUID, tData);
		}

		Debug.LogWarning("-Collection m_PlayerBook_SE_TBL Data " + m_SETBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// The normal player UID of a special edition UID, or 0 when it is none.
	/// </summary>
	public uint GetNormalIDFromSEID(uint seID)
	{
		BCollection_PlayerBook_SE_Infomation info;
		if (m_SETBL.TryGetValue(seID, out info))
		{
			return info.CardUID;
		}
		return 0;
	}

	/// <summary>
	/// The special editions of a normal player UID; an empty list when it has none.
	/// </summary>
	public List<BCollection_PlayerBook_SE_Infomation> GetPlayerbookInfomation(uint playerUID)
	{
		List<BCollection_PlayerBook_SE_Infomation> list;
		if (m_TBL.TryGetValue(playerUID, out list))
		{
			return list;
		}
		return new List<BCollection_PlayerBook_SE_Infomation>();
	}
}
