using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player bodies keyed by m_UID. One row per line: UID, body type, motion file, hit form, second
/// hit form, throw form, defence form, name texture, one attack equip id per ITEM_EQUIP slot, one
/// defence equip id per slot, then the shirts, pants and cap styles.
/// </summary>
public class BPlayerPartsTBL : ClassObject
{
	Dictionary<uint, BPlayerParts> m_PlayerPartsTBL;

	public BPlayerPartsTBL() { m_PlayerPartsTBL = new Dictionary<uint, BPlayerParts>(); }
	~BPlayerPartsTBL() { m_PlayerPartsTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_PLAYER_PARTS_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BPlayerPartsTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BPlayerParts tData = new BPlayerParts();
			int nIndex = 0;
			tData.m_UID = UInt32.Parse(split[nIndex++]);
			tData.m_BodyType = UInt32.Parse(split[nIndex++]);
			tData.m_MotionFileNmae = split[nIndex++];
			tData.m_FormHit = int.Parse(split[nIndex++]);
			tData.m_FormHit2 = int.Parse(split[nIndex++]);
			tData.m_FormThrow = int.Parse(split[nIndex++]);
			tData.m_FormDefence = int.Parse(split[nIndex++]);
			tData.m_PartsNameTexture = split[nIndex++];
			for (int i = 0; i < tData.m_AtkEquip.Length; i++)
			{
				tData.m_AtkEquip[i] = int.Parse(split[nIndex++]);
			}
			for (int i = 0; i < tData.m_defEquip.Length; i++)
			{
				tData.m_defEquip[i] = int.Parse(split[nIndex++]);
			}
			tData.m_bShirtsStyle = Byte.Parse(split[nIndex++]);
			tData.m_bPantsStyle = Byte.Parse(split[nIndex++]);
			tData.m_bCapStyle = Byte.Parse(split[nIndex++]);
			m_PlayerPartsTBL.Add(tData.m_UID, tData);
		}

		Debug.LogWarning("-Player m_PlayerPartsTBL Data " + m_PlayerPartsTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(UInt32 partsID, out BPlayerParts pData)
	{
		return m_PlayerPartsTBL.TryGetValue(partsID, out pData);
	}
}
