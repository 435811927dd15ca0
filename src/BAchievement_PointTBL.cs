/*
 * Reads a comma-separated text table from the asset bundle into an id-keyed dictionary and serves
 * it through static lookups. Initialize runs LoadData, which fills m_TBL row by row. The static
 * GetData and GetTableCount reach the same instance through the level manager's table manager, so
 * the table must be registered under eTN_LEAGUE_ACHIEVEMENT_POINT_TBL and loaded before they are
 * called. A missing asset logs an error and makes Initialize return false, leaving the dictionary
 * empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// League achievement points keyed by the LEAGUE_RECORD_TYPE value. One row per line: id, name
/// string id, sort number, then the points at easy, normal, hard, extreme and beyond.
/// </summary>
public class BAchievement_PointTBL : ClassObject
{
	public Dictionary<uint, AchievementPointInfo> m_TBL;

	public BAchievement_PointTBL() { m_TBL = new Dictionary<uint, AchievementPointInfo>(); }
	~BAchievement_PointTBL() { m_TBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_POINT_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BAchievement_PointTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			// Each line must hold at least eight fields. A blank or short line makes the indexing
			// throw, and a non-numeric field makes Parse throw, which ends the load.
			string[] split = sr.ReadLine().Split(',');
			AchievementPointInfo tData = new AchievementPointInfo();
			int nIndex = 0;
			tData._uID = uint.Parse(split[nIndex++]);
			tData._NameStringID = uint.Parse(split[nIndex++]);
			tData._SortNumber = int.Parse(split[nIndex++]);
			tData._easyPoint = int.Parse(split[nIndex++]);
			tData._normalPoint = int.Parse(split[nIndex++]);
			tData._hardPoint = int.Parse(split[nIndex++]);
			tData._extreamPoint = int.Parse(split[nIndex++]);
			tData._muyextreamPoint = int.Parse(split[nIndex++]);
			// Add throws on a repeated id, so each id may appear on only one line.
			m_TBL.Add(tData._uID, tData);
		}

		Debug.LogWarning("-League m_AchievementPointTBL Data " + m_TBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	static BAchievement_PointTBL GetTable()
	{
		return GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_POINT_TBL) as BAchievement_PointTBL;
	}

	/// <summary>
	/// Null when the id is not in the table.
	/// </summary>
	public static AchievementPointInfo GetData(uint id)
	{
		AchievementPointInfo info = null;
		GetTable().m_TBL.TryGetValue(id, out info);
		return info;
	}

	public static int GetTableCount()
	{
		return GetTable().m_TBL.Count;
	}
}
