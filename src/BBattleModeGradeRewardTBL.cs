using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Battle-mode daily grade rewards in file order. One row per line: grade, percent, then three item id and count pairs.
/// </summary>
public class BBattleModeGradeRewardTBL : ClassObject
{
	List<GradeRewardData> m_TableData;

	public BBattleModeGradeRewardTBL() { m_TableData = new List<GradeRewardData>(); }
	~BBattleModeGradeRewardTBL() { m_TableData = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_BATTLEMODE_GRADEREWARD_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BBattleModeGradeRewardTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			GradeRewardData tData = new GradeRewardData();
			int nIndex = 0;
			tData.m_Grade = int.Parse(split[nIndex++]);
			tData.m_Percent = int.Parse(split[nIndex++]);
			for (int i = 0; i < tData.m_ItemID.Length; i++)
			{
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

	static BBattleModeGradeRewardTBL GetTable()
	{
		return GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTLEMODE_GRADEREWARD_TBL) as BBattleModeGradeRewardTBL;
	}

	/// <summary>
	/// The rows in file order; the live list, not a copy.
	/// </summary>
	public static List<GradeRewardData> GetTableData()
	{
		return GetTable().m_TableData;
	}

	/// <summary>
	/// The row at a position in the file.
	/// </summary>
	public static GradeRewardData GetData(int index)
	{
		return GetTable().m_TableData[index];
	}
}
