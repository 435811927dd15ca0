/*
 * Loads tip texts from a comma-separated text asset into a list, in file order, and picks one at
 * random on request. Only the text column is kept; the id in the first column is parsed and then
 * dropped.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
public class BCommonTipStringTBL : ClassObject
{
    List<string> m_CommonTipStringTBL;

    public BCommonTipStringTBL()
    {
        m_CommonTipStringTBL = new List<string>();
    }

    ~BCommonTipStringTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_COMMON_TIP_STRING_TBL;
    }

    bool LoadData(string tblName)
    {
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
        if (resource_text == null)
        {
            Debug.LogError(" BCommonTipStringTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            // The split is at every comma, so a tip containing a comma keeps only the part before
            // it.
            string[] info = line.Split(',');

            int nType = 0;
            // The id is still parsed, so a non-numeric first column throws even though the value
            // is unused.
            uint stringUID = uint.Parse(info[nType]); nType++;
            string szString = info[nType]; nType++;

            m_CommonTipStringTBL.Add(szString);
        }
        Debug.LogWarning("-Player m_CommonTipStringTBL Data " + m_CommonTipStringTBL.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public string GetRandomString()
    {
        // The exclusive upper bound makes every index from 0 to Count - 1 equally likely. The list
        // must hold at least one tip, because index 0 is used even when it is empty.
        int rand = UnityEngine.Random.Range(0, m_CommonTipStringTBL.Count);

        return m_CommonTipStringTBL[rand];
    }
}
