/*
 * Resolves a batter's swing into either a miss animation or a batted ball, for both the user's
 * swing and the AI's swing, and forwards base-running, bunt and debug-tool inputs to the scene
 * manager. OnHitByMotion_New and OnHitAI each check the tutorial step and per-pitch flags first.
 * They then measure the pitched ball's depth against the configured timing window and its position
 * against a contact box. From that they either play a miss motion or derive a launch height angle,
 * a left-right angle and a force, which GlobalData.MakeSMBall turns into a flying ball before
 * OnHitButton reports it to the scene manager. Both paths set m_SceneState.isHit, which later
 * calls read to refuse a second swing or a bunt change on the same pitch, and debug and tutorial
 * overrides are applied after the computed values so they take precedence.
 */
using UnityEngine;

public partial class HDLHitScene : ClassObject
{
	public void OnHitByMotion_New()
	{
		// Set only in the HIT_CODE2 step of the attack tutorial. In that step the dead-ball and
		// already-hit guards, the no-ball swing, the timing window and the contact-box check are
		// all bypassed so the scripted hit is made.
		bool isCollectionHitCodeTuto = false;

		if (Singlton<TutoManager>.I.GetActive() == true && 
			Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
		{
			var senarioIdx = Singlton<TutoManager>.I.GetSenarioIdx();
			if (senarioIdx == eTutorial_Offence.HIT_CODE2)
			{
				isCollectionHitCodeTuto = true;
			}
		}
		// Outside that step, a dead ball or a swing already made on this pitch ends the call with
		// no effect, so one pitch yields at most one swing.
		if (isCollectionHitCodeTuto == false)
		{
			if (m_bDeadBall == true)
				return;

			if (m_SceneState.isHit == true)
				return;
		}


		float Zone_Start = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float Zone_End = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);

		// Marked before the ball is checked, so even a swing with no pitch in flight counts as
		// this pitch's swing, and later calls such as OnStartBuntAI return early.
		m_SceneState.isHit = true;

		// No pitched ball exists. A swing is shown only when the batter's last motion was the hit
		// motion; it is always reported as a slow swing, and no ball is created.
		if (isCollectionHitCodeTuto == false && GlobalData.GetPitcherThrowBall() == null)
		{
			if (m_PlayerBatter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
			{	
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
				
				// With two strikes a miss plays one of two swing-out motions, chosen 50/50 because
				// Random.Range(0f, 2f) falls below 1 about half the time. Otherwise the default
				// miss motion is recorded as the current batter motion.
				if(m_HDLSceneManager.GetStrikeCount() == 2)
				{
					if(Random.Range(0f,2f)< 1f)
					{
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
					}
					else
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
				}
				else
				{
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
					CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;

					// MonoBehaviour.Invoke calls the method of that name on the scene manager
					// after 0.8 seconds, letting the miss motion play before the batter camera
					// switches. The name is a string, so renaming that method breaks this call
					// without a compile error.
					m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
				}

				m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_SLOW);
			}
			return;
		}

		Vector3 pos = GlobalData.GetPitcherThrowBall().transform.position;

		// Absolute depth of the ball from a plane one unit short of the throw distance. For
		// example, a throw distance of 18.44 and a ball z of 17.0 give 0.44. It is compared with
		// the timing window and later becomes the timing ratio.
		float BALL_POSZ = Utility.FABS(pos.z-(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE)-1f));
		// The side of the plate the ball is on, relative to the batter's handedness, picks the
		// miss motion below.
		BALL_POS hutSwingType = GameRule.GetHutSwingType(pos.x, m_PlayerBatter.IsLeftHitter());
		
		// Timing check, skipped by the auto-hit tool flag and by the tutorial. A depth below
		// Zone_Start is reported as too early and a depth above Zone_End as too late, and either
		// one turns the swing into a miss.
		if (false == isCollectionHitCodeTuto && false == m_bAutoHit)
		{
			if( BALL_POSZ < Zone_Start || BALL_POSZ > Zone_End)
			{	
				if(BALL_POSZ < Zone_Start) {
					m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_FAST);
				} 
				else if(BALL_POSZ > Zone_End) {
					m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_SWING_SLOW);
				}

				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);

				if(m_HDLSceneManager.GetStrikeCount() == 2)
				{
					if(Random.Range(0f,2f)< 1f)
					{
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
					}
					else
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
				}
				else
				{		
					// Left, centre and right map to three different miss motions; any other
					// BALL_POS value plays no motion.
					switch(hutSwingType)
					{
					case BALL_POS.eBP_LEFT:
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
						CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;
						
						m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
						
						break;
					case BALL_POS.eBP_CENTER:
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
						CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3;
						
						m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
						
						break;
					case BALL_POS.eBP_RIGHT:
						PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
						CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2;
						m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);
						
						break;
					}
				}
				return;
			}
		}
		
		// Contact box size comes from the batter's contact stat against the pitcher's throwing
		// hand.
		float BoxExt = 0.0f;

		if(m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand())
		{
			BoxExt = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		}
		else
		{
			BoxExt = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		}

		Vector3 ballPos = pos;

		// Second check: a ball that is on time but outside the contact box around the on-screen
		// hit indicator is a miss, with the same motions as the timing miss.
		if (false == isCollectionHitCodeTuto &&
			false == GameRule.CheckContactBoxExtInside(
				BoxExt, 
				ballPos,
				m_SceneUI.GetHitIndicatorPosition()))
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);

			if(m_HDLSceneManager.GetStrikeCount() == 2)
			{
				if(Random.Range(0f,2f)< 1f)
				{
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
				}
				else
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
			}
			else
			{

				switch(hutSwingType)
				{
				case BALL_POS.eBP_LEFT:
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
					CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1;
					
					m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);

					break;
				case BALL_POS.eBP_CENTER:
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
					CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3;

					m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);

					break;
				case BALL_POS.eBP_RIGHT:
					PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
					CURRENT_BATTER_MOTION = PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2;
					m_HDLSceneManager.Invoke("OnActiveBatterCamera", 0.8f);

					break;
				}
			}
			return;
		}

		float fTotalBattingPoint = 0;

		float fHitPow = 0f;
		float fBallLRPoint = 0;
		float fBallLHPoint = 0;

		// Stats on the 40 to 100 scale map to 0 to 1; for example, speed 85 gives 0.75 and pitch
		// value 70 gives 0.5.
		float fSpeedDefPoint = (m_PlayerPitcher.m_AIPlayerData.PitcherSpeed() - 40f) / 60f;		// 40~100 
		float fPitchDefPoint = (m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetPitcherPitchValue((BPLAYER_PITCH)m_BallType) - 40f) / 60f;	// 40~100 

		// The pitch penalty grows with the sine of speed times pitch quality and is subtracted
		// from a base constant, so a faster, better pitch leaves a smaller factor. With the values
		// above, the sine is about 0.366 before it is scaled by the table constant.
		float fBallSpeedPointDeficiency = Mathf.Sin(fSpeedDefPoint * fPitchDefPoint)* m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.pitCorrection_throwPitch_2);
		fBallSpeedPointDeficiency  =  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.pitCorrection_throwPitch_1) - fBallSpeedPointDeficiency;

		// Batter power on the same 40 to 100 scale is passed through a sine, then scaled and
		// offset by two table constants to give the contact factor.
		float fContactPointDef = (m_PlayerBatter.m_AIPlayerData.BatterPower() - 40f) / 60f;		// 40~100 
		float fContactPoint = Mathf.Sin(fContactPointDef)* m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_Power_1) +  m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_Power_2) ;

		// These error-level logs trace each intermediate value of the calculation to the console.
		Debug.LogError("---------------------------------------------------------------------");

		Debug.LogError("타자 파워는 :" +  m_PlayerBatter.m_AIPlayerData.BatterPower() + "입니다. 보정 포인트 값은 : "+ fContactPoint);
		Debug.LogError("투수의 구속은 : " + m_PlayerPitcher.m_AIPlayerData.PitcherSpeed() + ", 구질 능력치는 : " 
			+ m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetPitcherPitchValue((BPLAYER_PITCH)m_BallType) +"입니다. 이에따른 타자의 포인트 값은 : " + fBallSpeedPointDeficiency);

		// A bad release scales the pitch factor once more by its own table constant.
		if(m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD)
		{
			Debug.LogError("배드 릴리즈이기 때문에 추가 보정됩니다.");
			fBallSpeedPointDeficiency *= m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.pitCorrection__throwPitch_ReleseBad);
		}

		// Offset of the ball from the hit indicator: x is the left-right miss and y the up-down
		// miss.
		Vector3 vDistance = ballPos - (Vector3)m_SceneUI.GetHitIndicatorPosition();

		// The full contact radius grows with the contact stat from the configured minimum to the
		// maximum. Mathf.Lerp clamps its fraction, so stats outside 40 to 100 stay at the ends.
		float baseDistance = Mathf.Lerp(
			LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN),
			LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX),
			(BoxExt - 40.0f) / 60.0f);
		float temp_LR = baseDistance - Mathf.Abs(vDistance.x);
		float temp_LH = baseDistance - Mathf.Abs(vDistance.y);

		Debug.LogError("배트위치와 공의 상하 거리값은  : " + vDistance.y + ", 좌우 거리값은  : " + vDistance.x);

		// Each ratio is the remaining margin divided by the radius, clamped by Lerp; for example,
		// radius 0.2 and a vertical miss of 0.05 give 0.75. The left-right ratio only falls to
		// 0.5, so a sideways miss costs at most half the point, while a vertical miss at the edge
		// gives zero.
		float fSpeedPointFieldRatio = Mathf.Lerp(0f, 1f, temp_LH / baseDistance);
		float fSpeedPointFieldRatio_LR = Mathf.Lerp(0.5f, 1f, temp_LR / baseDistance);
		
		Debug.LogError("그에 따라 상하 포인트 보정값은 : " + fSpeedPointFieldRatio + ", 좌우 포인트 보정값: "
			+ fSpeedPointFieldRatio_LR);



		// Product of the four factors. The trace treats 1 or more as the best contact, and the
		// force Lerp below clamps it to 0 to 1.
		fTotalBattingPoint = fContactPoint *   fBallSpeedPointDeficiency *fSpeedPointFieldRatio*fSpeedPointFieldRatio_LR;

		Debug.LogError("결과적으로 계산된 포인트는 :" + fTotalBattingPoint+ "입니다. 1이상일 때 최고의 타구가 나옵니다.");

		//HitForce

		if (vDistance.y < 0.02f)
		{
			// Ball less than 0.02 above the indicator: the launch angle rises from -20 to 45
			// degrees with the square of the vertical ratio. For example, ratio 0.75 squares to
			// 0.5625 and gives about 16.6 degrees, and the force then runs from about 128 to 322
			// as the batting point goes from 0 to 1.
			fBallLHPoint = Mathf.Lerp(-20f, 45f, fSpeedPointFieldRatio*fSpeedPointFieldRatio);
			
			float Foce_Good = Mathf.Lerp(350f, 300f,(fBallLHPoint + 20f)/65f);
			float Foce_Bad = Mathf.Lerp(100f, 150f,(fBallLHPoint + 20f)/65f);
			
			Debug.LogError("공의 상단을 쳤습니다. 타구와의 상하 위치 차이(" + fSpeedPointFieldRatio + ")에 따라 계산된 높이 각도는 :" + fBallLHPoint);
			fHitPow = Mathf.Lerp(Foce_Bad, Foce_Good, fTotalBattingPoint);

			Debug.LogError("그 높이에서 최고의 파워는  :" + Foce_Good+"최악의 파워는 :"+ Foce_Bad + ", 결과값은 :" + fHitPow);
		}
		else
		{
			// Ball higher above the indicator: the angle falls from 85 to 45 degrees as the ratio
			// improves, so poor vertical contact pops the ball up, and both force bounds drop as
			// the angle rises. Both branches give 45 degrees at a perfect ratio.
			fBallLHPoint = Mathf.Lerp(85f, 45f, fSpeedPointFieldRatio*fSpeedPointFieldRatio);
			
			float Foce_Good = Mathf.Lerp(350f, 150f,(fBallLHPoint-45f)/40f);
			float Foce_Bad = Mathf.Lerp(150f, 50f,(fBallLHPoint-45f)/40f);
			
			Debug.LogError("공의 하단을 쳤습니다. 타구와의 상하 위치 차이(" + fSpeedPointFieldRatio + ")에 따라 계산된 높이 각도는 :" + fBallLHPoint);
			fHitPow = Mathf.Lerp(Foce_Bad, Foce_Good, fTotalBattingPoint);
			
			Debug.LogError("그 높이에서 최고의 파워는  :" + Foce_Good+"최악의 파워는 :"+ Foce_Bad + ", 결과값은 :" + fHitPow);
		}




		//HitTiming
		
		float ratio = (BALL_POSZ - Zone_Start) / (Zone_End - Zone_Start);

		// The timing ratio places the depth in the window, with 0 at Zone_Start and 1 at Zone_End.
		// It can leave that range when the tool flag or the tutorial skipped the window check, in
		// which case Lerp clamps it. For a right-handed batter, 0 gives -60 degrees, 0.5 gives -15
		// and 1 gives 60, so 0.75 gives 22.5; a left-handed batter gets the mirror: 60, 15 and
		// -60.
		if (m_PlayerBatter.IsLeftHitter())
		{
			if (ratio > 0.5f)
			{
				fBallLRPoint = Mathf.Lerp(15f, -60f, (ratio - 0.5f) * 2f);
			}
			else
			{
				fBallLRPoint = Mathf.Lerp(60f, 15f, (ratio) * 2f);
			}
		}
		else
		{
			if (ratio > 0.5f)
			{
				fBallLRPoint = Mathf.Lerp(-15f, 60f, (ratio - 0.5f) * 2f);
			}
			else
			{
				fBallLRPoint = Mathf.Lerp(-60f, -15f, (ratio) * 2f);
			}
		}

		Debug.LogError("타격 가능한 범위에서 히트 타이밍의 비율값은 : " + ratio + ", 그에따른 좌우 각도는 : " + fBallLRPoint);
		Debug.LogError("빨리 칠 수록 당겨치는 방향, 늦게 칠 수록 밀어치는 방향 입니다.");
		Debug.LogError("---------------------------------------------------------------------");


		// The debug override from the scene manager replaces the computed angles and force. The
		// position is replaced only when a non-zero HitPos was set, unlike on the AI path.
		if (m_HDLSceneManager.HitPosSetting)
		{
			if (m_HDLSceneManager.HitPos != Vector3.zero)
			{
				ballPos = m_HDLSceneManager.HitPos;
			}

			fBallLHPoint = m_HDLSceneManager.HitPos_LH;
			fBallLRPoint = m_HDLSceneManager.HitPos_LR;
			fHitPow = m_HDLSceneManager.HitPos_FORCE;
		}

		// Attack tutorial steps replace the values last, so they win over the debug override; any
		// step other than the two hit-code steps gets a strong default hit.
		if (Singlton<TutoManager>.I.GetActive() == true && 
			Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK )
		{
			var senarioIdx = Singlton<TutoManager>.I.GetSenarioIdx();
			if (senarioIdx == eTutorial_Offence.HIT_CODE)
			{
				fBallLHPoint = 20f;
				fBallLRPoint = -40f;
				fHitPow = 300f;
			}
			else if (senarioIdx == eTutorial_Offence.HIT_CODE2)
			{
				fBallLHPoint = 22f;
				fBallLRPoint = 44f;
				fHitPow = 270f;
			}
			else
			{
				fBallLHPoint = 30f;
				fBallLRPoint = 10f;
				fHitPow = 500f;
			}
		}

		// The batting point goes on to pick the hit sound and the vibration strength.
		CreateHitBall(ballPos, fBallLHPoint, fBallLRPoint, fHitPow, fTotalBattingPoint);

		// The large hit effect is cleared on every hit and shown again only for a high, hard ball,
		// a lower but harder ball, or a batting point above 0.95. For example, 25 degrees at force
		// 260 qualifies, but 15 degrees at 300 does not unless the point exceeds 0.95.
		m_HDLSceneManager.SetEffHitLarge(false, Vector3.zero);

		if ((fBallLHPoint > 20 && fHitPow > 250) ||
			(fBallLHPoint > 10 && fHitPow > 350) ||
			fTotalBattingPoint > 0.95f)
		{
			m_HDLSceneManager.SetEffHitLarge(true, ballPos);
		}
		
		// The hit is stored in the per-mode temporary store for league, battle and match-day
		// games; other modes store nothing.
		switch (GlobalData.g_eGameMode)
		{
		case (int)GAMEMODE.GAMEMODE_LEAGUE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.WriteData(ballPos, fBallLHPoint, fBallLRPoint, fHitPow, true);
			break;

		case (int)GAMEMODE.GAMEMODE_BATTLE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.WriteData(ballPos, fBallLHPoint, fBallLRPoint, fHitPow, true);
			break;

		case (int)GAMEMODE.GAMEMODE_MATCHDAY:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.WriteData(ballPos, fBallLHPoint, fBallLRPoint, fHitPow, true);
			break;
		}
		
		// The crowd sound only plays in the bottom half of an inning.
		if (m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM) {
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4);
		}
	}

	/// <summary>
	/// Turns launch values into a flying ball: the pitched ball is destroyed first, then MakeSMBall
	/// builds the batted ball from position, height angle, left-right angle and force.
	/// fTotalBattingPoint defaults to 0, which makes the sound depend only on whether a home run
	/// results.
	/// </summary>
	public void CreateHitBall(Vector3 HitPos, float fLHValue, float fLRValue, float fHitForceRandom, float fTotalBattingPoint = 0f)
	{
		GlobalData.DestroyPitcherThrowBall();
		
		GlobalData.MakeSMBall(HitPos, fLHValue, fLRValue, fHitForceRandom, m_HDLSceneManager);
		
		// Only in builds where this check is true, the launch values are written to the report log
		// in a form that can be pasted back as code, and shown on a BattedBallLog label if such an
		// object exists in the scene.
		if (HiveManager.IsCheetVersion() == true)
		{
			string strTemp = System.String.Format(
				"OnHitByMotion SMBall Info HitPos = new Vector3({0}f,{1}f,{2}f); " +
				"fLHValue = {3}f; " +
				"fLRValue = {4}f; " +
				"fHitForceRandom = {5}f; ",
				HitPos.x, HitPos.y, HitPos.z,
				fLHValue, fLRValue,
				fHitForceRandom);
			
			LEVEL_MANAGER.ReportLogFile(strTemp);
			
			strTemp = System.String.Format(
				"^&HitPos = ({0}f,{1}f,{2}f)" +
				"^&LHValue = {3}f" +
				"^&LRValue = {4}f" +
				"^&HitForce = {5}f",
				HitPos.x, HitPos.y, HitPos.z,
				fLHValue, fLRValue,
				fHitForceRandom);
			GameObject goTemp = GameObject.Find("BattedBallLog");
			if (goTemp != null)
				goTemp.GetComponent<UILabel>().text = "Batted Ball Log : " + Utility.GetLinePeedText(strTemp);
		}
		
		
		// Impact position, foul check and batter follow-through are queried after the new ball is
		// made; HitterPlayMotion reports through hr whether the result is a home run.
		Vector3 ImpactPos = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		bool bFoul = GameRule.CheckFoulBall();
		bool hr = false;
		
		
		HitterPlayMotion(ImpactPos, bFoul, out hr);
		
		
		// A positive point picks the sound by tier, with thresholds above 0.8, 0.5 and 0.3 and the
		// weakest sound otherwise; for example, 0.6 plays the second tier.
		if (fTotalBattingPoint > 0f)
		{
			if (fTotalBattingPoint > 0.8f)
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
			else if (fTotalBattingPoint > 0.5f)
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
			else if (fTotalBattingPoint > 0.3f)
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
			else
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT4);
		}
		else
		{
			if (hr == true)
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
			else
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
		}
		
		// When vibration is on in the game settings, a home run vibrates for 500 and other hits
		// for 500 times the point, truncated. For example, 0.6 gives 300, and a point of 0 or less
		// gives 0 or less.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe == true)
		{	
			if (hr == true)
				UnityToApp.Viration(500);
			else
			{
				UnityToApp.Viration((int)(500f * fTotalBattingPoint));	
			}
		}

		
		// The scene manager is told of the hit only after the ball, the motion and the feedback
		// are in place.
		m_HDLSceneManager.OnHitButton(m_PlayerBatter);
	}
	
	/// <summary>
	/// AI swing: returns true only when a batted ball was created, and false for a skipped swing or
	/// a miss. The contact box is centred on m_AutoTrackingCurrPos instead of the hit indicator,
	/// and the angles and force come from GameRule helpers rather than from the user-swing formula.
	/// </summary>
	public bool OnHitAI()
	{
		var isPowerGaugaTuto = false;
		var isCollectionHitCodeTuto = false;

		if (Singlton<TutoManager>.I.GetActive() == true && 
		    Singlton<TutoManager>.I.GetTutoType() == eTutoType.DEFENCE )
		{
			var senarioIdx = Singlton<TutoManager>.I.GetSenarioIdx();

			// These defence tutorial steps force a swing whatever the swing flags say. The last
			// three also force a centred miss; the first two hit their scripted balls below.
			if (senarioIdx == eTutorial_Defence.GAUGE_2 ||
			    senarioIdx == eTutorial_Defence.CPU_BALL_CODE1 ||
			    senarioIdx == eTutorial_Defence.CPU_BALL_CODE2 ||
			    senarioIdx == eTutorial_Defence.MISS_GAUGE ||
			    senarioIdx == eTutorial_Defence.IS_MISS_GAUGE2)
			{
				isPowerGaugaTuto = true;

				if (senarioIdx == eTutorial_Defence.CPU_BALL_CODE2 ||
				    senarioIdx == eTutorial_Defence.MISS_GAUGE ||
					senarioIdx == eTutorial_Defence.IS_MISS_GAUGE2)
				{
					isCollectionHitCodeTuto = true;
				}
			}
		}

		// Outside the forced tutorial steps, the AI swings only when m_bAISwing is set, the pitch
		// is not a dead ball, and it has not already hit on this pitch. m_bAIHit then blocks any
		// repeat call.
		if (isPowerGaugaTuto == true)
		{
			m_bAIHit = true;
		}
		else
		{
			if (m_bDeadBall == true)
			{
				return false;		
			}
			
			if (m_bAIHit == true)
			{
				return false;
			}
			
			if (m_bAISwing == false)
			{
				return false;
			}

			m_bAIHit = true;
		}

		m_SceneState.isHit = true;
		
		float Zone_Start = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE);
		float Zone_End = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE);
		
		Vector3 pos = GlobalData.GetPitcherThrowBall().transform.position;
		
		// Same depth measure as the user swing, but there is no timing-window miss on this path,
		// so depth only feeds the left-right angle.
		float BALL_POSZ = Utility.FABS(pos.z - (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_THROW_DISTANCE) - 1f));
		
		float fBallLRPoint = 0;
		float fBallLHPoint = 0;
		
		Vector3 ballPos = pos;
		
		BALL_POS hutSwingType = GameRule.GetHutSwingType(pos.x, m_PlayerBatter.IsLeftHitter());
		
		float BoxExt = 0.0f;
		
		if (m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand()) {
			BoxExt = m_PlayerBatter.m_AIPlayerData.BatterContactL();
		} else {
			BoxExt = m_PlayerBatter.m_AIPlayerData.BatterContactR();
		}


		// The three forced-miss tutorial steps play a centred miss, and the two scripted-hit steps
		// skip the contact check entirely. In every other case, a ball outside the contact box is
		// a miss.
		if (true == isPowerGaugaTuto)
		{
			if (true == isCollectionHitCodeTuto)
			{
				hutSwingType = BALL_POS.eBP_CENTER;	// 정면으로 타격
				DoHutswing(hutSwingType);
				return false;
			}
		}
		else if (false == GameRule.CheckContactBoxExtInside(
					BoxExt,
					ballPos,
					m_AutoTrackingCurrPos))
		{
			DoHutswing(hutSwingType);
			return false;
		}

		float ratio = (BALL_POSZ - Zone_Start) / (Zone_End - Zone_Start);
		
		fBallLHPoint = GameRule.CalcContactZoneOutLHHitAngle(
			m_PlayerBatter.GetCardBaseInfo(),
			ballPos,
			m_AutoTrackingCurrPos,
			BoxExt);

		// The left-right base angle spreads the timing ratio, unclamped, across plus or minus the
		// configured gauge degree; for example, 45 degrees and ratio 0.25 give -22.5. The contact
		// offset from GameRule is then added.
		fBallLRPoint = ratio * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2) - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);
		fBallLRPoint += GameRule.CalcContactZoneOutLRHitAngle(
			m_PlayerBatter.GetCardBaseInfo(),
			ballPos,
			m_AutoTrackingCurrPos,
			BoxExt);


		// Batter power on the 40 to 100 scale chooses a force between the configured minimum and
		// maximum, clamped by Lerp. GameRule combines it with the throw force, the ball quality
		// and the contact offset.
		float fBatterPowerRatio = (m_PlayerBatter.m_AIPlayerData.BatterPower() - 40f) / 60f;
		float fBatterPower = Mathf.Lerp(
			LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN),
			LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX),
			fBatterPowerRatio);
		
		float fHitForce = GameRule.CalcHitPower(
			m_fThrowForce,
			fBatterPower,
			m_fBallQualityForce,
			m_PlayerBatter.GetCardBaseInfo(),
			ballPos,
			m_AutoTrackingCurrPos,
			BoxExt);


		float fHitForceRandom = fHitForce;


		// Overrides apply in rising priority: the debug hit position, then the fixed code hit from
		// the tool flag, then the scripted tutorial hits. Here the debug position replaces ballPos
		// even when it is zero.
		if (m_HDLSceneManager.HitPosSetting)
		{
			ballPos = m_HDLSceneManager.HitPos;
			fBallLHPoint = m_HDLSceneManager.HitPos_LH;
			fBallLRPoint = m_HDLSceneManager.HitPos_LR;
			fHitForceRandom = m_HDLSceneManager.HitPos_FORCE;
		}

		if (GetAICodeHit())
		{
			ballPos = new Vector3(0.1213962f, 0.7457165f, 0.1165085f);
			fBallLHPoint = -9.06187f;
			fBallLRPoint = -20.13906f;
			fHitForceRandom = 415.162f;
		}

		if (true == isPowerGaugaTuto)
		{
			if (Singlton<TutoManager>.I.GetSenarioIdx() == eTutorial_Defence.GAUGE_2)
			{
				fBallLHPoint = 20f;
				fBallLRPoint = 20f;
				fHitForceRandom = 270f;
			}
			else if (Singlton<TutoManager>.I.GetSenarioIdx() == eTutorial_Defence.CPU_BALL_CODE1)
			{
				fBallLHPoint = -10f;
				fBallLRPoint = -18f;
				fHitForceRandom = 275f;
			}
		}

		// Same ball creation and debug logging as CreateHitBall, plus a line naming the runner on
		// each base and the batter.
		GlobalData.DestroyPitcherThrowBall();
		GlobalData.MakeSMBall(ballPos, fBallLHPoint, fBallLRPoint, fHitForceRandom, m_HDLSceneManager);
		
		if (HiveManager.IsCheetVersion() == true)
		{
			string strTemp = System.String.Format(
				"OnHitByAI SMBall Info HitPos = new Vector3({0}f,{1}f,{2}f); " +
				"fLHValue = {3}f; " +
				"fLRValue = {4}f; " +
				"fHitForceRandom = {5}f; ",
				ballPos.x, ballPos.y, ballPos.z,
				fBallLHPoint, fBallLRPoint,
				fHitForceRandom);
			
			LEVEL_MANAGER.ReportLogFile(strTemp);
			
			strTemp = System.String.Format(
				"1Base Runner : {0}, 2Base Runner : {1}, 3Base Runner : {2}, Batter : {3}",
				m_HDLSceneManager.GetRunnerName( AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER ),
				m_HDLSceneManager.GetRunnerName( AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER ),
				m_HDLSceneManager.GetRunnerName( AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER ),
				m_PlayerBatter.GetCardBaseInfo().GetName()
				);
			LEVEL_MANAGER.ReportLogFile(strTemp);
			
			strTemp = System.String.Format(
				"^&HitPos = ({0}f,{1}f,{2}f)" +
				"^&LHValue = {3}f" +
				"^&LRValue = {4}f" +
				"^&HitForce = {5}f",
				ballPos.x, ballPos.y, ballPos.z,
				fBallLHPoint, fBallLRPoint,
				fHitForceRandom);
			GameObject goTemp = GameObject.Find("BattedBallLog");
			if (goTemp != null)
				goTemp.GetComponent<UILabel>().text = "Batted Ball Log : " + Utility.GetLinePeedText(strTemp);
		}
		
		
		Vector3 ImpactPos = GlobalData.GetBallPhysic().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		
		bool bFoul = GameRule.CheckFoulBall();
		bool hr = false;
		
		
		HitterPlayMotion(ImpactPos, bFoul, out hr);
		
		// Sound order: a home run comes first, then a ball inside the inner contact box, where
		// guess mode earns the strongest sound; anything else gets the weakest sound used here.
		if (hr == true)
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
		}
		else
		{
			if (GameRule.CheckContactBoxInside(
					BoxExt,
					ballPos,
					m_AutoTrackingCurrPos))
			{
				if (m_SceneState.CurHitterMode() == HDLS_HITTER_MODE.eHDLS_HM_GUESS)
				{
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
				}
				else
				{
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
				}
			}
			else
			{
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
			}
		}
		
		// The batting area is shown again after the AI hit, as it is after a miss in DoHutswing.
		m_SceneUI.SetActiveBattingArea(true);
		
		m_HDLSceneManager.OnHitButton(m_PlayerBatter);
		
		// Unlike the user path, here the scene manager hears of the hit before the hit record is
		// stored.
		switch (GlobalData.g_eGameMode)
		{
		case (int)GAMEMODE.GAMEMODE_LEAGUE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.WriteData(ballPos, fBallLHPoint, fBallLRPoint, fHitForceRandom, true);
			break;
			
		case (int)GAMEMODE.GAMEMODE_BATTLE:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.WriteData(ballPos, fBallLHPoint, fBallLRPoint, fHitForceRandom, true);
			break;
			
		case (int)GAMEMODE.GAMEMODE_MATCHDAY:
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.WriteData(ballPos, fBallLHPoint, fBallLRPoint, fHitForceRandom, true);
			break;
		}
		
		return true;
	}

	/// <summary>
	/// bCross picks a cross-fade into the motion instead of an immediate switch.
	/// </summary>
	public void PlayPitcherMotion(PLAYER_MOTION_TYPE MotionType, bool bCross)
	{
		if (bCross) {
			m_PlayerPitcher.CrossFadeAnimation(MotionType);
		} else {
			m_PlayerPitcher.PlayAnimation(MotionType);
		}
	}
	
	void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType)
	{
		m_PlayerCatcher.PlayAnimation(MotionType);		
	}

	public void PlayCatcherMotionEx()
	{
		m_PlayerCatcher.PlayAnimation(m_CurCatcherMotion);		
	}

	/// <summary>
	/// bQueue queues the motion after the current one instead of playing it now; the swing code
	/// here always passes false.
	/// </summary>
	public void PlayHitterMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
	{	
		if(bQueue) {
			m_PlayerBatter.QueueAnimation(MotionType);
		} else {
			m_PlayerBatter.PlayAnimation(MotionType);	
		}
	}

	/// <summary>
	/// Overload of the single-argument PlayCatcherMotion that can queue the motion instead.
	/// </summary>
	void PlayCatcherMotion(PLAYER_MOTION_TYPE MotionType, bool bQueue)
	{
		if(bQueue) {
			m_PlayerCatcher.QueueAnimation(MotionType);
		} else {
			m_PlayerCatcher.PlayAnimation(MotionType);		
		}
	}

	public bool GetAutoHit()
	{
		return m_bAutoHit;
	}

	public bool GetStrikeHit()
	{
		return m_bStrikeHit;
	}

	public void OnHoldButton(AIBASE_PLAYER_ROLE aiBase)
	{
		m_HDLSceneManager.ActiveHold(aiBase);
	}

	public void OnThrowButton(AIBASE_PLAYER_ROLE aiBase)
	{
		m_HDLSceneManager.ActiveThrow(aiBase);
	}

	/// <summary>
	/// One button does two things by scene state: it toggles a steal while the batter waits for
	/// the pitch, and sends the runner during batter running. In other states it does nothing.
	/// </summary>
	public void OnRunButton(AI_BASE_RUNNING aiBase)
	{
		if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_STEAL_BASE)
			m_HDLSceneManager.SelectStealToggle(aiBase);
		
		else if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
			m_HDLSceneManager.ActiveRun(aiBase);
	
	}

	/// <summary>
	/// Returning and all-runner commands only work while the player controls the running, the same
	/// state in which OnRunButton sends a runner.
	/// </summary>
	public void OnBackRunButton(AI_BASE_RUNNING aiBase)
	{
		if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
		m_HDLSceneManager.ActiveBackRun(aiBase);
		
	}

	public void OnAllNextBaseRunButton()
	{
		if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
			m_HDLSceneManager.ActiveAllNextBaseRun();
	
	}

	public void OnAllBackBaseRunButton()
	{
		if(m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_USER_CONTROL_WAIT)
			m_HDLSceneManager.ActiveAllBackBaseRun();
	
	}

	/// <summary>
	/// Debug tool toggles: auto-hit skips the timing-window miss on the user swing, and the AI code
	/// hit forces a fixed batted ball in OnHitAI. The home-run and strike-hit flags are only read
	/// through their getters here.
	/// </summary>
	public void TOOLToggleAutoHit()
	{
		m_bAutoHit = !m_bAutoHit;
	}

	public void TOOLToggleAICodeHit()
	{
		m_bAICodeHit = !m_bAICodeHit;
	}

	public void TOOLToggleAutoHomeRun()
	{
		m_bAutoHomeRun = !m_bAutoHomeRun;
	}

	public bool GetAutoHomeRun()
	{
		return m_bAutoHomeRun;
	}

	public bool GetAICodeHit()
	{
		return m_bAICodeHit;
	}

	public void TOOLToggleStrikeHit()
	{
		m_bStrikeHit = !m_bStrikeHit;
	}

	/// <summary>
	/// Unity calls this in the editor to draw gizmos; it forwards to the spline only when one is
	/// set.
	/// </summary>
	public void OnDrawGizmos()
	{
		if(m_Spline != null) {
			m_Spline.OnDrawGizmos();
		}
	}
	
	/// <summary>
	/// Miss animation for the AI path: the same motion choice as the user swing, but it does not
	/// record the current batter motion or schedule the batter camera.
	/// </summary>
	void DoHutswing(BALL_POS hutSwingType)
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);

		if(m_HDLSceneManager.GetStrikeCount() == 2)
		{
			if(Random.Range(0f,2f)< 1f)
			{
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT, false);
			}
			else
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_SWING_OUT_2, false);
		}
		else
		{
			switch(hutSwingType)
			{
			case BALL_POS.eBP_LEFT:
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1, false);
				break;
			case BALL_POS.eBP_CENTER:
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3, false);
				break;
			case BALL_POS.eBP_RIGHT:
				PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2, false);
				break;
			}
		}

		m_SceneUI.SetActiveBattingArea(true);
	}
	
	public void DestroyHDBall()
	{
		m_HDLSceneManager.DestroyHDBall();
	}

	/// <summary>
	/// A bunt can only start before a swing has been made on this pitch; starting one switches the
	/// hitter into bunt mode.
	/// </summary>
	public void OnStartBuntAI()
	{
		if (m_SceneState.isHit == true)
			return;

		m_bIsBuntStart = true;

		m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_BUNT);

		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_START, false);
	}

	/// <summary>
	/// Cancelling after the swing keeps the bunt marked as started and sets the exception flag
	/// instead of returning to normal mode.
	/// </summary>
	public void OffBuntAI()
	{
		if (m_SceneState.isHit == true)
		{
			m_bIsBuntStartException = true;
			m_bIsBuntStart = true;
			return;
		}

		m_bIsBuntStart = false;

		m_SceneState.SetHitterMode(HDLS_HITTER_MODE.eHDLS_HM_NONE);

		PlayHitterMotion(PLAYER_MOTION_TYPE.ePMT_B_BUNT_CANCEL, false);
	}

	public void OnUIEvent(GameObject go)
	{
	}
}
