/*
 * Reads a text asset line by line and keeps the first comma-separated field of each line in a
 * list. The class has no lookup method and does not expose the list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The developers' account ids (VIDs), one per line in the first column.
/// </summary>
public class BDevVidTBL : ClassObject
{
	List<string> m_DevVidList;

	public BDevVidTBL() { m_DevVidList = new List<string>(); }
	~BDevVidTBL() { m_DevVidList = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_DEV_VID_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BDevVidTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			// Any columns after the first are dropped. Repeated ids are kept, so the list can hold
			// duplicates.
			m_DevVidList.Add(sr.ReadLine().Split(',')[0]);
		}

		Debug.LogWarning("-Dev m_DevVidList Data " + m_DevVidList.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}
}
