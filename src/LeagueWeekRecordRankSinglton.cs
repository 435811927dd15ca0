/*
 * Holds per-reward rank slots and a point-record list ordered by sort number for a weekly league
 * record view. Initialize resets the slots, the page flags and the previous reward IDs, then
 * rebuilds the record list and sums its points into m_TotalPoint. Points come from
 * LeagueHandsPlayDataManager's Update_PoiontRecord, indexed by point-table uID. The setter methods
 * overwrite single entries, and RankSlotInit blanks every slot's team data.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each slot keeps five parallel team entries (logo, rate, name, clear time) plus one reward state,
/// where -1 means unset.
/// </summary>
public class RankSlot
{
    public int m_RewardState = -1;
    public int[] m_TeamLogo = new int[5];
    public int[] m_Rate = new int[5];
    public string[] m_Name = new string[5];
    public double[] m_ClearTime = new double[5];

}

public class RankInfo
{
    public int m_PointTblID = 0;
    public int m_Point = 0;
}

public class LeagueWeekRecordRankSinglton : Singlton<LeagueWeekRecordRankSinglton>
{
    public int m_TotalPoint = 0;
    public List<RankSlot> m_Rank = new List<RankSlot>();

    /// <summary>
    /// Sized once, when the field is initialized, from the reward table's row count.
    /// </summary>
    public int[] m_BeforeRewardID = new int[BAchievement_RewardTBL.GetTableCount()];
    public List<RankInfo> m_RankInfo = new List<RankInfo>();
    /// <summary>
    /// One flag per group of six rewards, plus one; for example, 13 rewards gives 13 / 6 + 1 = 3
    /// flags.
    /// </summary>
    public bool[] m_NetCheckPage = new bool[(BAchievement_RewardTBL.GetTableCount() / 6) + 1];

    public void Initialize()
    {
        Initialize_RankSlot();
        Initialize_NetCheckPage();
        Initialize_BeforeRewardID();
        Initialize_RecordSort();
    }

    public void Initialize_RankSlot()
    {
        m_Rank.Clear();
        // Builds one more slot than there are reward rows, so indices 0 through the row count are
        // all valid.
        for (int i = 0; i < BAchievement_RewardTBL.GetTableCount() + 1; i++)
        {
            RankSlot slot = new RankSlot();
            for (int j = 0; j < 5; j++)
            {
                slot.m_RewardState = -1;
                slot.m_TeamLogo[j] = 0;
                slot.m_Rate[j] = 0;
                slot.m_Name[j] = string.Empty;
                slot.m_ClearTime[j] = 0.0f;
            }
            m_Rank.Add(slot);
        }
    }

    public void Initialize_NetCheckPage()
    {
        for (int i = 0; i < m_NetCheckPage.Length; i++)
        {
            m_NetCheckPage[i] = true;
        }
    }

    public void Initialize_BeforeRewardID()
    {
        for (int i = 0; i < m_BeforeRewardID.Length; i++)
        {
            m_BeforeRewardID[i] = -1;
        }
    }

    public void Initialize_RecordSort()
    {
        m_RankInfo.Clear();
        // Counts rows with a non-negative sort number; the next loop then looks for sort numbers 0
        // through num - 1 only, so a missing number adds no entry.
        int num = 0;
        for (int i = 0; i < BAchievement_PointTBL.GetTableCount(); i++)
        {
            AchievementPointInfo recordInfo = BAchievement_PointTBL.GetData((uint)i);
            if (recordInfo._SortNumber >= 0)
            {
                ++num;
            }
        }

        for (int i = 0; i < num; i++)
        {
            for (int j = 0; j < BAchievement_PointTBL.GetTableCount(); j++)
            {
                AchievementPointInfo recordInfo = BAchievement_PointTBL.GetData((uint)j);
                if (i == recordInfo._SortNumber)
                {
                    RankInfo info = new RankInfo();
                    info.m_PointTblID = (int)recordInfo._uID;
                    info.m_Point = Singlton<LeagueHandsPlayDataManager>.I.Update_PoiontRecord[info.m_PointTblID];
                    m_RankInfo.Add(info);

                    // Forces the inner loop to end, so only the first row matching each sort
                    // number is added.
                    j = BAchievement_PointTBL.GetTableCount();
                }
            }
        }

        // 유저의 포인트 합
        m_TotalPoint = 0;
        for (int i = 0; i < m_RankInfo.Count; i++)
        {
            m_TotalPoint += m_RankInfo[i].m_Point;
        }
    }

    public void SetBeforeRewardIdx(int nIdx, int nRewardID)
    {
        m_BeforeRewardID[nIdx] = nRewardID;
    }

    public void SetRewardIdx(int nRewardID, int nRewardState)
    {
        // The reward ID is used directly as the index into m_Rank.
        m_Rank[nRewardID].m_RewardState = nRewardState;
    }

    public void RankSlotInit()
    {
        // Unlike Initialize_RankSlot, this keeps the existing slots and their m_RewardState and
        // only clears the team fields.
        int nResultCount = 0;
        int nTeamSlotCount = 0;

        nResultCount = 0;
        for (; nResultCount < m_Rank.Count; nResultCount++)
        {
            nTeamSlotCount = 0;
            for (; nTeamSlotCount < 5; nTeamSlotCount++)
            {
                m_Rank[nResultCount].m_TeamLogo[nTeamSlotCount] = 0;
                m_Rank[nResultCount].m_Rate[nTeamSlotCount] = 0;
                m_Rank[nResultCount].m_Name[nTeamSlotCount] = string.Empty;
                m_Rank[nResultCount].m_ClearTime[nTeamSlotCount] = 0.0f;
            }
        }
    }
}
