/*
 * Loads league team groups, each a group UID followed by 30 team UIDs, into a dictionary keyed by
 * group UID. GetCurrentLeagueLevelGroup reads the current league level from LeagueManager, finds
 * the registered table through the level manager and returns the group for that level. If no group
 * matches, it logs an error and returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

 
//리그 팀 그룹 테이블

public class BTeamGroupTBL : ClassObject
{
    /// <summary>
    /// Keyed by group UID from the first column; a repeated UID makes Add throw.
    /// </summary>
    private Dictionary<int, BTeamGroup> m_TeamGroupTBL;

    public BTeamGroupTBL()
    {
        m_TeamGroupTBL = new Dictionary<int, BTeamGroup>();
    }

    ~BTeamGroupTBL()
    {
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_TEAM_GROUP_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError(' ' + "BTeamGroupTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;
        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(','); //구분자

            BTeamGroup data = new BTeamGroup();

            int index = 0;
            data.m_UID = Convert.ToInt32(temp[index++]);

            // The array size is fixed at 30, so each row needs 31 columns: a row with fewer
            // throws, and any extra columns are ignored.
            data.m_TeamUID = new uint[30];
            
            for (int i = 0; i < 30; i++)
            {
                data.m_TeamUID[i] = Convert.ToUInt32(temp[index++]);
            }

            m_TeamGroupTBL.Add(data.m_UID, data);
        }
        Debug.LogWarning("-m_TeamGroupTBL Data " + m_TeamGroupTBL.Count + " Loaded!!");
        stream.Close();
        memStream.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(int index, out BTeamGroup pData)
    {
        // Reports a miss only through the bool result; pData is null in that case.
        if (m_TeamGroupTBL.TryGetValue(index, out pData))
            return true;

        return false;
    }

    public int GetCount()
    {
        return m_TeamGroupTBL.Count;
    }

    public static BTeamGroup GetCurrentLeagueLevelGroup()
    {
        BTeamGroupTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_GROUP_TBL) as BTeamGroupTBL;
        BTeamGroup data = null;

        // The key is eLL_EASY's value plus the current league level, so group UIDs are numbered
        // upward from that base: level eLL_HARD (2) reads group 2.
        if (!tbl.FindFromTBL((int)LEAGUE_LEVEL.eLL_EASY + (int)LeagueManager.LeagueInfo.GetLeagueLevel(), out data))
        {
            Debug.LogError("EntryLeagueTeamPlayerData BTeamGroupTBL ID not Exist!! ID : ");
            // Callers get null when the current league level has no group row, so they must check
            // the result before reading team UIDs.
            return null;
        }

        return data;
    }
}
