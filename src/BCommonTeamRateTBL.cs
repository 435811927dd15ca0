/*
 * Loads team-rate bands (UID, label text, min, max) from a comma-separated text asset. GetTeamRate
 * then maps an average to a zero-based rate index: it finds the band whose m_max covers the value
 * and subtracts one from that band's UID.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
public class BCommonTeamRateTBL : ClassObject
{
    /// <summary>
    /// Keyed by band UID, which GetTeamRate treats as a 1-based level. A repeated UID makes Add
    /// throw during load.
    /// </summary>
    Dictionary<uint, BCommonTeamRate> m_CommonTeamRateTBL;

    public BCommonTeamRateTBL()
    {
        m_CommonTeamRateTBL = new Dictionary<uint, BCommonTeamRate>();
    }

    ~BCommonTeamRateTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_COMMON_TEAM_RATE_TBL;
    }

    bool LoadData(string tblName)
    {
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
        if (resource_text == null)
        {
            Debug.LogError(" BCommonTeamRateTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            string[] info = line.Split(',');

            BCommonTeamRate pData = new BCommonTeamRate();
            {
                int nType = 0;
                pData.m_UID = uint.Parse(info[nType]); nType++;
                pData.m_Text = info[nType]; nType++;
                pData.m_min = int.Parse(info[nType]); nType++;
                pData.m_max = int.Parse(info[nType]); nType++;
                // m_min is stored but GetTeamRate never consults it; only m_max decides the band.
                m_CommonTeamRateTBL.Add(pData.m_UID, pData);
            }
        }
        Debug.LogWarning("-Player m_CommonTeamRateTBL Data " + m_CommonTeamRateTBL.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }


    public int GetTeamRate(int avg)
    {
        // Level
        // Level 1 = 0
        // Level 2 = 1

        foreach (var item in m_CommonTeamRateTBL)
        {
            // The first entry met while enumerating whose m_max is at least avg wins, so the
            // result depends on that order. For example, with band 1 max 50 and band 2 max 80 met
            // in that order, avg 60 skips band 1 and returns 2 - 1 = 1.
            if (avg <= item.Value.m_max)
            {
                // TeamRate => Level 데이터는 1부터 시작하지만
                // Team Rate Frame은 0부터이기 때문에 Level - 1 값에서 리턴해준다.
                return (int)item.Key - 1;
            }
        }

        // An average above every m_max falls back to 0, the same index as the first level.
        return 0;
    }
}
