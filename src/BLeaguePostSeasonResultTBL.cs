/*
 * Loads reward rows of five numeric columns into a list in file order, then picks one row by
 * league state, level and mode. GetData takes the mode from the league start type that
 * BLeagueStartTBL reports for the current league count. It then fetches the registered instance
 * from the table manager and scans it. A table with no rows, or a lookup that matches nothing,
 * gives null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BLeaguePostSeasonResultTBL : ClassObject
{
    List<BPostSeasonResultRewardInfo> m_BLeaguePostSeasonResult = new List<BPostSeasonResultRewardInfo>();

    public BLeaguePostSeasonResultTBL()
    {
    }
    ~BLeaguePostSeasonResultTBL()
    {
    }
    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL);
    }
    private bool LoadData(string tblName)
    {
        TextAsset txtAsset
            = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BLeaguePostSeasonResultTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        //파싱 및 저장
        MemoryStream ms = new MemoryStream(txtAsset.bytes);
        StreamReader stream = new StreamReader(ms, System.Text.Encoding.UTF8);

        string tempStr = null;
        while (!stream.EndOfStream)
        {
            tempStr = stream.ReadLine();
            string[] sValue = tempStr.Split(',');
            BPostSeasonResultRewardInfo postSeasonResult = new BPostSeasonResultRewardInfo();
            int count = 0;

            postSeasonResult.ModeInfo = int.Parse(sValue[count++]);
            postSeasonResult.Level = int.Parse(sValue[count++]);
            postSeasonResult.Series = int.Parse(sValue[count++]);
            postSeasonResult.RewardItem = uint.Parse(sValue[count++]);
            postSeasonResult.RewardValue = int.Parse(sValue[count++]);

            // No key is checked here, so repeated rows are kept and a scan returns the earliest
            // match.
            m_BLeaguePostSeasonResult.Add(postSeasonResult);
        }
        Debug.LogWarning("-BLeaguePostSeasonResultTBL Data " + m_BLeaguePostSeasonResult.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    static public BPostSeasonResultRewardInfo GetData(LEAGUE_STATE eState, LEAGUE_LEVEL level)
    {
        // Only the POSTSEASON start type selects the CPU mode rows. Every other start type falls
        // through to the NORMAL mode rows.
        LEAGUE_START_TYPE leagueStartType = BLeagueStartTBL.GetLeagueType((int)LeagueManager.LeagueInfo.GetLeagueTotalCount());
        if (leagueStartType == LEAGUE_START_TYPE.POSTSEASON)
        {
            BLeaguePostSeasonResultTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL) as BLeaguePostSeasonResultTBL;
            return tbl.FindFromTBL(eState, level, (int)POSTSEASON_MODE.CPU);
        }

        BLeaguePostSeasonResultTBL tbl1 = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_POSTSEASON_RESULT_TBL) as BLeaguePostSeasonResultTBL;
        return tbl1.FindFromTBL(eState, level, (int)POSTSEASON_MODE.NORMAL);
    }

    /// <summary>
    /// Level and mode must match first. Then each postseason state maps to a series number: world
    /// series win to 4, world series to 3, championship to 2, and both division states to 1. The
    /// two division states therefore share one row per level and mode, and any other state returns
    /// null. Example: level 2, NORMAL mode and the championship state give the first row with Level
    /// 2, that mode and Series 2.
    /// </summary>
    BPostSeasonResultRewardInfo FindFromTBL(LEAGUE_STATE eState, LEAGUE_LEVEL level, int mode)
    {
        for (int i = 0; i < m_BLeaguePostSeasonResult.Count; ++i)
        {
            if ((int)level == m_BLeaguePostSeasonResult[i].Level && m_BLeaguePostSeasonResult[i].ModeInfo == mode)
            {
                if (eState == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN && m_BLeaguePostSeasonResult[i].Series == 4)                
                    return m_BLeaguePostSeasonResult[i];                
                else if (eState == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES && m_BLeaguePostSeasonResult[i].Series == 3)
                    return m_BLeaguePostSeasonResult[i];
                else if (eState == LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP && m_BLeaguePostSeasonResult[i].Series == 2)
                    return m_BLeaguePostSeasonResult[i];
                else if (eState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION2 && m_BLeaguePostSeasonResult[i].Series == 1)
                    return m_BLeaguePostSeasonResult[i];
                else if (eState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION1 && m_BLeaguePostSeasonResult[i].Series == 1)                
                    return m_BLeaguePostSeasonResult[i];
            }
        }
        return null;
    }
}
