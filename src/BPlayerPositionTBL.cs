/*
 * Parses position rating rows from a text asset into BPlayerPosition objects keyed by UID, for
 * lookup through FindFromTBL. Each row must supply one short value for every slot of m_Position.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Position ratings keyed by m_UID. One row per line: the UID, then one value per BPLAYER_POSITION
/// slot in enum order.
/// </summary>
public class BPlayerPositionTBL : ClassObject
{
	Dictionary<uint, BPlayerPosition> m_PlayerPositionTBL;

	public BPlayerPositionTBL() { m_PlayerPositionTBL = new Dictionary<uint, BPlayerPosition>(); }
	~BPlayerPositionTBL() { m_PlayerPositionTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYER_POSITION_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BPlayerPositionTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BPlayerPosition tData = new BPlayerPosition();
			int nIndex = 0;
			tData.m_UID = UInt32.Parse(split[nIndex++]);
			for (int i = 0; i < tData.m_Position.Length; i++)
			{
				// Each rating must fit an Int16, from -32768 to 32767. A row with too few fields
				// throws.
				tData.m_Position[i] = Int16.Parse(split[nIndex++]);
			}
			// A repeated UID makes Add throw.
			m_PlayerPositionTBL.Add(tData.m_UID, tData);
		}

		Debug.LogWarning("-Player m_PlayerPositionTBL Data " + m_PlayerPositionTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(UInt32 positionID, out BPlayerPosition pData)
	{
		// On a miss this returns false and leaves pData at its type's default.
		return m_PlayerPositionTBL.TryGetValue(positionID, out pData);
	}
}
