/*
 * Loads staff card rows from a comma-separated table asset into a dictionary keyed by card UID and
 * offers lookups by that UID. TryGetValue and FindFromTBL read the instance's dictionary directly.
 * The static helpers each fetch the registered instance through the level manager, call
 * FindFromTBL and return one field of the card. On a miss they log an error and return 0, or null
 * for GetCard. Initialize must have loaded the table before any of these find a card.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BStaffCardTBL : ClassObject
{
    /// <summary>
    /// Keyed by card UID from the first column; a duplicate UID makes Add throw during loading.
    /// </summary>
    private Dictionary<uint, BStaffCard> m_TBL;

    public BStaffCardTBL()
    {
        m_TBL = new Dictionary<uint, BStaffCard>();
    }

    ~BStaffCardTBL() { }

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
            Debug.LogError("BStaffCardTBL LoadData Resource Error : " + tblName);
            return false;
        }

        MemoryStream memStream = new MemoryStream(TextData.bytes);
        StreamReader stream = new StreamReader(memStream, System.Text.Encoding.UTF8);

        string line = null;

        while (!stream.EndOfStream)
        {
            line = stream.ReadLine();

            // Each row needs 13 columns in this order. Convert.ToUInt32 and Convert.ToInt32 throw
            // on empty or non-numeric text, and ToUInt32 also throws on negative values, so a
            // single bad cell stops the load.
            string[] temp = line.Split(',');     //구분자

            int index = 0;
            BStaffCard StaffCardData = new BStaffCard();

            StaffCardData.m_UID = Convert.ToUInt32(temp[index++]);
            StaffCardData.m_Kind = (STAFFCARD_KIND)Convert.ToInt32(temp[index++]);
            StaffCardData.m_StaffUID = Convert.ToUInt32(temp[index++]);
            // The big photo and name columns are read only to move the index forward; neither is
            // stored on the card.
            string BigPhoto = temp[index++];
            StaffCardData.m_Photo = temp[index++];
            string Name = temp[index++];
            StaffCardData.BatterExpHack = Convert.ToUInt32(temp[index++]);
            StaffCardData.PitcherExpHack = Convert.ToUInt32(temp[index++]);
            StaffCardData.m_TeamPoint = Convert.ToUInt32(temp[index++]);
            StaffCardData.m_TableLimitNumberOfGames = Convert.ToUInt32(temp[index++]);
            // This count is parsed as a signed int, while the gold and star costs next to it are
            // unsigned.
            StaffCardData.m_RecharterCount = Convert.ToInt32(temp[index++]);
            StaffCardData.m_RechartGoldCost = Convert.ToUInt32(temp[index++]);
            StaffCardData.m_RechartStarCost = Convert.ToUInt32(temp[index++]);
            

            m_TBL.Add(StaffCardData.m_UID, StaffCardData);
        }

        Debug.LogWarning("-LoadRewardData" + tblName + "Lead!");
        stream.Close();
        memStream.Close();

        return true;
    }

    /// <summary>
    /// Returns null and logs an error on a miss, whereas FindFromTBL reports a miss only through
    /// its bool result and logs nothing.
    /// </summary>
    public BStaffCard TryGetValue(uint nInputUID)
    {
        BStaffCard StaffCardData = null;

        if (m_TBL.TryGetValue(nInputUID, out StaffCardData))
        {
            return StaffCardData;
        }

        Debug.LogError("NO HAVE STAFF CARD INFO UID : " + nInputUID.ToString());
        return null;
    }

    /// <summary>
    /// 스탭카드를 받는다.
    /// </summary>
    /// <param name="nInputCardUID"></param>
    /// <param name="pData"></param>
    /// <returns></returns>
    public bool FindFromTBL(uint nInputCardUID, out BStaffCard pData)
    {
        if (m_TBL.TryGetValue(nInputCardUID, out pData))
            return true;

        return false;
    }

    /// <summary>
    /// 스태프 ID를 리턴한다.
    /// </summary>
    /// <param name="nInputCardID"></param>
    /// <returns></returns>
    public static uint GetStaffID(uint nInputCardID)
    {
        // If GetTable returns anything that is not a BStaffCardTBL, the as cast gives null and the
        // FindFromTBL call below throws NullReferenceException.
        BStaffCardTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard pData;

        if (table.FindFromTBL(nInputCardID, out pData))
        {
            return pData.m_StaffUID;
        }

        Debug.LogError("ERROR nInputCardID:  " + nInputCardID.ToString());
        // A return of 0 can mean a missing card or a stored ID of 0; only the logged error tells
        // them apart.
        return 0;
    }

    /// <summary>
    /// 골드 개선 비용을 리턴한다.
    /// </summary>
    /// <param name="nInputCardID"></param>
    /// <returns></returns>
    public static uint GetCostGold(uint nInputCardID)
    {
        BStaffCardTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard pData;

        if (table.FindFromTBL(nInputCardID, out pData))
        {
            return pData.m_RechartGoldCost;
        }

        Debug.LogError("ERROR nInputCardID:  " + nInputCardID.ToString());
        // As with GetStaffID, 0 here means either a missing card or a card whose gold cost is 0.
        return 0;
    }

    /// <summary>
    /// 스타 개선 비용을 리턴한다.
    /// </summary>
    /// <param name="nInputCardID"></param>
    /// <returns></returns>
    public static uint GetCostStar(uint nInputCardID)
    {
        BStaffCardTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard pData;

        if (table.FindFromTBL(nInputCardID, out pData))
        {
            return pData.m_RechartStarCost;
        }

        Debug.LogError("ERROR nInputCardID:  " + nInputCardID.ToString());
        // A missing card and a star cost of 0 produce the same result; check the error log to tell
        // them apart.
        return 0;
    }

    /// <summary>
    /// 최대 참여 경기횟수
    /// </summary>
    /// <param name="nInputCardID"></param>
    /// <returns></returns>
    public static uint GetCountOfGames(uint nInputCardID)
    {
        BStaffCardTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard pData;

        if (table.FindFromTBL(nInputCardID, out pData))
        {
            return pData.m_TableLimitNumberOfGames;
        }

        Debug.LogError("ERROR nInputCardID:  " + nInputCardID.ToString());
        // Returns the per-card game limit read from the table; 0 also stands for a missing card.
        return 0;
    }

    /// <summary>
    /// 스탭 카드 한개를 받아온다.
    /// </summary>
    /// <param name="nInputCardID"></param>
    /// <returns></returns>
    public static BStaffCard GetCard(uint nInputCardID)
    {
        BStaffCardTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard pData;

        if (table.FindFromTBL(nInputCardID, out pData))
        {
            return pData;
        }

        Debug.LogError("ERROR nInputStaffID:  " + nInputCardID.ToString());
        // The logged label names a staff ID, but the value printed is the card UID that was looked
        // up.
        return null;
    }
}
