/*
 * Loads free-agent negotiation rows from a comma-separated text asset into a list in file order.
 * The static GetFANegotiation fetches the loaded table through the level manager's table manager
 * and scans for the row matching a grade and step. Rows carry a price range, a string group and
 * three step percentages.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BFANegotiationTBL : ClassObject
{
    /// <summary>
    /// A list rather than a dictionary, because rows are found by the pair (grade, step) and that
    /// pair is not checked for uniqueness.
    /// </summary>
    List<FANegotiation> m_BFANegotiationTBL;

    public BFANegotiationTBL()
    {
        m_BFANegotiationTBL = new List<FANegotiation>();
    }

    ~BFANegotiationTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_FANEGOTIATION_TBL;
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
            Debug.LogError(" FANegotiation LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            string[] info = line.Split(',');

            FANegotiation pData = new FANegotiation();
            {
                // Eight integer columns per line, in the order grade, step, price min, price max,
                // string group, then the step 2 to 4 percentages.
                int nType = 0;
                pData.m_Grade = int.Parse(info[nType]); nType++;
                pData.m_Step = int.Parse(info[nType]); nType++;
                pData.m_PriceMin = int.Parse(info[nType]); nType++;
                pData.m_PriceMax = int.Parse(info[nType]); nType++;
                pData.m_StrGroup = int.Parse(info[nType]); nType++;
                pData.m_Step2_Precent = int.Parse(info[nType]); nType++;
                pData.m_Step3_Precent = int.Parse(info[nType]); nType++;
                pData.m_Step4_Precent = int.Parse(info[nType]); nType++;

                m_BFANegotiationTBL.Add(pData);
            }
        }
        Debug.LogWarning("-BFANegotiationTBL Data " + m_BFANegotiationTBL.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public static FANegotiation GetFANegotiation(int nGrade, int nStep)
    {
        BFANegotiationTBL negotiationTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FANEGOTIATION_TBL) as BFANegotiationTBL;

        // A linear scan in file order. If two rows share a grade and step, the earlier one is
        // returned; with no match, the result is null.
        for (int i = 0; i < negotiationTBL.m_BFANegotiationTBL.Count; ++i)
        {
            if (negotiationTBL.m_BFANegotiationTBL[i].m_Grade == nGrade && negotiationTBL.m_BFANegotiationTBL[i].m_Step == nStep)
            {
                return negotiationTBL.m_BFANegotiationTBL[i];
            }
        }

        return null;
    }
}
