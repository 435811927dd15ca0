/*
 * Loads a comma-separated season result table into a list of rows, each with an ID, a league
 * level, a point threshold and five reward item type/ID/count triples. Rows keep file order, and
 * the point lookups scan in that order, so they expect rows sorted by ascending m_LeaguePoint. The
 * static getters fetch the loaded instance from the level manager's table registry and pass the
 * call to private lookups. Initialize must run first, because every lookup reads the list it
 * fills.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

public class BLeagueSeasonResult
{
    /// <summary>
    /// Number of reward slots per row. The loader reads this many triples, and _GetDataHighByPoint
    /// multiplies the level by it to pick its starting row.
    /// </summary>
    public const int REWARD_MAX_COUT = 5;

    public uint m_UID;
    public byte m_LeagueLevel;
    public int m_LeaguePoint;
    public int[] RewardItemType = new int[REWARD_MAX_COUT];
    public int[] RewardItemID = new int[REWARD_MAX_COUT];
    public int[] RewardItemCount = new int[REWARD_MAX_COUT];
}

public class BLeagueSeasonResultTBL : ClassObject
{
    List<BLeagueSeasonResult> m_BLeagueSeasonResult = new List<BLeagueSeasonResult>();

    public BLeagueSeasonResultTBL() { }
    public override int GetClassType() { return 33; }

    /// <summary>
    /// Each line needs at least 18 columns (3 fixed plus 5 triples). A shorter line or a
    /// non-numeric one, including an empty line, throws from Parse or the indexer before the reader
    /// is closed. Extra columns are ignored.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == textAsset)
        {
            Debug.LogError(" BLeagueSeasonResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (!reader.EndOfStream)
        {
            line = reader.ReadLine();
            string[] split_data = line.Split((char)',');
            var buffer = new BLeagueSeasonResult();

            int col_num = 0;

            buffer.m_UID = uint.Parse(split_data[col_num++]);
            buffer.m_LeagueLevel = byte.Parse(split_data[col_num++]);
            buffer.m_LeaguePoint = int.Parse(split_data[col_num++]);

            for (int i = 0; i < BLeagueSeasonResult.REWARD_MAX_COUT; i++)
            {
                buffer.RewardItemType[i] = int.Parse(split_data[col_num++]);
                buffer.RewardItemID[i] = int.Parse(split_data[col_num++]);
                buffer.RewardItemCount[i] = int.Parse(split_data[col_num++]);
            }

            m_BLeagueSeasonResult.Add(buffer);
        }

        Debug.LogWarning("-BLeagueSeasonResultTBL Data " + m_BLeagueSeasonResult.Count + " Loaded!!");

        reader.Close();
        stream.Close();

        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private BLeagueSeasonResult _GetDataByPoint(int point)
    {
        // The scan starts from the first row, so a point below every threshold still returns row
        // 0, and an empty table throws here. Example: with thresholds 0, 100, 200 and a point of
        // 150, row 1 is kept, because row 2's 200 exceeds 150 and stops the scan.
        BLeagueSeasonResult data = m_BLeagueSeasonResult[0];

        for (int i = 0; i < m_BLeagueSeasonResult.Count; i++)
        {
            if (m_BLeagueSeasonResult[i].m_LeaguePoint > point)
            {
                break;
            }
            data = m_BLeagueSeasonResult[i];
        }

        return data;
    }

    private BLeagueSeasonResult _GetDataHighByPoint(int point, int level)
    {
        BLeagueSeasonResult data = null;

        // Scanning starts at row level*5; for example, level 2 starts at index 10. If that index
        // is past the end, the loop never runs and null is returned.
        for (int i = level*BLeagueSeasonResult.REWARD_MAX_COUT; i < m_BLeagueSeasonResult.Count; i++)
        {
            // The level test runs before the point test, so the first row whose point exceeds the
            // target is still kept if its level matches. Null is returned when no scanned row has
            // that level.
            if (level == m_BLeagueSeasonResult[i].m_LeagueLevel)
            {
                data = m_BLeagueSeasonResult[i];
            }

            if (m_BLeagueSeasonResult[i].m_LeaguePoint > point)
            {
                break;
            }
        }

        return data;
    }

    private BLeagueSeasonResult _GetDataByID(int ID)
    {
        for (int i = 0; i < m_BLeagueSeasonResult.Count; i++)
        {
            // m_UID is uint and ID is int, so both widen to long, and a negative ID never matches.
            // The first matching row wins.
            if (m_BLeagueSeasonResult[i].m_UID == ID)
            {
                return m_BLeagueSeasonResult[i];
            }
        }

        return null;
    }

    public static BLeagueSeasonResult GetDataByPoint(int point)
    {
        // If the registry entry is not this type, the as-cast yields null and the call that
        // follows throws.
        BLeagueSeasonResultTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(
            TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL) as BLeagueSeasonResultTBL;

        return pNE._GetDataByPoint(point);
    }

    public static BLeagueSeasonResult GetDataHighByPoint(int point, int level)
    {
        BLeagueSeasonResultTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(
            TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL) as BLeagueSeasonResultTBL;

        return pNE._GetDataHighByPoint(point, level);
    }

    public static BLeagueSeasonResult GetDataByID(int ID)
    {
        BLeagueSeasonResultTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(
            TBL_NAME.eTN_LEAGUE_SEASON_RESULT_TBL) as BLeagueSeasonResultTBL;

        return pNE._GetDataByID(ID);
    }
}
