/*
 * Loads a comma-separated season point table from an asset bundle into a list of
 * BLeagueSeasonPoint rows, then answers lookups by league level and match type. Initialize fills
 * the list through LoadData. The static GetData methods fetch the registered instance from the
 * table manager and scan its list linearly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BLeagueSeasonPointTBL : ClassObject
{
    /// <summary>
    /// Holds rows in file order; lookups scan this list rather than indexing it.
    /// </summary>
    private List<BLeagueSeasonPoint>		m_List = new List<BLeagueSeasonPoint>();

    public BLeagueSeasonPointTBL()
    {
    }
    public override int	GetClassType()
    {
        return 0;
    }
    /// <summary>
    /// Returns false only when the asset is missing; a malformed line makes int.Parse or the column
    /// index throw instead.
    /// </summary>
    private bool LoadData(string tblName)
    {
        TextAsset ta = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (ta == null)
        {
            Debug.LogError(" BLeagueSeasonResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream stream = new MemoryStream(ta.bytes);
        StreamReader reader = new StreamReader(stream, System.Text.Encoding.UTF8);
        string line = null;

        while (reader.EndOfStream == false)
        {
            line = reader.ReadLine();
            // The separator ","[0] is the char ',', so no field can contain a comma.
            string[] row = line.Split(","[0]);
                
            BLeagueSeasonPoint pData = new BLeagueSeasonPoint();

            // n walks the twelve columns in a fixed order, so inserting a column shifts every
            // later field; extra trailing columns are ignored.
            int n = 0;
            // 0
            pData.elevel = (LEAGUE_LEVEL)int.Parse(row[n++]);
            // 1
            pData.eType = (LEAGUE_MATCH_TYPE)int.Parse(row[n++]);
            // 2
            pData.DefaultPoint = int.Parse(row[n++]);
            pData.LevelPoint = int.Parse(row[n++]);
            // 4
            pData.winPoint = int.Parse(row[n++]);

            // 5
            pData.Reward = int.Parse(row[n++]);
            pData.WinReward = int.Parse(row[n++]);
            pData.LevelReward = int.Parse(row[n++]);
            pData.HandPlayReward = int.Parse(row[n++]);
            //9
            pData.MatchMvpReward = int.Parse(row[n++]);
            pData.MonthMvpReward = int.Parse(row[n++]);
            pData.TypeRewardPercent = int.Parse(row[n++]);

            m_List.Add(pData);
        }

        reader.Close();
        stream.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Returns the first row matching both keys, or null if none matches.
    /// </summary>
    private BLeagueSeasonPoint _GetData(LEAGUE_LEVEL level, LEAGUE_MATCH_TYPE etype)
    {
        for (int i = 0; i < m_List.Count; i++)
        {
            if (m_List[i].elevel == level && m_List[i].eType == etype)
            {
                return m_List[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Builds a new list on each call, empty when the level has no rows.
    /// </summary>
    private List<BLeagueSeasonPoint> _GetData(LEAGUE_LEVEL level)
    {
        List<BLeagueSeasonPoint> pData = new List<BLeagueSeasonPoint>();

        for (int i = 0; i < m_List.Count; i++)
        {
            if (m_List[i].elevel == level)
            {
                pData.Add(m_List[i]);
            }
        }

        return pData;
    }

    /// <summary>
    /// Both static lookups go through the instance the table manager holds under
    /// eTN_LEAGUE_SEASON_POINT_TBL.
    /// </summary>
    static public BLeagueSeasonPoint GetData(LEAGUE_LEVEL level, LEAGUE_MATCH_TYPE etype)
    {
        BLeagueSeasonPointTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_LEAGUE_SEASON_POINT_TBL) as BLeagueSeasonPointTBL;

        return pTbl._GetData(level, etype);
    }

    static public List<BLeagueSeasonPoint> GetData(LEAGUE_LEVEL level)
    {
        BLeagueSeasonPointTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_SEASON_POINT_TBL) as BLeagueSeasonPointTBL;

        return pTbl._GetData(level);
    }
}
