/*
 * Loads a comma-separated table from an asset bundle into a dictionary of BHiddenStat records
 * keyed by their first column, then answers lookups. Initialize must run before any lookup, and it
 * returns false only when the asset cannot be loaded. The three lookups read the same dictionary.
 * TryGetValue logs and returns null on a miss, and FindFromTBL reports a miss silently through its
 * bool. The static GetHiddenStat finds the registered instance through the global level manager
 * and then calls FindFromTBL.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Text;
using System.IO;
/// <summary>
// ###################################################################
///  고유 숙련도 /
// ###################################################################
/// </summary>

public class BHidden_StatTBL : ClassObject
{
    /// <summary>
    /// Keyed by HiddenStatUID; a repeated UID in the file makes Add throw and stops loading.
    /// </summary>
    public Dictionary<int, BHiddenStat> m_TBL;

    public BHidden_StatTBL()
    {
        m_TBL = new Dictionary<int, BHiddenStat>();
    }

    ~BHidden_StatTBL()
    {
    }

    public override int GetClassType()
    {
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private bool LoadData(string tblName)
    {
        TextAsset res = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
        if(null == res)
        {
            Debug.LogError("BHidden_StatTBL LoadData Resource Error : " + tblName);
            return false;
        }
        MemoryStream stream = new MemoryStream(res.bytes);
        StreamReader stringReader = new StreamReader(stream, Encoding.UTF8);
        string buffer = null;

        while (!stringReader.EndOfStream)
        {
            buffer = stringReader.ReadLine();
            // Each row needs at least 25 fields: five scalars, ten add-stat values, eight
            // hall-type values and two trailing scalars. A shorter row throws
            // IndexOutOfRangeException and a non-numeric field throws FormatException; fields past
            // the 25th are ignored.
            string[] splitString = buffer.Split(","[0]);

            int split_index = 0;


            BHiddenStat tbl = new BHiddenStat();

            tbl.HiddenStatUID = int.Parse(splitString[split_index++]);
            tbl.HiddenStatNameString = uint.Parse(splitString[split_index++]);
            tbl.HIddenStatInfomationString = uint.Parse(splitString[split_index++]);
            tbl.CoachUID = uint.Parse(splitString[split_index++]);
            
            tbl.HiddenStatCondition = int.Parse(splitString[split_index++]);
           
            // Writes into arrays that BHiddenStat itself must supply, with at least 10 and 8 slots
            // respectively.
            for (int i=0; i< 10; i++ )
            {
                tbl.HiddensStatAddStatValue[i] = int.Parse(splitString[split_index++]);
            }

            for (int i = 0; i < 8; i++)
            {
                tbl.HiddenStatHallTypeValue[i] = int.Parse(splitString[split_index++]);
            }

            tbl.HiddenStatStaminaDecreaseValue = int.Parse(splitString[split_index++]);
            tbl.HiddenStatDefense = int.Parse(splitString[split_index++]);

            m_TBL.Add(tbl.HiddenStatUID, tbl);
        }

        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");

        stringReader.Close();
        stream.Close();
        return true;
    }
    public BHiddenStat TryGetValue(int nInputHiddenStatUID)
    {
        BHiddenStat data = null;
        if (m_TBL.TryGetValue(nInputHiddenStatUID, out data))
        {
            return data;
        }
        Debug.LogError("NO HAVE HIDDEN STAT INFO UID : " + nInputHiddenStatUID.ToString());
        return null;
    }

    public bool FindFromTBL(int nInputHiddenStatUID, out BHiddenStat pData)
    {
        if(m_TBL.TryGetValue(nInputHiddenStatUID, out pData))
        {
            return true;
        }
        return false;
    }

    public static BHiddenStat GetHiddenStat(int nInputHiddenStatUID)
    {
        // Assumes the table was registered under this enum and is this type; otherwise tbl is null
        // and the next call throws.
        BHidden_StatTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HIDDEDN_STAT_TBL) as BHidden_StatTBL;
        BHiddenStat pData = null;
        if (tbl.FindFromTBL(nInputHiddenStatUID, out pData))
        {
            return pData;
        }
        Debug.LogError("GetBStaff ERROR : " + nInputHiddenStatUID.ToString());
        return null;
    }
}
