/*
 * Loads a comma-separated career mission table into a list of CareerMissionData rows kept in file
 * order, and offers static lookups over that list. Each lookup fetches the loaded instance from
 * the level manager's table registry, scans linearly, and returns the first match or null.
 * Initialize must have filled the list before any lookup runs.
 */
using System.Collections.Generic;
using System.IO;
using System;  
using UnityEngine;

public class CareerMissionTBL : ClassObject
{
    List<CareerMissionData> m_DataList = new List<CareerMissionData>();

    public CareerMissionTBL() { }
    public override int GetClassType() { return 76; }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Each line needs at least 19 columns: ID, name, position, state, completion type and count,
    /// three string IDs, then five league level/item count pairs.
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

            CareerMissionData buffer = new CareerMissionData();
            buffer.UID = int.Parse(split_data[col_num++]);

            // The name column is read only to advance col_num and is otherwise discarded.
            string name = split_data[col_num++];
            // The int is narrowed to byte; in the default unchecked context, 300 becomes 44. The
            // same narrowing applies to state on the next line.
            buffer.position = (byte)int.Parse(split_data[col_num++]);
            buffer.state = (byte)int.Parse(split_data[col_num++]);
            buffer.completetype = (CareerType)int.Parse(split_data[col_num++]);
            buffer.completecount = int.Parse(split_data[col_num++]);

            buffer.TitleString = uint.Parse(split_data[col_num++]);
            buffer.CompleteString = uint.Parse(split_data[col_num++]);
            buffer.InGameString = uint.Parse(split_data[col_num++]);

            // Writes indices 0 to 4 of leaguelevel and ItemCount, so both arrays need at least
            // five slots.
            for ( int i = 0; i < 5 ; i++ )
            {
                buffer.leaguelevel[i] = int.Parse(split_data[col_num++]);
                buffer.ItemCount[i] = int.Parse(split_data[col_num++]);
            }

            m_DataList.Add(buffer);
        }
        
        reader.Close();
        stream.Close();

        return true;
    }

    /// <summary>
    /// Returns the table's own list, so any change a caller makes to it is seen by every later
    /// lookup.
    /// </summary>
    public static List<CareerMissionData> GetData()
    {
        CareerMissionTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_CAREERMISSION_TBL) as CareerMissionTBL;
        return pNE.m_DataList;
    }

    public static CareerMissionData GetData( CareerType eType )
    {
        CareerMissionTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_CAREERMISSION_TBL) as CareerMissionTBL;

        // When several rows share a type, only the earliest in file order is returned; the count
        // overload selects a specific one.
        for ( int i = 0; i < pNE.m_DataList.Count; i++ )
        {
            if (pNE.m_DataList[i].completetype == eType)
            {
                return pNE.m_DataList[i];
            }
        }

        return null;
    }

    public static CareerMissionData GetData(CareerType eType, int count)
    {
        CareerMissionTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_CAREERMISSION_TBL) as CareerMissionTBL;

        for (int i = 0; i < pNE.m_DataList.Count; i++)
        {
            // Both the type and the completion count must match exactly, with no fallback to the
            // nearest count.
            if (pNE.m_DataList[i].completetype == eType && pNE.m_DataList[i].completecount == count)
            {
                return pNE.m_DataList[i];
            }
        }

        return null;
    }

    public static CareerMissionData GetData( int _UID)
    {
        CareerMissionTBL pNE = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_CAREERMISSION_TBL) as CareerMissionTBL;

        for (int i = 0; i < pNE.m_DataList.Count; i++)
        {
            if (pNE.m_DataList[i].UID == _UID)
            {
                return pNE.m_DataList[i];
            }
        }

        return null;
    }
}
