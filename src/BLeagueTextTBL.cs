/*
 * Loads text entries of key, title and description from a comma-separated asset into a dictionary
 * of BCommonHelp, and returns them by key. Initialize must run before FindFromTBL.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BLeagueTextTBL : ClassObject
{
    Dictionary<uint, BCommonHelp> m_LeagueTextTBL;

    public BLeagueTextTBL()
    {
        m_LeagueTextTBL = new Dictionary<uint, BCommonHelp>();
    }
    ~BLeagueTextTBL() { }

    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_LEAGUE_TEXT_TBL);
    }
    private bool LoadData(string tblName)
    {
        TextAsset txtAsset
            = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BCommonHelpTBL LoadData Resource Error!! : " + tblName);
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
            BCommonHelp pLeagueText = new BCommonHelp();
            int count = 0;
            pLeagueText.m_UID               = uint.Parse(sValue[count++]);
            pLeagueText.m_Title             = sValue[count++];
            // Only the third field is kept, so any text after a further comma in the description
            // is dropped.
            pLeagueText.m_Description       = sValue[count++];
            // A repeated key makes Add throw, which ends the load.
            m_LeagueTextTBL.Add(pLeagueText.m_UID, pLeagueText);
        }
        Debug.LogWarning("-Player m_LeagueTextTBL Data " + m_LeagueTextTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Returns false, with pData null, when the key is absent.
    /// </summary>
    public bool FindFromTBL(uint teamID, out BCommonHelp pData)
    {
        if (m_LeagueTextTBL.TryGetValue(teamID, out pData))
        {
            return true;
        }
        return false;
    }
}
