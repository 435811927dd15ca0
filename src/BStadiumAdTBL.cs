/*
 * Loads a comma-separated stadium advertising table from an asset bundle into a dictionary keyed
 * by stadium name, then answers lookups from it. The dictionary starts empty, so Initialize must
 * succeed before FindFromTBL, GetChargeTBL or the static GetData can return any row. Each row is
 * read in a fixed column order: the name, three commercial slots, four slides, one logo, two
 * dugouts and three ground colours. GetData does not hold a reference to the table; it finds the
 * registered instance through the level manager's table registry on every call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Globalization;

public class BStadiumAdTBL : ClassObject
{
    /// <summary>
    /// Keyed by the first column of each row; Dictionary.Add throws on a repeated stadium name,
    /// which stops the load partway through the file.
    /// </summary>
    private Dictionary<string, BStadiumAd> m_GroundTBL;

    public BStadiumAdTBL()
    {
        m_GroundTBL = new Dictionary<string, BStadiumAd>();
    }

    ~BStadiumAdTBL()
    {
    }
    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_STADIUM_AD_TBL;
    }

    bool LoadData(string tblName)
    {        
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError(' ' + "BCommonChargeTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        // The whole asset is read as UTF-8, one row per line; a row with fewer columns than the
        // parser expects throws IndexOutOfRangeException.
        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;
        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(','); //구분자

            BStadiumAd GroundData = new BStadiumAd();
            // Init runs before any field is set, because the loops below index straight into
            // m_Commercial, m_Slide, m_Logo.m_Tex and m_DugOut.
            GroundData.Init();

            // A row needs 54 columns: 1 name + 3×3 commercial + 4×5 slide + 5 logo + 2×5 dugout +
            // 3×3 colour = 54.
            int index = 0;
            GroundData.m_StadiumName = temp[index++];

            for (int i = 0; i < 3; i++)
            {
                GroundData.m_Commercial[i].m_Obj = temp[index++];
                GroundData.m_Commercial[i].m_Mat = temp[index++];
                GroundData.m_Commercial[i].m_Tex = temp[index++];
            }

            for (int i = 0; i < 4; i++)
            {
                GroundData.m_Slide[i].m_Obj = temp[index++];
                GroundData.m_Slide[i].m_Mat = temp[index++];
                for (int j = 0; j < 3; j++)
                {
                    GroundData.m_Slide[i].m_Tex[j] = temp[index++];
                }
            }

            GroundData.m_Logo.m_Obj = temp[index++];
            GroundData.m_Logo.m_Mat = temp[index++];
            for (int i = 0; i < 3; i++)
            {
                GroundData.m_Logo.m_Tex[i] = temp[index++];
            }

            for (int i = 0; i < 2; i++)
            {
                GroundData.m_DugOut[i].m_Obj = temp[index++];
                GroundData.m_DugOut[i].m_Mat = temp[index++];
                for (int j = 0; j < 3; j++)
                {
                    GroundData.m_DugOut[i].m_Tex[j] = temp[index++];
                }
            }

            // Each colour uses three columns, parsed with the invariant culture and divided by
            // 255, so "255,128,0" becomes (1, about 0.502, 0).
            for (int i = 0; i < 3; i++)
                GroundData.m_cGroundColor[i] = new Color(float.Parse(temp[index++], CultureInfo.InvariantCulture) / 255f, float.Parse(temp[index++], CultureInfo.InvariantCulture) / 255f, float.Parse(temp[index++], CultureInfo.InvariantCulture) / 255f);

            m_GroundTBL.Add(GroundData.m_StadiumName, GroundData);
        }
        Debug.LogWarning("-BStadiumAdTBL Data " + m_GroundTBL.Count + " Loaded!!");
        stream.Close();
        memStream.Close();
        return true;
    }
    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(string StadiumName, out BStadiumAd pData)
    {
        if (m_GroundTBL.TryGetValue(StadiumName, out pData))
            return true;

        return false;
    }

    /// <summary>
    /// Returns the live dictionary field itself, so changes made by the caller alter the loaded
    /// table.
    /// </summary>
    public Dictionary<string, BStadiumAd> GetChargeTBL()
    {
        return m_GroundTBL;
    }

    public static BStadiumAd GetData(string StadiumName)
    {
        BStadiumAdTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;
        BStadiumAd pData;

        // On a miss only a warning is logged; pData was set to null by TryGetValue, so the caller
        // gets null.
        if (!table.FindFromTBL(StadiumName, out pData))
        {
            Debug.LogWarning("-SetStadiumAD BStadiumAdTBL Data Error");
        }
        return pData;
    }
}
