using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player book, keyed by player UID. One row per line: player UID, name, the bronze, silver,
/// gold, platinum, signature and black edition card ids, has-special-edition (0 or 1), and the
/// no-basic-card flag.
/// </summary>
public class BCollection_PlayerBookTBL : ClassObject
{
	Dictionary<uint, PlayerBookInfomation> m_TBL;

	public BCollection_PlayerBookTBL() { m_TBL = new Dictionary<uint, PlayerBookInfomation>(); }
	~BCollection_PlayerBookTBL() { m_TBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYERBOOK_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCollection_PlayerBookTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			PlayerBookInfomation tData = new PlayerBookInfomation();
			int nIndex = 0;
			tData.uID = uint.Parse(split[nIndex++]);
			tData.Name = split[nIndex++];
			tData.BronzeID = uint.Parse(split[nIndex++]);
			tData.SilverID = uint.Parse(split[nIndex++]);
			tData.GoldID = uint.Parse(split[nIndex++]);
			tData.PlatinumID = uint.Parse(split[nIndex++]);
			tData.SignatureID = uint.Parse(split[nIndex++]);
			tData.BlackEditionID = uint.Parse(split[nIndex++]);
			tData.HaveSE = int.Parse(split[nIndex++]) != 0;
			tData.NonHaveBasicCard = uint.Parse(split[nIndex++]);
			m_TBL.Add(tData.uID, tData);
		}

		Debug.LogWarning("-Collection m_PlayerBookTBL Data " + m_TBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	/// <summary>
	/// Null when the player has no book entry.
	/// </summary>
	public PlayerBookInfomation GetPlayerbookInfomation(uint playerUID)
	{
		PlayerBookInfomation info = null;
		m_TBL.TryGetValue(playerUID, out info);
		return info;
	}

	public Dictionary<uint, PlayerBookInfomation> GetTBL()
	{
		return m_TBL;
	}
}
