/*
 * Chooses cameras, sounds and UI for broadcast, home run, four-ball and batter moments, and works
 * out each pitch: strike or ball judgement and its flight path. ActiveBroadcastCamera and
 * DeActiveBroadcastCamera come as a pair: the second hides the ball indicator, hit result and
 * minimap that the first turns on. BuildAndCalcBall (the user's throw) and AIBuildAndCalcBall (the
 * AI's throw) both fill shared fields such as m_PitchPos, m_BallData, m_Spline and m_PitchZeroPos.
 * The strike checks read m_PitchFinalPos together with the counts kept by m_HDLSceneManager. The
 * pitch is aimed by pointing m_THPoint at m_PitchPos and copying its rotation onto the spline, so
 * m_PitchPos must be final before that step.
 */
using UnityEngine;
public partial class HDLHitScene : ClassObject
{
	/// <summary>
	/// Picks a camera from the current camera and, for fouls, from the ball's left/right angle,
	/// then turns on the minimap, catcher, ball indicator and help text. For fouls, positive angles
	/// go right and negative go left. Within 48 degrees either way the trace camera is used.
	/// Between 48 and 90 degrees it is FOULCAMERAL on the right and FOULCAMERAR on the left, and 90
	/// or more gives FOULCAMERA. So 60 gives FOULCAMERAL and -95 gives FOULCAMERA.
	/// </summary>
	public void ActiveBroadcastCamera()
	{		
		if( false == m_CameraManager.IsHomeRunCamera() )
		{
			m_HDLSceneManager.m_MainUI.ShowUI_BroadCastCamera();
		}
		
		BallPhysics3 physics = GlobalData.GetBallPhysic();
		if( m_CameraManager.GetCurrCameraTypeEx() != eCameraType.eCT_HIT_CAMERA )
		{
			AI_BALL_STATUS aiBallStatus = m_HDLSceneManager.GetAIBallStatus();
			
			switch( aiBallStatus )
			{
			case AI_BALL_STATUS.eABS_FOUL_STATUS:
				// Exactly 0 degrees counts as the right-field side, and exactly 48 still falls in
				// the trace band.
				if( physics.GetLRDegree() >= 0.0f ) // 우익수 방향
				{
					if( physics.GetLRDegree() <= 48.0f )	// 0.0 ~ 48.0
					{
						// If the pitcher or a witness camera is still active, the switch is to the
						// broadcast camera instead of the trace camera.
						if( m_CameraManager.GetCurrCameraType() != eCameraType.eCT_PITCHERCAMERA &&
							m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA1 &&
							m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA2 ) 
						{
							m_CameraManager.OnTraceCamera();							
						}
						else
						{
							m_CameraManager.ActiveCamera( eCameraType.eCT_BROADCASTCAMERA );																				
						}
					}
					else if( physics.GetLRDegree() > 48.0f && physics.GetLRDegree() < 90.0f )	// 48.0 ~ 90.0
					{
						m_CameraManager.ActiveCamera( eCameraType.eCT_FOULCAMERAL );																				
					}
					else
					{
						m_CameraManager.ActiveCamera( eCameraType.eCT_FOULCAMERA );												
					}
				}
				else // 좌익수 방향
				{					
					if( physics.GetLRDegree() >= -48.0f )	//  0.0 ~ -48.0
					{
						if( m_CameraManager.GetCurrCameraType() != eCameraType.eCT_PITCHERCAMERA &&
							m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA1  &&
						m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA2) 
						{
							m_CameraManager.OnTraceCamera();
						}
						else
						{
							m_CameraManager.ActiveCamera( eCameraType.eCT_BROADCASTCAMERA );																				
						}
						
					}
					else if( physics.GetLRDegree() < -48.0f && physics.GetLRDegree() > -90.0f )		// -48.0 ~ -90.0
					{
						m_CameraManager.ActiveCamera( eCameraType.eCT_FOULCAMERAR );				
					}
					else
					{
						m_CameraManager.ActiveCamera( eCameraType.eCT_FOULCAMERA );				
					}
				}	
				break;
			// Every ball status other than a foul uses the broadcast camera.
			default:
				m_CameraManager.ActiveCamera( eCameraType.eCT_BROADCASTCAMERA );											
				
				break;
			}
		}
		else
		{
			// When the hit camera is already active, the same trace-or-broadcast rule is used as
			// for near-straight fouls.
			if( m_CameraManager.GetCurrCameraType() != eCameraType.eCT_PITCHERCAMERA &&
			   m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA1 &&
			m_CameraManager.GetCurrCameraType() != eCameraType.eCT_WITNESS_MODE_CAMERA2) 
			{
				m_CameraManager.OnTraceCamera();
			}
			else
			{
				m_CameraManager.ActiveCamera( eCameraType.eCT_BROADCASTCAMERA );												
				
			}
		}
		
		m_HDLSceneManager.ActiveBroadCastMinimap( true );
	
		m_PlayerCatcher.GetGameObject().SetActive( true );
		m_PlayerCatcher.ApplyPJShadow();
		// The position indicator only shows while the ball has not been hit yet.
		if( physics !=  null && ( false == physics.IsImpacted() ) )
			m_SceneUI.SetActiveBallPosIndicator( true );
		
		// The batter's lineup slot is passed to the help text so it can refer to the current
		// batter.
		int iBatterId = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
		
		
		// Play types other than batter and pitcher get no help text.
		switch(m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
		{			
			HELP_TEXT_TYPE[] arrHelpText = {HELP_TEXT_TYPE.eBatter_BaseButton};
								
			m_SceneUI.DisplayHelpText( arrHelpText, iBatterId );
			break;
		}
		case PLAY_SCENE_TYPE.ePST_PITCHER:	
		{				
			HELP_TEXT_TYPE[] arrHelpText = {HELP_TEXT_TYPE.ePitcher_Defence_Auto};
			
			m_SceneUI.DisplayHelpText(arrHelpText,iBatterId );
			break;
		}
		}			
	}
	
	/// <summary>
	/// fRand is uniform on 0 to 3. Below 2.0, about two thirds of the time, the camera is
	/// HOMERUNCAMERA2. From 2.0 to 2.5 it is HOMERUNCAMERA1 or its L form by batter hand. At 2.5 or
	/// above it is HOMERUNCAMERA or its L form, and the catcher is also shown. For example, 2.7
	/// with a left-handed batter gives eCT_HOMERUNCAMERAL.
	/// </summary>
	public void ActiveHomeRunCamera()
	{
		float fRand = Random.Range( 0.0f, 3.0f ); 
														
		// Crowd sounds depend on the half-inning. In the bottom half, a second 0 to 2 roll above
		// 1.0 picks MVPCHEER1, otherwise MVPCHEER5.
		if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2 );	
			CommonSoundManager.PlaySound( Random.Range( 0.0f, 2.0f ) > 1.0f ? E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_MVPCHEER1 : E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_MVPCHEER5 );	
		}
		else
		{												
			CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_PLAYERHIT_V14 );	
			CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD3 );				
		}
		
		// 홈런 카메라
		if( fRand < 1.0f )
		{
			m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUNCAMERA2 );	
		}
		else if( fRand < 2.0f )
		{			
			m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUNCAMERA2 );		
		}	
		
		else if( fRand < 2.5f )
		{
			if( m_PlayerBatter.IsLeftHitter() )
			{
				m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUNCAMERA1L );			
			}
			else
			{
				m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUNCAMERA1 );		
			}	
			
		}
		else
		{
			if( m_PlayerBatter.IsLeftHitter() )
			{
				m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUNCAMERAL );			
			}
			else
			{
				m_CameraManager.ActiveCamera( eCameraType.eCT_HOMERUNCAMERA );		
			}
			
			m_PlayerCatcher.GetGameObject().SetActive( true );	
			m_PlayerCatcher.ApplyPJShadow();
		}
		
		m_SceneUI.SetActivePickerGroup( false );
		// Only batter mode turns the batter GUI back on; pitcher mode leaves it as it is.
		switch(m_HDLSceneManager.m_PlayType)
		{
			case PLAY_SCENE_TYPE.ePST_BATTER:
				m_SceneUI.OnOffBatterGUI( true );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			break;
		}
		
		m_HDLSceneManager.m_MainUI.ShowUI_HomeRunCamera();
	}

	/// <summary>
	/// Undoes the ball indicator, hit result and minimap that ActiveBroadcastCamera turns on.
	/// </summary>
	private void DeActiveBroadcastCamera()
	{		
		m_SceneUI.SetActiveBallPosIndicator( false );
		m_SceneUI.SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE, false );
		m_HDLSceneManager.ActiveBroadCastMinimap( false );
	}
	
	/// <summary>
	/// Picks the four-ball camera by batter hand, shows the catcher, and hides the picker group. In
	/// batter mode it also hides the batter GUI.
	/// </summary>
	public void ActiveFourBallCamera()
	{
		
		if( m_PlayerBatter.IsLeftHitter() )
		{
			m_CameraManager.ActiveCamera( eCameraType.eCT_FOURBALLCAMERAL );			
		}			
		else
		{
			m_CameraManager.ActiveCamera( eCameraType.eCT_FOURBALLCAMERA );						
		}
		
		m_PlayerCatcher.GetGameObject().SetActive( true );	
		m_PlayerCatcher.ApplyPJShadow();
		
		m_SceneUI.SetActivePickerGroup( false );
		
		switch(m_HDLSceneManager.m_PlayType)
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_SceneUI.OnOffBatterGUI( false );
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			break;
		}
	}
	
	/// <summary>
	/// Does nothing in pitcher mode or while a base runner is being played. Otherwise it shows the
	/// catcher and hides the picker group and batter GUI.
	/// </summary>
	public void ActiveBatterCamera()
	{			
		if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER )
		{
			return;		// 수비에서 리턴
		}
		
		if( m_HDLSceneManager.IsRunningPlayer() ) // 주루플레이어 있으면 리턴
		{			
			return;
		}
	
		m_PlayerCatcher.GetGameObject().SetActive( true );	
		m_PlayerCatcher.ApplyPJShadow();
		
		m_SceneUI.SetActivePickerGroup( false );
		m_SceneUI.OnOffBatterGUI( false );
	}

	/// <summary>
	/// Judges only m_PitchFinalPos against the zone from the game config; swings and counts play no
	/// part.
	/// </summary>
	public bool IsBallInStrikeZone()
	{		
		if( GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
		{
			return true;
		}
		
		return false;		
	}
	
	/// <summary>
	/// Both checks test only the strike zone. CheckBaseOnBalls is true at a ball count of 3 only
	/// when the pitch is outside the zone.
	/// </summary>
	public bool CheckStrikeOut()
	{
		// Reads the strike count before it changes, so a count of 2 plus a pitch in the zone means
		// this pitch would make a third strike.
		if( m_HDLSceneManager.GetStrikeCount() == 2 && GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
		{			
			return true;
		}
		
		return false;
	}
	
	public bool CheckBaseOnBalls()
	{
		// Likewise, a ball count of 3 plus a pitch outside the zone means this pitch would be ball
		// four.
		if( m_HDLSceneManager.GetBallCount() == 3 && false == GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
		{						
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Adds one strike or ball and plays the commentary, umpire motion and result display that go
	/// with it. With isHit true a strike is added whatever the zone says. With isHit false the zone
	/// check on m_PitchFinalPos picks a called strike or a ball. Counts are checked after the add,
	/// so a strike count of 2 becomes 3 and takes the strikeout branch.
	/// </summary>
	public void CalcStrikeAndBallNotHit( bool isHit )
	{
		if( isHit )
		{	
			m_HDLSceneManager.AddStrikeCount();			
			if( m_HDLSceneManager.GetStrikeCount() > 2 )
			{									
				m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_K, false, null );				

				if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
				{
					
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD8 );
				}
				else
				{
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4 );
				}
				
				m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT);
				m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT, false );
			}
			else
			{					
				// A bunt still counts as a strike but skips the swinging-strike commentary.
				if( !m_HDLSceneManager.IsBunt() )
				{
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_SWING_STRIKE, false, null );					
				}
				
				m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE);						
				m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE, false );
			}							
		}
		
		else if( GameRule.CheckStrikeZone( LEVEL_MANAGER.m_GameConfig, m_PitchFinalPos ) )
		{				
			// Called strike path: a third strike gets looking-strikeout commentary and passes true
			// as the last result argument. It also hides the pitcher zone object.
			m_HDLSceneManager.AddStrikeCount();			
			if( m_HDLSceneManager.GetStrikeCount() > 2 )
			{						
				if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
				{
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_PLAYERHIT_V14 );
				}
				else
				{
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2 ) ;								
				}
				
				m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_LOOKING_K, false, null );				
				
				m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE_OUT);												
				m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE_OUT, true );
				
				m_HDLSceneManager.m_MainUI.m_PlayUI.m_PitcherUI.m_PitcherZone.gameObject.SetActive(false);
			}
			else
			{					
				m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_STRIKE, false, null );
								
				m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_STRIKE);						
				m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_STRIKE, false );
			}		
		}
		else
		{						
			m_HDLSceneManager.AddBallCount();				
			// A fourth ball only changes the commentary. The umpire motion and the result display
			// stay those of a plain ball.
			if( m_HDLSceneManager.GetBallCount() > 3 )
			{												
					m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BASE_ON_BALL, false, null );				
				
			}
			else
			{							
				m_HDLSceneManager.m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_BALL, false, null );			
			}
			
			m_HDLSceneManager.GetAIPlayerManager().m_JudgeManager.HomeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_BALL );
			m_SceneUI.SetActiveHitResult( true, HIT_RESULT_TYPE.eHRT_BALL, false );						
		}
	}
	
	/// <summary>
	/// Chooses inside or outside for the AI pitch. The 0-2, 0-3, 1-3 and 2-3 counts (strikes-balls)
	/// each have their own table chance. Every other count, such as 1-2 or 0-0, falls through to
	/// cfAIPitchingInside_def. A true roll from CheckRandomPer100 means inside.
	/// </summary>
	private AI_PITCHER_THROWPOS_TYPE CalcPitcherThrowPosType( AIPlayer aiPitcher )
	{		
		int iStrikeCount = m_HDLSceneManager.GetStrikeCount();
		int iBallCount = m_HDLSceneManager.GetBallCount();
		
		if( iStrikeCount == 0 )
		{
			if( iBallCount == 2 )
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_0S2B ) ) )
				{				
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}
			else if( iBallCount == 3 )
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_0S3B ) ) )
				{				
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}			
		}
		else if( iStrikeCount == 1 )
		{
			if( iBallCount == 3 )
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_1S3B ) ) )
				{				
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}
		}
		else if( iStrikeCount == 2 )
		{
			if( iBallCount == 3 )
			{
				if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_2S3B ) ) )
				{				
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
				}
				else
				{
					return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
				}
			}
		}
		
		if( Utility.CheckRandomPer100( m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingInside_def ) ) )
		{				
			return AI_PITCHER_THROWPOS_TYPE.eAPTT_INSIDE;
		}
		else
		{
			return AI_PITCHER_THROWPOS_TYPE.eAPTT_OUTSIDE;
		}	
	}
	
	/// <summary>
	/// Maps the pitcher's control value onto one of four widths using three falling thresholds. A
	/// value at or above the first range gives the first width. Each lower band gives the next
	/// width, and anything below the third range gives the fourth. The value is read from
	/// m_PlayerPitcher.
	/// </summary>
	private float CalcPitcherControlWidth( AIPlayer aiPitcher )
	{		
		float fCP = m_PlayerPitcher.m_AIPlayerData.PitcherControl( true );	
		
		if( fCP >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange ) )
		{
			return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl1stWidth );
		}
		else if( fCP < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl1stRange ) &&
				 fCP >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange ) )
		{
			return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl2stWidth );
		}
		else if( fCP < m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl2stRange ) &&
				 fCP >= m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl3stRange ) )
		{
			return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl3stWidth );
		}
		else
		{
			return m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitchingControl4stWidth );
		}	
	}
	
	/// <summary>
	/// Scatters the target point by release quality. A radius is drawn uniformly between 0 and the
	/// table radius for that release, then pointed in a random direction. Rotating (0,0,r) by a yaw
	/// of 90 degrees gives (r,0,0), so target x grows by r. Because the radius itself is uniform,
	/// points gather toward the target rather than spreading evenly over the disc.
	/// </summary>
	private Vector2 CalcPitchPosition( BPLAYER_PITCH_RELEASE pitchRelease, Vector2 v2TargetPoint )
	{
		float fRadius = 0.0f;
		
		// A release that is not one of the four listed keeps a radius of 0, so the target is
		// returned unchanged.
		switch( pitchRelease )
		{		
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
			
			fRadius = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Perfect );					
			break;
			
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:			
			fRadius = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Good );					
			break;
			
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:			
			fRadius = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Normal );					
			break;
			
		case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD:			
			fRadius = m_GlobalConstTBL.GetGlobalconstValue( GLOBAL_CONST_TYPE.cfAIPitcherReleseHRadius_Bad );					
			break;		
		}
		
		fRadius = Random.Range( 0.0f, fRadius );
	
		Vector3 v3AfterPos = new Vector3( 0.0f, 0.0f, fRadius );					
		float fAngle = Random.Range( -180.0f, 180.0f );
		
		Quaternion rotate = Quaternion.Euler( 0, fAngle, 0 );
		v3AfterPos = rotate * v3AfterPos;	
		
		// The rotated vector's x and z become the x and y offsets of the 2D target.
		Vector2 v2RetPoint = new Vector2( v2TargetPoint.x + v3AfterPos.x, v2TargetPoint.y + v3AfterPos.z );
		return v2RetPoint;
	}
	
	/// <summary>
	/// Builds the flight of the user's pitch. It sets the strength and story missions, looks up
	/// ball data, then works out speed, quality force, the spline aim and the zero-position point.
	/// The zero release value marks a bad release and forces the pitch to a fixed point.
	/// </summary>
	private void BuildAndCalcBall()
	{		
		m_SceneState.isBadRelease = m_PitcherRelease == 0 ? true : false;
		
		if(m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT)
		{
			m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW );
			
			if( GlobalData.g_eGameMode == 1 )		// Story Mode
			{
				GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_USED_PERFECTBALL, 1 );
			}
		}
		else
		{	
			m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_THROW );		
			if( m_PitcherRelease == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT )
			{
				if( GlobalData.g_eGameMode == 1 )		// Story Mode
				{
					GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_CHECK_PERFECT_PITCH, 1 );
				}
			}
		}
			
		
		
		// If the current ball type has no data, the first ball data is used and m_currBallTypeID
		// is overwritten through the out parameter. Later steps then use that id.
		m_BallData = LEVEL_MANAGER.m_BallDataManager.GetBallData( m_currBallTypeID );
		if( m_BallData == null )
		{
			m_BallData = LEVEL_MANAGER.m_BallDataManager.Get1stBallData( out m_currBallTypeID );
		}
										
		// The return value goes to m_fSecPrtMeter. m_fThrowForce and m_fSecPrtMeter2 are filled
		// through the out parameters.
		m_fSecPrtMeter = GameRule.CalcBallSpeed( m_PlayerPitcher, m_BallData
												,m_PlayerPitcher.m_AIPlayerData.PitcherSpeed( true ), m_PitcherRelease
												,out m_fThrowForce, out m_fSecPrtMeter2);
		
		// 구종 구사에 따른 보정값
		float fRation = ((GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40 ) / 60);	// 40 ~ 100
		// Mathf.Lerp clamps its ratio to 0 to 1, so ratings below 40 give the MIN force and
		// ratings above 100 give the MAX force.
		m_fBallQualityForce = Mathf.Lerp( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN ),
										  LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX ), fRation );

				
		// This override must come before LookAt below, or the spline would still aim at the
		// earlier target.
		if( m_PitcherRelease == 0 )
		{
			
			m_PitchPos = new Vector3( 0.0f, 0.75f, 0.0f );			
		}
	
		
		m_Spline = Utility.BuildSplinePoint(m_BallData, 
											GameRule.CalcBallQuality( m_PlayerPitcher, 
																	  m_PlayerPitcher.m_AIPlayerData,
																	  m_PitcherRelease, m_currBallTypeID) );
								
		m_Spline.SetApplyRotate( true );
		
		
		// The throw point sits 0.8 above the spline's start at the same z. Its LookAt rotation is
		// copied to the spline, which turns the preset path toward m_PitchPos.
		m_THPoint.transform.position = new Vector3( 0.0f, 0.8f, 18.44f );
		m_THPoint.transform.LookAt( m_PitchPos );
		
		m_Spline.SetStartPos( new Vector3( 0.0f, 0.0f, 18.44f ) );
		m_Spline.SetRotation( m_THPoint.transform.rotation );			
				
		
		// The ball data turns the spline's ratio into a time, and the spline position at that time
		// is kept as m_PitchZeroPos.
		m_PitchZeroPos  = m_Spline.FindPosition( m_BallData.GetZeroPosTime( m_Spline.GetRatio() ) );
				
		// On a bad release the release-state object is shown, except in witness play.
		if( m_PitcherRelease == 0 )
		{
			if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
				return;
			
			m_PitcherReleaseState.SetActive( true );
		}
	}
	
	
	/// <summary>
	/// Builds the AI pitcher's throw: release timing, ball type, course and target, then the same
	/// spline steps as BuildAndCalcBall. The release comes from a pitching time based on the
	/// base-runner count and is then adjusted for league level. It is decided before the target
	/// because the target depends on it.
	/// </summary>
	private void AIBuildAndCalcBall()
	{		
		if(m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT)
		{
			m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_WINNINGSHOT_THROW );
		}
		else
		{	
			m_PlayerPitcher.CalcPitcherStrength( PITCHER_ADJ_STRENGTH.ePAS_THROW );										
		}
				
		// 타석에 나오는 타자에 따라 추가되는 연구값
		int iBaseRunnerCount = m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerCount();
		
		float fResearch = GameRule.BatterAI_GetPitchingTime( m_PlayerPitcher, iBaseRunnerCount );

		m_PitcherRelease = GameRule.BatterAI_GetPitchTime( fResearch );	

		m_PitcherRelease = GameRule.BatterAI_GetPitchTimeLeagueLevel( m_PitcherRelease);
			
		// 구종 선정.
		m_BallType = GameRule.BatterAI_GetPitchingBallType( m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID(), m_PlayerPitcher.GetCardBaseInfo() );
		m_currBallTypeID = m_PlayerPitcher.GetCardBaseInfo().GetPitcherPitchType( (BPLAYER_PITCH)m_BallType );	

		Debug.Log( m_currBallTypeID );

		BPLAYER_COURSE eCourse = GameRule.BatterAI_GetPitcherCourse( m_PlayerPitcher.GetCardBaseInfo().GetReportPitcherID() );
		
		// In an active tutorial, attack scenario 29 throws to the U course with perfect-release
		// scatter. Other attack scenarios throw to the zone centre. A tutorial of another type
		// leaves m_PitchPos as it was.
		if(TutoManager.I.GetActive())
		{
			if(TutoManager.I.GetTutoType() == eTutoType.ATTACK)
			{
				if(TutoManager.I.GetSenarioIdx() == 29)
				{
					m_PitchPos = GameRule.BatterAI_PitchingPosition( BPLAYER_COURSE.eBPC_U, m_PlayerPitcher.GetCardBaseInfo() );
					m_PitchPos = CalcPitchPosition( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT, m_PitchPos );
				}
				else
				{
					m_PitchPos = GameRule.GetStrikeZoneCenter ();
				}
			}
		}
		else if( m_bStrikeHit ) 
		{					
			m_PitchPos = new Vector3( 0.0f, 1.0f, 0.0f );								
		}			
		else
		{
			// A zero release goes to the zone centre without scatter. The centre course scatters
			// around its course point. Other courses first get a control width and an
			// inside/outside side before scatter.
			if( m_PitcherRelease == 0 )
			{
				m_PitchPos = GameRule.GetStrikeZoneCenter ();				
			}						
			else if( eCourse == BPLAYER_COURSE.eBPC_C )
			{
				m_PitchPos = GameRule.BatterAI_PitchingPosition( eCourse, m_PlayerPitcher.GetCardBaseInfo() );
				m_PitchPos = CalcPitchPosition( m_PitcherRelease, m_PitchPos );
			}
			else
			{			
				float fCP = CalcPitcherControlWidth( m_PlayerPitcher );								

				AI_PITCHER_THROWPOS_TYPE eThrowPosType = CalcPitcherThrowPosType( m_PlayerPitcher );
					 
				m_PitchPos = GameRule.BatterAI_PitchingPositionByConner( eCourse, fCP, m_PlayerPitcher.GetCardBaseInfo(), eThrowPosType );				
				m_PitchPos = CalcPitchPosition( m_PitcherRelease, m_PitchPos ) ;	
			}
		}
	
		// 구종 구사에 따른 보정값
		float fRation = ((GameRule.GetBallTypeSate(m_PlayerPitcher.m_AIPlayerData, m_currBallTypeID) - 40 ) / 60);	// 40 ~ 100
		m_fBallQualityForce = Mathf.Lerp( LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MIN ),
										  LEVEL_MANAGER.m_GameConfig.GetData( GAME_CONFIG.eGC_BALL_QUALITY_FORCE_MAX ), fRation );
										 		
		// The AI uses its own ball data manager. A missing entry is only logged here, with no
		// substitute lookup as in BuildAndCalcBall.
		m_BallData = LEVEL_MANAGER.m_AIBallDataManager.GetBallData( m_currBallTypeID );
		if(m_BallData == null)
		{
			Debug.LogError("AIBuildAndCalcBall not find balldata id = " + m_currBallTypeID);
		}
		m_fSecPrtMeter = GameRule.CalcBallSpeed( m_PlayerPitcher, m_BallData
												,m_PlayerPitcher.m_AIPlayerData.PitcherSpeed( true ), m_PitcherRelease  
												,out m_fThrowForce, out m_fSecPrtMeter2);	
						
		float fBallQuality = GameRule.CalcBallQuality( m_PlayerPitcher, m_PlayerPitcher.m_AIPlayerData, m_PitcherRelease, m_currBallTypeID );
				
		m_Spline = Utility.BuildSplinePoint(m_BallData, 
											fBallQuality );
		
				
		m_Spline.SetApplyRotate( true );
		
		
		m_THPoint.transform.position = new Vector3( 0.0f, 0.8f, 18.44f );
		m_THPoint.transform.LookAt( m_PitchPos );
		
		m_Spline.SetStartPos( new Vector3( 0.0f, 0.0f, 18.44f ) );
		m_Spline.SetRotation( m_THPoint.transform.rotation );
				
		m_PitchZeroPos  = m_Spline.FindPosition( m_BallData.GetZeroPosTime( m_Spline.GetRatio() ) );

		// In story mode the release-state object is not shown at HARD or at EXTREME and above. In
		// other levels, and in online games, it is shown except in witness play.
		if( m_PitcherRelease == 0 )
		{
			if( GlobalData.g_eGameMode == 1 )		// Story Mode
			{
				if( LeagueManager.LeagueInfo.GetLeagueLevel() == LEAGUE_LEVEL.eLL_HARD || LeagueManager.LeagueInfo.GetLeagueLevel() >= LEAGUE_LEVEL.eLL_EXTREME )
				{
					// Only view for player view
				}
				else
				{
					if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
						return;
			
					m_PitcherReleaseState.SetActive( true );					
				}
			}
			else	// Online Game
			{
				if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
					return;
				
				m_PitcherReleaseState.SetActive( true );					
			}
		}
	}
	
	
	/// <summary>
	/// Looks up a catcher motion number from a grid, with x and y indices each from -1 to 3. Any
	/// index outside that range leaves the result at 0. For example, xIndex 1 and yIndex 1 give 5,
	/// and xIndex -1 with yIndex 0 gives 17.
	/// </summary>
	private int GetCatcherMotionNo( int xIndex, int yIndex )
	{
		int iCatcherMotionNo = 0;
		
		switch( xIndex )
		{
		case -1:
			// In the rows for x of -1 and 3, neighbouring y values share numbers, such as 17 for y
			// -1 and 0 and 15 for y -1 and 0 at x 3.
			switch( yIndex )
			{
			case -1:
				iCatcherMotionNo = 17;
				break;
			
			case 0:
				iCatcherMotionNo = 17;
				break;
			
			case 1:
				iCatcherMotionNo = 14;
				break;
	
			case 2:
				iCatcherMotionNo = 12;
				break;
			
			case 3:
				iCatcherMotionNo = 12;
				break;
			}
			break;
		
		case 0:
			switch( yIndex )
			{
			case -1:
				iCatcherMotionNo = 17;
				break;
			
			case 0:
				iCatcherMotionNo = 9;
				break;
			
			case 1:
				iCatcherMotionNo = 6;
				break;
	
			case 2:
				iCatcherMotionNo = 3;
				break;
			
			case 3:
				iCatcherMotionNo = 12;
				break;
					
			}
			break;
		
		case 1:
			switch( yIndex )
			{
			case -1:
				iCatcherMotionNo = 16;
				break;
			
			case 0:
				iCatcherMotionNo = 8;
				break;
			
			case 1:
				iCatcherMotionNo = 5;
				break;
	
			case 2:
				iCatcherMotionNo = 2;
				break;
			
			case 3:
				iCatcherMotionNo = 11;
				break;
			}
			break;
		
		case 2:
			switch( yIndex )
			{
			case -1:
				iCatcherMotionNo = 15;
				break;
			
			case 0:
				iCatcherMotionNo = 7;
				break;
			
			case 1:
				iCatcherMotionNo = 4;
				break;
	
			case 2:
				iCatcherMotionNo = 1;
				break;
			
			case 3:
				iCatcherMotionNo = 10;
				break;
			}
			break;
		
		case 3:
			switch( yIndex )
			{
			case -1:
				iCatcherMotionNo = 15;
				break;
			
			case 0:
				iCatcherMotionNo = 15;
				break;
			
			case 1:
				iCatcherMotionNo = 13;
				break;
	
			case 2:
				iCatcherMotionNo = 10;
				break;
			
			case 3:
				iCatcherMotionNo = 10;
				break;
					
			}
			break;
		}
		
		return iCatcherMotionNo;
	}		
}
