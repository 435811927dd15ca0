/*
 * Runs a pitch-by-pitch baseball scene as a queued state machine. Callers request states through
 * SetSceneState, which only enqueues them; Update drains the queue at the start of the next frame,
 * calling OnExit for the old state and OnEnter for the new one, then runs the per-frame handler of
 * whichever state is current. Most states share m_StateTimer: the enter handler arms it, the
 * update handler adds frame time and, after a fixed or motion-dependent delay or a mouse release,
 * calls back into the owning HDLHitScene, which moves the machine on. During the throw the ball
 * follows the scene's spline while the strike picker and gauge are placed by release quality, play
 * type and league level, and tutorial scenarios are advanced at fixed indices. Initialize must run
 * before any state is entered, because it stores the scene and creates the timers.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class HDLSceneState : SceneState2
{
	/// <summary>
	/// Ids accepted by GetClassObject; its one member maps to m_StateTimer.
	/// </summary>
	public enum HLCLASS_OBJECT
	{
		eHLCO_TIMER,
	}
	
	const float m_cfBallPickerStartPos = 0.84f ;

	/// <summary>
	/// Owning scene, set in Initialize through an 'as' cast, so it is null if Initialize received
	/// another type; nearly every handler dereferences it.
	/// </summary>
	private HDLHitScene m_SceneManager ;

	/// <summary>
	/// Starts as the enum default, and while it is ePS_NONE the first dequeued state is entered
	/// without an OnExit call.
	/// </summary>
	private PITCHER_SCENESTATE m_SceneState ;
	/// <summary>
	/// Copied from m_SceneState each time a queued state is applied; in this class it is read only
	/// by the watchdog log line in Update.
	/// </summary>
	private PITCHER_SCENESTATE m_PrevSceneState ; // 나중의 복귀처리를 위해서 등을 저장한다

	/// <summary>
	/// Timer shared by almost every state: enter handlers set Active, update handlers add
	/// Time.deltaTime and compare Time to a per-state limit. Only some handlers zero Time
	/// themselves (line-up repeats, calc pitching, inning-change delay).
	/// </summary>
	public CustomTimer	m_StateTimer ;
	/// <summary>
	/// Used only in the user-control-wait state, where it drives the early exit after 10 seconds
	/// and the timed tutorial pauses.
	/// </summary>
	public CustomTimer	m_SkipTimer ;
	/// <summary>
	/// Drives the once-per-second line-up refocus, and in the user-control-wait state bounds how
	/// long a control-time reset may hold the wait open.
	/// </summary>
	public CustomTimer	m_StateTimer2 ;
	/// <summary>
	/// Armed once in OnEnterInitiaize and zeroed on every applied state change, so it measures how
	/// long the current state has lasted.
	/// </summary>
	public CustomTimer  m_StateCheckerTimer ; // 일정 시간이 지나면 state 체크하는 용도

	/// <summary>
	/// Pending state requests in arrival order. Update applies all of them in one frame, so several
	/// requests made in one frame each get an exit/enter pair and the last one stays current.
	/// </summary>
	Queue<PITCHER_SCENESTATE> m_StateMsgQueue;

	private int			m_LastCount ;
	/// <summary>
	/// Cleared when prepare, steal base and throw are entered; while false, the throw update checks
	/// for a dead ball and moves the hit indicator, and the throw-end state picks a take motion.
	/// </summary>
	private bool		m_bHit ;
	/// <summary>
	/// Cleared on entering the visual state; when it is set on entering prepare and the pitcher has
	/// thrown at least one pitch today, the pitching guide is shown.
	/// </summary>
	private bool		m_bBadRelease ;
	/// <summary>
	/// Home-in runner count last passed to StartScore. The user-control-wait exits compare against
	/// it so the same runners do not start a second score sequence; it is zeroed on steal-base
	/// entry and on every prepare frame.
	/// </summary>
	private int			m_TempScoredRunnderCount ;

	/// <summary>
	/// Reset to NONE on prepare, set to GUESS or NONE on steal base; OnEnterThrow reads BUNT to
	/// choose the bunt-ready motion.
	/// </summary>
	private HDLS_HITTER_MODE	m_eCurHitterMode ;	// 배팅모드
	private HDLS_PITCHER_MODE	m_eCurPitcherMode ;	// 드고 모드

	public HDLSceneState()
	{
		// The queue is created here rather than in Initialize, so SetSceneState can enqueue before
		// Initialize runs.
		m_StateMsgQueue = new Queue<PITCHER_SCENESTATE>();
	}

	~HDLSceneState()
	{

	}
	public bool isHit
	{
		get { return m_bHit; }
		set { m_bHit = value; }
	}
	public bool isBadRelease
	{
		get { return m_bBadRelease; }
		set { m_bBadRelease = value; }
	}

	// 타자 모드
	public HDLS_HITTER_MODE CurHitterMode()
	{
		return m_eCurHitterMode ;
	}

	public void	SetHitterMode( HDLS_HITTER_MODE eMode )
	{
		m_eCurHitterMode = eMode ;
	}

	// 투수 모드
	public HDLS_PITCHER_MODE CurPitcherMode()
	{
		return m_eCurPitcherMode ;
	}

	/// <summary>
	/// Setting NONE also hides the batting area, so this needs m_SceneManager to be set.
	/// </summary>
	public void	SetPitcherMode( HDLS_PITCHER_MODE eMode )
	{
		m_eCurPitcherMode = eMode ;
		if( eMode == HDLS_PITCHER_MODE.eHDLS_PM_NONE )
		{
			m_SceneManager.m_SceneUI.SetActiveBattingArea(false) ;	// 타격라인 삭제
		}
	}

	/// <summary>
	/// Replaces all four timers with new ones, so a second call discards their Active and Time
	/// values; always returns true.
	/// </summary>
	public override bool Initialize( ClassObject obj )
	{
		m_SceneManager = obj as HDLHitScene ;

		m_StateTimer = new CustomTimer() ;
		m_StateTimer2 = new CustomTimer() ;
		m_SkipTimer = new CustomTimer() ;
		m_StateCheckerTimer = new CustomTimer() ;
		return true ;
	}

	public override void Destroy()
	{
	}

	/// <summary>
	/// Returns m_StateTimer for eHLCO_TIMER and null for any other id.
	/// </summary>
	public override ClassObject GetClassObject( int classObject )
	{
		switch( classObject )
		{
			case ( int )HLCLASS_OBJECT.eHLCO_TIMER :
				return m_StateTimer ;
		}
		
		return null ;
	}

	/// <summary>
	/// True only for BAD and NORMAL releases. When true, the throw keeps the picker and gauge on
	/// the final pitch position and only shrinks the gauge; when false, the gauge slides in from an
	/// offset start point.
	/// </summary>
	private bool IsFixedStrikePicker()
	{
		switch( m_SceneManager.GetCurPitchRelease() )
		{
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD :
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL :
				return true ;
		}
		return false ;
	}

	public override void Update()
	{
        // Watchdog: every time Time passes 10 seconds it is zeroed and, if the current state is
        // one of the watched ones, a log line is written and the state timer is re-armed. Because
        // each state change zeroes Time, a state held for 25 seconds triggers at about 10 and 20
        // seconds.
        if (m_StateCheckerTimer.Active)
        {
            m_StateCheckerTimer.Time += Time.deltaTime;
            if (m_StateCheckerTimer.Time > 10f)
            {
                m_StateCheckerTimer.Time = 0;
                if (IsCheckStateList())
                {
                    string strLog = string.Format("HDLSTATE NOT EXIT -------- PREV_S : {0} CUR_S : {1} STATETIMER ACTIVE : {2} STATEQUEUE CNT : {3} CAMERA : {4}", m_PrevSceneState, m_SceneState, m_StateTimer.Active, m_StateMsgQueue.Count, m_SceneManager.m_CameraManager.GetCurrCameraType());
                    GlobalData.GetLevelManager().ReportLogFile(strLog);

                    ResetStateTimer();
                }
            }
        }


		// All queued states are applied before the switch below. Example: with [THROWEND,
		// CALC_PITCHING] queued, the current state exits, THROWEND enters and exits, CALC_PITCHING
		// enters, and only OnFUpdateCalcPitching runs this frame.
		if( m_StateMsgQueue.Count > 0 )
		{
			do 
			{
				PITCHER_SCENESTATE eState = PITCHER_SCENESTATE.ePS_NONE;
				eState = m_StateMsgQueue.Dequeue();

				// ePS_NONE has no exit work, so OnExit is skipped for it.
				if( m_SceneState != PITCHER_SCENESTATE.ePS_NONE )
				{
					OnExit() ;
				}

                m_PrevSceneState = m_SceneState;
				m_SceneState = eState;
                // Restarts the watchdog count for the new state.
                m_StateCheckerTimer.Time = 0;

				OnEnter( 0 ) ;
			}
			while( m_StateMsgQueue.Count > 0 );
		}		

		// States without a case here (THROWMOTION, CALC_OUT) and the empty cases (NONE,
		// INITIALIZE, HIT) do nothing per frame and stay current until another state is requested.
		switch( m_SceneState )
		{
			case PITCHER_SCENESTATE.ePS_NONE :
				break ;
			case PITCHER_SCENESTATE.ePS_INITIALIZE :
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP :
				OnFUpdateLineUp() ;
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP_2 :
				OnFUpdateLineUp2() ;
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP_3 :
				OnFUpdateLineUp3() ;
				break ;		
			case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION :
				OnFUpdateDefencePosition() ;
				break ;
			case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION :
				OnFUpdateBatterAdmission() ;
				break ;			
			case PITCHER_SCENESTATE.ePS_PREPARE :
				OnFUpdatePrepare() ;
				break ;
			case PITCHER_SCENESTATE.ePS_STEAL_BASE :
				OnFUpdateStealBase() ;
				break ;
			case PITCHER_SCENESTATE.ePS_PREDICTION :
				OnFUpdatePredict() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWTIMING :
				OnFUpdateThrowCount() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROW :
				OnFUpdateThrow() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWEND :
				OnFUpdateThrowEnd() ;
				break ;
			case PITCHER_SCENESTATE.ePS_HIT :
				break ;
			case PITCHER_SCENESTATE.ePS_FOUL_BALL :
				OnFUpdateFoulBall() ;
				break ;
			case PITCHER_SCENESTATE.ePS_SCORE :
				OnFUpdateScore() ;
				break ;
			case PITCHER_SCENESTATE.ePS_BALL_DEAD :
				OnFUpdateBallDead() ;
				break ;
			case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT :
				OnFUpdateUserControlWait() ;
				break ;
			case PITCHER_SCENESTATE.ePS_VISUAL :
				OnFUpdateVisual() ;
				break ;
			case PITCHER_SCENESTATE.ePS_TURN_END :
				OnFUpdateTurnEnd() ;
				break ;
			case PITCHER_SCENESTATE.ePS_GAME_RESULT :
				OnFUpdateGameResult();
				break;

            // ePS_TURN_END_WAIT is handled by the bunt-out handlers.
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                OnFUpdateBuntOut();
                break ;

			case PITCHER_SCENESTATE.ePS_GROUND :
				OnFUpdateGround() ;
				break ;
			case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION :
				OnFUpdatePitcherAdmission() ;
				break ;
			case PITCHER_SCENESTATE.ePS_DEAD_BALL :
				OnFUpdateDeadBall() ;
				break ;

			case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE :
				OnFUpdateHomeRunScene() ;
				break ;
			case PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY :
				OnFUpdatetInningChangeDelay() ;
				break ;
            case PITCHER_SCENESTATE.ePS_CALC_PITCHING:
                OnFUpdateCalcPitching();
                break;
			
			
		}
	}

	/// <summary>
	/// Filters a request, then enqueues it; the change takes effect at the next Update. During
	/// ePS_INNING_CHANGE_DELAY only ePS_VISUAL is accepted, and ePS_USER_CONTROL_WAIT is dropped
	/// while ePS_PREPARE is current or already queued.
	/// </summary>
	public override void SetSceneState( int state )
	{
		PITCHER_SCENESTATE eState = ( PITCHER_SCENESTATE )state ;

		// Tests the applied state, not the queue, so a request queued earlier in the same frame
		// does not change which filter applies.
		if( m_SceneState == PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY )
		{
			if( eState != PITCHER_SCENESTATE.ePS_VISUAL )
			{
				return ;
			}
		}
		
		if( eState == PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT )
		{
			if( m_StateMsgQueue.Contains( PITCHER_SCENESTATE.ePS_PREPARE ) )
			{
				return ;
			}
			if( m_SceneState == PITCHER_SCENESTATE.ePS_PREPARE )
			{
				return ;
			}
		}
		m_StateMsgQueue.Enqueue(eState);
		Debug.Log(" SetSceneState " + eState);
	}

	/// <summary>
	/// Returns the applied state; requests still in the queue are not reflected.
	/// </summary>
	public override int GetSceneState()
	{
		return ( int )m_SceneState ;
	}

	/// <summary>
	/// Enter dispatch. THROWMOTION and CALC_OUT have enter work but no per-frame handler.
	/// </summary>
	public override void OnEnter( int lastScene )
	{
		switch( m_SceneState )
		{
			case PITCHER_SCENESTATE.ePS_NONE :
				break  ;
			case PITCHER_SCENESTATE.ePS_INITIALIZE :
				OnEnterInitiaize() ;
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP :
				OnEnterLineUp() ;
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP_2 :
				OnEnterLineUp2() ;
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP_3 :
				OnEnterLineUp3() ;
				break ;
			case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION :
				OnEnterDefencePosition() ;
				break ;
			case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION :
				OnEnterBatterAdmission() ;
				break ;

			case PITCHER_SCENESTATE.ePS_PREPARE :
				OnEnterPrepare() ;
				break ;
			case PITCHER_SCENESTATE.ePS_STEAL_BASE :
				OnEnterStealBase() ;
				break ;
			case PITCHER_SCENESTATE.ePS_PREDICTION :
				OnEnterPrediction() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWTIMING :
				OnEnterThrowCount() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWMOTION :
				OnEnterThrowMotion() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROW :
				OnEnterThrow() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWEND :
				OnEnterThrowEnd() ;
				break ;
			case PITCHER_SCENESTATE.ePS_HIT :
				break ;
			case PITCHER_SCENESTATE.ePS_FOUL_BALL :
				OnEnterFoulBall() ;
				break ;
			case PITCHER_SCENESTATE.ePS_SCORE :
				OnEnterScore() ;
				break ;
			case PITCHER_SCENESTATE.ePS_BALL_DEAD :
				OnEnterBallDead() ;
				break ;
			case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT :
				OnEnterUserControlWait() ;
				break ;
			case PITCHER_SCENESTATE.ePS_VISUAL :
				OnEnterVisual() ;
				break ;
			case PITCHER_SCENESTATE.ePS_CALC_PITCHING :
				OnEnterCalcPitching() ;
				break ;
			case PITCHER_SCENESTATE.ePS_CALC_OUT :
				OnEnterCalcOut() ;
				break ;
			case PITCHER_SCENESTATE.ePS_TURN_END :
				OnEnterTurnEnd() ;
				break ;
			case PITCHER_SCENESTATE.ePS_GAME_RESULT :
				OnEnterGameResult();
				break;

            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                OnEnterBuntOut();
                break;

			case PITCHER_SCENESTATE.ePS_GROUND :
				OnEnterGround() ;
				break ;
			case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION :
				OnEnterPitcherAdmission() ;
				break ;
			case PITCHER_SCENESTATE.ePS_DEAD_BALL :
				OnEnterDeadBall() ;
				break ;
			case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE :
				OnEnterHomeRunScene() ;
				break ;
			case PITCHER_SCENESTATE.ePS_INNING_CHANGE_DELAY :
				OnEnterInningChangeDelay() ;
				break ;

		}
	}

	public override void OnExit()
	{
        // Stick state is reset on every exit, before any state-specific exit work.
        m_SceneManager.ResetStickPressed();

		switch( m_SceneState )
		{
			case PITCHER_SCENESTATE.ePS_NONE :
				break  ;
			case PITCHER_SCENESTATE.ePS_INITIALIZE :
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP :
				OnExitLineUp() ;
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP_2 :
				OnExitLineUp2() ;
				break ;
			case PITCHER_SCENESTATE.ePS_LINEUP_3 :
				OnExitLineUp3() ;
				break ;

			case PITCHER_SCENESTATE.ePS_DEFENCE_POSITION :
				OnExitDefencePosition() ;
				break ;
			case PITCHER_SCENESTATE.ePS_BATTER_ADMISSION :
				OnExitBatterAdmission() ;
				break ;

			case PITCHER_SCENESTATE.ePS_PREPARE :
				OnExitPrepare() ;
				break ;
			case PITCHER_SCENESTATE.ePS_STEAL_BASE :
				OnExitStealBase() ;
				break ;
			case PITCHER_SCENESTATE.ePS_PREDICTION :
				OnExitPrediction() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWTIMING :
				OnExitThrowCount() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWMOTION :
				break ;
			case PITCHER_SCENESTATE.ePS_THROW :
				OnExitThrow() ;
				break ;
			case PITCHER_SCENESTATE.ePS_THROWEND :
				OnExitThrowEnd() ;
				break ;
			case PITCHER_SCENESTATE.ePS_HIT :
				break ;
			case PITCHER_SCENESTATE.ePS_FOUL_BALL :
				break ;
			case PITCHER_SCENESTATE.ePS_SCORE :
				OnExitScore() ;
				break ;
			case PITCHER_SCENESTATE.ePS_BALL_DEAD :
				break ;
			case PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT :
				break ;
			case PITCHER_SCENESTATE.ePS_VISUAL :
				break ;
			case PITCHER_SCENESTATE.ePS_CALC_PITCHING :
				break ;
			case PITCHER_SCENESTATE.ePS_CALC_OUT :
				break ;
			case PITCHER_SCENESTATE.ePS_TURN_END :
				OnExitTurnEnd() ;
				break ;
			case PITCHER_SCENESTATE.ePS_GAME_RESULT :
				break;

            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                break;

			case PITCHER_SCENESTATE.ePS_GROUND :
				OnExitGround() ;
				break ;
			case PITCHER_SCENESTATE.ePS_PITCHER_ADMISSION :
				OnExitPitcherAdmission() ;
				break ;
			case PITCHER_SCENESTATE.ePS_DEAD_BALL :
				OnExitDeadBall() ;
				break ;
			case PITCHER_SCENESTATE.ePS_HOMERUN_SCENE :
				OnExitHomeRunScene() ;
				break ;
		}		
	}

    // 어떤 State에서 이벤트 처리가 실패할 경우 강제로 State 변경하도록 처리하는 로직이 추가되어 있다
    // 연결상의 문제도 있고 추가적인 다른 버그도 존재 할 수 있어서 주기적인 체크로직추가
    private bool IsCheckStateList()
    {
        // Watched states are throw, throw end, ball dead, foul ball, visual, turn end and turn-end
        // wait; any other state never triggers the watchdog.
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_THROW:
            case PITCHER_SCENESTATE.ePS_THROWEND:
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:
            case PITCHER_SCENESTATE.ePS_VISUAL:
            case PITCHER_SCENESTATE.ePS_TURN_END:
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Only sets Active; Time is left as it was. For a state whose handler stopped the timer after
    /// its callback, the next frame retries that callback: in ePS_BALL_DEAD, Time is already above
    /// 1.0, so OnCallBackBallDead runs again at once.
    /// </summary>
    private void ResetStateTimer()
    {
        switch (m_SceneState)
        {
            case PITCHER_SCENESTATE.ePS_THROW:
            case PITCHER_SCENESTATE.ePS_THROWEND:
            case PITCHER_SCENESTATE.ePS_BALL_DEAD:
            case PITCHER_SCENESTATE.ePS_FOUL_BALL:
            case PITCHER_SCENESTATE.ePS_VISUAL:
            case PITCHER_SCENESTATE.ePS_TURN_END:
            case PITCHER_SCENESTATE.ePS_TURN_END_WAIT:
                m_StateTimer.Active = true;
                break;
        }
    }

	/// <summary>
	/// Hides the picker, gauge and batting area, and arms the watchdog; this is the only place the
	/// watchdog is started.
	/// </summary>
	private void OnEnterInitiaize()
	{
		m_SceneManager.OnEnterInitiaize() ;

		m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;

		m_SceneManager.m_SceneUI.SetActiveBattingArea(false) ;	// 타격라인 삭제		

        m_StateCheckerTimer.Active = true;
        m_StateCheckerTimer.Time = 0;
	}

	/// <summary>
	/// Each admission or line-up enter handler advances the tutorial only when it is at that
	/// state's index: line-up 0, line-up 2 at 1, line-up 3 at 2, defence position 3, pitcher
	/// admission 4, batter admission 5.
	/// </summary>
	public void OnEnterLineUp()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetSenarioIdx() == 0 )
			{
				Singlton<TutoManager>.I.NextScenario() ;
			}
		}

		m_SceneManager.OnEnterLineUp() ;

		m_StateTimer.Active = true ;
		// StateTimer2 is started here, stays running through the second line-up, and is stopped
		// when the third line-up exits.
		m_StateTimer2.Active = true ;
		m_LastCount = -1 ;
	}

	private void OnExitLineUp()
	{
		m_StateTimer.Active = false ;
		m_SceneManager.OnExitLineUp() ;
	}

	public void OnEnterLineUp2()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetSenarioIdx() == 1 )
			{
				Singlton<TutoManager>.I.NextScenario() ;
			}
		}

		m_SceneManager.OnEnterLineUp2() ;
		
		m_StateTimer.Active = true ;		
		m_LastCount = -1 ;
	}

	public void OnEnterLineUp3()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetSenarioIdx() == 2 )
			{
				Singlton<TutoManager>.I.NextScenario() ;
			}
		}

		m_SceneManager.OnEnterLineUp3() ;
		
		m_StateTimer.Active = true ;		
		m_LastCount = -1 ;
	}

	private void OnExitLineUp2()
	{
		m_StateTimer.Active = false ;
	}

	private void OnExitLineUp3()
	{
		m_StateTimer.Active = false ;
		m_StateTimer2.Active = false ;
	}

	/// <summary>
	/// A mouse release skips ahead at once and returns before any timer advances; otherwise the
	/// callback fires after 7 seconds.
	/// </summary>
	private void OnFUpdateLineUp()
	{
		if( Input.GetMouseButtonUp( 0 ) == true )
		{
			m_SceneManager.OnCallBackLineUp() ;
			return ;
		}

		m_StateTimer.Time += Time.deltaTime ;
		m_StateTimer2.Time += Time.deltaTime ;
		if( m_StateTimer.Time > 7.0f )
		{
			// Zeroing Time means that, if the callback leaves the state current, it fires again
			// after another 7 seconds.
			m_StateTimer.Time = 0.0f ;
			m_SceneManager.OnCallBackLineUp() ;
		}
		
		// Refocuses the line-up UI once per second for as long as the state lasts.
		if( m_StateTimer2.Time > 1.0f )
		{
			m_StateTimer2.Time = 0.0f ;
			m_SceneManager.m_HDLSceneManager.m_MainUI.SetFocusLineUp() ;
		}
	}

	private void OnFUpdateLineUp2()
	{
		if( Input.GetMouseButtonUp( 0 ) == true )
		{
			m_SceneManager.OnCallBackLineUp2() ;
			return ;
		}

		m_StateTimer.Time += Time.deltaTime ;
		m_StateTimer2.Time += Time.deltaTime ;

		// Same flow as the first line-up, with a 3-second limit.
		if( m_StateTimer.Time > 3.0f )
		{
			m_StateTimer.Time = 0.0f ;
			m_SceneManager.OnCallBackLineUp2() ;
		}
		
		if( m_StateTimer2.Time > 1.0f )
		{
			m_StateTimer2.Time = 0.0f ;
			m_SceneManager.m_HDLSceneManager.m_MainUI.SetFocusLineUp() ;
		}
	}

	private void OnFUpdateLineUp3()
	{
		if( Input.GetMouseButtonUp( 0 ) == true )
		{
			m_SceneManager.OnCallBackLineUp3() ;
			return ;
		}

		m_StateTimer.Time += Time.deltaTime ;
		m_StateTimer2.Time += Time.deltaTime ;

		// Same flow with a 2.5-second limit.
		if( m_StateTimer.Time > 2.5f )
		{
			m_StateTimer.Time = 0.0f ;
			m_SceneManager.OnCallBackLineUp3() ;
		}
		
		if( m_StateTimer2.Time > 1.0f )
		{
			m_StateTimer2.Time = 0.0f ;
			m_SceneManager.m_HDLSceneManager.m_MainUI.SetFocusLineUp() ;
		}
	}

	public void OnEnterDefencePosition()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetSenarioIdx() == 3 )
			{
				Singlton<TutoManager>.I.NextScenario() ;
			}
		}

		m_SceneManager.OnEnterDefencePosition() ;

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;
	}

	private void OnExitDefencePosition()
	{
		m_StateTimer.Active = false ;
		m_SceneManager.OnExitDefencePosition() ;
	}

	/// <summary>
	/// Click or 5 seconds. Time is not zeroed, so after 5 seconds the callback runs on every frame
	/// until the queued change is applied.
	/// </summary>
	private void OnFUpdateDefencePosition()
	{
		if( Input.GetMouseButtonUp( 0 ) == true )
		{
			m_SceneManager.OnCallBackDefencePosition() ;
			return ;
		}

		m_StateTimer.Time += Time.deltaTime ;
		if( m_StateTimer.Time > 5.0f )
		{
			m_SceneManager.OnCallBackDefencePosition() ;
		}
	}

	public void OnEnterBatterAdmission()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetSenarioIdx() == 5 )
			{
				Singlton<TutoManager>.I.NextScenario() ;
			}
		}
		
        m_SceneManager.OnEnterBatterAdmission();

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;

        // The pitched ball is removed after the scene's own enter work.
        m_SceneManager.DestroyHDBall();
 	}

	private void OnExitBatterAdmission()
	{
		m_StateTimer.Active = false ;
		m_SceneManager.OnExitBatterAdmission() ;
	}

	/// <summary>
	/// Time is frozen while the career-play popup is open. In user play a click after 0.1 seconds
	/// skips; the timeout follows the batter's last motion: stretch 5.6, stretch 2 7.2, stretch 3
	/// 4.0, and any other motion leaves 0, so it ends on the next frame. Witness play always waits
	/// 1.0 second.
	/// </summary>
	private void OnFUpdateBatterAdmission()
	{
		if( m_SceneManager.m_HDLSceneManager.m_MainUI.IsCareerPlayPopup() == true )
		{
			return ;
		}

		float fDeleteTime = 0.0f ;

		if( m_SceneManager.m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			if( Input.GetMouseButtonUp( 0 ) == true && m_StateTimer.Time > 0.1f )
			{
				m_SceneManager.OnCallBackBatterAdmission() ;
				return ;
			}

			PLAYER_MOTION_TYPE eType = m_SceneManager.m_PlayerBatter.GetMotionEvent().GetLastMotionType() ;
			switch( eType )
			{
				case PLAYER_MOTION_TYPE.ePMT_B_STRETCH :
					fDeleteTime = 5.6f ;
					break ;
				case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2 :
					fDeleteTime = 7.2f ;
					break ;
				case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3 :
					fDeleteTime = 4.0f ;
					break ;
				default :
					break ;
			}
		}
		else
		{
			fDeleteTime = 1.0f ;
		}

		m_StateTimer.Time += Time.deltaTime ;
		if( m_StateTimer.Time > fDeleteTime )
		{
			m_SceneManager.OnCallBackBatterAdmission() ;
		}
	}

	/// <summary>
	/// Fades out spectator sound, removes the ball and sets the release to MAX, so none of the BAD,
	/// NORMAL, GOOD or PERFECT branches elsewhere match until a new release is set.
	/// </summary>
	public void OnEnterPitcherAdmission()
	{
        CommonSoundManager.FadeOutSPECTATOR(false);
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetSenarioIdx() == 4 )
			{
				Singlton<TutoManager>.I.NextScenario() ;
			}
		}

		m_SceneManager.OnEnterPitcherAdmission() ;

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;

		m_SceneManager.DestroyHDBall() ;
		m_SceneManager.SetPitchRelease( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_MAX ) ;
	}

	private void OnExitPitcherAdmission()
	{
		m_StateTimer.Active = false ;
		m_SceneManager.OnExitPitcherAdmission() ;
	}

	/// <summary>
	/// Time is advanced before the checks, so the 0.1-second click guard uses this frame's value.
	/// User play waits 9.3 seconds when the pitcher was changed by button and 11.7 otherwise;
	/// witness play waits 1.0 second.
	/// </summary>
	private void OnFUpdatePitcherAdmission()
	{
		m_StateTimer.Time += Time.deltaTime ;

		if( m_SceneManager.m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			if( Input.GetMouseButtonUp( 0 ) == true && m_StateTimer.Time > 0.1f )
			{
				m_SceneManager.OnCallBackPitcherAdmission() ;
				return ;
			}

			if( m_SceneManager.m_HDLSceneManager.m_bChangePitcherByBtn == true )
			{
				if( m_StateTimer.Time > 9.3f )
				{
					m_SceneManager.OnCallBackPitcherAdmission() ;
				}
			}
			else
			{
				if( m_StateTimer.Time > 11.7f )
				{
					m_SceneManager.OnCallBackPitcherAdmission() ;
				}
			}
		}
		else
		{
			if( m_StateTimer.Time > 1.0f )
			{
				m_SceneManager.OnCallBackPitcherAdmission() ;
			}
		}
	}

	private void OnEnterPrepare()
	{
		// 스테이터스 초기화
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			// Only the defence tutorial is advanced here, at indices 6, 14, 21, 31, 40 and 44.
			if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE )
			{
				if( Singlton<TutoManager>.I.GetSenarioIdx() == 6 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 14 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 21 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 31 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 40 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 44 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
			}
		}

		isHit = false ;

		m_SceneManager.OnEnterPrepare() ;

        // The guide appears only after a bad release and when today's pitch count for the pitcher
        // is above zero.
        if (isBadRelease)
        {
            if (m_SceneManager.m_HDLSceneManager.m_HDLHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecord().m_Record[(int)PLAYERCARD_RECORD.PITCHCOUNT] > 0)
            {
                showPitchingGiude();
            }
        }
        
		// Both modes are reset for the new pitch; setting the pitcher mode to NONE also hides the
		// batting area.
		SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_NONE ) ;
		SetPitcherMode( HDLS_PITCHER_MODE.eHDLS_PM_NONE );

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;
	}

	private void OnExitPrepare()
	{
		m_StateTimer.Active = false ;
		m_SceneManager.OnExitPrepare() ;
	}

	/// <summary>
	/// Time stands still while the formation menu is open. In witness play, after the popup check,
	/// SetActiveThrowTiming is called on every frame once Time passes 0.2 seconds; in other play
	/// types this handler does not leave the state.
	/// </summary>
	private void OnFUpdatePrepare()
	{
		if( !m_SceneManager.m_HDLSceneManager.m_Minimap.IsFormationMenuOpen() )
		{
		    m_StateTimer.Time += Time.deltaTime;
		}

        if (m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS)
        {
            if (m_SceneManager.m_HDLSceneManager.m_MainUI.IsCareerPlayPopup() == true)
            {
                return;
            }

            m_StateTimer.Time += Time.deltaTime;
            if (m_StateTimer.Time > 0.2f)
            {
                m_SceneManager.SetActiveThrowTiming();
            }
            
        }        
       
        // Cleared on every frame the state lasts, so a new pitch starts with no runners recorded
        // as scored.
        m_TempScoredRunnderCount = 0;
    }

	/// <summary>
	/// Sets the batter up for the pitch: the attack tutorial advances at 6, 22 and 37, the hit flag
	/// is cleared, the batter GUI and batting area are shown, and the picker and gauge are hidden.
	/// In a tutorial the auto-tracking flag comes from the tutorial, otherwise from the saved game
	/// config.
	/// </summary>
	public void OnEnterStealBase()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
			{
				if( Singlton<TutoManager>.I.GetSenarioIdx() == 6 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 22 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 37 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}
			}
		}

		isHit = false ;

		m_SceneManager.ResetPlayerMotion() ;
		m_SceneManager.m_SceneUI.OnOffBatterGUI( true ) ;
		
		m_StateTimer.Active = true ;		
		m_LastCount = -1 ;

		GlobalData.DestroyThrowBall2() ;

		m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;

		m_SceneManager.OnEnterStealBase() ;

		m_SceneManager.m_SceneUI.SetActiveBattingArea(true) ;

		bool bAutoTracking ;
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			bAutoTracking = Singlton<TutoManager>.I.GetAutoTracking() ;
		}
		else
		{
			bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking ;
		}
		
		if( bAutoTracking == true )
		{
			// A zero vector counts as no stored start position, and the indicator is left where it
			// is.
			if( m_SceneManager.m_AutoTrackingStartPos != Vector3.zero )
			{
				m_SceneManager.m_SceneUI.SetHitIndicatorPosition( m_SceneManager.m_AutoTrackingStartPos ) ;
			}
			// Auto tracking starts the hitter in GUESS mode; without it the mode is NONE.
			SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_GUESS ) ;

		}
		else
		{
			SetHitterMode( HDLS_HITTER_MODE.eHDLS_HM_NONE ) ;
		}

		m_TempScoredRunnderCount = 0;
	}

	private void OnExitStealBase()
	{
		m_StateTimer.Active = false ;
	}

	private void OnFUpdateStealBase()
	{
		m_StateTimer.Time += Time.deltaTime ;
	}

	private void OnEnterPrediction()
	{
		m_SceneManager.ActiveMainCamera() ;
		m_SceneManager.ResetPlayerMotion() ;

		// Only batter play turns on the batter GUI; pitcher play adds nothing here.
		switch( m_SceneManager.m_HDLSceneManager.m_PlayType )
		{
			case PLAY_SCENE_TYPE.ePST_BATTER :
				m_SceneManager.m_SceneUI.OnOffBatterGUI( true ) ;
				break ;
			case PLAY_SCENE_TYPE.ePST_PITCHER :
				break ;
		}

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;

		GlobalData.DestroyThrowBall2() ;

		m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;

		m_SceneManager.OnEnterPredict() ;		
	}

	private void OnExitPrediction()
	{
		m_StateTimer.Active = false ;
	}

	private void OnFUpdatePredict()
	{
		m_StateTimer.Time += Time.deltaTime ;
	}

	/// <summary>
	/// Entered only through OnEnterThrowCount in pitcher and witness play.
	/// </summary>
	private void OnEnterThrowTiming()
	{
		m_SceneManager.OnEnterThrowTiming() ;

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;
	}

	private void OnExitThrowTiming()
	{
		m_StateTimer.Active = false ;
	}

	/// <summary>
	/// The gauge is evaluated at the current Time, and the returned int is cast to a release and
	/// stored on the scene every frame, so the release in effect when the state changes is the last
	/// one computed. Time advances only when AttackBall returns false, which holds the gauge still
	/// otherwise.
	/// </summary>
	private void OnFUpdateThrowTiming()
	{
		BPLAYER_PITCH_RELEASE eState = ( BPLAYER_PITCH_RELEASE )m_SceneManager.m_SceneUI.UpdatePitchGauge( m_StateTimer.Time ) ;
		m_SceneManager.SetPitchRelease( eState ) ;

		m_SceneManager.m_HDLSceneManager.m_MainUI.UpdatePitchGauge( m_SceneManager.m_SceneUI.m_fPitchGaugeScaleValue ) ;

		if( Singlton<TutoManager>.I.AttackBall( eState ) == false )
		{
			m_StateTimer.Time += Time.deltaTime ;
		}
	}

	private void OnEnterThrowCount()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			// Only the defence tutorial is advanced here, at indices 10, 19, 24, 36, 42 and 45.
			if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE )
			{
				if( Singlton<TutoManager>.I.GetSenarioIdx() == 10 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}	
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 19 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}	
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 24 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}	
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 36 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}	
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 42 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}	
				else if( Singlton<TutoManager>.I.GetSenarioIdx() == 45 )
				{
					Singlton<TutoManager>.I.NextScenario() ;
				}	
			}
		}

		// 볼 삭제
		m_SceneManager.DestroyHDBall() ;
	
		// Batter play only arms the timer; pitcher and witness play also run the throw-timing
		// setup.
		switch( m_SceneManager.m_HDLSceneManager.m_PlayType )
		{
			case PLAY_SCENE_TYPE.ePST_BATTER :
				m_StateTimer.Active = true ;
				break ;
			case PLAY_SCENE_TYPE.ePST_PITCHER :
			case PLAY_SCENE_TYPE.ePST_WITNESS :
				OnEnterThrowTiming() ;
				break ;
		}
	}

	/// <summary>
	/// The ball is removed on every frame. Witness play calls SetActiveThrowMotion on every frame
	/// after 0.1 seconds, batter play only counts, and pitcher play runs the release gauge.
	/// </summary>
	private void OnFUpdateThrowCount()
	{
		// 볼 삭제
		m_SceneManager.DestroyHDBall() ;

		switch( m_SceneManager.m_HDLSceneManager.m_PlayType )
		{
			case PLAY_SCENE_TYPE.ePST_WITNESS :
				m_StateTimer.Time += Time.deltaTime ;
				if( m_StateTimer.Time > 0.1f )
				{
					m_SceneManager.SetActiveThrowMotion() ;
				}
				break ;
			case PLAY_SCENE_TYPE.ePST_BATTER :
				m_StateTimer.Time += Time.deltaTime ;
				break ;
			case PLAY_SCENE_TYPE.ePST_PITCHER :
				OnFUpdateThrowTiming() ;
				break ;
		}
	}

	private void OnExitThrowCount()
	{
		switch( m_SceneManager.m_HDLSceneManager.m_PlayType )
		{
			case PLAY_SCENE_TYPE.ePST_BATTER :
				m_StateTimer.Active = false ;
				break ;
			case PLAY_SCENE_TYPE.ePST_PITCHER :
				OnExitThrowTiming() ;
				break ;
		}
}

	/// <summary>
	/// Fixes this pitch's targets: the final position is the spline point at the ball's
	/// zero-position time and the half position is the spline midpoint, both moved to z = -1, where
	/// the picker and gauge are placed. It then sets up auto tracking for either the AI batter or
	/// the user's indicator.
	/// </summary>
	private void OnEnterThrowMotion()
	{
		m_SceneManager.m_HDLSceneManager.m_MainUI.ShowUI_ThrowMotion() ;

		m_SceneManager.StartThrowMotion() ;

		BALLDATA ball = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData() ;
		
		m_SceneManager.m_PitchFinalPos = m_SceneManager.m_Spline.FindPosition( ball.GetZeroPosTime( m_SceneManager.m_Spline.GetRatio() ) ) ;
		m_SceneManager.m_PitchFinalPos.z = -1.0f ;

		m_SceneManager.m_PitchHalfPos = m_SceneManager.m_Spline.FindPosition( 0.5f ) ;
		m_SceneManager.m_PitchHalfPos.z = -1.0f ;


		float fContact = 0.0f ;
		// A left-handed pitcher is matched with the batter's left contact value, otherwise the
		// right one.
		if( m_SceneManager.m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true )
		{
			fContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactL( true ) ;
		}
		else
		{
			fContact = m_SceneManager.m_PlayerBatter.m_AIPlayerData.BatterContactR( true ) ;
		 }

		// AI offence: the tracking speed comes from contact, the start point sits at x = 0 and
		// height fHeight + fWidth * 0.5 (with fHeight 0.5 and fWidth 0.6 that is 0.8), and the
		// target is the final position plus a random error.
		if( m_SceneManager.m_HDLSceneManager.IsOffencePlayByAI() == true )
		{
			float fWidth = m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YWIDTH ) ;
			float fHeight = m_SceneManager.LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_YHEIGHT ) ;

			m_SceneManager.m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed( fContact ) ;
			m_SceneManager.m_AutoTrackingStartPos = new Vector3( 0.0f, fHeight + fWidth * 0.5f, 0.0f ) ;
			m_SceneManager.m_AutoTrackingCurrPos = m_SceneManager.m_AutoTrackingStartPos ;
			
			BGlobalConstTBL tbl = m_SceneManager.LEVEL_MANAGER.m_TBLManager.GetTable( TBL_NAME.eTN_GLOBAL_CONST_TBL ) as BGlobalConstTBL ;
			// Any release outside BAD to PERFECT, such as MAX, leaves fVal at 0, so the target is
			// the exact final position.
			float fVal = 0.0f ;
			switch( m_SceneManager.GetCurPitchRelease() )
			{
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD :
					fVal = tbl.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_BAD ) ;
					break ;
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL :
					fVal = tbl.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_NORMAL ) ;
					break ;
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD :
					fVal = tbl.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_GOOD ) ;
					break ;
				case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT :
					fVal = tbl.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfHit_Focus_PERFECT ) ;
					break ;
			}
			// Each axis gets an error between -fVal and fVal: with fVal 0.1, Range returns 0 to
			// 0.2 and subtracting 0.1 gives -0.1 to 0.1.
			float x = UnityEngine.Random.Range( 0.0f, fVal * 2.0f ) - fVal ;
			float y = UnityEngine.Random.Range( 0.0f, fVal * 2.0f ) - fVal ;
			Vector3 vErr = new Vector3( x, y, 0.0f ) ;

			m_SceneManager.m_AutoTrackingTargetPos = m_SceneManager.m_PitchFinalPos + vErr ;
			// Calls ThrowDelay by name on the scene manager one second later.
			m_SceneManager.m_HDLSceneManager.Invoke("ThrowDelay", 1.0f);
		}
		else
		{
			bool bAutoTracking ;
			if( Singlton<TutoManager>.I.GetActive() == true )
			{
				bAutoTracking = Singlton<TutoManager>.I.GetAutoTracking() ;
			}
			else
			{
				bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking ;
			}

			if( bAutoTracking == true )
			{
				m_SceneManager.m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed( fContact ) ;
				m_SceneManager.m_AutoTrackingStartPos = m_SceneManager.m_SceneUI.GetHitIndicatorPosition() ;

				AUTO_TRACKING_TYPE eType ;
				// The user's indicator is classed as inside the contact box, inside the extended
				// box, or outside both; GameRule then picks the tracking target from that class.
				bool bResult = GameRule.CheckContactBoxInside( fContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition() ) ;

				if( bResult == true )
				{
					eType = AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX ;
				}
				else
				{
					bResult = GameRule.CheckContactBoxExtInside( fContact, m_SceneManager.m_PitchFinalPos, m_SceneManager.m_SceneUI.GetHitIndicatorPosition() ) ;

					if( bResult == true )
					{
						eType = AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX ;
					}
					else
					{
						eType = AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX ;
					}
				}
			
				m_SceneManager.m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos( fContact, m_SceneManager.m_PitchFinalPos, eType ) ;
			}
		}
	}

	/// <summary>
	/// Starts the throw: plays the throw sound, arms the timer, clears the hit flag and plays a
	/// ready motion. The release sets which aids are shown: BAD shows picker and gauge, NORMAL the
	/// picker, GOOD the gauge, and PERFECT either the perfect gauge or, in matchday, hides both.
	/// </summary>
	private void OnEnterThrow()
	{
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_DEFENCETHROW );

		m_StateTimer.Active = true ;
		
		isHit = false ;

		if( m_eCurHitterMode == HDLS_HITTER_MODE.eHDLS_HM_BUNT )
		{
			m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_BUNT_READY, false ) ;
		}
		else
		{
			m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_READY, false ) ;
		}

		m_SceneManager.m_SceneUI.SetPerfect( false ) ;
		switch( m_SceneManager.GetCurPitchRelease() )
		{
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD :
			{
				m_SceneManager.m_SceneUI.SetActiveStrikePicker( true ) ;
				m_SceneManager.m_SceneUI.SetActiveStrikeGauge( true ) ;
			}
			break ;

			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL :
			{
				m_SceneManager.m_SceneUI.SetActiveStrikePicker( true ) ;
			}
			break ;
				
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD :
			{	
				m_SceneManager.m_SceneUI.SetActiveStrikeGauge( true ) ;
			}
			break ;

			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT :
			{
				// In matchday, the batter keeps the aids for PERFECT only in the EASY league;
				// pitcher and witness play hide them.
				if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY )
				{
					if( m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
					{
						if(LeagueManager.LeagueInfo.GetLeagueLevel() != LEAGUE_LEVEL.eLL_EASY)
						{
							m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
							m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;
						}
					}
					else
					{
						m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
						m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;
					}
				}
				else
				{
					m_SceneManager.m_SceneUI.SetActiveStrikeGaugePerfect( true ) ;
				}
			}
			break ;
		}

		// For a matchday batter the league level overrides the aids above: EASY shows both at the
		// final position, EXTREME and above hide all three, HARD hides the picker and may show an
		// offset gauge, and the other levels follow IsFixedStrikePicker.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY && m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			if(LeagueManager.LeagueInfo.GetLeagueLevel() == LEAGUE_LEVEL.eLL_EASY)
			{
				m_SceneManager.m_SceneUI.SetActiveStrikePicker( true ) ;
				m_SceneManager.m_SceneUI.SetActiveStrikeGauge( true ) ;
				m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos ) ;
				m_SceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchFinalPos ) ;
			}
			else if(LeagueManager.LeagueInfo.GetLeagueLevel() >= LEAGUE_LEVEL.eLL_EXTREME)
			{
				m_SceneManager.m_SceneUI.SetActiveStrikeGaugePerfect( false ) ;
				m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
				m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;
			}
			else if(LeagueManager.LeagueInfo.GetLeagueLevel() == LEAGUE_LEVEL.eLL_HARD)
			{
				m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
				if( m_SceneManager.GetCurPitchRelease() <= BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD )
				{
					m_SceneManager.m_SceneUI.SetActiveStrikeGauge( true ) ;
					// Offset start point: a 2D offset from the ball type and pitcher data is added
					// to the final position with m_PitchPos.z as its z. Example: final (0.1, 0.8,
					// -1), offset (0.3, -0.2) and m_PitchPos.z = 2 give (0.4, 0.6, 1).
					float fBallTypeSate = GameRule.GetBallTypeSate( m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID() ) ;
					Vector2 vPitchPos = GameRule.GetPitchStartPosValue( m_SceneManager.GetCurrBallTypeID(), fBallTypeSate ) ;
					Vector3 vStartPos = new Vector3( vPitchPos.x, vPitchPos.y, m_SceneManager.m_PitchPos.z ) ;
					Vector3 vPos = m_SceneManager.m_PitchFinalPos + vStartPos ;
					m_SceneManager.m_SceneUI.SetStrikeGaugePosition( vPos ) ;
					// The gauge begins at 0.1.
					m_SceneManager.m_SceneUI.UpdateStrikeGauge( 0.1f ) ;
				}
			}
			else if( IsFixedStrikePicker() == false )
			{
				float fBallTypeSate = GameRule.GetBallTypeSate( m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID() ) ;
				Vector2 vPitchPos = GameRule.GetPitchStartPosValue( m_SceneManager.GetCurrBallTypeID(), fBallTypeSate ) ;
				Vector3 vStartPos = new Vector3( vPitchPos.x, vPitchPos.y, m_SceneManager.m_PitchPos.z ) ;
				Vector3 vPos = m_SceneManager.m_PitchFinalPos + vStartPos ;
				m_SceneManager.m_SceneUI.SetStrikeGaugePosition( vPos ) ;
				m_SceneManager.m_SceneUI.UpdateStrikeGauge( 0.1f ) ;
			}
			else
			{
				m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos ) ;
				m_SceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchFinalPos ) ;
			}
		}
		else
		{
			// Outside matchday batting the picker always sits on the final position; the gauge
			// starts at the offset point when the picker is not fixed and on the final position
			// when it is.
			if( IsFixedStrikePicker() == false )
			{
				if( m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
				{
					float fBallTypeSate = GameRule.GetBallTypeSate( m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID() ) ;
					Vector2 vPitchPos = GameRule.GetPitchStartPosValue( m_SceneManager.GetCurrBallTypeID(), fBallTypeSate ) ;
					Vector3 vStartPos = new Vector3( vPitchPos.x, vPitchPos.y, m_SceneManager.m_PitchPos.z ) ;
					Vector3 vPos = m_SceneManager.m_PitchFinalPos + vStartPos ;
					m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos ) ;
					m_SceneManager.m_SceneUI.SetStrikeGaugePosition( vPos ) ;
				}
				else
				{
					float fBallTypeSate = GameRule.GetBallTypeSate( m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID() ) ;
					Vector2 vPitchPos = GameRule.GetPitchStartPosValue( m_SceneManager.GetCurrBallTypeID(), fBallTypeSate ) ;
					Vector3 vStartPos = new Vector3( vPitchPos.x, vPitchPos.y, m_SceneManager.m_PitchPos.z ) ;
					Vector3 vPos = m_SceneManager.m_PitchFinalPos + vStartPos ;
					m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos ) ;
					m_SceneManager.m_SceneUI.SetStrikeGaugePosition( vPos ) ; 
				}


			}
			else
			{
				m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos ) ;
				m_SceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchFinalPos ) ;
			}
		}

		// The scene's throw setup runs after every UI choice above.
		m_SceneManager.OnEnterThrow() ;
	}
	
	/// <summary>
	/// Turns elapsed time into a spline parameter by dividing by m_fSecPrtMeter, so the ball
	/// reaches parameter 1 just as OnFUpdateThrow switches to the end handler; fCurSec2 uses
	/// m_fSecPrtMeter2 and drives the gauge shrink.
	/// </summary>
	private void UpdateThrowBatter_Update()
	{
		float fCurSec = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter ;
		float fCurSec2 = ( m_StateTimer.Time ) / m_SceneManager.m_fSecPrtMeter2 ;

		Vector3 vPos = m_SceneManager.m_Spline.FindPosition( fCurSec ) ;
		
		if( GlobalData.GetPitcherThrowBall() != null )
		{
			GlobalData.GetPitcherThrowBall().transform.position = vPos ;

			bool bResult = false ;
			// A dead ball is called once the ball's z falls below the dead-ball point's z, and
			// only while nothing has been hit.
			if( m_SceneManager.CheckDeadBall() == true && isHit == false )
			{
				float fZPos = m_SceneManager.GetDeadBallPos().z ;

				if( fZPos > vPos.z )
				{
					bResult = true ;
				}
			}

			if( bResult == true )
			{
				// The request is only queued; returning skips the rest of this frame, and the next
				// Update applies ePS_DEAD_BALL.
				SetSceneState( ( int )PITCHER_SCENESTATE.ePS_DEAD_BALL ) ;
				return ;
			}

			if( isHit == false )
			{
				if( m_SceneManager.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
				{
					bool bAutoTracking ;
					if( Singlton<TutoManager>.I.GetActive() == true )
					{
						bAutoTracking = Singlton<TutoManager>.I.GetAutoTracking() ;
					}
					else
					{
						bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking ;
					}

					// The indicator steps toward the target by speed * deltaTime * 60, one speed
					// unit per 1/60 second: speed 0.01 at 30 fps moves it 0.02 a frame. Within
					// 0.01 it snaps onto the target.
					if( bAutoTracking == true )
					{
						Vector3 vCurPos = m_SceneManager.m_SceneUI.GetHitIndicatorPosition() ;
						float fDotDis = Vector3.Distance( m_SceneManager.m_AutoTrackingTargetPos, vCurPos ) ;

						if( fDotDis > 0.01f )
						{
							Vector3 vRes = m_SceneManager.m_AutoTrackingTargetPos - vCurPos ;
							vRes.Normalize() ;

							Vector3 vNewPos = vCurPos + vRes * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime * 60.0f ;

							m_SceneManager.m_SceneUI.SetHitIndicatorPosition( vNewPos ) ;
						}
						else
						{
							m_SceneManager.m_SceneUI.SetHitIndicatorPosition( m_SceneManager.m_AutoTrackingTargetPos ) ;
						}
					}
				}
			}

			bool bFixed = IsFixedStrikePicker() ;

			
			// In matchday HARD and EXTREME or above, the sliding gauge is used even for BAD and
			// NORMAL releases.
			if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY )
			{
				if( LeagueManager.LeagueInfo.GetLeagueLevel() == LEAGUE_LEVEL.eLL_HARD || LeagueManager.LeagueInfo.GetLeagueLevel() >= LEAGUE_LEVEL.eLL_EXTREME  )
				{
					bFixed = false ;
				}
			}

			if( bFixed == false )
			{
				// The gauge slides only between the spline midpoint and the ball's fOutTime. Its
				// progress is 1 - d(final, ball) / d(final, half): with d(final, half) = 2 and the
				// ball 0.5 from the final point, it has moved 0.75 of the way from the offset
				// point toward the final one.
				if( fCurSec > 0.5f )
				{
					BALLDATA ball = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData() ;
					if( fCurSec < ball.fOutTime )
					{
						Vector3 vReleasePos = vPos ;
						vReleasePos.z = -1.0f ;

						float fBallTypeSate = GameRule.GetBallTypeSate( m_SceneManager.m_PlayerPitcher.m_AIPlayerData, m_SceneManager.GetCurrBallTypeID() ) ;
						Vector2 vPitchPos = GameRule.GetPitchStartPosValue( m_SceneManager.GetCurrBallTypeID(), fBallTypeSate ) ;
						Vector3 vStartPos = new Vector3( vPitchPos.x, vPitchPos.y, m_SceneManager.m_PitchPos.z ) ;
						Vector3 vPos2 = m_SceneManager.m_PitchFinalPos + vStartPos ;
						Vector3 vDir = m_SceneManager.m_PitchFinalPos - vPos2 ;

						float fResult = Vector3.Distance( m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos ) ;
						float fResult2 = Vector3.Distance( m_SceneManager.m_PitchFinalPos, vReleasePos ) ;

						Vector3 vGaugeAddValue = vDir * ( 1.0f - ( fResult2 / fResult ) ) ;	

						m_SceneManager.m_SceneUI.SetStrikeGaugePosition( vPos2 + vGaugeAddValue ) ;
					}
				}
			}
			else
			{
				// In attack tutorial scenario 29, the game is paused when fCurSec2 reaches 0.9;
				// the tutorial stores the previous time scale before it is set to zero.
				if( Singlton<TutoManager>.I.GetActive() == true )
				{
					if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
					{
						if( Singlton<TutoManager>.I.GetSenarioIdx() == 29 )
						{
							if( fCurSec2 >= 0.9f )
							{
								Singlton<TutoManager>.I.SetTime( Time.timeScale ) ;
								Time.timeScale = 0.0f ;
								Singlton<TutoManager>.I.NextScenario() ;
							}
						}
					}
				}

				// Shrinks from 0.5 at the release to 0.1 at fCurSec2 = 1; halfway, 0.5 - 0.5 * 0.4
				// = 0.3.
				float fRate = 0.5f - ( fCurSec2 * 0.4f ) ;
				m_SceneManager.m_SceneUI.UpdateStrikeGauge( fRate ) ;
			}
		}

		// Runs even when no ball exists. Matchday EASY pins the gauge to the final position and
		// shrinks it, other matchday levels add nothing here, and outside matchday the shrink is
		// applied again.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY )
		{
			if(LeagueManager.LeagueInfo.GetLeagueLevel() == LEAGUE_LEVEL.eLL_EASY )
			{
				float fRate = 0.5f - ( fCurSec2 * 0.4f ) ;
				m_SceneManager.m_SceneUI.UpdateStrikeGauge( fRate ) ;
				m_SceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchFinalPos ) ;
			}
		}
		else
		{
			float fRate = 0.5f - ( fCurSec2 * 0.4f ) ;
			m_SceneManager.m_SceneUI.UpdateStrikeGauge( fRate ) ;
		}
	}

	/// <summary>
	/// Runs once, because the queued ePS_THROWEND is applied at the start of the next Update; the
	/// gauge is hidden, the picker is snapped onto the final position, the ball is removed and the
	/// catch sound plays.
	/// </summary>
	private void UpdateThrowBatter_End()
	{
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;
		if( IsFixedStrikePicker() == false )
		{
			m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos ) ;
		}
		
		GlobalData.DestroyPitcherThrowBall() ;

		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CATCHER_CATCH );

		SetSceneState( ( int )PITCHER_SCENESTATE.ePS_THROWEND ) ;
	}
	
	/// <summary>
	/// Pitcher and witness play: moves the ball, checks for a dead ball, moves the AI tracking
	/// point and the strike aids, and lets the AI batter swing or bunt once the ball is close
	/// enough.
	/// </summary>
	private void UpdateThrowPitcher_Update()
	{
		float fCurSec = m_StateTimer.Time / m_SceneManager.m_fSecPrtMeter ;

		Vector3 vPos = m_SceneManager.m_Spline.FindPosition( fCurSec ) ;

		
		if( GlobalData.GetPitcherThrowBall() != null )
		{
			GlobalData.GetPitcherThrowBall().transform.position = vPos ;

			// The ball's distance from the point one unit short of the configured throw distance;
			// with a throw distance of 19 and the ball at z = 0.5, fDist = |0.5 - 18| = 17.5.
			float fDist = Utility.FABS( vPos.z - ( GlobalData.GetLevelManager().m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f ) ) ;

			bool bResult = false ;
			if( m_SceneManager.CheckDeadBall() == true && isHit == false )
			{
				Vector3 vDeadBallPos = m_SceneManager.GetDeadBallPos() ;
				float fZPos = vDeadBallPos.z ;

				if( fZPos > vPos.z )
				{
					bResult = true ;
				}
			}

			if( bResult == true )
			{
				SetSceneState( ( int )PITCHER_SCENESTATE.ePS_DEAD_BALL ) ;
				return ;
			}

			// The AI tracking point moves toward its target in x and y only, with z zeroed, by the
			// same 60-per-second step as the user indicator, and with no snap at the end.
			Vector3 vCurPos = m_SceneManager.m_AutoTrackingCurrPos ;
			Vector3 vTargetPos = m_SceneManager.m_AutoTrackingTargetPos ;
			vCurPos.z = vTargetPos.z = 0.0f ;
			Vector3 vDir = vTargetPos - vCurPos ;
			vDir.Normalize() ;

			Vector3 vNewPos = vCurPos + vDir * m_SceneManager.m_fAutoTrackingSpeed * Time.deltaTime * 60.0f ;

			m_SceneManager.m_AutoTrackingCurrPos = vNewPos ;

			// When not fixed, the picker and gauge move together from m_PitchPos toward the final
			// position by the same progress ratio as in batter play; when fixed, the gauge shrinks
			// by fCurSec rather than fCurSec2.
			bool bFixed = IsFixedStrikePicker() ;
			if( bFixed == false )
			{
				if( fCurSec > 0.5f )
				{
					BALLDATA ball = m_SceneManager.LEVEL_MANAGER.m_BallDataManager.GetCurrentBallData() ;
					if( fCurSec < ball.fOutTime )
					{
						Vector3 vReleasePos = vPos ;
						vReleasePos.z = -1.0f ;

						Vector3 vDir2 = m_SceneManager.m_PitchFinalPos - m_SceneManager.m_PitchPos ;

						float fResult = Vector3.Distance( m_SceneManager.m_PitchFinalPos, m_SceneManager.m_PitchHalfPos ) ;
						float fResult2 = Vector3.Distance( m_SceneManager.m_PitchFinalPos, vReleasePos ) ;

						Vector3 vGaugeAddValue = vDir2 * ( 1.0f - ( fResult2 / fResult ) ) ;	

						// 스트라이크 픽커이동
						m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchPos + vGaugeAddValue ) ;
						m_SceneManager.m_SceneUI.SetStrikeGaugePosition( m_SceneManager.m_PitchPos + vGaugeAddValue ) ;
					}
				}
			}
			else
			{
				float fRate = 0.5f - ( fCurSec * 0.4f ) ;
				m_SceneManager.m_SceneUI.UpdateStrikeGauge( fRate ) ;
			}

			// A GOOD release sets the gauge to 0.1 on every frame, after the update above.
			if( m_SceneManager.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD )
			{
				m_SceneManager.m_SceneUI.UpdateStrikeGauge( 0.1f ) ;
			}

			if( Singlton<TutoManager>.I.GetActive() == true )
			{
				if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE )
				{
					// In defence tutorial scenarios 14 and 26, the swing threshold is brought down
					// to 18.0 when it is above 18.2.
					if( Singlton<TutoManager>.I.GetSenarioIdx() == 14 )
					{
						if( m_SceneManager.m_fAIHitTime > 18.2 )
						{
							m_SceneManager.m_fAIHitTime = 18.0f ;
						}
					}
					else if( Singlton<TutoManager>.I.GetSenarioIdx() == 26 )
					{
						if( m_SceneManager.m_fAIHitTime > 18.2 )
						{
							m_SceneManager.m_fAIHitTime = 18.0f ;
						}
					}
				}
			}
			// Once fDist exceeds m_fAIHitTime the AI acts on every later frame. Defence tutorial
			// scenarios 14, 26, 40, 44 and 47 never bunt; otherwise a planned bunt is tried in
			// place of a swing. The timer is deactivated only when OnHitAI returns true.
			if( fDist > m_SceneManager.m_fAIHitTime )
			{
				bool bAllStrike = false ;

				if( Singlton<TutoManager>.I.GetActive() == true )
				{
					if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE )
					{
						if( 
								Singlton<TutoManager>.I.GetSenarioIdx() == 14  
							||	Singlton<TutoManager>.I.GetSenarioIdx() == 26
							||	Singlton<TutoManager>.I.GetSenarioIdx() == 40
							||	Singlton<TutoManager>.I.GetSenarioIdx() == 44
							||	Singlton<TutoManager>.I.GetSenarioIdx() == 47
							)
						{
							bAllStrike = true ;
						}
					}
				}

				if( bAllStrike == true )
				{
					if( m_SceneManager.OnHitAI() == true )
					{
						m_StateTimer.Active = false ;
					}
				}
				else
				{
					if( m_SceneManager.m_bAIProcessBunt == true )
					{
						m_SceneManager.OnBuntByAI() ;
					}
					else if( m_SceneManager.OnHitAI() == true )
					{
						m_StateTimer.Active = false ;
					}
				}
			}
			
		}
	}

	/// <summary>
	/// Same close as batter play, but the state timer is also deactivated here.
	/// </summary>
	private void UpdateThrowPitcher_End()
	{
		m_SceneManager.m_SceneUI.SetActiveStrikeGauge( false ) ;
		if( IsFixedStrikePicker() == false )
		{
			m_SceneManager.m_SceneUI.SetStrikePickerPosition( m_SceneManager.m_PitchFinalPos ) ;
		}

		m_StateTimer.Active = false ;

		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_CATCHER_CATCH );
		SetSceneState( ( int )PITCHER_SCENESTATE.ePS_THROWEND ) ;
	}

	/// <summary>
	/// Both play types add frame time, run the per-frame update until Time reaches m_fSecPrtMeter,
	/// then run the end handler once.
	/// </summary>
	private void OnFUpdateThrow()
	{
		switch( m_SceneManager.m_HDLSceneManager.m_PlayType )
		{
			case PLAY_SCENE_TYPE.ePST_BATTER :
			{
				m_StateTimer.Time += Time.deltaTime ;
				if( Singlton<TutoManager>.I.GetActive() == true )
				{
					if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
					{
						// Also in 33, until the swing tapped in 32 meets the pitch it was shown.
						if( Singlton<TutoManager>.I.GetSenarioIdx() == 29 || Singlton<TutoManager>.I.GetSenarioIdx() == 33 )
						{
							// Holds the ball just short of the plate: with m_fSecPrtMeter 0.6 and
							// Time 0.62, fSubTime is 0.02 and Time becomes 0.5, so the throw keeps
							// replaying its last 0.1 seconds.
							if( m_StateTimer.Time >= m_SceneManager.m_fSecPrtMeter )
							{
								float fSubTime = m_StateTimer.Time - m_SceneManager.m_fSecPrtMeter ;
								m_StateTimer.Time = ( m_StateTimer.Time - 0.1f - fSubTime ) ;
							}
						}
					}
				}

				if( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter )
				{
					UpdateThrowBatter_Update() ;
				}
				else
				{
					UpdateThrowBatter_End() ;
				}
			}
			break ;

			case PLAY_SCENE_TYPE.ePST_PITCHER :
			case PLAY_SCENE_TYPE.ePST_WITNESS :
			{
				m_StateTimer.Time += Time.deltaTime ;
				if( m_StateTimer.Time < m_SceneManager.m_fSecPrtMeter )
				{
					UpdateThrowPitcher_Update() ;
				}
				else
				{
					UpdateThrowPitcher_End() ;
				}
			}
			break ;
		}
	}

	/// <summary>
	/// Runs the scene's own throw exit first, then clears the release state and stops the timer.
	/// </summary>
	public void OnExitThrow() 
	{
		m_SceneManager.OnExitThrow() ;
		m_SceneManager.DeactivePitcherReleaseState() ;
		m_StateTimer.Active = false ;
	}

	/// <summary>
	/// Chooses the batter's reaction to an unhit pitch. In the zone with two strikes, the check-out
	/// motion plays; with three balls outside the zone, the four-ball motion and camera; otherwise
	/// a cancel motion by pitch side, followed by the batter camera 0.8 seconds later.
	/// </summary>
	private void OnEnterThrowEnd()
	{
		m_StateTimer.Active = true ;
		
		// 배터 스윙모션
		BALL_POS eType = GameRule.GetHutSwingType( m_SceneManager.m_PitchFinalPos.x, m_SceneManager.m_PlayerBatter.IsLeftHitter() ) ;

		GlobalData.DestroyPitcherThrowBall() ;

		if( isHit == false )
		{
			MotionEvent pEvent = m_SceneManager.m_PlayerBatter.GetMotionEvent() ;
			// A batter whose last motion is a hit keeps it, and no take motion is played.
			if( pEvent.GetLastMotionType() != PLAYER_MOTION_TYPE.ePMT_B_HIT )
			{
				// 스트라이크 존이면
				if( m_SceneManager.IsBallInStrikeZone() == true )
				{
					if( m_SceneManager.m_HDLSceneManager.GetStrikeCount() == 2 )
					{
						m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CHECK_OUT, false ) ;
					}
					else
					{
						if( eType == BALL_POS.eBP_CENTER )
						{
							m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false ) ;
							m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2;									
						}
						else
						{
							m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false ) ;
							m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL;
						}
						m_SceneManager.m_HDLSceneManager.Invoke( "OnActiveBatterCamera", 0.8f ) ;
					}
				}
				else
				{
					// 볼카운트 체크
					if( m_SceneManager.m_HDLSceneManager.GetBallCount() == 3 )
					{
						m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL, false ) ;
						m_SceneManager.m_SceneUI.SetActiveStrikePicker( false ) ;
						m_SceneManager.ActiveFourBallCamera() ;
					}
					else
					{
						if( eType == BALL_POS.eBP_CENTER )
						{
							m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false ) ;
							m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2;
						}
						else
						{
							m_SceneManager.PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_CANCEL, false ) ;
							m_SceneManager.CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_CANCEL;
						}
						m_SceneManager.m_HDLSceneManager.Invoke( "OnActiveBatterCamera", 0.8f ) ;
					}
				}
			}
		}

		m_SceneManager.OnEnterThrowEnd() ;
	}

	/// <summary>
	/// Waits 1.0 second by default, then calls StartCalcPitching once. Unless the inning is
	/// changing on a strikeout, the batter's motion sets the wait (swing out 3.1, swing out 2 1.5,
	/// check out 5.0) and catcher catches 12 to 17 then override it; SWING_OUT with CATCH15 waits
	/// 1.6.
	/// </summary>
	private void OnFUpdateThrowEnd()
	{
		if( m_StateTimer.Active == true )
		{
			m_StateTimer.Time += Time.deltaTime ;

			float fWaitTime = 1.0f ;			
			if( m_SceneManager.m_bStrikeOutInningChange == false )
			{
				PLAYER_MOTION_TYPE eType = m_SceneManager.m_PlayerBatter.GetMotionEvent().GetLastMotionType() ;
				switch( eType )
				{
					case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT :
					{
						fWaitTime = 3.1f ;
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2 :
					{
						fWaitTime = 1.5f ;
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_B_CHECK_OUT :
					{
						fWaitTime = 5.0f ;
					}
					break ;
				}
				eType = m_SceneManager.m_PlayerCatcher.GetMotionEvent().GetLastMotionType() ;
				switch( eType )
				{
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE :
					{
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE :
					{
						fWaitTime = 1.1f ;
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE :
					{
						fWaitTime = 1.2f ;
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE :
					{
						fWaitTime = 1.3f ;
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE :
					{
						fWaitTime = 1.6f ;
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE :
					{
						fWaitTime = 1.6f ;
					}
					break ;
					case PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE :
					{
						fWaitTime = 1.8f ;
					}
					break ;
				}
			}

			if( m_StateTimer.Time > fWaitTime )
			{
				m_StateTimer.Active = false ;
			
				m_SceneManager.StartCalcPitching();
			}
		}
	}

	private void OnExitThrowEnd()
	{
		m_StateTimer.Active = false ;
	}

	/// <summary>
	/// While the camera follows the ball, the timer stays off until the ball lands.
	/// </summary>
	private void OnEnterFoulBall()
	{
		if( m_SceneManager.m_CameraManager.IsTraceBall() == true )
		{
			m_StateTimer.Active = false ;
		}
		else
		{
			m_StateTimer.Active = true ;
		}
	}

	/// <summary>
	/// On the first frame the ball has landed with the timer off, this plays the foul call, starts
	/// the timer, shows the foul result once, stops the defensive AI and removes all balls if the
	/// ball landed on the stands, cement or stadium mesh.
	/// </summary>
	private void OnFUpdateFoulBall()
	{
		BallPhysics3 pBall = GlobalData.GetBallPhysic() ;
		if( pBall != null )
		{
			if( m_StateTimer.Active == false && pBall.IsImpacted() == true )
			{
				m_SceneManager.m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_FOUL_CALL, false, null ) ;
				m_StateTimer.Active = true ;

				if( m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.IsFlagFoul() == false )
				{
					m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.SetFlagFoul() ;
					m_SceneManager.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL, false ) ;
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_FOUL ) ;
				}
				// ai 플레이 중지
				m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.InitStopAI(null)  ;

				// 지면인지 관중석인지 확인 후 공을 삭제해준다
				MESH_ATTRIBUTE eAttr = pBall.GetBallBounceItem( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT ).GetImapctMeshAttribute() ;
				if( eAttr == MESH_ATTRIBUTE.eMATTR_HD_STAND || eAttr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT || eAttr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM )
				{
					GlobalData.DestroyAllBall() ;
				}
			}
		}

		if( m_StateTimer.Active == true )
		{
			m_StateTimer.Time += Time.deltaTime ;
			// Shows the foul result after 1 second if landing has not already shown it; the foul
			// flag keeps it to once.
			if( m_StateTimer.Time > 1.0f && m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.IsFlagFoul() == false )
			{
				m_SceneManager.m_HDLSceneManager.m_HDLSceneFlagData.SetFlagFoul() ;
				m_SceneManager.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_FOUL, false ) ;
				CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_FOUL ) ;
			}

			// Hands back to the scene 2.5 seconds after the timer starts.
			if( m_StateTimer.Time > 2.5f )
			{
				m_StateTimer.Active = false ;
			
				m_SceneManager.OnCallBackFoulBall() ;
			}
		}
	}

	private void OnEnterScore()
	{
		m_SceneManager.OnEnterScore() ;

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;
	}

	/// <summary>
	/// Click (not in witness play) or 3 seconds; Time is not zeroed, so the callback repeats each
	/// frame until the state changes.
	/// </summary>
	private void OnFUpdateScore()
	{
		if( m_SceneManager.m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			if( Input.GetMouseButtonUp( 0 ) == true )
			{
				m_SceneManager.OnCallBackScore() ;
				return ;
			}
		}

		m_StateTimer.Time += Time.deltaTime ;
		if( m_StateTimer.Time > 3.0f )
		{
			m_SceneManager.OnCallBackScore() ;
		}
	}

	private void OnExitScore()
	{
		m_StateTimer.Active = false ;

		m_SceneManager.OnExitScore() ;
	}

	private void OnEnterBallDead()
	{
		m_StateTimer.Active = true ;
	}

	/// <summary>
	/// Calls back once after 1 second, then stops the timer.
	/// </summary>
	private void OnFUpdateBallDead()
	{
		if( m_StateTimer.Active == true )
		{
			m_StateTimer.Time += Time.deltaTime ;
			if( m_StateTimer.Time > 1.0f )
			{
				m_StateTimer.Active = false ;
			
				m_SceneManager.OnCallBackBallDead() ;
			}
		}
	}

	/// <summary>
	/// Arms all three wait timers; the control-wait UI is not shown while the home-run camera is
	/// active.
	/// </summary>
	private void OnEnterUserControlWait()
	{
		m_StateTimer.Active = true ;
		m_SkipTimer.Active = true ;
		m_StateTimer2.Active = true ;

        if (m_SceneManager.m_CameraManager.IsHomeRunCamera() == false)
        {
            m_SceneManager.m_HDLSceneManager.m_MainUI.ShowUI_ControlWait();
        }
	}

	private void OnFUpdateUserControlWait()
	{
		if( m_StateTimer.Active == true )
		{
			// The skip path exists only while a hit ball is in play. Without one, only the full
			// wait time applies; a tutorial's timed pauses below go on counting once the ball is
			// fielded.
			if( m_SkipTimer.Active == true )
			{
				if( GlobalData.GetSMHitBall() == null && Singlton<TutoManager>.I.GetActive() == false )
				{
					m_SkipTimer.Active = false ;
				}
				else
				{
					m_SkipTimer.Time += Time.deltaTime ;

					if( Singlton<TutoManager>.I.GetActive() == true )
					{						
						if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
						{
							if( Singlton<TutoManager>.I.GetSenarioIdx() == 33 )
							{
								if( m_SkipTimer.Time > 5.6f )
								{
									Singlton<TutoManager>.I.SetTime( Time.timeScale ) ;
									Time.timeScale = 0.0f ;
									Singlton<TutoManager>.I.NextScenario() ;
								}
							}
						} 
						else
						{
							if( Singlton<TutoManager>.I.GetSenarioIdx() == 26 )
							{
								if( m_SkipTimer.Time > 1.5f )
								{
									Singlton<TutoManager>.I.SetTime( Time.timeScale ) ;
									Time.timeScale = 0.0f ;
									Singlton<TutoManager>.I.NextScenario() ;
								}
							}
						}
					}
				}
			}

			// While runners are still moving with fewer than three outs, the wait is held at zero;
			// in a tutorial the skip timer keeps counting so the timed pauses still fire.
			if( m_SceneManager.m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().IsRunningPlayer() == true && m_SceneManager.m_HDLSceneManager.GetOutCount() < 3 )
			{
				m_StateTimer.Time = 0.0f ;
				if( Singlton<TutoManager>.I.GetActive() == false )
				{
					m_SkipTimer.Time = 0.0f ;
				}
				return ;
			}
			else if( m_SceneManager.m_HDLSceneManager.IsUserControlTimeReset() == true )
			{
				m_StateTimer2.Time += Time.deltaTime ;
				if( m_StateTimer2.Time <= 12.0f
					)
				{
					m_StateTimer.Time = 0.0f ;
					if( Singlton<TutoManager>.I.GetActive() == false )
					{
						m_SkipTimer.Time = 0.0f ;
					}

					return ;
				}
			}

			// Early exit after 10 seconds of skip time.
			if( m_StateTimer.Active == true && m_SkipTimer.Active == true && m_SkipTimer.Time > 10.0f )
			{
				m_StateTimer.Active = false ;
				m_SkipTimer.Active = false ;
				m_StateTimer2.Active = false ;

				// New home-in runners with fewer than three outs start the score sequence,
				// otherwise the wait ends. Example: 2 runners home, 0 recorded, 1 out starts
				// scoring and records 2; a later exit with still 2 home calls
				// OnCallBackUserControlWait.
				if( m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() != 0 && m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() != m_TempScoredRunnderCount && m_SceneManager.m_HDLSceneManager.GetOutCount() != 3 )
				{
					m_TempScoredRunnderCount = m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() ;
					m_SceneManager.StartScore() ;
				}
				else
				{
					m_SceneManager.OnCallBackUserControlWait() ;
				}
			}

			m_StateTimer.Time += Time.deltaTime ;

			// Normal exit once the wait exceeds g_UserControlWaitTime, with the same scoring rule
			// as the early exit.
			if( m_StateTimer.Time > GlobalData.g_UserControlWaitTime )
			{

				m_StateTimer.Active = false ;
				m_SkipTimer.Active = false ;
				m_StateTimer2.Active = false ;
			
				if( m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() != 0 && m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() != m_TempScoredRunnderCount && m_SceneManager.m_HDLSceneManager.GetOutCount() != 3 )
				{
					m_TempScoredRunnderCount = m_SceneManager.m_HDLSceneManager.GetHomeInRunnerCount() ;
					m_SceneManager.StartScore() ;
				}
				else
				{
					m_SceneManager.OnCallBackUserControlWait() ;
				}
			}
		}
	}
	/// <summary>
	/// Clears the bad-release flag, so the next prepare shows no pitching guide unless a new bad
	/// release is flagged.
	/// </summary>
	private void OnEnterVisual()
	{
		isBadRelease = false ;

		m_StateTimer.Active = true ;
		m_SceneManager.OnEnterVisual() ;
	}

	/// <summary>
	/// Click (not in witness play) or 5 seconds; either path stops the timer so the callback runs
	/// once.
	/// </summary>
	private void OnFUpdateVisual()
	{
		if( m_StateTimer.Active == true )
		{
			if( m_SceneManager.m_HDLSceneManager.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS )
			{
				if( Input.GetMouseButtonUp( 0 ) == true )
				{
					m_StateTimer.Active = false ;
					m_SceneManager.OnCallBackVisual() ;
					return ;
				}
			}

			m_StateTimer.Time += Time.deltaTime ;
			if( m_StateTimer.Time > 5.0f )
			{
				m_StateTimer.Active = false ;
				m_SceneManager.OnCallBackVisual() ;
			}
		}
	}

	private void OnEnterCalcPitching()
	{
		// Zeroed on entry; OnFUpdateCalcPitching measures its 10-second wait from here.
		m_StateTimer.Time = 0.0f ;
		m_SceneManager.OnEnterCalcPitching() ;
	}

	private void OnEnterCalcOut()
	{
		m_SceneManager.OnEnterCalcOut() ;
	}

	private void OnEnterTurnEnd()
	{
		m_StateTimer.Active = true ;
		m_SceneManager.OnEnterTurnEnd() ;
	}

	private void OnExitTurnEnd()
	{
		m_SceneManager.OnLeaveTurnEnd() ;
	}

	/// <summary>
	/// Calls back once after g_TurnEndTime seconds.
	/// </summary>
	private void OnFUpdateTurnEnd()
	{
		if( m_StateTimer.Active == true )
		{
			m_StateTimer.Time += Time.deltaTime ;

			if( m_StateTimer.Time > GlobalData.g_TurnEndTime )
			{
				m_StateTimer.Active = false ;

				m_SceneManager.OnCallBackTurnEnd() ;
			}
		}
	}

	private void OnEnterGameResult()
	{
		m_SceneManager.OnEnterGameResult() ;
	}

	/// <summary>
	/// Runs every frame but advances the tutorial only at index 41 in the attack tutorial or 47 in
	/// the other one; after advancing, the index no longer matches.
	/// </summary>
	private void OnFUpdateGameResult()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
		{
			if( Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
			{
				if( Singlton<TutoManager>.I.GetSenarioIdx() >= 41 )
				{
					if( Singlton<TutoManager>.I.GetSenarioIdx() == 41 )
					{
						Singlton<TutoManager>.I.NextScenario() ;
					}
				}
			}
			else
			{
				if( Singlton<TutoManager>.I.GetSenarioIdx() >= 47 )
				{
					if( Singlton<TutoManager>.I.GetSenarioIdx() == 47 )
					{
						Singlton<TutoManager>.I.NextScenario() ;
					}
				}
			}
		}
	}

	/// <summary>
	/// Handles ePS_TURN_END_WAIT.
	/// </summary>
	private void OnEnterBuntOut()
	{
		m_StateTimer.Active = true ;
	}

	/// <summary>
	/// The out result is set on every frame from 0.8 seconds on; at 1.5 seconds the timer stops and
	/// the scene is called back once.
	/// </summary>
	private void OnFUpdateBuntOut()
	{
		if( m_StateTimer.Active == true )
		{
			m_StateTimer.Time += Time.deltaTime ;
			if( m_StateTimer.Time > 0.8f )
			{
				m_SceneManager.m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_OUT, false ) ;
			}
			if( m_StateTimer.Time > 1.5f )
			{
				m_StateTimer.Active = false ;
				m_SceneManager.OnCallBackBuntOut() ;
			}
		}
	}

	private void OnEnterGround()
	{
		m_SceneManager.OnEnterGround() ;

		m_StateTimer.Active = true ;
		m_LastCount = -1 ;
	}

	private void OnExitGround()
	{
		m_StateTimer.Active = false ;
		m_SceneManager.OnExitLineUp() ;
	}

	/// <summary>
	/// Click or 5 seconds, with Time not zeroed, as in the defence-position state.
	/// </summary>
	private void OnFUpdateGround()
	{
		if( Input.GetMouseButtonUp( 0 ) == true )
		{
			m_SceneManager.OnCallBackGround() ;
			return ;
		}

		m_StateTimer.Time += Time.deltaTime ;
		if( m_StateTimer.Time > 5.0f )
		{
			m_SceneManager.OnCallBackGround() ;
		}
	}

	private void OnEnterDeadBall()
	{		
		// 투구볼 제거
		GlobalData.DestroyPitcherThrowBall() ;

		// 데드볼 사운드 3개 동시 플레이
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_HITBYPITCH );
		// The two hit-by-pitch sounds and the pain sound play together.
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_HITBYPITCH2 );
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_PAIN );

		m_SceneManager.OnEnterDeadBall() ;

		m_StateTimer.Active = true ;
	}

	/// <summary>
	/// Calls back on every frame after 5 seconds until the state changes.
	/// </summary>
	private void OnFUpdateDeadBall()
	{
		m_StateTimer.Time += Time.deltaTime ;
		if( m_StateTimer.Time > 5.0f )
		{
			m_SceneManager.OnCallBackDeadBall() ;
		}
	}

	private void OnExitDeadBall()
	{

	}

	/// <summary>
	/// There is no per-frame work in this state, so it lasts until another state is requested.
	/// </summary>
	private void OnEnterHomeRunScene()
	{
		m_SceneManager.OnEnterHomeRunScene() ;
	}

	private void OnExitHomeRunScene()
	{
		m_SceneManager.OnExitHomeRunScene() ;
	}

	private void OnFUpdateHomeRunScene()
	{

	}

	/// <summary>
	/// While this state is current, SetSceneState accepts only ePS_VISUAL.
	/// </summary>
	private void OnEnterInningChangeDelay()
	{
		m_StateTimer.Active = true ;
		m_SceneManager.OnInningChangeDelay() ;
	}

	private void OnFUpdatetInningChangeDelay()
	{
		m_StateTimer.Time += Time.deltaTime ;

		// Queues the visual state after 1.5 seconds, or on the first frame when the inning is not
		// changing on a strikeout.
		if( m_StateTimer.Time > 1.5f || m_SceneManager.m_bStrikeOutInningChange == false )
		{
			m_StateTimer.Time = 0.0f ;
			SetSceneState( ( int )PITCHER_SCENESTATE.ePS_VISUAL ) ;
		}
	}

    private void OnFUpdateCalcPitching()
    {
        // Paused while the ball count is 4.
        if (m_SceneManager.m_HDLSceneManager.GetBallCount() == 4)
        {
            return;
        }

        m_StateTimer.Time += Time.deltaTime;

        PLAYER_MOTION_TYPE type = m_SceneManager.m_PlayerPitcher.GetMotionEvent().GetLastMotionType();

        // Starts the next scene once the pitcher is in a return motion and 10 seconds have passed
        // since entry; Time counts from entry whatever the motion. Zeroing repeats the call every
        // 10 seconds if the state stays.
        if (type == PLAYER_MOTION_TYPE.ePMT_P_RETURN || type == PLAYER_MOTION_TYPE.ePMT_P_RETURN_2 || type == PLAYER_MOTION_TYPE.ePMT_P_RETURN_3)
        {
            if (m_StateTimer.Time > 10.0f)
            {
                m_StateTimer.Time = 0.0f;
                m_SceneManager.m_HDLSceneManager.StartScene();
            }
        }
    }

    void showPitchingGiude()
    {
        m_SceneManager.m_HDLSceneManager.ShowPitchingGuide();
    }
}
