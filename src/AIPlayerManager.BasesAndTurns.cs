/*
 * Chooses which fielder receives a throw and sets runner state around plays, turns and inning
 * changes for AIPlayerManager. CalcEmptyBase and CalcFoceOutBase pick the receiver by comparing
 * how far a runner moves while the ball travels with how far that runner still is from the base
 * that GetToRunBaseInfo finds. CalcFoceOutBase uses SortNearBaseList to try forced bases nearest
 * first. The other methods reset turns and innings, swap or reassign teams, and move runners for
 * forced advances, walks, home runs and two-base awards, mostly ending in the base-runner
 * manager's home-in or CalcAdvance calls. All of them share m_BaseRunnerManager, m_BasePlayerList,
 * m_AttackTeam, m_DefenseTeam and m_AIBallStatus.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public partial class AIPlayerManager
{
    /// <summary>
    /// Picks who receives throwPlayer's throw by trying cases in a fixed priority. It tries runners
    /// not in a force state first, then forced runners on ground balls, then runners who owe a
    /// return on fly balls, then the hitter on ground balls. The first case that returns wins, so
    /// moving these blocks changes which out is chased. If no case returns, an infielder keeps the
    /// ball (throwPlayer is returned) and an outfielder throws to m_DefRelayMan.
    /// </summary>
    public AIPlayer CalcEmptyBase(AIPlayer throwPlayer)
    {
        AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        Vector3 basePosition = Vector3.zero;
        AIPlayer runner = null;
        // Infield or outfield decides both the timing branch taken for each runner and the final
        // fallback.
        bool bInFielder = throwPlayer.IsInFielder();

        // Runner slots are scanned from 2 down to 0, and the first slot that meets a return
        // condition decides the throw.
        for (int i = 2; i >= 0; i--)
        {
            runner = m_BaseRunnerManager.GetPlayer(i);
            // Skips empty slots, runners with no target base and runners already standing on their
            // base.
            if (GetToRunBaseInfo(runner, out aiRole, out basePosition) == false ||
                runner.IsBaseReach() == true)
                continue;

            // 포스 아웃 상태?
            if (runner.IsForceOutState() == false)
            {
                // The thrower already covers the target base, so it is returned to make the play
                // itself.
                if (aiRole == throwPlayer.GetBaseRole())
                    return throwPlayer;

                float fThrowLength = Vector3.Distance(basePosition, throwPlayer.GetGameObject().transform.position);
                float fMoveLngth = Vector3.Distance(basePosition, runner.GetGameObject().transform.position);
                float fThrowBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
                float fRunner100MeterTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
                float fTagOutMotionTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_TAGOUTTHROWMOTIONTIME);

                // Treats the throw-speed constant as kilometres per hour: dividing by 3600 and
                // multiplying by 1000 gives distance per second. Example: speed 108 gives 30 per
                // second, so a 30-unit throw takes 1 s; adding a 0.4 s motion time gives 1.4 s.
                float fThrowTime = ((fThrowLength / (fThrowBallSpeed / 3600f * 1000)) + fTagOutMotionTime);
                // Despite its name this is a distance: how far the runner gets during fThrowTime
                // when covering 100 units in fRunner100MeterTime. Continuing the example with 14,
                // the runner covers 1.4 * 100 / 14 = 10. A zero constant makes this infinite, so
                // every comparison below is false.
                float fRunneRunTime = fThrowTime * (100 / fRunner100MeterTime);

                if (bInFielder)
                {
                    // On a ground ball, a first baseman, second baseman or shortstop who is not
                    // the relay man and not on a base passes over a runner heading to or back to
                    // third, and the scan moves on.
                    if(m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS &&
                       m_DefRelayMan != throwPlayer &&
                       throwPlayer.IsBaseReach() == false &&
                       (throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN ||
                        throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN ||
                        throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN) &&
                       (runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B ||
                        runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B))
                    {
                        continue;
                    }

                    // The base is chosen only when the runner would still be short of it. In the
                    // example, 10 covered against a runner 12 away means the ball arrives first.
                    if (fRunneRunTime < fMoveLngth && 
                        m_BasePlayerList[(int)aiRole] != null )
                    {
                        // A base fielder still on the way is skipped when its distance to the base
                        // exceeds the value of fRunner100MeterTime, which is compared here
                        // directly with a distance.
                        if(m_BasePlayerList[(int)aiRole].IsBaseReach() == false)
                        {
                            float fReachBaseDist = Vector3.Distance(basePosition, m_BasePlayerList[(int)aiRole].GetGameObject().transform.position);
                            if(fReachBaseDist > fRunner100MeterTime)
                                continue;
                        }

                        return m_BasePlayerList[(int)aiRole];
                    }
                }
                else if(fRunneRunTime < fMoveLngth)
                {
                    // A throw longer than the direct-throw limit goes to the relay man instead of
                    // straight to the base.
                    if (fThrowLength > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT) )
                        return m_DefRelayMan;
                    return m_BasePlayerList[(int)aiRole];
                }
            }
        }

        // Repeats the first pass for forced runners, using the force-out motion time. Because it
        // runs second, a tag play found above is returned before any force play.
        if( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
        {
            for (int i = 2; i >= 0; i--)
            {
                runner = m_BaseRunnerManager.GetPlayer(i);
                if (GetToRunBaseInfo(runner, out aiRole, out basePosition) == false ||
                    runner.IsBaseReach() == true)
                    continue;

                // 포스 아웃 상태
                if (runner.IsForceOutState() == true)
                {
                    if (aiRole == throwPlayer.GetBaseRole())
                        return throwPlayer;

                    float fThrowLength = Vector3.Distance(basePosition, throwPlayer.GetGameObject().transform.position);
                    float fMoveLngth = Vector3.Distance(basePosition, runner.GetGameObject().transform.position);
                    float fThrowBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
                    float fRunner100MeterTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
                    float fForceOutMotionTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

                    float fThrowTime = ((fThrowLength / (fThrowBallSpeed / 3600f * 1000)) + fForceOutMotionTime);
                    float fRunneRunTime = fThrowTime * (100 / fRunner100MeterTime);

                    if (bInFielder)
                    {
                        if (m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS &&
                           m_DefRelayMan != throwPlayer &&
                           throwPlayer.IsBaseReach() == false &&
                           (throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN ||
                            throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SBMAN ||
                            throwPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_SSMAN) &&
                           (runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_BACK_TO_3B ||
                            runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_3B))
                        {
                            continue;
                        }

                        if (fRunneRunTime < fMoveLngth &&
                            m_BasePlayerList[(int)aiRole] != null)
                        {
                            if (m_BasePlayerList[(int)aiRole].IsBaseReach() == false)
                            {
                                float fReachBaseDist = Vector3.Distance(basePosition, m_BasePlayerList[(int)aiRole].GetGameObject().transform.position);
                                if (fReachBaseDist > fRunner100MeterTime)
                                    continue;
                            }
                            
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                    else if (fRunneRunTime < fMoveLngth)
                    {
                        if (fThrowLength > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT) )
                            return m_DefRelayMan;
                        return m_BasePlayerList[(int)aiRole];
                    }
                }
            }
        }

        // Fly-ball pass: only runners with a required return base count. Such a runner is a target
        // while off the base or while its running state differs from m_BoundenReturn. Infielders
        // get no presence check on the base fielder here.
        if (m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS || m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
        {
            for (int i = 2; i >= 0; i--)
            {
                runner = m_BaseRunnerManager.GetPlayer(i);
                if (GetToRunBaseInfo(runner, out aiRole, out basePosition) == false ||
                    runner.m_BoundenReturn == AI_BASE_RUNNING.eABR_NONE)
                    continue;

                // 포스 아웃 이거나 태그 상태
                if (runner.IsBaseReach() == false ||
                    runner.m_CurrRunningState != runner.m_BoundenReturn )
                {
                    if (aiRole == throwPlayer.GetBaseRole())
                        return throwPlayer;

                    float fThrowLength = Vector3.Distance(basePosition, throwPlayer.GetGameObject().transform.position);
                    float fMoveLngth = Vector3.Distance(basePosition, runner.GetGameObject().transform.position);
                    float fThrowBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
                    float fRunner100MeterTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
                    float fForceOutMotionTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

                    float fThrowTime = ((fThrowLength / (fThrowBallSpeed / 3600f * 1000)) + fForceOutMotionTime);
                    float fRunneRunTime = fThrowTime * (100 / fRunner100MeterTime);

                    if (bInFielder)
                    {
                        if (fRunneRunTime < fMoveLngth )
                        {
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                    else if (fRunneRunTime < fMoveLngth )
                    {
                        if (fThrowLength > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT) )
                            return m_DefRelayMan;
                        return m_BasePlayerList[(int)aiRole];
                    }
                }
            }
        }

        // Hitter case, ground balls only. When the hitter heads to first, an infielder other than
        // the relay man throws to the first-base player until the hitter reaches it. Other target
        // bases use the usual timing test.
        runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
        if (runner != null && m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
        {
            if (GetToRunBaseInfo(runner, out aiRole, out basePosition) == true)
            {
                if (aiRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
                {
                    if (runner.IsBaseReach() == false && throwPlayer.IsInFielder() == true && throwPlayer != m_DefRelayMan)
                    {
                        return m_BasePlayerList[(int)aiRole];
                    }
                }
                else
                {
                    if (aiRole == throwPlayer.GetBaseRole())
                        return throwPlayer;

                    float fThrowLength = Vector3.Distance(basePosition, throwPlayer.GetGameObject().transform.position);
                    float fMoveLngth = Vector3.Distance(basePosition, runner.GetGameObject().transform.position);
                    float fThrowBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
                    float fRunner100MeterTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
                    float fForceOutMotionTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

                    float fThrowTime = ((fThrowLength / (fThrowBallSpeed / 3600f * 1000)) + fForceOutMotionTime);
                    float fRunneRunTime = fThrowTime * (100 / fRunner100MeterTime);

                    if (bInFielder)
                    {
                        if (fRunneRunTime < fMoveLngth) 
                        {
                            return m_BasePlayerList[(int)aiRole];
                        }
                    }
                    else if(fRunneRunTime < fMoveLngth)
                    {
                        if (fThrowLength > GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_OUTFIELDERDIRECTTHROWLIMIT) )
                            return m_DefRelayMan;
                        return m_BasePlayerList[(int)aiRole];
                    }
                }

            }
            else
            {
                // A hitter with no target base still has the throw sent to first.
                return m_BasePlayerList[(int)AIBASE_PLAYER_ROLE.eABPR_1STBASE];
            }
        }

        // No case returned: infielders hold the ball and outfielders hit the relay man.
        return (bInFielder == true ? throwPlayer : m_DefRelayMan);
    }

    /// <summary>
    /// Fills Reslut with the three runner roles, ordered by how close throwPlayer is to each
    /// runner's next base: 1st runner to second base, 2nd runner to third, 3rd runner to home.
    /// Example: distances 20, 35 and 15 yield 3rd, 1st, 2nd runner. Reslut needs at least three
    /// slots. SortedDictionary keys must be unique, so two exactly equal distances make the later
    /// Add throw.
    /// </summary>
    public void SortNearBaseList(AIPlayer throwPlayer, int[] Reslut)
    {
        float toBaseLength2 = Vector3.Distance(m_Base2st.transform.position, throwPlayer.GetGameObject().transform.position);
        float toBaseLength3 = Vector3.Distance(m_Base3st.transform.position, throwPlayer.GetGameObject().transform.position);
        float toBaseLengthH = Vector3.Distance(m_BaseHome.transform.position, throwPlayer.GetGameObject().transform.position);

        SortedDictionary<float, AIATK_PLAYER_ROLE> temp = new SortedDictionary<float, AIATK_PLAYER_ROLE>();
        temp.Add(toBaseLength2, AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
        temp.Add(toBaseLength3, AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        temp.Add(toBaseLengthH, AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);

        int idx = 0;
        foreach (var ele in temp)
        {
            // SortedDictionary enumerates in ascending key order, so index 0 is the nearest base.
            Reslut[idx] = (int)ele.Value;
            ++idx;
        }
    }

    /// <summary>
    /// Puts forced runners first. On ground balls it picks the nearest forced base the throw can
    /// beat, then handles the hitter, and on fly balls any runner who owes a return, with no timing
    /// test. Falls back to throwPlayer itself. Unlike CalcEmptyBase, it never routes the throw to
    /// the relay man and has no early return when the thrower covers the target base.
    /// </summary>
    public AIPlayer CalcFoceOutBase(AIPlayer throwPlayer)
    {
        AIBASE_PLAYER_ROLE aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        Vector3 basePosition = Vector3.zero;
        AIPlayer runner = null;

        float toBaseLength = 0f;

        if ( m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
        {
            int[] nearIdx = new int[3];
            // Slots are tried nearest base first, so the closest beatable force is chosen even
            // when a farther one could also be beaten.
            SortNearBaseList(throwPlayer, nearIdx);

            for (int i = 0; i < 3; i++)
            {
                runner = m_BaseRunnerManager.GetPlayer(nearIdx[i]);
                // A runner qualifies only with a target base, not yet reached, while in a force
                // state.
                if (GetToRunBaseInfo(runner, out aiRole, out basePosition) == true &&
                    runner.IsBaseReach() == false &&
                    runner.IsForceOutState() == true)
                {
                    toBaseLength = Vector3.Distance(basePosition, throwPlayer.GetGameObject().transform.position);
                    float fMoveLngth = Vector3.Distance(basePosition, runner.GetGameObject().transform.position);
                    float fThrowBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
                    float fRunner100MeterTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
                    float fForceOutMotionTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

                    float fThrowTime = ((toBaseLength / (fThrowBallSpeed / 3600f * 1000)) + fForceOutMotionTime);
                    float fRunneRunTime = fThrowTime * (100 / fRunner100MeterTime);

                    // Same test as in CalcEmptyBase: the distance the runner covers during the
                    // throw is still less than its distance to the base.
                    if (fRunneRunTime < fMoveLngth)
                    {
                        return m_BasePlayerList[(int)aiRole];
                    }
                }
            }
        }

        runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
        if (runner != null && m_AIBallStatus == AI_BALL_STATUS.eABS_GROUND_STATUS )
        {
            if (GetToRunBaseInfo(runner, out aiRole, out basePosition) == true)
            {
                if (aiRole == AIBASE_PLAYER_ROLE.eABPR_1STBASE)
                {
                    // Any infielder throws to the first-base player, the relay man included here,
                    // while the hitter is short of first. Outfielders fall through to the fly-ball
                    // check.
                    if (runner.IsBaseReach() == false && throwPlayer.IsInFielder() == true )
                    {
                        return m_BasePlayerList[(int)aiRole];
                    }
                }
                else
                {
                    toBaseLength = Vector3.Distance(basePosition, throwPlayer.GetGameObject().transform.position);
                    float fMoveLngth = Vector3.Distance(basePosition, runner.GetGameObject().transform.position);
                    float fThrowBallSpeed = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_THROWBALLSPEED);
                    float fRunner100MeterTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_RUNNERRUN100METERTIME);
                    float fForceOutMotionTime = GlobalData.GetLevelManager().m_AIConstantsData.GetData(AI_CONSTATNTS.eAIC_FORCEOUTTHROWMOTIONTIME);

                    float fThrowTime = ((toBaseLength / (fThrowBallSpeed / 3600f * 1000)) + fForceOutMotionTime);
                    float fRunneRunTime = fThrowTime * (100 / fRunner100MeterTime);

                    if (fRunneRunTime < fMoveLngth)
                    {
                        return m_BasePlayerList[(int)aiRole];
                    }
                }
            }
            else
            {
                return m_BasePlayerList[(int)AIBASE_PLAYER_ROLE.eABPR_1STBASE];
            }
        }

        if (m_AIBallStatus == AI_BALL_STATUS.eABS_FLY_STATUS || m_AIBallStatus == AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS)
        {
            // Fly balls: the first returning runner, from slot 2 down, who is off the base or not
            // yet in its return state gets the throw, whatever the timing.
            for (int i = 2; i >= 0; i--)
            {
                runner = m_BaseRunnerManager.GetPlayer(i);
                if (GetToRunBaseInfo(runner, out aiRole, out basePosition) == true &&
                    runner.m_BoundenReturn != AI_BASE_RUNNING.eABR_NONE)
                {
                    // 포스 아웃 이거나 태그 상태
                    if (runner.IsBaseReach() == false ||
                        runner.m_CurrRunningState != runner.m_BoundenReturn)
                    {
                        return m_BasePlayerList[(int)aiRole];
                    }
                }
            }
        }

        // Nothing qualified, so the thrower keeps the ball.
        return throwPlayer;
    }

    /// <summary>
    /// Maps a runner to the base a throw should target and that base's position. A required return
    /// in m_BoundenReturn takes precedence, with going to a base and going back to it meaning the
    /// same base. Otherwise the current running state decides. A null runner or an unlisted state
    /// returns false with eABPR_NONE and Vector3.zero. Callers test that result before indexing
    /// m_BasePlayerList with the role.
    /// </summary>
    bool GetToRunBaseInfo(AIPlayer runner, out AIBASE_PLAYER_ROLE aiRole, out Vector3 BasePosition) 
    {
        if (runner == null)
        {
            aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
            BasePosition = Vector3.zero;
            return false;
        }

        AI_BASE_RUNNING base_running = AI_BASE_RUNNING.eABR_NONE;
        switch (base_running = runner.m_BoundenReturn)
        {
            case AI_BASE_RUNNING.eABR_TO_1B: goto case AI_BASE_RUNNING.eABR_BACK_TO_1B;
            case AI_BASE_RUNNING.eABR_BACK_TO_1B: aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                BasePosition = m_Base1st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_TO_2B:
                goto case AI_BASE_RUNNING.eABR_BACK_TO_2B;
            case AI_BASE_RUNNING.eABR_BACK_TO_2B: aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                BasePosition = m_Base2st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_TO_3B:
                goto case AI_BASE_RUNNING.eABR_BACK_TO_3B;
            case AI_BASE_RUNNING.eABR_BACK_TO_3B: aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                BasePosition = m_Base3st.transform.position;
                return true;
            case AI_BASE_RUNNING.eABR_TO_HOME:
                aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
                BasePosition = m_BaseHome.transform.position;
                return true;
            default:
                // A forced runner heading back is targeted at the next base. BACK_TO_1B maps to
                // second, BACK_TO_2B to third and BACK_TO_3B to home.
                if (runner.IsForceOutState() == true)
                {
                    switch (base_running = runner.m_CurrRunningState)
                    {
                        case AI_BASE_RUNNING.eABR_TO_1B:
                            aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                            BasePosition = m_Base1st.transform.position;
                            return true;
                        case AI_BASE_RUNNING.eABR_BACK_TO_1B: goto case AI_BASE_RUNNING.eABR_TO_2B;
                        case AI_BASE_RUNNING.eABR_TO_2B:
                            aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                            BasePosition = m_Base2st.transform.position;
                            return true;
                        case AI_BASE_RUNNING.eABR_BACK_TO_2B: goto case AI_BASE_RUNNING.eABR_TO_3B;
                        case AI_BASE_RUNNING.eABR_TO_3B:
                            aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                            BasePosition = m_Base3st.transform.position;
                            return true;
                        case AI_BASE_RUNNING.eABR_BACK_TO_3B:
                            goto case AI_BASE_RUNNING.eABR_TO_HOME;
                        case AI_BASE_RUNNING.eABR_TO_HOME:
                            aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
                            BasePosition = m_BaseHome.transform.position;
                            return true;
                    }
                }
                else
                {
                    // Without a force, heading to a base or back to it both target that base.
                    switch (base_running = runner.m_CurrRunningState)
                    {
                        case AI_BASE_RUNNING.eABR_TO_1B: goto case AI_BASE_RUNNING.eABR_BACK_TO_1B;
                        case AI_BASE_RUNNING.eABR_BACK_TO_1B: aiRole = AIBASE_PLAYER_ROLE.eABPR_1STBASE;
                            BasePosition = m_Base1st.transform.position;
                            return true;
                        case AI_BASE_RUNNING.eABR_TO_2B:
                            goto case AI_BASE_RUNNING.eABR_BACK_TO_2B;
                        case AI_BASE_RUNNING.eABR_BACK_TO_2B: aiRole = AIBASE_PLAYER_ROLE.eABPR_2STBASE;
                            BasePosition = m_Base2st.transform.position;
                            return true;
                        case AI_BASE_RUNNING.eABR_TO_3B:
                            goto case AI_BASE_RUNNING.eABR_BACK_TO_3B;
                        case AI_BASE_RUNNING.eABR_BACK_TO_3B: aiRole = AIBASE_PLAYER_ROLE.eABPR_3STBASE;
                            BasePosition = m_Base3st.transform.position;
                            return true;
                        case AI_BASE_RUNNING.eABR_TO_HOME:
                            aiRole = AIBASE_PLAYER_ROLE.eABPR_HOME;
                            BasePosition = m_BaseHome.transform.position;
                            return true;
                    }
                }
                break;
        }

        // States with no base, such as eABR_NONE, end here.
        aiRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
        BasePosition = Vector3.zero;
        return false;
    }

    /// <summary>
    /// Resets state between plate appearances. With bStartInning false, the previous play's runner
    /// advance is applied, the home-in and out lists are cleared, runners are reinitialised, and
    /// both teams reset their turn. At an inning start those team and runner-settling steps are
    /// skipped. The batter, umpires, info text and catching fields are reset in either case.
    /// </summary>
    public void InitializeTurn(bool bStartInning)
    {
        // 1. 주자 원기 위치
        if (bStartInning == false)
        {
            // Settles the previous play before the clears: it credits the hitter's RBIs and runs
            // CalcAdvance with both flags false.
            AdjustRunnerPos(false, false);
            m_BaseRunnerManager.ClearHomeInPlayer();
            m_BaseRunnerManager.ClearOutPlayer();

        }
        InitializeETCStatus();
        m_BaseRunnerManager.InitializeRunner(this);

        // 2. 팀원들의 타순, 포지션 초기화
        if (bStartInning == false)
        {
            m_AttackTeam.InitializeTurn();
            m_DefenseTeam.InitializeTurn();
        }

        // 3. 타자 원기 위치
        CreateAtkPlayer();

        // 4-1. 심판 원기 위치 초기화
        m_JudgeManager.ResetPosition();

        // 4-2. 캐릭터 정보 텍스트 초기화
        ClearAttrText();

        // 5. 호흡에 반응하는 선수 초기화
        m_CatchingHustlePlayer  = null;
        // Cleared so no catcher or hustle reaction from the last play carries into the next.
        m_CatchingHustleType    = AI_HUSTLE_TYPE.eAHT_NONE;
        m_CatchingPlayer        = null;
	}

    /// <summary>
    /// Sets the attack and defense flags first, then each team initialises its inning, then
    /// m_JudgeManager.ApplyPJShadow runs. Relies on m_AttackTeam and m_DefenseTeam already being
    /// assigned.
    /// </summary>
    public void InitializeInning()
    {
        // 1. 양팀의 공수 플래그 초기화
        m_DefenseTeam.SetAttackTeam(false);
        m_AttackTeam.SetAttackTeam(true);

        // 2. 이닝 초기화
        // 2-1 팀원들에 대한 이닝 초기화
        m_DefenseTeam.InitializeInning();
        m_AttackTeam.InitializeInning();

        m_JudgeManager.ApplyPJShadow();


    }

    /// <summary>
    /// Closes the half inning and starts the next one. The runner lists and objects are cleared and
    /// both teams close the inning. SwapTeam runs before the flags and inning setup, so those apply
    /// to the teams held in m_AttackTeam and m_DefenseTeam after the swap.
    /// </summary>
    public void EndChangeInning()
    {
        // 1. 주자 Out & 홈 인 클리어
        m_BaseRunnerManager.ClearHomeInPlayer();
        m_BaseRunnerManager.ClearOutPlayer();

        // 2. 남은 주자 클리어
        m_BaseRunnerManager.ClearRunnerObject();

        // 3. 이닝 정산 
        m_AttackTeam.CloseInning();
        m_DefenseTeam.CloseInning();

        // 4. 팀 플래그 교체
        SwapTeam();

        // 5. 팀 초기화 호출 => 팀 구조체 변경 및 3자 아웃 수 초기화
        m_AttackTeam.SetAttackTeam(true);
        m_DefenseTeam.SetAttackTeam(false);

        // 6. 팀원들에 대한 이닝 초기화        
        m_AttackTeam.InitializeInning();
        m_DefenseTeam.InitializeInning();
    }

    /// <summary>
    /// Forces a chosen side to bat. All four runner slots are taken off the minimap, then the
    /// minimap and runner lists are cleared. Both teams are flagged as defending and close their
    /// inning before sides are assigned from attackTeam. Any value other than eTM_HOME makes the
    /// away team attack.
    /// </summary>
    public void ReInitializeTeam(TEAM_TYPE attackTeam)
    {
        // 1. 주자 Out & 홈 인 클리어
        for (int i = 0; i < 4; i++)
        {
             AIPlayer Player = m_BaseRunnerManager.GetPlayer(i);

            if (Player != null)
            {
                m_HDLSceneManager.RemoveFromMinimap(Player);
            }
        }
        
        m_HDLSceneManager.CelarMinimap();
        m_BaseRunnerManager.ClearHomeInPlayer();
        m_BaseRunnerManager.ClearOutPlayer();
        m_BaseRunnerManager.ClearAllPlayer();

        // 2. 이닝 정산 
        m_TeamManager[(int)TEAM_TYPE.eTM_AWAY].SetAttackTeam(false);
        m_TeamManager[(int)TEAM_TYPE.eTM_HOME].SetAttackTeam(false);
        m_TeamManager[(int)TEAM_TYPE.eTM_AWAY].CloseInning();
        m_TeamManager[(int)TEAM_TYPE.eTM_HOME].CloseInning();

        // 3. 팀 플래그 교체
        if (attackTeam == TEAM_TYPE.eTM_HOME)
        {
            SetAttackTeam(TEAM_TYPE.eTM_HOME);
            SetDefenseTeam(TEAM_TYPE.eTM_AWAY);
        }
        else
        {
            SetAttackTeam(TEAM_TYPE.eTM_AWAY);
            SetDefenseTeam(TEAM_TYPE.eTM_HOME);
        }

        // 5. 팀 초기화 호출 => 팀 구조체 변경 및 3자 아웃 수 초기화
        m_AttackTeam.SetAttackTeam(true);
        m_DefenseTeam.SetAttackTeam(false);

        // 6. 팀원들에 대한 이닝 초기화        
        m_AttackTeam.InitializeInning();
        m_DefenseTeam.InitializeInning();
    }

    /// <summary>
    /// Returns the current hitter to the batter's box without changing occupied bases. Balls are
    /// destroyed, the defense and runners are reinitialised, and the hitter's running state is set
    /// to eABR_NONE. Hitters for whom IsLeftHitter is true stand at m_HitLBase and others at
    /// m_HitRBase. Both face the point (0, 0, 18.44) and are removed from the minimap.
    /// </summary>
    public void InitilaizeResetHitter()
    {
        GlobalData.DestroyAllBall();
        m_DefenseTeam.InitializeTurn();
        m_BaseRunnerManager.InitializeRunner(this);

        AIPlayer player = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);

        if (player != null)
        {
            player.m_CurrRunningState = AI_BASE_RUNNING.eABR_NONE;

            if (player.IsLeftHitter())
            {
                player.SetPosition(m_HitLBase.transform.position);
            }
            else
            {
                player.SetPosition(m_HitRBase.transform.position);
            }

            player.LookAt(new Vector3(0, 0, 18.44f), false);
            player.ActivePersonalEquip(true);
            m_HDLSceneManager.RemoveFromMinimap(player);
        }
    }
   
	/// <summary>
	/// Resolves runners who share a base after a play. It starts at the eAAPR_3ST_RUNNER slot and
	/// follows AscendRunnerIndex until it returns -1. calcRunning records each visited runner's
	/// state and its GetAsLookBase form as taken. A runner on a taken base moves on to the next
	/// base. A runner between bases gets a state from a fixed mapping unless that state is already
	/// taken. Runners ending on eABR_TO_HOME are scored, then ForceCalcHomeInScore and CalcAdvance
	/// finish.
	/// </summary>
	public void AdjustForceRunner()
    {
        AIPlayer runner     = null;
        List<AI_BASE_RUNNING> calcRunning = new List<AI_BASE_RUNNING>();
        AI_BASE_RUNNING currRunning = AI_BASE_RUNNING.eABR_NONE;

        int ePlayerRole = (int)AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER;
        do
        {
            currRunning = AI_BASE_RUNNING.eABR_NONE;

            runner = m_BaseRunnerManager.GetPlayer((AIATK_PLAYER_ROLE)ePlayerRole);
            if (runner != null)
            {
                if (runner.IsBaseReach() == true)
                {
                    // Example: an earlier runner recorded eABR_TO_2B and this runner also stands
                    // on second with that state, so it is pushed to eABR_TO_3B.
                    if (calcRunning.Contains(runner.m_CurrRunningState) == true ||
                        calcRunning.Contains(Utility.GetAsLookBase(runner.m_CurrRunningState)) == true)
                    {
                        switch (runner.m_CurrRunningState)
                        {
                            case AI_BASE_RUNNING.eABR_TO_1B: goto case AI_BASE_RUNNING.eABR_BACK_TO_1B;
                            case AI_BASE_RUNNING.eABR_BACK_TO_1B: runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B; break;
                            case AI_BASE_RUNNING.eABR_TO_2B: goto case AI_BASE_RUNNING.eABR_BACK_TO_2B;
                            case AI_BASE_RUNNING.eABR_BACK_TO_2B: runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B; break;
                            case AI_BASE_RUNNING.eABR_TO_3B: goto case AI_BASE_RUNNING.eABR_BACK_TO_3B;
                            case AI_BASE_RUNNING.eABR_BACK_TO_3B: runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME; break;
                        }
                    }
                }
                else
                {
                    // Mapping: TO_2B becomes TO_1B; BACK_TO_1B and TO_3B become TO_2B; BACK_TO_2B
                    // and TO_HOME become TO_3B; BACK_TO_3B becomes TO_HOME. Any other state leaves
                    // currRunning at eABR_NONE, and that value is still assigned below when
                    // eABR_NONE is not yet recorded.
                    switch (runner.m_CurrRunningState)
                    {
                        case AI_BASE_RUNNING.eABR_TO_2B: currRunning = AI_BASE_RUNNING.eABR_TO_1B; break;
                        case AI_BASE_RUNNING.eABR_BACK_TO_1B: goto case AI_BASE_RUNNING.eABR_TO_3B;
                        case AI_BASE_RUNNING.eABR_TO_3B: currRunning = AI_BASE_RUNNING.eABR_TO_2B; break;
                        case AI_BASE_RUNNING.eABR_BACK_TO_2B: goto case AI_BASE_RUNNING.eABR_TO_HOME;
                        case AI_BASE_RUNNING.eABR_TO_HOME: currRunning = AI_BASE_RUNNING.eABR_TO_3B;  break;
                        case AI_BASE_RUNNING.eABR_BACK_TO_3B: currRunning = AI_BASE_RUNNING.eABR_TO_HOME; break;
                    }

                    if (calcRunning.Contains(currRunning) == false &&
                        calcRunning.Contains(Utility.GetAsLookBase(currRunning)) == false)
                    {
                        runner.m_CurrRunningState = currRunning;
                    }
                }

                // A runner ending on home is scored through RunnerHomeIn and removed from the
                // minimap. It is still recorded below, so later runners find home taken.
                if (runner.m_CurrRunningState == AI_BASE_RUNNING.eABR_TO_HOME)
                {
                    m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)ePlayerRole);
                    m_HDLSceneManager.RemoveFromMinimap(runner);
                }

                // Both the state and its GetAsLookBase form are recorded, matching the two
                // Contains checks above.
                calcRunning.Add(runner.m_CurrRunningState);
                calcRunning.Add(Utility.GetAsLookBase(runner.m_CurrRunningState));
            }

            ePlayerRole = m_BaseRunnerManager.AscendRunnerIndex(ePlayerRole);

        } while (ePlayerRole != -1);

        // 주자 백홈인 처리
        m_BaseRunnerManager.ForceCalcHomeInScore();
        m_BaseRunnerManager.CalcAdvance(false, false);
    }

    /// <summary>
    /// Scores every runner in slots 0 to 2 before a home run scene. Each one gets an AddRBI call, a
    /// run, minimap removal, a home-in and the TO_HOME state. Afterwards home-in scores are
    /// counted, the hitter gets m_BattingInfo.m_RBI more AddRBI calls, and the home-in list is
    /// cleared.
    /// </summary>
    public void HomeRunScenePreWork()
    {
        AIPlayer runner = null;
        for (int i = 0; i < 3; i++ )
        {
            runner = m_BaseRunnerManager.GetPlayer(i);

            if (runner != null)
            {
                AddRBI();
                AddRuns(runner);
                m_HDLSceneManager.RemoveFromMinimap(runner);
                m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)i);
                runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;



                if (m_HDLSceneManager != null)
                {
                    m_HDLSceneManager.AddGamePoint(true);
                }
            }
        }

        m_BaseRunnerManager.CalcHomeInScore();
        
        // One call per unit of m_RBI; zero or a negative count credits nothing.
        for (int i = 0; i < m_BattingInfo.m_RBI; i++)
        {
            AddRBI(m_BattingInfo.m_Hitter);
        }

        m_BaseRunnerManager.ClearHomeInPlayer();
    }

    /// <summary>
    /// Applies the dead-ball advance from GetAIBallDeadAdvanceType. A home run scores every
    /// occupied slot from 0 to 3 and sets the hitter's result. A two-base award moves the hitter to
    /// second and the first-base runner to third, and scores the second- and third-base runners.
    /// Any other type changes nothing.
    /// </summary>
    public void AdjustBallDeadRunnerPos()
    {
        AIPlayer runner = null;

        if (GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN)
        {
            m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_HOMERUN; 
            int idx = 0;

            for (int i = 0; i < 4; i++ )
            {
                runner = m_BaseRunnerManager.GetPlayer(i);
                if (runner != null)
                {
                    AddRBI();
                    AddRuns(runner);
                    m_HDLSceneManager.RemoveFromMinimap(runner);
                    m_BaseRunnerManager.RunnerHomeIn((AIATK_PLAYER_ROLE)i);
                    runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;

                    if (m_HDLSceneManager != null)
                    {
                        m_HDLSceneManager.AddGamePoint(true);
                    }

                    idx += 1;
                }
            }

            // idx counts the players scored. Only four, meaning slots 0 to 3 were all occupied,
            // upgrades the result to eAHR_GRANDSLAM. Three players give 3 and the result stays
            // eAHR_HOMERUN.
            if (idx > 3)
                m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_GRANDSLAM; 

            m_BaseRunnerManager.CalcHomeInScore();
        }
		else if(GetAIBallDeadAdvanceType() == AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE)
		{
			// 1. 타자는 2루
			runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
			if(runner != null)
			{
				runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
			}
			
			// 2. 1루주자 3루로
			runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			if(runner != null)
			{
				runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
			}
			
			// 3. 2루주자 홈인
			runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
			if(runner != null)
			{
				AddRBI();
				AddRuns(runner);
				runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
				m_HDLSceneManager.RemoveFromMinimap(runner);

                if (m_HDLSceneManager != null)
                {
                    m_HDLSceneManager.AddGamePoint(false);
                }
			}
			
			// 4. 3루주자 홈인
			runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
			if(runner != null)
			{
				AddRBI();
				AddRuns(runner);
				runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
				m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
				m_HDLSceneManager.RemoveFromMinimap(runner);

                if (m_HDLSceneManager != null)
                {
                    m_HDLSceneManager.AddGamePoint(false);
                }
			}

            // Only the two scoring runners went through RunnerHomeIn; the hitter and first-base
            // runner only had their states set.
            m_BaseRunnerManager.CalcHomeInScore();
		}
    }

    /// <summary>
    /// Gives the hitter one AddRBI call per m_BattingInfo.m_RBI, then passes both flags to
    /// CalcAdvance. Both default to false.
    /// </summary>
    public void AdjustRunnerPos(bool bNotReposition = false, bool bSaveData = false)
    {
        for (int i = 0; i < m_BattingInfo.m_RBI; i++)
        {
            AddRBI(m_BattingInfo.m_Hitter);
        }

        m_BaseRunnerManager.CalcAdvance(bNotReposition, bSaveData);
    }

    /// <summary>
    /// Awards first base on balls and moves only forced runners. lastRonning carries the base just
    /// filled down the chain, so a runner advances only when the base behind it was filled in this
    /// call, and a gap stops the chain. Example: a hitter and a runner on second leave first empty,
    /// so lastRonning stays eABR_TO_1B and the second-base runner stays. With the bases loaded, the
    /// third-base runner scores.
    /// </summary>
    public void AdjustRunnerPosBaseOnBalls()
    {
        AIPlayer runner = null;
        AI_BASE_RUNNING lastRonning = AI_BASE_RUNNING.eABR_NONE;

        runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_HITTER);
        if (runner != null)
        {
            lastRonning = AI_BASE_RUNNING.eABR_TO_1B;
            runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_1B;
            runner.SetPosition(m_Base1st.transform.position);
        }

        runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
        if (runner != null)
        {
            if (lastRonning == AI_BASE_RUNNING.eABR_TO_1B)
            {
                lastRonning = AI_BASE_RUNNING.eABR_TO_2B;
                runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
                runner.SetPosition(m_Base2st.transform.position);
            }
        }

        runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER);
        if (runner != null)
        {
            if (lastRonning == AI_BASE_RUNNING.eABR_TO_2B)
            {
                lastRonning = AI_BASE_RUNNING.eABR_TO_3B;
                runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
                runner.SetPosition(m_Base3st.transform.position);
            }
            else if (m_HDLSceneManager.CheckDeadBall() == true)
            {
                runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_2B;
            }
        }

        runner = m_BaseRunnerManager.GetPlayer(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
        if (runner != null)
        {
            if (lastRonning == AI_BASE_RUNNING.eABR_TO_3B)
            {
                AddRBI();
                AddRuns(runner);
                runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_HOME;
                m_BaseRunnerManager.RunnerHomeIn(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER);
                m_HDLSceneManager.RemoveFromMinimap(runner);

                if (m_HDLSceneManager != null)
                {
                    m_HDLSceneManager.AddGamePoint(true);
                }
            }
            else if (m_HDLSceneManager.CheckDeadBall() == true)
            {
                runner.m_CurrRunningState = AI_BASE_RUNNING.eABR_TO_3B;
            }
        }

        // Runs after the forced moves, which have already set their positions directly.
        m_BaseRunnerManager.CalcAdvance(false, false);
    }

    /// <summary>
    /// Delegates to whichever team m_AttackTeam holds at call time.
    /// </summary>
    public void SetNextBatterOrder()
    {
        m_AttackTeam.SetNextBatterOrder();
    }

}
