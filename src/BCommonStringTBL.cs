/*
 * Holds the localised UI strings, keyed by string id. The language setting in the game config
 * picks which asset is loaded. LoadData appends a language suffix to the base name and hands off
 * to LoadDataEx, which parses "id,text" lines. GetString turns the "^&" marker into line breaks.
 * The static helpers reach the one loaded instance through the level manager's table manager.
 * ReLoad clears the dictionary before loading again, so a language switch replaces the strings
 * instead of colliding with the old keys.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BCommonStringTBL : ClassObject
{
    Dictionary<uint, string> m_CommonStringTBL;

    // String ids of the card guide and the collection reward popup. Those that other screens show
    // under a number keep that number; the others have their own ids from 9000001 on.
    public const uint ALL = 7000918;
    public const uint POSITION_DESIGNED_HITTER = 220013;
    public const uint POSITION_CATCHER = 220021;
    public const uint POSITION_PITCHER = 220022;
    public const uint POSITION_RELIEF_PITCHER = 220024;
    public const uint COIN_GOLD = 220271;
    public const uint HAVE = 9000001;
    public const uint NOT_OWN = 9000002;
    public const uint CAPTION_DIVISION = 9000003;
    public const uint CAPTION_POSITION = 9000004;
    public const uint CTC_PLAYER_NAME_ALPHABET = 9000005;
    public const uint BASE_DIVISION_TEMPLE = 9000006;
    public const uint BASE_DIVISION_STUDY = 9000007;
    public const uint BASE_DIVISION_SONG = 9000008;
    public const uint BASE_DIVISION_SQUARE = 9000009;
    public const uint BASE_DIVISION_POEM = 9000010;
    public const uint BASE_DIVISION_GODDESS = 9000011;
    public const uint POSITION_FIELDER = 9000012;
    public const uint POSITION_INFIELDER = 9000013;
    public const uint POSITION_OUTFIELDER = 9000014;
    public const uint INITIAL_GAMNA = 9000015;
    public const uint INITIAL_CHALA = 9000016;
    public const uint INITIAL_MATHA = 9000017;
    public const uint INITIAL_BARASA = 9000018;
    public const uint INITIAL_SAGAJJA = 9000019;
    public const uint TPP_NO_DIVISION_SELECT_TITLE = 9000020;
    public const uint CTC_PLAYER_NO_DIVISION_SELECT_MSG = 9000021;
    public const uint PAGE = 9000022;
    public const uint CTC_REWARD_TITLE = 9000023;
    public const uint CTC_REWARD_RECEIVE = 9000024;
    public const uint COIN_STAR = 9000025;
    public const uint RECEIVE = 9000026;

    /// <summary>
    /// String ids named after their number.
    /// </summary>
    public class eST_G
    {
        public const uint _220567 = 220567;
        public const uint _220838 = 220838;
        public const uint _1060102 = 1060102;
        public const uint _1060250 = 1060250;
        public const uint _1170011 = 1170011;
        public const uint _1170081 = 1170081;
        public const uint _7000141 = 7000141;
        public const uint _7000823 = 7000823;
        public const uint _7000824 = 7000824;
        public const uint _7000825 = 7000825;
        public const uint _7001450 = 7001450;
    }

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
        // Language 0 to 4 map to the _ENG, _KOR, _CHI, _JP and _ESP suffixes. Any other value
        // loads the base name unchanged.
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

    /// <summary>
    /// Public so that a caller can load an asset by its exact name without the language suffix.
    /// </summary>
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
            // The split is capped at two parts, so the text may contain commas. For example,
            // "220013,Hitter, designated" gives id 220013 and the text "Hitter, designated".
            string[] info = line.Split(separator, 2);

            int nType = 0;
            uint stringUID = uint.Parse(info[nType]); nType++;
            string szString = info[nType]; nType++;

            string temp;
            // A repeated id logs an error and returns false at once. Rows parsed before it stay in
            // the dictionary, and later rows are not read.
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

    /// <summary>
    /// Clearing first is required: without it, every id would already be present and the duplicate
    /// check would fail the load on the first line.
    /// </summary>
    public bool ReLoad(string tblName)
    {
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
            // "^&" in the table text becomes the platform line break each time the string is read,
            // so "Line1^&Line2" shows on two lines.
            return value.Replace("^&", System.Environment.NewLine);
        }

        // An unknown id yields an empty string, so callers get blank text instead of null.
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

        // UnityEngine.Random.Range with ints excludes the upper bound, so the tip id is drawn from
        // 1900001 to 1900028 inclusive.
        int uid = UnityEngine.Random.Range(1900001, 1900029);

        return stringTBL.GetString((uint)uid);
    }
}
