/*
 * Reads a comma-separated text asset through AssetBundleManager and turns each line into an
 * AchievementRewardInfo stored under its id. The static accessors do not use the instance they are
 * called on. They fetch the table registered with the level manager's table manager, so Initialize
 * must have run on that registered instance before GetData or GetTableCount is called.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// League achievement rewards keyed by rank id, from 1. One row per line: id, name string id, point
/// limit, item UID, item count.
/// </summary>
public class BAchievement_RewardTBL : ClassObject
{
	Dictionary<uint, AchievementRewardInfo> m_TBL;

	public BAchievement_RewardTBL() { m_TBL = new Dictionary<uint, AchievementRewardInfo>(); }
	~BAchievement_RewardTBL() { m_TBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_REWARD_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BAchievement_RewardTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			// A blank line or a row with fewer than five fields throws here, and the rest of the
			// file is not loaded.
			string[] split = sr.ReadLine().Split(',');
			AchievementRewardInfo tData = new AchievementRewardInfo();
			int nIndex = 0;
			tData._uID = uint.Parse(split[nIndex++]);
			tData._NameStringID = uint.Parse(split[nIndex++]);
			tData._limit = int.Parse(split[nIndex++]);
			tData._itemID = uint.Parse(split[nIndex++]);
			tData._itemValue = int.Parse(split[nIndex++]);
			// Dictionary.Add throws on a repeated id, so each id may appear only once in the file.
			m_TBL.Add(tData._uID, tData);
		}

		Debug.LogWarning("-League m_AchievementRewardTBL Data " + m_TBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	static BAchievement_RewardTBL GetTable()
	{
		// The as cast yields null when the registered table is not this type, and the callers
		// below then throw on the lookup.
		return GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_REWARD_TBL) as BAchievement_RewardTBL;
	}

	/// <summary>
	/// Null when the id is not in the table.
	/// </summary>
	public static AchievementRewardInfo GetData(uint id)
	{
		AchievementRewardInfo info = null;
		GetTable().m_TBL.TryGetValue(id, out info);
		return info;
	}

	public static int GetTableCount()
	{
		// Counts loaded rows. It equals the highest id only when the ids run from 1 with no gaps.
		return GetTable().m_TBL.Count;
	}
}
