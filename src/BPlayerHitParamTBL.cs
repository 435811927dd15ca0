/*
 * Parses hitting parameters from a text asset into BPlayerHitParam objects keyed by UID, for
 * lookup through FindFromTBL. Each row supplies one float for every slot of m_afParam.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Hitting parameters keyed by m_UID. One row per line: the UID, then one float per HIT_PARAM slot
/// in enum order.
/// </summary>
public class BPlayerHitParamTBL : ClassObject
{
	Dictionary<uint, BPlayerHitParam> m_PlayerHitParamTBL;

	public BPlayerHitParamTBL() { m_PlayerHitParamTBL = new Dictionary<uint, BPlayerHitParam>(); }
	~BPlayerHitParamTBL() { m_PlayerHitParamTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYER_HIT_PARAM_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BPlayerHitParamTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BPlayerHitParam tData = new BPlayerHitParam();
			int nIndex = 0;
			tData.m_UID = UInt32.Parse(split[nIndex++]);
			// The row must have one plus m_afParam.Length fields or it throws. The invariant
			// culture reads 1.5 as one and a half on any device locale.
			for (int i = 0; i < tData.m_afParam.Length; i++)
			{
				tData.m_afParam[i] = float.Parse(split[nIndex++], CultureInfo.InvariantCulture);
			}
			// A repeated UID makes Add throw.
			m_PlayerHitParamTBL.Add(tData.m_UID, tData);
		}

		Debug.LogWarning("-Player m_PlayerHitParamTBL Data " + m_PlayerHitParamTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(UInt32 paramID, out BPlayerHitParam pData)
	{
		// On a miss this returns false and leaves pData at its type's default.
		return m_PlayerHitParamTBL.TryGetValue(paramID, out pData);
	}
}
