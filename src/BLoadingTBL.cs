/*
 * Loads rows into a dictionary keyed by the first column. It serves the rows either as the whole
 * dictionary or as one random pick among the rows flagged in the third column. The static
 * accessors reach the instance registered with the table manager. Initialize must have filled it
 * first.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class BLoadingTBL : ClassObject
{
    Dictionary<uint, BLoading> m_BLoadingTBL;

    public BLoadingTBL()
    {
        m_BLoadingTBL = new Dictionary<uint, BLoading>();
    }
    ~BLoadingTBL() { }

    public override int GetClassType()
    {
        return (int)(TBL_NAME.eTN_LOADING_TBL);
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    private bool LoadData(string tblName)
    {
        TextAsset txtAsset
    = (TextAsset)Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        if (txtAsset == null)
        {
            Debug.LogError(" BLoadingTBL LoadData Resource Error!! : " + tblName);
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
            BLoading pLoading = new BLoading();
            int count = 0;
            pLoading.m_UID = uint.Parse(sValue[count++]);
            pLoading.m_Exposure = int.Parse(sValue[count++]);
            // The flag is set only when the column is exactly 1. Any other number, such as 0 or 2,
            // leaves the row out of GetRandomData.
            pLoading.m_IsExposure = (int.Parse(sValue[count++]) == 1) ? true : false;
            pLoading.m_Type = int.Parse(sValue[count++]);
            pLoading.m_ExposurePercent = int.Parse(sValue[count++]);
            pLoading.m_FileName = sValue[count++];
            pLoading.m_TopStringID = int.Parse(sValue[count++]);
            pLoading.m_BottomStringID = int.Parse(sValue[count++]);
            // One detail column is read for each eLOADING_LEVEL value below MAX, so the row width
            // follows that enum. m_DetailID must hold at least MAX entries.
            for (int i = 0; i < (int)eLOADING_LEVEL.MAX; ++i)
            {
                pLoading.m_DetailID[i] = int.Parse(sValue[count++]);
            }
            m_BLoadingTBL.Add(pLoading.m_UID, pLoading);
        }
        Debug.LogWarning("-BLoadingTBL Data " + m_BLoadingTBL.Count + " Loaded!!");
        stream.Close();
        ms.Close();

        return true;
    }

    /// <summary>
    /// Returns the live dictionary, so a caller's change alters what every later lookup sees.
    /// </summary>
    public Dictionary<uint, BLoading> GetLoadingTBL()
    {
        return m_BLoadingTBL;
    }

    static public Dictionary<uint, BLoading> GetTBL()
    {
        BLoadingTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LOADING_TBL) as BLoadingTBL;
        return tbl.m_BLoadingTBL;
    }

    static public BLoading GetRandomData()
    {
        BLoading retData = null;
        List<BLoading> pTable = new List<BLoading>();

        Dictionary<uint, BLoading> pDictionary = GetTBL();
        foreach(KeyValuePair<uint, BLoading> data in pDictionary)
        {
            if (data.Value.m_IsExposure)
                pTable.Add(data.Value);
        }

        if (pTable.Count > 0)
        {
            // Random.Range with int arguments excludes the upper bound. With 3 flagged rows it
            // yields 0, 1 or 2, each equally likely. m_ExposurePercent plays no part in this pick.
            retData = pTable[UnityEngine.Random.Range(0, pTable.Count)];
        }

        return retData;
    }
}
