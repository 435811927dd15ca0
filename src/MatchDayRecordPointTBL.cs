/*
 * Loads a comma-separated table of four-column rows (ID, name string ID and two point values) into
 * a dictionary keyed by ID. GetRecordPointInfo fetches the loaded instance from the level
 * manager's table registry and returns the row for an ID, or null when there is none.
 */
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

public class MatchDay_RecordPointInfo
{
    public int ID;
    public uint			Name;           
    public int			MyteamPoint;     
    public int			OtherTeamPoint;  
}

public class MatchDayRecordPointTBL : ClassObject
{
    Dictionary<int, MatchDay_RecordPointInfo> m_TBL = new Dictionary<int, MatchDay_RecordPointInfo>();

    public MatchDayRecordPointTBL() { }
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
            MatchDay_RecordPointInfo field = new MatchDay_RecordPointInfo();

            // Each line needs at least four columns, and a non-numeric value throws from Parse.
            field.ID = int.Parse(split_data[col_num++]);
            field.Name = uint.Parse(split_data[col_num++]);
            field.MyteamPoint = int.Parse(split_data[col_num++]);
            field.OtherTeamPoint = int.Parse(split_data[col_num++]);

            // Dictionary.Add throws ArgumentException on a repeated ID, which stops the load at
            // that line.
            m_TBL.Add(field.ID, field);
        }

        reader.Close();
        stream.Close();
        
        return true;
    }

    private MatchDay_RecordPointInfo _GetRecordPointInfo(int id)
    {
        MatchDay_RecordPointInfo data = null;
        // On a miss, TryGetValue leaves data null, so the lookup returns null either way.
        if (m_TBL.TryGetValue(id, out data))
        {
            return data;
        }

        return null;
    }

    public static MatchDay_RecordPointInfo GetRecordPointInfo(int id)
    {
        // If the registry entry is of another type, the as-cast yields null and the call that
        // follows throws.
        MatchDayRecordPointTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(
           TBL_NAME.eTN_MATCHDAY_RECORDPOINT_TBL) as MatchDayRecordPointTBL;

        return pNE._GetRecordPointInfo(id);
    }

}
