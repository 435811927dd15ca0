/*
 * Parses commentary choices from a text asset into BCommentatorData objects keyed by type id, for
 * lookup through FindFromTBL. Each row fills only as many list slots as it has fields after the
 * first two.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Commentary choices keyed by TypeID. One row per line: type id, priority, then up to ten
/// commentator list ids; missing ones stay zero.
/// </summary>
public class BCommentatorTBL : ClassObject
{
	Dictionary<ushort, BCommentatorData> m_CommentatorTBL;

	public BCommentatorTBL() { m_CommentatorTBL = new Dictionary<ushort, BCommentatorData>(); }
	~BCommentatorTBL() { m_CommentatorTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_COMMENTATOR_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCommentatorTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BCommentatorData tData = new BCommentatorData();
			int nIndex = 0;
			tData.TypeID = ushort.Parse(split[nIndex++]);
			// Priority must fit a byte. A value over 255 throws and stops the load.
			tData.Priority = byte.Parse(split[nIndex++]);
			// The loop stops at whichever comes first, the array's end or the row's end. The row
			// 5,2,100,101 gives type 5, priority 2, and list slots 0 and 1 set to 100 and 101.
			// Fields beyond the array's length are ignored.
			for (int i = 0; i < tData.CommentatorList.Length && nIndex < split.Length; i++)
			{
				tData.CommentatorList[i] = uint.Parse(split[nIndex++]);
			}
			// A repeated type id makes Add throw.
			m_CommentatorTBL.Add(tData.TypeID, tData);
		}

		Debug.LogWarning("-Commentator m_CommentatorTBL Data " + m_CommentatorTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(ushort TypeID, out BCommentatorData pData)
	{
		if (m_CommentatorTBL.TryGetValue(TypeID, out pData))
			return true;

		return false;
	}
}
