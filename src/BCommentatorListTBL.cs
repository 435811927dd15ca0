/*
 * Parses commentary rows from a text asset and groups them by group UID. Within each group, rows
 * keep the order they have in the file. The first row of a group creates that group's list, and
 * later rows are appended to it. FindFromTBL hands out the whole list for a group.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Commentary files grouped by GroupUID. One row per line: group UID, file name, function, parameter.
/// </summary>
public class BCommentatorListTBL : ClassObject
{
	Dictionary<uint, List<BCommentatorListData>> m_CommentatorListTBL;

	public BCommentatorListTBL() { m_CommentatorListTBL = new Dictionary<uint, List<BCommentatorListData>>(); }
	~BCommentatorListTBL() { m_CommentatorListTBL = null; }
	public override int GetClassType() { return (int)TBL_NAME.eTN_COMMENTATOR_LIST_TBL; }

	bool LoadData(string tblName)
	{
		TextAsset tFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if (tFile == null)
		{
			Debug.LogError(" BCommentatorListTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream msStream = new MemoryStream(tFile.bytes);
		StreamReader sr = new StreamReader(msStream, System.Text.Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string[] split = sr.ReadLine().Split(',');
			BCommentatorListData tData = new BCommentatorListData();
			int nIndex = 0;
			tData.GroupUID = uint.Parse(split[nIndex++]);
			tData.FileName = split[nIndex++];
			// Func must fit a ushort. A value over 65535 throws and stops the load.
			tData.Func = ushort.Parse(split[nIndex++]);
			tData.Param = uint.Parse(split[nIndex++]);

			List<BCommentatorListData> group;
			// Group ids need not be contiguous in the file. Scattered rows still join the same
			// list.
			if (!m_CommentatorListTBL.TryGetValue(tData.GroupUID, out group))
			{
				group = new List<BCommentatorListData>();
				m_CommentatorListTBL.Add(tData.GroupUID, group);
			}
			group.Add(tData);
		}

		// The count logged is the number of groups, not the number of rows.
		Debug.LogWarning("-Commentator m_CommentatorListTBL Data " + m_CommentatorListTBL.Count + " Loaded!!");

		sr.Close();
		msStream.Close();
		return true;
	}

	public bool Initialize(string tblName)
	{
		return LoadData(tblName);
	}

	public bool FindFromTBL(uint GroupUID, out List<BCommentatorListData> pData)
	{
		// The stored list is returned, not a copy, so a caller that edits it changes the table.
		if (m_CommentatorListTBL.TryGetValue(GroupUID, out pData))
			return true;

		return false;
	}
}
