/*
 * Loads golden-ball rows from a CSV asset into a dictionary sorted by index, and returns them by
 * index through tryGetValue, which gives null for unknown keys. Each line holds index, use day,
 * two skipped columns, three counts and then ten item slots of ID, count, percent and a one-more
 * flag. DisplayBallCount is the number of slots with a non-zero item ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class BGoldenBallTBL : ClassObject
{
	public SortedDictionary<uint, GoldenBallInfo> m_TBL;
	public BGoldenBallTBL()
	{
		m_TBL = new SortedDictionary<uint, GoldenBallInfo>();
	}
	~BGoldenBallTBL()
	{
		
	}
	public override int GetClassType() { return (int)TBL_NAME.eTN_GOLDENBALL_TBL; }
	
	public Boolean Initialize(string tblName)
	{
		return LoadData(tblName);
	}
	
	Boolean LoadData(string tblName)
	{
		TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( csvFile == null )
		{
			Debug.LogError( "BGoldenBallTBL LoadData Resource Error : " + tblName );
			return false;
		}
		
		MemoryStream stream = new MemoryStream(csvFile.bytes);
		StreamReader reader = new StreamReader(stream, Encoding.UTF8);
		
		string strLine = null;
		while (!reader.EndOfStream)
		{
			strLine = reader.ReadLine();
			string[] sizeTable = strLine.Split(',');
			
			
			int localPos = 0;
			GoldenBallInfo Goldenballinfo = new GoldenBallInfo();
			
			
			Goldenballinfo.UIndex = uint.Parse(sizeTable[localPos++]);
			Goldenballinfo.UseDay = uint.Parse(sizeTable[localPos++]);
			// Two columns are skipped, so a line needs 7 + 10 * 4 = 47 columns.
			localPos++;
			localPos++;
			Goldenballinfo.UseGoldenBallCount = uint.Parse(sizeTable[localPos++]);
			Goldenballinfo.UserGoldenBallCount4ListUP = uint.Parse(sizeTable[localPos++]);
			Goldenballinfo.JackPot = uint.Parse(sizeTable[localPos++]);
			
			uint DataUpCount = 0;
			for(int i= 0; i < 10; i++)
			{
				if(Goldenballinfo.ItemInfoList == null)
				{
					Goldenballinfo.ItemInfoList = new List<GoldenBallItemInfo>();
					
				}
				
				GoldenBallItemInfo itemInfo = new GoldenBallItemInfo();
				
				itemInfo.ItemID = uint.Parse(sizeTable[localPos++]);
				itemInfo.ItemCount = uint.Parse(sizeTable[localPos++]);
				itemInfo.ItemPercent = uint.Parse(sizeTable[localPos++]);
				
				// Only the value 1 gives true.
				itemInfo.OneMore = (int.Parse (sizeTable[localPos++]) == 1) ? true : false;
				
				
				// Example: item IDs 5, 0, 7 and seven zeros give DisplayBallCount 2; empty slots
				// are still added, so ItemInfoList always holds ten entries.
				if(itemInfo.ItemID > 0)
				{
					DataUpCount++;
					
				}
				
				
				Goldenballinfo.ItemInfoList.Add(itemInfo);
			}
			
			Goldenballinfo.DisplayBallCount = DataUpCount;
			
			// Add throws on a repeated index, which ends the load with an exception.
			m_TBL.Add(Goldenballinfo.UIndex, Goldenballinfo);
			
			
		}
		
		Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");
		reader.Close(); stream.Close();
		return true;
	}
	
	public GoldenBallInfo tryGetValue (uint Key)
	{
		GoldenBallInfo value = null;
		m_TBL.TryGetValue(Key, out value);
		
		return value;
	}
}
