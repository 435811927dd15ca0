/*
 * Holds two tables that are loaded separately from comma-separated assets: star package rows in a
 * dictionary keyed by UID, and bonus rows in a list. Each table has its own Initialize method, and
 * both must be called on the same instance. GetClassType reports one TBL_NAME for the class, so
 * both static getters reach both tables through that one registry entry. GetStarPackageData
 * returns one package or null. GetStarPackageBonusData returns every bonus row whose UID matches,
 * possibly none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BStarpackageChargeTBL : ClassObject
{
    /// <summary>
    /// Keyed by package UID; a repeated UID makes Add throw during loading.
    /// </summary>
    private Dictionary<uint, BStarpackageChargeData> m_BStarpackageChargeTBL;
    /// <summary>
    /// Kept as a list so several rows can share one UID; lookups gather every match instead of just
    /// the first.
    /// </summary>
    private List<BStarpackageChargeBonusData> m_BStarpackageChargeBonusTBL;

    public BStarpackageChargeTBL()
    {
        m_BStarpackageChargeTBL = new Dictionary<uint, BStarpackageChargeData>();
        m_BStarpackageChargeBonusTBL = new List<BStarpackageChargeBonusData>();
    }

    ~BStarpackageChargeTBL()
    {
    }

    public override int GetClassType()
    {
        return (int)TBL_NAME.eTN_STARPACKAGE_TBL;
    }
    
    public bool Initialize_BStarpackageChargeTBL(string tblName)
    {
        return LoadData_BStarpackageChargeTBL(tblName);
    }

    bool LoadData_BStarpackageChargeTBL(string tblName)
    {
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError(' ' + "BStarpackageChargeTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;
        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(',');     //구분자

            BStarpackageChargeData starpackageChargeData = new BStarpackageChargeData();

            // Each package row needs 12 columns in this order: UID, package type, type, order,
            // item ID, four per-region prices, the iOS and Android purchase columns, and the sale
            // percent. The package type is parsed as unsigned and then cast to PACKAGE_TYPE.
            int index = 0;
            starpackageChargeData.m_UID = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_PackageType = (PACKAGE_TYPE)(Convert.ToUInt32(temp[index++]));
            starpackageChargeData.m_Type = Convert.ToInt32(temp[index++]);
            starpackageChargeData.m_Order = Convert.ToInt32(temp[index++]);
            starpackageChargeData.m_ItemID = Convert.ToUInt32(temp[index++]);

            starpackageChargeData.m_PriceKOR = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_PriceENG = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_PriceJAP = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_PriceCHI = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_PurchasIOS = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_PurchasAND = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_SalePercent = Convert.ToInt32(temp[index++]);
            

            m_BStarpackageChargeTBL.Add(starpackageChargeData.m_UID, starpackageChargeData);
        }
        Debug.LogWarning("-BStarpackageChargeTBL Data " + m_BStarpackageChargeTBL.Count + " Loaded!!");
        stream.Close();
        memStream.Close();

        return true;
    }

    BStarpackageChargeData _GetStarPackageData(uint nIdx)
    {
        BStarpackageChargeData starpackageChargeData = null;

        // A miss returns null without logging, so callers must check the result.
        if (m_BStarpackageChargeTBL.TryGetValue(nIdx, out starpackageChargeData))
            return starpackageChargeData;

        return null;
    }
     
    public static BStarpackageChargeData GetStarPackageData(uint nIdx)
    {
        // If the registry entry is not this type, chargeTBL is null and the next call throws.
        BStarpackageChargeTBL chargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_STARPACKAGE_TBL) as BStarpackageChargeTBL;
        return chargeTBL._GetStarPackageData(nIdx);
    }
  
    #region Bonus
    public bool Initialize_BStarpackageChargeBonusTBL(string tblName)
    {
        return LoadData_BStarpackageChargeBonusTBL(tblName);
    }

    bool LoadData_BStarpackageChargeBonusTBL(string tblName)
    {
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError(' ' + "BStarpackageChargeBonusTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;
        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(',');     //구분자

            BStarpackageChargeBonusData starpackageChargeData = new BStarpackageChargeBonusData();

            // Each bonus row needs four columns. Its m_UID is the value compared with the nIdx
            // passed to GetStarPackageBonusData.
            int index = 0;
            starpackageChargeData.m_UID = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_Count = Convert.ToInt32(temp[index++]);
            starpackageChargeData.m_ItemID = Convert.ToUInt32(temp[index++]);
            starpackageChargeData.m_ItemCount = Convert.ToInt32(temp[index++]);

            m_BStarpackageChargeBonusTBL.Add(starpackageChargeData);
        }
        Debug.LogWarning("-BStarpackageChargeBonusTBL Data " + m_BStarpackageChargeBonusTBL.Count + " Loaded!!");
        stream.Close();
        memStream.Close();

        return true;
    }

    public static List<BStarpackageChargeBonusData> GetStarPackageBonusData(uint nIdx)
    {
        BStarpackageChargeTBL chargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_STARPACKAGE_TBL) as BStarpackageChargeTBL;
        // A new list is built on every call, so callers can change it without affecting the table,
        // although the row objects in it are shared.
        List<BStarpackageChargeBonusData> output = new List<BStarpackageChargeBonusData>();

        // Scans all bonus rows on each call and keeps them in file order; for example, three rows
        // with UID 5 give a list of three.
        for (int i = 0; i < chargeTBL.m_BStarpackageChargeBonusTBL.Count; ++i)
        {
            if (nIdx == chargeTBL.m_BStarpackageChargeBonusTBL[i].m_UID)
                output.Add(chargeTBL.m_BStarpackageChargeBonusTBL[i]);
        }

        return output;
    }
    #endregion
}
