/*
 * Loads a comma-separated round reward table in which each line gives a derby level, a record
 * value and three item/count pairs. Rows are kept in file order. GetDataList hands out the live
 * list. GetReward2Record collects display strings for every row that matches the current league
 * level and an exact record.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

public class HomeRunDerbyRoundReward
{
    public int DerbyLevel;
    public int RecordDetail;

    public int[] ItemUID = new int[3];
    public int[] ItemCount = new int[3];
}

public class HomerunDerbyRoundRewardTBL : ClassObject
{
    List<HomeRunDerbyRoundReward> m_DataList = new List<HomeRunDerbyRoundReward>();


    public HomerunDerbyRoundRewardTBL() { }
    public override int GetClassType() { return 1001; }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Each line needs at least 8 columns: level, record, then three item/count pairs.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == textAsset)
        {
            Debug.LogError(" CareerMissionTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] split_data = line.Split((char)',');
            int col_num = 0;


            var buffer = new HomeRunDerbyRoundReward();

            buffer.DerbyLevel = int.Parse(split_data[col_num++]);
            // The value passes through a byte cast before it is stored in the int field, so it
            // ends up between 0 and 255; in the default unchecked context, 260 becomes 4.
            buffer.RecordDetail = (byte)int.Parse(split_data[col_num++]);

            for (int i = 0; i < 3; i++)
            {
                buffer.ItemUID[i] = int.Parse(split_data[col_num++]);
                buffer.ItemCount[i] = int.Parse(split_data[col_num++]);
            }

            m_DataList.Add(buffer);
        }

        reader.Close();
        stream.Close();

        return true;
    }



	public static List<HomeRunDerbyRoundReward> GetDataList()
	{
		HomerunDerbyRoundRewardTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HR_ROUND_REWARD_TBL) as HomerunDerbyRoundRewardTBL;

		// Returns the table's own list, not a copy.
		return pNE.m_DataList;
	}



    public static List<string> GetReward2Record(int myRecord)
    {
        HomerunDerbyRoundRewardTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HR_ROUND_REWARD_TBL) as HomerunDerbyRoundRewardTBL;
        LEAGUE_LEVEL level = Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueLevel();

        List<string> rewardItems = new List<string>();

        for (int i = 0; i < pNE.m_DataList.Count; i++)
        {
            // Both level and record must match exactly. Every matching row contributes, and each
            // adds up to three "name xN" strings.
            if (level == (LEAGUE_LEVEL)pNE.m_DataList[i].DerbyLevel && myRecord == pNE.m_DataList[i].RecordDetail )
            {
                for (int j = 0; j < 3 ; j++ )
                {
                    ItemInfo info = BItemTBL.GetItem((uint)pNE.m_DataList[i].ItemUID[j]);
                    // A slot whose item ID has no entry in the item table is skipped.
                    if (null != info)
                    {
                        string itemName = BCommonStringTBL.GetStringG(info.ItemNameIndex);
                        itemName = itemName + " x" + pNE.m_DataList[i].ItemCount[j];

                        rewardItems.Add(itemName);
                    }
                }
            }
        }

        return rewardItems;
    }
}
