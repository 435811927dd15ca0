/*
 * Parses position name rows from a text asset into BPlayerPositionId objects keyed by a byte id,
 * for lookup through FindFromTBL. Each row needs all three fields. The two names are stored as raw
 * text.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Position names keyed by the BPLAYER_DEF_POSITION value. One row per line: id, full name,
/// initial.
/// </summary>
public class BPlayerPositionIdTBL : ClassObject
{
	Dictionary<byte, BPlayerPositionId> m_PlayerPositionIdTBL;

	public BPlayerPositionIdTBL() { m_PlayerPositionIdTBL = new Dictionary<byte, BPlayerPositionId>(); }
	~BPlayerPositionIdTBL() { m_PlayerPositionIdTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYER_POSITION_ID_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BPlayerPositionIdTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BPlayerPositionId tData = new BPlayerPositionId();
			int nIndex = 0;
			// The id must fit a byte, from 0 to 255. A larger value throws an OverflowException
			// and stops the load.
			tData.m_UID = Byte.Parse(split[nIndex++]);
			tData.m_FullPosition = split[nIndex++];
			tData.m_InitialPosition = split[nIndex++];
			// A repeated id makes Add throw.
			m_PlayerPositionIdTBL.Add(tData.m_UID, tData);
		}

		Debug.LogWarning("-Player m_PlayerPositionIdTBL Data " + m_PlayerPositionIdTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(byte positionID, out BPlayerPositionId pData)
	{
		// On a miss this returns false and leaves pData at its type's default.
		return m_PlayerPositionIdTBL.TryGetValue(positionID, out pData);
	}
}
