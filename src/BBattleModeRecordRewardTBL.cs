using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle-mode weekly win-record rewards in file order. One row per line: id, title string id, subtitle string id, then six record count, item id and item count triples.
/// </summary>
public class BBattleModeRecordRewardTBL : ClassObject
{
	List<RecordRewardData> m_TableData;

	public BBattleModeRecordRewardTBL() { m_TableData = new List<RecordRewardData>(); }
	~BBattleModeRecordRewardTBL() { m_TableData = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_BATTLEMODE_RECORDREWARD_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BBattleModeRecordRewardTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			RecordRewardData tData = new RecordRewardData();
			int nIndex = 0;
			tData.m_ID = int.Parse(split[nIndex++]);
			tData.m_TitleID = int.Parse(split[nIndex++]);
			tData.m_SubTitleID = int.Parse(split[nIndex++]);
			for (int i = 0; i < tData.m_RecordCount.Length; i++)
			{
				tData.m_RecordCount[i] = int.Parse(split[nIndex++]);
				tData.m_ItemID[i] = int.Parse(split[nIndex++]);
				tData.m_ItemCount[i] = int.Parse(split[nIndex++]);
			}
			m_TableData.Add(tData);
		}

		Debug.LogWarning("-BattleMode m_TableData Data " + m_TableData.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	static BBattleModeRecordRewardTBL GetTable()
	{
		return GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_RECORDREWARD_TBL) as BBattleModeRecordRewardTBL;
	}

	/// <summary>
	/// The rows in file order; the live list, not a copy.
	/// </summary>
	public static List<RecordRewardData> GetTableData()
	{
		return GetTable().m_TableData;
	}

	/// <summary>
	/// The row with this id, or null.
	/// </summary>
	public static RecordRewardData GetData(int id)
	{
		return GetTable().m_TableData.Find(data => data.m_ID == id);
	}
}
