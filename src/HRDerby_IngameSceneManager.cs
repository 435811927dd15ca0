/*
 * Runs one home-run-derby match scene as a step machine held in m_IngameStep. SetInGameStep sets
 * up UI, camera and timers for each step, Update drives the user-play and AI-replay steps every
 * frame, and taps, button releases and animation callbacks move the scene to the next step. A user
 * turn loops ThrowStart, the pitcher's throw animation and OnThrowByMotion, which builds a spline
 * the ball follows under m_BallTimer. The swing button starts a hit animation, and when it
 * completes OnHitByMotion scores timing and contact and launches the ball through HitBall.
 * ThrowStart compares the play clock with TargetTime; when time is up it stores the user record
 * and shows Result, which leads to a rematch or back to the lobby. WriteData saves step,
 * next-pitch time and time limit into HRDerbyManager so Initialize can resume a reopened scene at
 * the saved step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

///////////////////////////////////////////////////////////////
// 홈런 더비 인게임
///////////////////////////////////////////////////////////////
public partial class HRDerby_IngameSceneManager : MonoBehaviourExtend , INetwork
{
	/// <summary>
	/// Found by AttachingLevelManager during Initialize; most members dereference it, so nothing
	/// here may run before that attach succeeds.
	/// </summary>
	private s_LevelManager				LEVEL_MANAGER;
	private s_NetManager				NETMANAGER;
	private StadiumBGManager			m_StadiumBGManager;
	
	///////////////////////////////////////////////////////////////
	// 기본 멤버
	///////////////////////////////////////////////////////////////
	private bool						m_bInitialize = false;
	/// <summary>
	/// Info panel that Introduce, FinalIntroduce, Result and RematchPopup each open with a
	/// different HRDerby_InfoUIType, and the ready and AI steps close.
	/// </summary>
	public HRDerby_Ingame_InfoGroup		InfoUIGroup;

	///////////////////////////////////////////////////////////////
	// UI제어 멤버
	///////////////////////////////////////////////////////////////
	private bool						m_bPress_Touch = false;
	/// <summary>
	/// Panel showing the user's card name, home-run count, best distance and remaining time;
	/// UpdateTimer refreshes its clock every user-play frame.
	/// </summary>
	public HRDerby_Ingame_TL			IngameTLGroup;
	/// <summary>
	/// Panel showing the opponent's card name and the opponent's recorded home-run count for this
	/// match.
	/// </summary>
	public HRDerby_Ingame_TR			IngameTRGroup;
	public HRDerby_Ingame_HitResult		HitResultGroup;
	/// <summary>
	/// Panel used only in the AIPlay step, counting up the opponent's home runs as UpdateAIResult
	/// replays them.
	/// </summary>
	public HRDerby_AI_TL				AITLGroup;
	public HRDerbyPausePopUp			PausePopup;
	public HRDerbyOptionPopUp			OptionPopup;	
	/// <summary>
	/// Root object of the in-play controls, kept as a scene reference.
	/// </summary>
	public GameObject					PlayGroup;

	/// <summary>
	/// UI object that SetContactPosition moves to the screen projection of the contact point, so it
	/// marks where the swing will meet the ball.
	/// </summary>
	public GameObject					Bat;
	/// <summary>
	/// Owns the 3D contact position that GetContactPosition and SetContactPosition read and write,
	/// plus the pitch-location markers and hit effects.
	/// </summary>
	public HRDerby_Ingame_BallPicker	PickerGroup;
	public UIButton						RightStick;			// 오른쪽 스틱
	/// <summary>
	/// Knob sprite of the left stick; AdjustZoneBox places it inside m_LStickBg to match the chosen
	/// contact point.
	/// </summary>
	public UISprite						m_LStick;
	/// <summary>
	/// Background of the left stick; its localPosition, width and height define the area a touch
	/// must start in and the range mapped onto the strike zone.
	/// </summary>
	public UISprite						m_LStickBg;
	/// <summary>
	/// Shown while auto tracking is on; Initialize and OnAutoContactBtn keep its visibility equal
	/// to m_bAutoTrackingMode.
	/// </summary>
	public UISprite						m_AutoContactSprite;
	/// <summary>
	/// Toggle whose value OnAutoContactBtn copies into both the saved config and
	/// m_bAutoTrackingMode.
	/// </summary>
	public UIToggle						AutoContactButton;
	/// <summary>
	/// Parent of the left stick; GetLocalPos converts touches into this object's local space before
	/// any stick test.
	/// </summary>
	public GameObject					PlayGroupBL;			// 세션시계 좌측
	public Camera						UICamera;				// 타격 스틱을 월드 좌표계로 변환하기 위한 UI 카메라
	
	///////////////////////////////////////////////////////////////
	// 인게임 멤버
	///////////////////////////////////////////////////////////////
	public HRDerby_Ingame_Step m_IngameStep
    {
        get;
        set;
    }
	/// <summary>
	/// Step to enter after Result; None makes the next Result tap leave the scene, and
	/// WriteData(true) saves this value instead of the current step.
	/// </summary>
	private HRDerby_Ingame_Step			m_NextIngameStep;			// 다음 인게임 스탭

	///////////////////////////////////////////////////////////////
	// 인게임 플레이어 멤버
	///////////////////////////////////////////////////////////////
	public HRDerby_Batter					Batter;
	public HRDerby_Pitcher					Pitcher;

	///////////////////////////////////////////////////////////////
	// 시간 멤버
	///////////////////////////////////////////////////////////////
	private float						TargetTime = 0.0f;		// 타임아웃 시간
	/// <summary>
	/// Play-clock value saved as HRDerbyManager.I.PlayTime; ThrowStart sets it to the current clock
	/// plus 3 so a resumed scene restarts at the next pitch.
	/// </summary>
	public float						m_NextThrowTargetTime = 0.0f;

	///////////////////////////////////////////////////////////////
	// 타격 멤버
	///////////////////////////////////////////////////////////////
	private float						m_fContact = 0.0f;
	/// <summary>
	/// Set when a swing is evaluated and cleared when the next pitch is released, so each pitch can
	/// be hit at most once.
	/// </summary>
	private bool						m_isSwing = false;		// 스윙시작
	private bool						m_isHit	= false;		// 히트상태
	private bool						m_CurrHitResultEnd = false;	// 타격방향조절, 실황멘트 끝낫나.

	///////////////////////////////////////////////////////////////
	// 타격 오토 트래킹 멤버
	///////////////////////////////////////////////////////////////
	private bool						m_bAutoTrackingMode = false;
	/// <summary>
	/// Per-frame step of the auto-tracking contact point; Setup_AutoContact takes it from
	/// GameRule.GetAutoTrackingSpeed for the batter's contact stat.
	/// </summary>
	public float						m_fAutoTrackingSpeed = 0.0f;

	///////////////////////////////////////////////////////////////
	// 볼 멤버 및 궤적 멤버
	///////////////////////////////////////////////////////////////
	private bool						m_bThrow = false;		// 던지기
	/// <summary>
	/// Seconds the ball needs to travel the whole spline; the timer divided by this gives the
	/// spline parameter, so a larger value means a slower pitch. OnThrowByMotion overwrites it with
	/// 0.9 on every throw.
	/// </summary>
	public float						m_fSecPrtMeter = 0.6f;	// 투구속도
	private GameObject					m_THPoint;
	/// <summary>
	/// AI replay balls stay here until UpdateAIResult destroys them all at the end of the replay,
	/// because OnReport destroys balls only during user play.
	/// </summary>
	private List<GameObject>			m_HitBallList = new List<GameObject>();	// 히트된 공 리스트 ( Result AI Play 때 사용 )
	/// <summary>
	/// Elapsed time of the current pitch, restarted in OnThrowByMotion; UpdatePitchBall,
	/// UpdateAutoContact and HitStart all compare it with m_fSecPrtMeter.
	/// </summary>
	public CustomTimer					m_BallTimer = null;

	///////////////////////////////////////////////////////////////
	// 스틱 멤버
	///////////////////////////////////////////////////////////////
	private bool						m_bRStickPressed = false;
	/// <summary>
	/// True while a drag that began inside the stick background controls the contact point; later
	/// drag events move the knob only while it is set.
	/// </summary>
	private bool						m_bOnLeftStick = false;
	/// <summary>
	/// Finger id that claimed the left stick on TouchPhase.Began, so a second finger (for example
	/// on the swing button) cannot move the stick; -1 when none.
	/// </summary>
	private int							m_nLeftStickTouchId = -1;

	///////////////////////////////////////////////////////////////
	// 궤적계수 멤버
	///////////////////////////////////////////////////////////////
	private float						Pull_Hit_Up_Hit_Min_Angle = 0.0f;
	/// <summary>
	/// The Pull_Hit_* values and Auto_Contact_Y_Revision below are all read from the home-run-derby
	/// common table by settingDefine; they stay 0 until Initialize reaches its last call.
	/// </summary>
	private float						Pull_Hit_Up_Hit_Max_Angle = 0.0f;
	private float						Pull_Hit_Up_Hit_Angle_Revision = 0.0f;
	private float						Pull_Hit_Up_Hit_Min_Force = 0.0f;
	private float						Pull_Hit_Up_Hit_Max_Force = 0.0f;
	private float						Pull_Hit_Down_Hit_Min_Angle = 0.0f;
	private float						Pull_Hit_Down_Hit_Max_Angle = 0.0f;
	private float						Pull_Hit_Down_Hit_Angle_Revision = 0.0f;
	private float						Pull_Hit_Down_Hit_Final_Max_Angle = 0.0f;
	private float						Pull_Hit_Down_Hit_Min_Angle_Min_Force = 0.0f;
	private float						Pull_Hit_Down_Hit_Min_Angle_Max_Force = 0.0f;
	private float						Pull_Hit_Down_Hit_Max_Angle_Min_Force = 0.0f;
	private float						Pull_Hit_Down_Hit_Max_Angle_Max_Force = 0.0f;
	private float						Auto_Contact_Y_Revision = 0.0f;

	// 최종 BestDist
	//////////////////////////////////////////////////////////
	private float		Final_TempBestDist = 0.0f;
	
	// 최종 HR 개수
	//////////////////////////////////////////////////////////
	private int			Final_AI_HomeRunCount = 0;
	/// <summary>
	/// Opponent home runs already replayed in AIPlay; UpdateAIResult launches balls until it
	/// reaches Final_AI_HomeRunCount.
	/// </summary>
	private int			Final_AI_HomeRunCount_Displayed = 0;
	/// <summary>
	/// Ball object attached to the pitcher's hand; AttachBall2Hand creates it once and re-activates
	/// the same object on later pitches.
	/// </summary>
	private GameObject	pitcherAttachBall;

	///////////////////////////////////////////////////////////////



	// TBL
	public CustomTimer                  m_PlayTime = new CustomTimer();				// 시간 
	/// <summary>
	/// Supplies the hitCorrection_* factors that OnHitByMotion multiplies into its hit score.
	/// </summary>
	private BGlobalConstTBL             m_GlobalConstTBL = null;                    // 글로벌 상수 테이블
	/// <summary>
	/// Supplies play-time limits, bonus time and the distance thresholds used by SceneInput, the
	/// rematch step and HitBall.
	/// </summary>
	private BHomerunderbyCommonTBL		m_HomerunDerbyCommonTBL = null;				// 홈런 더비 공용 테이블

	public Vector3						m_AutoTrackingStartPos = Vector3.zero;
	public Vector3						m_AutoTrackingTargetPos = Vector3.zero;

	/// <summary>
	/// Restarted on every step change; UpdateInput ignores all input until it passes 0.5, so the
	/// tap or release that changed the step cannot also trigger the next one.
	/// </summary>
	public CustomTimer					m_InputTimer = new CustomTimer();
	/// <summary>
	/// Pitch path rebuilt by OnThrowByMotion for each throw and sampled with a 0..1 parameter by
	/// UpdatePitchBall, Setup_AutoContact and the ball picker.
	/// </summary>
	Spline                              m_Spline = new Spline();
	public Vector3						m_PitchPos = Vector3.zero;
	public Vector3						m_PitchFinalPos = Vector3.zero;
	public Vector3						m_PitchHalfPos = Vector3.zero;
	public Vector3						m_PitchStartPos = Vector3.zero;
	/// <summary>
	/// Z at which the spline starts; OnHitByMotion measures swing timing as the ball's distance
	/// from this Z minus 1.
	/// </summary>
	public float						m_PitcherZPos = 14.4f;
	public Vector3						m_ContactPos = Vector3.zero;
	HRDerbyCameraManager			camManager;

    /// <summary>
    /// Set by ThrowStart once time is up, which freezes UpdateUserPlay; each ready step clears it
    /// again.
    /// </summary>
    private bool                        End = false;

	/// <summary>
	/// Prefabs loaded once in Initialize and passed to the GlobalData ball factories for user hits
	/// and AI replay hits.
	/// </summary>
	UnityEngine.Object BallCahce;
	UnityEngine.Object BallCahceAI;

	/// <summary>
	/// Filled in the AIPlay step with the opponent's card so the replay can pick its left or right
	/// hit direction from that card's hand.
	/// </summary>
	BPlayerCardBaseInfo AIBaseInfo = new BPlayerCardBaseInfo();
	/// <summary>
	/// While set, Update returns at once, stopping clocks, pitch movement and input.
	/// </summary>
	public bool m_bPause = false;

	///////////////////////////////////////////////////////////////
	// Unity
	///////////////////////////////////////////////////////////////

	public override int GetClassType()
	{
		return 62;
	}

	/// <summary>
	/// Closes any open popup before the scene starts.
	/// </summary>
	void Awake()
	{
		SceneChangeSetting();
	}

	public bool AlwaysHomerun = false;

	// Use this for initialization
	void Start ()
	{
		// Time.timeScale of 1.25 speeds up every animation and physics step in this scene; the
		// play clock divides deltaTime by 1.25 to cancel it, and Exit and ExitBtn restore 1.0.
		BroadcastPopupUI.ChangeScene();
		GlobalData.SetGameManager(this);
		Initialize();
		GameLoadingUI.DestoryGameLoadingUI();
		Time.timeScale = 1.25f;
	}

	/// <summary>
	/// Builds the whole scene once; Start calls it, Update does nothing until it has set
	/// m_bInitialize, and settingDefine must stay last because hitting needs its coefficients.
	/// </summary>
	private void Initialize()
	{
		if (m_bInitialize == true)
		{
			return;
		}
		
		// Set before anything can fail, so a failed attach below returns without a second attempt.
		m_bInitialize = true;
		GlobalData.BGM_Stop();
		// Creates and initialises the table manager on demand when the scene starts without one
		// already loaded.
		if (GlobalData.GetLevelManager().m_TBLManager == null)
		{
			GlobalData.GetLevelManager().m_TBLManager = new TBLManager();
			GlobalData.GetLevelManager().m_TBLManager.Initilaize();
		}

		// The global constant table is levelled by the user's team average before any hit
		// correction value is read from it.
		BGlobalConstTBL pGlobalConstTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
		pGlobalConstTBL.SetLevel(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());
	
		// Stops the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Without the level and net managers nothing else can run, so the failure is logged and
		// initialisation stops here.
		if (AttachingLevelManager() == false)
		{
			LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : HomeRunModeSceneManager");
			return;
		}
		LEVEL_MANAGER.LoadData();
		if (GameObject.Find("LevelManager"))
		{
			UnityToApp.setUnityListerner(GameObject.Find ("LevelManager"));
		}
		// Tells the shared derby manager the user's play phase is on before the scene reads match
		// data from it.
		HRDerbyManager.I.SetStep( HRDerby_Basic_Step.USER_PLAY );

		m_GlobalConstTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
		m_HomerunDerbyCommonTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_HOMERUNDERBY_COMMON_TBL) as BHomerunderbyCommonTBL;

		m_BallTimer = new CustomTimer();

		// Registers the 3D camera as the level-of-detail reference and creates the ball cache
		// before any ball is made.
		GlobalData.SetLODObject(GameObject.Find("3DCamera"));
		GlobalData.CreateBallCacheManager();

		// Stadium Setting
		////////////////////////////////////////////////////////////////////////////////
		GlobalData.g_groundFileName = "stadium_SDP";

		// Builds an asset path in the form Stadium/name/name from g_groundFileName.
		string path = string.Format("Stadium/" + GlobalData.g_groundFileName + "/{0}", GlobalData.g_groundFileName);
		GameObject Stadium = AssetBundleManager.I.LoadData(path);
		Stadium.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;
		MeshRenderer[] meshs = Stadium.GetComponentsInChildren<MeshRenderer>();
		
		// Every material of every mesh in the stadium gets the shader instance that Shader.Find
		// returns for its shader name; a name that cannot be found is logged and the material
		// keeps its current shader.
		for(int i=0; i<meshs.Length; i++)
		{
			for(int j=0; j<meshs[i].materials.Length; j++)
			{
				string shName = meshs[i].materials[j].shader.name;
				Shader sh = Shader.Find(shName);
				if(sh!=null)
				{
					meshs[i].materials[j].shader = sh;
				}
				else
				{
					Debug.LogWarning("unable to find shader : "+shName);
				}
			}
		}
		
		// Stadium Setting AD
		SetStadiumAD();
		////////////////////////////////////////////////////////////////////////////////
		m_THPoint = GameObject.Find("THPoint");
		

		// The camera manager lives on the 3DCamera object; every camera move in the steps below
		// goes through it.
		camManager = GameObject.Find("3DCamera").GetComponent<HRDerbyCameraManager>();
		Pitcher = new HRDerby_Pitcher();
		Pitcher.Initialize();

		Batter = new HRDerby_Batter();
		Batter.Initialize();

		// Swing button presses and releases are routed to OnSwingBtn; its own click sound is
		// turned off.
		RightStick.onPress = OnSwingBtn;
		RightStick.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		m_PlayTime.Active = false;

		// UI
		IngameTLGroup.Start();
		IngameTRGroup.Start();
		AITLGroup.Start();
		InfoUIGroup.Start();

		// The participant lookups below only run when the player cards are loaded; the same check
		// guards every record access in this class.
		if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsLoaded() == true)
		{
			HRDerby_Match		kMatch = HRDerbyManager.I.GetRound( HRDerbyManager.I.m_CurRound ).FindUserMatch();
			HRDerby_Participant kAParticipant = HRDerbyManager.I.GetParticipant(kMatch.Seed_A);
			HRDerby_Participant kBParticipant = HRDerbyManager.I.GetParticipant(kMatch.Seed_B);

			// Picks the card of whichever seed is the user's own player for the user panel.
			IngameTLGroup.SetName( kAParticipant.IsMyPlayer ? kAParticipant.Card : kBParticipant.Card );
			IngameTLGroup.SetHRCount( HRDerbyManager.I.m_UserOnPlayHomerunCount );
			IngameTLGroup.SetBestDist( HRDerbyManager.I.m_UserBestDist );

			// Picks the card of the seed that is not the user's, so the right panel and the AI
			// panel always show the opponent.
			IngameTRGroup.SetName( kBParticipant.IsMyPlayer ? kAParticipant.Card : kBParticipant.Card );
			IngameTRGroup.SetHRCount( kAParticipant.IsMyPlayer ? kMatch.Record_B : kMatch.Record_A );		// 러닝 결과에 있는 주의 : 상대 타자의 홈런 수
			

			AITLGroup.SetName( kBParticipant.IsMyPlayer ? kAParticipant.Card : kBParticipant.Card );
		}
		else
		{

		}

		// The camera needs the batter's side before any step sets its default view.
		camManager.Initialize(Batter.IsLeftHit);
		

		// 자동 컨택
		m_bAutoTrackingMode = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking;
		// Restores the saved auto-tracking choice into the flag, the indicator sprite and the
		// toggle.
		m_AutoContactSprite.gameObject.SetActive(m_bAutoTrackingMode);
		AutoContactButton.value = m_bAutoTrackingMode;

		float ySZoneHeight = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);
		float ySZoneWidth  = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH);
		// Start point at the horizontal centre and vertical middle of the zone: YHEIGHT plus half
		// of YWIDTH, the same point AdjustZoneBox returns when the stick is centred.
		m_AutoTrackingStartPos = new Vector3(0.0f, ySZoneHeight + ySZoneWidth * 0.5f, 0.0f);
		m_AutoTrackingTargetPos = m_AutoTrackingStartPos;
		SetContactPosition(m_AutoTrackingStartPos);

		// Step 설정하기.
		HRDerbyManager.I.Setup_DataTBL();



		// Loaded once here so hits don't reload the ball prefabs.
		BallCahce = Resources.Load("Game/HBall_HomeRunDerby");
		BallCahceAI = Resources.Load("Game/HBall_HomeRunDerby_AI");


		// A saved step means the scene is resuming: play steps go back to their ready step so the
		// user restarts with a button release, and any other saved step is entered directly.
		if (HRDerbyManager.I.InGameStep != HRDerby_Ingame_Step.None)
		{
			if (HRDerbyManager.I.InGameStep == HRDerby_Ingame_Step.UserPlay)
			{
				SetInGameStep(HRDerby_Ingame_Step.UserPlayReady);
			}
			else if (HRDerbyManager.I.InGameStep == HRDerby_Ingame_Step.RematchUserPlay)
			{
				SetInGameStep (HRDerby_Ingame_Step.RematchUserPlayReady);
			}
			else
			{
				SetInGameStep(HRDerbyManager.I.InGameStep);
			}
		}
		else
		{
			// With no saved step, round 2 opens with the final introduction (which leads to the AI
			// replay) and other rounds with the normal one.
			if (HRDerbyManager.I.m_CurRound == 2)
			{
				SetInGameStep( HRDerby_Ingame_Step.FinalIntroduce );
			}
			else
			{
				SetInGameStep( HRDerby_Ingame_Step.Introduce );
			}
		}

		// A left-handed batter mirrors the bat marker by turning it 180 degrees around Y.
		if (Batter.LeftHit())
		{
			Vector3 kRotation = new Vector3(0, 180.0f, 0);
			Bat.transform.localRotation = Quaternion.Euler(kRotation);		// Rotation만 수정
		}
		else
		{
			Vector3 kRotation = new Vector3(0.0f, 0.0f, 0.0f);
			Bat.transform.localRotation = Quaternion.Euler(kRotation);		// Rotation만 수정
		}

		settingDefine();
	}

	public void OnPauseBtn()
	{
		PausePopup.OnEnter();
	}
	public void OnPauseBtnNoneSound()
	{
		PausePopup.NoneSoundEnter();
	}
	public void ShowOptionPopup()
	{
		OptionPopup.OnEnter();
	}
	/// <summary>
	/// Enters a step by setting its UI, camera, sounds and clocks; step changes driven by user
	/// actions and timeouts go through here. Both popups are closed on every change.
	/// </summary>
	public void SetInGameStep(HRDerby_Ingame_Step step)
	{
		// The step is stored first because BatterWait, ThrowStart and WriteData, called from the
		// cases below, read m_IngameStep.
		m_IngameStep = step;
		m_InputTimer.Active = false;
		// Off then on is the restart idiom used for each CustomTimer in this class.
		m_InputTimer.Active = true;

		PausePopup.OnExit();
		OptionPopup.OnExit();

		switch(m_IngameStep)
		{
			// Both introduction cases hide the play UI and batting controls and run the opening
			// camera clip; only the info panel type differs.
			case HRDerby_Ingame_Step.Introduce:
				{
					// 4초 재생
					HRDerbyManager.I.PlayTime = 0.0f;
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_START);
					camManager.camera.animation.Stop();
					camManager.camera.animation.Play("COpenning_ani");

					AITLGroup.OnExit();
					IngameTLGroup.OnExit();
					IngameTRGroup.OnExit();
					RightStick.gameObject.SetActive(false);
					PlayGroupBL.SetActive(false);
					Bat.SetActive(false);
					PickerGroup.OnExit();
					InfoUIGroup.OnEnter(HRDerby_InfoUIType.Intro);
					// PlayTime is zeroed above before WriteData stores it, so a resumed
					// introduction starts with a fresh clock.
					WriteData();			// On Ready는 인게임 스텝이 넘어가지 않으므로.
				}
				break;
			case HRDerby_Ingame_Step.FinalIntroduce:
				{
					// 4초 재생
					HRDerbyManager.I.PlayTime = 0.0f;
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_START);
					camManager.camera.animation.Stop();
					camManager.camera.animation.Play("COpenning_ani");

					AITLGroup.OnExit();
					IngameTLGroup.OnExit();
					IngameTRGroup.OnExit();
					RightStick.gameObject.SetActive(false);
					PlayGroupBL.SetActive(false);
					Bat.SetActive(false);
					PickerGroup.OnExit();
					InfoUIGroup.OnEnter(HRDerby_InfoUIType.Intro_Final);
					WriteData();
				}
				break;

			// Ready step of a normal turn: both players stand waiting, the clock is rebuilt from
			// the saved PlayTime and TargetTime, and nothing pitches until the swing button is
			// released.
			case HRDerby_Ingame_Step.UserPlayReady:
				{
					CommonSoundManager.StopBGM();
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_IDLE);
					// Batter and pitcher objects are re-enabled here because the AIPlay step
					// disables them.
					Batter.GetGameObject().SetActive(true);		// SetTeamPlayer 될 때 Selete 상태 해제 됨.
					Pitcher.GetGameObject().SetActive(true);	// SetTeamPlayer 될 때 Selete 상태 해제 됨.
					
					BatterWait();
					Pitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_WAIT, false, false);

					camManager.camera.animation.Stop();
					camManager.SetDefault();

					AITLGroup.OnExit();
					InfoUIGroup.OnExit();							
					
					// The clock restarts and then adds the saved next-pitch time, so a resumed
					// turn continues where it stopped; for a fresh turn PlayTime is 0 after the
					// introduction.
					m_PlayTime.Active = false;
					m_PlayTime.Active	= true;
					m_PlayTime.Time		+= HRDerbyManager.I.PlayTime;		// 4.5 : 기본 재생시간
					m_NextThrowTargetTime = HRDerbyManager.I.PlayTime;		// 4초 재생에서 완료시 업데이트 함.

					End = false;
					// TargetTime comes from HRDerbyManager, where SceneInput stores the match play
					// time when leaving the introduction and WriteData stores the running value
					// including bonuses.
					TargetTime = HRDerbyManager.I.TargetTime;
					
					IngameTLGroup.OnEnter();								// Time은 읽어와서 보여줌.
					IngameTRGroup.OnEnter();
					// Shows remaining time, which is the time limit minus the clock.
					IngameTLGroup.SetTime( (TargetTime - m_PlayTime.Time) );		// Time은 읽어와서 보여줌.

					// The swing button is enabled now because its release is what starts the turn.
					RightStick.gameObject.SetActive(true); 
					PlayGroupBL.SetActive(true);

					Bat.SetActive(false);
					PickerGroup.OnExit();

					// Button label for the ready state; the play step swaps it for a different
					// string.
					RightStick.Text = BCommonStringTBL.GetStringG( 7000125 ); 

					// UI
					WriteData();
				}
				break;

			// Same as the ready step above, except the batter and pitcher are enabled in a
			// different order and the user panel switches to its rematch count icon and rematch
			// time display.
			case HRDerby_Ingame_Step.RematchUserPlayReady:
				{
					CommonSoundManager.StopBGM();
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_IDLE);
					Batter.GetGameObject().SetActive(true);		// SetTeamPlayer 될 때 Selete 상태 해제 됨.
					
					BatterWait();

					Pitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_WAIT, false, false);
					Pitcher.GetGameObject().SetActive(true);

					camManager.camera.animation.Stop();
					camManager.SetDefault();

					AITLGroup.OnExit();
					InfoUIGroup.OnExit();							
					
					m_PlayTime.Active = false;
					m_PlayTime.Active	= true;
					m_PlayTime.Time		+= HRDerbyManager.I.PlayTime;		// 4.5 : 기본 재생시간
					m_NextThrowTargetTime = HRDerbyManager.I.PlayTime;		// 4초 재생에서 완료시 업데이트 함.
					TargetTime = HRDerbyManager.I.TargetTime;

					End = false;

					IngameTLGroup.OnEnter();								// Time은 읽어와서 보여줌.
					IngameTLGroup.SetRematch_HomerunCountIcon();
					IngameTRGroup.OnEnter();
					IngameTLGroup.SetTime( (TargetTime - m_PlayTime.Time), true );	// Time은 읽어와서 보여줌.

					RightStick.gameObject.SetActive(true); 
					PlayGroupBL.SetActive(true);

					Bat.SetActive(false);
					PickerGroup.OnExit();

					RightStick.Text = BCommonStringTBL.GetStringG( 7000125 ); 

					// UI
					WriteData();
				}
				break;

			// Release in the ready step leads here: the bat marker is shown, the contact point is
			// recentred and the first pitch is started at once.
			case HRDerby_Ingame_Step.UserPlay:
			case HRDerby_Ingame_Step.RematchUserPlay:
				{
					Bat.SetActive(true);

					SetContactPosition(m_AutoTrackingStartPos);
					RightStick.Text = BCommonStringTBL.GetStringG( 1181282 );

					ThrowStart();
				}
				break;

			// Shown when time runs out: play UI is hidden, the ball goes back to the pitcher's
			// hand and the per-turn counters are zeroed before saving.
			case HRDerby_Ingame_Step.Result:
				{
					CommonSoundManager.Stop_Spectator_Idle_Sound();

					camManager.camera.animation.Stop();
					camManager.camera.animation.Play("CLineUp_ani");

					AITLGroup.OnExit();
					IngameTLGroup.OnExit();
					IngameTRGroup.OnExit();
					RightStick.gameObject.SetActive(false);
					PlayGroupBL.SetActive(false);
					Bat.SetActive(false);
					PickerGroup.OnExit();

					InfoUIGroup.OnEnter(HRDerby_InfoUIType.Result);
					AttachBall2Hand();

					// 초기화하고 저장
					HRDerbyManager.I.PlayTime = 0.0f;
					// Zeroing the clock and the on-play home-run count here means a resumed Result
					// step never carries the finished turn's time.
					m_PlayTime.Time = 0.0f;
					HRDerbyManager.I.m_UserOnPlayHomerunCount = 0;
					m_NextThrowTargetTime = 0.0f;
					
					// Saves m_NextIngameStep, so a reopened scene skips the Result screen and
					// enters the following step.
					WriteData(true);			// 결과창에서 다음 단계.
				}
				break;
			// Starts a rematch: both records are reset to -1, the match is simulated again with
			// its flag set to true, and the opponent's new record becomes the count to beat.
			case HRDerby_Ingame_Step.RematchPopup:
				{
					CommonSoundManager.Stop_Spectator_Idle_Sound();

					AITLGroup.OnExit();
					IngameTLGroup.OnExit();
					IngameTRGroup.OnExit();
					RightStick.gameObject.SetActive(false);
					PlayGroupBL.SetActive(false);
					Bat.SetActive(false);
					PickerGroup.OnExit();

					// Stays 0 when the cards are not loaded, so the popup then shows 0.
					int iCurrHomerunCount = 0;	
					if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsLoaded() == true)
					{
						HRDerby_Round	kRound = HRDerbyManager.I.GetRound( HRDerbyManager.I.m_CurRound );
						HRDerby_Match	kMatch = kRound.FindUserMatch();

						// Clearing both records and the user's on-play count before Simulate_Match
						// means the opponent's value read afterwards comes from the new
						// simulation.
						kMatch.Record_A = -1;
						kMatch.Record_B = -1;
						HRDerbyManager.I.m_UserOnPlayHomerunCount = 0;

						// 웹에서 재경기가 확정됨
						kMatch.Simulate_Match( true );

						HRDerby_Participant kParticipant = HRDerbyManager.I.GetParticipant(kMatch.Seed_A);

						// Seed A being the user means the opponent's record is Record_B, otherwise
						// Record_A.
						IngameTLGroup.SetHRCount( HRDerbyManager.I.m_UserOnPlayHomerunCount );
						IngameTRGroup.SetHRCount( kParticipant.IsMyPlayer ? kMatch.Record_B : kMatch.Record_A );
						iCurrHomerunCount = kParticipant.IsMyPlayer ? kMatch.Record_B : kMatch.Record_A;
					}
					else
					{

					}

					InfoUIGroup.OnEnter(HRDerby_InfoUIType.RematchPopup);
					InfoUIGroup.RematchPanel.SetCount( iCurrHomerunCount );

					// Rematch turns use the rematch play time from the table instead of the match
					// play time.
					TargetTime = m_HomerunDerbyCommonTBL.GetData(Homerunderby_Common.eHomerunderby_PLAYTIME_REMATCH);

					m_PlayTime.Active = false;
					m_PlayTime.Active	= true;

					HRDerbyManager.I.PlayTime = 0.0f;
					m_NextThrowTargetTime = 0.0f;
					m_PlayTime.Time += HRDerbyManager.I.PlayTime;
					// Saved with WriteData(true) below, so a reopened scene goes straight to the
					// rematch ready step.
					m_NextIngameStep = HRDerby_Ingame_Step.RematchUserPlayReady;
					
					WriteData(true);
				}
				break;
			// Replays the opponent's home runs: players are hidden, the camera is set to a fixed
			// wide view, and UpdateAIResult launches one ball per home run.
			case HRDerby_Ingame_Step.AIPlay:
				{
					CommonSoundManager.StopBGM();
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_IDLE);
					Batter.GetGameObject().SetActive(false);
					Pitcher.GetGameObject().SetActive(false);

					camManager.camera.animation.Stop();
					// Fixed camera placement used for the whole replay, since the opening camera
					// animation is stopped first.
					camManager.transform.position = new Vector3(0.0f,23.0f,-37.0f);
					camManager.transform.eulerAngles = new Vector3(16.5f,0.0f,0.0f);
					camManager.camera.fieldOfView = 35.0f;

					AITLGroup.OnExit();
					IngameTLGroup.OnExit();
					// Right panel is reduced to its menu so the AI panel can show the opponent's
					// running count.
					IngameTRGroup.JustMenu();
					RightStick.gameObject.SetActive(false);
					InfoUIGroup.OnExit();
					PlayGroupBL.SetActive(false);
					Bat.SetActive(false);
					PickerGroup.OnExit();
					
					AITLGroup.OnEnter();
					AITLGroup.SetHRCount(0);

					if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsLoaded() == true)
					{
						HRDerby_Match kMatch = HRDerbyManager.I.GetRound( HRDerbyManager.I.m_CurRound ).FindUserMatch();

						HRDerby_Participant kAParticipant = HRDerbyManager.I.GetParticipant(kMatch.Seed_A);
						HRDerby_Participant kBParticipant = HRDerbyManager.I.GetParticipant(kMatch.Seed_B);

						// The opponent's recorded home runs in this match decide how many balls
						// the replay launches.
						Final_AI_HomeRunCount = kAParticipant.IsMyPlayer ? kMatch.Record_B : kMatch.Record_A;// 러닝 결과에 있는 주의 : 상대 타자의 홈런 수

						// Loads the opponent's card so UpdateAIResult can read its batting hand.
						AIBaseInfo.initialize(kAParticipant.IsMyPlayer ? kBParticipant.Card.GetCardID() : kAParticipant.Card.GetCardID());
					}
					else
					{

					}
				}
				break;
		}
	}

	/// <summary>
	/// Both exits free the ball cache and player cache and put time scale back to 1 before changing
	/// scene; ExitBtn goes to the single-play menu, Exit to the derby lobby.
	/// </summary>
	public void ExitBtn()
	{
		GlobalData.DestroyBallCacheManager();
		GlobalData.GetPlayerCacheManager().ClearAll();
		Time.timeScale = 1.0f;
		LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
	}
	public void Exit()
	{
		GlobalData.DestroyBallCacheManager();
		GlobalData.GetPlayerCacheManager().ClearAll();
		Time.timeScale = 1.0f;
		LEVEL_MANAGER.PushScene(GameScene.HRDerby_Lobby, true);
	}
	/// <summary>
	/// Starts one pitch and reschedules itself every 3 seconds; it does nothing outside the play
	/// steps, which stops the loop when the step changes.
	/// </summary>
	public void ThrowStart()
	{
		if (m_IngameStep != HRDerby_Ingame_Step.UserPlay && m_IngameStep != HRDerby_Ingame_Step.RematchUserPlay)
			return;

		// The time check happens only here, so a turn ends at the first pitch after the clock
		// passes TargetTime, not at the exact moment.
		if (m_PlayTime.Time > TargetTime)
		{
			if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsLoaded() == true)
			{
				HRDerby_Match kMatch = HRDerbyManager.I.GetRound( HRDerbyManager.I.m_CurRound ).FindUserMatch();
				// Stores the user's home-run count as the match record, then lets the match decide
				// whether a winner is known.
				kMatch.SetUserRecord(HRDerbyManager.I.m_UserOnPlayHomerunCount);

				End = true;

				// A decided match advances the derby round and ends the scene after Result; a tie
				// needs a rematch, so the popup comes next.
				if (kMatch.IsWinnerDecide == true)
				{
					HRDerbyManager.I.MoveToNextRound();
					m_NextIngameStep = HRDerby_Ingame_Step.None;
					SetInGameStep(HRDerby_Ingame_Step.Result);
				}
				else
				{
					m_NextIngameStep = HRDerby_Ingame_Step.RematchPopup;
					SetInGameStep(HRDerby_Ingame_Step.Result);
				}
			}
			return;
		}

		// While the camera is following a hit ball, the bat marker is shown only after the
		// camera's return time; otherwise at once.
		if (camManager.OnHitCam)
		{
			Invoke("TurnOnBat",  camManager.ReturnTime);
		}
		else
		{
			Bat.SetActive(true);
		}

		// The pitch only begins with the throw animation; the ball itself is created when that
		// animation completes, in OnMotionComplete.
		AttachBall2Hand();
		Pitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_1);
		// Batter returns to the wait pose half a second into the throw.
		Invoke("BatterWait", 0.5f);
		
		Invoke("ThrowStart", 3.0f);
		// Saved for WriteData so a resumed turn picks up at the next pitch rather than the last
		// one.
		m_NextThrowTargetTime = m_PlayTime.Time + 3.0f;		// 시간값 저장용. 3초에 투구 나옴.
		
		camManager.Return();
	}

	void ThrowEnd()
	{
	}

	/// <summary>
	/// Puts the batter in its looping wait pose, returns the camera during play and, with auto
	/// tracking on, moves the contact point and its target back to the start point.
	/// </summary>
	void BatterWait()
	{
		Batter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT, true, Batter.LeftHit());
		switch(m_IngameStep)
		{
			case HRDerby_Ingame_Step.UserPlay:
			case HRDerby_Ingame_Step.RematchUserPlay:
				camManager.Return();
				break;
		}

		if (m_bAutoTrackingMode)
		{
			m_AutoTrackingTargetPos = m_AutoTrackingStartPos;
			SetContactPosition(m_AutoTrackingStartPos);
		}
	}

	/// <summary>
	/// Starts the swing animation when the swing button is pressed; the hit itself is judged later
	/// in OnHitByMotion when that animation finishes.
	/// </summary>
	void HitStart()
	{
		// A swing is refused when one was already judged for this pitch, when no pitch is in
		// flight, when the hit animation is already playing or when the ball has already reached
		// the end of its path.
		if (m_isSwing)
		{
			return;
		}

		if (GlobalData.GetPitcherThrowBall() == null)
		{
			return;
		}

		if (Batter.GetMotionEvent().GetLastMotionType() == PLAYER_MOTION_TYPE.ePMT_B_HIT)
		{
			return;
		}

		// Example: at m_fSecPrtMeter 0.9, a timer of 0.9 gives 1.0, so a press that late is
		// ignored.
		if (m_BallTimer.Time/m_fSecPrtMeter >= 1.0f)
		{
			return;
		}

		
		Batter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT, false, false);
	}

	/// <summary>
	/// Per-frame driver; the input timer advances even while play is not running, and only the play
	/// and AI steps have per-frame work.
	/// </summary>
	void Update()
	{
		if (m_bInitialize == false)
			return;
		
		if (m_bPause)
			return;
		
		if (m_InputTimer.Active == true)
		{
			m_InputTimer.Time += Time.deltaTime;
		}				

		// Input is polled before step updates, so a step change from input takes effect in the
		// same frame.
		UpdateInput();

		switch(m_IngameStep)
		{
		case HRDerby_Ingame_Step.UserPlay:
		case HRDerby_Ingame_Step.RematchUserPlay:
			UpdateUserPlay();
			UpdateTimer();
			break;
		case HRDerby_Ingame_Step.AIPlay:
			UpdateAIResult();
			break;
		}
	}

	/// <summary>
	/// Every 2 seconds of play clock during AIPlay, launches one more replay ball; once the
	/// displayed count has reached the opponent's total, the next 2-second mark cleans up and
	/// returns to the introduction.
	/// </summary>
	void UpdateAIResult()
	{
		// Divided by 1.25 to cancel Time.timeScale, so the 2-second interval is close to 2 real
		// seconds.
		m_PlayTime.Time += Time.deltaTime/1.25f;
		if (m_PlayTime.Time > 2.0f)
		{
			if (Final_AI_HomeRunCount_Displayed >= Final_AI_HomeRunCount)
			{
			// 다끝났다.
				for (int i=0; i<m_HitBallList.Count; ++i)
				{
					Destroy(m_HitBallList[i]);
				}
				m_HitBallList.Clear();

				// After the replay the normal introduction starts the user's own turn.
				SetInGameStep(HRDerby_Ingame_Step.Introduce);
				return;				
			}
			
			Final_AI_HomeRunCount_Displayed++;

			AITLGroup.SetHRCount(Final_AI_HomeRunCount_Displayed);
			
			m_PlayTime.Active = false;
			m_PlayTime.Active	= true;

			// The int overload returns 30 to 49; the same value is the first launch value, and it
			// drives the range of the third below.
			float fHitForce = UnityEngine.Random.Range(30, 50);

			// With t = (force - 30) / 20 the third value is drawn between Lerp(350, 300, t) and
			// Lerp(400, 360, t); example: force 40 gives t 0.5 and a range of 325 to 380.
			float fForceAngle = UnityEngine.Mathf.Lerp(350, 300, (fHitForce - 30) / (50 - 30));
			fForceAngle = UnityEngine.Random.Range(fForceAngle, UnityEngine.Mathf.Lerp(400, 360, (fHitForce - 30) / (50 - 30)));

			// Mirrored direction ranges for left- and right-handed opponents.
			float lrDegree = (GameRule.IsLeftHit(AIBaseInfo.GetHand())) ? UnityEngine.Random.Range(40 , -20) : UnityEngine.Random.Range(-40 ,20);

			BallPhysics3 hitBallPhysics;
			// Passing true makes CreateHitBall use the AI ball prefab and keep the ball in
			// m_HitBallList.
			CreateHitBall(Vector3.zero, fHitForce, lrDegree, fForceAngle, 50.0f, out hitBallPhysics, true);
		}
	}
	void UpdateTimer()
	{
		// Remaining time is recomputed each frame, so a bonus added to TargetTime shows up at
		// once.
		IngameTLGroup.SetTime( (TargetTime - m_PlayTime.Time) ); 
	}
	/// <summary>
	/// Advances the pitch timer in scaled time and the play clock in scaled time divided by 1.25,
	/// then moves the ball and the auto-tracking point; it stops entirely once End is set.
	/// </summary>
	void UpdateUserPlay()
	{
		if (End == true)
			return;

		m_BallTimer.Time += Time.deltaTime;
		m_PlayTime.Time += Time.deltaTime/1.25f;

		if (End == false)
		{
			UpdatePitchBall();
			UpdateAutoContact();
		}
	}

	/// <summary>
	/// Moves the contact point toward the auto-tracking target while the ball is in flight; it
	/// stops at 95 percent of the pitch so the point holds still just before the ball arrives.
	/// </summary>
	void UpdateAutoContact()
	{
		if (GlobalData.GetPitcherThrowBall() == null)
		{
			return;
		}

		float timer = m_BallTimer.Time / m_fSecPrtMeter;
		if (timer > 0.95f)
		{
			return;
		}

		if (m_bAutoTrackingMode)
		{
			Vector3 worldContactPos = GetContactPosition();
			// Within 0.01 of the target the point snaps to it, which prevents stepping past it
			// back and forth.
			float dist = Vector3.Distance(m_AutoTrackingTargetPos, worldContactPos);
			if (dist > 0.01f)
			{
				Vector3 dir = m_AutoTrackingTargetPos - worldContactPos;
				dir.Normalize();
				// Speed is scaled by deltaTime times 60, so it means distance per frame at 60
				// frames per second; example: speed 0.05 at a delta of 1/60 moves 0.05 per frame.
				Vector3 targetPos = worldContactPos + dir * m_fAutoTrackingSpeed * Time.deltaTime * 60.0f;
				SetContactPosition(targetPos);
			}
			else
			{
				SetContactPosition(m_AutoTrackingTargetPos);
			}
		}

	}

	/// <summary>
	/// Places the thrown ball on the spline at timer divided by m_fSecPrtMeter; the parameter grows
	/// past 1 after the ball reaches the end of its path, and the ball keeps being placed with that
	/// value.
	/// </summary>
	void UpdatePitchBall()
	{
		if (GlobalData.GetPitcherThrowBall() == null)
		{
			return;
		}
		
		float timer = m_BallTimer.Time / m_fSecPrtMeter;
		Vector3 pos = m_Spline.FindPosition(timer);
		GlobalData.GetPitcherThrowBall().transform.position = pos;
	}

	/// <summary>
	/// Called by the toggle; the choice is written to the saved config as well so the next scene
	/// starts with it.
	/// </summary>
	public void OnAutoContactBtn()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking = AutoContactButton.value;
		m_bAutoTrackingMode = AutoContactButton.value;
		m_AutoContactSprite.gameObject.SetActive(m_bAutoTrackingMode);
	}

	/// <summary>
	/// Swing button handler: in a ready step the release starts play, and in a play step a press
	/// starts a swing; the other cases do nothing.
	/// </summary>
	void OnSwingBtn(bool pressed)
	{
		switch (m_IngameStep)
		{
		case HRDerby_Ingame_Step.UserPlayReady:
			if (pressed)
			{
			}
			else
			{
				// Only the release advances, so the press that starts the turn is not also taken
				// as a swing.
				SetInGameStep(HRDerby_Ingame_Step.UserPlay);
			}
			break;
		case HRDerby_Ingame_Step.RematchUserPlayReady:
			if (pressed)
			{
			}
			else
			{
				SetInGameStep(HRDerby_Ingame_Step.RematchUserPlay);
			}
			break;
		case HRDerby_Ingame_Step.UserPlay:
		case HRDerby_Ingame_Step.RematchUserPlay:
			if (pressed)
			{
				HitStart();
			}
			break;
		}
	}

	/// <summary>
	/// Chooses mouse or touch input by GlobalData.g_SKTV after the 0.5-second input delay that
	/// follows each step change.
	/// </summary>
	void UpdateInput()
	{
		if (m_InputTimer.Time < 0.5f)
		{
			return;
		}

		if (GlobalData.g_SKTV)
		{
			PollMouse();
		}
		else
		{
			PollTouchpad();
		}
	}
	
	/// <summary>
	/// Mouse version of the controls: left drag moves the left stick, left release sends a scene
	/// tap and recentres the stick, and holding the right button swings.
	/// </summary>
	void PollMouse()
	{
		// Manual stick control only applies with auto tracking off and during play; a drag that
		// starts outside the stick background is ignored until released.
		if (Input.GetMouseButton(0) && !m_bAutoTrackingMode)
		{
			if (m_IngameStep == HRDerby_Ingame_Step.UserPlay || m_IngameStep == HRDerby_Ingame_Step.RematchUserPlay)
			{
				Vector2 localPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				localPos = GetLocalPos(localPos);
				
				if (m_bOnLeftStick)
				{
					UpdateZone(localPos);
				} 
				else if (Utility.CheckStickOnMouse(m_LStickBg.transform.localPosition, m_LStickBg.width, m_LStickBg.height, localPos) == true)
				{
					m_bOnLeftStick = true;
					UpdateZone(localPos);					
				} 
			}
		} 

		if (Input.GetMouseButtonUp(0))
		{
			// A left release also counts as the tap that advances introduction and result steps.
			SceneInput();

			if (!m_bAutoTrackingMode)
			{
				if (m_IngameStep == HRDerby_Ingame_Step.UserPlay || m_IngameStep == HRDerby_Ingame_Step.RematchUserPlay)
				{
					if (m_bOnLeftStick)
					{
						// Releasing the stick puts the contact point back to the zone centre, the
						// same point auto tracking starts from.
						AdjustZoneBox(new Vector2(0.0f, 0.0f), true);
					}

					m_bOnLeftStick = false;
				}
			}
		}
		
		// GetMouseButton is true on every frame the button is held; repeated calls stop at
		// HitStart's guards.
		if (Input.GetMouseButton(1))
		{
			OnSwingBtn(true);
		}
	}
	
	/// <summary>
	/// Touch version of the controls, reading at most five touches: a touch starting in the stick
	/// background claims the stick, its moves update the contact point, and any touch end sends a
	/// scene tap.
	/// </summary>
	void PollTouchpad()
	{
		Touch touch;
		int touchCount = Mathf.Min(5, Input.touchCount); // 멀티터치 받는 것 5개 까지만
		bool touched = false;
		
		for (int i = 0; i < touchCount; ++i)
		{
			touch = Input.GetTouch(i);
			Vector2 localPos = GetLocalPos(touch.position);
			TouchPhase phase = touch.phase;
			switch (phase)
			{
			case TouchPhase.Moved:
				if (!m_bAutoTrackingMode)
				{
					if (m_IngameStep == HRDerby_Ingame_Step.UserPlay || m_IngameStep == HRDerby_Ingame_Step.RematchUserPlay)
					{
						if (touch.fingerId == m_nLeftStickTouchId && m_bOnLeftStick)
						{
							UpdateZone(localPos);
						}
					}
				}
				break;
			case TouchPhase.Began:
				m_bPress_Touch = true;
				if (!m_bAutoTrackingMode)
				{
					if (m_IngameStep == HRDerby_Ingame_Step.UserPlay || m_IngameStep == HRDerby_Ingame_Step.RematchUserPlay)
					{
						// Only a touch that starts inside the stick background can take the stick,
						// and it claims it by finger id.
						if (Utility.CheckStickOnMouse(m_LStickBg.transform.localPosition, m_LStickBg.width, m_LStickBg.height, localPos))
						{
							m_nLeftStickTouchId = touch.fingerId;
							m_bOnLeftStick = true;
							UpdateZone(localPos);
						}
					}
				}
				break;
				
			case TouchPhase.Canceled:
			case TouchPhase.Ended:
				if (!m_bAutoTrackingMode)
				{
					if (m_IngameStep == HRDerby_Ingame_Step.UserPlay || m_IngameStep == HRDerby_Ingame_Step.RematchUserPlay)
					{
						// Only the finger id is released; the knob and contact point stay where
						// the finger left them, unlike the mouse path, which recentres.
						if (touch.fingerId ==  m_nLeftStickTouchId && m_bOnLeftStick)
						{
							m_nLeftStickTouchId = -1;
						}
					}
				}
				m_bPress_Touch = false;
				// Every ended or cancelled touch counts as a tap for SceneInput, whichever finger
				// it was.
				SceneInput();
				break;
			}
			touched = true;
		}

		// If the frame has no touches while a press was recorded, the press is treated as ended,
		// so a lost touch still produces the tap.
		if (!touched && m_bPress_Touch)
		{
			m_bPress_Touch = false;
			SceneInput();
		}
	}
	
	/// <summary>
	/// Handles a tap outside the play steps: it leaves the introductions and the result screen;
	/// play steps ignore taps here because swings come from the swing button.
	/// </summary>
	public void SceneInput()
	{
		switch (m_IngameStep)
		{
		case HRDerby_Ingame_Step.UserPlay:
		case HRDerby_Ingame_Step.RematchUserPlay:
			break;
		case HRDerby_Ingame_Step.Introduce:
			// The match play time is stored in HRDerbyManager first, because the ready step reads
			// TargetTime from there.
			HRDerbyManager.I.TargetTime = m_HomerunDerbyCommonTBL.GetData(Homerunderby_Common.eHomerunderby_PLAYTIME_MATCH);
			SetInGameStep(HRDerby_Ingame_Step.UserPlayReady);
			break;
		// The final introduction leads to the opponent's replay instead of the user's turn.
		case HRDerby_Ingame_Step.FinalIntroduce:
			SetInGameStep(HRDerby_Ingame_Step.AIPlay);
			break;
		case HRDerby_Ingame_Step.Result:
			// None, set by ThrowStart when the match has a winner, means leaving to the lobby; any
			// other value, such as RematchPopup, is entered next.
			if (m_NextIngameStep == HRDerby_Ingame_Step.None)
			{
				Exit();
			}
			else
			{
				SetInGameStep(m_NextIngameStep);
			}
			break;
		}
	}

	/// <summary>
	/// Closing the rematch popup starts the rematch ready step; calls in any other step are
	/// ignored.
	/// </summary>
	public void OnRematchPopupClose()
	{
		if (m_IngameStep == HRDerby_Ingame_Step.RematchPopup)
		{
			SetInGameStep(HRDerby_Ingame_Step.RematchUserPlayReady);
		}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	///////////////////////////////////////////////////////////////
	// Common
	///////////////////////////////////////////////////////////////
	public override void Destroy()
	{
		// Stops all sounds when this manager is destroyed through the MonoBehaviourExtend
		// override.
		CommonSoundManager.Stop_Sound();
	}
	
	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
	}

	///////////////////////////////////////////////////////////////
	// Setting
	///////////////////////////////////////////////////////////////
	bool AttachingLevelManager()
	{
		// Finds both managers by object name and stops at the first one missing; only on success
		// does it register for network callbacks, announce the scene and publish the level manager
		// to GlobalData.
		LEVEL_MANAGER = GameObject.Find("LevelManager").GetComponent<s_LevelManager>(); 
		if (LEVEL_MANAGER == null) return false;
		
		NETMANAGER = GameObject.Find("NetManager").GetComponent<s_NetManager>();
		if (NETMANAGER == null) return false;
		
		NETMANAGER.SetInterface(this);
		// Needs NETMANAGER, so it must come after the assignment above.
		_NOTIFY_GAME_SCENE();
		GlobalData.SetLevelManager(LEVEL_MANAGER);

		///////////////////////////////////////////////////////////////////
		return true;
	}


	///////////////////////////////////////////////////////////////
	// Touch Interfaces
	///////////////////////////////////////////////////////////////
	public override void RJoystickOnPress(RJoyStick stick)
	{
		// The right joystick only keeps a pressed flag; swings come from RightStick and the mouse
		// instead.
		m_bRStickPressed = true;
	}
	
	public override void RJoyStickOnRelease(RJoyStick stick)
	{				
		if (m_bRStickPressed == false)
		{
			return;
		}
		
		m_bRStickPressed = false;
	}
	
	public override void RJoyStickOnChange(RJoyStick stick)
	{
		
	}

	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{

	}

	/// <summary>
	/// During user play, a ball reporting impact or death is destroyed at once; in other steps,
	/// such as the AI replay, the object is left alone.
	/// </summary>
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
		switch (reportType)
		{
		case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
		case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
			switch (m_IngameStep)
			{
			case HRDerby_Ingame_Step.UserPlay:
			case HRDerby_Ingame_Step.RematchUserPlay:
				Destroy(go);
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Animation callbacks move the pitch and swing forward: a finished swing is judged, a
	/// cancelled swing returns to waiting, a caught ball is thrown again, and a finished throw
	/// releases the ball.
	/// </summary>
	public override void OnMotionComplete(GameObject go,PLAYER_MOTION_TYPE motion)
	{
		if (motion == PLAYER_MOTION_TYPE.ePMT_B_HIT)
		{
			// Judging at the end of the hit animation means the ball is tested where it is at that
			// moment.
			OnHitByMotion();
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 || motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 || 
				 motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 || motion == PLAYER_MOTION_TYPE.ePMT_B_CANCEL_1 	 ||
				motion == PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2)
		{
			Batter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_P_DERBY_CATCHBALL)
		{
			Pitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_1);
		}
		else if (motion == PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_1)
		{
			// 포수손 던지기 위치
			BipedLinker bipedLinker = go.GetComponent<BipedLinker>();
			GameObject bipedDummy = null;
			
			// Takes the pitcher's hand bone as the release point for the ball.
			bipedDummy = bipedLinker.FindBiped(MotionUtil.GetPitcherHDummy(false));		// 손

			OnThrowByMotion(bipedDummy.transform.position);
			Pitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_END, false, false);

			// Cleared on each new pitch, so the swing guard in HitStart and OnHitByMotion applies
			// to one pitch at a time.
			m_isSwing = false;
			m_isHit = false;
		}
		else if(motion == PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_END)
		{
		}
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
		
	}

	/// <summary>
	/// Dresses the stadium background for two teams: dugouts by uniform, galleries and flags by
	/// team, plus the postseason state from the league info.
	/// </summary>
	private void InitializeBGManager(BTeam homeTeam, uint homeUniform, BTeam awayTeam, uint awayUniform)
	{
		m_StadiumBGManager = gameObject.GetComponent<StadiumBGManager>();
		m_StadiumBGManager.Initialize();
		m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_HOME, homeUniform);
		m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_AWAY, awayUniform);
		m_StadiumBGManager.ApplyGallery(TEAM_TYPE.eTM_HOME, homeTeam);
		m_StadiumBGManager.ApplyGallery(TEAM_TYPE.eTM_AWAY, awayTeam);
		m_StadiumBGManager.ApplyFlag(TEAM_TYPE.eTM_HOME, homeTeam);
		m_StadiumBGManager.ApplyFlag(TEAM_TYPE.eTM_AWAY, awayTeam);
		m_StadiumBGManager.ApplyPostSeason(LeagueManager.LeagueInfo.IsLeaguePostseason());
	}

	public override bool OnBackButton()
	{
		return false;
	}
	
	public override bool OnExitButton()
	{
		return false;
	}

	public override bool OnProgressButton()
	{
		return false;
	}

	void OnGUI()
	{
		
	}
	
	///////////////////////////////////////////////////////////////
	// Other methods
	///////////////////////////////////////////////////////////////

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{

	}
	
	public void OnConnectServer()
	{
	
	}
	
	public void OnDisconnectServer()
	{

	}
	
	///////////////////////////////////////////////////////////////////	
	///////////////////////////////////////////////////////////////////
	void _NOTIFY_GAME_SCENE()
	{
		// Sends one N_GAME_SCENE packet with a single byte, and sends nothing when the net manager
		// has no writer.
		if (NETMANAGER.Write != null)
		{
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
			NETMANAGER.Write.Serialize((byte)4);
			NETMANAGER.Write.SerializeEnd();
		}
	}

	private void SetStadiumAD()
	{
	}

	private void SetStadiumObj(GameObject go, STADIUM_DEFALUT data, string bundleName, string fileName)
	{
	}

	/// <summary>
	/// Sets the main texture of an extended stadium object; index 0 is regular season, 1 postseason
	/// and 2 the world series, and picks which entry of data.m_Tex is appended to fileName.
	/// </summary>
	private void SetStadiumObj(GameObject go, STADIUM_EXPEND data, string bundleName, string fileName)
	{
		int index = 0;
		if(LeagueManager.LeagueInfo.IsLeaguePostseason())
		{
			if(LeagueManager.LeagueInfo.GetLeagueState() == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES)
				index = 2;
			else
				index = 1;
		}

		MeshRenderer meshRenderer = go.GetComponent<MeshRenderer>();
		// With several materials only those whose name contains data.m_Mat get the texture; with
		// one material it is set without a name check.
		if(meshRenderer.materials.Length > 1)
		{
			for(int i=0; i<meshRenderer.materials.Length; i++)
			{
				// 확장 구조물은 동일 명칭이 있으니 Contain으로 해야한다.
				if(meshRenderer.materials[i].name.Contains(data.m_Mat))
				{
					string strFileName = fileName +  data.m_Tex[index];		// fileName
					meshRenderer.materials[i].SetTexture("_MainTex", AssetBundleManager.I.LoadData_Object(strFileName, false) as Texture);
				}
			}
		}
		else
		{
			string strFileName = fileName +  data.m_Tex[index];		// fileName
			meshRenderer.material.SetTexture("_MainTex", AssetBundleManager.I.LoadData_Object(strFileName, false) as Texture);
		}
	}

	/// <summary>
	/// Hits the ball in flight with fixed values (40, 25, 450 from (0, 0, 1)), skipping all timing
	/// and contact checks; it is refused once this pitch has been swung at.
	/// </summary>
	public void OnHitHomerun()
	{
		if (m_isSwing)
		{
			return;
		}
		
		PickerGroup.OnExit();
		m_isSwing = true;
		if (GlobalData.GetPitcherThrowBall() != null)
		{
			HitBall(40.0f, 25.0f, 450.0f, new Vector3(0, 0, 1.0f));
		}
	}

    /// <summary>
    /// Judges a finished swing. Timing is the ball's distance from the plane at m_PitcherZPos - 1;
    /// outside the config window, or outside the extended contact box, the swing misses. Otherwise
    /// power, contact offset and timing zone combine into a score that picks launch angle,
    /// direction and force for HitBall.
    /// </summary>
    public void OnHitByMotion()
    {
        if (m_isSwing)
        {
            return;
        }

        PickerGroup.OnExit();
        // Set before any check so even a miss uses up this pitch's swing.
        m_isSwing = true;

        float minHoriRange = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE_HOMERUNDERBY);
        float maxHoriRange = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE_HOMERUNDERBY);

        if (GlobalData.GetPitcherThrowBall() == null)//이부분은 스윙만하고 끝남
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
            Batter.PlayAnimation(UnityEngine.Random.Range(0f, 2f) > 1 ? PLAYER_MOTION_TYPE.ePMT_B_CANCEL_1 : PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false, Batter.LeftHit());
            return;
        }

        Vector3 ballPos = GlobalData.GetPitcherThrowBall().transform.position;


        Vector3 hitPoint = ballPos;		// 실제 타격 좌표


        // Example: with m_PitcherZPos 14.4 the reference is z 13.4, so a ball at z 1.4 gives a
        // timing value of 12.0.
        float perOneDist = Utility.FABS(ballPos.z - (m_PitcherZPos - 1.0f));

        if (perOneDist < minHoriRange || perOneDist > maxHoriRange)//이부분은 스윙만하고 끝남
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
            Batter.PlayAnimation(UnityEngine.Random.Range(0f, 2f) > 1 ? PLAYER_MOTION_TYPE.ePMT_B_CANCEL_1 : PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false, Batter.LeftHit());
            return;
        }

        // The contact stat sizes the extended contact box used by this test.
        float contact = Batter.GetContact();
        if (GameRule.CheckContactBoxExtInside(contact, hitPoint, GetContactPosition()) == false)//이부분은 스윙만하고 끝남
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
            Batter.PlayAnimation(UnityEngine.Random.Range(0f, 2f) > 1 ? PLAYER_MOTION_TYPE.ePMT_B_CANCEL_1 : PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2, false, Batter.LeftHit());
            return;
        }

        float fHitForce = 0.0f;
        float fLRValue = 0.0f;
        float fLHValue = 0.0f;

        // 파워 보정치 계산 ./////////////////////////////////////////////////
        float power = ((float)Batter.GetPower() - 40.0f) / 60.0f;	// 파워 선수 수명 보정치
        // Power is first scaled so stat 40 gives 0 and 100 gives 1, then eased by a sine; example:
        // stat 70 gives 0.5, sin(pi/4) about 0.707, times the first constant plus the second.
        power = Mathf.Sin(power * Mathf.PI / 2.0f) * m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_Power_1_Homerunderby) + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_Power_2_Homerunderby);		
        Debug.LogError("-----------------------------------------------------------------------------");
        Debug.LogError("내 파워 보정치 : " + power);
        
        // contact range
        Vector3 relativeHitPoint = hitPoint - GetContactPosition();
        // Contact radius moves from the config minimum at contact 40 to the maximum at 100;
        // Mathf.Lerp clamps t, so lower stats give the minimum.
        float rRadius = Mathf.Lerp(LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MIN), LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_CONTACTBOX_EXT_MAX), (Batter.GetContact() - 40.0f) / 60.0f);

        // Gap is how far inside the radius the ball was on each axis: gap equal to the radius
        // means a dead-centre hit, and 0 means the edge.
        float gapX = rRadius - UnityEngine.Mathf.Abs(relativeHitPoint.x);
        float gapY = rRadius - UnityEngine.Mathf.Abs(relativeHitPoint.y);
        
        float upperDownCorrection = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_TopBottom_1_Homerunderby);		// 상하
        float adderUpDown = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_TopBottom_2_Homerunderby);
        float correctionLeftRight = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_LeftRight_1_Homerunderby);	// 좌우
        float adderLeftRight = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_HitPosition_LeftRight_2_Homerunderby);
        
        // Gap over radius, clamped by Lerp to 0..1, scales each correction; example: a centre hit
        // gives the full first factor plus the second, an edge hit only the second.
        float udError = Mathf.Lerp(0.0f, 1.0f, gapY / rRadius) * upperDownCorrection + adderUpDown;
        float lrError = Mathf.Lerp(0.0f, 1.0f, gapX / rRadius) * correctionLeftRight + adderLeftRight;

        Debug.LogError("컨택 좌우 상하 오차에 따른 보정치 : " + udError * lrError);

        // 히트 뷰 종류에 따른 계산 ///////////////////////////////////////////////////////////////////
        float hitViewAdjust = 0.0f;
        
        // Three table offsets split the timing window into zones: before fPullShoveOnPoint is an
        // early cut, from there to fShoveHitOnPoint the first hit zone, then to fStandardPoint the
        // second, and beyond it a late cut.
        float fPullShoveOnPoint = minHoriRange + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_ShoveStart_Homerunderby);
        float fShoveHitOnPoint = minHoriRange + m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_ShoveEnd_PullStart_Homerunderby);
        float fStandardPoint = maxHoriRange - m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_PullEnd_Homerunderby);
        
        // Only the two cut zones set this; it later overrides the force range.
        bool isFoul = false;
        Debug.LogError("내 타격 타이밍은 : " + perOneDist);          
        
        if (fPullShoveOnPoint <= perOneDist && fShoveHitOnPoint > perOneDist) // 히트에 대해 최대 계수는 95
        {
            // Position within the first zone, 0 at its start and near 1 at its end.
            float a = (perOneDist - fPullShoveOnPoint) / (fShoveHitOnPoint - fPullShoveOnPoint);
            
            // Sine of a in radians, so the direction grows to about 0.84 times 45 degrees, signed
            // by batting side; example: a 0.5 gives sin about 0.48, about 21.6 degrees, before the
            // random spread.
            fLRValue = Mathf.Sin(a) * (Batter.IsLeftHit ? 45.0f : -45.0f);
            // The int overload adds a whole number from -20 to 19.
            fLRValue += UnityEngine.Random.Range(-20, 20);
            
            // The zone factor peaks toward Pull_2 near the middle of the zone: past the middle it
            // blends from Pull_1 by sin((1 - a) * 2), before it from Pull_3 by sin(2a); a of 0.5
            // gives sin(1), about 0.84 of the way to Pull_2.
            if (a > 0.5f)
            {
                hitViewAdjust = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_1_Homerunderby) + Mathf.Sin((1.0f - a) * 2.0f) * (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_2_Homerunderby) - m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_1_Homerunderby));
            }
            else
            {
                hitViewAdjust = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_3_Homerunderby) + Mathf.Sin(a * 2.0f) * (m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_2_Homerunderby) - m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Pull_3_Homerunderby));
            }
            
            Debug.LogError("당겨치기 구간이다!! : " + fPullShoveOnPoint + " ~ " + fShoveHitOnPoint);
            Debug.LogError("당겨치기에 따른 구간 보정 포인트 값은 : " + hitViewAdjust);
        }
        else if (fShoveHitOnPoint <= perOneDist && fStandardPoint > perOneDist) // 히트에 대해 최대 계수는 75
        {
			// Position within the second zone, from 0 at fShoveHitOnPoint toward 1 at
			// fStandardPoint.
			float a = (perOneDist - fShoveHitOnPoint) / (fStandardPoint - fShoveHitOnPoint);
           
            // Direction starts at 15 degrees toward the batter's side and swings the other way by
            // up to about 0.84 times 65 degrees.
            fLRValue = Mathf.Sin(a) * (Batter.IsLeftHit ? -65.0f : 65.0f) + (Batter.IsLeftHit ? 15.0f : -15.0f);
			hitViewAdjust = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Shove_Homerunderby);

            Debug.LogError("밀어치기 구간이다!! : " + fShoveHitOnPoint + " ~ " + fStandardPoint);
            Debug.LogError("밀어치기에 따른 구간 보정 포인트 값은 : " + hitViewAdjust);
        }
        else if (fPullShoveOnPoint > perOneDist) // 히트에 대해 계수 정해져 있음. 25
        {
            // Early cut: a foul sent 50 to 70 degrees to one side, with the fixed cut factor.
            isFoul = true;
            fLRValue = UnityEngine.Random.Range(50.0f, 70.0f) * (Batter.IsLeftHit ? 1.0f : -1.0f);
            hitViewAdjust = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Cut_Homerunderby);
            Debug.LogError("앞 커트 구간이다!!");
        }
        else // 히트에 대해 계수 정해져 있음. 25
        {
            // Late cut: the same foul range sent to the opposite side.
            isFoul = true;
            fLRValue = UnityEngine.Random.Range(50.0f, 70.0f) * (Batter.IsLeftHit ? -1.0f : 1.0f);
            hitViewAdjust = m_GlobalConstTBL.GetGlobalconstValue(GLOBAL_CONST_TYPE.hitCorrection_NormalBall_Hit_Cut_Homerunderby);
            Debug.LogError("뒤 커트 구간이다!!");
        }
        // End // 히트 뷰 종류에 따른 계산 ///////////////////////////////////////////////////////////////////

        float ProduceValue = hitViewAdjust * power * udError * lrError;// 홈런당에서는 계수 추가

        // The score (zone factor times power times both contact corrections) then picks the launch
        // values below; squared in the first zone, linear elsewhere.
        Debug.LogError("최종 점수 : " + ProduceValue);

        // The first zone uses the table coefficients from settingDefine; every other zone, foul or
        // not, uses the fixed ranges in the else branch.
        if (fPullShoveOnPoint <= perOneDist && fShoveHitOnPoint > perOneDist) // 히트에 대해 최대 계수는 95
        {
            // The first value computed here is an angle taken from the angle coefficients; it is
            // passed to HitBall first and reaches CalcHitBallDistance as its LHValue, while
            // fLHValue here is passed third and becomes the force.
            if (relativeHitPoint.y < 0.01f)
            {
                // Example: a score of 0.8 gives 0.64 of the way from the min to the max angle; the
                // next line adds the revision scaled by 1 - (gapY / rRadius)^2, so off-centre hits
                // add more.
                fHitForce = Mathf.Lerp(Pull_Hit_Up_Hit_Min_Angle, Pull_Hit_Up_Hit_Max_Angle, ProduceValue * ProduceValue);
                fHitForce += (1 - (gapY / rRadius) * (gapY / rRadius)) * Pull_Hit_Up_Hit_Angle_Revision;
                
                float MAXF_PullUpYF = Pull_Hit_Up_Hit_Max_Force;
                float MINF_PullUpYF = Pull_Hit_Up_Hit_Min_Force;
                
                fLHValue = Mathf.Lerp(MINF_PullUpYF, MAXF_PullUpYF, ProduceValue * ProduceValue);
                Debug.LogError("당겨치기 상단 히트, 각도 : " + fHitForce + ", 최종 파워 : " + fLHValue);
                
            }
            else
            {
                // Lower hits run from the max angle down to the min angle as the score rises, then
                // are capped at Pull_Hit_Down_Hit_Final_Max_Angle.
                fHitForce = Mathf.Lerp(Pull_Hit_Down_Hit_Max_Angle, Pull_Hit_Down_Hit_Min_Angle, ProduceValue * ProduceValue);
                fHitForce += (1 - (gapY / rRadius) * (gapY / rRadius)) * Pull_Hit_Down_Hit_Angle_Revision;
                
                if (fHitForce > Pull_Hit_Down_Hit_Final_Max_Angle)
                {
                    fHitForce = Pull_Hit_Down_Hit_Final_Max_Angle;
                }
                
                

                // Force limits follow where the capped angle sits between the min angle and the
                // final max angle, so each angle has its own force range.
                float MAXF_PullDownYF = Mathf.Lerp(Pull_Hit_Down_Hit_Min_Angle_Max_Force, Pull_Hit_Down_Hit_Max_Angle_Max_Force, (fHitForce - Pull_Hit_Down_Hit_Min_Angle) / (Pull_Hit_Down_Hit_Final_Max_Angle - Pull_Hit_Down_Hit_Min_Angle));
                float MINF_PullDownYF = Mathf.Lerp(Pull_Hit_Down_Hit_Min_Angle_Min_Force, Pull_Hit_Down_Hit_Max_Angle_Min_Force, (fHitForce - Pull_Hit_Down_Hit_Min_Angle) / (Pull_Hit_Down_Hit_Final_Max_Angle - Pull_Hit_Down_Hit_Min_Angle));
                
                fLHValue = Mathf.Lerp(MINF_PullDownYF, MAXF_PullDownYF, ProduceValue* ProduceValue);
                Debug.LogError("당겨치기 하단 히트, 각도 : " + fHitForce+ ", 최종 파워 : " + fLHValue);
            }
        }
        else
        {
            // Upper hits outside the first zone: angle runs from -30 to 25 with the score, and
            // both force limits are taken from that angle before the vertical error is subtracted.
            if (relativeHitPoint.y < 0.02f)
            {
                fHitForce = Mathf.Lerp(-30.0f, 25.0f, ProduceValue);
                // Example: a score of 0.6 gives angle 3 and t 0.6, so max 352 and min 160; the
                // force is then Lerp(160, 352, 0.6) = 275.2.
                float MAXF_PullUpYF = Mathf.Lerp(400.0f, 320.0f, (fHitForce + 30.0f) / 55.0f);
                float MINF_PullUpYF = Mathf.Lerp(250.0f, 100.0f, (fHitForce + 30.0f) / 55.0f);

                // A less centred vertical hit (udError below 1) lowers the angle by up to 20 per
                // unit of error.
                fHitForce -= (1 - udError) * 20.0f;
   
                 fLHValue = Mathf.Lerp(MINF_PullUpYF, MAXF_PullUpYF, ProduceValue);
            }
            
            else
            {
                // Lower hits: angle runs from 80 down to 55 as the score rises; example: a score
                // of 0.4 gives 70, t 0.6, limits 270 and 170, force 210.
                fHitForce = Mathf.Lerp(80.0f, 55.0f, ProduceValue);
                float MAXF_PullDownYF = Mathf.Lerp(300.0f, 250.0f, (fHitForce - 55.0f) / 25.0f);
                float MINF_PullDownYF = Mathf.Lerp(200.0f, 150.0f, (fHitForce - 55.0f) / 25.0f);
                
                // Here the vertical error raises the angle instead.
                fHitForce += (1 - udError) * 20.0f;
  
                 fLHValue = Mathf.Lerp(MINF_PullDownYF, MAXF_PullDownYF, ProduceValue);
            }
            
            if (isFoul)
            {
                // Fouls replace the force with 300 to 400 by score, whatever the angle.
                fLHValue = Mathf.Lerp(300.0f, 400.0f, ProduceValue);
            }
        }
        Debug.LogError("-----------------------------------------------------------------------------");
		// Arguments go in the order angle, direction, force, the order in which HitBall hands them
		// to CreateHitBall and CalcHitBallDistance.
		HitBall(fHitForce, fLRValue, fLHValue, hitPoint);
    }

    /// <summary>
    /// Launches a hit ball and scores it: home run comes from CreateHitBall, foul from
    /// GameRule.CheckFoulBall, and distance in metres from CalcHitBallDistance; it then updates
    /// sounds, vibration, best distance, home-run counts, bonus time, effects and the record log,
    /// and saves.
    /// </summary>
    private void HitBall(float fLHValue, float fLRValue, float fHitForceRandom, Vector3 HitPos)
    {
        // Hit Ball 만들기
        BallPhysics3 hitBallPhysics;
        bool dump_HomerunShoot = CreateHitBall(HitPos, fLHValue, fLRValue, fHitForceRandom, m_fContact, out hitBallPhysics);
        // The derby swing animation replaces the hit animation that triggered the judgement.
        PlayHittingMotion();

        m_isHit = true;

        // 실제 볼 거리 ( 미터 )
        float fDist = CalcHitBallDistance(HitPos, fLHValue, fLRValue, fHitForceRandom);

        // Distances above 500 feet are replaced by a random value from NGUITools.RandomRange(500,
        // 550) in feet, converted back to metres, so displayed long hits vary inside that band.
        if ((int)(fDist * PhysicsUtil.meter2feet) > 500)
        {
            int randNum = NGUITools.RandomRange(500, 550);
            fDist = (float)randNum / PhysicsUtil.meter2feet;
        }
        // Table distances are in feet and are converted to metres to compare with fDist.
        float addTimeDist = m_HomerunDerbyCommonTBL.GetData(Homerunderby_Common.eHomerunderby_ADD_TIME_DISTANCE) / PhysicsUtil.meter2feet;
        float greatDist = m_HomerunDerbyCommonTBL.GetData(Homerunderby_Common.eHomerunderby_GREAT_DISTANCE) / PhysicsUtil.meter2feet;
        // Foul here comes from the ball's own physics, separate from the cut-zone flag in
        // OnHitByMotion.
        bool isFoul = GameRule.CheckFoulBall(hitBallPhysics);

			// Vibration strength follows distance bands: beyond the bonus distance, from 90
			// metres, and below that; the crowd sound plays only for a fair ball past the bonus
			// distance.
			if (fDist > addTimeDist)
			{
				if (!isFoul)
				{
					CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4);
				}
				if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe == true)
				{
					UnityToApp.Viration( 600 );
				}
			}
			else if (fDist >= 90)
			{			
				if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe == true)
				{
					UnityToApp.Viration( 500 );
				}				
			}
			else
			{
				if( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe == true)
				{
					UnityToApp.Viration( 200 );
				}								
			}
        
        // Best Dist 갱신
        if (!isFoul && fDist > HRDerbyManager.I.m_UserBestDist)
        {
            // Best distance counts fair balls only, whether or not they leave the park.
            HRDerbyManager.I.m_UserBestDist = fDist;
            IngameTLGroup.ActiveBestDistEff();
            IngameTLGroup.SetBestDist(fDist);
        }

		// A home run raises the on-play count every time, while the total count rises only outside
		// rematches.
		if (dump_HomerunShoot)
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);

            // Rematch 가 아닐 경우에는 Total 을 증가시킨다.
            if (m_IngameStep != HRDerby_Ingame_Step.RematchUserPlay)
            {
                HRDerbyManager.I.m_UserTotalHomerunCount++;
            }
            
            // 데이터 정리 ( 리매치가 아니라면 Total 에 넣는다 - 이 경우에는 UI 에 보여주지 않음 )
            HRDerbyManager.I.m_UserOnPlayHomerunCount++;
            // The user panel shows the on-play count, which the rematch step resets to 0.
            IngameTLGroup.SetHRCount(HRDerbyManager.I.m_UserOnPlayHomerunCount);
            IngameTLGroup.ActiveHomerunEff();
            
            // A home run beyond the bonus distance adds the table's bonus time outside rematches
            // and, in either play step, turns the camera to follow the ball.
            if (fDist > addTimeDist)
            {
                if (m_IngameStep != HRDerby_Ingame_Step.RematchUserPlay)
                {
                    // 10 초 추가
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HRDERBY_TIMECOUNT);
                    IngameTLGroup.ActiveBonus();
                    TargetTime += m_HomerunDerbyCommonTBL.GetData(Homerunderby_Common.eHomerunderby_ADD_TIME);
                }

                switch (m_IngameStep)
                {
                case HRDerby_Ingame_Step.UserPlay:
                case HRDerby_Ingame_Step.RematchUserPlay:	
				// Camera aims at where the ball will be after the trace time plus delay.
				camManager.Rotate(hitBallPhysics.GetComponent<BallPhysics3>().GetPosition(camManager.BallTraceTime + camManager.BallTraceDelay));
                    break;
                }

				// The bat marker hides while the camera follows the ball; ThrowStart brings it
				// back after the camera's return time.
				Invoke("TurnOffBat", camManager.BallTraceDelay);
            }

            // Home runs past the great distance get the stronger result and picker effects.
            if (fDist > greatDist)
            {
                HitResultGroup.ActiveGreate();
                PickerGroup.StartGreatEff();
            }
            else
            {
                HitResultGroup.ActiveGood();
                PickerGroup.StartLargeEff();
            }
        }
        else
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
        }

        // Fouls are left out of the distance log.
        if (!isFoul)
        {
            IngameTLGroup.AddRecordLog(fDist, dump_HomerunShoot);
        }

        // Saved after each hit so counts, best distance and any bonus time survive a restart.
        WriteData();
    }

	/// <summary>
	/// Copies the resume state into HRDerbyManager and writes the derby game data, only when the
	/// player cards are loaded; bNextStep saves m_NextIngameStep instead of the current step.
	/// </summary>
	private void WriteData(bool bNextStep = false)
	{
		if (LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsLoaded() == true)
		{
			HRDerbyManager.I.InGameStep = bNextStep ? m_NextIngameStep : m_IngameStep;
			// The next-pitch time is saved as PlayTime, which the ready steps add back to the
			// restarted clock.
			HRDerbyManager.I.PlayTime = m_NextThrowTargetTime;
			HRDerbyManager.I.TargetTime = TargetTime;
			LEVEL_MANAGER.m_GameDataStorage.m_OnHomerunDerbyGameDataDB.WriteData();
		}
	}
	
	/// <summary>
	/// Run through Invoke by name, so these names must stay as they are.
	/// </summary>
	private void TurnOnBat()
	{
		Bat.SetActive(true);
	}

	private void TurnOffBat()
	{
		Bat.SetActive(false);
	}
	
	// 볼 거리(단위:미터) 계산
	public float CalcHitBallDistance(Vector3 Pos, float LHValue, float LRValue, float hitForce)
	{
		// Simulates the launch without a scene object: force is converted, the degree values and a
		// Y rotation of LRValue set the direction, and the result is the impact point's distance
		// from the world origin.
		float ConvertedForce = PhysicsUtil.ConvertForce(hitForce);
		float mass			= PhysicsUtil.cfBallMass;
		float LRDegree		= LRValue;
		float LHDegree		= LHValue;
		float finalForce	= ConvertedForce;

		Vector3 StartPos	= Pos;
    	
		BallBounceItem2 pBallBounceItem = new BallBounceItem2 ();
		pBallBounceItem.Initialize ();
		pBallBounceItem.SetMass (mass);
		pBallBounceItem.SetLHDegree (LHDegree);
        pBallBounceItem.SetLRDegree(LRDegree);
        pBallBounceItem.SetRotate(Quaternion.Euler(0.0f, LRValue, 0.0f));
        
        pBallBounceItem.SetStartPos(StartPos);
        pBallBounceItem.SetStartTime(0.0f);
        pBallBounceItem.AddForce (finalForce, true, true);
        
        // Measured from the origin, not from Pos, so the distance counts from home plate rather
        // than the contact point.
        float Distance = Vector3.Distance(Vector3.zero, pBallBounceItem.GetImpactPos ());

        return Distance;
	}

	/// <summary>
	/// Destroys the ball in flight and spawns the hit ball from the user or AI prefab; the return
	/// value is true only if its physics says it clears the fence with zero-impact status.
	/// </summary>
	public bool CreateHitBall(Vector3 HitPos, float fLHValue, float fLRValue, float fHitForceRandom, float contact, out BallPhysics3 hitBallPhysics, bool bAI = false)
	{
		GlobalData.DestroyPitcherThrowBall();

		GameObject pBall;

		if (bAI)
		{
			pBall = GlobalData.MakeSMBall_HomeRunDerbyResult(BallCahceAI, HitPos, fLHValue, fLRValue, fHitForceRandom, this);
			// Only AI balls are kept; user balls are removed through OnReport.
			m_HitBallList.Add(pBall);
		}
		else
		{
			pBall = GlobalData.MakeSMBall_HomeRunDerby(BallCahce, HitPos, fLHValue, fLRValue, fHitForceRandom, this);
		}
        
        // 거리 체크
        Vector3 zz = pBall.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);

        float xcx = UnityEngine.Vector3.Distance(Vector3.zero, zz);


        // 최종 사용되는 홈런 여부
        bool dump_HomerunShoot = false;
        
        // 슛 판단
        BALL_PHYSICS_STATUS _sBallStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
        // Both parts are required: over the fence and a zero-impact status.
        if (pBall.GetComponent<BallPhysics3>().IsOverFence(out _sBallStatus) && _sBallStatus == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
        {
            dump_HomerunShoot = true;
        }

		hitBallPhysics = pBall.GetComponent<BallPhysics3>();

		return dump_HomerunShoot;
	}

    void PlayHittingMotion()
    {
		Batter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_DERBY_SWING, false, Batter.LeftHit());
    }
    
    /// <summary>
    /// Releases a pitch from the pitcher's hand: clears old balls, makes the thrown ball, builds a
    /// ten-point spline from a template path bent to start at the hand, aims it with m_THPoint,
    /// restarts the ball timer and sets up the picker and auto tracking.
    /// </summary>
    public void OnThrowByMotion(Vector3 v3ThrowPos)
	{
		// Fixes the flight time at 0.9 seconds of scaled time for every pitch.
		m_fSecPrtMeter = 0.9f;

		m_CurrHitResultEnd = false;

		GlobalData.DestroyAllBall();

			Transform ball = GlobalData.MakeTHPrefab();

		ball.position = v3ThrowPos;
		GlobalData.SetPitcherThrowBall(ball.gameObject);
		
		// Random target near the plate: x from -0.2 to 0 and y from 0.05 to 0.2.
		m_PitchPos = new Vector3(0.0f + UnityEngine.Random.Range(-0.2f,0.0f), 0.35f - UnityEngine.Random.Range(0.15f,0.3f), 0.0f);		
		
		Vector3 [] v3ForSplineT = { new Vector3(0.0f, 1.58f, 1.64f), 
								   new Vector3(0.05f, 1.6f, 3.4f),
								   new Vector3(0.1f, 1.61f, 5.0f),
									new Vector3(0.15f, 1.6f, 6.6f),
								new Vector3(0.2f, 1.57f, 8.2f),
		                         new Vector3(0.25f, 1.53f, 9.8f),
		                          new Vector3(0.3f, 1.48f, 11.4f),
								   new Vector3(0.35f, 1.42f, 13.0f),
								   new Vector3(0.4f, 1.34f, 14.6f),
								new Vector3(0.45f, 1.24f, 16.2f) };
		
		Vector3 [] v3PointList = new Vector3[10];
		
		// The hand's x is mirrored before the offsets are taken, so the template is bent toward
		// the mirrored release side.
		v3ThrowPos.x *= -1.0f;
		Vector3 ForSplinePos	= v3ForSplineT[0];			

		// Offsets between the hand and the template's first point; the first point is moved onto
		// the hand's x and y.
		float Rate2Y			= v3ThrowPos.y - ForSplinePos.y;
		float Rate2X			= v3ThrowPos.x - ForSplinePos.x;
		
		ForSplinePos.x = v3ThrowPos.x;
		ForSplinePos.y = v3ThrowPos.y;
		v3PointList[0] = ForSplinePos;
		
		float	XError			= 0.0f;
		float	YError			= 0.0f;
		for (int i=1;i<v3ForSplineT.Length;++i)
		{
			ForSplinePos = v3ForSplineT[i];
			// The offset fades out along the path by (z - 1) / m_PitcherZPos; example: the point
			// at z 8.2 gives 0.5 and keeps half the offset, and Lerp clamps the last point's 1.056
			// so it keeps none.
			float MM = (ForSplinePos.z - 1.0f) / m_PitcherZPos;
			
			
			XError = Mathf.Lerp(Rate2X, 0.0f, MM);
			YError = Mathf.Lerp(Rate2Y, 0.0f, MM);				 
			v3PointList[i] = new Vector3(ForSplinePos.x + XError, ForSplinePos.y + YError, ForSplinePos.z);
		}
		
		// Point count matches the ten-entry template.
		m_Spline.Initialize(10, v3PointList);
		m_Spline.SetApplyRotate(true);
		
		// m_THPoint sits at a fixed pitching spot and looks at the random target; its rotation
		// turns the whole spline, so the target changes the pitch direction.
		m_THPoint.transform.position = new Vector3(-0.6f, 0.8f, m_PitcherZPos);
		m_THPoint.transform.LookAt(m_PitchPos);
		m_Spline.SetStartPos(new Vector3(0, 0, m_PitcherZPos));
		m_Spline.SetRotation(m_THPoint.transform.rotation);
		
		// The ball is placed at parameter 0 at once, so it does not appear at the hand position
		// for a frame.
		m_PitchStartPos = m_Spline.FindPosition(0);
		ball.position = m_PitchStartPos;
		// End and midpoint are kept with z forced to -1 for other users of these fields.
		m_PitchFinalPos = m_Spline.FindPosition(1.0f);
		m_PitchFinalPos.z = -1.0f;
		
		m_PitchHalfPos = m_Spline.FindPosition(0.5f);
		m_PitchHalfPos.z = -1.0f;

		m_bThrow = true;

		// The timer restart marks parameter 0 of the path, so it follows the spline set-up.
		m_BallTimer.Active = false;
		m_BallTimer.Active = true;

		
		PickerGroup.OnEnter();
		// Picker markers use the same 0.92 sample point and 95 percent of the flight time that
		// auto tracking uses.
		PickerGroup.SetPositionAndTIme(m_Spline, 0.92f, m_fSecPrtMeter * 0.95f);
		
		Setup_AutoContact();
	}

	// params
	////////////////////////////////////////////////////////////////////////////////
	private void Setup_AutoContact()
	{
		// With auto tracking on, resets the contact point to the start and picks a target from the
		// ball's position at 0.92 of its path, raised by Auto_Contact_Y_Revision.
		if (m_bAutoTrackingMode)
		{
			float contact = Batter.GetContact();
			m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed(contact);
			SetContactPosition(m_AutoTrackingStartPos);

			// This samples the spline at 0.92 of the pitch's flight as the aiming point for auto
			// tracking.
			Vector3 pos = m_Spline.FindPosition(0.92f);
			pos.y += Auto_Contact_Y_Revision;
			// The target type depends on whether that point is inside the contact box, inside only
			// the extended box, or outside both, tested from the start position.
			if (GameRule.CheckContactBoxInside(contact, pos, GetContactPosition()))
			{
                m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(contact, pos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX);
			}
			else if (GameRule.CheckContactBoxExtInside(contact, pos, GetContactPosition()))
			{
					m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(contact, pos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX);
			}
			else
			{
                m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(contact, pos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX);
			}
		}
	}

	public bool IsVibrate()
	{
		return true;
	}

	/// <summary>
	/// Puts a ball in the pitcher's hand, reusing the one object made the first time.
	/// </summary>
	private void AttachBall2Hand()
	{
		GameObject ball;

		if (pitcherAttachBall == null)
		{
			Transform amBall = GlobalData.MakeAMPrefab();
			ball = amBall.gameObject;
			pitcherAttachBall = ball;
		}
		else
		{
			// 이전에 부착했던 핸드볼 다시 사용
			pitcherAttachBall.SetActive(true);
			ball = pitcherAttachBall;
		}
		
		GlobalData.SetAttachBall2Hand(ball.transform, Pitcher.GetBipedLinker(), false);
	}

	private Vector3 GetContactPosition()
	{
		return PickerGroup.GetContactPosition();
	}

	/// <summary>
	/// Sets the contact point and moves the bat marker to match: world to screen through the 3D
	/// camera, screen to world through the UI camera, with z flattened to 0.
	/// </summary>
	private void SetContactPosition(Vector3 worldPos)
	{
		PickerGroup.SetContactPosition(worldPos);

		Vector3	screenPos = camManager.camera.WorldToScreenPoint(worldPos);
		Vector3 uiWorldPos = UICamera.ScreenToWorldPoint(screenPos);
		uiWorldPos.z = 0.0f;
		Bat.transform.position = uiWorldPos;
	}

	/// <summary>
	/// Turns a screen point into PlayGroupBL local coordinates, the space the stick tests compare
	/// with m_LStickBg.transform.localPosition.
	/// </summary>
	private Vector2 GetLocalPos(Vector2 mouse)
	{
		Vector3 worldPos = UICamera.ScreenToWorldPoint(new Vector3(mouse.x, mouse.y, 0.0f));
		worldPos = PlayGroupBL.transform.worldToLocalMatrix.MultiplyPoint3x4(worldPos);
		return new Vector2(worldPos.x, worldPos.y);
	}

	/// <summary>
	/// Passes the point through Utility.CheckStickOnMouse's out overload, whose output replaces Pos
	/// before it is mapped.
	/// </summary>
	void UpdateZone(Vector2 Pos)
	{
		Utility.CheckStickOnMouse(m_LStickBg.transform.localPosition, m_LStickBg.width, m_LStickBg.height, Pos, out Pos);
		AdjustZoneBox(Pos, false);
	}
	
	/// <summary>
	/// Maps a stick position to a contact point: the offset from the background's position is
	/// scaled about its centre by GameUI.s_BattingAdjust, normalised and clamped to 0..1, then
	/// spread over the zone size from the game config.
	/// </summary>
	void AdjustZoneBox(Vector2 mousePos, bool bCenter)
	{
		float xRate = 0.0f;
		float yRate = 0.0f;
		// Centre sets both ratios to 0.5, which maps to the auto-tracking start point.
		if (bCenter)
		{
			xRate = m_LStickBg.width * 0.5f;
			yRate = m_LStickBg.height * 0.5f;
		}
		else
		{
			xRate = mousePos.x - m_LStickBg.transform.localPosition.x;
			yRate = mousePos.y - m_LStickBg.transform.localPosition.y;

			// Scaling about the centre makes the stick more sensitive when s_BattingAdjust is
			// above 1; example: width 200, offset 150, factor 1.5 gives (150 - 100) * 1.5 + 100 =
			// 175, ratio 0.875.
			xRate -= m_LStickBg.width * 0.5f;
			xRate *= GameUI.s_BattingAdjust;
			xRate += m_LStickBg.width * 0.5f;
	
			yRate -= m_LStickBg.height * 0.5f;
			yRate *= GameUI.s_BattingAdjust;
			yRate += m_LStickBg.height * 0.5f;
		}

		xRate = xRate / m_LStickBg.width;
		if (xRate < 0.0f)
		{
			xRate = 0.0f;
		}
		if (xRate > 1.0f)
		{
			xRate = 1.0f;
		}

		yRate = yRate / m_LStickBg.height;
		if (yRate < 0.0f)
		{
			yRate = 0.0f;
		}
		if (yRate > 1.0f)
		{
			yRate = 1.0f;
		}
		
		// X runs from -XWIDTH/2 to +XWIDTH/2 around the centre line, and Y from YHEIGHT up to
		// YHEIGHT + YWIDTH.
		float xBattingPosInX	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * xRate;
		float xBattingPosInY	= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YWIDTH) * yRate;
		
		xBattingPosInX -= GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_XWIDTH) * 0.5f;
		xBattingPosInY += GlobalData.GetLevelManager().m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_YHEIGHT);		
		
		// The knob is placed at the same ratio inside the background, offset by half its own size.
		float dx = m_LStickBg.width * xRate - (m_LStick.width * 0.5f);
		float dy = m_LStickBg.height * yRate - (m_LStick.height * 0.5f);
		m_LStick.transform.localPosition = new Vector3(dx, dy, 0.0f);
		SetContactPosition(new Vector3(xBattingPosInX, xBattingPosInY));
	}

	private void settingDefine()
	{
		// Copies the pull-zone angle and force coefficients and the auto-contact height correction
		// from the home-run-derby common table into the fields OnHitByMotion and Setup_AutoContact
		// read.
		BHomerunderbyCommonTBL pHomerunderbyCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_HOMERUNDERBY_COMMON_TBL) as BHomerunderbyCommonTBL;

		Pull_Hit_Up_Hit_Min_Angle			= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_UP_HIT_MIN_ANGLE );
		Pull_Hit_Up_Hit_Max_Angle			= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_UP_HIT_MAX_ANGLE );
		Pull_Hit_Up_Hit_Angle_Revision		= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_UP_HIT_ANGLE_REVISION );
		Pull_Hit_Up_Hit_Min_Force			= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_UP_HIT_MIN_FORCE );
		Pull_Hit_Up_Hit_Max_Force			= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_UP_HIT_MAX_FORCE );
		Pull_Hit_Down_Hit_Min_Angle			= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_MIN_ANGLE );
		Pull_Hit_Down_Hit_Max_Angle			= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_MAX_ANGLE );
		Pull_Hit_Down_Hit_Angle_Revision	= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_ANGLE_REVISION );
		Pull_Hit_Down_Hit_Final_Max_Angle	= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_FINAL_MAX_ANGLE );
		Pull_Hit_Down_Hit_Min_Angle_Min_Force = pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_MIN_ANGLE_MIN_FORCE );
		Pull_Hit_Down_Hit_Min_Angle_Max_Force = pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_MIN_ANGLE_MAX_FORCE );
		Pull_Hit_Down_Hit_Max_Angle_Min_Force = pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_MAX_ANGLE_MIN_FORCE );
		Pull_Hit_Down_Hit_Max_Angle_Max_Force = pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_PULL_HIT_DOWN_HIT_MAX_ANGLE_MAX_FORCE );
		Auto_Contact_Y_Revision				= pHomerunderbyCommonTBL.GetData( Homerunderby_Common.eHomerunderby_AUTO_CONTACT_Y_REVISION );
	}
}
