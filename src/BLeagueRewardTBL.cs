/*
 * Loads reward rows (level, type, a text name, reward item and count) from a comma-separated asset
 * into a list. It returns the first row that matches a reward type and league level. Rows have no
 * key, so duplicates are kept but only the earliest can be found. Before Initialize runs, the list
 * is empty and every lookup returns null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BLeagueRewardTBL : ClassObject
{
    List<BLeagueReward> m_BLeagueRewardTBL;
    public uint m_BeginIndex = 0;

    public BLeagueRewardTBL()
    {
        m_BLeagueRewardTBL = new List<BLeagueReward>();
    }
    ~BLeagueRewardTBL() { }

    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_LEAGUE_REWARD_TBL);
    }
    private bool LoadData(string tblName)
    {
        TextAsset txtAsset
            = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BLeagueFameResultTBL LoadData Resource Error!! : " + tblName);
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
            BLeagueReward pBLeagueFameResult = new BLeagueReward();
            int count = 0;
            pBLeagueFameResult.m_Level = int.Parse(sValue[count++]);
            pBLeagueFameResult.m_type = int.Parse(sValue[count++]);
            // The name is taken from one split field, so a comma inside it would shift every later
            // column.
            pBLeagueFameResult.m_Name = sValue[count++];
            pBLeagueFameResult.m_RewardItemUID = uint.Parse(sValue[count++]);
            pBLeagueFameResult.m_RewardItemCount = uint.Parse(sValue[count++]);
            m_BLeagueRewardTBL.Add(pBLeagueFameResult);
        }
        Debug.LogWarning("-BLeagueRewardTBL Data " + m_BLeagueRewardTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// The scan is linear over all rows and stops at the first row where both the type and the
    /// level match. Null means no row matched.
    /// </summary>
    public BLeagueReward FindFromTBL(eLEAGUE_REWARD_TYPE type, LEAGUE_LEVEL level)
    {
        for (int i = 0; i < m_BLeagueRewardTBL.Count; ++i)
        {
            if (m_BLeagueRewardTBL[i].m_type == (int)type && m_BLeagueRewardTBL[i].m_Level == (int)level)
            {
                return m_BLeagueRewardTBL[i];
            }
        }
        return null;
    }
}
