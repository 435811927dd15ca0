/*
 * Loads the ground (stadium) table from a comma-separated text asset into a dictionary keyed by
 * UID. Static helpers then read single fields of a ground. Each helper fetches the loaded instance
 * through the level manager's table manager and looks the row up with FindFromTBL. When the UID is
 * missing, a helper returns an empty string, or opaque black for the team colour. The table must
 * be registered and initialised before any helper is called.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

public class BCommonGroundTBL : ClassObject
{
    /// <summary>
    /// One entry per line of the asset, keyed by m_UID. A duplicate UID makes Add throw and stops
    /// the load.
    /// </summary>
    Dictionary<uint, BCommonGround> m_GroundTBL;

    public BCommonGroundTBL()
    {
        m_GroundTBL = new Dictionary<uint, BCommonGround>();
    }

    ~BCommonGroundTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_COMMON_GROUND_TBL;
    }

    bool LoadData(string tblName)
    {
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
		if (resource_text == null)
		{
			Debug.LogError(" BCommonGroundTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            string[] info = line.Split(',');

            BCommonGround pData = new BCommonGround();
            {
                // Columns in order: UID, name, icon, resource, image, five string ids, two
                // home-team values, length, dome flag, AI background, scoreboard, team-create
                // ground, and RGB colour. That is 20 fields per line.
                int nType = 0;
                pData.m_UID = uint.Parse(info[nType]); nType++;
                pData.m_Name = info[nType]; nType++;
                pData.m_Icon = info[nType]; nType++;
                pData.m_Resource = info[nType]; nType++;
                pData.m_Image = info[nType]; nType++;

                // m_String must already have room for at least five entries, because the loop
                // writes indices 0 to 4.
                for (int i = 0; i < 5; i++)
                {
                    pData.m_String[i] = uint.Parse(info[nType]); nType++;
                }

                pData.m_HomeTeam1 = info[nType]; nType++;
                pData.m_HomeTeam2 = info[nType]; nType++;
                // The float columns are parsed with the invariant culture, so "1.5" reads as 1.5
                // even on devices whose locale uses a comma for decimals.
                pData.m_Length = float.Parse(info[nType], CultureInfo.InvariantCulture); nType++;
                // The dome column must fit in a byte (0 to 255), or byte.Parse throws.
                pData.m_Dome = byte.Parse(info[nType]); nType++;

                pData.m_AIBg = info[nType]; nType++;            

                pData.m_scoreBoard = info[nType]; nType++;

				pData.m_TeamCreateGround = info[nType]; nType++;

                pData.m_TeamColor.r = float.Parse(info[nType], CultureInfo.InvariantCulture); nType++;
                pData.m_TeamColor.g = float.Parse(info[nType], CultureInfo.InvariantCulture); nType++;
                pData.m_TeamColor.b = float.Parse(info[nType], CultureInfo.InvariantCulture); nType++;

                m_GroundTBL.Add(pData.m_UID, pData);
            }
        }
        Debug.LogWarning("-BCommonGroundTBL Data " + m_GroundTBL.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public bool FindFromTBL(uint groundID, out BCommonGround pData)
    {
        // On a miss, pData comes back null and the result is false. Callers below test the null
        // rather than the bool.
        if (m_GroundTBL.TryGetValue(groundID, out pData) == true)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the live dictionary itself, so changes a caller makes show up in every later lookup.
    /// </summary>
    public Dictionary<uint, BCommonGround> GetTBL()
    {
        return m_GroundTBL;
    }

    public static string GetGroundName(uint UID)
    {
        BCommonGroundTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        // The bool result is ignored. The null check below covers the missing case.
        table.FindFromTBL(UID, out data);

        if (data == null)
        {
            return string.Empty;
        }

        return data.m_Name;
    }

    /// <summary>
    /// idx selects one of the five string ids read at load time, so only 0 to 4 are valid. The id
    /// is then resolved into text through the common string table.
    /// </summary>
    public static string GetGroundInfo(uint UID, int idx)
    {
        BCommonGroundTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        table.FindFromTBL(UID, out data);

        if (data == null)
        {
            return string.Empty;
        }

        return BCommonStringTBL.GetStringG(data.m_String[idx]);
    }
    
	public static string GetScoreBaord(uint UID)
    {
        BCommonGroundTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        table.FindFromTBL(UID, out data);

        if (data == null)
        {
            return string.Empty;
        }

        return data.m_scoreBoard;
    }    
   
	public static string GetAIBG(uint UID)
    {
        BCommonGroundTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        table.FindFromTBL(UID, out data);

        if (data == null)
        {
            return string.Empty;
        }

        return data.m_AIBg;
    }


    public static string GetTeamCreateGround(uint UID)
    {
        BCommonGroundTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        table.FindFromTBL(UID, out data);

        if (data == null)
        {
            return string.Empty;
        }

        return data.m_TeamCreateGround;
    }

	public static UnityEngine.Color GetTeamColor(uint UID)
    {
        BCommonGroundTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_GROUND_TBL) as BCommonGroundTBL;

        BCommonGround data;
        table.FindFromTBL(UID, out data);

        if (data == null)
        {
            // A UID with no row gets opaque black (alpha 1) instead of a stored colour.
            return new UnityEngine.Color(0,0,0,1);
        }

        return data.m_TeamColor;
    }
}
