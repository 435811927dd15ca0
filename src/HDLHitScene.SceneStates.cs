/*
 * Scene-state handlers for a baseball hit scene: entering and leaving states, state callbacks,
 * right-stick input and main-camera choice. Most handlers forward to m_HDLSceneManager, then pick
 * a camera, motion, sound or UI panel from its m_PlayType (batter, pitcher or witness) and the
 * inning side. Control moves on through m_SceneState.SetSceneState and through the manager's
 * Invoke calls, which run manager methods by name after delays derived from m_fSecPrtMeter. Flags
 * such as m_bStrikeOut, m_bStrikeOutInningChange, m_bCriticalSituation, m_bPitcherReturnCam and
 * m_bRStickPressed are written here and persist on the class between calls.
 */
using System;
using UnityEngine;

public partial class HDLHitScene : ClassObject
{
	//=====================================================================
	public void OnEnterStealBase()
	{
		PlaySpectatorIdleSound();
		// A batter or pitcher play type may switch to witness mode here. It then jumps straight to
		// the PREPARE state and returns, so the resets, camera and steal UI below never run for
		// that pitch.
		switch (m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			// 관전모드 변경
			if (m_HDLSceneManager.IsGotoWitnessMode()) {
				m_HDLSceneManager.SetPlayType(PLAY_SCENE_TYPE.ePST_WITNESS);
				m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_PREPARE);
				return;
			}
			break;
		}
		
		// 파울, 땅볼, 플라이, 인필드 플라이 정보 Clear		
		m_SceneUI.SetActiveUIResultGroup(true);
		// Hitter and runner positions are reset before the manager's own steal-base entry. The
		// manager call and the save then see a clean field.
		m_HDLSceneManager.GetAIPlayerManager().InitilaizeResetHitter();
		m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetRunnerPositionReset();

		m_HDLSceneManager.OnEnterStealBase();
		m_HDLSceneManager.SavePlayerData();
		// The camera follows the batter's side: a left hitter gets the L variant, which in pitcher
		// or witness mode still resolves to the pitcher camera.
		if (m_PlayerBatter.IsLeftHitter()) ActiveMainCameraL();
		else ActiveMainCamera();
		
		m_HDLSceneManager.m_MainUI.ShowUI_StealBase();
		// The ball is re-attached to the pitcher's throwing hand, left or right, as read from the
		// pitcher's card.
		GlobalData.SetAttachBall2Hand(m_PlayerPitcher, GameRule.IsLeftThrow(m_PlayerPitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()));

	}
	public void OnEnterPredict()
	{
		m_HDLSceneManager.OnEnterPredict();
	}	
	
	/// <summary>
	/// Plays the hit-by-pitch sequence: batter and catcher motions, the result UI, a dead-ball
	/// camera chosen by batter side, play-type UI, then commentary and crowd sound.
	/// </summary>
	public void OnEnterDeadBall()
	{
		// 배터 데드볼 모션 플레이
		m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_DEAD_BALL_1);
		
		//////////////////////////////////////////////////////////////////////////////		
		// HIT RESULT UI 셋팅
		m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_DEAD_BALL, false);
		
		////////////////////////////////////////////////////////////////////////////// Defense Setting
		m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_DEFENSE_READY_1);	
		
		m_SceneUI.SetActiveStrikeGauge(false);
		if (m_PlayerBatter.IsLeftHitter()) m_CameraManager.ActiveCamera(eCameraType.eCT_DEAD_BALL1L);
		else m_CameraManager.ActiveCamera(eCameraType.eCT_DEAD_BALL1);
		//////////////////////////////////////////////////////////////////////////////
		m_SceneUI.SetActivePickerGroup(false);
		
		// Every listed play type shows the dead-ball UI. Only batter mode also hides the batter
		// controls and vibrates, and it vibrates only when m_vibe is on in the stored game config.
		switch (m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe) UnityToApp.Viration(500);
			
			m_SceneUI.OnOffBatterGUI(false);
			m_HDLSceneManager.m_MainUI.ShowUI_DeadBall();
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_HDLSceneManager.m_MainUI.ShowUI_DeadBall();
			break;
		case PLAY_SCENE_TYPE.ePST_WITNESS:
			m_HDLSceneManager.m_MainUI.ShowUI_DeadBall();
			break;
		}
		
		m_SceneUI.SetActiveStrikePicker(false);

		// 공
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_HIT_BY_PITCH_BALL, false, null);	
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_PLAYERHIT_V14);
	}

	public void OnCallBackBatterAdmission()
	{
		m_HDLSceneManager.OnCallBackBatterAdmission();
	}
	public void OnCallBackPitcherAdmission()				{	m_HDLSceneManager.OnCallBackPitcherAdmission();		}
	/// <summary>
	/// The score callback is forwarded first, and then the manager is put into its user-control
	/// wait, in that order.
	/// </summary>
	public void OnCallBackScore()
	{
		m_HDLSceneManager.OnCallBackScore();
		m_HDLSceneManager.OnCallBackUserControlWait();
	}

	//============================================
	// visual.
	//============================================
	public void OnEnterVisual()
	{
		// All balls are destroyed before the inning-change view so none stays visible while the
		// camera moves.
		GlobalData.DestroyAllBall();
		DestroyHDBall();
		
		// 	로스터 방향 카메라
		if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP) m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERAL);
		else m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERAR);
		
		// The inning-side camera chosen above is replaced by the central camera when the roll
		// lands below 1.0 in a 0 to 3 range, about one time in three.
		if (UnityEngine.Random.Range(0.0f, 3.0f) < 1.0f) m_CameraManager.ActiveCamera(eCameraType.eCT_INNINGCHANGECAMERA);
		
		GameObject	objRootDummy	= m_PlayerPitcher.GetBipedLinker().FindBiped("Root_Dummy");
		// The active camera looks at the pitcher's Root_Dummy bone, offset 1.0 upward.
		m_CameraManager.SetLookAt(objRootDummy, new Vector3(0.0f, 1.0f, 0.0f));
		
		m_HDLSceneManager.OnEnterVisual();
		
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OFFENCECHANGE, false, null);		
	}
	
	//============================================
	// hommerun.
	//============================================	
	public void OnEnterHomeRunScene()
	{
		m_HDLSceneManager.OnEnterHomeRunScene();
		
		// The 50.0f argument to CheckRandomPer100 picks between the two home-run run cameras.
		if (Utility.CheckRandomPer100(50.0f))	m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN1);
		else m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUN_RUN1_1);
		
		// Bottom-inning home runs play two crowd sounds (CROWD7 and CROWD9); top-inning ones play
		// CROWD8 alone.
		if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM) {
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD7);
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD9);
		} else CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD8);
		
		m_PlayerBatter.InitAHomeRun();
		
		// The defense shifts for the home run and every judge goes to the basic motion while the
		// batter runs the bases.
		m_PlayerBatter.GetAIManager().m_DefenseTeam.HomeRunShift();
		m_PlayerBatter.GetAIManager().m_JudgeManager.JudgeMotionforAll(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
		
		// The minimap is hidden for the home-run scene; OnExitHomeRunScene shows it again.
		m_HDLSceneManager.ShowMinimapGroup(false);
	}
	public void OnExitHomeRunScene()
	{
		m_HDLSceneManager.ShowMinimapGroup(true);
	}
	public void OnCallBackGround()			{	m_HDLSceneManager.OnCallBackGround();		}
	/// <summary>
	/// The three line-up callbacks chain the states LINEUP_2, LINEUP_3 and then DEFENCE_POSITION,
	/// each advancing one step when the previous one calls back.
	/// </summary>
	public void OnCallBackLineUp()			{	m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_LINEUP_2);	}
	public void OnCallBackLineUp2()		{	m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_LINEUP_3);	}
	public void OnCallBackLineUp3()		{	m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_DEFENCE_POSITION);	}
	public void OnCallBackDefencePosition()	{	m_HDLSceneManager.OnCallDefencePosition();	}
	public void OnCallBackVisual()			{	m_HDLSceneManager.OnCallBackVisual();		}
	public void OnCallBackFoulBall()		{	m_HDLSceneManager.OnCallBackFoulBall();		}
	public void OnCallBackBallDead()		{	m_HDLSceneManager.OnCallBackBallDead();		}
	public void OnCallBackUserControlWait()	{	m_HDLSceneManager.OnCallBackUserControlWait();}
	public void OnCallBackBuntOut()			{	m_HDLSceneManager.OnCallBackBuntOut();		}
	public void OnCallBackDeadBall()		{	m_HDLSceneManager.OnCallBackDeadBall();		}
	//////////////////////////////////////////////////////////////////////////	
	public void OnLeaveVisual() { }
	
	//============================================
	// Common Functions
	//============================================
	public void OnEnterThrow()
	{
		// Each play type schedules its own delayed manager calls by name, timed off
		// m_fSecPrtMeter. For example, with m_fSecPrtMeter at 1.0 the batter's BallResult_Batter
		// fires at 0.6 s and the pitcher's BallResult at 0.9 s.
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER)
		{
			if (m_PlayerBatter.IsLeftHitter()) m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);
			else m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);
			
			m_HDLSceneManager.Invoke("BallResult_Batter", m_fSecPrtMeter - 0.4f);
		}
		else if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
		{
			m_HDLSceneManager.Invoke("BallResult", m_fSecPrtMeter - 0.1f);
			// Catcher motions CATCH10_DE through CATCH17_DE start the catch motion 0.4 s before
			// m_fSecPrtMeter; every other motion starts it 0.166 s before.
			if (m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE) m_HDLSceneManager.Invoke("CatcherMotion", m_fSecPrtMeter - 0.4f);
			else m_HDLSceneManager.Invoke("CatcherMotion", m_fSecPrtMeter - 0.166f);
			
			// 피드백 295 가변 처리
			m_HDLSceneManager.m_MainUI.ShowUI_Throw();
		} else if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS) {
			// Witness mode uses the same catcher timing as pitcher mode but schedules no
			// ball-result call and shows no throw UI.
			if (m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH10_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH11_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH12_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH13_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH14_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH15_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH16_DE ||
				m_CurCatcherMotion == PLAYER_MOTION_TYPE.ePMT_C_CATCH17_DE)
				m_HDLSceneManager.Invoke("CatcherMotion", m_fSecPrtMeter - 0.4f);	// 포구
			else
				m_HDLSceneManager.Invoke("CatcherMotion", m_fSecPrtMeter - 0.166f);	// 포구
		}
	}
	
	//===========================================
	// Calculate Strike or Ball
	//===========================================
	
	//===========================================
	public void CalcBall()
	{
		// The strike/ball calculation runs on the manager 0.5 s later rather than at once.
		m_HDLSceneManager.Invoke("CalcBall", 0.5f);		
	}
	public void CalcBallJu()
	{
		// Calculates the count directly, with no delay, passing whether the current pitch was hit.
		CalcStrikeAndBallNotHit(m_SceneState.isHit);
	}
	//////////////////////////////////////////////////////////////////////////	
	public void OnEnterThrowEnd()
	{
		m_HDLSceneManager.OnEnterThrowEnd();

		CalcBall();		
					
		// When the manager reports a steal throw, the catcher waits to throw and a hit camera is
		// used instead of the strike-out checks. Both branches end with ActiveReadReturn.
		if (m_HDLSceneManager.IsStealThrowState(m_SceneState.isHit))
		{
			PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_D_THROW_WAIT, true);
			OnHitActiveCamera();
			m_HDLSceneManager.ActiveStealThrow();
			m_HDLSceneManager.ActiveReadReturn();
		}
		else
		{
			bool	bIsStrikeZone	= IsBallInStrikeZone();
			// A hit counts as in-zone here, so ShowUI_ThrowEnd and the two-strike check below both
			// see true.
			if (m_SceneState.isHit) bIsStrikeZone = true;
			
			m_HDLSceneManager.m_MainUI.ShowUI_ThrowEnd(bIsStrikeZone);
			
			if (bIsStrikeZone && m_HDLSceneManager.GetStrikeCount() == 2)
			{
				// With two outs, a third strike ends the inning, so it sets
				// m_bStrikeOutInningChange instead of m_bStrikeOut.
				if (m_HDLSceneManager.GetOutCount() == 2)
				{
					m_bStrikeOutInningChange = true;

					// The attack side is away in the top inning and home in the bottom inning. It
					// is critical when the attackers are not ahead and runners plus batter would
					// reach the defence score: away 2, home 4 and one runner in the top give 2 <=
					// 4 and 1 + 1 + 2 = 4 >= 4, so true.
					int	nAttackPoint	= (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP) ? m_HDLSceneManager.m_AwayTeamPoint : m_HDLSceneManager.m_HomeTeamPoint;
					int	nDefencePoint	= (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM) ? m_HDLSceneManager.m_AwayTeamPoint : m_HDLSceneManager.m_HomeTeamPoint;
					if (nAttackPoint <= nDefencePoint &&
						m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount() + 1 + nAttackPoint >= nDefencePoint) m_bCriticalSituation = true;
					else m_bCriticalSituation = false;
				}
				else m_bStrikeOut		= true;

				// m_bStrikeOut is checked before the inning-change branch, so while it is set the
				// plain strike-out cameras and motion are used.
				if (m_bStrikeOut)
				{
					m_HDLSceneManager.m_MainUI.ShowUI_ControlWait();
					m_SceneUI.OnOffBatterGUI(false);
					PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT, false);

					// One roll in [0, 2) picks between two cameras per throwing hand when the
					// user's team is defending; below 1.0 takes the first.
					float	fRandomMotion	= UnityEngine.Random.Range(0.0f, 2.0f);
					if (m_HDLSceneManager.IsMyTeamAttack())
					{
						// When the user's team bats, the strike-out camera follows the batter's
						// last swing motion and side. Any motion other than the two swing-outs
						// uses cameras 69 and 70.
						switch (m_PlayerBatter.GetMotionEvent().GetLastMotionType())
						{
						case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT:
							if (m_PlayerBatter.IsLeftHitter()) m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_72);
							else m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_71);
							break;
						case PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2:
							if (m_PlayerBatter.IsLeftHitter()) m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_74);
							else m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_73);
							break;
						default:
							if (m_PlayerBatter.IsLeftHitter()) m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_70);
							else m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_69);
							break;
						}	
					}
					else
					{
						if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
						{
							if (fRandomMotion < 1.0f) m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_57);
							else m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_55);
						}
						else
						{
							if (fRandomMotion < 1.0f) m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_58);
							else m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_56);
						}
					}
				}
				else if (m_bStrikeOutInningChange)
				{
					if (!m_HDLSceneManager.IsMyTeamAttack()) // 내가 수비하는 팀일때만이 카메라 뷰가 보임.
					{
						m_HDLSceneManager.m_MainUI.ShowUI_ControlWait();
						m_SceneUI.OnOffBatterGUI(false);
						
						if (GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
						{
							if (m_bCriticalSituation) m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_61);
							else m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_59);
						}
						else
						{
							if (m_bCriticalSituation) m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_62);
							else m_CameraManager.ActiveCamera(eCameraType.eCT_STRIKE_OUT_60);
						}
					}

					// The pitcher's inning-ending motion plays whichever team the user controls,
					// and only the cameras are limited to defence; critical situations use
					// STRIKE_OUT_2.
					if (m_bCriticalSituation) PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_2, false);
					else PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_STRIKE_OUT_2_RUNNER, false);
				}
			}
			
			m_HDLSceneManager.ActiveReadReturn();
		}
	}
	
	//============================================
	// turn end.
	//============================================		
	public void OnEnterTurnEnd()
	{
		m_HDLSceneManager.m_MainUI.ShowUI_TurnEnd();
	}
	public void OnCallBackTurnEnd()
	{
		// Ending a turn starts the next turn through the manager with flags false and true.
		m_HDLSceneManager.StartTurn(false, true);
	}
	//////////////////////////////////////////////////////////////////////////		
	public void OnLeaveTurnEnd() { }
	
	public void OnEnterCalcPitching()
	{
		m_HDLSceneManager.m_MainUI.ShowUI_CalcPitching();
		
		// Sets m_bPitcherReturnCam whenever either count is below its limit, for example 3 strikes
		// and 2 balls. The flag is left as it was only at 3 strikes and 4 balls together.
		if (m_HDLSceneManager.GetStrikeCount() < 3 ||
			m_HDLSceneManager.GetBallCount() < 4) m_bPitcherReturnCam = true;
	}
	
	public void OnEnterCalcOut()
	{
		// Advances the attack tutorial past scenario step 13 when an out is calculated.
		if (Singlton<TutoManager>.I.GetActive()) if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK &&
			Singlton<TutoManager>.I.GetSenarioIdx() == 13) Singlton<TutoManager>.I.NextScenario();
		
		// The manager's out handling runs after the tutorial check, so the scenario index has
		// already advanced when it runs.
		m_HDLSceneManager.OnEnterCalcOut();
	}
	
	public void OnEnterGameResult()
	{
		// The line-up camera is set and the crowd idle sound stopped before the manager shows the
		// game result.
		m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA);
		CommonSoundManager.Stop_Spectator_Idle_Sound();
		CommonSoundManager.Stop_Spectator_Idle_Sound();
		
		m_HDLSceneManager.OnEnterGameResult();
	}
	
	public void OnEnterInitiaize()
	{
		// 피드백 282번 투수 UI 위치 셋팅
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER)
			m_SceneUI.AdjestUIArea(m_PlayerPitcher.GetCardBaseInfo());
		
		// 오픈닝 관련 코멘터리.
		AISimulationManager	aiSimulationManager	= null;
		// The simulation manager comes from the game mode: mode 1 uses the league one, mode 2 the
		// network-mode one, and any other value the match-day one. The opening commentary plays
		// only when that manager's m_TextBroadCast is off.
		if (GlobalData.g_eGameMode == 1) aiSimulationManager	= GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		else if (GlobalData.g_eGameMode == 2) aiSimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager;
		else aiSimulationManager = GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager;
		if (!aiSimulationManager.m_TextBroadCast) m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_OPENNING, false, null);
	}
	
	public void OnEnterGround()
	{
		// After the manager's ground entry, the opening camera shows the field.
		m_HDLSceneManager.OnEnterGround();
		
		// 그라운드 뷰 카메라 뷰
		m_CameraManager.ActiveCamera(eCameraType.eCT_OPENNINGCAMERA);
	}
	public void OnExitGround() { }
	public void OnEnterLineUp() { m_HDLSceneManager.OnEnterLineUp(); }
	public void OnExitLineUp() { }
	
	public void OnEnterLineUp2()
	{
		m_HDLSceneManager.OnEnterLineUp2();
		
		// One 50.0f roll picks a camera pair, and the inning side then picks within it: the top
		// inning takes 2_1 or 2_3, the bottom 2_2 or 2_4.
		if (Utility.CheckRandomPer100(50.0f))
		{
			if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP) m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA2_1);
			else m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA2_2);
		}
		else
		{
			if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP) m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA2_3);
			else m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA2_4);
		}
	}

	public void OnEnterLineUp3()
	{
		m_HDLSceneManager.OnEnterLineUp3();
		
		// The third line-up view picks one of two cameras with the same 50.0f roll.
		if (Utility.CheckRandomPer100(50.0f)) m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA3);
		else m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA3_1);
	}

	public void OnEnterDefencePosition() { m_HDLSceneManager.OnEnterDefencePosition(); }
	public void OnExitDefencePosition()	{ }
	
	public void OnEnterBatterAdmission()
	{
		// Music and crowd fade out, and runner lead levels go back to 0, before the batter is
		// introduced.
		CommonSoundManager.FadeOutBGM(false);
		CommonSoundManager.FadeOutSPECTATOR(false);
		
		m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetLeadLevel(0);
		m_HDLSceneManager.m_MainUI.ShowUI_BatterAdmission(m_PlayerBatter);
		
		// 타자 소개 코멘터리.
		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BATTER_ADDMISSION, false, null);		
	}
	
	public void OnExitBatterAdmission() { }
	
	public void OnEnterPitcherAdmission() { }
	
	public void OnExitPitcherAdmission() {	}
	
	public void OnEnterScore()	{ m_HDLSceneManager.OnEnterScore(); }
	
	public void OnExitScore() { }
	
	public void OnEnterPrepare()
	{
		// Prepares each pitch. A batter or pitcher may drop into witness mode, and witness mode
		// may hand control back to the user.
		PlaySpectatorIdleSound();
		HiddenStat.Check();
		switch (m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			// 관전모드 변경
			if (m_HDLSceneManager.IsGotoWitnessMode()) m_HDLSceneManager.SetPlayType(PLAY_SCENE_TYPE.ePST_WITNESS);
			break;
		case PLAY_SCENE_TYPE.ePST_WITNESS:
			if (m_HDLSceneManager.IsBackToHandPlay()) {
				// Handing back control sets the Unity time scale to 1.25, so the game runs 25%
				// faster than normal.
				Time.timeScale = 1.25f;
				
				switch (m_HDLSceneManager.m_InningType) {
				// The play type the user takes back follows the inning and home ground: top inning
				// at home makes the user pitch, top away makes the user bat, and the bottom inning
				// is the reverse.
				case INNING_TYPE.eIT_TOP:		m_HDLSceneManager.SetPlayType((PLAY_SCENE_TYPE)(GlobalData.g_bMyHomeGround ? PLAY_SCENE_TYPE.ePST_PITCHER : PLAY_SCENE_TYPE.ePST_BATTER));		break;
				case INNING_TYPE.eIT_BOTTOM:	m_HDLSceneManager.SetPlayType((PLAY_SCENE_TYPE)(GlobalData.g_bMyHomeGround ? PLAY_SCENE_TYPE.ePST_BATTER : PLAY_SCENE_TYPE.ePST_PITCHER));		break;
				}
				m_HDLSceneManager.m_MainUI.GetPlayUI().SetActiveWitnessCameraChangeBtn(false);
				// A returning batter goes to the steal base step, where a batter's at-bat by hand
				// waits for the stick. The reset, UI and prepare steps below do not run for it.
				if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER) {
					m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_STEAL_BASE);
					return;
				}
			}
			break;
		}
		// Hitter and runner resets, ball cleanup, UI hiding, wait motions and the main camera all
		// run before the manager's prepare step.
		m_HDLSceneManager.GetAIPlayerManager().InitilaizeResetHitter();
		m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.SetRunnerPositionReset();
		
		GlobalData.DestroyThrowBall2();
		
		m_SceneUI.SetActiveUIResultGroup(true);
		m_SceneUI.SetActiveStrikePicker(false);
		m_SceneUI.SetActiveStrikeGauge(false);
		
		m_SceneUI.OnOffBatterGUI(false);
		ResetPlayerMotion();
		ActiveMainCamera();
		
		m_HDLSceneManager.OnEnterPrepare();
		
		// Witness mode hides the defence formation list and shows witness UI. User play saves
		// player data, shows the list and applies the default formation for the current batter.
		if (m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS) {
			m_HDLSceneManager.ShowDefenceFormationList(false);
			m_HDLSceneManager.m_MainUI.ShowUI_WitnessMode();
		} else {
			m_HDLSceneManager.SavePlayerData();
			m_HDLSceneManager.ShowDefenceFormationList(true);
			m_HDLSceneManager.DefaultDefenceFormation(m_PlayerBatter);
			m_HDLSceneManager.m_MainUI.ShowUI_Prepare(m_HDLSceneManager.MyTeamPitcherChangeCheck(false));
		}
		// The ball is attached to the pitcher's throwing hand again once the motions have been
		// reset.
		GlobalData.SetAttachBall2Hand(m_PlayerPitcher, GameRule.IsLeftThrow(m_PlayerPitcher.m_AIPlayerData.GetPlayerCardBaseInfo().GetHand()));
	}
	
	public void OnExitPrepare()
	{
		// In pitcher mode the defence formation list shown by OnEnterPrepare is hidden on leaving;
		// no other play type changes it here.
		switch (m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_BATTER:
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:			
			m_HDLSceneManager.ShowDefenceFormationList(false);
			break;
		}
	}
	
	public void OnEnterThrowTiming()
	{
		// Judges go to the ready motion in every play type; only pitcher mode computes the gauge
		// zone, which it does before showing the timing UI.
		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_READY);
		switch (m_HDLSceneManager.m_PlayType) {
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_SceneUI.CalcPitchGaugeZone();
			// 피드백 284 게이지 셋팅 
			m_HDLSceneManager.m_MainUI.ShowUI_ThrowTiming();
			break;
		default:
			break;
		}
	}
	
	public void SetThrowMotion()
	{
		// When the AI defends, CalcAIPitcherRunnerHold may return a runner role for a pickoff
		// hold. The attack tutorial forces NONE, and any other role runs ActiveHold and returns,
		// skipping the steal, throw motion and help text below.
		if (m_HDLSceneManager.IsDefencePlayByAI())
		{
			AIPlayer	aiRunner		= null;
			AIBASE_PLAYER_ROLE	nRole	= AIBASE_PLAYER_ROLE.eABPR_NONE;
			nRole = CalcAIPitcherRunnerHold(out aiRunner);

			// 튜토리얼 모드일 경우 견제 사용금지
			if (Singlton<TutoManager>.I.GetActive())
				if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
				nRole = AIBASE_PLAYER_ROLE.eABPR_NONE;
			
			if (nRole != AIBASE_PLAYER_ROLE.eABPR_NONE)
			{
				m_HDLSceneManager.ActiveHold(nRole);
				return;
			}			
		}
		if (m_HDLSceneManager.IsOffencePlayByAI()) CalcAIBuntProcess();
		
		// ActiveSteal receives m_bAIProcessBunt as it stands after the optional AI bunt
		// calculation above.
		m_HDLSceneManager.ActiveSteal(m_bAIProcessBunt);
		
		m_SceneState.SetSceneState((int)PITCHER_SCENESTATE.ePS_THROWMOTION);
		
		int		nLineUP		= m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
		// Line-up slot 0 shows the course-select help. Other slots hide it and show the bunt-able
		// help; slot 2 first disables the bunt-able text before it is shown again.
		if (nLineUP == 0)
		{
			HELP_TEXT_TYPE[] arrTextType	= { HELP_TEXT_TYPE.eBatter_Select_Course };
			m_SceneUI.DisplayHelpText(arrTextType, nLineUP);
		} 
		else
		{
			m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_Select_Course, nLineUP);			if (nLineUP == 2) m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_Bunt_Able, nLineUP);

			HELP_TEXT_TYPE[] arrTextType	= { HELP_TEXT_TYPE.eBatter_Bunt_Able };
			m_SceneUI.DisplayHelpText(arrTextType, nLineUP);
		}
	}
	
	//////////////////////////////////////////////////////////////
	public void RJoystickOnPress(RJoyStick stick)
	{
		if (GameUI.IsActive_GamePausePopup()) return;
		
		// The pressed flag is set even when the current state triggers no action.
		// RJoyStickOnRelease then acts only after a press that got past the pause-popup check.
		m_bRStickPressed	= true;
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			// The raw state numbers are compared as m_SceneState returns them: batter mode acts on
			// 10, and pitcher mode on 7 or 14.
			if (m_SceneState.GetSceneState() == 10)
			{
				OnHitButton();
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			if (m_SceneState.GetSceneState() == 7) SetActiveThrowMotion();
			else if (m_SceneState.GetSceneState() == 14) OnThrowButton(AIBASE_PLAYER_ROLE.eABPR_NONE);
			break;
		}
	}

	public void RJoyStickOnRelease(RJoyStick stick)
	{
		if (GameUI.IsActive_GamePausePopup()) return;
		// A release with no matching press is ignored, for example when the press came while the
		// pause popup was open.
		if (!m_bRStickPressed) return;
		m_bRStickPressed	= false;
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			if (m_SceneState.GetSceneState() == 6) SetThrowMotion();
			else if (m_SceneState.GetSceneState() == 5)
			{
				SetThrowMotion();
			}
			else if (m_SceneState.GetSceneState() == 18)
			{
				// A new scene starts from state 18 only when the ball count is not 4.
				if (m_HDLSceneManager.GetBallCount() != 4) m_HDLSceneManager.StartScene();
			}
			else if (m_SceneState.GetSceneState() == 25) OnCallBackDeadBall();
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			if (m_SceneState.GetSceneState() == 4)
			{
			}
			else if (m_SceneState.GetSceneState() == 18)
			{
				if (m_HDLSceneManager.GetBallCount() != 4) m_HDLSceneManager.StartScene();
			}
			else if (m_SceneState.GetSceneState() == 25) OnCallBackDeadBall();
			break;
		}
	}
	
	public void RJoyStickOnChange(RJoyStick stick) { }
	
	public void ResetPlayerMotion()
	{
		// The pitcher's wait motion depends on the bases: WAIT_2 when no runner is on base, WAIT_1
		// otherwise.
		if (m_HDLSceneManager.GetAIPlayerManager().m_BaseRunnerManager.IsEmptyBaseRunner()) PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_WAIT_2, false);
		else PlayPitcherMotion(PLAYER_MOTION_TYPE.ePMT_P_WAIT_1, false);
		
		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_WAIT, false);
		PlayCatcherMotion(PLAYER_MOTION_TYPE.ePMT_C_WAIT, false);
	}	
	
	//////////////////////////////////////////////////////////////
	public void ActiveMainCamera()
	{
		// Batter mode hides the catcher. Pitcher and witness modes show it and apply its shadow,
		// and witness mode picks camera 1, 2 or 3 from witness camera index 0, 1 or 2.
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERA);
			m_PlayerCatcher.GetGameObject().SetActive(false);
			break;		
		case PLAY_SCENE_TYPE.ePST_WITNESS:
			// A witness camera index other than 0, 1 or 2 activates no camera, but the UI
			// adjustment and broadcast-camera shutdown below still run.
			if (m_HDLSceneManager.GetWitnessModeCamera() == 0) {
				m_CameraManager.ActiveCamera(eCameraType.eCT_WITNESS_MODE_CAMERA1);
				m_PlayerCatcher.GetGameObject().SetActive(true);
				m_PlayerCatcher.ApplyPJShadow();
			} else if (m_HDLSceneManager.GetWitnessModeCamera() == 1) {
				m_CameraManager.ActiveCamera(eCameraType.eCT_WITNESS_MODE_CAMERA2);
				m_PlayerCatcher.GetGameObject().SetActive(true);
				m_PlayerCatcher.ApplyPJShadow();
			} else if (m_HDLSceneManager.GetWitnessModeCamera() == 2) {
				m_CameraManager.ActiveCamera(eCameraType.eCT_WITNESS_MODE_CAMERA3);
				m_PlayerCatcher.GetGameObject().SetActive(true);
				m_PlayerCatcher.ApplyPJShadow();
			}
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCAMERA);
			m_PlayerCatcher.GetGameObject().SetActive(true);
			m_PlayerCatcher.ApplyPJShadow();
			break;
		}
		m_SceneUI.AdjustUI2Camera(); // 피드백 293번
		DeActiveBroadcastCamera();
	}
	
	public void ActiveMainCameraL()
	{
		// Left-hitter variant: only batter mode has its own L camera. Pitcher and witness both use
		// the pitcher camera with the catcher shown.
		switch (m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERAL);
			m_PlayerCatcher.GetGameObject().SetActive(false);
			break;		
		case PLAY_SCENE_TYPE.ePST_PITCHER:
		case PLAY_SCENE_TYPE.ePST_WITNESS:
			m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCAMERA);
			m_PlayerCatcher.GetGameObject().SetActive(true);
			m_PlayerCatcher.ApplyPJShadow();
			break;
		}
		m_SceneUI.AdjustUI2Camera(); // 피드백 293번
		DeActiveBroadcastCamera();
	}
	//===========================================
	private PLAYER_MOTION_TYPE GetBatterStrechMotion()
	{
		// Advances m_Batter_Strech_Motion through STRETCH, STRETCH_2, STRETCH_3 and back to
		// STRETCH, returning the new value. Any other stored value resets to STRETCH.
		switch (m_Batter_Strech_Motion)
		{
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2;
			return m_Batter_Strech_Motion;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3;
			return m_Batter_Strech_Motion;
		case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3:
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
			return m_Batter_Strech_Motion;
		default:
			m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;
			return m_Batter_Strech_Motion;
		}
	}
}
