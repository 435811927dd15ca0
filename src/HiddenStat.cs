/*
 * Applies conditional bonuses ("hidden stats") to player cards from the current game situation.
 * Check works out whether the side in focus is batting or fielding and calls CheckAttack or
 * CheckDefense. Each of those takes the relevant cards, clears their added values with
 * InitHiddenAddStat, and looks up each equipped stat ID in BHidden_StatTBL. It then switches on
 * the row's HiddenStatCondition read as HIDEESTAT and calls a matching Check method, which calls
 * AddStat when its condition holds. The m_TextBroadCast flag picks the data source:
 * AISimulationManager fields in text mode, and otherwise AIPlayerManager and the hit scene, where
 * some checks also set a career-mission flag on the player's linker.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every method is static and the class has no fields, so the public constructor creates an object
/// with no state.
/// </summary>
public class HiddenStat
{
    /// <summary>
    /// Condition codes compared with BHiddenStat.HiddenStatCondition. Batter codes start at 101 and
    /// count up by one, so B_OLDBATRUN is 123. Pitcher codes restart at 201, and the D_ and later
    /// P_ members carry on that count (D_23RUNNER is 219, P_TEAM is 225). Adding or reordering a
    /// member shifts every value after it, so the table data would then select different checks.
    /// </summary>
    public enum HIDEESTAT
    {
        /// <summary>
        /// No switch in this class has a NONE case, so a stat row with condition 0 adds nothing.
        /// </summary>
        NONE = 0,
        B_FIRST_PITCH = 101, // 초구
        B_2STRIKE,
        B_3BALL,
        B_RUNNER,  // 주자 있을때 타자효과
        B_FULLCOUNT,  // 풀카운트
        B_STRIKEOUT,    // 이전 타석 삼진
        B_HIT,  // 이전 타석 안타
        B_HOMERUN,  // 이전 타석 홈런
        B_PITCHER_RIGHT,  // 상대가 우투수냐?
        B_PITCHER_LEFT,  // 상대가 좌투수냐?
        B_NORUNNER,     // 주자가 없냐?
        B_4PITCH,   // 타석 4구
        BATTING12,   // 1,2번 타순
        BATTING345,  // 3,4,5번 타순
        BATTING6789,         // 6,7,8,9번
        B_23RUNNER,          // 타자 2,3루 주자 있을때 타자 효과.
        B_9INNINGOVER,        // 9이닝 이후
        B_1_3INNING,          // 1-3이닝
        B_4_6INNING,            // 4-6이닝
        B_7_9INNING,            // 7-9이닝
        B_LOSE,                 // 지고 있을때
        B_OLDBATOUT,            // 이전 타자 아웃
        B_OLDBATRUN,            // 진루 타자면
        /// <summary>
        /// Numbering restarts here. Every member from this one to the end of the enum falls in the
        /// 200 range, the D_ members included.
        /// </summary>
        P_FIRST_PITCH = 201,    // 투수 초구
        P_3BALL,                // 볼 3이상
        P_FULLCOUNT,            // 풀카운트
        P_PERFECTPITCH,         // 퍼펙트 피칭
        P_BADPITCH,             // BAD 피칭
        P_23RUNNER,             // 2,3루 주자 있을때 투수 효과
        P_9INNINGOVER,          // 9이닝 이후
        P_1_3INNING,            // 1-3이닝
        P_4_6INNING,            // 4-6이닝
        P_7_9INNING,            // 7-9이닝
        P_OLDBATHIT,            // 이전타석 안타
        P_OLDBATHOMERUN,         // 이전타석 홈런
        P_LOSE,             // 지고 있을때
        P_4PITCH,           // 볼넷으로 진루 시킨 타자
        P_BATTER_RIGHT,     // 상대 타자가 우타자냐?
        P_BATTER_LEFT,      // 좌 타자냐
        P_NORUNNER,         // 주자가 없으냐?
        P_STAMINA,          // 시작부터 설정
        /// <summary>
        /// Defense conditions are numbered after P_STAMINA (218), so D_23RUNNER = 219, D_LOSE = 220
        /// and D_WIN = 221.
        /// </summary>
        D_23RUNNER,          // 2,3루 주자 있을때 수비 효과
        D_LOSE,             // 지고있을때
        D_WIN,              // 이기고 있을때
        /// <summary>
        /// These later pitcher codes come after the D_ block: 222 through 225.
        /// </summary>
        P_20PITCH_STARTPITCHER,      // 선발투수 20구 이하
        P_2STRIKE,              // 2스트라이크
        P_20PITCH,              // 20구이하
        P_TEAM  // 팀이냐?
    };

    public HiddenStat()
    {
    }

    /// <summary>
    /// Entry point. Call it once the inning, count, runners and current players are set, because
    /// every check reads live game state. Each call rebuilds the cards' hidden additions from zero.
    /// </summary>
    public static void Check()
    {
        HDLSceneManager HDLManager = (HDLSceneManager)GlobalData.GetGameManager();
        AISimulationManager simulationManager = HDLManager.m_CurSimulationManager;
        AIPlayerManager aiPlay = HDLManager.GetAIPlayerManager();

        // bAttack stays true unless the half matches g_bMyHomeGround. Top with g_bMyHomeGround
        // true gives defense, and bottom with it false gives defense. The other two cases give
        // attack.
        bool bAttack = true;

        if (HDLManager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            if (GlobalData.g_bMyHomeGround == true)
                bAttack = false; ;

        }
        else
        {
            if (GlobalData.g_bMyHomeGround == false)
                bAttack = false; ;
        }

        // Exactly one of CheckAttack or CheckDefense runs per call, so only one side's cards are
        // refreshed each time.
        if (bAttack == true)
            CheckAttack();
        else
            CheckDefense();

    }

    /// <summary>
    /// Adds the stat when the opposing starting pitcher's hand code is none of eBPH_LTLH, eBPH_LTRH
    /// or eBPH_LTBH. CheckBPitcherLeft uses the same three codes the other way round, so one of the
    /// pair always fires for a given pitcher.
    /// </summary>
    private static void CheckBPitcherRight(PlayerCard card, BHiddenStat stat)
    {
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        // Top half picks m_Team[1] and bottom half picks m_Team[0]. This is the reverse of the
        // batting-side index used in CheckAttack, so it selects the fielding team.
        AISimulationTeam aiPitcherTeam = simulationManager.m_Team[(simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 1 : 0)];
        BPlayerCardBaseInfo notitlecard = new BPlayerCardBaseInfo();
        // The hand is read from m_StartPitcher's card data, not from whoever is pitching now.
        notitlecard.initialize(aiPitcherTeam.m_StartPitcher);

        if (notitlecard.GetHand() == BPLAYER_HAND.eBPH_LTLH ||
            notitlecard.GetHand() == BPLAYER_HAND.eBPH_LTRH ||
            notitlecard.GetHand() == BPLAYER_HAND.eBPH_LTBH)
            return;

        AddStat(card, stat);
    }

    /// <summary>
    /// Complement of CheckBPitcherRight: it adds only when the starting pitcher's hand code is one
    /// of the three listed codes.
    /// </summary>
    private static void CheckBPitcherLeft(PlayerCard card, BHiddenStat stat)
    {
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        AISimulationTeam aiPitcherTeam = simulationManager.m_Team[( simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 1 : 0 )];

        BPlayerCardBaseInfo notitlecard = new BPlayerCardBaseInfo();
        notitlecard.initialize(aiPitcherTeam.m_StartPitcher);

        if (notitlecard.GetHand() == BPLAYER_HAND.eBPH_LTLH ||
            notitlecard.GetHand() == BPLAYER_HAND.eBPH_LTRH ||
            notitlecard.GetHand() == BPLAYER_HAND.eBPH_LTBH)
        {
            AddStat(card, stat);
            Debug.LogError("상대투수 좌투");
        }
        else
            return;


    }

    /// <summary>
    /// Adds the stat only if every base slot is empty. It returns early as soon as one runner is
    /// found, so no partial result is possible.
    /// </summary>
    private static void CheckNoRunner(PlayerCard card, BHiddenStat stat)
    {
        // Text mode scans the whole m_BaseRunner array. The other branch asks the base runner
        // manager for each role value from 0 up to and including eAAPR_3ST_RUNNER.
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_TextBroadCast == true)
        {
            AISimulationManager Manager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;

            for (int n = 0; n < Manager.m_BaseRunner.Length; ++n)
            {
                if (Manager.m_BaseRunner[n].m_Runner != null)
                    return;
            }
        }
        else
        {

            for (int n = 0; n < (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER + 1; ++n)
            {
                AIPlayer runner = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager().m_BaseRunnerManager.GetPlayer((AIATK_PLAYER_ROLE)n);
                if (runner != null)
                    return;
            }
        }
        Debug.LogError("주자가없는경우");
        AddStat(card, stat);
    }

    /// <summary>
    /// Adds the stat when either of two base slots is occupied: m_BaseRunner[1] or [2] in text
    /// mode, or the eAAPR_2ST_RUNNER or eAAPR_3ST_RUNNER roles otherwise. A runner only in slot 0
    /// returns false. The bool result lets CheckDefense set the career-mission flag.
    /// </summary>
    private static bool Check23Runner(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_TextBroadCast == true)
        {
            AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
            if (simulationManager.m_BaseRunner[1].m_Runner != null || simulationManager.m_BaseRunner[2].m_Runner != null)
            {
                Debug.LogError("주자 23");
                AddStat(card, stat);
                return true;
            }

        }
        else
        {
            AIPlayerManager aiPlay = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager();


            if(aiPlay.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) != null|| aiPlay.m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) != null)
            {
                Debug.LogError("주자 23");
                AddStat(card, stat);
                return true;
            }
        }

        // Reached when neither slot holds a runner, and AddStat has not been called.
        return false;
    }

    /// <summary>
    /// The index of the most recent at-bat is today's BATS count minus one. For example, after 3
    /// at-bats index 2 is read. Before the first at-bat the index is -1, and the result then
    /// depends on GetLastHitterRecordEx.
    /// </summary>
    private static void CheckBHomerun(PlayerCard card, BHiddenStat stat)
    {
        if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) ==
        PLAYERCARD_RECORD.HOMERUN)
        {
            AddStat(card, stat);
            Debug.LogError("이전타석 홈런");
        }
    }

    /// <summary>
    /// Any of HIT1, HIT2, HIT3 or HOMERUN counts as a hit. After a home run, a card with both B_HIT
    /// and B_HOMERUN stats equipped gets both bonuses added.
    /// </summary>
    private static void CheckBHit(PlayerCard card, BHiddenStat stat)
    {
        if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT1 ||
            card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT2 ||
            card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT3 ||
            card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
        {
            AddStat(card, stat);
            Debug.LogError("이전타석 안타");
        }
    }

    /// <summary>
    /// Same previous-at-bat lookup as CheckBHit, matching only STRIKEOUTS.
    /// </summary>
    private static void CheckBStrikeOut(PlayerCard card, BHiddenStat stat)
    {
        if (card.GetLastHitterRecordEx(card.GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) ==
        PLAYERCARD_RECORD.STRIKEOUTS)
        {
            AddStat(card, stat);
            Debug.LogError("이전타석 삼진");
        }
    }

    /// <summary>
    /// Requires exactly 2 strikes and 3 balls. The pitcher version, CheckPFullCount, uses &gt;= for
    /// both counts.
    /// </summary>
    private static void CheckBFullCount(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_StrikeCount == 2 && ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_BallCount == 3)
        {
            AddStat(card, stat);
            Debug.LogError("풀카운트");
        }
            
    }

    /// <summary>
    /// Shared by B_FIRST_PITCH and P_FIRST_PITCH. It fires only at a 0-0 count, so it is true
    /// before the first pitch of each plate appearance.
    /// </summary>
    private static void CheckFirstPitch(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_StrikeCount == 0 && ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_BallCount == 0)
        {
            AddStat(card, stat);
            Debug.LogError("초구 ");
        }
            

    }

    /// <summary>
    /// Exactly 2 strikes with any ball count, so at a full count this and the full-count checks can
    /// both add.
    /// </summary>
    private static void Check2Strike(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_StrikeCount ==2)
        {
            AddStat(card, stat);
            Debug.LogError("2strike");
        }
    }


    /// <summary>
    /// Batter side requires exactly 3 balls, so it also fires at a full count. CheckP3Ball uses
    /// &gt;= 3.
    /// </summary>
    private static void CheckB3Ball(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_BallCount == 3)
        {
            Debug.LogError("3ball");
            AddStat(card, stat);
        }
            

    }

    /// <summary>
    /// Has no condition of its own. Callers invoke it only for cards found on base, so being passed
    /// in is the condition.
    /// </summary>
    private static void CheckRunner(PlayerCard card, BHiddenStat stat)
    {
        Debug.LogError("주자");
        AddStat(card, stat);
    }

    /// <summary>
    /// Uses the sum of the current strike and ball counts. For example, 1 strike and 3 balls gives
    /// 4 and adds the stat, while 2 strikes and 1 ball gives 3 and returns.
    /// </summary>
    private static void Check4Pitch(PlayerCard card, BHiddenStat stat)
    {
        int amount = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_StrikeCount +
            ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_BallCount;

        if (amount < 4)
            return;

        Debug.LogError("타석 4구");
        AddStat(card, stat);
    }

    /// <summary>
    /// lineup is a zero-based batting slot (CheckBOldBatOut wraps 0 to 8), so slots 0 and 1
    /// qualify. The three batting checks split the range with no gaps or overlaps.
    /// </summary>
    private static void CheckBatting12(PlayerCard card, BHiddenStat stat, int lineup)
    {
        if (lineup < 2)
        {
            Debug.LogError("타순 12");
            AddStat(card, stat);
        }

    }

    /// <summary>
    /// Slots 2, 3 and 4, which are the third to fifth batters.
    /// </summary>
    private static void CheckBatting345(PlayerCard card, BHiddenStat stat, int lineup)
    {
        if (lineup >= 2 && lineup< 5)
        {
            Debug.LogError("타순 345");
            AddStat(card, stat);
        }

    }

    /// <summary>
    /// Has no upper bound, so any slot from 5 up qualifies, including any value above 8.
    /// </summary>
    private static void CheckBatting6789(PlayerCard card, BHiddenStat stat, int lineup)
    {
        if (lineup >= 5)
        {
            Debug.LogError("타순 6789");
            AddStat(card, stat);
        }
    }

    /// <summary>
    /// Strictly greater than 9, so this starts in the 10th inning. Inning 9 falls to Check7_9Inning
    /// instead. Returns whether it added, so CheckDefense can set the career-mission flag.
    /// </summary>
    private static bool Check9InningOver(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_Inning > 9)
        {
            Debug.LogError("9이닝 이상");
            AddStat(card, stat);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Half-open range [1, 4). Together with [4, 7), [7, 10) and &gt; 9, each inning from 1 up
    /// matches exactly one of the four inning checks. An inning of 0 or less matches none.
    /// </summary>
    private static void Check1_3Inning(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_Inning >= 1 && ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_Inning < 4)
        {
            Debug.LogError("1-3이닝 ");
            AddStat(card, stat);
        }

    }

    private static void Check4_6Inning(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_Inning >=4 && ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_Inning <7)
        {
            Debug.LogError("4-6이닝");
            AddStat(card, stat);
        }

    }

    private static void Check7_9Inning(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_Inning >= 7 && ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_Inning < 10)
        {
            Debug.LogError("7-9이닝");
            AddStat(card, stat);
        }
    }

    /// <summary>
    /// When IsMyHomeGround() is true it compares m_Team[1] with m_Team[0], and otherwise the
    /// reverse. It adds the stat when gs_teamai has fewer runs than gs_teamuser. The teams compared
    /// do not depend on which card is passed in.
    /// </summary>
    private static bool CheckLose(PlayerCard card, BHiddenStat stat)
    {
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        AISimulationTeam gs_teamai = simulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
        AISimulationTeam gs_teamuser = simulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];
        if (gs_teamai.m_Score < gs_teamuser.m_Score)
        {
            Debug.LogError("팀이지고있을때");
            AddStat(card, stat);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Mirror of CheckLose with the comparison flipped. A tied score adds neither the win nor the
    /// lose stat.
    /// </summary>
    private static bool CheckWin(PlayerCard card, BHiddenStat stat)
    {
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        AISimulationTeam gs_teamai = simulationManager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];
        AISimulationTeam gs_teamuser = simulationManager.m_Team[GlobalData.IsMyHomeGround() ? 0 : 1];
        if (gs_teamai.m_Score > gs_teamuser.m_Score)
        {
            Debug.LogError("팀이 이기고 있을때");
            AddStat(card, stat);
            return true;
        }

        return false;

    }

    /// <summary>
    /// Unlike the other checks, this reads the league simulation manager from the level manager's
    /// game data storage, taking m_Team[1] when IsMyHomeGround() is true.
    /// </summary>
    private static void CheckBOldBatOut(PlayerCard card, BHiddenStat stat, int lineup)
    {
        AISimulationManager Manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        AISimulationTeam gs_teamuser = Manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];

        // Steps back to the previous batter, assuming nine slots. Slot 0 (leadoff) wraps to slot
        // 8, and slot 4 becomes slot 3.
        if (lineup == 0)
            lineup = 8;
        else
            lineup--;

        AISimulationPlayer player = gs_teamuser.m_BatterLineup[lineup];

            // This method treats a last-at-bat record equal to PLAYERCARD_RECORD.MAX as an out.
            // CheckBOldBatRun tests the opposite, so exactly one of the two fires.
            if (player.GetPlayerCardInfo().GetLastHitterRecordEx(player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) ==
            PLAYERCARD_RECORD.MAX)
        {
            Debug.LogError("이전 타자 아웃");
            AddStat(card, stat);
        }

    }

    /// <summary>
    /// Complement of CheckBOldBatOut: it uses the same team, the same wrap of the previous slot and
    /// the same record lookup, and adds when the record is anything other than MAX.
    /// </summary>
    private static void CheckBOldBatRun(PlayerCard card, BHiddenStat stat, int lineup)
    {
        AISimulationManager Manager = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
        AISimulationTeam gs_teamuser = Manager.m_Team[GlobalData.IsMyHomeGround() ? 1 : 0];

        if (lineup == 0)
            lineup = 8;
        else
            lineup--;

        AISimulationPlayer player = gs_teamuser.m_BatterLineup[lineup];

        if (player.GetPlayerCardInfo().GetLastHitterRecordEx(player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) !=
        PLAYERCARD_RECORD.MAX)
        {
            Debug.LogError("이전 타자 진루");
            AddStat(card, stat);
        }

    }

    /// <summary>
    /// Pitcher-side test uses &gt;= 3, while CheckB3Ball for batters requires exactly 3.
    /// </summary>
    private static void CheckP3Ball(PlayerCard card, BHiddenStat stat)
    {
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_BallCount >= 3)
        {
            AddStat(card, stat);
            Debug.LogError("3ball ");
        }
            

    }

    /// <summary>
    /// Both counts use &gt;=, so 3 balls with 2 strikes qualifies, as does any higher count.
    /// </summary>
    private static void CheckPFullCount(PlayerCard card, BHiddenStat stat)
    {
        if(((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_BallCount >= 3 && ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_StrikeCount >= 2)
        {
            AddStat(card, stat);
            Debug.LogError("p fullcount ");
        }
            
        

    }

    /// <summary>
    /// Reads the release quality of the current pitch from the hit scene in both modes, and adds
    /// only for eBPP_RELEASE_PERFECT.
    /// </summary>
    private static void CheckPPerfectPitch(PlayerCard card, BHiddenStat stat)
    {
        HDLSceneManager HDLManager = (HDLSceneManager)GlobalData.GetGameManager();

        if (HDLManager.m_HDLHitScene.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
        {
            AddStat(card, stat);
            Debug.LogError("p 퍼펙트 피칭 ");
        }
            

    }

    /// <summary>
    /// Same release lookup as CheckPPerfectPitch, matching eBPP_RELEASE_BAD.
    /// </summary>
    private static void CheckPBadPitch(PlayerCard card, BHiddenStat stat)
    {
        HDLSceneManager HDLManager = (HDLSceneManager)GlobalData.GetGameManager();

        if (HDLManager.m_HDLHitScene.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
        {
            AddStat(card, stat);
            Debug.LogError("p 퍼펙트 피칭 ");
        }
            

    }

    /// <summary>
    /// A pitcher bonus that depends on the batter before the current one. It finds the batting team
    /// (top picks m_Team[0]), gets the current slot, steps back one with the 0-to-8 wrap, and
    /// checks whether that batter's last record was any hit.
    /// </summary>
    private static void CheckPOldBatHit(PlayerCard card, BHiddenStat stat)
    {

        int lineup;
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        // The team index is the reverse of the pitcher's team index in CheckBPitcherRight, so this
        // selects the batting side.
        AISimulationTeam teamuser = simulationManager.m_Team[simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 0 : 1];

        if (simulationManager.m_TextBroadCast == true)
        {
            // Text mode reads the slot stored on the team. The other branch asks the attack team
            // where the scene's current batter sits.
            lineup = teamuser.m_CurrBatterLineUp;
        }
        else
        {

            AIPlayer aiBatter = ((HDLSceneManager)GlobalData.GetGameManager()).m_HDLHitScene.m_PlayerBatter;
            lineup = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager().m_AttackTeam.GetBatterCurrLineUP(aiBatter);
        }

        // Same wrap as the batter-side checks: slot 0 becomes 8, and any other slot goes down by
        // one.
        if (lineup == 0)
            lineup = 8;
        else
            lineup--;
			
        AISimulationPlayer player = teamuser.m_BatterLineup[lineup];

        if (player.GetPlayerCardInfo().GetLastHitterRecordEx(player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT1 ||
            player.GetPlayerCardInfo().GetLastHitterRecordEx(player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT2 ||
            player.GetPlayerCardInfo().GetLastHitterRecordEx(player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HIT3 ||
            player.GetPlayerCardInfo().GetLastHitterRecordEx(player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
        {
            AddStat(card, stat);
            Debug.LogError("P이전타석 안타");
        }

    }

    /// <summary>
    /// Same previous-batter lookup as CheckPOldBatHit, matching HOMERUN only.
    /// </summary>
    private static void CheckPOldBatHomerun(PlayerCard card, BHiddenStat stat)
    {

        int lineup;
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        AISimulationTeam teamuser = simulationManager.m_Team[simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 0 : 1];

        if (simulationManager.m_TextBroadCast == true)
        {
            lineup = teamuser.m_CurrBatterLineUp;
        }
        else
        {

            AIPlayer aiBatter =  ((HDLSceneManager)GlobalData.GetGameManager()).m_HDLHitScene.m_PlayerBatter;
            lineup = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager().m_AttackTeam.GetBatterCurrLineUP(aiBatter);
        }

        if (lineup == 0)
            lineup = 8;
        else
            lineup--;

        AISimulationPlayer player = teamuser.m_BatterLineup[lineup];

        if (player.GetPlayerCardInfo().GetLastHitterRecordEx(player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.BATS) - 1) == PLAYERCARD_RECORD.HOMERUN)
        {
            AddStat(card, stat);
            Debug.LogError("P이전타석 안타");
        }

    }

    /// <summary>
    /// Adds the stat for the pitcher when the current batter's hand code is none of the four listed
    /// below. The batter's card ID is re-read through BPlayerCardBaseInfo because the hand comes
    /// from the base card data.
    /// </summary>
    private static void CheckBatterRight(PlayerCard card, BHiddenStat stat)
    {
        PlayerCard batter = null;
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        // The top half picks m_Team[0], the batting side, matching CheckAttack.
        AISimulationTeam aiHitter = simulationManager.m_Team[simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 0 : 1];

        if (simulationManager.m_TextBroadCast == true)
        {
            batter = aiHitter.GetCurrBatter().GetPlayerCardInfo(); 
        }
        else
        {
            AIPlayer player = ((HDLSceneManager)GlobalData.GetGameManager()).m_HDLHitScene.m_PlayerBatter;
            batter = player.m_AIPlayerData.GetPlayerCardInfo();
        }

        var batterCard = new BPlayerCardBaseInfo();
        batterCard.initialize(batter.GetCardID());

        // The LH and BH hand codes count as left-side batters here. Every other code gets the
        // right-side bonus, and CheckBatterLeft covers exactly those codes.
        if (batterCard.GetHand() == BPLAYER_HAND.eBPH_LTBH ||
            batterCard.GetHand() == BPLAYER_HAND.eBPH_RTBH ||
            batterCard.GetHand() == BPLAYER_HAND.eBPH_LTLH ||
            batterCard.GetHand() == BPLAYER_HAND.eBPH_RTLH)
            return;

        AddStat(card, stat);
        Debug.LogError("상대타자 우투");
    }

    /// <summary>
    /// Same batter lookup as CheckBatterRight, adding only for the four hand codes it excludes.
    /// Between the two, exactly one fires for any batter.
    /// </summary>
    private static void CheckBatterLeft(PlayerCard card, BHiddenStat stat)
    {
        PlayerCard batter = null;
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        AISimulationTeam aiHitter = simulationManager.m_Team[simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 0 : 1];

        if (simulationManager.m_TextBroadCast == true)
        {
            batter = aiHitter.GetCurrBatter().GetPlayerCardInfo();
        }
        else
        {
            AIPlayer player = ((HDLSceneManager)GlobalData.GetGameManager()).m_HDLHitScene.m_PlayerBatter;
            batter = player.m_AIPlayerData.GetPlayerCardInfo();
        }

        var batterCard = new BPlayerCardBaseInfo();
        batterCard.initialize(batter.GetCardID());

        if (batterCard.GetHand() == BPLAYER_HAND.eBPH_LTBH ||
            batterCard.GetHand() == BPLAYER_HAND.eBPH_RTBH ||
            batterCard.GetHand() == BPLAYER_HAND.eBPH_LTLH ||
            batterCard.GetHand() == BPLAYER_HAND.eBPH_RTLH)
        {
            AddStat(card, stat);
            Debug.LogError("상대타자 좌투");
        }

    }

    /// <summary>
    /// Fetches the coach card named by stat.CoachUID and adds the stat when the player's base card
    /// has the same team number. Every switch in this class handles P_TEAM, so this bonus can reach
    /// batters, runners, fielders and pitchers. Returns whether it added.
    /// </summary>
    private static bool CheckTeam(PlayerCard card, BHiddenStat stat)
    {
        BCoachCard coachcard =  BHidden_CoachCardTBL.GetCoachCardInfo(stat.CoachUID);

        BPlayerCardBaseInfo notitlecard = new BPlayerCardBaseInfo();
        notitlecard.initialize(card.GetCardID());

        if (notitlecard.GetTeamNo() == coachcard.TeamNumber)
        {
            AddStat(card, stat);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Merges one stat row into the card's hidden fields. Callers run InitHiddenAddStat on the card
    /// before their stat loop, and AddStat then builds on those values, so two matching rows each
    /// adding 5 to status index 0 leave 10 there. The card's arrays must be at least as long as the
    /// row's arrays.
    /// </summary>
    private static void AddStat(PlayerCard card,BHiddenStat stat)
    {
        for (int i = 0; i < stat.HiddensStatAddStatValue.Length; ++i)
        {
            // Zero entries are skipped, and adding zero would leave the value unchanged anyway.
            if (stat.HiddensStatAddStatValue[i] != 0)
                card.HiddenAddStatus[i] += stat.HiddensStatAddStatValue[i];
        }

        // Pitch values are added element by element, with no zero check.
        for (int i = 0; i < stat.HiddenStatHallTypeValue.Length; ++i)
            card.HiddenAddPitch[i] += stat.HiddenStatHallTypeValue[i];

        // Stamina is assigned, not added, and only when non-zero. With two stamina rows, the later
        // one in equip order wins.
        if (stat.HiddenStatStaminaDecreaseValue != 0)
            card.HiddenAddStamina = stat.HiddenStatStaminaDecreaseValue;

        // Defense is added, so it stacks across matching rows like the status values.
        card.HiddenDefense += stat.HiddenStatDefense;

    }

    /// <summary>
    /// Counts as 20 pitches or fewer once today's PITCHCOUNT is at most 20, so 20 qualifies and 21
    /// does not. The slot test depends on enum order: any slot ordered after eBPP_SPITCHER
    /// qualifies.
    /// </summary>
    private static void CheckP20Pitch(PlayerCard card, BHiddenStat stat)
    {
        if (card.GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT) <= 20 && card.GetPitcherSlot() > BPLAYER_SUB_POSITION.eBPP_SPITCHER)
            AddStat(card, stat);

    }

    /// <summary>
    /// Same pitch limit as CheckP20Pitch, but only for the eBPP_SPITCHER slot, so at most one of
    /// the two can fire for a card.
    /// </summary>
    private static void CheckP20PitchStartPitcher(PlayerCard card, BHiddenStat stat)
    {
        if (card.GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT) <= 20 && card.GetPitcherSlot() == BPLAYER_SUB_POSITION.eBPP_SPITCHER)
            AddStat(card, stat);

    }

    /// <summary>
    /// Refreshes the fielding side. The fielders are processed first, each with its own
    /// InitHiddenAddStat and a short defense switch, and then the pitcher with the full pitcher
    /// switch. The pitcher is taken from the same team in both modes, and its block runs after the
    /// branch so both modes share it.
    /// </summary>
    private static void CheckDefense()
    {
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;

        PlayerCard pitcher;

        if (simulationManager.m_TextBroadCast == true)
        {
            // Top picks m_Team[1], the fielding side, opposite CheckAttack's batting index.
            AISimulationTeam aiSimulationTeam = simulationManager.m_Team[(simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 1 : 0)];
            pitcher = aiSimulationTeam.m_Pitcher.GetPlayerCardInfo();

            // Text mode walks position indices 2 through eBPDP_RFMAN inclusive; the pitcher is
            // handled separately below.
            for (int n = 2; n < (int)BPLAYER_DEF_POSITION.eBPDP_RFMAN + 1; ++n)
            {
                // Walks position values 2 through eBPDP_RFMAN and fetches each fielder's card.
                PlayerCard player = aiSimulationTeam.GetDefensePlayer((BPLAYER_DEF_POSITION)n).GetPlayerCardInfo();

                player.InitHiddenAddStat();
                List<int> StatID = player.GetEquipHiddenStat();

                for (int k = 0; k < StatID.Count; ++k)
                {
                    BHiddenStat stat = (BHiddenStat)BHidden_StatTBL.GetHiddenStat(StatID[k]);

                    switch ((HIDEESTAT)stat.HiddenStatCondition)
                    {
                        case HIDEESTAT.D_23RUNNER:
                            Check23Runner(player, stat);
                            break;
                        case HIDEESTAT.D_LOSE:
                            CheckLose(player, stat);
                            break;
                        case HIDEESTAT.D_WIN:
                            CheckWin(player, stat);
                            break;
                        // In this branch the inning-over case keys on P_9INNINGOVER (207).
                        case HIDEESTAT.P_9INNINGOVER:
                            Check9InningOver(player, stat);
                            break;
                        case HIDEESTAT.P_TEAM:
                            CheckTeam(player, stat);
                            break;
                    }
                }
            }
        }
        else
        {
            AIPlayer aipitcher = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager().m_DefenseTeam.GetPitcher();
            pitcher = aipitcher.m_AIPlayerData.GetPlayerCardInfo();

            AIPlayer[] aidefense = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager().m_DefenseTeam.GetDefensePlayer();

            for (int n = 0; n < aidefense.Length; ++n)
            {
                // Array index is compared with the eBPDP_PITCHER value, so it assumes the array is
                // ordered by position value. The pitcher is skipped here and handled after the
                // branch.
                if (n == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
                    continue;

                aidefense[n].m_AIPlayerData.GetPlayerCardInfo().InitHiddenAddStat();
                // Clears the career-mission flag before the checks so it ends true only if a check
                // on this call returned true.
                aidefense[n].GetBipedLinker().SetCareerMission(false);
                List<int> StatID = aidefense[n].m_AIPlayerData.GetPlayerCardInfo().GetEquipHiddenStat();

                for (int k = 0; k < StatID.Count; ++k)
                {
                    BHiddenStat stat = (BHiddenStat)BHidden_StatTBL.GetHiddenStat(StatID[k]);

                    switch ((HIDEESTAT)stat.HiddenStatCondition)
                    {
                        case HIDEESTAT.D_23RUNNER:
                            if (Check23Runner(aidefense[n].m_AIPlayerData.GetPlayerCardInfo(), stat) == true)
                                aidefense[n].GetBipedLinker().SetCareerMission(true);
                            break;
                        case HIDEESTAT.D_LOSE:
                            if(CheckLose(aidefense[n].m_AIPlayerData.GetPlayerCardInfo(), stat) == true)
                                aidefense[n].GetBipedLinker().SetCareerMission(true);
                            break;
                        case HIDEESTAT.D_WIN:
                            if (CheckWin(aidefense[n].m_AIPlayerData.GetPlayerCardInfo(), stat) == true)
                                aidefense[n].GetBipedLinker().SetCareerMission(true);
                            break;
                        // In this branch the inning-over case keys on B_9INNINGOVER (117).
                        case HIDEESTAT.B_9INNINGOVER:
                            if (Check9InningOver(aidefense[n].m_AIPlayerData.GetPlayerCardInfo(), stat) == true)
                                aidefense[n].GetBipedLinker().SetCareerMission(true);
                            break;
                        case HIDEESTAT.P_TEAM:
                            if (CheckTeam(aidefense[n].m_AIPlayerData.GetPlayerCardInfo(), stat) == true)
                                aidefense[n].GetBipedLinker().SetCareerMission(true);
                            break;
                    }
                }
            }

        }

        // Pitcher stats are cleared and reapplied after the fielders in both modes. No
        // career-mission flag is set for the pitcher.
        pitcher.InitHiddenAddStat();
        List<int> pStatID = pitcher.GetEquipHiddenStat();

        for(int k = 0; k < pStatID.Count; ++k)
        {
            BHiddenStat stat = (BHiddenStat)BHidden_StatTBL.GetHiddenStat(pStatID[k]);

            switch ((HIDEESTAT)stat.HiddenStatCondition)
            {
                case HIDEESTAT.P_FIRST_PITCH:
                    CheckFirstPitch(pitcher, stat);
                    break;
                case HIDEESTAT.P_3BALL:
                    CheckP3Ball(pitcher, stat);
                    break;
                case HIDEESTAT.P_FULLCOUNT:
                    CheckPFullCount(pitcher, stat);
                    break;
                case HIDEESTAT.P_PERFECTPITCH:
                    CheckPPerfectPitch(pitcher, stat);
                    break;
                case HIDEESTAT.P_BADPITCH:
                    CheckPBadPitch(pitcher, stat);
                    break;
                case HIDEESTAT.P_23RUNNER:
                    Check23Runner(pitcher, stat);
                    break;
                case HIDEESTAT.P_9INNINGOVER:
                    Check9InningOver(pitcher, stat);
                    break;
                case HIDEESTAT.P_1_3INNING:
                    Check1_3Inning(pitcher, stat);
                    break;
                case HIDEESTAT.P_4_6INNING:
                    Check4_6Inning(pitcher, stat);
                    break;
                case HIDEESTAT.P_7_9INNING:
                    Check7_9Inning(pitcher, stat);
                    break;
                case HIDEESTAT.P_OLDBATHIT:
                    CheckPOldBatHit(pitcher, stat);
                    break;
                case HIDEESTAT.P_OLDBATHOMERUN:
                    CheckPOldBatHomerun(pitcher, stat);
                    break;
                case HIDEESTAT.P_LOSE:
                    CheckLose(pitcher, stat);
                    break;
                case HIDEESTAT.P_4PITCH:
                    Check4Pitch(pitcher, stat);
                    break;
                case HIDEESTAT.P_BATTER_RIGHT:
                    CheckBatterRight(pitcher, stat);
                    break;
                case HIDEESTAT.P_BATTER_LEFT:
                    CheckBatterLeft(pitcher, stat);
                    break;
                case HIDEESTAT.P_NORUNNER:
                    CheckNoRunner(pitcher, stat);
                    break;
                // P_STAMINA has no situational test and is applied on every call. AddStat assigns
                // the stamina value rather than adding to it.
                case HIDEESTAT.P_STAMINA:
                    AddStat(pitcher, stat);
                    break;
                case HIDEESTAT.P_20PITCH_STARTPITCHER:
                    CheckP20PitchStartPitcher(pitcher, stat);
                    break;
                case HIDEESTAT.P_2STRIKE:
                    Check2Strike(pitcher, stat);
                    break;
                case HIDEESTAT.P_20PITCH:
                    CheckP20Pitch(pitcher, stat);
                    break;
                case HIDEESTAT.P_TEAM:
                    CheckTeam(pitcher, stat);
                    break;
            }
        }
    }

    /// <summary>
    /// Refreshes the batting side. It first handles the current batter, whose batting slot is
    /// passed to the lineup and previous-batter checks. It then handles each runner on base, where
    /// only B_RUNNER and P_TEAM stats apply. A runner's other equipped stats, such as B_HIT, are
    /// not evaluated while on base.
    /// </summary>
    private static void CheckAttack()
    {
        AISimulationManager simulationManager = ((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager;
        int lineup;
        PlayerCard batter;

        if (simulationManager.m_TextBroadCast == true)
        {
            // Top half picks m_Team[0] as the batting team. Text mode reads the slot and batter
            // from that team; the other branch reads them from the scene and the attack team.
            AISimulationTeam aiSimulationTeam = simulationManager.m_Team[simulationManager.m_InningType == INNING_TYPE.eIT_TOP ? 0 : 1];
            lineup = aiSimulationTeam.m_CurrBatterLineUp;
            batter = aiSimulationTeam.GetCurrBatter().GetPlayerCardInfo();
        }
        else
        {
            AIPlayer aiBatter = ((HDLSceneManager)GlobalData.GetGameManager()).m_HDLHitScene.m_PlayerBatter;
            lineup = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager().m_AttackTeam.GetBatterCurrLineUP(aiBatter);
            batter = aiBatter.m_AIPlayerData.GetPlayerCardInfo();
        }

        batter.InitHiddenAddStat();
        List<int> StatID = batter.GetEquipHiddenStat();

        for (int k = 0; k < StatID.Count; ++k)
        {
            BHiddenStat stat = (BHiddenStat)BHidden_StatTBL.GetHiddenStat(StatID[k]);

            // Stat IDs with no table row are skipped instead of dereferenced.
            if (stat == null)
                continue;

            switch ((HIDEESTAT)stat.HiddenStatCondition)
            {
                case HIDEESTAT.B_FIRST_PITCH:
                    CheckFirstPitch(batter, stat);
                    break;
                case HIDEESTAT.B_2STRIKE:
                    Check2Strike(batter, stat);
                    break;
                case HIDEESTAT.B_3BALL:
                    CheckB3Ball(batter, stat);
                    break;
                case HIDEESTAT.B_FULLCOUNT:
                    CheckBFullCount(batter, stat);
                    break;
                case HIDEESTAT.B_STRIKEOUT:
                    CheckBStrikeOut(batter, stat);
                    break;
                case HIDEESTAT.B_HIT:
                    CheckBHit(batter, stat);
                    break;
                case HIDEESTAT.B_HOMERUN:
                    CheckBHomerun(batter, stat);
                    break;
                case HIDEESTAT.B_PITCHER_RIGHT:
                    CheckBPitcherRight(batter, stat);
                    break;
                case HIDEESTAT.B_PITCHER_LEFT:
                    CheckBPitcherLeft(batter, stat);
                    break;
                case HIDEESTAT.B_NORUNNER:
                    CheckNoRunner(batter, stat);
                    break;
                case HIDEESTAT.B_4PITCH:
                    Check4Pitch(batter, stat);
                    break;
                case HIDEESTAT.BATTING12:
                    CheckBatting12(batter, stat, lineup);
                    break;
                case HIDEESTAT.BATTING345:
                    CheckBatting345(batter, stat, lineup);
                    break;
                case HIDEESTAT.BATTING6789:
                    CheckBatting6789(batter, stat, lineup);
                    break;
                case HIDEESTAT.B_23RUNNER:
                    Check23Runner(batter, stat);
                    break;
                case HIDEESTAT.B_9INNINGOVER:
                    Check9InningOver(batter, stat);
                    break;
                case HIDEESTAT.B_1_3INNING:
                    Check1_3Inning(batter, stat);
                    break;
                case HIDEESTAT.B_4_6INNING:
                    Check4_6Inning(batter, stat);
                    break;
                case HIDEESTAT.B_7_9INNING:
                    Check7_9Inning(batter, stat);
                    break;
                case HIDEESTAT.B_LOSE:
                    CheckLose(batter, stat);
                    break;
                case HIDEESTAT.B_OLDBATOUT:
                    CheckBOldBatOut(batter, stat, lineup);
                    break;
                case HIDEESTAT.B_OLDBATRUN:
                    CheckBOldBatRun(batter, stat, lineup);
                    break;
                case HIDEESTAT.P_TEAM:
                    CheckTeam(batter, stat);
                    break;
            }
        }

        // Each runner's card is cleared and then only the runner conditions are applied. A runner
        // who also batted earlier gets a fresh set of additions here.
        if (((HDLSceneManager)GlobalData.GetGameManager()).m_CurSimulationManager.m_TextBroadCast == true)
        {
            for (int n = 0; n < simulationManager.m_BaseRunner.Length; ++n)
            {
                if (simulationManager.m_BaseRunner[n].m_Runner != null)
                {
                    simulationManager.m_BaseRunner[n].m_Runner.GetPlayerCardInfo().InitHiddenAddStat();
                    StatID = simulationManager.m_BaseRunner[n].m_Runner.GetPlayerCardInfo().GetEquipHiddenStat();

                    for (int k = 0; k < StatID.Count; ++k)
                    {
                        BHiddenStat stat = (BHiddenStat)BHidden_StatTBL.GetHiddenStat(StatID[k]);



                        switch ((HIDEESTAT)stat.HiddenStatCondition)
                        {
                            case HIDEESTAT.B_RUNNER:
                                CheckRunner(simulationManager.m_BaseRunner[n].m_Runner.GetPlayerCardInfo(), stat);
                                break;
                            case HIDEESTAT.P_TEAM:
                                CheckTeam(simulationManager.m_BaseRunner[n].m_Runner.GetPlayerCardInfo(), stat);
                                break;
                        }
                    }
                }
            }
        }
        else
        {
            var aiPlay = ((HDLSceneManager)GlobalData.GetGameManager()).GetAIPlayerManager();
            // Visits every role value from 0 up to and including eAAPR_3ST_RUNNER, the same range
            // used by CheckNoRunner.
            for (int n = 0; n < (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER + 1; ++n)
            {
                AIPlayer runner = aiPlay.m_BaseRunnerManager.GetPlayer((AIATK_PLAYER_ROLE)n);
                if (runner != null)
                {
                    runner.m_AIPlayerData.GetPlayerCardInfo().InitHiddenAddStat();
                    StatID = runner.m_AIPlayerData.GetPlayerCardInfo().GetEquipHiddenStat();
                    // Clears the runner's career-mission flag before its stats are read, so the
                    // flag reflects only this call.
                    runner.GetBipedLinker().SetCareerMission(false);

                    for (int k = 0; k < StatID.Count; ++k)
                    {
                        BHiddenStat stat = (BHiddenStat)BHidden_StatTBL.GetHiddenStat(StatID[k]);


                        switch ((HIDEESTAT)stat.HiddenStatCondition)
                        {
                            // CheckRunner always adds, so any runner with a B_RUNNER stat equipped
                            // gets the bonus and the flag.
                            case HIDEESTAT.B_RUNNER:
                                CheckRunner(runner.m_AIPlayerData.GetPlayerCardInfo(), stat);
                                runner.GetBipedLinker().SetCareerMission(true);
                                break;
                            case HIDEESTAT.P_TEAM:
                                CheckTeam(runner.m_AIPlayerData.GetPlayerCardInfo(), stat);
                                runner.GetBipedLinker().SetCareerMission(true);
                                break;
                        }
                    }
                }
            }

        }
    }

}
