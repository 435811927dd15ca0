/*
 * Tracks league career missions for one simulated player. Each mission's target count is compared
 * with the player card's career total and today's record. Missions that take several steps are
 * kept as CAREERINFO entries in m_CareercompleteList, the list on the league simulation manager
 * reached through GlobalData. CheckRecord or CheckRecordEx fills player.datalist with missions
 * whose check result matches a requested state, running the checks with a type or end type of 0;
 * CheckCurrentCompleteRecord later runs them again with 1, marks finished entries and drops
 * finished and failed ones. CheckCompletePitcherRecord walks the shared entry list to settle READY
 * pitcher entries, then settles win and save missions. Many checks both read and write the shared
 * list, so the order of calls within a game decides which entries exist when each check runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class LeagueMissionManager
{
    public bool BCurrentSuccess;

    /// <summary>
    /// Rebuilds player.datalist from the whole mission table. Each mission is checked with a type
    /// or end type of 0 and is added, tagged with the requested state, when the returned state
    /// holds every bit of that state, that is when (result &amp; state) == state. The home/away
    /// test reads the league manager from GlobalData, not the manager argument. lineup is passed on
    /// to the back-to-back and all-hit checks, where -1 makes them return NONE.
    /// </summary>
    public void CheckRecord(AISimulationManager manager, AISimulationPlayer player, CareerMissionState state, int lineup)
    {
        // Read again on each call. The loop walks it in row order, so that order is also the order
        // in which entries land in datalist.
        List<CareerMissionData> m_CareerMission = CareerMissionTBL.GetData();
        List<LeagueMissionData> datalist = player.datalist;
        // Clearing first means the list reflects only this call. CheckRecordEx clears the same
        // list, so the two calls do not add up: whichever runs last decides what the list holds.
        datalist.Clear();

        PlayerCard pc = player.GetPlayerCardInfo();
        // The base info is built from the card ID only to read the main position. That position
        // decides between the pitcher branch and the non-pitcher branch below.
        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
        playerInfo.initialize(pc.GetCardID());

        // Ends false when the inning type is eIT_TOP and g_bMyHomeGround is set, or when it is not
        // eIT_TOP and g_bMyHomeGround is clear; the two other combinations leave it true. Pitcher
        // missions are looked at only when it ends false.
        bool bMyHome = true;
        {
            // The inner braces only scope this local. It is the same league manager that every
            // check below reads through GlobalData.
            AISimulationManager leaguemgr = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
            {
                if (leaguemgr.m_InningType == INNING_TYPE.eIT_TOP)
                {
                    if (GlobalData.g_bMyHomeGround)
                    {
                        bMyHome = false;
                    }
                }
                else if (!GlobalData.g_bMyHomeGround)
                {
                    bMyHome = false;
                }
            }
        }

        // Every table row is visited once. A row reaches at most one switch case, so a mission
        // enters datalist at most once per call.
        for (int i = 0; i < m_CareerMission.Count; i++)
        {
            // position is one-based. A value of 2 selects the pitcher branch; any other value, 1
            // included, falls to the non-pitcher branch.
            if ((m_CareerMission[i].position - 1) == 1)
            {
                if (bMyHome == false)
                {
                    // i현재 순서 포지션이랑 체크 타입이랑 맞는걸 체크해서 select에 넣는다.
                    if (playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER || playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER)
                    {
                        // The trailing 0 passed to the inning-gated checks lets them register a
                        // READY entry in the shared list when their start condition holds, unless
                        // the game runs in text broadcast. Types not listed here, batter types
                        // included, are ignored in this branch.
                        switch (m_CareerMission[i].completetype)
                        {
                            // CheckWin returns READY only when this card is exactly one win short
                            // of the target and is currently in line for the win; it never writes
                            // the shared list.
                            case CareerType.CAREER_GET_P_WIN:
                                //if 승리 투수가 내꺼이면 or 블론세이브 면서 패전처리가되면 패투가 내꺼이면
                                if ((CheckWin(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_SAVE:
                                // CheckSave returns READY only from the ninth inning on, when this
                                // card's career saves are one short. The rest of its test looks at
                                // the current pitcher of the team it picks, not at this card.
                                if ((CheckSave(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_STRIKEOUTS:
                                // Goes through Check. A target reached within this game returns
                                // CURRENTGAMECOMPLETE and, as a side effect, writes a marker or a
                                // completed entry to the shared list.
                                if ((CheckStrikeOut(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_OUT:
                                // Same pattern as strikeouts, using the OUTS record and a
                                // different hands-play record index to gate the marker.
                                if ((CheckOut(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_PERFECTGAME:
                                // Registers a READY perfect-game attempt only in inning 7, and
                                // only if this card is the starter with no P_HITS and no P_BALLS
                                // today.
                                if ((CheckPerfectGame(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_NOOUTFULLBASE:
                                // Opens an attempt only when there are no outs and three runners,
                                // and stores the inning, the inning type and the batting team's
                                // score instead of card data.
                                if ((CheckNoOutFullBase(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_QS_NOT_ALLOWARUN:
                                // Registers in inning 7 while the score of the team picked by
                                // IsMyHomeGround() is still zero. count and uid are stored but not
                                // compared later.
                                if ((Check6InningNoRun(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_H_NOHITNORUN:
                                // Registration here is not tied to the type argument and is
                                // allowed in any inning from 7 on.
                                if ((CheckNoHitNoRun(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_SHO:
                                // Registers in inning 7 while the opposing team's score is zero
                                // and this card is the starter.
                                if ((CheckSHO(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_CG:
                                // Registers in inning 7 whenever this card is the starter; no
                                // score is tested.
                                if ((CheckCG(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                            case CareerType.CAREER_GET_P_QS:
                                // Registers in inning 6, not 7, while the opponent has 3 runs or
                                // fewer and this card is the starter.
                                if ((CheckQS(pc, m_CareerMission[i].completecount, m_CareerMission[i].UID, 0) & state) == state)
                                {
                                    datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                                }
                                break;
                        }
                    }
                }
            }
            else
            {
                // Pitchers never receive non-pitcher missions. This continue skips them for every
                // row whose position is not 2, so those rows never reach the switch.
                if (playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER || playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER)
                {
                    continue;
                }
                // Count missions pass only the target count. The streak-style missions further
                // down pass an end type of 0 and never use Check.
                switch ((CareerType)m_CareerMission[i].completetype)
                {
                    case CareerType.CAREER_GET_B_HIT1:
                        // Count checks compare the target with the career total plus today's
                        // value. READY therefore means exactly one more of that record would reach
                        // the target.
                        if ((Check1Hit(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_B_HIT2:
                        if ((Check2Hit(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_B_HIT3:
                        if ((Check3Hit(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_B_HOMERUN:
                        // Example: count 30, career total 27 and 2 today gives 29 = 30 - 1, so
                        // CheckHomerun returns READY.
                        if ((CheckHomerun(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_B_HIT:
                        // Hits come from GetHits on the record objects, not from a single
                        // PLAYERCARD_RECORD value as in the other count checks.
                        if ((CheckHit(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_B_RBI:
                        if ((CheckRBI(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_B_CLUB:
                        // Needs both home runs and steals to reach count. The READY case allows
                        // only home runs to be the one short; see Check2.
                        if ((CheckClub(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.GET_H_CYCLING_HIT:
                        // Only today's record counts toward this mission, never the career total;
                        // see CheckCyclingHit.
                        if ((CheckCyclingHit(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_H_HOMERUN_DOUBLE:
                        // With end type 0, a HOMERUN in the card's latest at-bat registers a READY
                        // entry for this card and count.
                        if ((CheckHomerunDouble(pc, /*endType*/0, m_CareerMission[i].completecount, m_CareerMission[i].UID) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_H_BACKTOBACK:
                        // lineup is the current batting slot and is used to find the previous
                        // slots. -1 makes this check return NONE.
                        if ((CheckBackToBack(pc, /*endType*/0, m_CareerMission[i].completecount, m_CareerMission[i].UID, lineup) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_H_HIT_ALL:
                        // With end type 0, the slot at lineup is skipped, so READY means every
                        // other slot's latest at-bat was a hit.
                        if ((CheckHitAll(pc, /*endType*/0, m_CareerMission[i].completecount, m_CareerMission[i].UID, lineup) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.GET_H_HITTING_STREAK:
                        // Registers READY once the card's last three at-bats were all hits, unless
                        // an entry for this card already exists.
                        if ((CheckHittingStreak(pc, /*endType*/0, m_CareerMission[i].completecount, m_CareerMission[i].UID) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Same filtering pattern as CheckRecord, but only for position 1 rows, only for the steal
    /// mission and the steal-first club mission, and with no home/away gate. Because it also clears
    /// player.datalist, calling it after CheckRecord discards that call's entries.
    /// </summary>
    public void CheckRecordEx(AISimulationManager manager, AISimulationPlayer player, CareerMissionState state)
    {
        List<CareerMissionData> m_CareerMission = CareerMissionTBL.GetData();
        List<LeagueMissionData> datalist = player.datalist;
        // Clears the list that CheckRecord fills.
        datalist.Clear();

        PlayerCard pc = player.GetPlayerCardInfo();
        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
        playerInfo.initialize(pc.GetCardID());

        for (int i = 0; i < m_CareerMission.Count; i++)
        {
            // Unlike CheckRecord's else branch, which takes any position other than 2, this
            // matches position 1 only.
            if ((m_CareerMission[i].position - 1) == 0)
            {
                if (playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER || playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_SUB_PITCHER)
                {
                    continue;
                }

                // Only two types are handled. Every other position 1 mission is ignored by this
                // method.
                switch ((CareerType)m_CareerMission[i].completetype)
                {
                    case CareerType.CAREER_GET_B_STEAL_SUCCESS:
                        // READY when the career total plus today's steals is exactly one below
                        // count.
                        if ((CheckSteal(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                    case CareerType.CAREER_GET_S_CLUB:
                        // Steals are the primary count here and home runs the secondary, the
                        // reverse of CAREER_GET_B_CLUB.
                        if ((CheckClubS(pc, m_CareerMission[i].completecount) & state) == state)
                        {
                            datalist.Add(new LeagueMissionData(state, m_CareerMission[i]));
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Settles pitcher missions in two passes. The first acts on each READY entry of the shared
    /// list, calling its check with the player's own card, the entry's count and MissionUID, and
    /// type 1, so the inning-gated checks decide an open entry instead of registering a new one.
    /// The second pass settles win and save missions straight from the table. Return values are
    /// discarded; the only effect is what the checks write to m_CareercompleteList.
    /// </summary>
    public void CheckCompletePitcherRecord(AISimulationPlayer player, bool bAI = false)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // Count is read again on each pass, so entries the checks append during the loop are also
        // visited. Only READY ones are acted on.
        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            // Entries already completed or failed are left alone.
            if (manager.m_CareercompleteList[i].eState != CareerMissionState.READY)
            {
                continue;
            }

            // Each case is resolved with type 1: an existing READY entry is decided, and no new
            // attempt is opened from here.
            switch (manager.m_CareercompleteList[i].type)
            {
                // Hitting-streak, win and save entries are not resolved in this loop; wins and
                // saves are settled by the table pass below.
                case CareerType.GET_H_HITTING_STREAK:
                    break;
                case CareerType.CAREER_GET_P_WIN:
                    break;
                case CareerType.CAREER_GET_P_SAVE:
                    break;
                case CareerType.CAREER_GET_P_STRIKEOUTS:
                    // The entry's count and MissionUID become the check's target count and mission
                    // UID, so a completion recorded from here carries the same mission identity.
                    CheckStrikeOut(player.GetPlayerCardInfo(), manager.m_CareercompleteList[i].count, manager.m_CareercompleteList[i].MissionUID, 1);
                    break;
                case CareerType.CAREER_GET_P_OUT:
                    CheckOut(player.GetPlayerCardInfo(), manager.m_CareercompleteList[i].count, manager.m_CareercompleteList[i].MissionUID, 1);
                    break;
                case CareerType.CAREER_GET_P_PERFECTGAME:
                    CheckPerfectGame(player.GetPlayerCardInfo(), manager.m_CareercompleteList[i].count, manager.m_CareercompleteList[i].MissionUID, 1);
                    break;
                case CareerType.CAREER_GET_H_NOHITNORUN:
                    CheckNoHitNoRun(player.GetPlayerCardInfo(), manager.m_CareercompleteList[i].count, manager.m_CareercompleteList[i].MissionUID, 1);
                    break;
                case CareerType.CAREER_GET_P_SHO:
                    CheckSHO(player.GetPlayerCardInfo(), manager.m_CareercompleteList[i].count, manager.m_CareercompleteList[i].MissionUID, 1);
                    break;
                case CareerType.CAREER_GET_P_CG:
                    CheckCG(player.GetPlayerCardInfo(), manager.m_CareercompleteList[i].count, manager.m_CareercompleteList[i].MissionUID, 1);
                    break;
                case CareerType.CAREER_GET_P_QS:
                    CheckQS(player.GetPlayerCardInfo(), manager.m_CareercompleteList[i].count, manager.m_CareercompleteList[i].MissionUID, 1);
                    break;
                case CareerType.CAREER_GET_P_NOOUTFULLBASE:
                    // With bAI set, the bases-loaded-no-out mission is not advanced. Its READY entry
                    // holds the inning and the score, so the mission's count and UID come from its row.
                    if (!bAI)
                    {
                        CareerMissionData noOutFullBase = CareerMissionTBL.GetData(CareerType.CAREER_GET_P_NOOUTFULLBASE);
                        CheckNoOutFullBase(player.GetPlayerCardInfo(), noOutFullBase.completecount, noOutFullBase.UID, 1);
                    }
                    break;
                default:
                    break;
            }
        }

        // Second pass over the mission table. Every position 2 win or save mission is settled,
        // whether or not it is in player.datalist.
        List<CareerMissionData> m_CareerMission = CareerMissionTBL.GetData();
        for (int i = 0; i < m_CareerMission.Count; i++)
        {
            if (m_CareerMission[i].position - 1 == 1)
            {
                switch (m_CareerMission[i].completetype)
                {
                    case CareerType.CAREER_GET_P_WIN:
                        // CheckWinEnd looks at every pitcher on the lineup of the team whose UID
                        // matches m_MyTeamData, not just at this player.
                        CheckWinEnd(m_CareerMission[i].completecount, m_CareerMission[i].UID);
                        break;
                    case CareerType.CAREER_GET_P_SAVE:
                        // CheckSaveEnd looks only at this player's card.
                        CheckSaveEnd(player.GetPlayerCardInfo(), m_CareerMission[i].completecount, m_CareerMission[i].UID);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Re-checks the entries in player.datalist with type or end type 1, then removes every entry
    /// that finished (CURRENTGAMECOMPLETE) or failed (NONE). Returns true when at least one
    /// finished during this call. Pitcher-position entries are re-checked whatever their stored
    /// state; non-pitcher entries only while READY. If lineup is not -1, the whole list is emptied
    /// before returning.
    /// </summary>
    public bool CheckCurrentCompleteRecord(AISimulationPlayer player, int lineup)
    {
        // The same list instance CheckRecord or CheckRecordEx filled, so entry states written here
        // are seen by later calls until it is cleared.
        List<LeagueMissionData> datalist = player.datalist;
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        for (int i = 0; i < datalist.Count; i++)
        {
            // Position 2 entries. The win, save and hitting-streak cases change nothing, so those
            // entries survive the sweep below unless lineup empties the list.
            if (datalist[i].data.position - 1 == 1)
            {
                switch (datalist[i].data.completetype)
                {
                    case CareerType.GET_H_HITTING_STREAK:
                        break;
                    case CareerType.CAREER_GET_P_WIN:
                        break;
                    case CareerType.CAREER_GET_P_SAVE:
                        break;
                    case CareerType.CAREER_GET_P_STRIKEOUTS:

                        // Only a CURRENTGAMECOMPLETE result changes the entry. CheckStrikeOut
                        // already writes the shared list itself, so no AddCareerComplete call
                        // follows.
                        if (CheckStrikeOut(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_P_OUT:
                        
                        if (CheckOut(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_P_PERFECTGAME:
                        if (CheckPerfectGame(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            // Perfect game, no-hit, shutout and complete game also go through
                            // AddCareerComplete. It adds nothing when an entry with the same type,
                            // card unique ID and count exists, and that includes the entry the
                            // check registered for this card and count.
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_H_NOHITNORUN:
                        if (CheckNoHitNoRun(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_P_SHO:
                        if (CheckSHO(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_P_CG:
                        if (CheckCG(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_P_QS:
                        // QS completion is written to the shared entry by CheckQS, so only the
                        // list entry is updated here.
                        if (CheckQS(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_P_NOOUTFULLBASE:
                        // Only CURRENTGAMECOMPLETE is copied. A failed bases-loaded attempt
                        // returns NONE, which leaves this entry's stored state as it was.
                        if (CheckNoOutFullBase(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_P_QS_NOT_ALLOWARUN:
                        // Unlike the other pitcher cases, a NONE result is copied too, so a run
                        // allowed drops this entry in the sweep. READY is not copied.
                        CareerMissionState career = Check6InningNoRun(player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID, 1);
                        if (career == CareerMissionState.CURRENTGAMECOMPLETE || career == CareerMissionState.NONE)
                        {
                            datalist[i].state = career;
                        }
                        break;
                }
            }
            else if (datalist[i].data.position - 1 == 0 && datalist[i].state == CareerMissionState.READY)
            {
                // Non-pitcher entries are re-checked only at position 1 and only while READY;
                // entries of any other position are left untouched.
                switch (datalist[i].data.completetype)
                {
                    case CareerType.CAREER_GET_B_HIT1:
                        // Completion is judged by Check on the career total plus today. The result
                        // is recorded through AddCareerComplete before the entry is marked, keyed
                        // by card unique ID, count and the mission UID.
                        if (Check1Hit(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_B_HIT2:
                        if (Check2Hit(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_B_HIT3:
                        if (Check3Hit(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_B_HOMERUN:
                        if (CheckHomerun(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_B_HIT:
                        if (CheckHit(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_B_STEAL_SUCCESS:
                        // Steal and steal-first club entries reach this list only through
                        // CheckRecordEx.
                        if (CheckSteal(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_B_RBI:
                        if (CheckRBI(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_B_CLUB:
                        if (CheckClub(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_S_CLUB:
                        // Reaches CURRENTGAMECOMPLETE when steals and home runs, each career plus
                        // today, are both at least count.
                        if (CheckClubS(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.GET_H_CYCLING_HIT:
                        // CheckCyclingHit returns CURRENTGAMECOMPLETE once today's B_CYCLINGHIT
                        // meets count, or when all four hit records today are at least count.
                        if (CheckCyclingHit(player.GetPlayerCardInfo(), datalist[i].data.completecount) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            AddCareerComplete(datalist[i].data.completetype, player.GetPlayerCardInfo(), datalist[i].data.completecount, datalist[i].data.UID);
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_H_HOMERUN_DOUBLE:
                        // End type 1 settles the streak-style missions. Those checks append their
                        // own entries, so no AddCareerComplete call is made.
                        if (CheckHomerunDouble(player.GetPlayerCardInfo(), /*endType*/1, datalist[i].data.completecount, datalist[i].data.UID) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_H_BACKTOBACK:
                        // The same lineup used at registration must be passed here, since it picks
                        // the previous slot. With -1 the check returns NONE and the entry stays
                        // READY.
                        if (CheckBackToBack(player.GetPlayerCardInfo(), /*endType*/1, datalist[i].data.completecount, datalist[i].data.UID, lineup) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.CAREER_GET_H_HIT_ALL:
                        if (CheckHitAll(player.GetPlayerCardInfo(), /*endType*/1, datalist[i].data.completecount, datalist[i].data.UID, lineup) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                    case CareerType.GET_H_HITTING_STREAK:
                        if (CheckHittingStreak(player.GetPlayerCardInfo(), /*endType*/1, datalist[i].data.completecount, datalist[i].data.UID) == CareerMissionState.CURRENTGAMECOMPLETE)
                        {
                            datalist[i].state = CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        break;
                }
            }
        }

        // Set only by the sweep, from states written above or carried over from CheckRecord's
        // state argument.
        bool bCurrentSuccess = false;

        int j = 0;
        // The index advances only when an entry is kept, because removal shifts later entries
        // down. Example with states [CURRENTGAMECOMPLETE, READY, NONE]: index 0 is removed and the
        // READY entry moves to 0 and is kept; then the NONE entry now at 1 is removed. One entry
        // is left and the result is true.
        while(j < datalist.Count)
        {
            if (datalist[j].state == CareerMissionState.CURRENTGAMECOMPLETE)
            {
                // The success flag is raised only for entries removed as finished, not for those
                // removed as failed.
                datalist.Remove(datalist[j]);
                bCurrentSuccess = true;
            }
            else if (datalist[j].state == CareerMissionState.NONE)
            {
                datalist.Remove(datalist[j]);
            }
            else
            {
                j++;
            }
        }

        // Any lineup other than -1 empties the list, READY entries included, so only the -1 path
        // carries open entries into the next call.
        if (lineup != -1)
        {
            player.datalist.Clear();
        }
        return bCurrentSuccess;
    }

    /// <summary>
    /// Successful steals, compared by Check with the career total and today's count.
    /// </summary>
    private CareerMissionState CheckSteal(PlayerCard card, int count)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);

        return Check(count, Total, Today);
    }

    /// <summary>
    /// Career and today home run counts, compared by Check.
    /// </summary>
    private CareerMissionState CheckHomerun(PlayerCard card, int count)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN);

        return Check(count, Total, Today);
    }

    /// <summary>
    /// Uses the record objects' GetHits on both the total and today's record.
    /// </summary>
    private CareerMissionState CheckHit(PlayerCard card, int count)
    {
        int Total = card.GetTotalRecord().GetHits();
        int Today = card.GetTodayRecord().GetHits();

        return Check(count, Total, Today);
    }

    /// <summary>
    /// HIT1 counts only; HIT2 and HIT3 have their own checks below.
    /// </summary>
    private CareerMissionState Check1Hit(PlayerCard card, int count)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.HIT1);

        return Check(count, Total, Today);
    }

    private CareerMissionState Check2Hit(PlayerCard card, int count)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.HIT2);

        return Check(count, Total, Today);
    }

    private CareerMissionState Check3Hit(PlayerCard card, int count)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.HIT3);

        return Check(count, Total, Today);
    }

    /// <summary>
    /// Runs batted in, compared the same way through Check.
    /// </summary>
    private CareerMissionState CheckRBI(PlayerCard card, int count)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.RBI);

        return Check(count, Total, Today);
    }

    /// <summary>
    /// Uses only today's record. B_CYCLINGHIT is the number already achieved today, and the four
    /// hit records are each compared with count, not with one.
    /// </summary>
    private CareerMissionState CheckCyclingHit(PlayerCard card, int count)
    {
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.B_CYCLINGHIT);

        // Target already reached within this game.
        if (count <= Today)
        {
            return CareerMissionState.CURRENTGAMECOMPLETE;
        }
        else if (count == Today + 1)
        {
            // One short: counts how many of HIT1, HIT2, HIT3 and HOMERUN today are at least count.
            // Example with count 1 and B_CYCLINGHIT 0: one each of HIT1, HIT2 and HOMERUN but no
            // HIT3 gives check 3, so READY; all four gives CURRENTGAMECOMPLETE; two gives NONE.
            int check = 0;
            if (card.GetTodayRecordValue(PLAYERCARD_RECORD.HIT1) >= count)
            {
                check++;
            }
            if (card.GetTodayRecordValue(PLAYERCARD_RECORD.HIT2) >= count)
            {
                check++;
            }
            if (card.GetTodayRecordValue(PLAYERCARD_RECORD.HIT3) >= count)
            {
                check++;
            }
            if (card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN) >= count)
            {
                check++;
            }
            if (check >= 4)
            {
                // 현재 히트 포함이면 고우
                return CareerMissionState.CURRENTGAMECOMPLETE;
            }
            else if (check >= 3)
            {
                // 현재 히트 포함이 아니면 레디
                return CareerMissionState.READY;
            }
            return CareerMissionState.NONE;
        }
        else
        {
            // Two or more short of the target: nothing is tracked.
            return CareerMissionState.NONE;
        }
    }

    /// <summary>
    /// Only judges whether this card is in line for the win that would reach the target. It returns
    /// READY or NONE and never writes the shared list.
    /// </summary>
    private CareerMissionState CheckWin(PlayerCard card, int count, int uid)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.WIN);

        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // Only the win that would take the career total to exactly count matters. For example,
        // count 50 needs a career total of 49; at 48 or 50 the result is NONE.
        if (count == Total + 1)
        {
            // 만약 승리 투수의 수비팀이랑 선발투수가 동일하면
            AISimulationTeam defence = manager.m_Team[(int)manager.m_InningType == 0 ? 0 : 1];
            // recordTeam is the team at index 1 when the inning type is 0, and index 0 otherwise.
            AISimulationTeam recordTeam = manager.m_Team[(int)manager.m_InningType == 0 ? 1 : 0];
            PlayerCard[] pitchers;
            recordTeam.GetLineupPitcherList(out pitchers);

            // 선발 승리투수
            if (card.GetCardID() == recordTeam.m_StartPitcher)
            {
                // A starter qualifies once today's OUTS record is at least 12. Fewer outs give
                // NONE even if the team is ahead.
                int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS);
                if (Today >= 12)
                {
                    return CareerMissionState.READY;
                }
            }
            else
            {
                // 계투 문자 중계
                if (manager.m_TextBroadCast)
                {
                    // In text broadcast the current winning pitcher comes from the league manager.
                    if (manager.GetWinPitcher() == card.GetCardID())
                    {
                        return CareerMissionState.READY;
                    }
                }
                else
                {
                    // Otherwise it comes from the scene's AI player manager, whose m_WinPitcher is
                    // null-checked before its card ID is compared.
                    HDLSceneManager sceneManager = (HDLSceneManager)GlobalData.GetGameManager();
                    if (sceneManager.GetAIPlayerManager().m_PitcherInfo.m_WinPitcher != null)
                    {
                        if (sceneManager.GetAIPlayerManager().m_PitcherInfo.m_WinPitcher.GetPlayerCardInfo().GetCardID() == card.GetCardID())
                        {
                            return CareerMissionState.READY;
                        }
                    }
                }
            }
        }

        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Settles a win mission after play. It looks at the lineup pitchers of the team at index 1 if
    /// that team's UID matches m_MyTeamData, otherwise at index 0. A pitcher with exactly one win
    /// today whose career total plus today equals count completes the mission, provided index 24 of
    /// the hands-play record is at least 3. Example: count 10, total 9 and 1 today gives 10, so
    /// CURRENTGAMECOMPLETE.
    /// </summary>
    private CareerMissionState CheckWinEnd(int count, int uid)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        AISimulationTeam recordTeam = null;
        // Only index 1's UID is compared; any other case falls to index 0.
        if (manager.m_Team[1].m_UID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            recordTeam = manager.m_Team[1];
        }
        else
        {
            recordTeam = manager.m_Team[0];
        }
        PlayerCard[] pitchers;
        recordTeam.GetLineupPitcherList(out pitchers);

        // The first pitcher that meets the win condition decides the result, and later pitchers
        // are not examined. With no such pitcher the result is NONE.
        for (int j = 0; j < pitchers.Length; j++)
        {
            int Total = pitchers[j].GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
            int Today = pitchers[j].GetTodayRecordValue(PLAYERCARD_RECORD.WIN);

            if (Today == 1)
            {
                if (Total + Today == count)
                {
                    // Below 3 at index 24 nothing is recorded and NONE is returned at once.
                    if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 3)
                    {
                        // The first P_WIN entry that is READY or CURRENTGAMECOMPLETE decides. A
                        // READY entry is promoted in place; entries in other states are passed
                        // over.
                        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
                        {
                            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_WIN)
                            {
                                if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                                {
                                    manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                                    return CareerMissionState.CURRENTGAMECOMPLETE;
                                }
                                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                                {
                                    return CareerMissionState.CURRENTGAMECOMPLETE;
                                }
                            }
                        }
                        // No usable entry exists, so a completed one is appended, keyed by the
                        // winning pitcher's unique ID rather than by any player passed in.
                        manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_WIN, pitchers[j].GetUniqueID(), count, uid, CareerMissionState.CURRENTGAMECOMPLETE));
                        return CareerMissionState.CURRENTGAMECOMPLETE;

                    }
                    else
                    {
                        // Returns without checking the remaining pitchers.
                        return CareerMissionState.NONE;
                    }
                }
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// card supplies only the career save total. The rest of the test reads the current pitcher of
    /// the team at index 1 when the inning type is 0, and index 0 otherwise.
    /// </summary>
    private CareerMissionState CheckSave(PlayerCard card, int count, int uid)
    {
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);

        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        if (count == Total + 1)
        {
            // Never READY before the ninth inning.
            if (manager.m_Inning >= 9)
            {
                AISimulationTeam defence = manager.m_Team[(int)manager.m_InningType == 0 ? 1 : 0];
                AISimulationTeam recordTeam = manager.m_Team[(int)manager.m_InningType == 0 ? 0 : 1];

                // An m_HoldConditionOutCount of 0 or less gives NONE; any positive value other
                // than 9 gives READY at once.
                if (defence.m_Pitcher.m_HoldConditionOutCount > 0)
                {
                    // A value of 9 needs that pitcher's OUTS today minus the current out count to
                    // be at least 8. Example: 10 outs today with 1 out in the inning gives 9, so
                    // READY; 8 outs with 1 out gives 7, so NONE.
                    if (defence.m_Pitcher.m_HoldConditionOutCount == 9)
                    {
                        if (defence.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) - manager.m_OutCount >= 8)
                        {
                            return CareerMissionState.READY;
                        }
                        else
                        {
                            return CareerMissionState.NONE;
                        }
                    }
                    else
                    {
                        return CareerMissionState.READY;
                    }
                }
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Records a completed save mission when this card has exactly one save today, its career total
    /// plus today equals count, and index 24 of the hands-play record is at least 3. Every other
    /// case returns NONE.
    /// </summary>
    private CareerMissionState CheckSaveEnd(PlayerCard card, int count, int uid)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.SAVE);

        if (Today == 1)
        {
            if (Total + Today == count)
            {
                if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 3)
                {
                    // Unlike CheckWinEnd, this appends without first looking for an existing
                    // P_SAVE entry.
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_SAVE, card.GetUniqueID(), count, uid, CareerMissionState.CURRENTGAMECOMPLETE));
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else
                {
                    return CareerMissionState.NONE;
                }
            }
            else
            {
                return CareerMissionState.NONE;
            }
        }
        else
        {
            return CareerMissionState.NONE;
        }
    }

    /// <summary>
    /// Strikeout mission through Check on P_STRIKEOUTS, with extra bookkeeping only when the target
    /// was reached within this game. That bookkeeping depends on text broadcast or witness play and
    /// on index 38 of the hands-play record, and can turn repeat calls for the same card and count
    /// into NONE.
    /// </summary>
    private CareerMissionState CheckStrikeOut(PlayerCard card, int count, int uid, int type)
    {
		AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);

        // READY needs no bookkeeping. COMPLETE (target met before today) and NONE also pass
        // straight through to the return.
        CareerMissionState continueState = Check(count, Total, Today);
        if( continueState == CareerMissionState.READY )
        {
        }
        else if (continueState == CareerMissionState.CURRENTGAMECOMPLETE)
        {
			HDLSceneManager sceneManager = (HDLSceneManager) GlobalData.GetGameManager();
            // The two branches are exact complements, so one of them always runs when the target
            // was reached this game.
            if (manager.m_TextBroadCast == false && sceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS)
            {
                // With index 38 at 0, a marker entry for this card and count is written once;
                // later calls for the same card and count return NONE from the scan.
                if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[38] == 0)
                {
                    // The scan matches on type, card unique ID and count, and ignores the entry's
                    // state.
                    for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
                    {
                        // 이전에 전의가 있으면 처리 안함
                        if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_STRIKEOUTS)
                        {
                            if (card.GetUniqueID() == manager.m_CareercompleteList[i].UID)
                            {
                                if (count == manager.m_CareercompleteList[i].count)
                                {
                                    return CareerMissionState.NONE;
                                }
                            }
                        }
                    }
                    // Stored with state NONE, the marker satisfies AddCareerComplete's duplicate
                    // test on the next line, so when index 38 is 0 no CURRENTGAMECOMPLETE entry is
                    // added.
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_STRIKEOUTS, card.GetUniqueID(), count, uid, CareerMissionState.NONE));
                }
                // When index 38 is not 0 no marker exists. The first call appends a
                // CURRENTGAMECOMPLETE entry, and later calls add nothing but still return
                // CURRENTGAMECOMPLETE.
                AddCareerComplete(CareerType.CAREER_GET_P_STRIKEOUTS, card, count, uid);
            }
            else if(manager.m_TextBroadCast == true || sceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS)
            {
                // Text broadcast or witness play: only the NONE marker is kept, and repeat calls
                // for the same card and count return NONE.
                for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
                {
                    // 이전에 전의가 있으면 처리 안함
                    if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_STRIKEOUTS)
                    {
                        if (card.GetUniqueID() == manager.m_CareercompleteList[i].UID)
                        {
                            if (count == manager.m_CareercompleteList[i].count)
                            {
                                return CareerMissionState.NONE;
                            }
                        }
                    }
                }
                manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_STRIKEOUTS, card.GetUniqueID(), count, uid, CareerMissionState.NONE));
            }
        }
        return continueState;
    }

    /// <summary>
    /// Same bookkeeping as CheckStrikeOut but for the OUTS record, with the marker gated on index
    /// 24 of the hands-play record instead of index 38.
    /// </summary>
    private CareerMissionState CheckOut(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
        int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS);

        // Example: count 300 with 295 career outs and 5 today gives 300, so CURRENTGAMECOMPLETE;
        // with 4 today, 299 = 300 - 1, so READY.
        CareerMissionState continueState = Check(count, Total, Today);
        if (continueState == CareerMissionState.READY)
        {
        }
        else if (continueState == CareerMissionState.CURRENTGAMECOMPLETE)
        {
			HDLSceneManager sceneManager = (HDLSceneManager) GlobalData.GetGameManager();
            // Same complementary pair of branches as in CheckStrikeOut.
            if (manager.m_TextBroadCast == false && sceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS)
            {
                // With index 24 at 0 the NONE marker is written and AddCareerComplete then adds
                // nothing; with any other value AddCareerComplete records the completion once.
                if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] == 0)
                {
                    for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
                    {
                        // 이전에 전의가 있으면 처리 안함
                        if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_OUT)
                        {
                            if (card.GetUniqueID() == manager.m_CareercompleteList[i].UID)
                            {
                                if (count == manager.m_CareercompleteList[i].count)
                                {
                                    return CareerMissionState.NONE;
                                }
                            }
                        }
                    }
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_OUT, card.GetUniqueID(), count, uid, CareerMissionState.NONE));
                }
                AddCareerComplete(CareerType.CAREER_GET_P_OUT, card, count, uid);
            }
            else if (manager.m_TextBroadCast == true || sceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
            {
                for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
                {
                    // 이전에 전의가 있으면 처리 안함
                    if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_OUT)
                    {
                        if (card.GetUniqueID() == manager.m_CareercompleteList[i].UID)
                        {
                            if (count == manager.m_CareercompleteList[i].count)
                            {
                                return CareerMissionState.NONE;
                            }
                        }
                    }
                }
                manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_OUT, card.GetUniqueID(), count, uid, CareerMissionState.NONE));
            }
        }
        return continueState;
    }

    /// <summary>
    /// Bases-loaded-no-out mission. The shared entry fields are reused: UID holds the inning, count
    /// holds the inning type, and MissionUID holds the batting team's score when the bases were
    /// loaded. A failed entry's MissionUID holds the inning it failed in.
    /// </summary>
    private CareerMissionState CheckNoOutFullBase(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // Entries of this type are examined in list order; the first one whose state leads to a
        // return decides the result.
        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_NOOUTFULLBASE)
            {
                // Once completed, every later call returns CURRENTGAMECOMPLETE, whatever the
                // inning.
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    // type 0 only reports an open attempt as READY; type 1 decides it.
                    if (type == 1)
                    {
                        // count holds the inning type at the moment the bases were loaded, so this
                        // picks the same batting team that stateTeam picked at registration.
                        AISimulationTeam myTeam = manager.m_Team[manager.m_CareercompleteList[i].count == 0 ? 0 : 1];

                        // Read된 이닝에서 실점하면 노히트라 사라짐
                        if (manager.m_CareercompleteList[i].MissionUID < myTeam.m_Score)
                        {
                            manager.m_CareercompleteList.Remove(manager.m_CareercompleteList[i]);
                            manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_NOOUTFULLBASE, card.GetUniqueID(), count, manager.m_Inning, CareerMissionState.NONE));
                            return CareerMissionState.NONE;
                        }
                        else if (((int)manager.m_CareercompleteList[i].UID == manager.m_Inning && (int)manager.m_CareercompleteList[i].count != (int)manager.m_InningType) ||
                            (int)manager.m_CareercompleteList[i].UID < manager.m_Inning)
                        {
                            // The recorded half-inning is over with no run added: either the
                            // inning number matches but the inning type differs, or a later inning
                            // has started. Example: registered as inning 5, type 0; inning 5 with
                            // the other type at the same score completes it.
                            manager.m_CareercompleteList.Remove(manager.m_CareercompleteList[i]);
                            manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_NOOUTFULLBASE, card.GetUniqueID(), count, uid, CareerMissionState.CURRENTGAMECOMPLETE));
                            return CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        else if((int)manager.m_CareercompleteList[i].UID == manager.m_Inning && manager.m_CareercompleteList[i].count == (int)manager.m_InningType)
                        {
                            // Still in the recorded half-inning, so completion needs the out count
                            // to reach 3. With fewer outs no branch returns: the scan continues
                            // and, with no later entry deciding, type 1 ends with NONE.
                            if (manager.m_OutCount == 3)
                            {
                                manager.m_CareercompleteList.Remove(manager.m_CareercompleteList[i]);
                                manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_NOOUTFULLBASE, card.GetUniqueID(), count, uid, CareerMissionState.CURRENTGAMECOMPLETE));
                                return CareerMissionState.CURRENTGAMECOMPLETE;
                            }
                        }
                        else
                        {
                            // Reached only when the recorded inning is later than the current one.
                            return CareerMissionState.READY;
                        }
                    }
                    else
                    {
                        return CareerMissionState.READY;
                    }
                }
                else
                {
                    // A failed entry whose MissionUID equals the current inning blocks a new
                    // attempt in that inning. Entries from other innings are skipped and the scan
                    // goes on.
                    if (manager.m_CareercompleteList[i].MissionUID == manager.m_Inning)
                    {
                        return CareerMissionState.NONE;
                    }
                }
            }
        }

        // Only type 0 opens a new attempt, and only with no outs and three runners.
        if (type == 0)
        {
            if (manager.m_OutCount == 0 && manager.GetRunnerCount() == 3)
            {
                AISimulationTeam stateTeam = manager.m_Team[(int)manager.m_InningType == 0 ? 0 : 1];

                if (manager.m_TextBroadCast == false)
                {
                    // UID, count and MissionUID hold the inning, the inning type and the batting
                    // team's current score. In text broadcast nothing is stored but READY is still
                    // returned.
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_NOOUTFULLBASE, (uint)manager.m_Inning, (int)manager.m_InningType, stateTeam.m_Score, CareerMissionState.READY));
                }
                return CareerMissionState.READY;
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// One shared entry carries this mission. It is registered as READY in inning 7 with type 0
    /// while the score of the team at index 0 (IsMyHomeGround() true) or 1 stays zero. It fails
    /// when that score changes or when another card is checked before inning 8. From inning 8 on it
    /// completes if index 24 of the hands-play record is at least 3. In text broadcast READY is
    /// returned without storing anything.
    /// </summary>
    private CareerMissionState Check6InningNoRun(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_QS_NOT_ALLOWARUN)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    // This index choice is the reverse of the one CheckPerfectGame and
                    // CheckNoHitNoRun use for myTeam.
                    AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];
                    if (myTeam.m_Score != 0)
                    {
                        // The failure is written into the shared entry, so every later call
                        // returns NONE from the final branch.
                        manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                        return CareerMissionState.NONE;
                    }
                    // A check for any other card before inning 8 fails the attempt, so through
                    // inning 7 only the registering card may be checked.
                    if (card.GetUniqueID() != manager.m_CareercompleteList[i].UID && manager.m_Inning < 8)
                    {
                        manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                        return CareerMissionState.NONE;
                    }

                    // The score is known to be 0 here, so only the inning matters. From inning 8
                    // on, with index 24 at 3 or more, it completes; otherwise it stays READY.
                    if (myTeam.m_Score == 0 && manager.m_Inning > 7)
                    {
                        if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 3)
                        {
                            manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                            return CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        else
                        {
                            return CareerMissionState.READY;
                        }
                    }
                    else
                    {
                        return CareerMissionState.READY;
                    }
                }
                else
                {
                    return CareerMissionState.NONE;
                }
            }
        }
        // count 는 succes Type
        if (manager.m_Inning == 7 && type == 0)
        {
            // Registration happens only in inning 7 with type 0. A type 1 call with no entry of
            // this type returns NONE.
            AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];
            if (myTeam.m_Score == 0)
            {
                // In text broadcast nothing is stored, so a later type 1 call finds no entry and
                // returns NONE.
                if (manager.m_TextBroadCast == false)
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_QS_NOT_ALLOWARUN, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                }
                return CareerMissionState.READY;
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Same open, complete and fail cycle as the six-inning mission. myTeam is the team at index 1
    /// when IsMyHomeGround() is true, index 0 otherwise, and its m_StartPitcher must be this card.
    /// </summary>
    private CareerMissionState CheckPerfectGame(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // The first entry of this type decides; only its state and the card's current records are
        // read, not its UID.
        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_PERFECTGAME)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];

                    // CheckWSPerfectGame on the card decides completion. With index 24 below 3, a
                    // perfect game stays READY.
                    if (card.CheckWSPerfectGame())
                    {
                        if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 3)
                        {
                            manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                            return CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        else
                        {
                            return CareerMissionState.READY;
                        }
                    }
                    else if (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS) == 0 && card.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS) == 0 && myTeam.m_StartPitcher == card.GetCardID())
                    {
                        // Not yet perfect, but still no P_HITS and no P_BALLS today as the
                        // starter, so the attempt stays open.
                        return CareerMissionState.READY;
                    }
                    else
                    {
                        // Any other case fails the shared entry for good; later calls then return
                        // NONE from the branch below.
                        manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                        return CareerMissionState.NONE;
                    }
                }
                else
                {
                    return CareerMissionState.NONE;
                }
            }
        }
        // count 는 succes Type
        if (manager.m_Inning == 7 && type == 0)
        {
            // Registration: inning 7, type 0, with this card starting and no P_HITS and no P_BALLS
            // today.
            AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
            if (myTeam.m_StartPitcher == card.GetCardID() && card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS) == 0 && card.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS) == 0)
            {
                if (manager.m_TextBroadCast == false)
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_PERFECTGAME, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                }
                return CareerMissionState.READY;
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Like CheckPerfectGame, but completion is decided by CheckPostNoHitNoRun and the open
    /// condition ignores P_BALLS.
    /// </summary>
    private CareerMissionState CheckNoHitNoRun(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_H_NOHITNORUN)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
                    // Completion again needs index 24 of the hands-play record to be at least 3;
                    // below that it stays READY.
                    if (card.CheckPostNoHitNoRun())
                    {
                        if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 3)
                        {
                            manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                            return CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        else
                        {
                            return CareerMissionState.READY;
                        }
                    }
                    else if (card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS) == 0 && myTeam.m_StartPitcher == card.GetCardID())
                    {
                        // Still no P_HITS today as myTeam's starter, so the attempt stays open.
                        return CareerMissionState.READY;
                    }
                    else
                    {
                        manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                        return CareerMissionState.NONE;
                    }
                }
                else
                {
                    return CareerMissionState.NONE;
                }
            }
        }

        // count 는 succes Type 일단의미없어서 무시
        if (manager.m_Inning >= 7)
        {
            // Unlike the other inning-gated checks, registration is allowed from inning 7 on and
            // ignores type. A type 1 call can therefore register too, as long as no entry of this
            // type exists in any state.
            AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
            if (myTeam.m_StartPitcher == card.GetCardID() && card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS) == 0)
            {
                if (manager.m_TextBroadCast == false)
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_H_NOHITNORUN, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                }
                return CareerMissionState.READY;
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// The opponent is the team at index 0 when IsMyHomeGround() is true, index 1 otherwise. An
    /// attempt stays open while that team's score is 0 and this card is myTeam's starter.
    /// </summary>
    private CareerMissionState CheckSHO(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_SHO)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    // myTeam and enemy always sit at opposite indices of m_Team.
                    AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
                    AISimulationTeam enemy = manager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];

                    int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.SHO);
                    // Completion is read from today's SHO record: any value above zero completes
                    // once index 24 is at least 3.
                    if (Today > 0)
                    {
                        if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 3)
                        {
                            manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                            return CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        else
                        {
                            return CareerMissionState.READY;
                        }
                    }
                    else if (enemy.m_Score == 0 && myTeam.m_StartPitcher == card.GetCardID())
                    {
                        // Once the opponent scores, or another pitcher is the starter, the next
                        // call fails the entry.
                        return CareerMissionState.READY;
                    }
                    else
                    {
                        manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                        return CareerMissionState.NONE;
                    }
                }
                else
                {
                    return CareerMissionState.NONE;
                }
            }
        }
        // count 는 succes Type
        if (manager.m_Inning == 7 && type == 0)
        {
            // Registration in inning 7 with type 0, this card starting, and the opponent still on
            // zero.
            AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
            if (myTeam.m_StartPitcher == card.GetCardID())
            {
                AISimulationTeam enemy = manager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];
                if (enemy.m_Score == 0)
                {
                    if (manager.m_TextBroadCast == false)
                    {
                        manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_SHO, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                    }
                    return CareerMissionState.READY;
                }
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Completion is read from today's CG record. The open condition only requires the card to
    /// still be myTeam's starter, so runs allowed do not fail this mission.
    /// </summary>
    private CareerMissionState CheckCG(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_CG)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    // Same myTeam index rule as CheckPerfectGame.
                    AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
                    AISimulationTeam enemy = manager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];

                    int Total = card.GetTotalRecordValue(PLAYERCARD_RECORD.CG);
                    int Today = card.GetTodayRecordValue(PLAYERCARD_RECORD.CG);

                    // Any CG today completes once index 24 of the hands-play record is at least 3.
                    if( Today > 0 )
                    {
                        if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 3)
                        {
                            manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                            return CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        else
                        {
                            return CareerMissionState.READY;
                        }
                    }
                    else if (myTeam.m_StartPitcher == card.GetCardID())
                    {
                        return CareerMissionState.READY;
                    }
                    else
                    {
                        // The card is no longer myTeam's starter, so the attempt fails.
                        manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                        return CareerMissionState.NONE;
                    }
                }
                else
                {
                    return CareerMissionState.NONE;
                }
            }
        }
        // count 는 succes Type
        if (manager.m_Inning == 7)
        {
            // Registration in inning 7 tests neither type nor score.
            AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
            if (myTeam.m_StartPitcher == card.GetCardID())
            {
                if (manager.m_TextBroadCast == false)
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_CG, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                }
                return CareerMissionState.READY;
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Registers in inning 6 while the opponent has 3 runs or fewer and this card starts.
    /// Completion needs 18 or more OUTS and 3 or fewer P_RUNS today as myTeam's starter, with index
    /// 24 of the hands-play record at least 1, a lower bar than the 3 the other pitcher missions
    /// use.
    /// </summary>
    private CareerMissionState CheckQS(PlayerCard card, int count, int uid, int type)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_P_QS)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
                    AISimulationTeam enemy = manager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];

                    // Both limits come from this card's own records today, not from the team
                    // score.
                    if (card.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS) >= 18 && card.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS) <= 3 && myTeam.m_StartPitcher == card.GetCardID())
                    {
                        // Index 24 at 1 or more completes the entry in place.
                        if (Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[24] >= 1)
                        {
                            manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                            return CareerMissionState.CURRENTGAMECOMPLETE;
                        }
                        else
                        {
                            // Qualifying but with index 24 at 0: still READY through inning 6,
                            // failed from inning 7. Example: 18 outs and 2 runs in inning 7 with
                            // index 24 at 0 gives NONE.
                            if (manager.m_Inning >= 7)
                            {
                                manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                                return CareerMissionState.NONE;
                            }
                            return CareerMissionState.READY;
                        }
                    }
                    else if (myTeam.m_StartPitcher == card.GetCardID() && enemy.m_Score <= 3 && manager.m_Inning == 6)
                    {
                        // Not yet qualifying: the attempt stays open only during inning 6, so an
                        // unmet entry fails from inning 7 on.
                        return CareerMissionState.READY;
                    }
                    else
                    {
                        // This also catches a starter change and an opponent score above 3.
                        manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                        return CareerMissionState.NONE;
                    }
                }
                else
                {
                    return CareerMissionState.NONE;
                }
            }
        }
        // count 는 succes Type
        if (manager.m_Inning == 6 && type == 0)
        {
            // Registration needs inning 6 and type 0.
            AISimulationTeam myTeam = manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
            if (myTeam.m_StartPitcher == card.GetCardID())
            {
                AISimulationTeam enemy = manager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];
                if (enemy.m_Score <= 3)
                {
                    if (manager.m_TextBroadCast == false)
                    {
                        manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_P_QS, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                    }
                    return CareerMissionState.READY;
                }
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// With type 0, decides whether the previous two lineup slots homered in their latest at-bats.
    /// With type 1, decides whether the previous slot and this card did. Slots wrap, so batting
    /// from slot 0 looks at slot 8 and then slot 7.
    /// </summary>
    private CareerMissionState CheckBackToBack(PlayerCard card, int type, int count, int uid, int lineup)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        // -1 means no lineup slot is known, so neither neighbour can be found.
        if( lineup == -1)
        {
            return CareerMissionState.NONE;
        }

        // A completed entry makes every later call return CURRENTGAMECOMPLETE. Entries in other
        // states are not read here.
        for( int i = 0; i < manager.m_CareercompleteList.Count; i++ )
        {
            if( manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_H_BACKTOBACK )
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
            }
        }

        // The batting team is at index 0 when the inning type is 0, index 1 otherwise.
        AISimulationTeam batterTeam = manager.m_Team[(int)manager.m_InningType == 0 ? 0 : 1];
        // Steps back one slot with wrap-around: 0 becomes 8, any other slot n becomes n - 1.
        if (lineup == 0)
        {
            lineup = 8;
        }
        else
        {
            lineup = lineup - 1;
        }
        // lineup now holds the previous slot; both branches below read it.
        AISimulationPlayer lastPlayer = batterTeam.m_BatterLineup[lineup];

        if (type == 0)
        {
            // GetTodayRecordValue(BATS) - 1 is the index of that batter's latest at-bat today.
            if (lastPlayer.GetPlayerCardInfo().GetLastHitterRecordEx(lastPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
            {
                if (lineup == 0)
                {
                    lineup = 8;
                }
                else
                {
                    lineup = lineup - 1;
                }
                lastPlayer = batterTeam.m_BatterLineup[lineup];
                if (lastPlayer.GetPlayerCardInfo().GetLastHitterRecordEx(lastPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
                {
                    // Two straight homers before this batter return CURRENTGAMECOMPLETE without
                    // storing anything.
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else
                {
                    // Only the immediately previous slot homered, so this batter's homer would
                    // complete it.
                    return CareerMissionState.READY;
                }
            }
        }
        else
        {
            // type 1: the previous slot is read again, and this card's own latest at-bat decides.
            lastPlayer = batterTeam.m_BatterLineup[lineup];
            if (lastPlayer.GetPlayerCardInfo().GetLastHitterRecordEx(lastPlayer.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
            {
                // A homer after the previous slot's homer stores a completed entry. Anything else
                // stores a NONE entry; if the previous slot did not homer, nothing is stored.
                if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) -1) == PLAYERCARD_RECORD.HOMERUN)
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_H_BACKTOBACK, card.GetUniqueID(), count, uid, CareerMissionState.CURRENTGAMECOMPLETE));
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_H_BACKTOBACK, card.GetUniqueID(), count, uid, CareerMissionState.NONE));
                    return CareerMissionState.NONE;
                }
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Appends a CURRENTGAMECOMPLETE entry for this card unless an entry with the same type, card
    /// unique ID and count exists in any state, and reports whether it appended.
    /// </summary>
    public bool AddCareerComplete(CareerType type, PlayerCard card, int count, int uid)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // uid is stored but plays no part in the duplicate test, so two missions of one type and
        // count for the same card share one entry.
        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == type)
            {
                if (card.GetUniqueID() == manager.m_CareercompleteList[i].UID)
                {
                    if (count == manager.m_CareercompleteList[i].count)
                    {
                        return false;
                    }
                }
            }
        }
        // UID is the card's unique ID and MissionUID the mission's uid, the same layout the other
        // checks use for card entries.
        manager.m_CareercompleteList.Add(new CAREERINFO(type, card.GetUniqueID(), count, uid, CareerMissionState.CURRENTGAMECOMPLETE));
        return true;
    }

    /// <summary>
    /// Checks every slot of the batting team's lineup and stops at the first whose latest at-bat is
    /// not HOMERUN, HIT1, HIT2 or HIT3. type 0 skips the slot at lineup and reports READY; type 1
    /// stores the outcome.
    /// </summary>
    private CareerMissionState CheckHitAll(PlayerCard card, int type, int count, int uid, int lineup)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // Without a lineup slot the current batter cannot be told apart.
        if (lineup == -1)
        {
            return CareerMissionState.NONE;
        }

        // A completed entry of this type short-circuits every later call.
        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_H_HIT_ALL)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
            }
        }

        // Same batting-team index rule as CheckBackToBack. Here lineup is used as the current
        // slot, not stepped back.
        AISimulationTeam batterTeam = manager.m_Team[(int)manager.m_InningType == 0 ? 0 : 1];

        // check ends as 1 when every examined slot hit, 2 when the first miss is the slot at
        // lineup, and 0 when the first miss is any other slot.
        int check = 1;
        for (int i = 0; i < batterTeam.m_BatterLineup.Length; i++)
        {
            // With type 0 the current slot has not batted yet, so it is left out of the scan.
            if (type == 0 && i == lineup)
            {
                continue;
            }
            if (batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetLastHitterRecordEx(batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) != PLAYERCARD_RECORD.HOMERUN &&
               batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetLastHitterRecordEx(batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) != PLAYERCARD_RECORD.HIT1 &&
               batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetLastHitterRecordEx(batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) != PLAYERCARD_RECORD.HIT2 &&
               batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetLastHitterRecordEx(batterTeam.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) != PLAYERCARD_RECORD.HIT3)
            {
                // Only type 1 can reach this with i equal to lineup.
                if (i == lineup)
                {
                    if (check == 1)
                    {
                        check = 2;
                    }
                }
                else
                {
                    check = 0;
                }
                break;
            }
        }

        // Example with type 1: slots 0 to 8 all with a hit as their latest at-bat gives check 1
        // and a completed entry. A miss first found at the lineup slot gives check 2 and a stored
        // NONE entry.
        if (check == 1 || check == 2)
        {
            if (type == 1)
            {
                if (check == 1)
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_H_HIT_ALL, card.GetUniqueID(), count, uid, CareerMissionState.CURRENTGAMECOMPLETE));
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_H_HIT_ALL, card.GetUniqueID(), count, uid, CareerMissionState.NONE));
                    return CareerMissionState.NONE;
                }
            }
            else
            {
                // type 0: every other slot hit, so this batter's hit would complete the round.
                return CareerMissionState.READY;
            }
        }
        
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// type 0 registers a READY entry for this card when its latest at-bat was a HOMERUN. type 1
    /// decides a READY entry for this card from its last two at-bats.
    /// </summary>
    private CareerMissionState CheckHomerunDouble(PlayerCard card, int type, int count, int uid)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // A completed entry of this type returns CURRENTGAMECOMPLETE for any card.
        for(int i = 0; i < manager.m_CareercompleteList.Count; i++ )
        {
            if( manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_H_HOMERUN_DOUBLE)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    if (type == 1)
                    {
                        if (manager.m_CareercompleteList[i].UID == card.GetUniqueID())
                        {
                            // With the second-latest at-bat a HOMERUN, the latest decides: another
                            // HOMERUN completes, anything else fails the entry. If the
                            // second-latest was not a HOMERUN, the entry is left READY and the
                            // scan goes on.
                            if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 2) == PLAYERCARD_RECORD.HOMERUN)
                            {
                                if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
                                {
                                    manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                                    return CareerMissionState.CURRENTGAMECOMPLETE;
                                }
                                else
                                {
                                    manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                                    return CareerMissionState.NONE;
                                }
                            }
                        }
                    }
                }
            }
        }

        if (type == 0)
        {
            // Registration looks only at the latest at-bat.
            if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
            {
                // Duplicate guard: a READY entry with the same card and count already exists, so
                // nothing is added.
                for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
                {
                    if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                    {
                        if (manager.m_CareercompleteList[i].type == CareerType.CAREER_GET_H_HOMERUN_DOUBLE)
                        {
                            if (card.GetUniqueID() == manager.m_CareercompleteList[i].UID)
                            {
                                if (count == manager.m_CareercompleteList[i].count)
                                {
                                    return CareerMissionState.READY;
                                }
                            }
                        }
                    }
                }
                // In text broadcast no entry is stored, so a later type 1 call has nothing to
                // decide and returns NONE.
                if (manager.m_TextBroadCast == false)
                {
                    manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.CAREER_GET_H_HOMERUN_DOUBLE, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                }
                return CareerMissionState.READY;
            }
        }

        return CareerMissionState.NONE;
    }

    /// <summary>
    /// type 0 registers a READY entry once the card's last three at-bats were all hits; type 1
    /// completes that entry if the latest at-bat is also a hit and fails it otherwise. Example:
    /// with BATS at 3 and indexes 2, 1 and 0 all hits, READY is registered; once BATS reaches 4, a
    /// hit at index 3 checked with type 1 completes.
    /// </summary>
    private CareerMissionState CheckHittingStreak(PlayerCard card, int type, int count, int uid)
    {
        AISimulationManager manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;

        // A completed entry of this type returns CURRENTGAMECOMPLETE for any card.
        for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
        {
            if (manager.m_CareercompleteList[i].type == CareerType.GET_H_HITTING_STREAK)
            {
                if (manager.m_CareercompleteList[i].eState == CareerMissionState.CURRENTGAMECOMPLETE)
                {
                    return CareerMissionState.CURRENTGAMECOMPLETE;
                }
                else if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                {
                    if (type == 1)
                    {
                        if (manager.m_CareercompleteList[i].UID == card.GetUniqueID())
                        {
                            // A hit is any of HIT1, HIT2, HIT3 or HOMERUN, judged from the latest
                            // at-bat.
                            if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT1 ||
                                card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT2 ||
                                card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT3 ||
                                card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
                            {
                                manager.m_CareercompleteList[i].eState = CareerMissionState.CURRENTGAMECOMPLETE;
                                return manager.m_CareercompleteList[i].eState;
                            }
                            else
                            {
                                manager.m_CareercompleteList[i].eState = CareerMissionState.NONE;
                                return manager.m_CareercompleteList[i].eState;
                            }
                        }
                    }
                }
            }
        }

        // Needs at least three items in m_LastHitterRecordEx before reading three back from the
        // BATS count.
        if (card.m_LastHitterRecordEx.Count >= 3)
        {
            // All three most recent at-bats must be hits before anything is registered.
            if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT1 ||
                card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT2 ||
                card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT3 ||
                card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
            {
                if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 2) == PLAYERCARD_RECORD.HIT1 ||
                    card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 2) == PLAYERCARD_RECORD.HIT2 ||
                    card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 2) == PLAYERCARD_RECORD.HIT3 ||
                    card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 2) == PLAYERCARD_RECORD.HOMERUN)
                {
                    if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 3) == PLAYERCARD_RECORD.HIT1 ||
                        card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 3) == PLAYERCARD_RECORD.HIT2 ||
                        card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 3) == PLAYERCARD_RECORD.HIT3 ||
                        card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 3) == PLAYERCARD_RECORD.HOMERUN)
                    {
                        if (type == 0)
                        {
                            // Unlike CheckHomerunDouble, the duplicate guard matches on card only,
                            // not on count.
                            for (int i = 0; i < manager.m_CareercompleteList.Count; i++)
                            {
                                if (manager.m_CareercompleteList[i].eState == CareerMissionState.READY)
                                {
                                    if (manager.m_CareercompleteList[i].type == CareerType.GET_H_HITTING_STREAK)
                                    {
                                        if (card.GetUniqueID() == manager.m_CareercompleteList[i].UID)
                                        {
                                            return CareerMissionState.READY;
                                        }
                                    }
                                }
                            }
                            if (manager.m_TextBroadCast == false)
                            {
                                manager.m_CareercompleteList.Add(new CAREERINFO(CareerType.GET_H_HITTING_STREAK, card.GetUniqueID(), count, uid, CareerMissionState.READY));
                            }
                            return CareerMissionState.READY;
                        }
                    }
                }
            }
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Home runs are the primary count and steals the secondary, so READY allows only home runs to
    /// be the one short.
    /// </summary>
    private CareerMissionState CheckClub(PlayerCard card, int count)
    {
        int TotalHomerun = card.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
        int TodayHomerun = card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN);
        int TotalSteal = card.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
        int TodaySteal = card.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);

        // Example: count 20, home runs 18 career plus 1 today, steals 21 in total gives 20 = 19 +
        // 1 with steals met, so READY.
        return Check2(count, TotalHomerun, TodayHomerun, TotalSteal, TodaySteal);
    }

    /// <summary>
    /// Mirror of CheckClub with steals as the primary count.
    /// </summary>
    private CareerMissionState CheckClubS(PlayerCard card, int count)
    {
        int TotalHomerun = card.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
        int TodayHomerun = card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN);
        int TotalSteal = card.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
        int TodaySteal = card.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);

        // Example: count 20, steals 19 in total, home runs 18 career plus 1 today gives NONE here,
        // because home runs, the secondary count, are short.
        return Check2(count, TotalSteal, TodaySteal, TotalHomerun, TodayHomerun);
    }

    /// <summary>
    /// Maps the target count against the career total and today's value. Example with count 100: a
    /// total of 100 gives COMPLETE; 95 plus 5 today gives CURRENTGAMECOMPLETE; 95 plus 4 gives
    /// READY; 95 plus 3 gives NONE.
    /// </summary>
    private CareerMissionState Check(int count, int Total, int Today)
    {
        // A target met before today ranks first, even if today's value would also reach it.
        if (count <= Total)
        {
            return CareerMissionState.COMPLETE;
        }
        else if (count <= Total + Today)
        {
            // The total alone falls short but the total plus today reaches the target, so it was
            // reached within this game.
            return CareerMissionState.CURRENTGAMECOMPLETE;
        }
        else if( count == Total + Today + 1)
        {
            // Exactly one short; two or more short gives NONE.
            return CareerMissionState.READY;
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Both counts must reach count for COMPLETE and CURRENTGAMECOMPLETE. READY needs the primary
    /// count to be exactly one short while the secondary already reaches count with today's value.
    /// </summary>
    private CareerMissionState Check2(int count, int Total, int Today, int Total2, int Today2)
    {
        // Career totals alone must reach count on both sides.
        if (count <= Total && count <= Total2)
        {
            return CareerMissionState.COMPLETE;
        }
        else if (count <= Total + Today && count <= Total2 + Today2)
        {
            return CareerMissionState.CURRENTGAMECOMPLETE;
        }
        else if (count == Total + Today + 1 && count <= Total2 + Today2)
        {
            // The secondary count is never allowed to be short for READY.
            return CareerMissionState.READY;
        }
        return CareerMissionState.NONE;
    }

    /// <summary>
    /// Both string helpers do the same lookup in BCommonStringTBL by id; the two names do not
    /// change the result.
    /// </summary>
    public static string GetCareerString(uint id)
    {
        return BCommonStringTBL.GetStringG(id);
    }

    /// <summary>
    /// Same lookup as GetCareerString.
    /// </summary>
    public static string GetConditionString(uint id)
    {
        return BCommonStringTBL.GetStringG(id);
    }

    /// <summary>
    /// Any state other than CURRENTGAMECOMPLETE and READY, COMPLETE and NONE included, returns the
    /// third id.
    /// </summary>
    public static string GetResultString(CareerMissionState state)
    {
        if (state == CareerMissionState.CURRENTGAMECOMPLETE)
        {
            //달성
            return BCommonStringTBL.GetStringG(7001430);
        }
        else if (state == CareerMissionState.READY)
        {
            // 준비 중
            return BCommonStringTBL.GetStringG(7001432);
        }

        // 진행 중
        return BCommonStringTBL.GetStringG(7001431);
    }
}
