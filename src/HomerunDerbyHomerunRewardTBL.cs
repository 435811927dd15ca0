/*
 * Loads a comma-separated homerun derby reward table in which each line gives a league level and
 * five homerun-count/item/count tiers. Rows go both into a list in file order and into a
 * dictionary keyed by level, and both hold the same objects. GetData scans the list for the
 * current league level. GetReWard2Count looks the level up in the dictionary and turns every tier
 * the player's homerun count reaches into a display string.
 */
using System.Collections.Generic;
using System.IO;
using System;  
using UnityEngine;

public class HomerunDerbyHomerunReward
{
    public int level;
    public int[] homeruncount = new int[5];
    public int[] ItemUID = new int[5];
    public int[] ItemCount = new int[5];
}

public class HomerunDerbyHomerunRewardTBL : ClassObject
{
    List<HomerunDerbyHomerunReward> m_DataList = new List<HomerunDerbyHomerunReward>();
    /// <summary>
    /// Keyed by level. Add throws ArgumentException on a duplicate level, so each level may appear
    /// on only one line.
    /// </summary>
    Dictionary<LEAGUE_LEVEL, HomerunDerbyHomerunReward> m_Data = new Dictionary<LEAGUE_LEVEL, HomerunDerbyHomerunReward>();


    public HomerunDerbyHomerunRewardTBL() { }
    public override int GetClassType() { return 1002; }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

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

            var buffer = new HomerunDerbyHomerunReward();
            // Each line needs at least 16 columns: the level, then five threshold/item/count
            // triples.
            buffer.level = int.Parse(split_data[col_num++]);

            for (int i = 0; i < 5; i++)
            {
                buffer.homeruncount[i] = int.Parse(split_data[col_num++]);
                buffer.ItemUID[i] = int.Parse(split_data[col_num++]);
                buffer.ItemCount[i] = int.Parse(split_data[col_num++]);
            }

            m_DataList.Add(buffer);
            m_Data.Add((LEAGUE_LEVEL)buffer.level, buffer);
        }

        reader.Close();
        stream.Close();

        return true;
    }

    public static HomerunDerbyHomerunReward GetData()
    {
        HomerunDerbyHomerunRewardTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HR_HOMERUN_REWARD_TBL) as HomerunDerbyHomerunRewardTBL;

        for (int i = 0; i < pNE.m_DataList.Count; i++)
        {
            // Returns the first row whose level equals the current league level, or null if none
            // does.
            if ((int)LeagueManager.LeagueInfo.GetLeagueLevel() == pNE.m_DataList[i].level)
            {
                return pNE.m_DataList[i];
            }
        }

        return null;
    }

    public static List<string> GetReWard2Count(int myRecordCount )
    {
        LEAGUE_LEVEL level = Singlton<LeagueManager>.I.m_LeagueInfo.GetLeagueLevel();

        HomerunDerbyHomerunRewardTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HR_HOMERUN_REWARD_TBL) as HomerunDerbyHomerunRewardTBL;

        HomerunDerbyHomerunReward data;

        List<string> rewardItems = new List<string>();

        // If the level has no row, the list comes back empty.
        if (pNE.m_Data.TryGetValue(level, out data))
        {
            for (int i = 0; i < 5; i++)
            {
                // Each tier is tested on its own, so every reached tier adds a string. Example:
                // with thresholds 5, 10, 15, 20, 25 and a count of 12, tiers 0 and 1 are added.
                if (data.homeruncount[i] <= myRecordCount)
                {
                    ItemInfo info = BItemTBL.GetItem((uint)data.ItemUID[i]);
                    // A tier whose item ID has no entry in the item table is skipped without a
                    // message.
                    if (null != info)
                    {
                        string itemName = BCommonStringTBL.GetStringG(info.ItemNameIndex);
                        // Strings take the form "name xN", with N taken from the matching
                        // ItemCount slot.
                        itemName = itemName + " x" + data.ItemCount[i];

                        rewardItems.Add(itemName);
                    }
                }
            }
        }

        return rewardItems;
    }
}
