using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Localised text keyed by string id. The language setting picks which file is loaded.
/// </summary>
public class BCommonStringTBL : ClassObject
{
    Dictionary<uint, string> m_CommonStringTBL;

    public BCommonStringTBL()
    {
        m_CommonStringTBL = new Dictionary<uint, string>();
    }

    ~BCommonStringTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_COMMON_STRING_TBL;
    }

    bool LoadData(string tblName)
    {
        // m_Lang values 0 to 4 add the suffixes _ENG, _KOR, _CHI, _JP and _ESP. Any other value
        // loads the table name with no suffix.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 0)
        {
            tblName += "_ENG";
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 1)
        {
            tblName += "_KOR";
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 2)
        {
            tblName += "_CHI";
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 3)
        {
            tblName += "_JP";
        }
        else if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang == 4)
        {
            tblName += "_ESP";
        }

        return LoadDataEx(tblName);
    }

    public bool LoadDataEx(string tblName)
    {
        UnityEngine.TextAsset resource_text = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as UnityEngine.TextAsset;
        if (resource_text == null)
        {
            Debug.LogError(" BCommonStringTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        System.IO.MemoryStream ms = new System.IO.MemoryStream(resource_text.bytes);
        System.IO.StreamReader rd = new System.IO.StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
        char[] separator = { ',' };
        while (rd.EndOfStream == false)
        {
            line = rd.ReadLine();
            // The limit of 2 keeps commas inside the text. For example, "5,a,b" gives id 5 and the
            // text "a,b".
            string[] info = line.Split(separator, 2);

            int nType = 0;
            uint stringUID = uint.Parse(info[nType]); nType++;
            string szString = info[nType]; nType++;

            string temp;
            // A repeated id stops the load and returns false. Rows read before it stay in the
            // table.
            if (m_CommonStringTBL.TryGetValue(stringUID, out temp) == true)
            {
                Debug.LogError("CommonStringTBL Same Key = " + stringUID);
                return false;
            }
            
            m_CommonStringTBL.Add(stringUID, szString);
        }
        Debug.LogWarning("-Player m_CommonStringTBL Data " + m_CommonStringTBL.Count + " Loaded!!");

        rd.Close();
        ms.Close();

        return true;
    }

    public bool ReLoad(string tblName)
    {
        // The table is cleared first so re-adding the same ids does not trip the duplicate check.
        // The language is read again, so this also switches language.
        m_CommonStringTBL.Clear();
        return LoadData(tblName);
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public string GetString(uint stringUID)
    {
        string value;
        if (m_CommonStringTBL.TryGetValue(stringUID, out value) == true)
        {
            // "^&" in the data stands for a line break.
            return value.Replace("^&", System.Environment.NewLine);
        }

        // An unknown id gives an empty string rather than null.
        return string.Format("");
    }

    public static string GetStringG(uint uid)
    {
        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        return stringTBL.GetString(uid);
    }

    public static string GetTipString()
    {
        BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // The int overload of Range excludes the maximum, so ids 1900001 to 1900028 can be chosen.
        int uid = UnityEngine.Random.Range(1900001, 1900029);

        return stringTBL.GetString((uint)uid);
    }
}
