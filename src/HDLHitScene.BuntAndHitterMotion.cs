/*
 * Resolves a bunt attempt into either a failed swing or a launched bunt ball, and picks the batter
 * motion, camera, crowd sound and camera-delay timing after a hit. The two bunt entry points share
 * the same checks: no dead ball, no earlier hit, a pitched ball present, timing inside the
 * configured window, and contact inside the batter's contact box. A successful bunt then turns
 * timing, contact and batter power into launch angles and a force. It destroys the pitched ball,
 * spawns the hit ball and writes the hit to the current game mode's temp store. The remaining
 * helpers turn the score gap into random chances and scale a hit's force and vertical angle by
 * force tier.
 */
using UnityEngine;


public partial class HDLHitScene : ClassObject
{
	//----------------------------------------------------------------------------
    // Bunt
	//----------------------------------------------------------------------------
	public void OnBuntByMotion()
	{
		// Player-driven bunt, aimed with the on-screen hit indicator. A dead ball or an already
		// resolved hit ends the call with no effect, so repeated calls within one pitch do
		// nothing.
		if( m_bDeadBall == true )
			return;
		
		if( m_SceneState.isHit )
			return;

		float fSZone_StartPerOne = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float fSZone_EndPerOne = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		
		// When no pitched ball exists, the bunt is only cosmetic: if the last motion was the bunt
		// stance, a whiff motion plays. isHit is not set, so a later call can still bunt once a
		// ball is in flight.
		if( GlobalData.GetPitcherThrowBall() == null ) 
		{
			// 배팅
			if(m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT)
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
				// 실패
				this.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			return;
		}
		
		// isHit is set before the timing and contact checks, so a bunt that fails those checks
		// still counts as this pitch's one attempt and blocks any later bunt call.
		m_SceneState.isHit	= true;

		Vector3 v3HitLocalPos = GlobalData.GetPitcherThrowBall().transform.position;
		
		float fBackLinePosZ = v3HitLocalPos.z;
		// Timing is the ball's distance along z from a line one unit short of the configured throw
		// distance. For example, with a throw distance of 18 and the ball at z = 16.5, the result
		// is |16.5 - 17| = 0.5.
		float fHitPercentOne = Utility.FABS(fBackLinePosZ - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f ));
		
		// Outside the configured start to end window, the bunt misses. With two strikes the out
		// motion plays and otherwise the whiff motion plays; the swing sound plays in both cases.
		if(fHitPercentOne < fSZone_StartPerOne || fHitPercentOne > fSZone_EndPerOne)
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
			// 실패
			if( 2 == m_HDLSceneManager.GetStrikeCount() )	PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			else											PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			
			return;
		}

		Vector3 v3HitPos = v3HitLocalPos;

		float fBatterContact = 0.0f;		

		// Contact uses the batter's split against the pitcher's throwing hand: the left split
		// against a left-handed pitcher, otherwise the right split.
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	fBatterContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else														fBatterContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();

		// The ball position is tested against the contact box around the UI hit indicator. A miss
		// here picks the same strike-dependent motion as a timing miss, but no swing sound plays.
		if( !GameRule.CheckContactBoxExtInside( fBatterContact, v3HitPos, m_SceneUI.GetHitIndicatorPosition()) )
		{
			// 실패
			if( 2 == m_HDLSceneManager.GetStrikeCount() )	PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			else											PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			return;
		}

		// Normalises timing into the window. For example, with a window of 0.2 to 0.8 and timing
		// 0.5, this gives (0.5 - 0.2) / 0.6 = 0.5. Because of the earlier window check it stays
		// between 0 and 1.
		float fPerTwo = (fHitPercentOne - fSZone_StartPerOne)/(fSZone_EndPerOne - fSZone_StartPerOne);

		float fLHValue = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), v3HitPos, m_SceneUI.GetHitIndicatorPosition(), fBatterContact);
		
		// Maps the normalised timing linearly onto -D..+D, where D is the configured gauge degree.
		// With D = 30, a value of 0 gives -30, 0.5 gives 0 and 1 gives +30; this offset is then
		// added to the contact-based left/right angle.
		float fLineDegreeOut = fPerTwo * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
		
		float fLRValue = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), v3HitPos, m_SceneUI.GetHitIndicatorPosition(), fBatterContact);
		fLRValue += fLineDegreeOut;
		
		// batter Power
		float fBatterPower = ((m_PlayerBatter.m_AIPlayerData.BatterPower() - 40) / 60.0f);
		// (power - 40) / 60 maps a power of 40..100 onto 0..1; for example, power 70 gives 0.5.
		// Mathf.Lerp clamps its factor, so power below 40 yields the configured minimum and power
		// above 100 the maximum.
		fBatterPower = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), fBatterPower);
		
		float fBatterPowerValue = fBatterPower * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);
		
		// The final force combines the pitch's throw force, the bunt-scaled batter power, the
		// pitch quality force and how well the ball sits in the contact box.
		float fOHitForce = GameRule.CalcHitPower(m_fThrowForce, fBatterPowerValue, m_fBallQualityForce, m_PlayerBatter.GetCardBaseInfo(), v3HitPos, m_SceneUI.GetHitIndicatorPosition(), fBatterContact);
															   
		float fHitForce = fOHitForce;
		
		// The pitched ball is destroyed before the hit ball is made. Its position was already
		// copied into v3HitLocalPos, a value-type Vector3, so the new ball still starts where the
		// pitch was.
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall(v3HitLocalPos, fLHValue, fLRValue, fHitForce, m_HDLSceneManager);
		
		// MonoBehaviour.Invoke looks up the method by name string, so renaming OnHitActiveCamera
		// on the scene manager would silently stop the camera switch.
		m_HDLSceneManager.Invoke("OnHitActiveCamera", 0.5f);
		
		this.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING, false);
		
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_BUNT);
		
		// Only this player path advances the league bunt mission and triggers the vibration
		// setting; the AI path does neither.
		if( GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
			GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_CHECK_BUNT, 1 );
		
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe == true )
			UnityToApp.Viration(100);

		m_HDLSceneManager.OnHitButton(m_PlayerBatter);

		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BUNT);

		// The hit is recorded with the true flag into the store for the current mode. Modes other
		// than league, battle and matchday record nothing.
		switch(GlobalData.g_eGameMode)
		{
		case (int)GAMEMODE.GAMEMODE_LEAGUE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.WriteData(v3HitPos, fLHValue, fLRValue, fHitForce, true);
				break;
		case (int)GAMEMODE.GAMEMODE_BATTLE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.WriteData(v3HitPos, fLHValue, fLRValue, fHitForce, true);
				break;
		case (int)GAMEMODE.GAMEMODE_MATCHDAY:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.WriteData(v3HitPos, fLHValue, fLRValue, fHitForce, true);
			break;
		}
	}
	
	/// <summary>
	/// AI-driven bunt. It follows the same steps as the player bunt but aims with
	/// m_AutoTrackingCurrPos instead of the UI hit indicator, and it skips the league mission and
	/// the vibration.
	/// </summary>
	public void OnBuntByAI()
	{
		if( m_bDeadBall == true )
			return;
		
		if( m_SceneState.isHit )
			return;
		
		float fSZone_StartPerOne = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float fSZone_EndPerOne = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		
		if( GlobalData.GetPitcherThrowBall() == null ) 
		{
			// 배팅
			if(m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_BUNT_HIT)
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
				// 실패
				this.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			}
			return;
		}
		
		m_SceneState.isHit	= true;
		
		Vector3 v3HitLocalPos = GlobalData.GetPitcherThrowBall().transform.position;
		
		float fBackLinePosZ = v3HitLocalPos.z;
		float fHitPercentOne = Utility.FABS(fBackLinePosZ - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1.0f ));
		
		if(fHitPercentOne < fSZone_StartPerOne || fHitPercentOne > fSZone_EndPerOne)
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
			// 실패
			if( 2 == m_HDLSceneManager.GetStrikeCount() )	PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			else											PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			
			return;
		}
		
		Vector3 v3HitPos = v3HitLocalPos;
		
		float fBatterContact = 0.0f;		
		
		if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() )	fBatterContact = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		else														fBatterContact = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		
		// The contact box is centred on the auto-tracking position, so the AI's accuracy depends
		// on how close that tracked point is to the ball.
		if( !GameRule.CheckContactBoxExtInside( fBatterContact, v3HitPos, m_AutoTrackingCurrPos ) )
		{
			// 실패
			if( 2 == m_HDLSceneManager.GetStrikeCount() )	PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_OUT, false);
			else											PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_HUTSWING, false);
			return;
		}
		
		float fPerTwo = (fHitPercentOne - fSZone_StartPerOne)/(fSZone_EndPerOne - fSZone_StartPerOne);
		
		float fLHValue = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), v3HitPos, m_AutoTrackingCurrPos, fBatterContact);
		
		float fLineDegreeOut = fPerTwo * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
		
		float fLRValue = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), v3HitPos, m_AutoTrackingCurrPos, fBatterContact);
		fLRValue += fLineDegreeOut;
		
		// batter Power
		float fBatterPower = ((m_PlayerBatter.m_AIPlayerData.BatterPower() - 40) / 60.0f);

		fBatterPower = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX), fBatterPower);
		
		float fBatterPowerValue = fBatterPower * LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BUNT_POWER_CALC);
		
		float fOHitForce = GameRule.CalcHitPower(m_fThrowForce, fBatterPowerValue, m_fBallQualityForce, m_PlayerBatter.GetCardBaseInfo(), v3HitPos, m_AutoTrackingCurrPos, fBatterContact);
		
		float fHitForce = fOHitForce;
		
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall(v3HitLocalPos, fLHValue, fLRValue, fHitForce, m_HDLSceneManager);
		
		m_HDLSceneManager.Invoke("OnHitActiveCamera", 0.5f);
		
		this.PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_SWING, false);
		
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_BUNT);

		m_HDLSceneManager.OnHitButton(m_PlayerBatter);

		m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BUNT);

		switch(GlobalData.g_eGameMode)
		{
		case (int)GAMEMODE.GAMEMODE_LEAGUE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.WriteData(v3HitPos, fLHValue, fLRValue, fHitForce, true);
				break;
		case (int)GAMEMODE.GAMEMODE_BATTLE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.WriteData(v3HitPos, fLHValue, fLRValue, fHitForce, true);
				break;
		case (int)GAMEMODE.GAMEMODE_MATCHDAY:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.WriteData(v3HitPos, fLHValue, fLRValue, fHitForce, true);
				break;
		}
	}
	
	/// <summary>
	/// Chooses the batter's follow-through motion, the camera handling and the delay before
	/// OnHitActiveCamera from the hit ball's physics. It reports through bHomeRun whether this hit
	/// was treated as a home run. The motion is started last, after all camera choices are made.
	/// </summary>
	private	void HitterPlayMotion(Vector3 impactPos, bool bFoul, out bool bHomeRun)
	{
		string			szHActiveName							= "OnHitActiveCamera";
		// These are the defaults: a 0.5 second delay and a normal swing, used for a fair hit that
		// neither clears the fence nor lands beyond 50 units.
		float			fHActiveTime							= 0.5f;
		bool			bDelayCamera							= false;
		PLAYER_MOTION_TYPE ePlayerMotionType							= PLAYER_MOTION_TYPE.ePMT_B_SWING;
		
		BALL_PHYSICS_STATUS	eBSState						= BALL_PHYSICS_STATUS.eBPS_NONE;
		BallPhysics3 pHItBall								= GlobalData.GetBallPhysic();
		
		float fLH											= pHItBall.GetLHDegree();
		float fLR											= pHItBall.GetLRDegree();
		
		E_COMMON_SOUND_EFFECT eSoundEffect					= E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1;
		
		// A crowd sound is queued only in the bottom inning. The top inning uses NONE, which the
		// check before playing skips.
		if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			eSoundEffect = E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4;
		}
		else
		{
			eSoundEffect = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		}
		
		// bHomeRun is assigned before any branch so the out parameter is set on every path.
		bHomeRun											= false;
		
		// IsOverFence also reports how the ball cleared the fence. Only the ZERO_IMPACT status
		// takes the fly-ball path; any other status goes to the ground home run branch.
		if( pHItBall.IsOverFence(out eBSState) )
		{
			if( BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT == eBSState )
			{
				float fImpactPosToZero						= Vector3.Distance(Vector3.zero, pHItBall.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
				
				// A fly ball whose zero-impact point lies more than 130 units from the origin
				// always becomes a home run, with a 2 second delayed home run camera.
				if( fImpactPosToZero > 130.0f )
				{
					fHActiveTime							= 2.0f;
					bDelayCamera							= true;
					bHomeRun								= true;
					
					ePlayerMotionType						= PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
					
				}
				else
				{
					// Closer fly balls are randomised: 70% get a power swing with a 1 second delay
					// and no home run flag, and the rest get the full home run treatment.
					if( Utility.CheckRandomPer100( 70.0f ) )	// 강하게 치고 2루에 떨어지는 홈런
					{
						fHActiveTime						= 1.0f;

						ePlayerMotionType					= PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
					}
					else								// 일반적인   홈런
					{
						fHActiveTime						= 2.0f;
						bDelayCamera						= true;
						bHomeRun							= true;
						
						ePlayerMotionType					= PLAYER_MOTION_TYPE.ePMT_B_HOMERUN_SWING;
					}
				}
			}
			else										//ground home run
			{
				fHActiveTime								= 1.0f;
				
				ePlayerMotionType							= PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;

				// The catcher is re-shown for this branch. The camera then traces the ball when
				// the left/right angle lies strictly between -47 and 47; otherwise positive angles
				// use the third-base camera and negative angles the first-base camera.
				m_PlayerCatcher.GetGameObject().SetActive(true);
				m_PlayerCatcher.ApplyPJShadow();
				
				// -47.0f  +47.0f
				if( fLR > -47.0f && fLR < 47.0f )
					m_CameraManager.SetTraceBall(true);
				else if( fLR > 0.0f )
					m_CameraManager.ActiveCamera(eCameraType.eCT_3BASECAMERA);
				else
					m_CameraManager.ActiveCamera(eCameraType.eCT_1BASECAMERA);
			}
		}
		else if( Vector3.Distance(Vector3.zero, impactPos) > 50.0f )
		{
			// A non-home-run hit landing more than 50 units from the origin gets a power swing.
			fHActiveTime									= 1.0f;
			
			ePlayerMotionType								= PLAYER_MOTION_TYPE.ePMT_B_POWER_SWING;
			
			// The 50% roll decides between ball tracing and showing the catcher. Either one
			// happens only when the vertical angle is in (4, 30) and the left/right angle is in
			// (-47, 47).
			if( Utility.CheckRandomPer100(50.0f) )		//hit자세에서 2루로 달림
			{
				if( fLH > 4.0f && fLH < 30.0f && fLR > -47.0f && fLR < 47.0f )
					m_CameraManager.SetTraceBall(true);
			}
			else										//hit 하자마자 2루로 달림
			{
				if( fLH > 4.0f && fLH < 30.0f && fLR > -47.0f && fLR < 47.0f )
				{
					m_PlayerCatcher.GetGameObject().SetActive(true);
					m_PlayerCatcher.ApplyPJShadow();
				}
			}
			
			if( !bFoul )
			{				
				// The delay is a fifth of the ball's live time, capped by the camera setting. For
				// example, a 4 second flight gives 0.8 seconds unless hitDelayMaxTime is lower.
				fHActiveTime								= Mathf.Min( m_CameraManager.CameraSetting.hitDelayMaxTime , pHItBall.GetLiveTime() * 0.2f);
				m_CameraManager.SetTarget( pHItBall.gameObject, (fLH > 10.0f), false );
				
				// The hit camera is not forced while the pitcher or witness-mode cameras are
				// active, so those views stay in place.
				if(m_CameraManager.GetCurrCameraType() !=  eCameraType.eCT_PITCHERCAMERA &&
				   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA1 && 
				   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA2 )
				{
					m_CameraManager.ActiveCamera( eCameraType.eCT_HIT_CAMERA );
				}
			}
		}
		else
		{
			if( !bFoul )
			{				
				fHActiveTime								= Mathf.Min( m_CameraManager.CameraSetting.hitDelayMaxTime , pHItBall.GetLiveTime()*0.2f );
				
				m_CameraManager.SetTarget( pHItBall.gameObject, (fLH > 10.0f), false );
				
				if(m_CameraManager.GetCurrCameraType() !=  eCameraType.eCT_PITCHERCAMERA &&
				   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA1 && 
				   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA2 )
				{
					m_CameraManager.ActiveCamera( eCameraType.eCT_HIT_CAMERA );
				}
				
				Debug.LogError(string.Format("LiveTime : " + pHItBall.GetLiveTime()));
			}
		}
		
		if( bFoul )
		{
			// A foul outside ±48 degrees skips the ball-following camera: it starts the state
			// timer, plays the foul swing motion and turns ball tracing off.
			if( fLR > 48.0f || fLR < -48.0f )
			{
				m_SceneState.m_StateTimer.Active		= true;
				ePlayerMotionType						= PLAYER_MOTION_TYPE.ePMT_B_FOUL_SWING;

				m_CameraManager.SetTraceBall(false);
			}
			else
			{
				// live_time 찾고
				fHActiveTime								= Mathf.Min( m_CameraManager.CameraSetting.hitDelayMaxTime , pHItBall.GetLiveTime()*0.2f );
				
				if( m_CameraManager.GetCurrCameraType() !=  eCameraType.eCT_PITCHERCAMERA && 
				   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA1 && 
				   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA2 )
				{
					m_CameraManager.SetTarget( pHItBall.gameObject, (fLH > 10.0f), true );
					m_CameraManager.ActiveCamera( eCameraType.eCT_HIT_CAMERA );
				}
				else
				{
					m_CameraManager.SetTarget( pHItBall.gameObject, (fLH > 10.0f), true );
				}
			}
			
			m_HDLSceneManager.m_MainUI.ShowUI_BroadCastCamera();
		}
		
		// This plays the bottom-inning crowd sound chosen at the start.
		if( eSoundEffect != E_COMMON_SOUND_EFFECT.e_CSE_NONE )
			CommonSoundManager.PlaySound( eSoundEffect );
		
		// A home run in the bottom inning adds the SP crowd sound.
		if( bHomeRun )
		{
			if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
			{
				eSoundEffect									= E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4;
				CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_SP );
			}
			else
			{
				eSoundEffect									= E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_PLAYERHIT_V14;
			}
		}
		
		// Only home run outcomes set bDelayCamera, so only they trigger the home run camera.
		if( bDelayCamera == true )
		{
			ActiveHomeRunCamera();
		}
		
		// For a foul seen from a camera other than pitcher or witness, the delayed camera switch
		// is skipped when the ball is over the fence. In every other case OnHitActiveCamera is
		// scheduled with the chosen delay.
		if( bFoul )
		{
			if( m_CameraManager.GetCurrCameraType() !=  eCameraType.eCT_PITCHERCAMERA && 
			   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA1 && 
			   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA2 )
			{
				if( !pHItBall.IsOverFence( out eBSState ) )
				{
					m_HDLSceneManager.Invoke( szHActiveName, fHActiveTime );
				}
			}
			else
			{
				m_HDLSceneManager.Invoke( szHActiveName, fHActiveTime );
			}
		}
		else
		{
			m_HDLSceneManager.Invoke( szHActiveName, fHActiveTime );
		}
		
		PlayHitterMotion(ePlayerMotionType, false);
	}
	
	/// <summary>
	/// Reorders the scores so the attacking team's score is compared with the other team's, then
	/// returns a random outcome whose chance grows with the absolute gap. DiffValue always holds
	/// that gap, even when the result is false.
	/// </summary>
	bool CalcHOGExecute(out int DiffValue)
	{
		int iAwayTeamPoint = 0;
		int iHomeTeamPoint = 0;
		
		TeamManager attackTeam = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam;
		
		if( attackTeam.GetDugOutType() == TEAM_TYPE.eTM_AWAY)
		{
			iAwayTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
			iHomeTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
		}
		else
		{
			iAwayTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
			iHomeTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
		}
		
		DiffValue = Utility.ABS( iAwayTeamPoint - iHomeTeamPoint );
		
		// from Diff Point HomeRun Execute
		if( DiffValue >= 11 )		return Utility.CheckRandomPer100(70.0f);
		// The chances by gap are: 11 or more gives 70%, 8 to 10 gives 50%, 5 to 7 gives 30%, 4
		// gives 20%, and 2 to 3 gives 10%. A gap of 0 or 1 always returns false; for example, a
		// gap of 6 rolls at 30%.
		if( DiffValue < 11 && DiffValue >= 8 )	return Utility.CheckRandomPer100(50.0f);
		if( DiffValue < 8 && DiffValue >= 5 )	return Utility.CheckRandomPer100(30.0f);
		if( DiffValue < 5 && DiffValue >= 4 )	return Utility.CheckRandomPer100(20.0f);
		if( DiffValue < 4 && DiffValue >= 2 )	return Utility.CheckRandomPer100(10.0f);
		
		return false;
	}
	
	/// <summary>
	/// Returns true only when the attacking team strictly leads; a tie or a deficit returns false.
	/// </summary>
	bool CalcIsWinTeam()
	{
		int iAwayTeamPoint = 0;
		int iHomeTeamPoint = 0;
		
		TeamManager attackTeam = m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam;
		
		if( attackTeam.GetDugOutType() == TEAM_TYPE.eTM_AWAY)
		{
			iAwayTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
			iHomeTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
		}
		else
		{
			iAwayTeamPoint = m_HDLSceneManager.m_HomeTeamPoint;
			iHomeTeamPoint = m_HDLSceneManager.m_AwayTeamPoint;
		}
		
		if( (iAwayTeamPoint - iHomeTeamPoint) > 0 )
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Whether bWin is true or false, the gap maps to these chances: 11 or more gives 70%, 8 to 10
	/// gives 60%, 5 to 7 gives 50%, 4 gives 40%, and 2 to 3 gives 30%. A gap below 2 returns false.
	/// </summary>
	bool CalcHODExecuteRate(int diffValue, bool bWin)
	{
		if( bWin == true )
		{
			if( diffValue >= 11 )		return Utility.CheckRandomPer100(70.0f);
			if( diffValue < 11 && diffValue >= 8 )	return Utility.CheckRandomPer100(60.0f);
			if( diffValue < 8 && diffValue >= 5 )	return Utility.CheckRandomPer100(50.0f);
			if( diffValue < 5 && diffValue >= 4 )	return Utility.CheckRandomPer100(40.0f);
			if( diffValue < 4 && diffValue >= 2 )	return Utility.CheckRandomPer100(30.0f);
		}
		else
		{
			if( diffValue >= 11 )		return Utility.CheckRandomPer100(70.0f);
			if( diffValue < 11 && diffValue >= 8 )	return Utility.CheckRandomPer100(60.0f);
			if( diffValue < 8 && diffValue >= 5 )	return Utility.CheckRandomPer100(50.0f);
			if( diffValue < 5 && diffValue >= 4 )	return Utility.CheckRandomPer100(40.0f);
			if( diffValue < 4 && diffValue >= 2 )	return Utility.CheckRandomPer100(30.0f);
		}
		
		return false;
	}
	
	/// <summary>
	/// Scales a hit by its force tier. Above 350, force is multiplied by 0.6, and a vertical angle
	/// in (5, 15] is also halved; for example, force 380 with angle 10 becomes 228 with angle 5.
	/// From 300 to 350 (300 excluded), angles under 60 grow by 1.5 and force drops by 0.8.
	/// </summary>
	void CalcHOGAdjustHitPos(Vector3 v3HitPos, float fLRValue, float fLHValue, float fHitForce, out float fOLRValue, out float fOLHValue, out float fOHitforce)
	{
		if( 400.0f < fHitForce )
		{
			if( 15.0f < fLHValue ) 				fHitForce = fHitForce * 0.6f;
			else if( 5.0f < fLHValue  )
			{
				fLHValue*=0.5f;
				fHitForce = fHitForce * 0.6f;
			}
			else										fHitForce = fHitForce * 0.6f;
		}
		else if( 400.0f >= fHitForce && fHitForce > 350.0f)
		{
			if( 15.0f < fLHValue ) 				fHitForce = fHitForce * 0.6f;
			else if( 5.0f < fLHValue ) 
			{
				fLHValue *= 0.5f;		
				fHitForce = fHitForce * 0.6f;									
			}
			else											fHitForce = fHitForce * 0.6f;
		}
		else if( 350.0f >= fHitForce && fHitForce > 300.0f)
		{
			if( fLHValue < 60.0f ) 	fLHValue*=1.5f;			
			fHitForce = fHitForce * 0.8f;
		}
		else if( fLHValue < 60.0f && fLHValue >= 30.0f ) 
		{
			// At 300 or below, the vertical angle picks the tier: [30, 60) scales the angle by 1.3
			// and the force by 0.9, while [10, 30) scales the angle by 0.7 and the force by 0.8.
			// For other angles, only a force above 250 is scaled by 0.8.
			fLHValue = fLHValue*1.3f;
			fHitForce = fHitForce * 0.9f;
		}
		else if( fLHValue < 30.0f && fLHValue >= 10.0f ) 
		{
			fLHValue = fLHValue*0.7f;
			fHitForce = fHitForce * 0.8f;
		}
		else if( 250.0f < fHitForce ) fHitForce = fHitForce * 0.8f;
		
		// The left/right angle is returned exactly as passed in; only the vertical angle and the
		// force are adjusted.
		fOLRValue = fLRValue;
		fOLHValue = fLHValue;
		fOHitforce = fHitForce;
	}

	/// <summary>
	/// Projects the first-base position and the hit position onto the ground (x, z) plane and
	/// returns Utility.Vector2Angle of the two points.
	/// </summary>
	float CalcHOG2AIHitFoul(AIPlayer aiPlayer, Vector3 v3HitPos)
	{
		Vector3 v3BasePos = aiPlayer.GetAIManager().m_Base1st.transform.position;
		
		Vector2 v2BasePos = new Vector2(v3BasePos.x, v3BasePos.z);
		Vector2 v2HitPos = new Vector2(v3HitPos.x, v3HitPos.z);
		
		float distance = Utility.Vector2Angle(v2HitPos, v2BasePos);
		
		return distance;
	}
}
