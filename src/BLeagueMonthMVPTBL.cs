/*
 * Loads a comma-separated table asset into a dictionary and answers lookups by its key. Each row
 * holds a key in the first column and two unsigned values after it. Initialize must run before
 * FindFromTBL, because only LoadData fills the dictionary, which starts empty.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BLeagueMonthMVPTBL : ClassObject
{
    Dictionary<uint, BLeagueMonthMVP> m_BLeagueMonthMVPTBL;
    public uint m_BeginIndex = 0;

    public BLeagueMonthMVPTBL()
    {
        m_BLeagueMonthMVPTBL = new Dictionary<uint, BLeagueMonthMVP>();
    }
    ~BLeagueMonthMVPTBL() { }

    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_LEAGUE_MONTH_MVP);
    }
    /// <summary>
    /// Returns false only when the asset is missing. A line that is short or holds non-numeric text
    /// makes Parse or the index throw, and the exception escapes instead of giving false.
    /// </summary>
    private bool LoadData(string tblName)
    {
        TextAsset txtAsset
            = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BLeagueMonthMVPTBL LoadData Resource Error!! : " + tblName);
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
            BLeagueMonthMVP pBLeagueMonthMVP = new BLeagueMonthMVP();
            int count = 0;

            pBLeagueMonthMVP.m_UID = uint.Parse(sValue[count++]);
            pBLeagueMonthMVP.m_RewardItemUID = uint.Parse(sValue[count++]);
            pBLeagueMonthMVP.m_RewardItemCount = uint.Parse(sValue[count++]);

            // m_BeginIndex keeps the key of the first row read. If that key is 0 the field stays
            // 0, so the next row's key is taken instead.
            if (m_BeginIndex == 0)
                m_BeginIndex = pBLeagueMonthMVP.m_UID;
            // Dictionary.Add throws on a repeated key, so a duplicate first column stops the load.
            m_BLeagueMonthMVPTBL.Add(pBLeagueMonthMVP.m_UID, pBLeagueMonthMVP);
        }
        Debug.LogWarning("-BLeagueMonthMVPTBL Data " + m_BLeagueMonthMVPTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The argument is matched against the first column. When no row has that key, the method
    /// returns false and pData is null.
    /// </summary>
    public bool FindFromTBL(uint teamID, out BLeagueMonthMVP pData)
    {
        if (m_BLeagueMonthMVPTBL.TryGetValue(teamID, out pData))
        {
            return true;
        }
        return false;
    }
}
