/*
 * Loads free-agent schedule rows from a comma-separated text asset into a dictionary keyed by UID,
 * for lookup through GetFASchedule. Each row holds eight player-id/price pairs.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BFAScheduleTBL : ClassObject
{
    Dictionary<uint, FASchedule> m_BFASchedule;

    public BFAScheduleTBL()
    {
        m_BFASchedule = new Dictionary<uint, FASchedule>();
    }

    ~BFAScheduleTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_FASCHEDULE_TBL;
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
            Debug.LogError(" FASchedule LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            string[] info = line.Split(',');

            FASchedule pData = new FASchedule();
            {
                int nType = 0;
                pData.m_UID = uint.Parse(info[nType]); nType++;
                // Four columns after the UID are skipped unread, so the player pairs start at
                // column 5.
                nType++; nType++; nType++; nType++;

                // Eight pairs follow, each a player id then a price, giving 1 + 4 + 16 = 21
                // columns per line. m_Player and m_Price must already have room for eight entries.
                for (int i = 0; i < 8; i++)
                {
                    pData.m_Player[i] = uint.Parse(info[nType]); nType++;
                    pData.m_Price[i] = int.Parse(info[nType]); nType++;
                }

                // A repeated UID makes Add throw and ends the load.
                m_BFASchedule.Add(pData.m_UID, pData);
            }
        }
        Debug.LogWarning("-BFAScheduleTBL Data " + m_BFASchedule.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public FASchedule GetFASchedule(uint nKey)
    {
        FASchedule pData = null;

        if (m_BFASchedule.TryGetValue(nKey, out pData) == true)
        {
            return pData;
        }

        // An unknown key returns null.
        return null;
    }
}
