/*
 * Loads a comma-separated attendance-return reward table into a fixed 2-by-7 grid of entries, each
 * holding an item id and a count. The first column of each line chooses the grid row. GetData
 * returns the whole grid from the table registered with the level manager.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;

public class BattendanceReturnInfo
{
	public int Num;
	public int ItemUID;
}

public class BattendancedReturnNewTBL : ClassObject
{	
	public BattendanceReturnInfo[,] m_TBL = new BattendanceReturnInfo[2, 7];

	public override int GetClassType()
	{	return 0;
	}

	public bool Initialize(string tblName)
	{	
		return LoadData(tblName);
	}

	private bool LoadData(string tblName)
	{
		TextAsset aTextAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		
		if( aTextAsset == null )
		{	Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);		
			return false;
		}
		
		MemoryStream aMemoryStream = new MemoryStream(aTextAsset.bytes);
		StreamReader aReader = new StreamReader(aMemoryStream, Encoding.UTF8);
		String line = null;

		while(!aReader.EndOfStream)
		{
			line = aReader.ReadLine();

			string[] aTemp = line.Split(new Char[] {','});

			int nCnt = 0;

			// The UID must be 1 or 2, since it becomes row UID-1; UID 2 fills row 1, while any
			// other value makes the grid write throw.
			int UID = int.Parse(aTemp[nCnt++]);

			for(int i=0; i<7; i++){
				BattendanceReturnInfo p = new BattendanceReturnInfo();
				// Columns alternate item id then count, seven times, so each line needs 15 fields.
				p.ItemUID = int.Parse(aTemp[nCnt++]);
				p.Num = int.Parse(aTemp[nCnt++]);
				m_TBL[UID-1,i] = p;
			}
		}

		Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

		aReader.Close();
		aMemoryStream.Close();

		return true;
	}
	
	public static BattendanceReturnInfo[,] GetData()
	{
		BattendancedReturnNewTBL pTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ATTENDANCE_RETURN_TBL) as BattendancedReturnNewTBL;
		// A grid row with no matching line in the file stays filled with nulls.
		return pTBL.m_TBL;
	}
}
