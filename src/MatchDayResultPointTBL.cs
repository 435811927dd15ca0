/*
 * Loads a comma-separated table of rate bands, kept in file order, each with an ID, an inclusive
 * minimum and maximum rate, and win and lose point values. GetResultPointInfo fetches the loaded
 * instance from the level manager's table registry and returns the first band that contains a
 * given rate.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

public class MatchDay_ResultPointInfo
{
    public int ID;
    public int			MyteamMinRate;
    public int			MyteamMaxRate;
    public int			WinPoint;
    public int			LosePoint;
    
}

public class MatchDayResultPointTBL : ClassObject
{
    List<MatchDay_ResultPointInfo> m_TBL = new List<MatchDay_ResultPointInfo>();

    public MatchDayResultPointTBL() { }
    public override int GetClassType() { return 0; }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if (null == textAsset)
        {
            Debug.LogError(" MatchDayRecordPointTBL LoadData Resource Error!! : " + tblName);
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
            MatchDay_ResultPointInfo field = new MatchDay_ResultPointInfo();

            // Each line needs at least five columns; a shorter line throws.
            field.ID = int.Parse(split_data[col_num++]);
            field.MyteamMinRate = int.Parse(split_data[col_num++]);
            field.MyteamMaxRate = int.Parse(split_data[col_num++]);
            field.WinPoint = int.Parse(split_data[col_num++]);
            field.LosePoint = int.Parse(split_data[col_num++]);

            m_TBL.Add(field);
        }

        reader.Close();
        stream.Close();
        
        return true;
    }

    private MatchDay_ResultPointInfo _GetResultPointInfo( int rate)
    {
        for (int i = 0; i < m_TBL.Count; i++)
        {
            // Bounds are inclusive and the first band in file order wins. With overlapping bands
            // 0-50 and 50-100, a rate of 50 takes the first band; if no band matches, null is
            // returned.
            if (m_TBL[i].MyteamMinRate <= rate && m_TBL[i].MyteamMaxRate >= rate)
            {
                return m_TBL[i];
            }
        }

        return null;
    }

    public static MatchDay_ResultPointInfo GetResultPointInfo( int rate)
    {
        MatchDayResultPointTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(
           TBL_NAME.eTN_MATCHDAY_RESULTPOINT_TBL) as MatchDayResultPointTBL;

        return pNE._GetResultPointInfo(rate); 
    }
}
