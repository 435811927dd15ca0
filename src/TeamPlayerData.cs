/*
 * Holds one team's roster as four fixed arrays of PlayerCard slots (starting batters, starting
 * pitchers, sub batters, sub pitchers) plus a staff card. SetTeamData fills the slots from a BTeam
 * row and the player card table. The getters then read the slots, using GetTeam to fetch the
 * team's row from the current league level group when the NL fields m_NDHStartingBatterLineUp or
 * m_NDHSubBatter are needed. In NL the ninth batting slot is the rotation's starting pitcher. Slot
 * objects are created once and reused, so callers hold live references that Init, SetTeamData and
 * ClearRecord change in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TeamPlayerData
{
    public byte m_teamUID;

    public PlayerCard[] m_StartingBatterList;
    public PlayerCard[] m_StartingPitcherList;
    public PlayerCard[] m_SubBatterList;
    public PlayerCard[] m_SubPitcherList;

    /// <summary>
    /// Set only by SetTeamData, and read by GetStartingBatter_Tutorial and the staff setup; the
    /// other lineup getters use GetTeam instead.
    /// </summary>
    private BTeam m_TeamData;
    public StaffCard m_Staff;

    /// <summary>
    /// Every slot gets its own PlayerCard up front, so the other methods can call into slots
    /// without null checks and SetTeamData can refill them in place.
    /// </summary>
    public TeamPlayerData()
    {
        m_StartingBatterList = new PlayerCard[(int)BATTER_LINEUP.eBL_MAX];
        for (int i = 0; i < (int)BATTER_LINEUP.eBL_MAX; ++i)
        {
            m_StartingBatterList[i] = new PlayerCard();
        }

        m_StartingPitcherList = new PlayerCard[(int)STARTING_PITCHER_CARD.MAX];
        for (int i = 0; i < (int)STARTING_PITCHER_CARD.MAX; ++i)
        {
            m_StartingPitcherList[i] = new PlayerCard();
        }

        m_SubBatterList = new PlayerCard[(int)SUB_BATTER_CARD.MAX];
        for (int i = 0; i < (int)SUB_BATTER_CARD.MAX; ++i)
        {
            m_SubBatterList[i] = new PlayerCard();
        }

        m_SubPitcherList = new PlayerCard[(int)SUB_PITCHER_CARD.MAX];
        for (int i = 0; i < (int)SUB_PITCHER_CARD.MAX; ++i)
        {
            m_SubPitcherList[i] = new PlayerCard();
        }

        m_Staff = new StaffCard();
    }

    /// <summary>
    /// Clears the card objects in place rather than replacing them, so references handed out
    /// earlier now point at cleared cards.
    /// </summary>
    public void Init()
    {
        m_teamUID = 0;
        for (int i = 0; i < m_StartingBatterList.Length; i++)
        {
            m_StartingBatterList[i].Clear();
        }
        for (int i = 0; i < m_StartingPitcherList.Length; i++)
        {
            m_StartingPitcherList[i].Clear();
        }
        for (int i = 0; i < m_SubBatterList.Length; i++)
        {
            m_SubBatterList[i].Clear();
        }
        for (int i = 0; i < m_SubPitcherList.Length; i++)
        {
            m_SubPitcherList[i].Clear();
        }
    }

    /// <summary>
    /// Returns null when there is no current league level group, or when none of the group's teams
    /// has m_Team equal to m_teamUID. Group IDs missing from the team table are skipped.
    /// </summary>
    public BTeam GetTeam()
    {
        BTeamGroup teamGroup = BTeamGroupTBL.GetCurrentLeagueLevelGroup();
        if (teamGroup == null)
            return null;
       
        BTeamTBL teamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
        for (int i = 0; i < teamGroup.m_TeamUID.Length; i++)
        {
            BTeam teamData = null;
            if (teamTbl.FindFromTBL(teamGroup.m_TeamUID[i], out teamData))
            {
                if (teamData.m_Team == m_teamUID)
                    return teamData;
            }
        }
        return null;
    }

    /// <summary>
    /// Counts of 9, 5, 5 and 6 are fixed here, so each slot array and the matching BTeam arrays
    /// need at least that many entries. On a card ID missing from the player card table it logs and
    /// returns at once. The failing slot keeps its card ID without a player ID, later slots keep
    /// their earlier contents, and the staff card is not rebuilt.
    /// </summary>
    public void SetTeamData(BTeam teamData)
    {
        m_TeamData = teamData;
        m_teamUID = teamData.m_Team;

        BPlayerCard playerCardData = null;
        BPlayerCardTBL playerCardTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        byte STARTING_NUM = 9;
        for (int i = 0; i < STARTING_NUM; i++)
        {
            m_StartingBatterList[i].Clear();

            m_StartingBatterList[i].SetCardID(teamData.m_StartingBatterLineUp[i]);
            if (playerCardTbl.FindFromTBL(teamData.m_StartingBatterLineUp[i], out playerCardData) == false)
            {
                UnityEngine.Debug.LogError("BPlayerCardTBL ID not Exist!! ID : "+ teamData.m_StartingBatterLineUp[i]);
                return;
            }
            m_StartingBatterList[i].SetPlayerID(playerCardData.m_PlayerUID);

            // Batting order is 1-based, so slot 0 bats first.
            m_StartingBatterList[i].SetBattingOrder(i + 1);
            m_StartingBatterList[i].SetDefensePosition((int)teamData.m_BatterPosition[i]);
            m_StartingBatterList[i].SetTeamID(teamData.m_Team);
           
        }

        const int STARTING_PITCHER = 5;
        for (int i = 0; i < STARTING_PITCHER; i++)
        {
            m_StartingPitcherList[i].Clear();

            m_StartingPitcherList[i].SetCardID(teamData.m_StartingPitcher[i]);
            if (playerCardTbl.FindFromTBL(teamData.m_StartingPitcher[i], out playerCardData) == false)
            {
                UnityEngine.Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + teamData.m_StartingPitcher[i]);
                return;
            }
            m_StartingPitcherList[i].SetPlayerID(playerCardData.m_PlayerUID);

            m_StartingPitcherList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
            m_StartingPitcherList[i].SetTeamID(teamData.m_Team);
        }

        const int SUB_BATTER = 5;
        for (int i = 0; i < SUB_BATTER; i++)
        {
            m_SubBatterList[i].Clear();

            m_SubBatterList[i].SetCardID(teamData.m_SubBatter[i]);
            if (playerCardTbl.FindFromTBL(teamData.m_SubBatter[i], out playerCardData) == false)
            {
                UnityEngine.Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + teamData.m_SubBatter[i]);
                return;
            }
            m_SubBatterList[i].SetPlayerID(playerCardData.m_PlayerUID);

            m_SubBatterList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER);
            m_SubBatterList[i].SetTeamID(teamData.m_Team);
        }

        const int SUB_PITCHER = 6;
        for (int i = 0; i < SUB_PITCHER; i++)
        {
            m_SubPitcherList[i].Clear();

            m_SubPitcherList[i].SetCardID(teamData.m_SubPitcher[i]);
            if (playerCardTbl.FindFromTBL(teamData.m_SubPitcher[i], out playerCardData) == false)
            {
                UnityEngine.Debug.LogError("BPlayerCardTBL ID not Exist!! ID : " + teamData.m_SubPitcher[i]);
                return;
            }
            m_SubPitcherList[i].SetPlayerID(playerCardData.m_PlayerUID);

            m_SubPitcherList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER);
            m_SubPitcherList[i].SetTeamID(teamData.m_Team);
        }

        // The staff card is rebuilt from the team row's staff ID, with a zeroed array sized by
        // PLAYERCARD_ADD_STAT.MAX.
        int StaffCardUID = m_TeamData.m_StaffID;

        int[] uiSkillCardArr = new int[(int)PLAYERCARD_ADD_STAT.MAX];
        for (int i = 0; i < uiSkillCardArr.Length; i++)
            uiSkillCardArr[i] = 0;

        m_Staff.Init(0, StaffCardUID, 0, 200, 0, uiSkillCardArr);
    }

    /// <summary>
    /// Calls ClearRecord on every slot of all four lists, unlike Init, which calls Clear.
    /// </summary>
    public void ClearRecord()
    {
        // m_teamUID is kept, so GetTeam still finds this roster's team.
        for (int i = 0; i < m_StartingBatterList.Length; i++)
        {
            m_StartingBatterList[i].ClearRecord();
        }
        for (int i = 0; i < m_StartingPitcherList.Length; i++)
        {
            m_StartingPitcherList[i].ClearRecord();
        }
        for (int i = 0; i < m_SubBatterList.Length; i++)
        {
            m_SubBatterList[i].ClearRecord();
        }
        for (int i = 0; i < m_SubPitcherList.Length; i++)
        {
            m_SubPitcherList[i].ClearRecord();
        }
    }

    /// <summary>
    /// For NL, looks up the team row's m_NDHSubBatter[idx] card among the starting batters first,
    /// then the sub batters, and returns the first match; a null team row returns null with no log.
    /// Other leagues return sub slot idx directly. When NL finds no match, it reports the team, the
    /// wanted card ID and every starting and sub card ID, then falls back to a sub slot.
    /// </summary>
    public PlayerCard GetSubBatter(int idx, TEAM_LEAGUE eType)
    {
        uint outTeamUID = 0;
        uint outSubBatter = 0;
        if (eType == TEAM_LEAGUE.NL)
        {
            BTeam Team = GetTeam();
            if (Team == null)
                return null;


            for (int i = 0; i < m_StartingBatterList.Length; ++i)
            {
                if (m_StartingBatterList[i].GetCardID() == Team.m_NDHSubBatter[idx])
                {
                    return m_StartingBatterList[i];
                }
            }
            for (int i = 0; i < m_SubBatterList.Length; ++i)
            {
                if (m_SubBatterList[i].GetCardID() == Team.m_NDHSubBatter[idx])
                {
                    return m_SubBatterList[i];
                }
            }

            outTeamUID = Team.m_UID;
            outSubBatter = Team.m_NDHSubBatter[idx];
        }
        else
        {
            outTeamUID = m_SubBatterList[idx].GetTeamID();
            outSubBatter = m_SubBatterList[idx].GetCardID();

            return m_SubBatterList[idx];
        }

        // The report numbers slots from 1 and lists starting batters, then sub batters, each
        // section starting on a new line.
        string LogString = string.Format("OtherTeamPlayerData GetSubBatter not find idx={0}, league={1}, teamID = {2}, find Player = {3}", idx, eType.ToString(), outTeamUID, outSubBatter);
        LogString += string.Format("{0}-------------------- STARTBATTER  ", Environment.NewLine);
        for (int i = 0; i < m_StartingBatterList.Length; ++i)
        {
            LogString += string.Format("/ {0}:{1} ", i+1 , m_StartingBatterList[i].GetCardID());
        }
        LogString += string.Format("{0}-------------------- SUBBATTER  ", Environment.NewLine);
        for (int i = 0; i < m_SubBatterList.Length; ++i)
        {
            LogString += string.Format("/ {0}:{1} ", i+1, m_SubBatterList[i].GetCardID());
        }
        GlobalData.GetLevelManager().ReportLogFile(LogString);

        // Clamps only the upper end of the fallback index: idx 7 returns m_SubBatterList[4].
        if (idx > 4)
            idx = 4;

        return m_SubBatterList[idx];
    }

    /// <summary>
    /// Reads the NL lineup from m_TeamData, so SetTeamData must have run, but no current league
    /// level group is needed. Slot eBL_NUM_9 returns the starting pitcher at pitcherRot. Any other
    /// slot returns the batter whose card ID matches that lineup slot; with no match, or outside
    /// NL, it returns the batter at idx.
    /// </summary>
    public PlayerCard GetStartingBatter_Tutorial(int idx, TEAM_LEAGUE eType, int pitcherRot)
    {
        if (eType == TEAM_LEAGUE.NL)
        {
            if (idx == (int)BATTER_LINEUP.eBL_NUM_9)
            {
                return m_StartingPitcherList[pitcherRot];
            }
            else
            {
                for (int i = 0; i < m_StartingBatterList.Length; ++i)
                {
                    if (m_StartingBatterList[i].GetCardID() == m_TeamData.m_NDHStartingBatterLineUp[idx])
                    {
                        return m_StartingBatterList[i];
                    }
                }
            }
        }
        return m_StartingBatterList[idx];
    }

    /// <summary>
    /// In NL, slot eBL_NUM_9 returns the rotation pitcher with no position change, while other
    /// slots find the batter by m_NDHStartingBatterLineUp[idx]. A mismatched position is logged and
    /// then overwritten, so the team row's position is the one returned. An NL slot with no match
    /// falls through to the plain slot idx.
    /// </summary>
    public PlayerCard GetStartingBatter(int idx, TEAM_LEAGUE eType, int pitcherRot)
    {
        // Team can be null here for non-NL leagues; the card is then returned without the
        // position check.
        BTeam Team = GetTeam();
        if (eType == TEAM_LEAGUE.NL)
        {
            if (Team == null)
                return null;

            if (idx == (int)BATTER_LINEUP.eBL_NUM_9)
            {
                return m_StartingPitcherList[pitcherRot];
            }
            else
            {

                for (int i = 0; i < m_StartingBatterList.Length; ++i)
                {
                    if (m_StartingBatterList[i].GetCardID() == Team.m_NDHStartingBatterLineUp[idx])
                    {
                        // The position index is i, where the card sits in the roster, not idx.
                        // Example: lineup slot 2 holding the card stored at roster slot 5 gets
                        // m_BatterPosition[5].
                        if (m_StartingBatterList[i].GetDefensePosition() != (int)Team.m_BatterPosition[i])
                            UnityEngine.Debug.LogError("not match position ndh");
                        m_StartingBatterList[i].SetDefensePosition((int)Team.m_BatterPosition[i]);
                        return m_StartingBatterList[i];
                    }
                }
            }
        }

        if (Team == null)
            return m_StartingBatterList[idx];

        if (m_StartingBatterList[idx].GetDefensePosition() != (int)Team.m_BatterPosition[idx])
            UnityEngine.Debug.LogError("not match position");

        m_StartingBatterList[idx].SetDefensePosition((int)Team.m_BatterPosition[idx]);

        return m_StartingBatterList[idx];
    }

    /// <summary>
    /// For NL, builds a new array in which each roster batter goes to the slot j whose
    /// m_NDHStartingBatterLineUp entry holds its card ID, and slot eBL_NUM_9 gets the rotation
    /// pitcher. Lineup slots with no matching card stay null, and so does the pitcher slot if
    /// nothing matches at all. Other leagues get the roster array itself, not a copy, so writes to
    /// it change this roster.
    /// </summary>
    public PlayerCard[] GetStartingBatterList(TEAM_LEAGUE eType, int pitcherRot)
    {
        if (eType == TEAM_LEAGUE.NL)
        {
            BTeam Team = GetTeam();
            if (Team == null)
                return null;

            PlayerCard[] ndhStartingBatterList = new PlayerCard[(int)BATTER_LINEUP.eBL_MAX];
            for (int i = 0; i < m_StartingBatterList.Length; ++i)
            {
                for (int j = 0; j < m_StartingBatterList.Length; ++j)
                {
                    if (m_StartingBatterList[i].GetCardID() == Team.m_NDHStartingBatterLineUp[j])
                    {
                        ndhStartingBatterList[j] = m_StartingBatterList[i];
                        ndhStartingBatterList[(int)BATTER_LINEUP.eBL_NUM_9] = m_StartingPitcherList[pitcherRot];
                    }
                }
            }
            return ndhStartingBatterList;
        }
        else
        {
            return m_StartingBatterList;
        }
    }

    /// <summary>
    /// Fills the starting pitcher slot from the rotation and copies the sub pitchers in order from
    /// ePT_SUB_PITCHER_1 onward. PITCHER_ORDER.MAX must leave room for all of them, and unfilled
    /// slots stay null.
    /// </summary>
    public void GetStartingPitcherList(out PlayerCard[] cardList, int pitcherRot)
    {
        cardList = new PlayerCard[(int)PITCHER_ORDER.MAX];

        cardList[(int)PITCHER_ORDER.ePT_STARTING_PITCHER] = m_StartingPitcherList[pitcherRot];

        int idx = (int)PITCHER_ORDER.ePT_SUB_PITCHER_1;
        for (int i = 0; i < m_SubPitcherList.Length; i++)
        {
            cardList[idx] = m_SubPitcherList[i];
            idx++;
        }
    }

    /// <summary>
    /// Searches starting batters, starting pitchers, sub batters, then sub pitchers, and returns
    /// the first card with that ID, so a card present in two lists resolves to the earlier one. No
    /// match logs and returns null.
    /// </summary>
    public PlayerCard GetPlayerData(uint cardID)
    {
        for (int i = 0; i < m_StartingBatterList.Length; ++i)
        {
            if (m_StartingBatterList[i].GetCardID() == cardID)
            {
                return m_StartingBatterList[i];
            }
        }
        for (int i = 0; i < m_StartingPitcherList.Length; ++i)
        {
            if (m_StartingPitcherList[i].GetCardID() == cardID)
            {
                return m_StartingPitcherList[i];
            }
        }
        for (int i = 0; i < m_SubBatterList.Length; ++i)
        {
            if (m_SubBatterList[i].GetCardID() == cardID)
            {
                return m_SubBatterList[i];
            }
        }
        for (int i = 0; i < m_SubPitcherList.Length; ++i)
        {
            if (m_SubPitcherList[i].GetCardID() == cardID)
            {
                return m_SubPitcherList[i];
            }
        }
        UnityEngine.Debug.Log("Not find PlayerCard UID : " + cardID);
        return null;
    }

    /// <summary>
    /// Lists every slot in the same fixed order that GetPlayerData searches, including cleared
    /// slots, as references rather than copies.
    /// </summary>
    public void GetEquipPlayerList(out List<PlayerCard> cardList)
    {
        cardList = new List<PlayerCard>();
        for (int i = 0; i < m_StartingBatterList.Length; i++)
        {
            cardList.Add(m_StartingBatterList[i]);
        }
        for (int i = 0; i < m_StartingPitcherList.Length; i++)
        {
            cardList.Add(m_StartingPitcherList[i]);
        }
        for (int i = 0; i < m_SubBatterList.Length; i++)
        {
            cardList.Add(m_SubBatterList[i]);
        }
        for (int i = 0; i < m_SubPitcherList.Length; i++)
        {
            cardList.Add(m_SubPitcherList[i]);
        }
    }

    /// <summary>
    /// Drops repeats with List.Contains, which uses PlayerCard's Equals, keeping the first
    /// occurrence and the original order.
    /// </summary>
    public void GetUniqueEquipPlayerList(out List<PlayerCard> nOutCardList)
    {
        List<PlayerCard> equipPlayerList;
        GetEquipPlayerList(out equipPlayerList);

        nOutCardList = new List<PlayerCard>();

        int count = equipPlayerList.Count;
        for (int i = 0; i < count; i++)
        {
            if (nOutCardList.Contains(equipPlayerList[i]) == false)
                nOutCardList.Add(equipPlayerList[i]);
        }
    }

    /// <summary>
    /// Reports array capacity, not how many slots hold a card; an unlisted type gives 0.
    /// </summary>
    public int GetPlayerCardCount(BPLAYER_CARD_TYPE type)
    {
        switch (type)
        {
            case BPLAYER_CARD_TYPE.ePT_STARTING_BATTER:
                return m_StartingBatterList.Length;
            case BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER:
                return m_StartingPitcherList.Length;
            case BPLAYER_CARD_TYPE.ePT_SUB_BATTER:
                return m_SubBatterList.Length;
            case BPLAYER_CARD_TYPE.ePT_SUB_PITCHER:
                return m_SubPitcherList.Length;
        }
        return 0;
    }

    /// <summary>
    /// An unlisted type gives null. The index is not range-checked here, so an out-of-range value
    /// throws from the array access.
    /// </summary>
    public PlayerCard GetPlayerCard(BPLAYER_CARD_TYPE type, int index)
    {
        switch (type)
        {
            case BPLAYER_CARD_TYPE.ePT_STARTING_BATTER:
                return m_StartingBatterList[index];
            case BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER:
                return m_StartingPitcherList[index];
            case BPLAYER_CARD_TYPE.ePT_SUB_BATTER:
                return m_SubBatterList[index];
            case BPLAYER_CARD_TYPE.ePT_SUB_PITCHER:
                return m_SubPitcherList[index];
        }
        return null;
    }

    public StaffCard GetStaffCard()
    {
        return m_Staff;
    }
}
