/*
 * Handles one pitch from release to return throw, for both the AI and the human player. When the
 * pitcher's throw motion finishes, OnMotionComplete takes the throwing hand's position and calls
 * OnThrowByMotion. That call spawns the ball, builds its path, enters the throw state and decides
 * through CalcAISwing whether the AI batter swings. OnMotionComplete also chains animations:
 * catcher catch, throw and return motions follow one another, and swing, walk, dead-ball and
 * home-run endings move the scene on. Update runs each frame for the UI, scene state, fly
 * distance, bunt timing and camera, and shares flags such as m_bIsBuntStart and m_bStrikeOut with
 * these handlers.
 */
using UnityEngine;

public partial class HDLHitScene : ClassObject
{
	/// <summary>
	/// Clears m_bAISwing, then sets it from one random roll. The chance comes from the global
	/// constant table and is chosen by release quality, strike count and the swing case. A bad
	/// release swings without any roll. Any release, strike count or case not listed leaves the
	/// result false. For example, a normal release with 2 strikes and eAHC_CASE3 rolls against
	/// cfSwing_NORMAL_2STK_CASE3. The same Utility.CheckRandomPer100 is used with 50f for the
	/// coin-flip camera choices below.
	/// </summary>
	void	CalcAISwing( AI_HIT_CALC aiHitCalcValue )
	{
		//	초기화
        m_bAISwing = false;

		// The result depends on m_PitcherRelease, so it must already hold this pitch's release
		// grade before the call.
		switch( m_PitcherRelease )
		{
		// A bad release is always swung at; no table value is read.
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:
			m_bAISwing = true;
			break;
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
			{
				// Strike counts 0 and 1 share one set of constants and 2 strikes uses another; any
				// other count skips both switches, so no swing.
				int iStrike = m_HDLSceneManager.GetStrikeCount();
				if( iStrike == 0 || iStrike == 1 )
				{
					switch( aiHitCalcValue )
					{
					case AI_HIT_CALC.eAHC_CASE1:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE1) );
						break;
					case AI_HIT_CALC.eAHC_CASE2:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE2) );
						break;
					case AI_HIT_CALC.eAHC_CASE3:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE3) );
						break;
					case AI_HIT_CALC.eAHC_CASE4:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_01STK_CASE4) );
						break;
					}
				}
				else if( iStrike == 2 )
				{
					switch( aiHitCalcValue )
					{
					case AI_HIT_CALC.eAHC_CASE1:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE1) );
						break;
					case AI_HIT_CALC.eAHC_CASE2:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE2) );
						break;
					case AI_HIT_CALC.eAHC_CASE3:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE3) );
						break;
					case AI_HIT_CALC.eAHC_CASE4:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_NORMAL_2STK_CASE4) );
						break;
					}
				}
			}
			break;
		// Same layout as the normal branch, but it reads the GOOD constants.
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
			{
				int iStrike = m_HDLSceneManager.GetStrikeCount();
				if( iStrike == 0 || iStrike == 1 )
				{
					switch( aiHitCalcValue )
					{
					case AI_HIT_CALC.eAHC_CASE1:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE1) );
						break;
					case AI_HIT_CALC.eAHC_CASE2:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE2) );
						break;
					case AI_HIT_CALC.eAHC_CASE3:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE3) );
						break;
					case AI_HIT_CALC.eAHC_CASE4:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_01STK_CASE4) );
						break;
					}
				}
				else if( iStrike == 2 )
				{
					switch( aiHitCalcValue )
					{
					case AI_HIT_CALC.eAHC_CASE1:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE1) );
						break;
					case AI_HIT_CALC.eAHC_CASE2:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE2) );
						break;
					case AI_HIT_CALC.eAHC_CASE3:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE3) );
						break;
					case AI_HIT_CALC.eAHC_CASE4:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_GOOD_2STK_CASE4) );
						break;
					}
				}
			}
			break;
		// Same layout again, reading the PERFECT constants.
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			{
				int iStrike = m_HDLSceneManager.GetStrikeCount();
				if( iStrike == 0 || iStrike == 1 )
				{
					switch( aiHitCalcValue )
					{
					case AI_HIT_CALC.eAHC_CASE1:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE1) );
						break;
					case AI_HIT_CALC.eAHC_CASE2:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE2) );
						break;
					case AI_HIT_CALC.eAHC_CASE3:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE3) );
						break;
					case AI_HIT_CALC.eAHC_CASE4:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_01STK_CASE4) );
						break;
					}
				}
				else if( iStrike == 2 )
				{
					switch( aiHitCalcValue )
					{
					case AI_HIT_CALC.eAHC_CASE1:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE1) );
						break;
					case AI_HIT_CALC.eAHC_CASE2:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE2) );
						break;
					case AI_HIT_CALC.eAHC_CASE3:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE3) );
						break;
					case AI_HIT_CALC.eAHC_CASE4:
						m_bAISwing = Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.cfSwing_PERFECT_2STK_CASE4) );
						break;
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Starts the flight of a new pitch from pos, which OnMotionComplete passes as the pitcher's
	/// hand position. Steps run in order: reset the strike-out flags, replace any ball with a fresh
	/// one, show the perfect-release effect, build the path and release-point UI, and enter
	/// ePS_THROW. It then computes the AI hit timing and swing decision, checks for a dead ball and
	/// adds one to the pitch count. m_bPitcherReturnCam is cleared here, so the throw-end handler
	/// stays idle until something sets it again.
	/// </summary>
	public void OnThrowByMotion( Vector3 pos )
	{
		//	구질 테이블을 실행시킨다
		//	변화구의 경우에는 1초정도의 딜레이가 걸려야한다.
		//	타이밍에 맞춰서 쳐야 하기 때문에 미리 구질테이블을 실행하고 시작 처리를 공으로 하여
		//	합성을 해준다
		m_bPitcherReturnCam = false;
        // 방송화면 리셋
        m_bStrikeOut = false;
        m_bStrikeOutInningChange = false;

        // m_bAISwing and m_fAIHitTime are recalculated further down, so this line logs the values
        // left from the previous pitch.
        Debug.Log( "OnThrowByMotion " + m_PitchFinalPos + ", bSwing = " + m_bAISwing + ", HitTiming = " + m_fAIHitTime );

        // Every ball is removed before one is made, so GetPitcherThrowBall refers only to this
        // pitch's ball, which Update reads for bunt timing.
        GlobalData.DestroyAllBall();
		Transform go = GlobalData.MakeTHPrefab();
        go.position = pos;
		GlobalData.SetPitcherThrowBall( go.gameObject );

		// Only a perfect release shows the effect. The four left-handed (LP) pitcher hand types
		// use m_Powder2, and every other hand uses m_Powder. Each is switched off by name through
		// Invoke one second later.
		if( GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT )
		{
			//	퍼펙트 릴리즈시 불꽃 연출 파티클
			if( m_HDLSceneManager )
			{
                BPLAYER_PITCHER_HAND pitcherHand = m_PlayerPitcher.GetCardBaseInfo().GetPitcherHand();
                if( pitcherHand != BPLAYER_PITCHER_HAND.eBPPH_LP_OVER &&
                    pitcherHand != BPLAYER_PITCHER_HAND.eBPPH_LP_SIDE &&
                    pitcherHand != BPLAYER_PITCHER_HAND.eBPPH_LP_UNDER &&
                    pitcherHand != BPLAYER_PITCHER_HAND.eBPPH_LP_THREEQUARTER )
                {
                    m_HDLSceneManager.m_Powder.SetActive(true);
                    m_HDLSceneManager.m_Powder.transform.position = pos;
                    m_HDLSceneManager.Invoke( "DeactivePowder", 1.0f );
                }
				else
				{
                    m_HDLSceneManager.m_Powder2.SetActive(true);
                    m_HDLSceneManager.m_Powder2.transform.position = pos;
                    m_HDLSceneManager.Invoke( "DeactivePowder2", 1.0f );
                }
			}
		}

		//	의사 할당
		BuildNewSpline( pos );

		//	컨트롤 포인트 세팅
        m_SceneUI.SetActivePicterReleasePoint(true);
		// The release-point marker is placed at m_PitchPos, not at the hand position pos.
		m_SceneUI.SetPicterReleasePointPosition(m_PitchPos);

		// The throw state is set before the AI calculations, and other handlers key off this
		// state.
		m_SceneState.SetSceneState( (int)PITCHER_SCENESTATE.ePS_THROW );

		// Hit timing is computed first; CalcAISwingCase then chooses the case that CalcAISwing
		// turns into the swing decision.
		CalcAIHitTimming();
		CalcAISwing( CalcAISwingCase() );

		CheckDeadBallStatus2();

		// Counted last, after the dead-ball check, so every thrown pitch adds one.
		m_HDLSceneManager.AddPitcherPitchingCount();
	}

	/// <summary>
	/// Creates the ball used in the catcher's throw-back, but only in the throw-end, pitching-calc
	/// or out-calc states; otherwise it does nothing. The clip depends on the catcher's current
	/// catch motion. CATCH10, 11, 12 and 16 use clip 2, CATCH15 uses clip 3, CATCH17 uses clip 4,
	/// and all others use clip 1. These groups match the throw and return choices in
	/// OnMotionComplete.
	/// </summary>
	public void PlayHDAnmation()
	{
		if( m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROWEND
            || m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING
            || m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_OUT )
		{
			// Loaded from Resources at "Game/HDBall" each time, and m_HDBall is replaced by the
			// new instance.
			m_HDBall = Object.Instantiate( Resources.Load( "Game/HDBall" ), Vector3.zero, Quaternion.identity) as GameObject;
			m_HDBall.name = "BALL_HD";
			m_HDBall.transform.position = Vector3.zero;
			if( m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE || m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE ||
                m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE  || m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE )
			{
				m_HDBall.animation.Play("ball throw animation_2");
			}
            else if( m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE )
            {
                m_HDBall.animation.Play("ball throw animation_3");
            }
            else if( m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE   )
            {
                m_HDBall.animation.Play("ball throw animation_4");
            }
			else
			{
				m_HDBall.animation.Play("ball throw animation_1");
			}
		}
	}

	/// <summary>
	/// Passes the delay on to the scene manager's method of the same name; nothing runs in this
	/// class directly.
	/// </summary>
	public void PlayHDAnmation( float fInvokeTime )
	{
		m_HDLSceneManager.PlayHDAnmation( fInvokeTime );
	}

	/// <summary>
	/// Runs when a player's motion finishes and picks the next step from which motion it was.
	/// Several branches also check the scene state or whether go is the batter, so the same motion
	/// can end with no effect in other states.
	/// </summary>
	public void OnMotionComplete (GameObject go, PLAYER_MOTION_TYPE motion)
	{
		// A finished bunt hit is handled only when the human is batting; in other play types it is
		// ignored.
		if(motion == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT)
		{
			if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
			{
				OnBuntByMotion();
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_B_HIT )
		{
			// A finished swing goes to hit handling whatever the play type.
			OnHitByMotion ();
		}
        else if ((motion == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING) ||
                (motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1) ||
                (motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2) ||
                (motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3) ||
                ( motion == PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCEL ) ||
                ( motion == PLAYER_MOTION_TYPE.ePMT_B_CANCEL_1 ) ||
                ( motion == PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2 ) )
		{
			// After a missed swing or a cancel, the scene restarts only while the pitch result is
			// being calculated and only if the batter's own object finished. The batter returns to
			// the wait motion either way.
			if( m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING && m_PlayerBatter.GetGameObject() == go )
			{
				m_HDLSceneManager.StartScene();
			}

			PlayHitterMotion ( PLAYER_MOTION_TYPE.ePMT_B_WAIT, false );
		}
        else if( motion == PLAYER_MOTION_TYPE.ePMT_P_THROW_1 || motion == PLAYER_MOTION_TYPE.ePMT_P_THROW_2 )
        {
			//	원하는 위치에 셋팅
			BipedLinker bl = go.GetComponent< BipedLinker >();
			// The release position is the hand dummy bone on the pitcher's model. Left-handed
			// throwers use the left-hand dummy, found through BipedLinker on the finished object.
			GameObject hand = null;
			if( GameRule.IsLeftThrow( m_PlayerPitcher.GetCardBaseInfo().GetHand() ) )
			{
				hand = bl.FindBiped( MotionUtil.GetPitcherHDummy( true ) );
			}
			else
			{
				hand = bl.FindBiped( MotionUtil.GetPitcherHDummy( false ) );
			}

			// The ball must be spawned from the hand before the throw-end motion starts, so these
			// two calls keep this order.
			OnThrowByMotion( hand.transform.position );
			//	throw end 로 연결
			PlayPitcherMotion( PLAYER_MOTION_TYPE.ePMT_P_THROW_END, false );
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_P_THROW_END )
		{
			// Acts only when m_bPitcherReturnCam has been set after this pitch's OnThrowByMotion
			// cleared it, and while the result is being calculated.
			if( m_bPitcherReturnCam && m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING )
			{
#region	볼넷 배터리 리턴
				// On a walk with three outs, the out calculation runs instead. Otherwise balls are
				// removed and home-in and out runners are cleared before the walk is applied. Any
				// other ball status simply restarts the scene.
				if( m_HDLSceneManager.GetAIPlayerManager().GetAIBallStatus() == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
				{
					if( m_HDLSceneManager.GetOutCount() == 3 )
					{
						//	배터리 리턴 처리
						StartCalcOut();
					}
					else
					{
						//	이벤트 컨트롤 끝날때 처리 코드 추가
						GlobalData.DestroyAllBall();
						//	1루 주자 삭제
						m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.ClearHomeInPlayer();
						m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.ClearOutPlayer();
						m_HDLSceneManager.SetBaseOnBalls();
					}
				}
				else
				{
					m_HDLSceneManager.StartScene();
				}
#endregion
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_B_FOUR_BALL )
		{
			// A walk motion counts only for the batter's object in the calc state; the camera is a
			// 50/50 pick and the batter switches to the runner wait motion.
			if( m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_CALC_PITCHING && m_PlayerBatter.GetGameObject() == go )
			{
				m_CameraManager.ActiveCamera( Utility.CheckRandomPer100(50f) ? eCameraType.eCT_BATTERCAMERA_BACK : eCameraType.eCT_SPECTATE_BATTERCAM  );
				m_PlayerBatter.PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_R_WAIT );
				m_HDLSceneManager.SetBaseOnBalls();
			}
		}
		//	캐치와인드 볼 -> 던지기 탭 연계
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH1_CA || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH2_CA || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH3_CA ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH4_CA || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH5_CA || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH6_CA ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH7_CA || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH8_CA || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH9_CA )
		{
            // Each _CA catch motion is followed by the motion whose enum value is one lower. This
            // depends on the enum order placing that partner right before each _CA value.
            PlayCatcherMotion((PLAYER_MOTION_TYPE)((int)motion-1));
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_NOTOUT_1_AC || motion == PLAYER_MOTION_TYPE.ePMT_C_NOTOUT_2_AC )
		{
			// Each not-out start (_AC) motion is followed by its matching _DE motion.
			if( motion == PLAYER_MOTION_TYPE.ePMT_C_NOTOUT_1_AC )
			{
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_NOTOUT_1_DE );
			}
			else
			{
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_NOTOUT_2_DE );
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH1_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH2_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH3_DE ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH4_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH5_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH6_DE ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH7_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH8_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH9_DE ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE || motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE )
		{
			//	Catcher의 Throw_1모션이 실행되면 다음에는 돌아오는 모션이 있음.
			if( m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROWEND )
			{
				// These apply only in the throw-end state. A strike-out with at most two outs
				// plays a not-out motion, the second one for a left-handed batter. Otherwise,
				// unless the inning is changing, a throw-back is chosen. CATCH10, 11, 12, 15, 16
				// and 17 have their own throws and every other catch uses THROW_1. On a strike-out
				// inning change nothing follows.
				if( m_bStrikeOut && m_HDLSceneManager.GetOutCount() <= 2 ) //(outcount = 2 -> 2는 아웃된 숫자)
				{
					if( m_PlayerBatter.IsLeftHitter() )
					{
						PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_NOTOUT_2_AC );
					}
					else 
					{
						PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_NOTOUT_1_AC );
					}
				}
				else if( !m_bStrikeOutInningChange )
				{
					if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE )
					{
						PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_THROW_10 );
					}
					else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE )
					{
						PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_THROW_11 );
					}
					else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE )
					{
						PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_THROW_12 );
					}
                    else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE )
                    {
                        PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_15);
                    }
                    else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE )
                    {
                        PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_16);
                    }
                    else if( motion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE )
                    {
                        PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_THROW_17);
                    }
					else
					{
						PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_THROW_1 );
					}
				}
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_1  || motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_10  || motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_11 ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_12 || motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_15  || motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_16 ||
                 motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_17 )
		{
			// The HD ball is started first; then each throw leads to its return motion. THROW_1
			// leads to RETURN_1; THROW_10, 11, 12 and 16 share RETURN_16; THROW_15 leads to
			// RETURN_15. Only THROW_17 reaches the final else.
			m_HDLSceneManager.PlayHDAnmation();

			if( motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_1  )
			{
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_RETURN_1 );
			}
			else if( motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_10  || motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_11 ||
                     motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_12 || motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_16 )
			{
				PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_RETURN_16 );
			}
            else if( motion == PLAYER_MOTION_TYPE.ePMT_C_THROW_15 )
            {
                PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_RETURN_15 );
            }
			else
            {
                PlayCatcherMotion( PLAYER_MOTION_TYPE.ePMT_C_RETURN_17);
            }
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1 )
		{
			// Only in the dead-ball state: a 50/50 camera choice, the batter in runner wait, and
			// then the dead-ball callback.
			if( m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_DEAD_BALL )
			{
				m_CameraManager.ActiveCamera( Utility.CheckRandomPer100(50f) ? eCameraType.eCT_BATTERCAMERA_BACK : eCameraType.eCT_SPECTATE_BATTERCAM  );
				m_PlayerBatter.PlayAnimation ( PLAYER_MOTION_TYPE.ePMT_R_WAIT );
				OnCallBackDeadBall();
			}
		}
		else if( motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN )
        {
            // When the first home-run run ends, the judge motion is reset, one of two run cameras
            // is picked at random and the next run leg starts.
            if( m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE )
			{
                m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_RES_1 );
                if( Utility.CheckRandomPer100( 50.0f ) )
                {
                    m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUN_RUN2 );
                }
                else
                {
                    m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUN_RUN2_1 );
                }
                //	런만 돌아왔을때
                m_PlayerBatter.InitAHomeRun1();
			}
		}
        else if(motion == PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_RUN_1)
        {
            // In both branches the batter is moved to the origin facing +z before the ball-dead
            // callback. Only the camera and the home-in animation differ between them.
            if( m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_HOMERUN_SCENE )
            {
                m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_RES_1 );
                if( Utility.CheckRandomPer100( 50.0f ) )
                {
                    m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUN_HOME_IN2 );
                    m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN );
                    m_PlayerBatter.SetPosition( Vector3.zero );
                    m_PlayerBatter.LookAt( new Vector3( 0.0f, 0.0f, 1.0f ), false );
                }
                else
                {
                    m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUN_HOME_IN1 );
                    m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_R_HOMERUN_HOME_IN_1 );
                    m_PlayerBatter.SetPosition( Vector3.zero );
                    m_PlayerBatter.LookAt( new Vector3( 0.0f, 0.0f, 1.0f ), false );
                }
                OnCallBackBallDead();
            }
        }
    }

	/// <summary>
	/// Runs once per frame in a fixed order: the game UI, scene state, fly-distance display, bunt
	/// timing, editor speed keys, and last the camera manager. The camera manager therefore updates
	/// after the state changes made earlier in the same frame.
	/// </summary>
	public void Update()
    {
        LEVEL_MANAGER.m_GameUIManager.Update();

        if(m_SceneState != null)
        {
            m_SceneState.Update();        
        }

        // Stays false for any play type other than batter or pitcher, so in those cases the
        // distance is shown whenever a hit ball exists.
        bool bCheckCamera = false;

        switch( m_HDLSceneManager.m_PlayType )
        {
            case PLAY_SCENE_TYPE.ePST_BATTER:
                bCheckCamera = m_CameraManager.GetCamera( eCameraType.eCT_BATTERCAMERA ).enabled;
                break;
            case PLAY_SCENE_TYPE.ePST_PITCHER:
                bCheckCamera = m_CameraManager.GetCamera( eCameraType.eCT_PITCHERCAMERA ).enabled;
                break;
        }

        // Fly distance is shown only while that play type's main camera is off and a hit ball
        // exists. It is measured on the ground plane from the origin with height ignored. A ball
        // at (30, 10, 40) shows 50.
        if( !bCheckCamera && GlobalData.GetSMHitBall() != null )
        {
            //  타구가 튀는 순간에는(임팩트 했을 때) 공의 비행거리를 출력하지 않는다(2013-09-29)
            BallPhysics3 ball = GlobalData.GetSMHitBall().GetComponent< BallPhysics3 >();
            // Once the ball has impacted, the display stops updating and keeps its last value.
            if( !ball.IsImpacted() )
            {
                Vector3 vPos = GlobalData.GetSMHitBall().transform.position;
                float fDist = Vector3.Distance( Vector3.zero, new Vector3( vPos.x, 0, vPos.z ) );
                m_SceneUI.UpdateFlyDist( fDist );
            }
        }

        if( m_bIsBuntStart )
        {
            // The exception path starts the bunt swing at once and clears both flags. The normal
            // path waits for the pitched ball and, if no ball exists yet, tries again next frame.
            if( m_bIsBuntStartException )
            {
                PlayHitterMotion ( PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING, false );
                m_bIsBuntStart = false;
                m_bIsBuntStartException = false;
            }
	
            //	공의 Z값과	    180 - 홈베이스에서 마운드까지의 거리	    가 되는 순간이 47.5 -> 46 한 프레임 정도 우아함
            else
            {
                if( GlobalData.GetPitcherThrowBall() )
                {
                    // fBallZ is the ball's distance along z from the throw distance minus one.
                    // With a throw distance of 18 and a zone start of 10, the reference is 17 and
                    // the trigger is above 7. A ball at z 9.9 gives 7.1, which starts the bunt
                    // hit.
                    float fBallZ = Utility.FABS( GlobalData.GetPitcherThrowBall().transform.position.z - ( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_THROW_DISTANCE ) - 1.0f ) );
                    float fSZONE_Start = LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_SZONE_START_PERONE );

                    if( fBallZ > fSZONE_Start - 3.0f )
                    {
                        PlayHitterMotion ( PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT, false );
                        m_bIsBuntStart = false;
                    }
                 }
            }
        }

        //	컨트롤용 빠른 처리
        if( Application.isEditor )
        {
            // Editor-only speed keys: 1 sets 0.01, 3 sets 0.1, 2 sets 1.25, and Space sets 0,
            // which pauses scaled time.
            if( Input.GetKeyUp( KeyCode.Alpha1 ) )
            {
                Time.timeScale = 0.01f;
            }

            if( Input.GetKeyUp( KeyCode.Alpha3 ) )
            {
                Time.timeScale = 0.1f;
            }

            if( Input.GetKeyUp( KeyCode.Alpha2 ) )
            {
                Time.timeScale = 1.25f;
                float fDist = Vector3.Distance( GlobalData.g_LODObject.transform.position, m_PlayerCatcher.GetGameObject().transform.position );
            }

            if( Input.GetKeyUp( KeyCode.Space ) )
            {
                Time.timeScale = 0.0f;
            }
        }

        m_CameraManager.Update();
    }

    /// <summary>
    /// Both hit-camera handlers switch cameras and hide the batter GUI; they differ only in which
    /// camera is activated.
    /// </summary>
    public void OnHitActiveCamera()
    {
        ActiveBroadcastCamera();
        m_SceneUI.OnOffBatterGUI( false );
    }

    public void OnHitActiveHomeRunCamera()
    {
        ActiveHomeRunCamera();
        m_SceneUI.OnOffBatterGUI( false );
    }

    /// <summary>
    /// Hides the ball indicator and stops ball tracing, then plays a sound by ball status. A bunt
    /// out plays the out sound and a foul plays crowd 6. A ball still inside the fence plays crowd
    /// sound by inning, with commentary when an outfielder is catching. A ball over the fence plays
    /// no sound here, and with no ball only the indicator and tracing change.
    /// </summary>
    public void OnHitballImpact()
	{
		m_SceneUI.SetActiveBallPosIndicator(false);
		m_CameraManager.SetTraceBall( false );

        BallPhysics3 ball = GlobalData.GetBallPhysic();
        if( ball != null )
        {

            if( m_HDLSceneManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BUNT_OUT_STATUS )
            {
                CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_OUT );
            }
            else if( m_HDLSceneManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS )
            {
                CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD6 );
            }
            else
            {
                BALL_PHYSICS_STATUS castOver;
                if( !ball.IsOverFence( out castOver ) )
                {
                    //	외야수만 플레이 음성이 재생되도록 한다.
                    AIPLAYER_ROLE role = m_HDLSceneManager.GetAIPlayerManager().GetCatchingPlayer().GetAIRole();
                    
                    // An outfielder catching plays crowd 2 in the bottom inning and crowd 8 in the
                    // top; any other fielder swaps the two.
                    if( role == AIPLAYER_ROLE.eAPR_LFMAN || role == AIPLAYER_ROLE.eAPR_RFMAN || role == AIPLAYER_ROLE.eAPR_CFMAN )
                    {
                        //	커멘터리 재생
                        m_HDLSceneManager.m_CommentaryManager.PlayCommentary( COMMENTATOR_SITUATION.eBS_HIT, false, null );

                        //	함성
                        if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
                        {
                            CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2 );
                        }
                        else
                        {
                            CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD8 );
                        }
                    }
                    else
                    {
                        //	함성
                        if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
                        {
                            CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD8 );
                        }
                        else
                        {
                            CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2 );
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ignores the press if a hit was already registered or the batter's last motion is already the
    /// hit swing, so one pitch starts at most one swing. When the swing finishes, OnMotionComplete
    /// passes it to OnHitByMotion.
    /// </summary>
    public void OnHitButton()
    {
		//	싱글 플레이만 히트를 체크하는 부분에 Condition 을 걸어둔다
		if( m_SceneState.isHit )
		{
			return;
		}
		if(m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
		{
				return;
		}
		PlayHitterMotion( PLAYER_MOTION_TYPE.ePMT_B_HIT, false );
	}
}
