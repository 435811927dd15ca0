/*
 * Drives one fielder's defensive behaviour as a state machine keyed on AI_ACTION_STATUS.
 * SetActionStatus runs an exit hook for the old state and then an enter hook for the new one.
 * Enter hooks set up motions, targets and timing, and several of them switch straight on to
 * another state. UpdateWithMotion adds the frame time to m_Timer and calls the update method for
 * the current state, which moves the player along a straight line, tests whether the ball can be
 * caught, or picks a throw. The public Init methods and the PCMotion callbacks fired by animation
 * events are how other code starts moves, runs, throws, tags and waits. Catch tests sweep the path
 * the ball covered since the previous frame in 0.1 steps, so a fast ball is not missed between
 * frames.
 */
using System;
using UnityEngine;

public class AIDefender : GameAI
{
    /// <summary>
    /// Destination of the straight-line moves. SetTargetPos flattens it to the ground (y = 0), but
    /// the throw setups assign a receiver's or base's position directly, so it can carry a height.
    /// </summary>
    private Vector3 m_v3TargetPos = Vector3.zero;
    /// <summary>
    /// Start of the straight-line moves; each frame's position is interpolated from here. OnThrow
    /// also overwrites it with the throwing hand's position at y = 1.5, so any move that is still
    /// active after a throw starts from that point.
    /// </summary>
    private Vector3 m_v3StartPos = Vector3.zero;
    private AIPlayer m_AIPlayer;
    /// <summary>
    /// Sub-mode describing what kind of ball or position this fielder is tracing. ActiveAIStatus
    /// and InitMove set it, and it decides which arrival, catch and dive checks the update methods
    /// run.
    /// </summary>
    private AI_STATUS2 m_AIStatus2;
    /// <summary>
    /// Current state. Only SetActionStatus should change it, so that the exit and enter hooks run.
    /// </summary>
    private AI_ACTION_STATUS m_ActionStatus;
    /// <summary>
    /// One-slot pending state written by PushActionSTatus and read and cleared by PopActionSttaus.
    /// </summary>
    private AI_ACTION_STATUS m_NextActionStatus;
    /// <summary>
    /// Shared clock in seconds. UpdateWithMotion adds Time.deltaTime to it each frame. The
    /// movement, reaction and timeout checks all compare their limits against it, and several
    /// states set Time back to zero to measure from a new point.
    /// </summary>
    private CustomTimer m_Timer = new CustomTimer();
    private AIPlayer m_TargetPlayer;
    /// <summary>
    /// Multi-purpose parameter: it holds a BALL_GM_TYPE side for line-drive and diving catches, and
    /// an AI_RUN_TYPE for InitRun. Readers cast it back to whichever enum their state expects.
    /// </summary>
    private int m_iEnumParam;
    /// <summary>
    /// Seconds needed to cover 100 units. Reach time is distance / 100 * this value, so a 30-unit
    /// move with a value of 4 takes 1.2 seconds.
    /// </summary>
    private float m_fMoveSpeedTime;
    /// <summary>
    /// Units per second for the current move, derived as distance / reach time. That equals 100 /
    /// m_fMoveSpeedTime, which is 25 for the example above.
    /// </summary>
    private float m_fRunSpeed;
    /// <summary>
    /// Duration of the current move or timed action. Interpolation ends when m_Timer.Time passes
    /// it, and the jump, dive and stand states reuse it as a short countdown (0.25, 0.4, 0.2).
    /// </summary>
    private float m_fReachTime;
    /// <summary>
    /// Reaction delay set through SetReactionTime. OnEnterMoveWait copies it into
    /// m_fCalcReactionTime, and that copy is the value UpdateMoveWait compares against.
    /// </summary>
    private float m_fReactionTime;
    private float m_fThrowPower;
    /// <summary>
    /// Delay before a timed action: a random 0.3 to 1 second for the ready motion, or a lead time
    /// before the predicted ball contact for the line-drive action.
    /// </summary>
    private float m_fRandomTime;
    private float m_fCalcReactionTime;
    /// <summary>
    /// Ball position seen on the previous frame. The catch sweeps test the segment from here to the
    /// current ball position, and each enter hook that starts a sweep seeds it first.
    /// </summary>
    private Vector3 m_v3PrevBallPos = new Vector3();
    /// <summary>
    /// Chooses where MOVE_WAIT leads once the reaction time passes: TRACE_MOVE toward the ball when
    /// true, POS_MOVE to a position otherwise. Only OnEnterMoveWait sets it and only
    /// OnEnterInitialize clears it.
    /// </summary>
    private bool m_bBallTrace = false;
    private Vector3 m_vBallCatchPos = Vector3.zero;
    /// <summary>
    /// Stall watchdog flag. The first frame after the ball has impacted, it is set and the timer is
    /// zeroed. If no catch happens within 4 more seconds, the scene manager is asked to
    /// AdjustForceRunner.
    /// </summary>
    private bool m_bCatchReady = false;
    /// <summary>
    /// Ball action time at which a catch is forced or a jump begins, supplied from outside through
    /// SetBallCatchTime. It starts at 0 and nothing in this class resets it.
    /// </summary>
    private float m_fBallCatchTime = 0f;
    private BallPhysics3 m_ThrowErrorBall;

    public AIDefender()
    {
        ;
    }

    ~AIDefender()
    {
        ;
    }

    /// <summary>
    /// The y component is dropped so that ground moves stay on the field plane whatever height the
    /// caller passes.
    /// </summary>
    public void SetTargetPos(Vector3 v3Pos)
    {
        m_v3TargetPos.x = v3Pos.x;
        m_v3TargetPos.y = 0f;
        m_v3TargetPos.z = v3Pos.z;
    }

    public void SetStartPos(Vector3 v3Pos)
    {
        m_v3StartPos = v3Pos;
    }

    public Vector3 GetTargetPos()
    {
        return m_v3TargetPos;
    }

    public void SetAIPlayer(AIPlayer aiPlayer)
    {
        m_AIPlayer = aiPlayer;
    }

    public void SetMoveSpeedTime(float fTime)
    {
        m_fMoveSpeedTime = fTime;
    }

    public void SetReactionTime(float fTime)
    {
        m_fReactionTime = fTime;
    }

    public void SetTargetPlayer(AIPlayer aiPlayer)
    {
        m_TargetPlayer = aiPlayer;
    }

    public AIPlayer GetTargetPlayer()
    {
        return m_TargetPlayer;
    }

    public AI_STATUS2 GetAIStatus2()
    {
        return m_AIStatus2;
    }

    public override int GetAIType()
    {
        return (int)AI_TYPE.eAT_DEFENDER;
    }

    public override int EnterAI()
    {
        return 0;
    }

    public override int LeaveAI()
    {
        return 0;
    }

    public override bool Update()
    {
        return false;
    }

    public override bool isComplete()
    {
        return false;
    }

    public override void OnDrawGizmos()
    {
        ;
    }

    /// <summary>
    /// The exit hook sees the old state and the enter hook sees the new one. Enter hooks may call
    /// SetActionStatus again (for example POSITION_REACH moves straight to WAIT), so after this
    /// returns m_ActionStatus can already be a later state than aiAction.
    /// </summary>
    public void SetActionStatus(AI_ACTION_STATUS aiAction)
    {
        this.OnExitAIStatus(m_ActionStatus);
        this.m_ActionStatus = aiAction;
        this.OnEnterAIStatus(m_ActionStatus);
    }

    /// <summary>
    /// Stores a single deferred state. A second push before a pop overwrites the first.
    /// </summary>
    private void PushActionSTatus(AI_ACTION_STATUS aiAction)
    {
        m_NextActionStatus = aiAction;
    }

    /// <summary>
    /// Returns the pending state and resets the slot to eAAS_NONE, so each pushed value is read at
    /// most once.
    /// </summary>
    private AI_ACTION_STATUS PopActionSttaus()
    {
        AI_ACTION_STATUS result = m_NextActionStatus;
        m_NextActionStatus = AI_ACTION_STATUS.eAAS_NONE;

        return result;
    }

    public AI_ACTION_STATUS GetActionStatus()
    {
        return m_ActionStatus;
    }

    public void SetEnumParameter(int iEnumParam)
    {
        m_iEnumParam = iEnumParam;
    }

    public int GetEnumParameter()
    {
        return m_iEnumParam;
    }

    /// <summary>
    /// Runs the setup for a newly entered state. States with no case here (DIVINGCATCH, JUMPCATCH,
    /// READY_START, the *_NEXT states and others), as well as eAAS_THROW, have no entry work and
    /// are driven by their update or by animation callbacks.
    /// </summary>
    private void OnEnterAIStatus(AI_ACTION_STATUS aiStatus)
    {
        switch (aiStatus)
        {
            case AI_ACTION_STATUS.eAAS_INITIALIZE:
                this.OnEnterInitialize();
                break;

            case AI_ACTION_STATUS.eAAS_REPOSITION:
                this.OnEnterReposition();
                break;

            case AI_ACTION_STATUS.eAAS_CATCHER_WAIT:
                this.OnEnterCatcherWait();
                break;

            case AI_ACTION_STATUS.eAAS_PITCHER_WAIT:
                this.OnEnterPitcherWait();
                break;

            case AI_ACTION_STATUS.eAAS_MOVE_WAIT:
                this.OnEnterMoveWait();
                break;

            case AI_ACTION_STATUS.eAAS_TRACE_MOVE:
                this.OnEnterTraceMove();
                break;

            case AI_ACTION_STATUS.eAAS_POS_MOVE:
                this.OnEnterPosMove();
                break;

            case AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION:
                OnEnterPosReachAction();
                break;

            case AI_ACTION_STATUS.eAAS_MOVE_STOP:
                this.OnEnterMoveStop();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_CALC:
                this.OnEnterHCatchCalc();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_WAIT:
                this.OnEnterHCatchWait();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_CAST:
                this.OnEnterHCatchCast();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH:
                this.OnEnterHCatch();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_DE:
                this.OnEnterHCatchDE();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
                this.OnEnterHCatchMove();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_CA:
                this.OnEnterHCatchMoveCA();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
                this.OnEnterHCatchMoveAC();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_DE:
                this.OnEnterHCatchMoveDE();
                break;

            case AI_ACTION_STATUS.eAAS_THROW_CALC:
                this.OnEnterThrowCalc();
                break;

            case AI_ACTION_STATUS.eAAS_THROW:
                break;

            case AI_ACTION_STATUS.eAAS_POSITION_REACH:
                this.OnEnterPositionReach();
                break;

            case AI_ACTION_STATUS.eAAS_WAIT:
                this.OnEnterWait();
                break;

            case AI_ACTION_STATUS.eAAS_RUN_THROW_START:
                this.OnEnterRunThrowStart();
                break;

            case AI_ACTION_STATUS.eAAS_RUN_THROW:
                this.OnEnterRunThrow();
                break;

            case AI_ACTION_STATUS.eAAS_TCATCH_WAIT:
                this.OnEnterTCatchWait();
                break;

            case AI_ACTION_STATUS.eAAS_TCATCH_CAST:
                this.OnEnterTCatchCast();
                break;

            case AI_ACTION_STATUS.eAAS_TCATCH:
                this.OnEnterTCatch();
                break;

            case AI_ACTION_STATUS.eAAS_TAG_CAST:
                this.OnEnterTagCast();
                break;

            case AI_ACTION_STATUS.eAAS_TAG:
                this.OnEnterTag();
                break;

            case AI_ACTION_STATUS.eAAS_TAG_END:
                this.OnEnterTagEnd();
                break;

            case AI_ACTION_STATUS.eAAS_RUN:
                this.OnEnterRun();
                break;

            case AI_ACTION_STATUS.eAAS_RUNNER_HOLD:
                this.OnEnterRunnerHold();
                break;

            case AI_ACTION_STATUS.eAAS_BY_HOMERUN:
                this.OnEnterByHomeRun();
                break;

            case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY:
                this.OnEnterHustlePlay();
                break;

            case AI_ACTION_STATUS.eAAS_GM_START:
                this.OnEnterGMStart();
                break;

            case AI_ACTION_STATUS.eAAS_GM_ACTION:
                this.OnEnterGMAction();
                break;

            case AI_ACTION_STATUS.eAAS_DIVINGCATCH_CAST:
                this.OnEnterDivingCatchCast();
                break;

            case AI_ACTION_STATUS.eAAS_JUMPCATCH_CAST:
                OnEnterJumpCatchCast();
                break;
        }
    }

    /// <summary>
    /// Clears the per-play movement, timing and targeting values back to zero or null.
    /// m_bCatchReady, m_fBallCatchTime, m_iEnumParam and m_fRandomTime keep their previous values.
    /// </summary>
    private void OnEnterInitialize()
    {
        m_AIStatus2 = AI_STATUS2.eAS2_NONE;

        m_v3TargetPos = Vector3.zero;
        m_v3StartPos = Vector3.zero;

        m_TargetPlayer = null;

        m_fMoveSpeedTime = 0f;
        m_fRunSpeed = 0f;
        m_fReachTime = 0f;
        m_fReactionTime = 0f;
        m_fThrowPower = 0f;
        m_fCalcReactionTime = 0f;
        m_Timer.Time = 0;

        m_v3PrevBallPos = Vector3.zero;
        m_bBallTrace = false;
    }

    /// <summary>
    /// Teleports the player to the stored target position and turns them toward the world origin.
    /// </summary>
    private void OnEnterReposition()
    {
        m_AIPlayer.SetPosition(GetTargetPos());
        m_AIPlayer.LookAt(Vector3.zero, false);
    }

    /// <summary>
    /// Ends whatever catcher receive motion was last played by playing its matching DE motion. For
    /// any other last motion nothing is played. UpdateCatcherWait then waits for the player's
    /// reaction time.
    /// </summary>
    private void OnEnterCatcherWait()
    {
        MotionEvent me = m_AIPlayer.GetMotionEvent();

        m_Timer.Active = true;

        switch (me.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE);
                break;
        }
    }

    /// <summary>
    /// Every branch of the switch is empty, so entering this state only sets the timer active.
    /// </summary>
    private void OnEnterPitcherWait()
    {
        MotionEvent me = m_AIPlayer.GetMotionEvent();
        PLAYER_MOTION_TYPE nMotion = me.GetLastMotionType();

        switch (nMotion)
        {
            case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
            case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1:
            case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2:
            case PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3:
                break;

            default:
                break;
        }

        m_Timer.Active = true;
    }

    /// <summary>
    /// Computes the move timing before the reaction delay ends. For example, start and target 50
    /// units apart with m_fMoveSpeedTime 3 give a reach time of 1.5 s and a speed of about 33.3
    /// units per second.
    /// </summary>
    private void OnEnterMoveWait()
    {
        m_Timer.Active = true;
        m_fCalcReactionTime = m_fReactionTime;

        float fMeter = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        m_fReachTime = (fMeter / 100f) * m_fMoveSpeedTime;
        m_fRunSpeed = fMeter / m_fReachTime;

        // For ball traces, this fielder registers with the manager as the catching player. Failed
        // dive and jump traces skip the registration but still move toward the ball.
        if (GameRule.IsBallTrace(m_AIStatus2))
        {
            if (AI_STATUS2.eAS2_DIVING_FAIL_TRACE == m_AIStatus2 || AI_STATUS2.eAS2_JUMP_FAIL_TRACE == m_AIStatus2)
            {
                ;
            }
            else
            {
                m_AIPlayer.GetAIManager().SetCatchingPlayer(m_AIPlayer);
            }

            m_bBallTrace = true;
        }

        // Runs the first update at once, so a zero reaction delay leaves MOVE_WAIT on the same
        // call that entered it.
        UpdateMoveWait();
    }

    /// <summary>
    /// Plays the running stop and advances the player 2.8 units along their facing direction to
    /// match the stop motion. For eAPR_OUTFILED players this happens only when
    /// GameRule.CheckFoulBall reports false.
    /// </summary>
    private void OnEnterMoveStop()
    {
        if (AIPLAYER_ROLE.eAPR_OUTFILED == m_AIPlayer.GetAIRole())
        {
            bool bFoulBall = GameRule.CheckFoulBall(null);
            if (false == bFoulBall)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
                m_AIPlayer.SetPosition(m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2.8f);
            }
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
            m_AIPlayer.SetPosition(m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2.8f);
        }
    }

    /// <summary>
    /// Faces the target and starts the fast run. The immediate update places the player at the
    /// start point, because the interpolation uses m_Timer.Time.
    /// </summary>
    private void OnEnterTraceMove()
    {
        m_Timer.Active = true;
        m_AIPlayer.LookAt(m_v3TargetPos, false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);

        UpdateTraceMove();
    }

    /// <summary>
    /// Before moving, looks up a text from the common string table and shows it with the player's
    /// throw rating on the biped link. It then runs the first position update.
    /// </summary>
    private void OnEnterPosMove()
    {
        m_Timer.Active = true;
        m_AIPlayer.LookAt(m_v3TargetPos, false);

        int nThrow = (int)m_AIPlayer.m_AIPlayerData.CommonThrow();
        string strThrow = BCommonStringTBL.GetStringG(220007);
        m_AIPlayer.GetBipedLinker().SetAttrText(strThrow, nThrow);

        UpdatePosMove();
    }

    private void OnEnterPosReachAction()
    {
        ;
    }

    /// <summary>
    /// Decides what to do on arriving at a traced point. All the air traces wait in place. For a
    /// ground trace, a rolling ball more than 3.5 units away is chased again. A ball that is not
    /// rolling is chased only by non-infielders, and only when its bounce peaks at 2.5 or lower.
    /// Any sub-mode not listed leaves the state at HCATCH_CALC.
    /// </summary>
    private void OnEnterHCatchCalc()
    {
        switch (m_AIStatus2)
        {
            case AI_STATUS2.eAS2_FLY_OVER_TRACE:
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                break;

            case AI_STATUS2.eAS2_FLY_HARD_TRACE:
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                break;

            case AI_STATUS2.eAS2_MIDDLE_TRACE:
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                break;

            case AI_STATUS2.eAS2_FOLLOW_TRACE:
                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                break;

            case AI_STATUS2.eAS2_GROUND_TRACE:
                BallPhysics3 bp = GlobalData.GetBallPhysic();
                Vector3 ballPos = bp.gameObject.transform.position;

                BallRollItem2 ballRoll = null;
                if (bp.CheckBallisRoll(out ballRoll))
                {
                    // The chase restarts from the player's current position toward the ball's
                    // ground point, with the reach time recalculated by the same formula as a
                    // normal move.
                    float fDist = Vector3.Distance(ballPos, m_AIPlayer.GetGameObject().transform.position);
                    if (fDist > 3.5f)
                    {
                        m_v3StartPos = m_AIPlayer.GetGameObject().transform.position;
                        m_v3TargetPos = new Vector3(ballPos.x, 0f, ballPos.z);

                        float fMeter = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
                        m_fReachTime = (fMeter / 100f) * m_fMoveSpeedTime;
                        m_fRunSpeed = fMeter / m_fReachTime;

                        m_Timer.Active = true;
                        m_AIPlayer.LookAt(m_v3TargetPos, false);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE);
                    }
                    else
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                    }
                }
                else
                {
                    if (m_AIPlayer.IsInFielder())
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                    }
                    else
                    {
                        // GetMaxY of the current bounce decides whether the ball stays low enough
                        // to run in on. For example, a peak of 2.0 sends the fielder moving, and
                        // 3.0 makes them wait.
                        BallBounceItem2 outBound = null;
                        bp.CheckBallisBound(out outBound);
                        float outXAngle = outBound.GetMaxY();

                        if (outXAngle <= 2.5f)
                        {
                            m_v3StartPos = m_AIPlayer.GetGameObject().transform.position;
                            m_v3TargetPos = new Vector3(ballPos.x, 0f, ballPos.z);
                            float fMeter = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
                            m_fReachTime = (fMeter / 100f) * m_fMoveSpeedTime;
                            m_fRunSpeed = fMeter / m_fReachTime;
                            m_Timer.Active = true;
                            m_AIPlayer.LookAt(m_v3TargetPos, false);
                            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE);
                        }
                        else
                        {
                            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_WAIT);
                        }
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Starts the catch wait. During fence play the player faces the ball's collision point when
    /// the ball physics reports one; otherwise they face the hit ball. m_bCatchReady is cleared so
    /// the stall watchdog measures from this wait.
    /// </summary>
    private void OnEnterHCatchWait()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
        BallPhysics3 bp = GlobalData.GetBallPhysic();

        if (m_AIPlayer.IsFensePlay() == true)
        {
            Vector3 crashPoint = Vector3.zero;
            BALL_PHYSICS_STATUS bStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
            if (bp.IsCollision(out crashPoint, out bStatus))
            {
                m_AIPlayer.LookAt(crashPoint, false);
            }
        }
        else
        {
            m_AIPlayer.LookAt(GlobalData.GetSMHitBall().transform.position, false);
        }

        m_bCatchReady = false;
        this.UpdateHCatchWait();
    }

    /// <summary>
    /// Passes straight through to HCATCH. The cast motion has already been chosen by the caller.
    /// </summary>
    private void OnEnterHCatchCast()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH);
    }

    /// <summary>
    /// Seeds the previous ball position with the ball's current position, so the first sweep in
    /// UpdateHCatch covers no path it did not see. It then runs the first catch test immediately.
    /// </summary>
    private void OnEnterHCatch()
    {
        GameObject hitBall = GlobalData.GetSMHitBall();
        if (null != hitBall)
        {
            m_v3PrevBallPos = hitBall.transform.position;
        }

        m_bCatchReady = false;
        this.UpdateHCatch();
    }

    private void OnEnterHCatchMove()
    {
        this.UpdateHCatchMove();
    }

    /// <summary>
    /// The CA and DE variants only run the shared move update, which has no branch for them, so
    /// neither variant moves the player or tests for a catch.
    /// </summary>
    private void OnEnterHCatchMoveCA()
    {
        this.UpdateHCatchMove();
    }

    /// <summary>
    /// Seeds the previous ball position for the sweep in UpdateHCatchMoveAC before the first
    /// running-catch test.
    /// </summary>
    private void OnEnterHCatchMoveAC()
    {
        GameObject hitBall = GlobalData.GetSMHitBall();
        if (null != hitBall)
        {
            m_v3PrevBallPos = hitBall.transform.position;
        }

        this.UpdateHCatchMove();
    }

    private void OnEnterHCatchMoveDE()
    {
        this.UpdateHCatchMove();
    }

    private void OnEnterHCatchDE()
    {
    }

    private void OnEnterCatchMove()
    {
    }

    /// <summary>
    /// When the AI plays defence, this fielder chooses its own receiver. When the user plays
    /// defence, the throw follows the receiver the user selected.
    /// </summary>
    private void OnEnterThrowCalc()
    {
        if (m_AIPlayer.GetAIManager().m_HDLSceneManager.IsDefencePlayByAI())
        {
            this.ProcessAIThrowCalc();
        }
        else
        {
            this.ProcessUserThrowCalc();
        }
    }

    private void OnEnterThrow()
    {
    }

    /// <summary>
    /// Puts the player in the defense wait pose and moves straight on to WAIT. UpdatePosMove and
    /// CheckBaseManReachAction then call ProcessPositionReach while the state is already WAIT.
    /// </summary>
    private void OnEnterPositionReach()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
        SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
    }

    private void OnEnterWait()
    {
    }

    /// <summary>
    /// Faces the base being run to, starts the fast run and runs the first step immediately.
    /// </summary>
    private void OnEnterRunThrowStart()
    {
        m_AIPlayer.LookAt(m_v3TargetPos, false);
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);

        UpdateRunThrowStart();
    }

    private void OnEnterRunThrow()
    {
    }

    /// <summary>
    /// Turns toward the thrower, if one is known, while waiting for the ball to be released.
    /// </summary>
    private void OnEnterTCatchWait()
    {
        if (null != m_TargetPlayer)
            m_AIPlayer.LookAt(m_TargetPlayer, false);
    }

    private void OnEnterTCatchCast()
    {
        if (null != m_TargetPlayer)
            m_AIPlayer.LookAt(m_TargetPlayer, false);
        SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
    }

    /// <summary>
    /// Faces the thrower, seeds the sweep with the thrown ball's current position, clears the
    /// manager's pending to-throw player and resets the stall watchdog before the first catch test.
    /// </summary>
    private void OnEnterTCatch()
    {
        if (null != m_TargetPlayer)
            m_AIPlayer.LookAt(m_TargetPlayer, false);
        GameObject throwBall = GlobalData.GetThrowBall2();
        if (null != throwBall)
        {
            m_v3PrevBallPos = throwBall.transform.position;
        }

        m_AIPlayer.GetAIManager().ClearToThrowPlayer();
        m_bCatchReady = false;
        UpdateTCatch();
    }

    /// <summary>
    /// Requires a target runner. The player turns toward the runner and plays the blocking motion
    /// as eAPR_OUTFILED, or the base tag motion otherwise. The TAG state is entered later from
    /// outside this class.
    /// </summary>
    private void OnEnterTagCast()
    {
        m_AIPlayer.LookAt(GetTargetPlayer().GetGameObject().transform.position, false);

        if (AIPLAYER_ROLE.eAPR_OUTFILED == m_AIPlayer.GetAIRole())
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_CA);
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_CA);
        }
    }

    private void OnEnterTag()
    {
        UpdateTag();
    }

    private void OnEnterTagEnd()
    {
    }

    private void OnEnterRun()
    {
    }

    /// <summary>
    /// Plays the hold motion for the base the target runner is on. Base roles other than the three
    /// listed play nothing.
    /// </summary>
    private void OnEnterRunnerHold()
    {
        switch (GetTargetPlayer().GetBaseRole())
        {
            case AIBASE_PLAYER_ROLE.eABPR_1STBASE:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_1B);
                break;

            case AIBASE_PLAYER_ROLE.eABPR_2STBASE:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_2B);
                break;

            case AIBASE_PLAYER_ROLE.eABPR_3STBASE:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_HOLD_3B);
                break;
        }
    }

    private void OnEnterByHomeRun()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
        m_AIPlayer.LookAt(Vector3.zero, false);
    }

    /// <summary>
    /// Pushes the player 2.0 units forward and starts a sliding catch. The slide side comes from
    /// the sign of the XZ angle between the move's start and target: positive picks SLIDING2 and
    /// otherwise SLIDING1.
    /// </summary>
    private void OnEnterHustlePlay()
    {
        m_AIPlayer.SetPosition(m_AIPlayer.GetGameObject().transform.position + m_AIPlayer.GetGameObject().transform.forward * 2.0f);
        float fAngle = PhysicsUtil.XZNormalAngle(m_v3StartPos, m_v3TargetPos);

        if (fAngle > 0)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA);
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA);
        }
    }

    /// <summary>
    /// Asks the player whether the middle ground ball can be caught and, if so, times the
    /// line-drive action ahead of contact. If the ball at the predicted start time is within 1
    /// unit, the action is CENTER and fires 0.16 s early; otherwise LEFT or RIGHT by the sign of
    /// the angle, 0.3 s early. For example, a start time of 1.2 fires at 1.04 or 0.9.
    /// </summary>
    private void OnEnterGMStart()
    {
        m_Timer.Active = true;
        BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();

        Vector3 outCatchPos = Vector3.zero;
        Vector3 outStartPos = Vector3.zero;
        float outStartTime = 0f;
        float outFinalHeight = 0f;
        DEFENDER_CATCH_TYPE catchType = m_AIPlayer.CheckMiddleCatchingGroundBall(ballPhysic, out outCatchPos, out outStartPos, out outFinalHeight, out outStartTime);

        if (DEFENDER_CATCH_TYPE.eMCT_POSSIBLE == catchType)
        {
            Vector3 collisionPoint = ballPhysic.GetPosition(outStartTime);
            Vector3 outPos = m_AIPlayer.GetPosition();
            float fDist = Vector3.Distance(collisionPoint, outPos);
            if (fDist < 1f)
            {
                SetEnumParameter((int)BALL_GM_TYPE.eBGT_CENTER);
                m_fRandomTime = outStartTime - 0.16f;
            }
            else
            {
                float xAngle = PhysicsUtil.XZNormalAngle(outPos, collisionPoint);

                if (xAngle > 0)
                {
                    SetEnumParameter((int)BALL_GM_TYPE.eBGT_LEFT);
                    m_fRandomTime = outStartTime - 0.3f;
                }
                else
                {
                    SetEnumParameter((int)BALL_GM_TYPE.eBGT_RIGHT);
                    m_fRandomTime = outStartTime - 0.3f;
                }
            }
        }
        else
        {
            m_fRandomTime = 0f;
        }
    }

    /// <summary>
    /// Seeds the sweep and plays the line-drive catch for the chosen side. Only the
    /// eAS2_GROUND_MIDDLE sub-mode plays a motion here; eAS2_HUSTLE_DEFENSE plays nothing, and
    /// UpdateGMAction returns early for it.
    /// </summary>
    private void OnEnterGMAction()
    {
        GameObject hitBall = GlobalData.GetSMHitBall();
        if (null != hitBall)
        {
            m_v3PrevBallPos = hitBall.transform.position;
        }

        BALL_GM_TYPE eType = (BALL_GM_TYPE)m_iEnumParam;

        if (AI_STATUS2.eAS2_GROUND_MIDDLE == m_AIStatus2)
        {
            switch (eType)
            {
                case BALL_GM_TYPE.eBGT_CENTER:
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_CA);
                    break;

                case BALL_GM_TYPE.eBGT_LEFT:
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_CA);
                    break;

                case BALL_GM_TYPE.eBGT_RIGHT:
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_CA);
                    break;
            }
        }
    }

    /// <summary>
    /// Clears the player's catch-error flag, plays the slide that matches the side chosen by
    /// UpdateDivingTraceCheck, and enters DIVINGCATCH. That state has no entry hook and waits out
    /// m_fReachTime in UpdateDivingCatch.
    /// </summary>
    private void OnEnterDivingCatchCast()
    {
        m_AIPlayer.m_bCatchError = false;
        BALL_GM_TYPE eType = (BALL_GM_TYPE)m_iEnumParam;

        switch (eType)
        {
            case BALL_GM_TYPE.eBGT_CENTER:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_CA);
                break;

            case BALL_GM_TYPE.eBGT_LEFT:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA);
                break;

            case BALL_GM_TYPE.eBGT_RIGHT:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA);
                break;
        }

        SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH);
    }

    /// <summary>
    /// Clears the catch-error flag, plays the jump catch and enters JUMPCATCH, which
    /// UpdateJumpCatch times using the 0.25 s set by UpdateJumpTraceCheck.
    /// </summary>
    private void OnEnterJumpCatchCast()
    {
        m_AIPlayer.m_bCatchError = false;
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_CA);
        SetActionStatus(AI_ACTION_STATUS.eAAS_JUMPCATCH);
    }

    /// <summary>
    /// Runs the teardown for the state being left. Only MOVE_WAIT has a handler, and it does
    /// nothing; every other listed state runs nothing on exit.
    /// </summary>
    private void OnExitAIStatus(AI_ACTION_STATUS aiStatus)
    {
        if (m_AIPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_FBMAN)
        {
        }

        switch (aiStatus)
        {
            case AI_ACTION_STATUS.eAAS_MOVE_WAIT:
                OnExitMoveWait();
                break;

            case AI_ACTION_STATUS.eAAS_TRACE_MOVE:
                break;

            case AI_ACTION_STATUS.eAAS_POS_MOVE:
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_CAST:
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH:
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_WAIT:
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
                break;

            case AI_ACTION_STATUS.eAAS_THROW_CALC:
                break;

            case AI_ACTION_STATUS.eAAS_THROW:
                break;

            case AI_ACTION_STATUS.eAAS_POSITION_REACH:
                break;

            case AI_ACTION_STATUS.eAAS_WAIT:
                break;
        }
    }

    private void OnExitMoveWait()
    {
        ;
    }

    private void OnExitMove()
    {
    }

    private void OnExitCatchCast()
    {
    }

    private void OnExitCatch()
    {
    }

    private void OnExitCatchWait()
    {
    }

    private void OnExitCatchMove()
    {
    }

    private void OnExitThrowCalc()
    {
    }

    private void OnExitThrow()
    {
    }

    private void OnExitPositionReach()
    {
    }

    private void OnExitWait()
    {
    }

    /// <summary>
    /// Starts a play for this fielder. The sub-mode is stored first, because the enter hooks read
    /// it. Ground-middle and hustle-defense balls go to the timed line-drive action. Catchers go to
    /// MOVE_WAIT during a steal and to CATCHER_WAIT otherwise. Pitchers go to PITCHER_WAIT, and
    /// everyone else to MOVE_WAIT, which needs the start and target positions and the move speed to
    /// be set beforehand.
    /// </summary>
    public void ActiveAIStatus(AI_STATUS2 aiStatus)
    {
        m_AIStatus2 = aiStatus;
        if (AI_STATUS2.eAS2_GROUND_MIDDLE == m_AIStatus2 ||
            AI_STATUS2.eAS2_HUSTLE_DEFENSE == m_AIStatus2)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_GM_START);
        }
        else
        {
            switch (m_AIPlayer.GetAIRole())
            {
                case AIPLAYER_ROLE.eAPR_CATCHER:
                    if (AI_BALL_STATUS.eABS_STEAL_STATUS == m_AIPlayer.GetAIManager().GetAIBallStatus())
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
                    }
                    else
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_CATCHER_WAIT);
                    }
                    break;

                case AIPLAYER_ROLE.eAPR_PITCHER:
                    SetActionStatus(AI_ACTION_STATUS.eAAS_PITCHER_WAIT);
                    break;

                default:
                    SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
                    break;
            }
        }
    }

    /// <summary>
    /// Per-frame driver. The timer always advances first. States with no branch here (HCATCH_CALC,
    /// THROW, RUN_THROW, TCATCH_WAIT, TAG_CAST, READY, the *_STAND and *_NEXT states and others)
    /// only let time pass until an animation callback or an Init call changes them.
    /// </summary>
    public override void UpdateWithMotion()
    {
        m_Timer.Time += Time.deltaTime;

        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_READY_START)
        {
            this.UpdateDefenseReadyStart();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_CATCHER_WAIT)
        {
            this.UpdateCatcherWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_PITCHER_WAIT)
        {
            this.UpdatePitcherWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_MOVE_WAIT)
        {
            this.UpdateMoveWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TRACE_MOVE)
        {
            this.UpdateTraceMove();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_POS_MOVE)
        {
            this.UpdatePosMove();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_WAIT)
        {
            this.UpdateHCatchWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH)
        {
            this.UpdateHCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_DIVINGCATCH)
        {
            this.UpdateDivingCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_JUMPCATCH)
        {
            this.UpdateJumpCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_JUMPCATCH_STAND)
        {
            this.UpdateJumpCatchStand();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE ||
                 m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_CA ||
                 m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC ||
                 m_ActionStatus == AI_ACTION_STATUS.eAAS_HCATCH_MOVE_DE)
        {
            this.UpdateHCatchMove();
        }

        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TCATCH)
        {
            this.UpdateTCatch();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_RUN_THROW_START)
        {
            this.UpdateRunThrowStart();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_WAIT)
        {
            this.UpateWait();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TAG)
        {
            UpdateTag();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_RUN)
        {
            UpdateRun();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_START)
        {
            UpdateGMStart();
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_ACTION)
        {
            UpdateGMAction();
        }
    }

    public override void OnMotionCompelete(PLAYER_MOTION_TYPE motion)
    {
    }

    /// <summary>
    /// Called at the release point of a throw motion. OnThrow launches the ball first, and then the
    /// return motion that matches the throw is played. Throw motions not listed get no return
    /// motion.
    /// </summary>
    public void PCMotionThrow(PLAYER_MOTION_TYPE motionType)
    {
        this.OnThrow();
        switch (motionType)
        {
            case PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1_RETURN);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1_RETURN);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2_RETURN);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3_RETURN);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_FAST1_RETURN);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1_RETURN);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3_RETURN);
                break;
        }
    }

    /// <summary>
    /// Called at the event of a catch AC motion. The response depends on the state: during a throw
    /// the player turns toward the target, after a standing catch the DE motion plays and the throw
    /// decision starts, and after a running catch only the DE motion plays. In other states the DE
    /// motion plays only when the user controls the defence.
    /// </summary>
    public void PCMotionCatchAC(PLAYER_MOTION_TYPE motionType)
    {
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_TAG_CAST:
                //tag
                break;

            case AI_ACTION_STATUS.eAAS_THROW:
                // 공을 잡고 뛰는 AC
                m_AIPlayer.LookAt(GetTargetPos(), true);
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_DE:
                // 공을 잡는 AC
                CalcDelayMotion(motionType);
                InitThrowCalc();
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
                // 달리면서 공을 잡는 AC
                CalcDelayMotion(motionType);
                break;

            default:
                AIPlayerManager mng = m_AIPlayer.GetAIManager();
                if (false == m_AIPlayer.GetAIManager().m_HDLSceneManager.IsDefencePlayByAI())
                {
                    CalcDelayMotion(motionType);
                }

                break;
        }
    }

    /// <summary>
    /// Maps a catch AC motion to its matching DE motion. Any other motion plays nothing.
    /// </summary>
    private void CalcDelayMotion(PLAYER_MOTION_TYPE motion)
    {
        switch (motion)
        {
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN7_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_DE);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_DE);
                break;
        }
    }

    /// <summary>
    /// Called at the event of a catch DE motion. The throw-wait pose always plays first. In the
    /// throw states the throw motion is then chosen from the flat ground distance to the target,
    /// WAIT cancels the throw pose, and the two catch states start the throw decision.
    /// </summary>
    public void PCMotionCatchDE(PLAYER_MOTION_TYPE motionType)
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT);

        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_THROW:
            case AI_ACTION_STATUS.eAAS_RUN_THROW:
                Vector3 v3Target = new Vector3(m_v3TargetPos.x, 0f, m_v3TargetPos.z);
                float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, v3Target);

                MotionEvent me = m_AIPlayer.GetMotionEvent();
                CalcThrowMotion(me, fDist);
                break;

            case AI_ACTION_STATUS.eAAS_WAIT:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT_CANCEL);
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
            case AI_ACTION_STATUS.eAAS_HCATCH_DE:
                InitThrowCalc();
                break;
        }
    }

    /// <summary>
    /// Waits until the reaction delay has passed on the shared timer, then starts either the ball
    /// chase or the move to a position, depending on m_bBallTrace.
    /// </summary>
    private void UpdateMoveWait()
    {
        if (m_Timer.Time >= m_fCalcReactionTime)
        {
            if (true == m_bBallTrace)
            {
                // 볼을 향해서 달려간다.
                SetActionStatus(AI_ACTION_STATUS.eAAS_TRACE_MOVE);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);
                SetActionStatus(AI_ACTION_STATUS.eAAS_POS_MOVE);
            }
        }
    }

    /// <summary>
    /// Starts a low running catch once the ball has impacted and is within 1.5 units. HCATCH_CAST
    /// passes straight on to HCATCH, which runs the first catch test at once.
    /// </summary>
    private void UpdateGroundBallTraceCheck()
    {
        BallPhysics3 bp = GlobalData.GetBallPhysic();
        if (null == bp)
        {
            return;
        }

        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        Vector3 ballPos = bp.gameObject.transform.position;

        float fDist = Vector3.Distance(playerPos, ballPos);
        if (1.5f > fDist && bp.IsImpacted())
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC);
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
        }
    }

    /// <summary>
    /// Starts the jump when less than 0.3 s of ball time remains before m_fBallCatchTime. For
    /// example, a catch time of 2.0 and an action time of 1.75 leave 0.25 s, so the jump starts and
    /// gets 0.25 s before UpdateJumpCatch moves on.
    /// </summary>
    private void UpdateJumpTraceCheck()
    {
        BallPhysics3 bp = GlobalData.GetBallPhysic();
        if (null == bp)
        {
            return;
        }

        float fActionTime = bp.GetActionTime();
        float fRemainTime = m_fBallCatchTime - fActionTime;

        if (0.3f > fRemainTime)
        {
            m_fReachTime = 0.25f;
            m_Timer.Active = true;
            m_AIPlayer.LookAt(Vector3.zero, true);
            SetActionStatus(AI_ACTION_STATUS.eAAS_JUMPCATCH_CAST);
        }
    }

    /// <summary>
    /// Starts the dive when less than 0.55 s of the run remains, for example with a reach time of
    /// 1.5 at a timer of 1.0. The side goes into m_iEnumParam for OnEnterDivingCatchCast, and
    /// m_fReachTime becomes the 0.4 s dive window.
    /// </summary>
    private void UpdateDivingTraceCheck()
    {
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        float fRemainTime = m_fReachTime - m_Timer.Time;
        if (0.55f > fRemainTime)
        {
            m_fReachTime = 0.4f;
            m_Timer.Active = true;

            float fAngle = 0f;
            fAngle = PhysicsUtil.XZNormalAngle(playerPos, m_v3TargetPos);
            m_AIPlayer.LookAt(m_v3TargetPos, false);

            if (AI_BALL_STATUS.eABS_FLY_STATUS == m_AIPlayer.m_AIBallStatus)
            {
                // For fly balls, angles beyond ±150 pick CENTER. Other angles pick left or right
                // by their sign.
                if (150 < fAngle || -150 > fAngle)
                {
                    SetEnumParameter((int)BALL_GM_TYPE.eBGT_CENTER);
                }
                else if (fAngle > 0)
                {
                    SetEnumParameter((int)BALL_GM_TYPE.eBGT_LEFT);
                }
                else
                {
                    SetEnumParameter((int)BALL_GM_TYPE.eBGT_RIGHT);
                }
            }
            else
            {
                // Balls that are not in flight never pick CENTER: a positive angle dives left, and
                // zero or negative dives right.
                if (0 < fAngle)
                {
                    SetEnumParameter((int)BALL_GM_TYPE.eBGT_LEFT);
                }
                else
                {
                    SetEnumParameter((int)BALL_GM_TYPE.eBGT_RIGHT);
                }
            }

            SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH_CAST);
        }
    }

    /// <summary>
    /// Moves from the chase into the running-catch state once within 5 units of the target. The
    /// start, target and reach time stay the same, so UpdateHCatchMove continues along the same
    /// line.
    /// </summary>
    private void UpdateFlyBallHardTraceCheck()
    {
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        float fDist = Vector3.Distance(playerPos, m_v3TargetPos);

        if (fDist < 5f)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE);
        }
    }

    /// <summary>
    /// Interpolates start + direction * speed * time. Because speed is distance / reach time, the
    /// player lands exactly on the target when the timer equals the reach time. While running, the
    /// sub-mode picks which catch trigger to test. After arrival, jump traces hold at the target
    /// facing the ball and keep testing the jump timing, while every other trace stops and
    /// re-decides through HCATCH_CALC.
    /// </summary>
    private void UpdateTraceMove()
    {
        if (m_fReachTime >= m_Timer.Time)
        {
            Vector3 vNormal = (m_v3TargetPos - m_v3StartPos);
            vNormal.Normalize();

            Vector3 v3Pos = m_v3StartPos + vNormal * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(v3Pos);

            switch (m_AIStatus2)
            {
                case AI_STATUS2.eAS2_FLY_OVER_TRACE:
                case AI_STATUS2.eAS2_MIDDLE_TRACE:
                case AI_STATUS2.eAS2_GROUND_TRACE:
                case AI_STATUS2.eAS2_FOLLOW_TRACE:
                    UpdateGroundBallTraceCheck();
                    break;

                case AI_STATUS2.eAS2_DIVING_TRACE:
                case AI_STATUS2.eAS2_DIVING_FAIL_TRACE:
                    UpdateDivingTraceCheck();
                    break;

                case AI_STATUS2.eAS2_JUMP_TRACE:
                case AI_STATUS2.eAS2_JUMP_FAIL_TRACE:
                    UpdateJumpTraceCheck();
                    break;

                case AI_STATUS2.eAS2_FLY_HARD_TRACE:
                    UpdateFlyBallHardTraceCheck();
                    break;

                default:
                    break;
            }
        }
        else
        {
            if (m_AIStatus2 == AI_STATUS2.eAS2_JUMP_TRACE ||
                m_AIStatus2 == AI_STATUS2.eAS2_JUMP_FAIL_TRACE)
            {
                m_AIPlayer.SetPosition(m_v3TargetPos);
                BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();

                if (null != ballPhysic)
                {
                    m_AIPlayer.LookAt(ballPhysic.GetPosition(), false);
                }

                // The ready-wait motion is started only once, so that restarting it every frame
                // does not reset the animation.
                if (m_AIPlayer.GetMotionEvent().GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY_WAIT);
                }

                UpdateJumpTraceCheck();
            }
            else
            {
                m_AIPlayer.SetPosition(m_v3TargetPos);
                BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();

                if (null == ballPhysic)
                {
                    return;
                }

                Vector3 ballPos = ballPhysic.transform.position;
                float fDist = Vector3.Distance(m_v3TargetPos, ballPos);
                Debug.Log("도착했음, 공과의 거리 : " + fDist + " m_AIStatus2 : " + m_AIStatus2);

                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CALC);
            }
        }
    }

    /// <summary>
    /// Same straight-line interpolation as the chase, but with a strict comparison. On arrival,
    /// walk-type runs switch to the idle motion, and every run snaps to the target and waits.
    /// </summary>
    private void UpdateRun()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 vNormal = (m_v3TargetPos - m_v3StartPos);
            vNormal.Normalize();

            Vector3 v3Pos = m_v3StartPos + vNormal * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(v3Pos);
        }
        else
        {
            AI_RUN_TYPE eType = (AI_RUN_TYPE)m_iEnumParam;
            if (AI_RUN_TYPE.eART_WALK == eType)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
            }

            m_AIPlayer.SetPosition(m_v3TargetPos);
            SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
        }
    }

    /// <summary>
    /// Requires a target runner. The manager is asked whether that runner can be tagged from within
    /// 0.2 units. If so, the runner is marked tagged, the tag is reported and the tag ends. If
    /// instead the runner already reached the base, the player plays the matching DE motion, the
    /// safe UI is shown and the play is judged. While neither holds, the test repeats every frame.
    /// </summary>
    private void UpdateTag()
    {
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        if (m_AIPlayer.m_AIManager.GetTagOutPossibleRunner(playerPos, m_TargetPlayer, 0.2f))
        {
            m_TargetPlayer.SetTag(true);
            m_AIPlayer.ReportJudge(AI_REPORT.eAR_RUNNER_TAG);
            SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_END);

            // Crowd sounds play only when the ball status is the runner-hold status, and the sound
            // chosen depends on the inning half.
            if (m_AIPlayer.m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
            {
                if (m_AIPlayer.m_AIManager.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
                {
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD8);
                }
                else
                {
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4);
                }
            }
        }
        else if (m_TargetPlayer.IsBaseReach())
        {
            MotionEvent me = m_AIPlayer.GetMotionEvent();
            if (me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_AC)
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_BLOCKING_DE);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASE_TAG_1_DE);
            }
            m_AIPlayer.m_AIManager.m_HDLSceneManager.ShowSafeUI();
            m_AIPlayer.m_AIManager.JudgePlay(m_AIPlayer);

            SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_END);

            if (m_AIPlayer.m_AIManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
            {
                if (m_AIPlayer.m_AIManager.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
                {
                }
                else
                {
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD6);
                }
            }
        }
    }

    /// <summary>
    /// Marks this player as standing on their base. Only the fielder holding the ball goes on; for
    /// anyone else it returns false, and ProcessPositionReach then handles receiving or waiting.
    /// The holder reports the base reach. The AI then looks for a further throw, while
    /// user-controlled defence waits for input. The user-control wait starts at most once, guarded
    /// by the input-wait flag.
    /// </summary>
    private bool BasePlayerReach()
    {
        m_AIPlayer.SetBaseReach(true);

        if (GlobalData.GetAttachedPlayer() != m_AIPlayer)
        {
            return false;
        }

        m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_REACH);

        AIPlayerManager mng = m_AIPlayer.GetAIManager();
        PLAY_SCENE_TYPE eType = mng.m_HDLSceneManager.m_PlayType;

        if (m_AIPlayer.GetAIManager().m_HDLSceneManager.IsDefencePlayByAI())
        {
            bool bSearch = SearchThrowPlayer();
            if (false == bSearch)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG_1);
            }
            return true;
        }
        else
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);

            if (true == mng.m_BaseRunnerManager.IsEmptyRunner())
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG_1);
            }
            else
            {
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_FORCE_PLAY_TAG);
            }

            if (m_AIPlayer.IsInputWait() == false)
            {
                mng.m_HDLSceneManager.OnEnterUserControlWait();
                m_AIPlayer.SetInputWait(true);
            }

            return true;
        }
    }

    /// <summary>
    /// Decides what to do after arriving at a position. For a base player, the check order is: tag
    /// a runner heading to this base when holding the ball, then the base-reach handling. Otherwise
    /// a player marked as receiver faces the thrower and either waits for the release or starts
    /// catching a ball already in the air. Everyone else tags a running runner when holding the
    /// ball, or just waits.
    /// </summary>
    public void ProcessPositionReach()
    {
        if(GameRule.IsBasePlayer(m_AIPlayer.GetBaseRole()) == true)
        {
            AIPlayer outTargetAIPlayer = null;
            AIPlayerManager mng = m_AIPlayer.GetAIManager();
            if (GlobalData.GetAttachedPlayer() == m_AIPlayer &&
                mng.m_BaseRunnerManager.IsRunningPlayer(m_AIPlayer.GetBaseRole(), out outTargetAIPlayer) == true)
            {
                InitTagCast(outTargetAIPlayer);
                return;
            }

            if (true == BasePlayerReach())
            {
                return;
            }
        }

        if (m_AIPlayer.IsReceivePlayer() == true)
        {
            Vector3 vTarget = m_AIPlayer.GetThrowPlayer().GetGameObject().transform.position;
            m_AIPlayer.SetReceivePlayer(false, null);

            m_AIPlayer.LookAt(vTarget, false);
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);

            SetTargetPlayer(m_AIPlayer.GetThrowPlayer());
            if (null == GlobalData.GetThrowBall2())
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
            }
        }
        else
        {
            AIPlayer outTargetAIPlayer = null;
            AIPlayerManager mng = m_AIPlayer.GetAIManager();
            if (GlobalData.GetAttachedPlayer() == m_AIPlayer &&
                mng.m_BaseRunnerManager.IsRunningPlayer(m_AIPlayer.GetBaseRole(), out outTargetAIPlayer) == true)
            {
                InitTagCast(outTargetAIPlayer);
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
            }
        }
    }

    /// <summary>
    /// A catch counts when the ball is inside the range or bForce is set. A fly catch reports the
    /// out and plays a crowd sound. A diving catch on a ground ball, except in follow traces, first
    /// consults the error table using the player's defence rating, with one set of entries for
    /// balls below the diving speed constant and another set for faster balls. When isSuccess
    /// returns true, the ball is knocked loose and false is returned. Otherwise the catch is
    /// announced and the ball is attached to the glove.
    /// </summary>
    private bool ProcessHCatch(float catchRange, float ballDist, Vector3 ballPos, bool bForce = false, float fBallSpeed = 0f)
    {
        if (catchRange > ballDist || bForce == true)
        {
            AIPlayerManager aMng = m_AIPlayer.GetAIManager();
            AI_BALL_STATUS status = aMng.GetAIBallStatus();

            if (AI_BALL_STATUS.eABS_FLY_STATUS == status ||
                AI_BALL_STATUS.eABS_MIDDLE_FLY_STATUS == status)
            {
                m_AIPlayer.ReportJudge(AI_REPORT.eAR_FLY_CATCH);
                if (m_AIPlayer.GetAIManager().m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM)
                {
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD8);
                }
                else
                {
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
                }
            }
            else if (AI_BALL_STATUS.eABS_GROUND_STATUS == status
                    && m_AIStatus2 != AI_STATUS2.eAS2_FOLLOW_TRACE
                    && m_ActionStatus == AI_ACTION_STATUS.eAAS_DIVINGCATCH
                    )
            {
                AIErrorDataReader errData = GlobalData.GetLevelManager().m_AIErrorData;
                AIConstantsDataReader consts = GlobalData.GetLevelManager().m_AIConstantsData;
                bool bHit = fBallSpeed < consts.GetData(AI_CONSTATNTS.eAIC_DIVING_CATCH_BALL_SPEED) ? errData.isSuccess(
                    m_AIPlayer.m_AIPlayerData.CommonDefence(),
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE0_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE1_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE2_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE3_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_RANGE_CASE4_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE0_YES,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE1_YES,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE2_YES,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE3_YES,
                    AI_ERROR_DATA.DIVING_CATCH_UNDERSPEED_ERROR_CASE4_YES) : errData.isSuccess(
                    m_AIPlayer.m_AIPlayerData.CommonDefence(),
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE0_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE1_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE2_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE3_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_RANGE_CASE4_MIN,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE0_YES,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE1_YES,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE2_YES,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE3_YES,
                    AI_ERROR_DATA.DIVING_CATCH_OVERSPEED_ERROR_CASE4_YES
                    );

                if (true == bHit)
                {
                    BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();

                    // The loose ball restarts from where the current ball will be 0.05 s later, so
                    // it does not jump backwards.
                    Vector3 newBallPos = ballPhysic.GetPosition(ballPhysic.GetActionTime() + 0.05f);
                    // Takes the sign of the left-right angle (0 for a straight ball) and adds up
                    // to 10 extra degrees on that same side. For example, -20 becomes a value
                    // between -30 and -20.
                    float newBallDir = ballPhysic.GetLRDegree() == 0 ? 0 : Mathf.Abs(ballPhysic.GetLRDegree())/ballPhysic.GetLRDegree();
                    newBallDir = ballPhysic.GetLRDegree() + newBallDir * UnityEngine.Random.Range(0f, 10f); 

                    GlobalData.DestroyAllBall();

                    // All balls are destroyed first, so the new hit ball with random speed and
                    // angles is the only one left in play.
                    GlobalData.MakeSMBall(
                        newBallPos, 
                        UnityEngine.Random.Range(10f, 40f),
                        newBallDir,
                        UnityEngine.Random.Range(10f, 100f), 
                        m_AIPlayer.m_AIManager.m_HDLSceneManager
                    );
                    return false;
                }
            }

            // The commentary differs for diving catches and ordinary catches. The catch sound,
            // hit-ball catch and glove attachment follow in that order for every successful catch.
            if (m_ActionStatus == AI_ACTION_STATUS.eAAS_DIVINGCATCH)
            {
                aMng.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HUSTLE_DEF, false);
            }
            else
            {
                aMng.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BALL_CATCH_BY_DEF, false);
            }

            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DEFENCECATCH);

            m_AIPlayer.CatchHitBall();
            GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());

            return true;
        }

        return false;
    }

    /// <summary>
    /// Plays the AC motion that matches a catch already under way. When a run catch AC is already
    /// playing, nothing new is played. When no catch motion is playing, the AC motion is chosen
    /// from the ball's height. The state then becomes HCATCH_DE, which has no entry work and waits
    /// for the AC and DE animation callbacks.
    /// </summary>
    private void ProcessAfterCatch(Vector3 ballPos)
    {
        MotionEvent me = m_AIPlayer.GetMotionEvent();

        switch (me.GetLastMotionType())
        {
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC);
                break;

            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA:
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC);
                break;

            default:
                m_AIPlayer.PlayAnimation(CalcCatchMotion(ballPos));
                break;
        }

        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_DE);
    }

    /// <summary>
    /// Once the jump window passes, the player switches to the stand phase with a further 0.2 s
    /// window.
    /// </summary>
    private void UpdateJumpCatch()
    {
        if (m_fReachTime < m_Timer.Time)
        {
            m_fReachTime = 0.2f;
            SetActionStatus(AI_ACTION_STATUS.eAAS_JUMPCATCH_STAND);
        }
    }

    /// <summary>
    /// Only a successful jump trace ends in a catch. It is forced at the last sweep position once
    /// the 0.2 s stand window passes, and the timer is made inactive. Failed jump traces stay
    /// standing without a catch.
    /// </summary>
    private void UpdateJumpCatchStand()
    {
        if (m_AIStatus2 == AI_STATUS2.eAS2_JUMP_TRACE &&
            GlobalData.GetBallPhysic() != null &&
            m_fReachTime < m_Timer.Time)
        {
            m_Timer.Active = false;
            ProcessHCatch(0f, 0f, m_v3PrevBallPos, true);
        }
    }

    /// <summary>
    /// After the dive window, a successful dive trace tries a forced catch, passing the ball's
    /// average speed so far (distance from its start / action time). For example, 30 units in 1.5 s
    /// gives 20, and an action time of 0 gives 0. The catch-error flag is set whenever no catch
    /// results. A failed dive trace just stands up.
    /// </summary>
    private void UpdateDivingCatch()
    {
        if (m_fReachTime < m_Timer.Time)
        {
            if (m_AIStatus2 == AI_STATUS2.eAS2_DIVING_TRACE)
            {
                BallPhysics3 bp = GlobalData.GetBallPhysic();
                Vector3 ballpos = bp.GetPosition();
                float fDist = Vector3.Distance(bp.GetStartPos(), ballpos);
                float actionTime = bp.GetActionTime();
                float fSpeed = actionTime > 0 ? fDist / actionTime : 0f;

                m_AIPlayer.m_bCatchError = !ProcessHCatch(0f, 0f, m_v3PrevBallPos, true, fSpeed);
                SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND);
            }
            else if (m_AIStatus2 == AI_STATUS2.eAS2_DIVING_FAIL_TRACE)
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND);
            }
        }
    }

    /// <summary>
    /// Each frame tests the ball for a catch. If the ball moved farther than the catch zone since
    /// the last frame, points every 0.1 along that segment are tested, so a 1.0 move with a 0.8
    /// zone tests about nine points. A shorter move tests only the current position, with the zone
    /// widened by 0.5. A catch goes straight to ProcessAfterCatch.
    /// </summary>
    private void UpdateHCatch()
    {
        GameObject hitBall = GlobalData.GetSMHitBall();
        if (null == hitBall)
        {
            return;
        }

        BallPhysics3 bp = GlobalData.GetBallPhysic();

        Vector3 ballPos = hitBall.transform.position;
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        float catchZone = m_AIPlayer.GetJumpCatchHeight();

        float ballDist = Vector3.Distance(m_v3PrevBallPos, ballPos);
        float bactionTime = bp.GetActionTime();
        if (catchZone < ballDist)
        {
            Vector3 dirVector = ballPos - m_v3PrevBallPos;

            for (float cVector = 0.1f; cVector < ballDist; cVector += 0.1f)
            {
                Vector3 newBallPos = m_v3PrevBallPos + Vector3.Normalize(dirVector) * cVector;
                float newDist = Vector3.Distance(playerPos, newBallPos);
                if (this.ProcessHCatch(catchZone, newDist, newBallPos))
                {
                    ProcessAfterCatch(newBallPos);
                    return;
                }
            }
        }
        else
        {
            float newDist = Vector3.Distance(playerPos, ballPos);
            catchZone = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
            if (ProcessHCatch(catchZone, newDist, ballPos))
            {
                ProcessAfterCatch(ballPos);
                return;
            }
        }

        m_v3PrevBallPos = ballPos;

        // Once ball time passes m_fBallCatchTime, the catch is forced at the latest position
        // whatever the distance.
        if (bactionTime > m_fBallCatchTime)
        {
            Debug.LogWarning("강제 캐치!" + bactionTime.ToString());
            float newDist = Vector3.Distance(playerPos, m_v3PrevBallPos);
            if (this.ProcessHCatch(catchZone, newDist, m_v3PrevBallPos, true))
            {
                ProcessAfterCatch(m_v3PrevBallPos);
                return;
            }
        }

        // Stall watchdog: the first impacted frame arms the flag and zeroes the timer. After 4 s
        // without a catch, AdjustForceRunner is called and the timer is zeroed again, so the call
        // repeats every 4 s while the stall lasts.
        if (bp.IsImpacted())
        {
            if (m_bCatchReady)
            {
                if (m_Timer.Time > 4f)
                {
                    m_Timer.Time = 0f;
                    Debug.LogWarning(" 잡을수가 없어서 스킵~");
                    m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();
                }
            }
            else
            {
                m_bCatchReady = true;
                m_Timer.Time = 0f;
            }
        }
    }

    /// <summary>
    /// Picks the running catch while closing in. For ground traces within 2.38 units of the ball: a
    /// rolling ball gets the low catch; otherwise a ball above 1.2 gets RUN6 and anything lower
    /// RUN1. For hard fly traces, within 0.5 s of the ball's zero-impact time the catch is chosen
    /// from the ball's predicted position 0.1 s before impact. Either choice enters HCATCH_MOVE_AC.
    /// </summary>
    private void CheckHCatchMoveCA()
    {
        Vector3 pPos = m_AIPlayer.GetGameObject().transform.position;
        float fDist = Vector3.Distance(m_v3TargetPos, pPos);

        switch (m_AIStatus2)
        {
            case AI_STATUS2.eAS2_GROUND_TRACE:
                {
                    BallPhysics3 bp = GlobalData.GetBallPhysic();
                    fDist = Vector3.Distance(bp.gameObject.transform.position, pPos);
                    if (fDist <= 2.38f)
                    {
                        BallRollItem2 ballRoll = null;
                        if (bp.CheckBallisRoll(out ballRoll))
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC);
                            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                        }
                        else
                        {
                            float fYPos = bp.gameObject.transform.position.y;
                            if (fYPos > 1.2f)
                            {
                                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC);
                            }
                            else
                            {
                                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC);
                            }
                            SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                        }
                    }
                }
                break;

            case AI_STATUS2.eAS2_FLY_HARD_TRACE:
                BallPhysics3 bp2 = GlobalData.GetBallPhysic();
                if (null != bp2)
                {
                    float impact = bp2.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                    if (bp2.GetActionTime() + 0.5f >= impact)
                    {
                        Vector3 dir = (bp2.GetPosition() - bp2.GetStartPos());
                        dir = Vector3.Normalize(dir);
                        dir.y = 0f;

                        Vector3 ballPos = bp2.GetPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, impact - 0.1f);

                        // Vector3.Angle is unsigned (0 to 180), so a high ball gets RUN4 when the
                        // player's facing is within 30 degrees of the ball's flat travel
                        // direction, and RUN5 otherwise.
                        if (ballPos.y > 0.8f)
                        {
                            float fAngle = Vector3.Angle(m_AIPlayer.GetGameObject().transform.forward, dir);

                            if (fAngle < 30f && fAngle > -30f)
                            {
                                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC);
                            }
                            else
                            {
                                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN5_AC);
                            }
                        }
                        else
                        {
                            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC);
                        }

                        SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Running-catch test. When ball time passes the catch time, the catch is forced first.
    /// Otherwise the same sweep as UpdateHCatch runs, measured from the player's foot position. A
    /// catch here does not change state; the AC and DE animation callbacks carry the play on. No
    /// stall watchdog runs here.
    /// </summary>
    private void UpdateHCatchMoveAC()
    {
        BallPhysics3 bp = GlobalData.GetBallPhysic();
        if (null == bp)
        {
            return;
        }

        float fActionTime = bp.GetActionTime();
        Vector3 ballPos = bp.GetPosition();

        if (fActionTime > m_fBallCatchTime)
        {
            if (ProcessHCatch(0f, 0f, m_v3PrevBallPos, true))
                return;
        }

        Vector3 footPos = m_AIPlayer.GetFootPos();
        float catchZone = m_AIPlayer.GetJumpCatchHeight();
        float ballDist = Vector3.Distance(m_v3PrevBallPos, ballPos);

        if (catchZone < ballDist)
        {
            Vector3 dirVector = ballPos - m_v3PrevBallPos;

            for (float cVector = 0.1f; cVector < ballDist; cVector += 0.1f)
            {
                Vector3 newBallPos = m_v3PrevBallPos + Vector3.Normalize(dirVector) * cVector;
                float newDist = Vector3.Distance(footPos, newBallPos);
                if (this.ProcessHCatch(catchZone, newDist, newBallPos))
                {
                    return;
                }
            }
        }
        else
        {
            float newDist = Vector3.Distance(footPos, ballPos);
            catchZone = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
            if (ProcessHCatch(catchZone, newDist, ballPos))
            {
                return;
            }
        }

        m_v3PrevBallPos = ballPos;
    }

    /// <summary>
    /// In HCATCH_MOVE, the player runs along the straight line and keeps testing for a running
    /// catch both during the run and after snapping to the target. MOVE_AC runs the catch test, and
    /// the CA and DE variants do nothing here.
    /// </summary>
    private void UpdateHCatchMove()
    {
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE:
                if (m_fReachTime >= m_Timer.Time)
                {
                    Vector3 vNormal = (m_v3TargetPos - m_v3StartPos);
                    vNormal.Normalize();

                    Vector3 v3Pos = m_v3StartPos + vNormal * m_fRunSpeed * m_Timer.Time;
                    m_AIPlayer.SetPosition(v3Pos);

                    CheckHCatchMoveCA();
                }
                else
                {
                    m_AIPlayer.SetPosition(m_v3TargetPos);
                    CheckHCatchMoveCA();
                }
                break;

            case AI_ACTION_STATUS.eAAS_HCATCH_MOVE_AC:
                UpdateHCatchMoveAC();
                break;

            default:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Tests only the range; there is no forced form. The catch motion depends on the ball's height
    /// against the player's height: above full height is high, above half height is mid, and
    /// anything lower is low. For example, with height 1.8, a ball at 1.0 is above 0.9 and gets the
    /// mid catch. Fielders with a base role use the base-catch set. The catch is reported as a base
    /// catch and the ball is attached to the glove.
    /// </summary>
    public bool ProcessThrowBallCatch(float catchRange, float ballDist, Vector3 ballPos)
    {
        if (catchRange > ballDist)
        {
            if (m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
            {
                if (m_AIPlayer.m_fHeigth < ballPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC);
                }
                else if (m_AIPlayer.m_fHeigth * 0.5f < ballPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC);
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC);
                }
            }
            else
            {
                if (m_AIPlayer.m_fHeigth < ballPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL1_AC);
                }
                else if (m_AIPlayer.m_fHeigth * 0.5f < ballPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_AC);
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL3_AC);
                }
            }

            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DEFENCECATCH);

            m_AIPlayer.ReportJudge(AI_REPORT.eAR_BASE_CATCH);

            GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());

            return true;
        }

        return false;
    }

    /// <summary>
    /// Catch test for a thrown ball. The ball's height is replaced with the player's, so only
    /// ground distance counts against the fixed 2-unit range, and the sweep is used when the ball
    /// moved more than 2 units. After a catch the throw decision starts, unless the state has
    /// already become TAG_CAST during the catch handling. The same 4 s stall watchdog then runs on
    /// the thrown ball.
    /// </summary>
    private void UpdateTCatch()
    {
        if (null == GlobalData.GetThrowBall2())
        {
            return;
        }

        Vector3 ballPos = GlobalData.GetThrowBall2().transform.position;
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;

        float ballDist = Vector3.Distance(m_v3PrevBallPos, ballPos);
        if (2f < ballDist)
        {
            Vector3 dirVector = ballPos - m_v3PrevBallPos;

            for (float cVector = 0.1f; cVector < ballDist; cVector += 0.1f)
            {
                Vector3 newBallPos = m_v3PrevBallPos + Vector3.Normalize(dirVector) * cVector;
                Vector3 newY = new Vector3(newBallPos.x, playerPos.y, newBallPos.z);
                float newDist = Vector3.Distance(playerPos, newY);

                if (this.ProcessThrowBallCatch(2f, newDist, newBallPos))
                {
                    if (m_ActionStatus != AI_ACTION_STATUS.eAAS_TAG_CAST)
                    {
                        SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
                    }
                    return;
                }
            }
        }
        else
        {
            Vector3 newY = new Vector3(ballPos.x, playerPos.y, ballPos.z);
            float newDist = Vector3.Distance(playerPos, newY);
            if (this.ProcessThrowBallCatch(2f, newDist, ballPos))
            {
                if (m_ActionStatus != AI_ACTION_STATUS.eAAS_TAG_CAST)
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
                }
                return;
            }
        }

        BallPhysics3 bp = GlobalData.GetThrowBall2().GetComponent<BallPhysics3>();

        if (bp.IsImpacted())
        {
            if (m_bCatchReady)
            {
                if (m_Timer.Time > 4f)
                {
                    m_Timer.Time = 0f;
                    Debug.LogWarning(" 잡을수가 없어서 스킵~");
                    m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();
                }
            }
            else
            {
                m_bCatchReady = true;
                m_Timer.Time = 0f;
            }
        }

        m_v3PrevBallPos = ballPos;
    }

    /// <summary>
    /// Throw choice for infielders throwing while running. Under 5 units (but above 0) gives
    /// STAND2, 5 up to 12 gives RUN3, and 12 or more gives STAND3. A distance of exactly 0 also
    /// falls through to STAND3.
    /// </summary>
    private void CalcRunThrowMotion(MotionEvent me, float fDist)
    {
        m_fThrowPower = m_AIPlayer.GetThrowPower();

        if (fDist > 0f && fDist < 5f)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
        }
        else if (fDist >= 5f && fDist < 12f)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN3);
        }
        else
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
        }
    }

    /// <summary>
    /// Calls LookAt with the flag false right after a low running catch, and with true for every
    /// other last motion.
    /// </summary>
    private void CalcMotionDirection(MotionEvent me)
    {
        PLAYER_MOTION_TYPE motionType = me.GetLastMotionType();

        switch (motionType)
        {
            case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                m_AIPlayer.LookAt(m_TargetPlayer, false);
                break;

            default:
                m_AIPlayer.LookAt(m_TargetPlayer, true);
                break;
        }
    }

    /// <summary>
    /// Throw after a low running catch. An eAPR_TBMAN throwing to eAPR_SSMAN, eAPR_SBMAN or
    /// eAPR_FBMAN plays the running throw at once; other targets queue the move throw behind the
    /// current motion. An eAPR_SSMAN throwing to eAPR_FBMAN plays the running throw only when
    /// facing beyond ±160 degrees.
    /// </summary>
    private void CalcThrowRun1AC()
    {
        AIPLAYER_ROLE nOurRole = m_AIPlayer.GetAIRole();
        if (AIPLAYER_ROLE.eAPR_TBMAN == nOurRole)
        {
            if (AIPLAYER_ROLE.eAPR_SSMAN == m_TargetPlayer.GetAIRole() ||
                AIPLAYER_ROLE.eAPR_SBMAN == m_TargetPlayer.GetAIRole() ||
                AIPLAYER_ROLE.eAPR_FBMAN == m_TargetPlayer.GetAIRole())
            {
                m_AIPlayer.LookAt(m_TargetPlayer, false);
                m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
            }
            else
            {
                m_AIPlayer.LookAt(m_TargetPlayer, true);
                m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
            }
        }
        else if (AIPLAYER_ROLE.eAPR_SSMAN == nOurRole)
        {
            if (AIPLAYER_ROLE.eAPR_FBMAN == m_TargetPlayer.GetAIRole())
            {
                // The look point is 5 units along the player's facing, so the angle depends only
                // on which way the player faces, not on where they stand.
                Vector3 v3Pos = m_AIPlayer.GetGameObject().transform.position;
                Vector3 v3LookPos = v3Pos + m_AIPlayer.GetGameObject().transform.forward * 5f;
                float fAngle = PhysicsUtil.XZNormalAngle(v3Pos, v3LookPos);

                if (fAngle > 160 || fAngle < -160)
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                }
                else
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                }
            }
            else
            {
                m_AIPlayer.LookAt(m_TargetPlayer, true);
                m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
            }
        }
        else
        {
            m_AIPlayer.LookAt(m_TargetPlayer, true);
            m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
        }
    }

    /// <summary>
    /// The same role rules as CalcThrowRun1AC, applied while the catch DE motion is playing. The
    /// fraction played is time / length, for example 0.1 / 0.8 = 0.125. Below 0.2 the player cuts
    /// in with the running throw; later, the given tier motion plays. If no motion is playing, the
    /// tier motion plays with LookAt called with true.
    /// </summary>
    private void CalcThrowRun1DE(MotionEvent me, PLAYER_MOTION_TYPE motionType)
    {
        AIPLAYER_ROLE nOurRole = m_AIPlayer.GetAIRole();
        string currMotion = me.GetLastMotion().ToString();
        AnimationState aniState = m_AIPlayer.GetGameObject().animation[currMotion];
        float fPrec = aniState.time / aniState.length;
        if (me.IsPlaying())
        {
            if (AIPLAYER_ROLE.eAPR_TBMAN == nOurRole)
            {
                if (AIPLAYER_ROLE.eAPR_SSMAN == m_TargetPlayer.GetAIRole() ||
                    AIPLAYER_ROLE.eAPR_SBMAN == m_TargetPlayer.GetAIRole() ||
                    AIPLAYER_ROLE.eAPR_FBMAN == m_TargetPlayer.GetAIRole()
                )
                {
                    if (fPrec < 0.2f)
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(motionType);
                    }
                }
                else
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(motionType);
                }
            }
            else if (AIPLAYER_ROLE.eAPR_SSMAN == nOurRole)
            {
                if (AIPLAYER_ROLE.eAPR_FBMAN == m_TargetPlayer.GetAIRole())
                {
                    if (fPrec < 0.2f)
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, false);
                        m_AIPlayer.PlayAnimation(motionType);
                    }
                }
                else
                {
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(motionType);
                }
            }
            else
            {
                m_AIPlayer.LookAt(m_TargetPlayer, false);
                m_AIPlayer.PlayAnimation(motionType);
            }
        }
        else
        {
            m_AIPlayer.LookAt(m_TargetPlayer, true);
            m_AIPlayer.PlayAnimation(motionType);
        }
    }

    /// <summary>
    /// Uses the full 3D distance, so any height stored in the target by the throw setups is
    /// included.
    /// </summary>
    public float CalcTargetDist()
    {
        Vector3 v3MyPos = m_AIPlayer.GetGameObject().transform.position;
        return Vector3.Distance(v3MyPos, m_v3TargetPos);

    }

    /// <summary>
    /// Chooses the throw from four distance tiers read from the AI constants, tested from the step
    /// limit down, so each tier starts at its own limit. For example, with limits of 40, 25 and 10,
    /// a 30-unit throw uses the strong tier (STAND3). Only the step tier uses the step throw power.
    /// Within a tier, a low running catch keeps its special handling, RUN6/RUN4 AC throw on the run
    /// for infielders while others finish the DE motion and queue the tier throw, and other motions
    /// throw directly.
    /// </summary>
    private void CalcThrowMotion(MotionEvent me, float fDist)
    {
        AIConstantsDataReader constData = GlobalData.GetLevelManager().m_AIConstantsData;
        if (fDist >= constData.GetData(AI_CONSTATNTS.eAIC_STEPTHROWLIMIT))
        {
            m_fThrowPower = m_AIPlayer.GetStepThrowPower();

            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                    this.CalcThrowRun1AC();
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:
                    this.CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    }

                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    }

                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    break;

                // At step distance, eAPR_OUTFILED players throw with STAND3 and everyone else with
                // the move throw.
                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    if (AIPLAYER_ROLE.eAPR_OUTFILED == m_AIPlayer.GetAIRole())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_MOVE1);
                    }
                    break;
            }
        }
        else if (fDist >= constData.GetData(AI_CONSTATNTS.eAIC_STRONGTHROWLIMIT))
        {
            m_fThrowPower = m_AIPlayer.GetThrowPower();

            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                    this.CalcThrowRun1AC();
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:
                    this.CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    }
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    }

                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    break;

                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND3);
                    break;
            }
        }
        else if (fDist >= constData.GetData(AI_CONSTATNTS.eAIC_WEAKTHROWLIMIT))
        {
            m_fThrowPower = m_AIPlayer.GetThrowPower();

            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                    this.CalcThrowRun1AC();
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:
                    this.CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    }
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    }
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    break;

                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, true);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND2);
                    break;
            }
        }
        else
        {
            m_fThrowPower = m_AIPlayer.GetThrowPower();

            switch (me.GetLastMotionType())
            {
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_AC:
                    this.CalcThrowRun1AC();
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN1_DE:
                    this.CalcThrowRun1DE(me, PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN6_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    }
                    break;

                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_AC:
                    if (m_AIPlayer.IsInFielder())
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_RUN1);
                    }
                    else
                    {
                        m_AIPlayer.LookAt(m_TargetPlayer, true);
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_RUN4_DE);
                        m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    }
                    break;

                // In the shortest tier, the turn toward the receiver is called with false, unlike
                // the other tiers.
                case PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC:
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_DE);
                    m_AIPlayer.QueueAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    break;

                default:
                    m_AIPlayer.LookAt(m_TargetPlayer, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_STAND1);
                    break;
            }
        }
    }

    /// <summary>
    /// Straight-line move to a position, with a strict comparison. Hustle traces start the slide
    /// once the ball's predicted arrival at the target's z is within 70% of the slide motion's
    /// length, for example 0.7 s for a 1 s motion. Position, backup and relay traces by players who
    /// have no base role and are not holding the ball stop early when 1.5 to 3.16 units out, snap
    /// to the target and wait in POSITION_REACH_ACTION. On arrival the player snaps, enters
    /// POSITION_REACH and ProcessPositionReach decides.
    /// </summary>
    private void UpdatePosMove()
    {
        if (m_fReachTime > m_Timer.Time)
        {
            Vector3 vNormal = (m_v3TargetPos - m_v3StartPos);
            vNormal.Normalize();

            Vector3 v3Pos = m_v3StartPos + vNormal * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(v3Pos);

            float fCurrentDist = 0;
            if (AI_STATUS2.eAS2_HUSTLE_TRACE == m_AIStatus2)
            {
                BallPhysics3 ballPhysic = GlobalData.GetBallPhysic();
                float impactTime = ballPhysic.GetZPosTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, m_v3TargetPos.z);

                PLAYER_MOTION_TYPE ePlayMotion = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA;

                if (PhysicsUtil.XZNormalAngle(m_v3StartPos, m_v3TargetPos) > 0f)
                {
                    ePlayMotion = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_CA;
                }
                else
                {
                    ePlayMotion = PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_CA;
                }

                float fBeforeMotionTime = m_AIPlayer.GetMotionTime(ePlayMotion) * 0.7f;

                if (impactTime - ballPhysic.GetActionTime() <= fBeforeMotionTime)
                {
                    SetActionStatus(AI_ACTION_STATUS.eAAS_HUSTLE_PLAY);
                }
            }
            else if (AI_STATUS2.eAS2_POSITION_TRACE == m_AIStatus2 ||
                        AI_STATUS2.eAS2_BACKUP_TRACE == m_AIStatus2 ||
                        AI_STATUS2.eAS2_RELAY_TRACE == m_AIStatus2)
            {
                if (GlobalData.GetAttachedPlayer() != m_AIPlayer && m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
                {
                    fCurrentDist = Vector3.Distance(
                                        m_AIPlayer.GetGameObject().transform.position,
                                        m_v3TargetPos
                                        );

                    // The distance is measured after this frame's move. A player who is still
                    // farther than 3.16 keeps running; once inside the band they stop.
                    if (fCurrentDist > 1.5f && fCurrentDist < 3.16f)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP);
                        m_AIPlayer.SetPosition(m_v3TargetPos);
                        SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION);
                    }
                }
            }
        }
        else
        {
            m_AIPlayer.SetPosition(m_v3TargetPos);

            SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
            ProcessPositionReach();
        }
    }

    /// <summary>
    /// Same height bands as ProcessThrowBallCatch: above the player's height gives NORMAL7, above
    /// half height NORMAL4, and anything lower NORMAL1.
    /// </summary>
    private PLAYER_MOTION_TYPE CalcCatchMotion(Vector3 v3CatchPos)
    {
        if (m_AIPlayer.m_fHeigth < v3CatchPos.y)
        {
            return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_AC;
        }
        else if (m_AIPlayer.m_fHeigth * 0.5f < v3CatchPos.y)
        {
            return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_AC;
        }

        return PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_AC;
    }

    /// <summary>
    /// Decides when to start the catch cast for each sub-mode. A fly-over ball needs to be within
    /// 60 units. A hard fly ball casts at once, with the motion chosen from the player's predicted
    /// catch position. A middle ball casts when under 0.3 s remain before it reaches the player's
    /// distance. Ground and follow balls cast within 5 units. The cast passes straight on to
    /// HCATCH.
    /// </summary>
    private void UpdateHCatchWait()
    {
        BallPhysics3 bp = GlobalData.GetBallPhysic();
        if (null == bp)
        {
            return;
        }

        switch (m_AIStatus2)
        {
            case AI_STATUS2.eAS2_FLY_OVER_TRACE:

                float fPlayerDist = Vector3.Distance(bp.gameObject.transform.position, m_AIPlayer.GetGameObject().transform.position);
                if (fPlayerDist < 60.0f)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_WAIT);
                    SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
                }

                break;

            case AI_STATUS2.eAS2_FLY_HARD_TRACE:
                Vector3 v3CatchPos = m_AIPlayer.GetCatchBallPos();
                if (m_AIPlayer.m_fHeigth < v3CatchPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
                }
                else if (m_AIPlayer.m_fHeigth * 0.5f < v3CatchPos.y)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
                }

                SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);

                break;

            case AI_STATUS2.eAS2_MIDDLE_TRACE:
                // The player's distance from the origin is passed as the z value at which the
                // ball's arrival time is looked up. A time already in the past also counts as
                // under 0.3 s.
                float fDist = Vector3.Distance(Vector3.zero, m_AIPlayer.GetGameObject().transform.position);
                float fColTime = bp.GetZPosTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT, fDist);
                float fElapsedTime = fColTime - bp.GetActionTime();

                if (fElapsedTime < 0.3f)
                {
                    Vector3 v3RecvPos = bp.GetPosition(fColTime);

                    if (m_AIPlayer.m_fHeigth < v3RecvPos.y)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
                    }
                    else if (m_AIPlayer.m_fHeigth * 0.5f < v3RecvPos.y)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
                    }

                    SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
                }

                break;

            case AI_STATUS2.eAS2_GROUND_TRACE:
            case AI_STATUS2.eAS2_FOLLOW_TRACE:

                Vector3 ballPos = bp.gameObject.transform.position;
                float ballDist = Vector3.Distance(ballPos, m_AIPlayer.GetGameObject().transform.position);

                if (ballDist < 5f)
                {
                    if (m_AIPlayer.m_fHeigth < ballPos.y)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL7_CA);
                    }
                    else if (m_AIPlayer.m_fHeigth / 2f < ballPos.y)
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL4_CA);
                    }
                    else
                    {
                        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_CATCH_NORMAL1_CA);
                    }

                    SetActionStatus(AI_ACTION_STATUS.eAAS_HCATCH_CAST);
                }

                break;
        }

        // The stall watchdog still runs after a cast in this same call. OnEnterHCatch has already
        // cleared the flag, so it only re-arms here.
        BallPhysics3 bpAfter = GlobalData.GetBallPhysic();
        if (null != bpAfter && bpAfter.IsImpacted())
        {
            if (m_bCatchReady)
            {
                if (m_Timer.Time > 4f)
                {
                    m_Timer.Time = 0f;
                    Debug.LogWarning(" 잡을수가 없어서 스킵~");
                    m_AIPlayer.GetAIManager().m_HDLSceneManager.AdjustForceRunner();
                }
            }
            else
            {
                m_bCatchReady = true;
                m_Timer.Time = 0f;
            }
        }
    }

    private void UpdateTCatchWait()
    {
    }

    /// <summary>
    /// Runs toward the receiver's base carrying the ball. While time remains, the throw starts
    /// early once the receiver is within 3 units of that base. When the run ends, the player is
    /// placed a full run's length along their facing and throws. InitThrowWithPos switches to
    /// RUN_THROW, so this update stops after the throw starts.
    /// </summary>
    private void UpdateRunThrowStart()
    {
        if (m_fReachTime - m_Timer.Time >= 0)
        {
            Vector3 vNormal = (m_v3TargetPos - m_v3StartPos);
            vNormal.Normalize();

            Vector3 v3Pos = m_v3StartPos + vNormal * m_fRunSpeed * m_Timer.Time;
            m_AIPlayer.SetPosition(v3Pos);

            float fDist = Vector3.Distance(m_TargetPlayer.GetGameObject().transform.position, m_v3TargetPos);
            if (fDist < 3.0f)
            {
                this.InitThrowWithPos(m_TargetPlayer, m_v3TargetPos);
            }
        }
        else
        {
            Vector3 v3Pos = m_v3StartPos + m_AIPlayer.GetGameObject().transform.forward * m_fRunSpeed * m_fReachTime;
            m_AIPlayer.SetPosition(v3Pos);

            InitThrowWithPos(m_TargetPlayer, m_v3TargetPos);
        }
    }

    private void UpdatePitcherWait()
    {
    }

    /// <summary>
    /// Once the player's reaction time has passed on the shared timer, the catcher resets their
    /// footing, takes the defense wait pose and joins the normal MOVE_WAIT flow.
    /// </summary>
    private void UpdateCatcherWait()
    {
        if (m_Timer.Time > m_AIPlayer.GetReactionTime())
        {
            MotionUtil.RepositionFootStep(m_AIPlayer, PLAYER_MOTION_TYPE.ePMT_NONE);
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);

            SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_WAIT);
        }
    }

    /// <summary>
    /// During a hustle play or line-drive action the new target is only stored, and a *_NEXT state
    /// is entered that has no entry or update, so the move waits for later code. Otherwise the
    /// clock and reaction delay are zeroed, the timing is derived from the player's current
    /// position, and POS_MOVE is entered, which places the player at the start on the same call.
    /// </summary>
    public void InitMove(Vector3 v3TargetPos)
    {
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_HUSTLE_PLAY)
        {
            this.SetTargetPos(v3TargetPos);
            this.SetActionStatus(AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT);
        }
        else if (m_ActionStatus == AI_ACTION_STATUS.eAAS_GM_ACTION)
        {
            this.SetTargetPos(v3TargetPos);
            this.SetActionStatus(AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT);
        }
        else
        {
            m_Timer.Time = 0f;
            SetReactionTime(0f);
            m_fCalcReactionTime = m_fReactionTime;

            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST);

            SetStartPos(m_AIPlayer.GetGameObject().transform.position);
            SetTargetPos(v3TargetPos);

            float fMeter = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
            m_fReachTime = (fMeter / 100f) * m_fMoveSpeedTime;
            m_fRunSpeed = fMeter / m_fReachTime;

            m_AIPlayer.LookAt(v3TargetPos, false);
            m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);

            m_AIStatus2 = AI_STATUS2.eAS2_POSITION_TRACE;
            SetActionStatus(AI_ACTION_STATUS.eAAS_POS_MOVE);
        }
    }

    /// <summary>
    /// Same setup as InitMove, but with a caller-supplied speed. The run type is stored in
    /// m_iEnumParam so UpdateRun can pick the arrival motion, and RUN is entered without changing
    /// the motion being played.
    /// </summary>
    public void InitRun(Vector3 v3TargetPos, float fSpeed, AI_RUN_TYPE runType)
    {
        m_Timer.Time = 0f;
        SetReactionTime(0f);
        m_fCalcReactionTime = m_fReactionTime;

        SetStartPos(m_AIPlayer.GetGameObject().transform.position);
        SetTargetPos(v3TargetPos);
        SetMoveSpeedTime(fSpeed);
        SetEnumParameter((int)runType);

        float fMeter = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        m_fReachTime = (fMeter / 100f) * m_fMoveSpeedTime;
        m_fRunSpeed = fMeter / m_fReachTime;

        m_AIPlayer.LookAt(v3TargetPos, false);
        m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN);
    }

    /// <summary>
    /// Sends this fielder running to the receiver's base position while holding the ball. The
    /// receiver is told who its thrower is. When the offence is AI-controlled, the runner manager
    /// is asked to start a back-base run against this play.
    /// </summary>
    public void InitRunThrowStart(AIPlayer targetPlayer)
    {
        AIPlayerManager mng = m_AIPlayer.GetAIManager();
        Vector3 vPos = mng.GetBaseRolePos(targetPlayer.GetBaseRole());

        m_Timer.Active = true;

        SetTargetPlayer(targetPlayer);
        targetPlayer.SetThrowPlayer(m_AIPlayer);

        SetStartPos(m_AIPlayer.GetGameObject().transform.position);
        SetTargetPos(vPos);

        float fMeter = Vector3.Distance(m_v3StartPos, m_v3TargetPos);
        m_fReachTime = (fMeter / 100f) * m_fMoveSpeedTime;
        m_fRunSpeed = fMeter / m_fReachTime;

        m_AIPlayer.SetAIStatus(AI_STATUS.eAS_POSITION_TRACE);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN_THROW_START);


        if (mng.m_HDLSceneManager.IsOffencePlayByAI())
        {
            mng.m_BaseRunnerManager.ActiveBackBaseRun(m_AIPlayer, targetPlayer);
        }
    }

    /// <summary>
    /// Starts a throw to a receiver's current position; it is ignored while getting up from a dive.
    /// A receiver stuck in a stop, line-drive, failed slide or failed jump motion is returned to
    /// waiting first. The receiver is registered as the catching player, the throw motion is chosen
    /// by distance, and the ball itself leaves later, when PCMotionThrow calls OnThrow.
    /// </summary>
    public void InitThrow(AIPlayer targetPlayer)
    {
        if (this.GetActionStatus() == AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND)
        {
            return;
        }

        m_TargetPlayer = targetPlayer;

        MotionEvent me = m_TargetPlayer.GetMotionEvent();
        if (me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE1_DE ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE2_DE ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_LINEDRIVE3_DE ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING1_FAIL ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING2_FAIL ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_SLIDING3_FAIL ||
            me.GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_CATCH_JUMP_FAIL
            )
        {
            m_TargetPlayer.InitWaitAI();
        }

        m_v3TargetPos = targetPlayer.GetGameObject().transform.position;
        m_fThrowPower = m_AIPlayer.GetThrowPower();

        targetPlayer.SetReceivePlayer(m_AIPlayer);
        m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);

        float fMeter = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
        MotionEvent meAI = m_AIPlayer.GetMotionEvent();
        this.CalcThrowMotion(meAI, fMeter);

        SetActionStatus(AI_ACTION_STATUS.eAAS_THROW);
        m_AIPlayer.GetAIManager().ClearToThrowPlayer();
    }

    public void InitThrowCalc()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_THROW_CALC);
    }

    /// <summary>
    /// True throughout the three tag states, so callers do not start a second tag.
    /// </summary>
    public bool IsTag()
    {
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_TAG_CAST:
            case AI_ACTION_STATUS.eAAS_TAG:
            case AI_ACTION_STATUS.eAAS_TAG_END:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// Throws are refused during the line-drive action, its follow-up state, and an ongoing throw.
    /// </summary>
    public bool IsPossibleThrow()
    {
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_GM_ACTION:
            case AI_ACTION_STATUS.eAAS_GM_ACTION_NEXT:
            case AI_ACTION_STATUS.eAAS_THROW:
                return false;

            default:
                return true;
        }
    }

    public bool IsTraceMove()
    {
        switch (this.GetActionStatus())
        {
            case AI_ACTION_STATUS.eAAS_TRACE_MOVE:
                return true;

            default:
                break;
        }

        return false;
    }

    /// <summary>
    /// Starts a throw chosen by the user. It returns false while this fielder is getting up,
    /// already throwing, or in the line-drive action, and when the receiver is diving. Unlike
    /// InitThrow, it does not reset the receiver's motion or clear the manager's pending thrower.
    /// In pitcher play scenes it also starts the back-base run.
    /// </summary>
    public bool InitThowByStick(AIPlayer targetPlayer)
    {
        switch (m_ActionStatus)
        {
            case AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND:
            case AI_ACTION_STATUS.eAAS_JUMPCATCH_STAND:
            case AI_ACTION_STATUS.eAAS_THROW:
            case AI_ACTION_STATUS.eAAS_GM_ACTION:
                return false;
        }

        switch (targetPlayer.GetDefenderActionStatus())
        {
            case AI_ACTION_STATUS.eAAS_DIVINGCATCH_CAST:
            case AI_ACTION_STATUS.eAAS_DIVINGCATCH_STAND:
                return false;

            default:
                m_TargetPlayer = targetPlayer;
                m_v3TargetPos = targetPlayer.GetGameObject().transform.position;
                m_fThrowPower = m_AIPlayer.GetThrowPower();

                targetPlayer.SetReceivePlayer(m_AIPlayer);
                m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);

                float fMeter = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, m_v3TargetPos);
                MotionEvent meAI = m_AIPlayer.GetMotionEvent();
                this.CalcThrowMotion(meAI, fMeter);

                SetActionStatus(AI_ACTION_STATUS.eAAS_THROW);
                AIPlayerManager mng = m_AIPlayer.GetAIManager();
                if (mng.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
                {
                    mng.m_BaseRunnerManager.ActiveBackBaseRun(m_AIPlayer, targetPlayer);
                }
                return true;
        }
    }

    /// <summary>
    /// Throws to a fixed point (the base) instead of the receiver's body. Infielders use the
    /// running-throw distances and others the normal tiers. The distance ignores the target's
    /// height.
    /// </summary>
    private void InitThrowWithPos(AIPlayer targetPlayer, Vector3 v3TargetPos)
    {
        m_TargetPlayer = targetPlayer;
        m_v3TargetPos = v3TargetPos;

        Vector3 v3Target = new Vector3(m_v3TargetPos.x, 0f, m_v3TargetPos.z);
        float fDist = Vector3.Distance(m_AIPlayer.GetGameObject().transform.position, v3Target);

        MotionEvent me = m_AIPlayer.GetMotionEvent();
        m_fThrowPower = m_AIPlayer.GetThrowPower();
        m_AIPlayer.LookAt(m_v3TargetPos, false);

        if (m_AIPlayer.IsInFielder())
        {
            CalcRunThrowMotion(me, fDist);
        }
        else
        {
            CalcThrowMotion(me, fDist);
        }

        targetPlayer.SetReceivePlayer(m_AIPlayer);
        m_AIPlayer.GetAIManager().SetCatchingPlayer(targetPlayer);

        SetActionStatus(AI_ACTION_STATUS.eAAS_RUN_THROW);
    }

    /// <summary>
    /// Stops the current action, except when already waiting or in the position-reach pause. A
    /// pitcher whose last motion is one of the listed pitching motions keeps it. Other fielders
    /// keep hustle plays going; everyone else enters MOVE_STOP.
    /// </summary>
    public void InitStop()
    {
        if (m_ActionStatus != AI_ACTION_STATUS.eAAS_WAIT && m_ActionStatus != AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
        {
            if (AIPLAYER_ROLE.eAPR_PITCHER == m_AIPlayer.GetAIRole())
            {
                MotionEvent me = m_AIPlayer.GetMotionEvent();
                PLAYER_MOTION_TYPE nMotion = me.GetLastMotionType();

                switch (nMotion)
                {
                    case PLAYER_MOTION_TYPE.ePMT_P_RETURN:
                    case PLAYER_MOTION_TYPE.ePMT_P_RETURN_2:
                    case PLAYER_MOTION_TYPE.ePMT_P_THROW_1:
                    case PLAYER_MOTION_TYPE.ePMT_P_THROW_2:
                    case PLAYER_MOTION_TYPE.ePMT_P_WAIT_1:
                    case PLAYER_MOTION_TYPE.ePMT_P_WAIT_2:
                    case PLAYER_MOTION_TYPE.ePMT_P_THROW_END:
                    case PLAYER_MOTION_TYPE.ePMT_P_RETURN_3:
                        break;

                    default:
                        SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_STOP);
                        break;
                }
            }
            else
            {
                switch (m_ActionStatus)
                {
                    case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY:
                    case AI_ACTION_STATUS.eAAS_HUSTLE_PLAY_NEXT:
                        break;

                    default:
                        SetActionStatus(AI_ACTION_STATUS.eAAS_MOVE_STOP);
                        break;
                }
            }
        }
    }

    public void InitWait()
    {
        m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);

        SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
    }

    public void InitByHomeRunAI()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_BY_HOMERUN);
    }

    public void InitTagCast(AIPlayer aiRunner)
    {
        SetTargetPlayer(aiRunner);
        SetActionStatus(AI_ACTION_STATUS.eAAS_TAG_CAST);
    }

    public void InitializeAI()
    {
        SetActionStatus(AI_ACTION_STATUS.eAAS_INITIALIZE);
    }

    public void InitReposition(Vector3 v3Pos)
    {
        SetTargetPos(v3Pos);
        SetActionStatus(AI_ACTION_STATUS.eAAS_REPOSITION);
    }

    /// <summary>
    /// The target position stored here is where OnThrowByRunnerHold later aims the pickoff throw.
    /// </summary>
    public void InitRunnerHold(Vector3 v3TargetPos, AIPlayer targetPlayer)
    {
        SetTargetPlayer(targetPlayer);
        SetTargetPos(v3TargetPos);
        targetPlayer.SetReceivePlayer(m_AIPlayer);
        SetActionStatus(AI_ACTION_STATUS.eAAS_RUNNER_HOLD);
    }

    /// <summary>
    /// Picks a random 0.3 to 1 second delay before the ready motion, so fielders do not all move in
    /// step. UpdateDefenseReadyStart compares it with the shared timer.
    /// </summary>
    public void InitDefenseReady()
    {
        m_Timer.Active = true;
        m_fRandomTime = UnityEngine.Random.Range(0.3f, 1f);
        SetActionStatus(AI_ACTION_STATUS.eAAS_READY_START);
    }

    public void InitDefenseWait()
    {
    }

    public void PlayCatcherMotion(PLAYER_MOTION_TYPE nMotion)
    {
        m_AIPlayer.PlayAnimation(nMotion);
    }

    /// <summary>
    /// Called on the receiver from OnThrow. A receiver paused in POSITION_REACH_ACTION goes to
    /// idle, snaps to its target and finishes the arrival through ProcessPositionReach.
    /// </summary>
    public void CheckBaseManReachAction()
    {
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_POSITION_REACH_ACTION)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_WAIT);
            m_AIPlayer.SetPosition(m_v3TargetPos);
            SetActionStatus(AI_ACTION_STATUS.eAAS_POSITION_REACH);
            ProcessPositionReach();
        }
    }

    /// <summary>
    /// Launches the thrown ball from the hand dummy, raised to a release height of 1.5. Only the
    /// fielder holding the ball launches; others return after updating the start position. A
    /// receiver frozen in a stop motion is released first. The aim is the receiver's position, or
    /// their base position when they have a base role, with a random height drawn for the distance.
    /// The launch angle comes from the throw power.
    /// </summary>
    private void OnThrow()
    {
        GameObject ball2RightHandDummy = m_AIPlayer.GetBipedLinker().FindBiped(MotionUtil.GetPitcherHDummy(!m_AIPlayer.IsLeftDepender()));
        m_v3StartPos = ball2RightHandDummy.transform.position;
        m_v3StartPos.y = 1.5f;

        if (GlobalData.GetAttachedPlayer() != m_AIPlayer)
        {
            return;
        }

        AIPlayerManager mng = m_AIPlayer.GetAIManager();
        mng.m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_THROW_BALL, true);

        GlobalData.DestroyAttachBall();

        Transform ball2 = GlobalData.MakeThrowBall();
        ball2.position = m_v3StartPos;

        BallPhysics3 ballphys = ball2.GetComponent<BallPhysics3>();

        if (m_TargetPlayer.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)
        {
            if (m_TargetPlayer.IsBasePlayer())
            {
                m_TargetPlayer.StopAnimation();
                m_TargetPlayer.CheckBaseManReachAction();
            }
            else
            {
                m_TargetPlayer.StopAnimation();
                MotionUtil.RepositionFootStep(m_TargetPlayer, PLAYER_MOTION_TYPE.ePMT_NONE);
            }
        }

        Vector3 v3Target = Vector3.zero;
        if (m_TargetPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            v3Target = m_TargetPlayer.GetGameObject().transform.position;
        }
        else
        {
            v3Target = m_TargetPlayer.GetAIManager().GetBaseRolePos(m_TargetPlayer.GetBaseRole());
        }

        float fDist = Vector3.Distance(m_v3StartPos, v3Target);
        float fY = Utility.CalcRandYValue(fDist);
        v3Target.y = fY;

        float lhAngle = PhysicsUtil.CalcThrowAngle(m_v3StartPos, v3Target, m_fThrowPower, PhysicsUtil.cfBallMass);

        float fPower = m_fThrowPower;

        //튜토- 2
        if (Singlton<TutoManager>.I.GetActive() &&
            Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE &&
            Singlton<TutoManager>.I.GetSenarioIdx() == 22 &&
            m_AIPlayer.GetBaseRole() == AIBASE_PLAYER_ROLE.eABPR_HOME)
        {
            lhAngle = 10f;
        }


        // The ball's rotation is set only for a valid normalized direction, because LookRotation
        // needs a non-zero vector. Otherwise the ball keeps its default rotation.
        Vector3 dir = v3Target - m_v3StartPos;
        dir.Normalize();
        if (!float.IsNaN(dir.x) && !float.IsNaN(dir.y) && !float.IsNaN(dir.z) &&
            dir != Vector3.zero && dir.magnitude > 0.9f
            )
        {
            ballphys.SetRotation(Quaternion.LookRotation(dir));
        }
        ballphys.SetLHDegree(lhAngle);
        ballphys.SetMass(PhysicsUtil.cfBallMass);
        ballphys.SetStartPos(m_v3StartPos);
        ballphys.AddForce(fPower, true);

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DEFENCETHROW);

        // After the ball is registered as the thrown ball, the receiver is told to get ready. A
        // receiver with the eAPR_OUTFILED role repositions the home judge, except during runner
        // hold. A thrower with that role may switch to the broadcast camera.
        GlobalData.SetThrowBall2(ballphys.gameObject);
        m_TargetPlayer.OnPrepareRecieve(ballphys);

        if (AIPLAYER_ROLE.eAPR_OUTFILED == m_TargetPlayer.GetAIRole() && mng.GetAIBallStatus() != AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
        {
            m_TargetPlayer.RepositionHomeJudge();
        }

        if (AIPLAYER_ROLE.eAPR_OUTFILED == m_AIPlayer.GetAIRole())
        {
            m_AIPlayer.CheckActiveBroadCastCamera();
        }
    }

    /// <summary>
    /// Pickoff throw during runner hold, aimed at the stored target at height 0.5. The force
    /// applied is the player's throw power, and the launch angle is calculated from it. The ball's
    /// rotation follows the flat direction from the player to the target, and the scene camera is
    /// pointed at that target.
    /// </summary>
    public void OnThrowByRunnerHold()
    {
        GameObject ball2RightHandDummy = m_AIPlayer.GetBipedLinker().FindBiped(MotionUtil.GetPitcherHDummy(m_AIPlayer.IsLeftDepender()));
        m_v3StartPos = ball2RightHandDummy.transform.position;

        GlobalData.DestroyAttachBall();

        Transform ballTr = GlobalData.MakeThrowBall();
        ballTr.position = m_v3StartPos;
        BallPhysics3 ballphys = ballTr.GetComponent<BallPhysics3>();

        Vector3 v3Target = this.GetTargetPos();
        float fY = 10f;
        v3Target.y = 0.5f;
        float fPower = PhysicsUtil.CalcForce(m_v3StartPos, v3Target, fY, PhysicsUtil.cfBallMass);
        fPower = m_AIPlayer.GetThrowPower();
        float lhAngle = PhysicsUtil.CalcThrowAngle(m_v3StartPos, v3Target, fPower, PhysicsUtil.cfBallMass);

        Vector3 v3Target2 = new Vector3(m_v3TargetPos.x, 0f, m_v3TargetPos.z);
        Vector3 v3Start = new Vector3(m_AIPlayer.GetGameObject().transform.position.x, 0f, m_AIPlayer.GetGameObject().transform.position.z);
        Vector3 dir = v3Target2 - v3Start;
        if (!float.IsNaN(dir.x) && !float.IsNaN(dir.y) && !float.IsNaN(dir.z) &&
            dir != Vector3.zero && dir.magnitude > 0.9f
            )
        {
            ballphys.SetRotation(Quaternion.LookRotation(dir));
        }
        ballphys.SetLHDegree(lhAngle);
        ballphys.SetMass(PhysicsUtil.cfBallMass);
        ballphys.SetStartPos(m_v3StartPos);
        ballphys.AddForce(fPower, true);

        GlobalData.SetThrowBall2(ballTr.gameObject);
        m_TargetPlayer.OnPrepareRecieve(ballphys);

        AIPlayerManager mng = m_AIPlayer.GetAIManager();
        mng.m_HDLSceneManager.OnRunnerHoldActiveCamera(v3Target2);
    }

    /// <summary>
    /// While a throw is under way, the receiver is searched for again only when the manager's best
    /// receiver is different from the current target. In any other state the search always runs.
    /// </summary>
    public void CheckAndReplaceThowPlayer()
    {
        AIPlayer outThrowPlayer = null;

        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_THROW)
        {
            AIPlayerManager mng = m_AIPlayer.GetAIManager();
            if (mng.CalcDefPosition2Throw(m_AIPlayer, out outThrowPlayer) == true)
            {
                if (GetTargetPlayer() != outThrowPlayer)
                {
                    SearchThrowPlayer();
                }
            }
        }
        else
        {
            SearchThrowPlayer();
        }
    }

    /// <summary>
    /// Finds the manager's best receiver and acts on it. A receiver with no base role, or one
    /// already on base, gets a throw now. Otherwise the base man may be swapped and this fielder
    /// moves to the new target, or else the ball is thrown when the receiver is within 2.5 units of
    /// their spot and carried there otherwise. With no receiver, the fielder tags a runner heading
    /// to their base, or gets ready when standing on base. Returns true only when a throw, move or
    /// tag was started.
    /// </summary>
    public bool SearchThrowPlayer()
    {
        AIPlayer outThrowPlayer = null;

        AIPlayerManager mng = m_AIPlayer.GetAIManager();
        if (mng.CalcDefPosition2Throw(m_AIPlayer, out outThrowPlayer) == true)
        {
            Vector3 v3OutNewTarget = Vector3.zero;
            if (outThrowPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
            {
                if (outThrowPlayer.IsBaseReach())
                {
                    InitThrow(outThrowPlayer);
                }
                else if (m_AIPlayer.RequestCheckAndChangeBaseMan(outThrowPlayer, m_AIPlayer, out v3OutNewTarget) == true)
                {
                    InitMove(v3OutNewTarget);
                }
                else
                {
                    float fDist = outThrowPlayer.CalcDefenderTargetDist();
                    if (fDist <= 2.5f)
                    {
                        InitThrow(outThrowPlayer);
                    }
                    else
                    {
                        InitRunThrowStart(outThrowPlayer);
                    }
                }
            }
            else
            {
                InitThrow(outThrowPlayer);
            }

            return true;
        }
        else
        {
            AIPlayer outRunner = null;
            if (mng.m_BaseRunnerManager.IsRunningPlayer(m_AIPlayer.GetBaseRole(), out outRunner) == true)
            {
                if (IsTag() == false)
                {
                    InitTagCast(outRunner);
                    return true;
                }
            }
            else if(m_AIPlayer.IsBaseReach() == true)
            {
                InitDefenseReady();
            }
        }

        return false;
    }

    /// <summary>
    /// When the AI finds no throw, the fielder goes to WAIT. Players without a base role face the
    /// origin and finish the catch if no runners remain, or cancel the throw pose if there are
    /// runners. Base players just finish the catch motion.
    /// </summary>
    private void ProcessAIThrowCalc()
    {
        bool bSearch = SearchThrowPlayer();
        if (false == bSearch)
        {
            MotionEvent me = m_AIPlayer.GetMotionEvent();

            if (false == m_AIPlayer.IsBasePlayer())
            {
                m_AIPlayer.LookAt(Vector3.zero, true);
                if (true == m_AIPlayer.GetAIManager().m_BaseRunnerManager.IsEmptyRunner())
                {
                    CalcDelayMotion(me.GetLastMotionType());
                }
                else
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_CANCEL_1);
                }
            }
            else
            {
                CalcDelayMotion(me.GetLastMotionType());
            }

            SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
        }
    }

    /// <summary>
    /// With no runners left, the user-controlled fielder waits for input. Otherwise the user's
    /// chosen receiver is used, unless it is the relay man or this player, with the same throw,
    /// move or carry rules as SearchThrowPlayer. The input wait starts at most once. A relay man
    /// who did not throw cancels the throw pose first.
    /// </summary>
    private void ProcessUserThrowCalc()
    {
        AIPlayerManager mng = m_AIPlayer.GetAIManager();
        if (true == mng.m_BaseRunnerManager.IsEmptyRunner())
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_WAIT);
            mng.m_HDLSceneManager.OnEnterUserControlWait();
        }
        else
        {
            bool bThrow = false;

            AIPlayer outThrowPlayer = mng.GetToThrowPlayer();
            if (null != outThrowPlayer && mng.GetDefRelayMan() != outThrowPlayer && outThrowPlayer != m_AIPlayer)
            {
                Vector3 v3OutNewTarget = Vector3.zero;
                if (outThrowPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
                {
                    if (outThrowPlayer.IsBaseReach())
                    {
                        if (outThrowPlayer != m_AIPlayer)
                        {
                            bThrow = true;
                            InitThrow(outThrowPlayer);
                        }
                    }
                    else if (m_AIPlayer.RequestCheckAndChangeBaseMan(outThrowPlayer, m_AIPlayer, out v3OutNewTarget) == true)
                    {
                        bThrow = true;
                        InitMove(v3OutNewTarget);
                    }
                    else
                    {
                        bThrow = true;
                        InitRunThrowStart(outThrowPlayer);
                    }
                }
                else
                {
                    bThrow = true;
                    InitThrow(outThrowPlayer);
                }
            }

            if (m_AIPlayer.IsInputWait() == false)
            {
                if (false == bThrow && m_AIPlayer == mng.GetDefRelayMan())
                {
                    m_AIPlayer.LookAt(Vector3.zero, false);
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_THROW_CANCEL_1);
                }

                mng.m_HDLSceneManager.OnEnterUserControlWait();
                m_AIPlayer.SetInputWait(true);
            }
        }
    }

    /// <summary>
    /// Called by the thrower at release. A receiver already waiting raises the mid base-catch pose
    /// and starts tracking the ball.
    /// </summary>
    public void OnPrepareRecieve(BallPhysics3 throwBall)
    {
        if (m_ActionStatus == AI_ACTION_STATUS.eAAS_TCATCH_WAIT)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_BASECATCH_NORMAL2_CA);
            SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
        }
    }

    /// <summary>
    /// A receiver with a base role who is on base waits for the throw. One who is not yet on base
    /// is only flagged, and ProcessPositionReach picks up the flag on arrival. Other receivers
    /// wait, leaving any running pose first, when the ball is not yet in the air, and start
    /// tracking at once when it is.
    /// </summary>
    public void SetReceivePlayer(AIPlayer throwPlayer)
    {
        if (m_AIPlayer.GetBaseRole() != AIBASE_PLAYER_ROLE.eABPR_NONE)
        {
            if (m_AIPlayer.IsBaseReach())
            {
                SetTargetPlayer(throwPlayer);
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);

                m_AIPlayer.SetThrowPlayer(throwPlayer);
                m_AIPlayer.SetReceivePlayer(true, throwPlayer);
            }
            else
            {
                m_AIPlayer.SetReceivePlayer(true, throwPlayer);
            }
        }
        else
        {
            m_AIPlayer.SetThrowPlayer(throwPlayer);
            SetTargetPlayer(throwPlayer);

            if (null == GlobalData.GetThrowBall2())
            {
                MotionEvent me = m_AIPlayer.GetMotionEvent();
                PLAYER_MOTION_TYPE nType = me.GetLastMotionType();
                if (nType == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_FAST || nType == PLAYER_MOTION_TYPE.ePMT_D_MOVE_RUN_STOP)
                {
                    m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_DEFENSE_WAIT);
                }

                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH_WAIT);
            }
            else
            {
                SetActionStatus(AI_ACTION_STATUS.eAAS_TCATCH);
            }
        }
    }

    /// <summary>
    /// Works in the horizontal plane only. Returns true when the player's facing is more than 15
    /// degrees off the direction to the ball, so small drifts do not turn the player every frame. A
    /// zero or invalid direction returns false.
    /// </summary>
    private bool UpdateLook(Vector3 ballPos, Vector3 myPos, Quaternion myRot)
    {
        ballPos.y = myPos.y;
        Vector3 dir = ballPos - myPos;
        dir.Normalize();

        if (float.IsNaN(dir.x) || float.IsNaN(dir.y) || float.IsNaN(dir.z) ||
            dir == Vector3.zero || dir.magnitude < 0.9f)
        {
            return false;
        }
        Quaternion dirRot;
        dirRot = new Quaternion();
        try
        {
            dirRot = Quaternion.LookRotation(dir);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.ToString());
        }
        float fAngle = Quaternion.Angle(myRot, dirRot);
        if (Utility.FABS(fAngle) > 15.0f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keeps a waiting fielder facing the ball. Only one ball is followed, checked in this order:
    /// the hit ball, the thrown ball, then the held ball, and the held ball only when someone else
    /// holds it.
    /// </summary>
    private void UpateWait()
    {
        GameObject ball = GlobalData.GetSMHitBall();
        if (null != ball)
        {
            Transform t = m_AIPlayer.GetGameObject().transform;
            if (UpdateLook(ball.transform.position, t.position, t.rotation))
            {
                m_AIPlayer.LookAt(ball.transform.position, false);
            }

            return;
        }

        ball = GlobalData.GetThrowBall2();
        if (null != ball)
        {
            Transform t = m_AIPlayer.GetGameObject().transform;
            if (UpdateLook(ball.transform.position, t.position, t.rotation))
            {
                m_AIPlayer.LookAt(ball.transform.position, false);
            }

            return;
        }

        ball = GlobalData.GetAttachBall();
        if (null != ball)
        {
            if (m_AIPlayer != GlobalData.GetAttachedPlayer())
            {
                Transform t = m_AIPlayer.GetGameObject().transform;
                if (UpdateLook(ball.transform.position, t.position, t.rotation))
                {
                    m_AIPlayer.LookAt(ball.transform.position, false);
                }
            }

            return;
        }
    }

    /// <summary>
    /// When the random delay has passed, the ready motion plays and the state becomes READY, which
    /// has no update of its own.
    /// </summary>
    private void UpdateDefenseReadyStart()
    {
        if (m_fRandomTime <= m_Timer.Time)
        {
            m_AIPlayer.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_D_READY);
            SetActionStatus(AI_ACTION_STATUS.eAAS_READY);
        }
    }

    /// <summary>
    /// Starts the line-drive action when the lead time chosen in OnEnterGMStart has passed.
    /// </summary>
    private void UpdateGMStart()
    {
        if (m_fRandomTime <= m_Timer.Time)
        {
            SetActionStatus(AI_ACTION_STATUS.eAAS_GM_ACTION);
        }
    }

    /// <summary>
    /// Range-only catch for the line-drive action. Unlike ProcessHCatch it reports no result, plays
    /// no commentary and has no error roll.
    /// </summary>
    private bool ProcessGMCatch(float catchRange, float ballDist, Vector3 ballPos)
    {
        if (catchRange > ballDist)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_DEFENCECATCH);

            m_AIPlayer.CatchHitBall();
            GlobalData.SetAttachBall2Glove(m_AIPlayer, m_AIPlayer.IsLeftDepender());

            return true;
        }

        return false;
    }

    /// <summary>
    /// Same sweep as UpdateHCatch, using ProcessGMCatch and the player's body position. Hustle
    /// defense never tests for a catch here, and there is no forced catch or stall watchdog.
    /// </summary>
    private void UpdateGMAction()
    {
        if (null == GlobalData.GetSMHitBall())
        {
            return;
        }

        if (m_AIStatus2 == AI_STATUS2.eAS2_HUSTLE_DEFENSE)
        {
            return;
        }

        Vector3 ballPos = GlobalData.GetSMHitBall().transform.position;
        Vector3 playerPos = m_AIPlayer.GetGameObject().transform.position;
        float catchZone = m_AIPlayer.GetJumpCatchHeight();

        float ballDist = Vector3.Distance(m_v3PrevBallPos, ballPos);
        if (catchZone < ballDist)
        {
            Vector3 dirVector = ballPos - m_v3PrevBallPos;

            for (float cVector = 0.1f; cVector < ballDist; cVector += 0.1f)
            {
                Vector3 newBallPos = m_v3PrevBallPos + Vector3.Normalize(dirVector) * cVector;
                float newDist = Vector3.Distance(playerPos, newBallPos);
                if (this.ProcessGMCatch(catchZone, newDist, newBallPos))
                {
                    return;
                }
            }
        }
        else
        {
            float newDist = Vector3.Distance(playerPos, ballPos);
            catchZone = m_AIPlayer.GetJumpCatchHeight() + 0.5f;
            if (ProcessGMCatch(catchZone, newDist, ballPos))
            {
                return;
            }
        }

        m_v3PrevBallPos = ballPos;
    }

    /// <summary>
    /// The value UpdateHCatch and UpdateHCatchMoveAC compare with ball action time to force a
    /// catch, and that UpdateJumpTraceCheck uses to time the jump.
    /// </summary>
    public void SetBallCatchTime(float fTime)
    {
        m_fBallCatchTime = fTime;
    }

    public void SetBallCatchPos(Vector3 ballCatchPos)
    {
        m_vBallCatchPos = ballCatchPos;
    }
}
