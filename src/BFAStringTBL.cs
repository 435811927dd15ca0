/*
 * Loads free-agent string references (group, string id) from a comma-separated text asset into a
 * list in file order. The static helpers fetch the loaded table through the level manager's table
 * manager and return a row by position or a random string id from one group.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BFAStringTBL : ClassObject
{
    List<FAString> m_BFAStringTBL;

    public BFAStringTBL()
    {
        m_BFAStringTBL = new List<FAString>();
    }

    ~BFAStringTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_FASTRING_TBL;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    bool LoadData(string tblName)
    {
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
        if (resource_text == null)
        {
            Debug.LogError(" BFAStringTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            string[] info = line.Split(',');

            FAString pData = new FAString();
            int nType = 0;
            // Only the first two columns are read; any further columns on the line are ignored.
            pData.m_StrGroup = int.Parse(info[nType]); nType++;
            pData.m_StrUID = uint.Parse(info[nType]); nType++;

            m_BFAStringTBL.Add(pData);
        }
        Debug.LogWarning("-BFAStringTBL Data " + m_BFAStringTBL.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    /// <summary>
    /// nIdx is a zero-based position in file order, not a string id, and must be below the row
    /// count or the list indexer throws.
    /// </summary>
    public static FAString GetFAString(int nIdx)
    {
        BFAStringTBL StringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FASTRING_TBL) as BFAStringTBL;

        return StringTBL.m_BFAStringTBL[nIdx];
    }

    public static uint GetFAStringRandom(int nStrGroup)
    {
        int i, nIdx;
        List<FAString> pList = new List<FAString>();
        BFAStringTBL StringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FASTRING_TBL) as BFAStringTBL;

        // Copies every row of the requested group into a new list, so each call scans the whole
        // table.
        for (i = 0; i < StringTBL.m_BFAStringTBL.Count; ++i)
        {
            if (StringTBL.m_BFAStringTBL[i].m_StrGroup == nStrGroup)
            {
                pList.Add(StringTBL.m_BFAStringTBL[i]);
            }
        }

        // Each matching row is equally likely. For example, with three rows in group 3, Range(0,
        // 3) picks index 0, 1 or 2. The group must have at least one row, because index 0 is read
        // even when pList is empty.
        nIdx = UnityEngine.Random.Range(0, pList.Count);

        return pList[nIdx].m_StrUID;
    }
}
