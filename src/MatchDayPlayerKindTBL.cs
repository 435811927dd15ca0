/*
 * Loads a comma-separated table of AI lineups, each tied to a team ID and an inclusive rate band,
 * and picks one at random for a given team and rate. Each line carries six scalar columns followed
 * by 40 player IDs that fill six fixed-size arrays in a set order. GetMatchDayTeam fetches the
 * loaded instance from the level manager's table registry and passes the call to _GetMatchDayTeam,
 * which filters the rows and then draws one.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

public class MatchDay_PlayerKindInfo
{
    public int UID;
    public int TeamID;
    public string Name;
    public int MinRate;
    public int MaxRate;
    public int AiTeamRate;
    /// <summary>
    /// These array sizes set how many columns LoadData reads for each group: 9, 5, 5 and 6, then 9
    /// and 6 for the two NDH arrays.
    /// </summary>
    public uint[] m_StartingBatterLineUp = new uint[9];
    public uint[] m_StartingPitcher = new uint[5];
    public uint[] m_SubBatter = new uint[5];
    public uint[] m_SubPitcher = new uint[6];

    public uint[] m_NDHStartingBatterLineUp = new uint[9];
    public uint[] m_NDHSubBatter = new uint[6];

}

public class MatchDay_PlayerKindTBL : ClassObject
{
    List<MatchDay_PlayerKindInfo> m_TBL = new List<MatchDay_PlayerKindInfo>();

    public MatchDay_PlayerKindTBL() { }
    public override int GetClassType() { return 0; }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Each line needs at least 46 columns. Name is read as a raw column, so it cannot contain a
    /// comma.
    /// </summary>
    bool LoadData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == textAsset)
        {
            Debug.LogError(" MatchDay_PlayerKindTBL LoadData Resource Error!! : " + tblName);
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
            MatchDay_PlayerKindInfo field = new MatchDay_PlayerKindInfo();

            field.UID = int.Parse(split_data[col_num++]);
            field.TeamID = int.Parse(split_data[col_num++]);
            field.Name = split_data[col_num++];
            field.MinRate = int.Parse(split_data[col_num++]);
            field.MaxRate = int.Parse(split_data[col_num++]);
            field.AiTeamRate = int.Parse(split_data[col_num++]);

            // The loops must run in column order: starting batters, starting pitchers, sub
            // batters, sub pitchers, NDH starters, then NDH subs.
            for (int i = 0; i < 9; i++)
            {
                field.m_StartingBatterLineUp[i] = uint.Parse(split_data[col_num++]);
            }

            for (int j = 0; j < 5; j++)
            {
                field.m_StartingPitcher[j] = uint.Parse(split_data[col_num++]);
            }

            for (int i = 0; i < 5; i++)
            {
                field.m_SubBatter[i] = uint.Parse(split_data[col_num++]);
            }

            for (int j = 0; j < 6; j++)
            {
                field.m_SubPitcher[j] = uint.Parse(split_data[col_num++]);
            }

            for (int m = 0; m < 9; m++)
            {
                field.m_NDHStartingBatterLineUp[m] = uint.Parse(split_data[col_num++]);
            }

            for (int n = 0; n < 6; n++)
            {
                field.m_NDHSubBatter[n] = uint.Parse(split_data[col_num++]);
            }

            m_TBL.Add(field);
        }

        reader.Close();
        stream.Close();
        
        return true;
    }

    private MatchDay_PlayerKindInfo _GetMatchDayTeam(int UID, int rate)
    {
        List<MatchDay_PlayerKindInfo> dataList = new List<MatchDay_PlayerKindInfo>();
        for (int i = 0; i < m_TBL.Count; i++)
        {
            // UID is compared with TeamID, and both rate bounds are inclusive. Example: a rate of
            // 50 matches bands 40-60 and 50-100 but not 0-49.
            if (m_TBL[i].TeamID == UID && m_TBL[i].MinRate <= rate && m_TBL[i].MaxRate >= rate)
            {
                dataList.Add(m_TBL[i]);
            }
        }

        // With no candidate, the team and rate are logged and null is returned, so callers must
        // handle null.
        if (dataList.Count == 0)
        {
            Debug.LogError(string.Format("UID Error:{0} rate : {1}", UID.ToString(), rate.ToString()));
            return null;
        }

        // Passes 0 and Count - 1 as the bounds; with a single candidate, both bounds are 0.
        int random = NGUITools.RandomRange(0, dataList.Count - 1);

        return dataList[random];
    }

    public static MatchDay_PlayerKindInfo GetMatchDayTeam(int UID, int rate)
    {
        MatchDay_PlayerKindTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(
           TBL_NAME.eTN_MATCHDAY_PLAYERKIND_TBL) as MatchDay_PlayerKindTBL;

        return pNE._GetMatchDayTeam(UID, rate);
    }
}
