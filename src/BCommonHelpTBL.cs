/*
 * Loads help entries (UID, title, description) from a comma-separated text asset into a dictionary
 * keyed by UID, for lookup through FindFromTBL. LoadData must succeed before lookups can find
 * anything.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BCommonHelpTBL : ClassObject
{
    Dictionary<uint, BCommonHelp> m_CommonHelpTBL;

    public BCommonHelpTBL()
    {
        m_CommonHelpTBL = new Dictionary<uint, BCommonHelp>();
    }

    ~BCommonHelpTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_COMMON_HELP_TBL;
    }

    bool LoadData(string tblName)
    {
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
		if (resource_text == null)
		{
			Debug.LogError(" BCommonHelpTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            // The line is split at every comma. A description that contains a comma keeps only the
            // text before it; the columns after the third are never read.
            string[] info = line.Split(',');

            BCommonHelp pData = new BCommonHelp();
            {
                int nType = 0;
                pData.m_UID = uint.Parse(info[nType]); nType++;
                pData.m_Title = info[nType]; nType++;
                pData.m_Description = info[nType]; nType++;

                // A repeated UID makes Add throw and ends the load.
                m_CommonHelpTBL.Add(pData.m_UID, pData);
            }
        }
        Debug.LogWarning("-Player m_CommonHelpTBL Data " + m_CommonHelpTBL.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    /// <summary>
    /// Despite the parameter name, the key is a help UID. On a miss, pData is null and the result
    /// is false.
    /// </summary>
    public bool FindFromTBL(uint teamID, out BCommonHelp pData)
    {
        if (m_CommonHelpTBL.TryGetValue(teamID, out pData) == true)
        {
            return true;
        }

        return false;
    }
}
