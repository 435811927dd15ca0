/*
 * Loads a four-column comma-separated table into a dictionary keyed by UID and answers, per UID,
 * whether the entry is shown and which SHORTCUTTYPE it has. The static IsActive and GetTypeName
 * fetch the instance from the level manager's table registry and forward to private lookups, so
 * Initialize must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class ShortCutData
{
    public int UID;
    public string szName;
    public int nShow;
    public SHORTCUTTYPE eType;
};

public class BShortCutTBL : ClassObject
{
    private Dictionary<int, ShortCutData> m_dicDataList = new Dictionary<int, ShortCutData>();

    public BShortCutTBL()
    {
       
    }

    public override int GetClassType()
    {
        return 60;
    }

    public bool Initialize(string tblName)
    {
        return LoadShopData(tblName);
    }

    private bool LoadShopData(string tblName)
    {
        TextAsset textAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (textAsset == null)
        {
            Debug.LogError(" BShortcutTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream m = new MemoryStream(textAsset.bytes);
        StreamReader sr = new StreamReader(m, System.Text.Encoding.UTF8);

        string PhaseData = null;
        while (!sr.EndOfStream)
        {
            PhaseData = sr.ReadLine();
            // Columns are UID, name, nShow and type. szName is kept as raw text, so it cannot
            // contain a comma.
            string[] tTBLData = PhaseData.Split(new char[] { ',' });
            
            int i = 0;

            ShortCutData pData = new ShortCutData();

            pData.UID = int.Parse(tTBLData[i++]);
            pData.szName = tTBLData[i++];
            pData.nShow = int.Parse(tTBLData[i++]);
            pData.eType = (SHORTCUTTYPE)int.Parse(tTBLData[i++]);

            // A repeated UID makes Add throw and ends the load.
            m_dicDataList.Add(pData.UID, pData);
        }
        return true;
    }

    SHORTCUTTYPE _GetTypeName(int UID)
    {
        ShortCutData Data = null;

        if (m_dicDataList.TryGetValue(UID, out Data))
        {
            return Data.eType;
        }
        // An unknown UID maps to SHORTCUTTYPE.NONE rather than failing.
        return SHORTCUTTYPE.NONE;
    }

    bool _IsActive(int UID)
    {
        ShortCutData Data = null;

        if (m_dicDataList.TryGetValue(UID, out Data))
        {
            // Active means nShow equals 0; any other value, and any unknown UID, gives false.
            return Data.nShow == 0 ? true : false;
        }
        return false;
    }

public static bool IsActive(int UID)
    {
        BShortCutTBL Data = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHORTCUT_TBL) as BShortCutTBL;
        return Data._IsActive(UID);
    }
        public static SHORTCUTTYPE GetTypeName(int UID)
    {
        BShortCutTBL Data = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHORTCUT_TBL) as BShortCutTBL;
        return Data._GetTypeName(UID);
    }

};
