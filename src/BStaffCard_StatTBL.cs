/*
 * Loads per-kind retry settings (an effect count plus gold and star costs) from a comma-separated
 * table into a dictionary keyed by STAFFCARD_KIND. The static cost getters find the registered
 * instance through the level manager, look up the kind with FindFromTBL and return one cost. When
 * a kind has no row they log an error and return 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BStaffCard_StatTBL : ClassObject {

    /// <summary>
    /// One row per card kind; a second row with the same kind number makes Add throw.
    /// </summary>
    private Dictionary<STAFFCARD_KIND, StaffEffectReTry> m_TBL;

    public BStaffCard_StatTBL()
    {
        m_TBL = new Dictionary<STAFFCARD_KIND, StaffEffectReTry>();
    }

    ~BStaffCard_StatTBL() { }

    public override int GetClassType()
    {
        return 0;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    bool LoadData(string tblName)
    {
        TextAsset TextData = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;

        if (TextData == null)
        {
            Debug.LogError("BStaffCard_StatTBL LoadData Resource Error : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;

        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            string[] temp = line.Split(',');     //구분자

            int index = 0;
            StaffEffectReTry Temp = new StaffEffectReTry();

            // Each row needs four columns. The first column is cast to STAFFCARD_KIND without a
            // range check, so a number that matches no named member still becomes a key.
            Temp.m_Kind = (STAFFCARD_KIND)Convert.ToInt32(temp[index++]);
            Temp.mTotalEffectCount = Convert.ToUInt32(temp[index++]);
            Temp.mTryGoldCost = Convert.ToUInt32(temp[index++]);
            Temp.mTryStarCost = Convert.ToUInt32(temp[index++]);

            m_TBL.Add(Temp.m_Kind, Temp);
        }
        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");
        stream.Close();
        memStream.Close();

        return true;
    }

    /// <summary>
    /// 종류에 따른 스탭 데이터를 리턴한다.
    /// </summary>
    /// <param name="nInputCardKind"></param>
    /// <param name="nOutData"></param>
    /// <returns></returns>
    public bool FindFromTBL(STAFFCARD_KIND nInputCardKind, out  StaffEffectReTry nOutData)
    {
        // Reports a miss only through the bool result; nOutData is null in that case.
        if (m_TBL.TryGetValue(nInputCardKind, out nOutData))
            return true;

        return false;
    }

    /// <summary>
    /// 골드 재료 비용을 리턴한다.
    /// </summary>
    /// <param name="nInputCardKind"></param>
    /// <returns></returns>
    public static uint GetCostGold(STAFFCARD_KIND nInputCardKind)
    {
        BStaffCard_StatTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_EFFECT_TBL) as BStaffCard_StatTBL;
        StaffEffectReTry pData;

        if (table.FindFromTBL(nInputCardKind, out pData))
        {
            return pData.mTryGoldCost;
        }

        // A missing kind returns 0, which a caller cannot tell apart from a free retry except by
        // the error log.
        Debug.LogError("ERROR nInputCardID:  " + nInputCardKind.ToString());
        return 0;
    }

    /// <summary>
    /// 스타 개선 비용을 리턴한다.
    /// </summary>
    /// <param name="nInputCardKind"></param>
    /// <returns></returns>
    public static uint GetCostStar(STAFFCARD_KIND nInputCardKind)
    {
        BStaffCard_StatTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_EFFECT_TBL) as BStaffCard_StatTBL;
        StaffEffectReTry pData;

        if (table.FindFromTBL(nInputCardKind, out pData))
        {
            return pData.mTryStarCost;
        }

        Debug.LogError("ERROR nInputCardID:  " + nInputCardKind.ToString());
        // Same lookup as GetCostGold, but returns the star cost instead.
        return 0;
    }
}
