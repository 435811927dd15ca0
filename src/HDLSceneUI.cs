/*
 * Drives the on-field overlay of the hitting scene: the batting box, the strike picker and gauge,
 * the ball landing marker, the pitch-timing gauge and the result banners. Initialize must run
 * first. It looks up every scene object by name and creates the result timer and help text, and
 * the other methods rely on those. The owning scene casts `m_SceneManager` to `HDLHitScene` to
 * read the play type, the pitcher and the batter, and reads tuning numbers from the level
 * manager's `m_GameRuleData`. `UpdatePitchGauge` turns elapsed time into a gauge scale, and
 * `GetPitchRelease` grades that scale against the zones set by `CalcPitchGaugeZone`. `Update`
 * counts down the result timer, hides a perfect gauge after its deadline, and ticks the help text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HDLSceneUI : SceneUI
{
	/// <summary>
	/// Deadline in `Time.time` seconds, set by SetActiveStrikeGaugePerfect to 0.2 s after the call;
	/// Update hides the gauge once the clock passes it.
	/// </summary>
	private float				m_fStrickPerfectShowTime;

	/// <summary>
	/// Fraction of the full acceleration distance that splits the pitch gauge into its shrinking
	/// and growing parts in UpdatePitchGauge.
	/// </summary>
	private const float fContactBoxUIScale = 0.6f;

	private s_LevelManager		LEVEL_MANAGER;
	private List<GameUIElement>	m_UIList = new List<GameUIElement>();
	private ClassObject			m_SceneManager;

	private GameObject			m_PredictCourse;
	public GameObject			m_HitIndicator;		// 배팅 타격 Box 
	public GameObject			m_PitcherReleasePoint;	// 투수 미트, 손블럭 위치

	public GameObject			m_PitchReleaseResult_Out;	// 투수 게이지 타이밍 영역
	public GameObject			m_PitchReleaseResult_In;	// 투수 게이지 퍼팩트 영역

	[HideInInspector]
	public GameObject			m_StrikPicker;		// 타격 Picker
	private GameObject			m_StrikeGauge;		// 스트라이크 존 UI
	private GameObject			m_BallPosIndicator;	//볼위치표시
	public Vector3				m_PitchIndicatorPos = Vector3.zero;

	/// <summary>
	/// Z depths for the picker and the gauge (also used for the release point), written by
	/// AdjustUI2Camera: 0.1 for the batter view and -0.1 for the pitcher view; both start at 0.
	/// </summary>
	private float				m_StrikePickerZPos;
	private float				m_StrikeGaugeZPos;
	
	/// <summary>
	/// Set by SetActiveStrikeGaugePerfect and cleared only by SetPerfect(false); while true, Update
	/// hides the strike gauge after the perfect deadline.
	/// </summary>
	private bool				m_bPerfect = false;


	private GameObject			m_ResultBoard;
	private UILabel				m_ResultLabel;
	public  GameObject			m_Strike;				//타자 스트라이크
	public  GameObject			m_StrikeOutLooking;		//타자 루킹 삼진 추가

	private GameObject			m_HomeRunBoard;
	private GameObject			m_HomeRunEffect;

	private GameObject			m_BatterChangeBoard;
	private GameObject			m_PitcherChangeBoard;

	private GameObject			m_SwingFastBoard;
	private GameObject			m_SwingSlowBoard;

	private GameObject			m_ThrowPoint;

	/// <summary>
	/// Countdown for how long a result banner stays up; Update subtracts frame time and hides all
	/// banners when it drops below zero.
	/// </summary>
	private CustomTimer			m_HitResultRenderTimer;

	/// <summary>
	/// Upper bounds of the perfect, good and normal release zones, compared in that order by
	/// GetPitchRelease; CalcPitchGaugeZone fills them.
	/// </summary>
	public  float				m_PitchGaugeZone_PerfectRate	= 0.0f;	// perfect 시간 zone
	public  float				m_PitchGaugeZone_GoodRate		= 0.0f;	// 
	public  float				m_PitchGaugeZone_NormalRate		= 0.0f;	//
	/// <summary>
	/// Current gauge scale from UpdatePitchGauge, between 0 and 1 in the shrinking part and rising
	/// from 0 in the growing part.
	/// </summary>
	public	float				m_fPitchGaugeScaleValue;		// 투수 게이지 스케일값

	private GameObject			m_ResultGroup;
	private GameObject			m_StaticGroup;

	private HelpTextManager m_HelpText;

	private Color				m_UpdateColorTemp		= new Color( 0f, 0f, 0f, 0f );
	private Rect				m_UpdateRectTemp		= new Rect( 0f, 0f, 0f, 0f );
	/// <summary>
	/// Reused by UpdateStrikeGauge to build the gauge scale each call.
	/// </summary>
	private Vector3				m_UpdateVector3Temp		= new Vector3( 0f, 0f, 0f );
	private Vector3				m_UpdateVector3Temp2	= new Vector3( 0f, 0f, 0f );
	private Vector2				m_UpdateVector2Temp		= new Vector2( 0f, 0f );
	private Vector2				m_UpdateVector2Temp2	= new Vector2( 0f, 0f );

	public HDLSceneUI() : base() {}

	public override int GetClassType(){ return (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER; }
	~HDLSceneUI() { m_UIList = null; }

	private void AttachUI() {
		// Must run before the help text is initialized, since `m_HelpText.Initialize` receives
		// this reference.
		LEVEL_MANAGER			= GameObject.Find( "LevelManager" ).GetComponent<s_LevelManager>() as s_LevelManager;
	}

	#region 로컬(func) - 로컬 함수
	// 결과값에 따라 투구 영역을 변경
	public void AdjestUIArea(BPlayerCardBaseInfo pData)
	{
		// Scales the throw picker on x and y by the rule value for the pitcher's control rating,
		// with z at 0; a smaller value shrinks the area the pitch can be aimed in.
		float fScale = GameRule.GetPitcherControlValue((ushort)pData.GetPitcherControl());

		Vector3 tst = new Vector3(fScale, fScale, 0.0f);

		m_ThrowPoint.transform.localScale = tst;
	}

	void AdjustPickerGroupforBatter()
	{
		m_StrikePickerZPos	= 0.1f;
		m_StrikeGaugeZPos	= 0.1f;
	}

	void AdjustPickerGroupforPitcher()
	{
		m_StrikePickerZPos	= -0.1f;
		m_StrikeGaugeZPos	= -0.1f;
	}

	public void AdjustUI2Camera()
	{
		// Only the batter and pitcher types change the depths; any other play type keeps the
		// previous values, which are 0 if neither was ever set.
		HDLHitScene pHitScene = m_SceneManager as HDLHitScene;

		switch ( pHitScene.m_HDLSceneManager.m_PlayType )
		{
			case PLAY_SCENE_TYPE.ePST_BATTER :  AdjustPickerGroupforBatter();	break;
			case PLAY_SCENE_TYPE.ePST_PITCHER:  AdjustPickerGroupforPitcher();	break;
		}
	}

	#endregion

	#region 공개함수(public) - 상속에 의해 오버라이드된 함수
	/// <summary>
	/// Looks up every overlay object by name. Unity's GameObject.Find only returns active objects,
	/// so each must be active in the scene at this point. That is why the release markers and
	/// strike banners are found first and only then switched off.
	/// </summary>
	public override bool Initialize(MonoBehaviourExtend manager, ClassObject obj)
	{
		m_SceneManager		= obj;
		m_PredictCourse		= GameObject.Find( "PredictCourse" );
		m_HitIndicator		= GameObject.Find( "RedPicker" );	
		m_PitcherReleasePoint	= GameObject.Find("PitcherReleasePoint");
		m_PitchReleaseResult_Out	= GameObject.Find("PitchReleaseResult_Out" );
		m_PitchReleaseResult_In		= GameObject.Find("PitchReleaseResult_In" );
		m_PitcherReleasePoint.SetActive(false);
		m_PitchReleaseResult_Out.SetActive(false);
		m_PitchReleaseResult_In.SetActive(false);

		m_BallPosIndicator	= GameObject.Find( "BallPos" );

		m_StrikPicker		= GameObject.Find( "StrikePicker" );
		m_StrikeGauge		= GameObject.Find( "StrikeGauge" );

		// 결과 UI
		m_ResultBoard		= GameObject.Find( "ResultBoard" );
		// The result banner's text and colour are set through this child label in
		// SetActiveHitResult.
		m_ResultLabel		= m_ResultBoard.transform.FindChild( "Label" ).GetComponent<UILabel>();

		m_HomeRunBoard		= GameObject.Find( "HomeRunBoard" );
		m_HomeRunEffect		= GameObject.Find( "Eff_HomeRun_PTC" );

		m_BatterChangeBoard  = GameObject.Find( "BatterChangeBoard" );
		m_PitcherChangeBoard = GameObject.Find( "PitcherChangeBoard" );

		m_SwingFastBoard     = GameObject.Find( "SwingFastBoard" );
		m_SwingSlowBoard     = GameObject.Find( "SwingSlowBoard" );

		m_StrikeOutLooking	= GameObject.Find( "StrikeoutLooking" );
		m_Strike			= GameObject.Find( "Strike" );

		m_ThrowPoint		= GameObject.Find( "ThrowPicker" );

		m_ResultGroup		= GameObject.Find( "UIResult" );
		m_StaticGroup		= GameObject.Find( "UIStatic" );

		m_Strike.SetActive( false );
		m_StrikeOutLooking.SetActive( false );

		// Called before creating the help text manager, which needs the level manager this sets.
		AttachUI();

		m_HitResultRenderTimer = new CustomTimer();

		// 도움말 텍스트 (스테이지 액션가이드)
		m_HelpText = new HelpTextManager();
		m_HelpText.Initialize( LEVEL_MANAGER );

		// Kept for GetUICameraObj; it stays null until this line runs.
		UICamera = GameObject.Find( "Camera" );

		return true;
	}

	public override void Destroy()
	{
	}
	#endregion

	#region 공개함수(public) - 추가된 공개 함수
	public void ClearHelpText()
	{
		m_HelpText.ClearDisplay();
	}

	public void DisableDisplayText( HELP_TEXT_TYPE eType, int nNumber )
	{
		m_HelpText.DisableDisplayText( eType, nNumber );
	}

	// 도움말 텍스트 표시
	public void DisplayHelpText( HELP_TEXT_TYPE[] eType, int nNumber )
	{
		// Clears the current help lines first, so each call replaces the shown text instead of
		// adding to it.
		m_HelpText.ClearDisplay();
		m_HelpText.DisplayText( eType, nNumber );
	}

	/// <summary>
	/// When hiding, both strike banners and the home-run effect are turned off, so they do not
	/// reappear the next time the result group is shown.
	/// </summary>
	public void SetActiveUIResultGroup(bool bShow)
	{
		if( !bShow ) 
		{
			m_Strike.SetActive( false );
			m_StrikeOutLooking.SetActive( false );

			if( m_HomeRunEffect.activeSelf )
				m_HomeRunEffect.gameObject.SetActive( false );
		}

		m_ResultGroup.SetActive( bShow );
	}	

	/// <summary>
	/// Does the same steps as SetActiveUIResultGroup.
	/// </summary>
	public void ShowGameUI( bool bShow )
	{
		// 오프 일때 초기화 해줌.
		if( !bShow ) 
		{
			m_Strike.SetActive( false );
			m_StrikeOutLooking.SetActive( false );

			// 홈런 이펙트가 굳이 필요없을때 보일경우.
			if( m_HomeRunEffect.activeSelf )
				m_HomeRunEffect.gameObject.SetActive( false );
		}

		m_ResultGroup.SetActive( bShow );
	}

	// Show / Hide
	public void SetActiveBattingArea( bool bActive )
	{
		m_HitIndicator.SetActive( bActive );
	}

	public void SetActiveBallPosIndicator( bool bActive )
	{
		m_BallPosIndicator.SetActive( bActive );
	}

	/// <summary>
	/// Only the ball landing marker is toggled; the picker and gauge keep their state.
	/// </summary>
	public void SetActivePickerGroup( bool bActive )
	{
		// 기존 처럼 보이지 않도록 변경
		SetActiveBallPosIndicator( bActive );
	}

	/// <summary>
	/// The marker shrinks as the ball falls. Height is capped at 50 and maps to projector size
	/// 0.5..8; for example, y 25 gives 0.5 + 7.5 × 0.5 = 4.25. Mathf.Lerp clamps its fraction, so a
	/// negative height gives 0.5. The marker is then placed at the ball's x and z, at a fixed
	/// height of 5.
	/// </summary>
	public void SetBallPosIndicator( GameObject ball )
	{
		Vector3 v3BallPos = ball.transform.position;
		float fYPos = v3BallPos.y;

		if( fYPos > 50.0f ) fYPos = 50.0f;

		m_BallPosIndicator.GetComponent<Projector>().orthoGraphicSize = Mathf.Lerp( 0.5f, 8.0f, fYPos / 50.0f );

		v3BallPos.y = 5.0f;
		m_BallPosIndicator.transform.position = v3BallPos;
	}

	public GameObject GetBallPosIndicator()
	{
		return m_BallPosIndicator;
	}

	public void SetActiveStrikePicker( bool bActive )
	{
		HDLHitScene pHitScene = m_SceneManager as HDLHitScene;

		// In witness play the picker is forced off whatever bActive says.
		if ( pHitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			m_StrikPicker.SetActive( false );
			return;
		}

		m_StrikPicker.SetActive( bActive );
	}

	public void SetStrikePickerPosition( Vector3 Pos )
	{
		m_StrikPicker.transform.position = new Vector3( Pos.x, Pos.y, m_StrikePickerZPos );
	}

	/// <summary>
	/// Puts the gauge back at its smallest scale (0.1) so each showing starts from the same size.
	/// </summary>
	void SetStrikeScaleReset()
	{
		m_StrikeGauge.transform.localScale = new Vector3( 0.1f, 0.1f, 0.0f );
	}

	public void SetActivePicterReleasePoint( bool bActive )
	{
		// The release-point markers are only shown when running in the editor; in builds this and
		// the next two setters do nothing.
		if ( !Application.isEditor ) return;

		m_PitcherReleasePoint.SetActive( bActive );
		m_PitchReleaseResult_Out.SetActive( bActive );
		m_PitchReleaseResult_In.SetActive( bActive );
	}

	public void SetPitchReleaseResultPosition( Vector3 pos)
	{
		if ( !Application.isEditor ) return;

		m_PitchReleaseResult_Out.transform.localPosition = pos;
		m_PitchReleaseResult_In.transform.localPosition = pos;
	}

	public void SetPitchReleseResultScaleRate(float fOrigScaleValue, float outRate, float inRate)
	{
		if ( !Application.isEditor ) return;


		// Both axes are built from the gauge width. For example, width 100, rule value 0.5, orig
		// 0.2 and outRate 0.3 give 100 + 100 × 0.5 × 0.5 = 125. That is doubled, divided by the
		// gauge's screen position and enlarged by 10 %. The inner marker is the outer scale times
		// inRate.
		float fControtlValue = GlobalData.GetLevelManager().m_GameRuleData.GetData(GAME_RULEDATA.eRD_COTROL_RELEASE_SIZE_MAX);

		//투구 크리판정 크기.
		float fScreenPosX, fScreenPosY, fWidth, fHeight;
		HDLHitScene pHitScene = m_SceneManager as HDLHitScene;
		pHitScene.m_HDLSceneManager.m_MainUI.GetPlayUI().GetPitcherUI().GetGaugeSize(out fScreenPosX, out fScreenPosY, out fWidth, out fHeight);

		float scaleX = fWidth + (fWidth * fControtlValue * (fOrigScaleValue + outRate));
		float scaleY = fWidth + (fWidth * fControtlValue * (fOrigScaleValue + outRate));

		Camera	cam = pHitScene.m_CameraManager.GetCamera().camera;

		m_PitchReleaseResult_Out.transform.localScale = new Vector3( (scaleX * 2.0f) / fScreenPosX, ( scaleY*2.0f) / fScreenPosY, 0f ) * 1.1f;
		m_PitchReleaseResult_In.transform.localScale = m_PitchReleaseResult_Out.transform.localScale * inRate;
	}

	public void SetPicterReleasePointPosition( Vector3 pos )
	{
		// Uses the gauge depth rather than the picker depth.
		m_PitcherReleasePoint.transform.position = new Vector3( pos.x, pos.y, m_StrikeGaugeZPos );
	}

	public void SetActiveStrikeGauge( bool bActive )
	{
		// Witness play hides the gauge outright; otherwise showing it also resets its scale to
		// 0.1. The editor-only release markers follow the same on/off state.
		HDLHitScene pHitScene = m_SceneManager as HDLHitScene;

		if ( pHitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			m_StrikeGauge.SetActive( false );
			return;
		}

		m_StrikeGauge.SetActive( bActive );

		if( bActive ) SetStrikeScaleReset();

		SetActivePicterReleasePoint( bActive );
	}

	public void SetActiveStrikeGaugePerfect( bool bActive )
	{
		// Unlike SetActiveStrikeGauge, witness play returns without touching the gauge, so its
		// current state is left as it was.
		HDLHitScene pHitScene = m_SceneManager as HDLHitScene;

		if ( pHitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS )
		{
			return;
		}

		m_StrikeGauge.SetActive( bActive );

		if( bActive )
		{
			// The perfect gauge is only shown briefly. Update hides it once `Time.time` passes
			// this deadline, as long as the perfect flag is still set.
			m_fStrickPerfectShowTime = Time.time + 0.2f;

			// The flag is not cleared when the gauge is hidden. Until SetPerfect(false) is called,
			// any gauge shown later is hidden by Update as soon as the old deadline has passed.
			SetPerfect( true );
			SetStrikeScaleReset();
		}
	}

	public void SetStrikeGaugePosition( Vector3 pos )
	{
		m_StrikeGauge.transform.position = new Vector3( pos.x, pos.y, m_StrikeGaugeZPos );
	}

	public void SetPerfect( bool bPerfect )
	{
		m_bPerfect = bPerfect;
	}

	public bool GetPerfect()
	{
		return m_bPerfect;
	}

	public Vector3 GetPitchIndicatorPos()
	{
		return m_PitchIndicatorPos;
	}

	public void SetPlayerStatText( GameObject go, int stat )
	{
		go.GetComponent<UILabel>().text = stat.ToString();
	}

	public void UpdateFlyDist( float fDist )
	{
	}

	/// <summary>
	/// Always hides the batting box, picker and gauge, whatever bOff is.
	/// </summary>
	public void OnOffBatterGUI( bool bOff ) 
	{
		SetActiveBattingArea( false );
		SetActiveStrikePicker( false );
		SetActiveStrikeGauge( false );
	}
		
	/// <summary>
	/// Picks the stamina band with the 2ND divide tested first. A stamina below that divide gets
	/// the STRENGTH3RD value; a stamina below only the 1ST divide gets STRENGTH2ND; any other
	/// stamina gets STRENGTH1ST. A release kind other than perfect, good or normal returns 0, which
	/// leaves a zone's width unreduced.
	/// </summary>
	public float GetPitchReleaseValuebyStrength( BPLAYER_PITCH_RELEASE pitchRelease )
	{
		HDLHitScene		pHitScene = m_SceneManager as HDLHitScene;

		float fCurStamina = pHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

		switch( pitchRelease)
		{
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT:
				if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) )
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH3RD );
				}
				else if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) )
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH2ND ); 
				}
				return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_STRENGTH1ST );
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD:
				if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) )
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH3RD );
				}
				else if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) )
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH2ND ); 
				}
				return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_STRENGTH1ST );
			case BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL:
				if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) )
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH3RD );
				}
				else if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) )
				{
					return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH2ND ); 
				}
				return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_STRENGTH1ST );
			default:
				break;
		}

		return 0.0f;
	}

	/// <summary>
	/// Each case writes the banner text and colour, shows one board, and arms the timer: 1 s for
	/// most results, 1.5 s for outs and strikeouts, 4 s for home runs and grand slams. Update later
	/// calls this with eHRT_NONE, which reaches the default branch and hides every board.
	/// </summary>
	public void SetActiveHitResult( bool bActive, HIT_RESULT_TYPE result, bool _looking = false )
	{
		switch( result )
		{
			case HIT_RESULT_TYPE.eHRT_STRIKE :
				// A strike only refreshes the banner while the strike graphic is hidden; otherwise
				// the call does nothing and the running timer is left alone.
				if( m_Strike.gameObject.activeSelf == false )
				{
					m_ResultLabel.color	= Color.yellow; m_ResultLabel.text = BCommonStringTBL.GetStringG(1181286);
					GameUI.ShowControl( m_ResultBoard, bActive );

					m_HitResultRenderTimer.Active = true;
					m_HitResultRenderTimer.Time   = 1.0f;
				}
				break;
			case HIT_RESULT_TYPE.eHRT_BALL :	m_ResultLabel.color	= Color.green;	m_ResultLabel.text = BCommonStringTBL.GetStringG(1090006);
				GameUI.ShowControl( m_ResultBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;
			case HIT_RESULT_TYPE.eHRT_FOURBALL :	m_ResultLabel.color	= Color.white;	m_ResultLabel.text = BCommonStringTBL.GetStringG(7000328);
				GameUI.ShowControl( m_ResultBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;
			case HIT_RESULT_TYPE.eHRT_OUT :	m_ResultLabel.color	= Color.red;	m_ResultLabel.text = BCommonStringTBL.GetStringG(1181287);
				GameUI.ShowControl( m_ResultBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.5f;
				break;
			case HIT_RESULT_TYPE.eHRT_STRIKE_OUT :	m_ResultLabel.color	= Color.red;	m_ResultLabel.text = BCommonStringTBL.GetStringG(1181277);
				// bStrike decides whether the strike graphic is added to the strikeout banner.
				HDLHitScene pScene = m_SceneManager as HDLHitScene;
				AIPlayerManager pManager = pScene.m_HDLSceneManager.GetAIPlayerManager();
				bool	bStrike = false;

				// In an all-star game, the strike banner is shown for one half-inning only, and
				// which half depends on the home skin (AL or NL) and on difficulty. Below
				// eLL_NORMAL the choice is mirrored.
				if( LeagueManager.LeagueInfo.IsAllStarGame() == true )
				{
					bool	bHARD = true;
					// LEVEL_EASY ~ LEVEL_VERY_EASY
					if( LeagueManager.LeagueInfo.GetLeagueLevel() < LEAGUE_LEVEL.eLL_NORMAL )
						bHARD = false;

					// For example, at normal difficulty or above with the AL as home, the graphic
					// appears only in the top half. Below normal with the AL as home, it appears
					// only in the bottom half.
					if( bHARD == true )
					{
						if( Singlton<AllStarManager>.I.bALHome == true )
						{
							// AL스킨을 사용하므로 NL타석일때만 스트라이크 추가
							if( pManager.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP )
								bStrike = true;
						}
						else
						{
							// NL스킨을 사용하므로 AL타석일때만 스트라이크 추가
							if( pManager.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
								bStrike = true;
						}
					}
					else
					{
						if( Singlton<AllStarManager>.I.bALHome == true )
						{
							// NL스킨을 사용하므로 AL타석일때만 스트라이크 추가
							if( pManager.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_BOTTOM )
								bStrike = true;
						}
						else
						{
							// AL스킨을 사용하므로 NL타석일때만 스트라이크 추가
							if( pManager.m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP )
								bStrike = true;
						}
					}
				}
				else
				{
					// Outside all-star games the graphic is shown only when the batter's team is
					// not the player's own team.
					if( false == Singlton<LeagueHandsPlayDataManager>.I.IsMyTeamID( (int)pManager.m_BattingInfo.m_Hitter.m_TeamManager.GetTeamID( ) ) )
					{
						bStrike = true;
					}
				}

				if( bStrike == true )
				{
					m_Strike.SetActive( true );

					// A looking strikeout shows its own graphic and turns the plain strike graphic
					// off again, so only one of the two stays visible.
					if( _looking ==true )
					{
						m_StrikeOutLooking.SetActive( true );
						if( m_Strike.gameObject.activeSelf  == true )
							m_Strike.gameObject.SetActive( false ); 

					}
				}

				GameUI.ShowControl( m_ResultBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.5f;
				break;
			case HIT_RESULT_TYPE.eHRT_HOMERUN :

				if( m_HomeRunBoard.activeSelf == false ) m_HomeRunBoard.SetActive( true );
				if( m_HomeRunEffect.activeSelf == false ) m_HomeRunEffect.SetActive( true );

				UILabel homeLable	= m_HomeRunBoard.transform.FindChild( "Label" ).GetComponent<UILabel>();
				homeLable.text		= BCommonStringTBL.GetStringG(220788);

				UILabel playerName	= m_HomeRunBoard.transform.FindChild( "PlayerName" ).GetComponent<UILabel>();
				HDLHitScene hitScene2		= m_SceneManager as HDLHitScene;
				// The card year keeps only the characters from index 2 on, so a year of 2015 gives
				// a name line starting with "`15" followed by two spaces and the upper-cased name;
				// the year text must be at least two characters long.
				playerName.text		= "`" + hitScene2.GetBatterBaseInfo().GetYear().ToString().Substring( 2 )
										+ "  " + hitScene2.GetBatterBaseInfo().GetName().ToUpper();

				UILabel backNum		= m_HomeRunBoard.transform.FindChild( "PlayerBackNum" ).GetComponent<UILabel>();
				backNum.text		= hitScene2.GetBatterBaseInfo().GetBackNo().ToString();

				UILabel playerPos	= m_HomeRunBoard.transform.FindChild( "PlayerPosition" ).GetComponent<UILabel>();
				playerPos.text		= Utility.GetCardPositionCompactNameEx( (int)hitScene2.GetBatterBaseInfo().GetMainPosition() );

				UISprite grade		= m_HomeRunBoard.transform.FindChild( "PlayerGrade" ).GetComponent<UISprite>();
				grade.spriteName	= IconConverter.GetKindImage( hitScene2.GetBatterBaseInfo().GetKind(), hitScene2.GetBatterBaseInfo().IsSeCard() );

				uint	teamID								= hitScene2.m_PlayerBatter.GetTeamManager().GetTeamID();

				UITexture iconTex						= m_HomeRunBoard.transform.FindChild( "PlayerTeamLogo" ).GetComponent<UITexture>();

				GameObject HomeRunBG = m_HomeRunBoard.transform.FindChild( "Top" ).gameObject;
				UISprite HomeRunSpr = HomeRunBG.transform.FindChild("Homerun_TeamColorSprite").GetComponent<UISprite>();
				UISprite HomeRunSpr2 = HomeRunBG.transform.FindChild("Homerun_TeamColorSprite2").GetComponent<UISprite>();

				// In an all-star league game the logo and colours come from the league, not the
				// club. The AL uses the AL logo in red and the NL uses the NL logo in blue, and
				// the away team gets the league opposite to the home side's.
				if( LeagueManager.LeagueInfo.IsAllStarGame() == true && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					if( hitScene2.m_PlayerBatter.GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_AWAY )
					{		// Away 팀일때,
						if( Singlton<AllStarManager>.I.bALHome == true )
						{
							// HomeTeam은 AL로 에셋을 사용하므로 Away 팀은 반대
							iconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false ) as Texture;
							HomeRunSpr.color = Color.blue;
							HomeRunSpr2.color = Color.blue;
						}
						else
						{
							// HomeTeam은 NL로 에셋을 사용하므로 Away 팀은 반대
							iconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false ) as Texture;
							HomeRunSpr.color = Color.red;

							HomeRunSpr2.color = Color.red;
						}
					}
					else
					{		// Home 팀일때.
						if( Singlton<AllStarManager>.I.bALHome == true )
						{
							iconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false ) as Texture;
							HomeRunSpr.color = Color.red;
							HomeRunSpr2.color = Color.red;
						}
						else
						{
							iconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false ) as Texture;
							HomeRunSpr.color = Color.blue;
							HomeRunSpr2.color = Color.blue;
						}
					}
				}
				else
				{
					// The team ID is cast to a byte for the icon and colour tables, so only its
					// low 8 bits are used.
					string strIcon						= TeamIDTBL.GetIcon( ( Byte )teamID, TEAM_ICON.SIZE_256x256 );
					iconTex.mainTexture					= Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + strIcon, false ) as Texture;
					HomeRunSpr.color					= Utility.GetTeamColor4LogoBG( ( Byte )teamID );
					HomeRunSpr2.color					= Utility.GetTeamColor( ( Byte )teamID );
				}
				
				GameUI.ShowControl( m_HomeRunBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 4.0f;
				break;
			case HIT_RESULT_TYPE.eHRT_TWOBASE :
				GameUI.ShowControl( m_ResultBoard, bActive );

				m_ResultLabel.color	= Color.white;	m_ResultLabel.text = BCommonStringTBL.GetStringG(1019115);

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;
			case HIT_RESULT_TYPE.eHRT_FOUL :
				m_ResultLabel.color	= Color.white;	m_ResultLabel.text = BCommonStringTBL.GetStringG(1181284);
				GameUI.ShowControl( m_ResultBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;
			case HIT_RESULT_TYPE.eHRT_SAFE :
				m_ResultLabel.color	= Color.white;	m_ResultLabel.text = BCommonStringTBL.GetStringG(1020026);
				GameUI.ShowControl( m_ResultBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;
			case HIT_RESULT_TYPE.eHRT_DEAD_BALL :
				m_ResultLabel.color	= Color.white;	m_ResultLabel.text = BCommonStringTBL.GetStringG(1020042);
				GameUI.ShowControl( m_ResultBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;

			// Builds the same board as the home-run case; only the headline string differs.
			case HIT_RESULT_TYPE.eHRT_GRANDSLAM :

				if( m_HomeRunBoard.activeSelf == false ) m_HomeRunBoard.SetActive( true );
				if( m_HomeRunEffect.activeSelf == false ) m_HomeRunEffect.SetActive( true );

				UILabel LGHomeLabel		= m_HomeRunBoard.transform.FindChild( "Label" ).GetComponent<UILabel>();
				LGHomeLabel.text		= BCommonStringTBL.GetStringG(1019113);

				UILabel LGplayerName	= m_HomeRunBoard.transform.FindChild( "PlayerName" ).GetComponent<UILabel>();
				HDLHitScene LGhitScene2		= m_SceneManager as HDLHitScene;
				LGplayerName.text		= "`" + LGhitScene2.GetBatterBaseInfo().GetYear().ToString().Substring( 2 )
										+ "  " + LGhitScene2.GetBatterBaseInfo().GetName().ToUpper();

				UILabel LGbackNum		= m_HomeRunBoard.transform.FindChild( "PlayerBackNum" ).GetComponent<UILabel>();
				LGbackNum.text			= LGhitScene2.GetBatterBaseInfo().GetBackNo().ToString();

				UILabel LGplayerPos		= m_HomeRunBoard.transform.FindChild( "PlayerPosition" ).GetComponent<UILabel>();
				LGplayerPos.text		= Utility.GetCardPositionCompactNameEx( (int)LGhitScene2.GetBatterBaseInfo().GetMainPosition() );
				
				UISprite LGgrade		= m_HomeRunBoard.transform.FindChild( "PlayerGrade" ).GetComponent<UISprite>();
				LGgrade.spriteName		= IconConverter.GetKindImage( LGhitScene2.GetBatterBaseInfo().GetKind(), LGhitScene2.GetBatterBaseInfo().IsSeCard() );

				uint LGteamID									= LGhitScene2.m_PlayerBatter.GetTeamManager().GetTeamID();

				UITexture LGiconTex								= m_HomeRunBoard.transform.FindChild( "PlayerTeamLogo" ).GetComponent<UITexture>();

				GameObject LGHomeRunBG = m_HomeRunBoard.transform.FindChild( "Top" ).gameObject;
				UISprite LGHomeRunSpr = LGHomeRunBG.transform.FindChild("Homerun_TeamColorSprite").GetComponent<UISprite>();
				UISprite LGHomeRunSpr2 = LGHomeRunBG.transform.FindChild("Homerun_TeamColorSprite2").GetComponent<UISprite>();

				if( LeagueManager.LeagueInfo.IsAllStarGame() == true && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE )
				{
					if( LGhitScene2.m_PlayerBatter.GetTeamManager().GetDugOutType() == TEAM_TYPE.eTM_AWAY )
					{		// Away 팀일때,
						if( Singlton<AllStarManager>.I.bALHome == true )
						{
							// HomeTeam은 AL로 에셋을 사용하므로 Away 팀은 반대
							LGiconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false ) as Texture;
							LGHomeRunSpr.color = Color.blue;
							LGHomeRunSpr2.color = Color.blue;
						}
						else
						{
							// HomeTeam은 NL로 에셋을 사용하므로 Away 팀은 반대
							LGiconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false ) as Texture;
							LGHomeRunSpr.color = Color.red;
							LGHomeRunSpr2.color = Color.red;
						}
					}
					else
					{		// Home 팀일때.
						if( Singlton<AllStarManager>.I.bALHome == true )
						{
							LGiconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false ) as Texture;
							LGHomeRunSpr.color = Color.red;
							LGHomeRunSpr2.color = Color.red;
						}
						else
						{
							LGiconTex.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false ) as Texture;
							LGHomeRunSpr.color = Color.blue;
							LGHomeRunSpr2.color = Color.blue;
						}
					}
				}
				else
				{
					string strIcon2									= TeamIDTBL.GetIcon( ( Byte )LGteamID, TEAM_ICON.SIZE_256x256 );
					LGiconTex.mainTexture							= Singlton<AssetBundleManager>.I.LoadData_Object( "MLB_UITexture/" + strIcon2, false ) as Texture;
					LGHomeRunSpr.color = Utility.GetTeamColor4LogoBG( ( Byte )LGteamID );
					LGHomeRunSpr2.color = Utility.GetTeamColor( ( Byte )LGteamID );
				}
					
				GameUI.ShowControl( m_HomeRunBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 4.0f;
				break;

			case HIT_RESULT_TYPE.eHRT_SWING_FAST :
				GameUI.ShowControl( m_SwingFastBoard, bActive );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;

			case HIT_RESULT_TYPE.eHRT_SWING_SLOW :
				GameUI.ShowControl( m_SwingSlowBoard, bActive );
			 
				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 1.0f;
				break;

			// Reached from Update when the timer expires. Time is set to 0 with the timer still
			// active, so each later frame drives it below zero again and repeats this hide until a
			// new result resets the time.
			default :
				GameUI.ShowControl( m_ResultBoard, false );
				GameUI.ShowControl( m_HomeRunBoard, false );
				GameUI.ShowControl( m_SwingFastBoard, false );
				GameUI.ShowControl( m_SwingSlowBoard, false );

				m_HitResultRenderTimer.Active = true;
				m_HitResultRenderTimer.Time   = 0.0f;
				break;
		}
	}

	public void SetPlayType( PLAY_SCENE_TYPE type )
	{
		switch ( type )
		{
			case PLAY_SCENE_TYPE.ePST_BATTER  :  break;
			// The pitcher view hides the batting box; batter and other types leave the overlay
			// unchanged.
			case PLAY_SCENE_TYPE.ePST_PITCHER :  SetActiveBattingArea( false );			break;
		}
	}

	public Vector2 GetHitIndicatorPosition()
	{
		// The implicit Vector3-to-Vector2 conversion drops the depth.
		return m_HitIndicator.transform.position;
	}
	public void SetHitIndicatorPosition( Vector2 pos )
	{	
		// Only x and y are replaced, so the box keeps its current depth; the main UI is then told
		// to move the bat to match.
		Vector3 hitIndicatorPos = m_HitIndicator.transform.position;
		hitIndicatorPos.x = pos.x;;
		hitIndicatorPos.y = pos.y;
		m_HitIndicator.transform.position = hitIndicatorPos;

		 HDLSceneManager		manager      = GlobalData.GetGameManager() as HDLSceneManager;
		 manager.m_MainUI.UpdateBatPos();
	}
	#endregion

		
	public override bool ProcessFunction( eGAME_UI_FUNCTION eUIFunction, GameObject go1, GameObject go2 )
	{
		// No UI function is handled here; the result is always false.
		return false;
	}		

	public override void Update()
	{
		// Counts the result display down by frame time; the banner is hidden on the first frame
		// the time goes negative.
		if( m_HitResultRenderTimer.Active )
		{
			m_HitResultRenderTimer.Time -= Time.deltaTime;
			if( m_HitResultRenderTimer.Time < 0.0f )
			{
				SetActiveHitResult( false, HIT_RESULT_TYPE.eHRT_NONE );
			}
		}

		// Ends the short perfect flash set up by SetActiveStrikeGaugePerfect.
		if( m_StrikeGauge.activeSelf && GetPerfect() && Time.time > m_fStrickPerfectShowTime )
		{
			m_StrikeGauge.SetActive( false );
		}


		m_HelpText.Update();
	}

	//=================================================================
	//
	//	투구 관련
	//
	//=================================================================

	public void		CalcPitchGaugeZone()
	{
		HDLSceneManager		manager      = GlobalData.GetGameManager() as HDLSceneManager;
		// Maps the predict value from the 40..100 range onto 0..1, floored at 0; Mathf.Lerp also
		// clamps above 1. For example, a predict value of 70 gives 0.5, so each zone lies halfway
		// between its _40 and _100 rule values. Each zone is then narrowed by the stamina value
		// for its grade: a value of 0.2 leaves 80 % of the width.
		float Rate = (manager.m_PrecdictValue - 40.0f) / 60.0f;
		if ( Rate <= 0 )	Rate = 0;

		float PerfectRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_100 );
		float PerfectDefaultRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_BEST_40 );
		float fLerpRate = Mathf.Lerp( PerfectDefaultRate, PerfectRate, Rate );
		m_PitchGaugeZone_PerfectRate = fLerpRate * ( 1.0f - GetPitchReleaseValuebyStrength( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT ) );

		 
		float GoodRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_100 );
		float GoodDefaultRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_GOOD_40 );
		fLerpRate = Mathf.Lerp( GoodDefaultRate, GoodRate, Rate );
		m_PitchGaugeZone_GoodRate = fLerpRate * ( 1.0f - GetPitchReleaseValuebyStrength( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD ) );
		
		float NormalRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_100 );
		float NormalDefaultRate = GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_RELEASE_DIVIDE_NORMAL_40 );
		fLerpRate = Mathf.Lerp( NormalDefaultRate, NormalRate, Rate );
		m_PitchGaugeZone_NormalRate =  fLerpRate * ( 1.0f - GetPitchReleaseValuebyStrength( BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL ) );
	}

	/// <summary>
	/// Zones are tested from perfect outward, so the first bound above the value wins. For example,
	/// with zones 0.1, 0.3 and 0.6, a value of 0.2 gives GOOD and a value of 0.6 or more gives BAD.
	/// </summary>
	BPLAYER_PITCH_RELEASE	GetPitchRelease(float pitchValue)
	{
		if ( pitchValue < m_PitchGaugeZone_PerfectRate )
		{	return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT;	}
		else if ( pitchValue < m_PitchGaugeZone_GoodRate )
		{	return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_GOOD;	}
		else if ( pitchValue < m_PitchGaugeZone_NormalRate )
		{	return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_NORMAL;	}

		return BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD;
	}

	/// <summary>
	/// Uses the same stamina banding as GetPitchReleaseValuebyStrength but returns ball-quality
	/// values; UpdatePitchGauge uses GameRule.CalcPitchTime, not this method.
	/// </summary>
	float			CalcPitchTime()
	{
		HDLHitScene		pHitScene = m_SceneManager as HDLHitScene;

		float fCurStamina = pHitScene.m_PlayerPitcher.m_AIPlayerData.GetPlayerCardInfo().GetCurrentStaminaRate();

		if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_2ND ) )
		{
			return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_3RD );
		}
		else if( fCurStamina < GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_STRENGTH_DIVIDE_1ST ) )
		{
			return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_2ND ); 
		}
		return GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_BALLQUALITY_STRENGTH_1ST );
	}

	public BPLAYER_PITCH_RELEASE	UpdatePitchGauge(float fTime)
	{
		HDLHitScene		pHitScene = m_SceneManager as HDLHitScene;
		Camera			cam       = GlobalData.g_LODObject.camera;

		// 제한시간의 기준을 설정
		float			Rate			= ( pHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherControl( true ) - 40 ) / 60.0f;
		float			temp_rate		= GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_100 );
		float			temp_default	= GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_COTROL_RELEASE_40 );
		float			lerpTime		= Mathf.Lerp( temp_default, temp_rate , Rate );

		// 투구 시간을 구함
		float			pitchTime = lerpTime * GameRule.CalcPitchTime( pHitScene.m_PlayerPitcher );

		// 견제 시간을 구함. (투수나 주자의 능력치에 의해 변화해야함.)
		AIPlayerManager	manger            = pHitScene .m_HDLSceneManager.GetAIPlayerManager();
		
		// The spirit rating picks a per-runner value in the same way. It is multiplied by the
		// number of runners on base and by the cycle length, so more runners leave less of the
		// cycle.
		Rate = ( pHitScene.m_PlayerPitcher.m_AIPlayerData.PitcherSpirits( true ) - 40 ) / 60.0f;
		temp_rate		= GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_100 );
		temp_default	= GlobalData.GetLevelManager().m_GameRuleData.GetData( GAME_RULEDATA.eRD_SPRITS_RELEASE_RUNNER_40 );
		float stealTime = ( Mathf.Lerp( temp_default, temp_rate, Rate ) ) * manger.GetBaseRunnerCount();
		stealTime *= lerpTime;

		// The time left after the pitch and runner shares becomes the gauge period, and fTime
		// wraps around it, so the gauge repeats.
		float runDelay = lerpTime - pitchTime - stealTime;		
			
		float t   = ( fTime % runDelay ) ;

		// Both distances follow 0.05 × time²: the full-period distance is 0.05 × runDelay², and
		// the split point is 60 % of it. For example, with runDelay 2 the split is 0.12. At t = 1
		// the distance is 0.05, giving a scale of 1 − 0.05 / 0.12 ≈ 0.58. At t = 1.8 the distance
		// is 0.162, which is past the split, giving (0.162 − 0.12) / 0.12 = 0.35.
		float delayAccel = runDelay * 0.1f;
		float delayDist  = delayAccel / 2.0f * runDelay;

		float accel = t * 0.1f;
		float dist  = accel / 2.0f * t;

		m_fPitchGaugeScaleValue = 0;

		float gaugeDelay = delayDist * fContactBoxUIScale;

		// 2Part 면,
		if ( dist < gaugeDelay )
		{
			// The first part shrinks from 1 to 0, reaching 0 at about 77 % of the period. The
			// second part then grows back to about 0.67 before the period wraps back to 1.
			m_fPitchGaugeScaleValue = 1.0f - ( dist / gaugeDelay );
		}
		else
		{
			dist -= gaugeDelay;
			m_fPitchGaugeScaleValue = ( dist / gaugeDelay );
		}

		if ( pHitScene.m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER && 
			pHitScene.m_SceneState.CurPitcherMode() == HDLS_PITCHER_MODE.eHDLS_PM_WINNINGSHOT )
		{	// 윈싱샷 모드일 경우 컨트롤이 마지막에 고정 ( 진행 중 모드 전환에 의해 갑자기 디폴트핀이 표시되는 것을 방지 )
			// A scale of 0 falls in the perfect zone whenever that zone's bound is above zero.
			m_fPitchGaugeScaleValue = 0.0f;
		}

		// 투구 타이밍 저장
		pHitScene.SetPitchTiming( m_fPitchGaugeScaleValue );

		// The graded value is returned after being stored on the scene, so both hold the same
		// timing.
		return GetPitchRelease( m_fPitchGaugeScaleValue );
	}

	// 1 -> 0.1
	public void UpdateStrikeGauge(float fScale)
	{
		// Sets x and y to the same value and z to 0, keeping the gauge flat.
		m_UpdateVector3Temp.x    = fScale;
		m_UpdateVector3Temp.y    = fScale;
		m_UpdateVector3Temp.z    = 0.0f;

		m_StrikeGauge.transform.localScale = m_UpdateVector3Temp;
	}

	//투구 연출용 
	public GameObject GetUICameraObj()
	{
		return UICamera;
	}

	private GameObject UICamera = null;

}
