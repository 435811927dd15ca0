/*
 * Runs the in-game scene of a home run derby. It loads and textures the stadium, builds a batter
 * and a pitcher from player cards, and moves each pitch through a step machine: UI sequence,
 * admission, standby, ball throw, hit and AI result. Joystick presses, screen taps, UI buttons,
 * motion-complete callbacks and ball-physics reports all change steps through SetInGameStep, which
 * first runs exit work for the old step and then entry work for the new one. One CustomTimer
 * measures time in the current step and paces pitch flight, tap guards and AI replays. Outs, home
 * runs and best distances live in the league manager's derby manager, and this scene updates
 * labels, sounds and saved hit data around them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Implements INetwork so that, once AttachingLevelManager has registered the scene with the net
/// manager, server replies arrive through OnReceiveServerMessage.
/// </summary>
public class HomeRunDerbySceneManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager	    LEVEL_MANAGER;
	private s_NetManager	    NETMANAGER;

    private StadiumBGManager    m_StadiumBGManager;			// 배경 관리자
    private AIPlayerManager     m_AIPlayerManager;
    public HDLSCameraManager    m_CameraManager;

    /// <summary>
    /// Set at the start of Initialize, and a second Initialize call returns at once. Update skips
    /// all work while this is false.
    /// </summary>
    private bool                m_bInitialize = false;
    /// <summary>
    /// The step the scene is in. It is written only by SetInGameStep, and Update, the joystick
    /// handlers, OnReport and CreateHitBall all branch on it.
    /// </summary>
    private HOMERUNDERBY_INGAME_STEP m_InGameStep;
    public AIPlayer             m_PlayerBatter;
    public AIPlayer             m_PlayerPitcher;

    /// <summary>
    /// Auto-tracking endpoints. The start is the contact position when a pitch is released, and the
    /// target is picked by GameRule from where the pitch ends. UpdateAutoTracking moves the contact
    /// box from one toward the other.
    /// </summary>
    public Vector3              m_AutoTrackingStartPos = Vector3.zero;
    public Vector3              m_AutoTrackingTargetPos = Vector3.zero;
    /// <summary>
    /// Pitch path, rebuilt for every throw in OnThrowByMotion and sampled in Update with a
    /// parameter that runs from 0 at release to 1 at the plate.
    /// </summary>
    Spline                      m_Spline = new Spline();
    public Vector3              m_PitchPos = Vector3.zero;
    /// <summary>
    /// The end and half points of the pitch get z forced to -1, so they sit on the plane that
    /// Update projects the ball onto for the strike picker.
    /// </summary>
    public Vector3              m_PitchFinalPos = Vector3.zero;
    public Vector3              m_PitchHalfPos = Vector3.zero;
    public Vector3              m_PitchStartPos = Vector3.zero;
    /// <summary>
    /// Depth of the pitcher's mound from home plate along world z. It places the pitcher, shapes
    /// the pitch spline, and is the reference for swing timing in OnHitByMotion.
    /// </summary>
    public float                m_PitcherZPos = 14.4f;

    private HDLStickUI          m_StickUI;
    private Vector3             m_ContactPosition;
    private GameObject	        m_UIHitGroup;
    private GameObject          m_ContactBox;
    private GameObject          m_Bat;
    private GameObject          m_StrikeGauge;
    private GameObject          m_StrikPicker;
    private GameObject          m_AutoContactButton;
    private GameObject          m_Zone;
    
    /// <summary>
    /// The larger of the batter's left and right contact values, set in Initialize. It sizes the
    /// contact box and feeds auto-tracking speed, contact-box checks and hit power.
    /// </summary>
    private float               m_fContact;
    /// <summary>
    /// True from the first swing of a pitch. It blocks a second swing and the auto-tracking that
    /// follows. It is cleared, with m_isHit, when the pitcher's throw motion completes.
    /// </summary>
    private bool                m_isSwing = false;
    /// <summary>
    /// Marks that the current pitch was put in play, so ThrowEnd leaves the outcome to the landing
    /// report instead of counting a swing.
    /// </summary>
    private bool                m_isHit = false;
    /// <summary>
    /// Set when the first landing report of a hit is handled. Later reports for the same ball are
    /// ignored, and a joystick release may then skip the 3-second wait.
    /// </summary>
    private bool                m_CurrHitResultEnd;

    /// <summary>
    /// Contact-box movement per frame at 60 fps, taken from GameRule for the contact value at each
    /// pitch.
    /// </summary>
    public float                m_fAutoTrackingSpeed;

    private GameObject          m_HitBall;
    /// <summary>
    /// True from ball release until Update ends the flight. Update only moves the ball and gauges
    /// while it is set.
    /// </summary>
    private bool                m_bThrow = false;
    /// <summary>
    /// Flight time in seconds from release to the plate. OnThrowByMotion sets it to 0.9, and Update
    /// divides step time by it to get the spline parameter.
    /// </summary>
    public float                m_fSecPrtMeter;
    /// <summary>
    /// Helper transform aimed at the pitch point. Its rotation is handed to the spline so the path
    /// bends toward that point.
    /// </summary>
    private GameObject          m_THPoint;

    /// <summary>
    /// Step clock. Its Active flag is toggled off and on around each step change and each pitch,
    /// and Update adds frame time to it.
    /// </summary>
    public CustomTimer          m_StateTimer;

    /// <summary>
    /// Remembers a right-stick press, so a release acts only after a press that this scene saw.
    /// </summary>
    private bool                m_bRStickPressed = false;

    /// <summary>
    /// Balls launched while the AI result step replays the final. They stay in flight and in view
    /// until leaving that step destroys them.
    /// </summary>
    private List<GameObject>    m_AIResultBall_List = new List<GameObject>();

    /// <summary>
    /// Index of the next AI final record to replay. It is reset to 0 on entry to the AI result
    /// step.
    /// </summary>
    private int                 m_AIResultCount = 0;

    // UI Component
    public GameObject		    m_PlayGroup;				// 게임UI 그룹
    public UILabel              m_MainUI_Name;              // UI_MAIN - 선수 이름 라벨
    public UILabel              m_MainUI_Out;               // UI_MAIN - 아웃
    public UILabel              m_MainUI_Round;             // UI_MAIN - 행
    public UILabel              m_MainUI_Distance;          // UI_MAIN - 현재 거리
    public UILabel              m_MainUI_HR;                // UI_MAIN - 홈런
    public GameObject           m_DistanceInfo;
    public GameObject           m_FinalNextBtn;             // Final Next Button
    public GameObject           m_FinalOtherPlayer_Info;    // Final 전용
    public GameObject           m_UIMenuButton;

    public GameObject           m_MenuPopUp;

    public GameObject           m_OptionPopUp;
    public UIToggle             m_Push;                     // 진동 토글
    public UIToggle             m_Vibration;                // 진동 토글
    public UIToggle             m_BGM;                      // BGM 토글
    public UIToggle             m_EffectSound;              // 이펙트 사운드 토글

    public GameObject           m_IntroPopup;               // U2 - Introdution UI 팝업
    public HomeRunDerby_MatchTreePopup      m_MatchTreePopup;           // U3 - Match Tree 팝업
    public HomeRunDerby_InGameIntroPopup    m_InGameIntroPopup;         // U4 - InGame Intro 팝업
    public HomeRunDerby_AIResultPopup       m_AIResultPopup;            // U5 - AI Result 팝업
    public HomeRunDerby_FinalResultPopup    m_FinalResultPopup;
    public HomeRunDerby_RewardPopup         m_RewardPopup;              // U10 - Reward 팝업
    /// <summary>
    /// Set once the resume popup for a saved hit has been shown. Later standby entries in the same
    /// scene do not offer the replay again.
    /// </summary>
    public bool m_bIsInGameTempBallPopupActive = false;

	/// <summary>
	/// Longest AI final drive so far, in meters. It is reset on entry to the AI result step.
	/// </summary>
	private float	Final_TempBestDist = 0.0f;

    public override int GetClassType()
    {
        return (int)GAMEMANAGER_TYPE.eGMT_HOMERUNDERBY_INGAME;
    }
	
	/// <summary>
	/// Closes any open popup through SceneChangeSetting and puts up the loading screen, which stays
	/// up until Start finishes Initialize.
	/// </summary>
	private void	Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI( GameScene.None );	// 2014-09-08 Show Loading Screen
	}

	/// <summary>
	/// Registers the scene as the current game manager before Initialize, then hides the loading
	/// screen once all setup has run.
	/// </summary>
	private void	Start()
	{
        GlobalData.SetGameManager(this);
        Initialize();

		GameLoadingUI.DestoryGameLoadingUI();		// 2014-09-08 Hide Loading Screen
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  초기화 부분
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private void Initialize()
    {
        // Makes Initialize run only once, even if it is called again.
        if (m_bInitialize == true) return;
        m_bInitialize = true;

        // 게임 중에는 화면이 꺼지지 않도록 수정
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Attaching LevelManager
        if (AttachingLevelManager() == false)
        {
            LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : HomeRunModeSceneManager");
            return;
        }
        
        
        // The LevelManager object becomes the listener for callbacks from the native app layer.
        GameObject obj = GameObject.Find("LevelManager");
        if (obj)
        {
            UnityToApp.setUnityListerner(obj);
        }

        // Created before AddPlayer, because both players are built and initialized against this
        // manager.
        m_AIPlayerManager = new AIPlayerManager();
        if (m_AIPlayerManager.Initilaize(false) == false)
        {
             Debug.LogError(" AIPlayerManager Initialize Error!!");
        }

        m_StateTimer = new CustomTimer();

        // AI 매니져에 씬 존재시키기
        m_AIPlayerManager.m_HomeRunDerbySceneManager = this;

        // 3D Camera 설정
        GlobalData.SetLODObject(GameObject.Find("3DCamera"));
        // The stadium asset path is built from the ground file name twice. With "stadium_CIN" it
        // is "Stadium/stadium_CIN/stadium_CIN". The same name is the key into the ad table in
        // SetStadiumAD.
        GlobalData.CreateBallCacheManager();
        GlobalData.g_groundFileName = "stadium_CIN";

        // 구장 모델 불러오기
        string stadiumName = string.Format("Stadium/" + GlobalData.g_groundFileName + "/{0}", GlobalData.g_groundFileName);
        GameObject stadiumOBJ = Singlton<AssetBundleManager>.I.LoadData(stadiumName);
        // The stadium is parented under the player cache manager's object.
        stadiumOBJ.transform.parent = GlobalData.GetPlayerCacheManager().gameObject.transform;

		// Set stadium shader to assembly shader.
		MeshRenderer[] stadiumChildObjs = stadiumOBJ.GetComponentsInChildren<MeshRenderer>();
		// Each material's shader is looked up again by its own name through Shader.Find, and the
		// result is assigned back. A name that is not found logs a warning and keeps the
		// material's current shader.
		for ( int i = 0 ; i < stadiumChildObjs.Length ; ++i )
		{
			for ( int j = 0; j < stadiumChildObjs[i].materials.Length; j++ )
			{
				string shaderName = stadiumChildObjs[i].materials[j].shader.name;

				Shader shader = Shader.Find( shaderName );
				if ( shader != null )
				{
					stadiumChildObjs[i].materials[j].shader = shader;
				}
				else
				{
					Debug.LogWarning("unable to find shader : " + shaderName);
				}
			}
		}

        // 광고판 초기화
        SetStadiumAD();

        // Camera Manager 설정
        m_CameraManager = new HDLSCameraManager();
        // The opening camera is active until the first step change picks another one.
        m_CameraManager.Start(null, this);
        m_CameraManager.ActiveCamera(eCameraType.eCT_OPENNINGCAMERA);

        // UI Component Initialize
        m_UIHitGroup		= GameObject.Find("UIHitGroup");
        m_ContactBox        = GameObject.Find("ContactBox");
        m_Bat               = GameObject.Find("Bat");
        m_StrikPicker       = GameObject.Find("StrikePicker");
        m_StrikeGauge       = GameObject.Find("StrikeGauge");
        m_AutoContactButton = GameObject.Find("GuessButton");

        m_StickUI = new HDLStickUI();
        // The stick UI is initialized and at once hidden with OnExit. The standby step later shows
        // the batter-ready UI.
        m_StickUI.Initialize(true);
        m_StickUI.OnExit();
        
        m_Zone = GameObject.Find("BatterSzone");

		// While a tutorial runs, the auto-contact toggle shows the tutorial's setting; otherwise
		// it shows the saved config. OnAutoContanctChange writes back to the same source.
		if ( Singlton<TutoManager>.I.GetActive() ) {
            m_AutoContactButton.GetComponent<UIToggle>().value = Singlton<TutoManager>.I.GetAutoTracking();
		} else {
            m_AutoContactButton.GetComponent<UIToggle>().value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking;
		}

        // UI 비활성화
        m_UIHitGroup.SetActive(false);

        m_AutoContactButton.SetActive(false);

        SetActiveStrikePicker(false);
        SetActiveStrikeGauge(false);
        
        m_THPoint = GameObject.Find("THPoint");

        // Popups are found by scene object name and start hidden. Renaming one of these objects
        // breaks the lookup.
        m_IntroPopup        = GameObject.Find("1_Intro_Popup");
        m_MatchTreePopup    = GameObject.Find("3_MatchTree_Popup").GetComponent<HomeRunDerby_MatchTreePopup>();
        m_InGameIntroPopup  = GameObject.Find("4_IngameIntro_Popup").GetComponent<HomeRunDerby_InGameIntroPopup>();
        m_AIResultPopup     = GameObject.Find("5_AIResult_Popup").GetComponent<HomeRunDerby_AIResultPopup>();
        m_FinalResultPopup  = GameObject.Find("6_Final_Result_Popup").GetComponent<HomeRunDerby_FinalResultPopup>();
        m_RewardPopup       = GameObject.Find("7_Reward_Popup").GetComponent<HomeRunDerby_RewardPopup>();

        m_IntroPopup.SetActive(false);
        m_MatchTreePopup.SetActive(false);
        m_InGameIntroPopup.SetActvie(false);
        m_AIResultPopup.SetActvie(false);
        m_FinalResultPopup.SetActive(false);
        m_RewardPopup.SetActive(false);

        m_DistanceInfo.SetActive(false);
        
        m_FinalNextBtn.SetActive(false);
        m_FinalOtherPlayer_Info.SetActive(false);

        m_MenuPopUp.SetActive(false);
        m_OptionPopUp.SetActive(false);

        Singlton<LeagueManager>.I.m_HomeRunDerbyManager.SetSceneManager(this);
		// A DataLoadStep other than eNONE means a derby already under way is being continued:
		// players are built first and the derby manager carries on from its data. Otherwise the
		// lineup step starts and the scene enters the UI sequence with zeroed out and distance
		// labels.
		if( Singlton<LeagueManager>.I.m_HomeRunDerbyManager.m_DataLoadStep != DataLoadStep.eNONE )	// is this in-game?
		{
            AddPlayer(); // 플레이어 추가
			m_MatchTreePopup.SetUpPlayerCard();
			m_InGameIntroPopup.SetUpPlayerCard();
            Singlton<LeagueManager>.I.m_HomeRunDerbyManager.SetHomeRunDerby_Step_DataLoad();
		}
		else
		{
            Singlton<LeagueManager>.I.m_HomeRunDerbyManager.SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_LIENUP);
            m_MatchTreePopup.SetUpPlayerCard();
            m_InGameIntroPopup.SetUpPlayerCard();
            AddPlayer(); // 플레이어 추가
			SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ);
			// Set ui label text
			m_MainUI_Out.text = "0" + BCommonStringTBL.GetStringG(1090001);
			m_MainUI_Distance.text = "0FT";
		}

        // AddPlayer must have run by now, because the contact value is read from the new batter.
        // For example, left 60 and right 75 give 75; equal values keep that value.
        m_fContact = m_PlayerBatter.m_AIPlayerData.BatterContactL(true);
        if (m_fContact <= m_PlayerBatter.m_AIPlayerData.BatterContactR(true))
            m_fContact = m_PlayerBatter.m_AIPlayerData.BatterContactR(true);

        // 좌타면 회전 해주자
        if (m_PlayerBatter.IsLeftHitter())
        {
            // A left-handed batter's bat is turned 180 degrees about y, while a right-hander's bat
            // uses no rotation.
            Vector3 rot = new Vector3(0, 180, 0);
            m_Bat.transform.localRotation = Quaternion.Euler(rot);
        }
        else
        {
            Vector3 rot = Vector3.zero;
            m_Bat.transform.localRotation = Quaternion.Euler(rot);
        }
        
        // 컨택트 사이즈 변경
        float boxSize = GameRule.GetContactExtSize(m_fContact);
        // The contact box is scaled to twice GetContactExtSize in x and y. An extended size of 0.3
        // gives a 0.6 by 0.6 box.
        m_ContactBox.transform.localScale = new Vector3(boxSize * 2.0f, boxSize * 2.0f, 0);

        // 초기 위치값
        m_PitcherZPos = 14.4f;

        // 방송 카메라 홈런더비용으로 워프(레드코끼리맨이 원래 없어서 1프레임 걸림)
        BroadcastPopupUI.ChangeScene();
        
        // BGM 끄기
        GlobalData.BGM_Stop();

        // 관중 효과음 넣기
        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATORIDLE);
    }

	/// <summary>
	/// Callback of the resume popup. It relaunches the saved hit with its stored position, angles
	/// and force and a contact of 0, plays the swing and enters the hit step, the same path as a
	/// live hit in OnHitByMotion.
	/// </summary>
	public void		PlayInGameHitBallTempData( GameObject tempParam )
	{
        CreateHitBall(LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos,
					  LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LHValue,
                      LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LRValue,
                      LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitForce,
					  0.0f );
        
        PlayHittingMotion();
        m_isHit = true;

        // 현재 상태 바꿔주고
        SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_HIT);
        
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = false;
	}


    // --------------------------------------------------------------------------------
    /*!
    \breif  게임 씬 스탭
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public void SetInGameStep(HOMERUNDERBY_INGAME_STEP Step)
    {   
        // Asking for the step the scene is already in returns here, before the timer is touched,
        // so the step clock keeps running.
        if (m_InGameStep == Step)
        {
            return;
        }
        m_StateTimer.Active = false;

        // Exit work for the step being left. It runs before m_InGameStep changes.
        switch (m_InGameStep)
        {
        case HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION:
            {
                BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
                info.initialize(Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetMyPlayerCard().GetCardID());
                // Name label from the player's card, with first and last name joined by "^&" for
                // GetLinePeedText. Out, distance and home run labels are reset to zero.
                m_MainUI_Name.text = Utility.GetLinePeedText(string.Format("{0}^&{1}", info.GetFirstName(), info.GetLastName()));

                m_MainUI_Out.text = "0" + BCommonStringTBL.GetStringG(1090001);
                m_MainUI_Distance.text = "0FT";
                m_MainUI_HR.text = "0";
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY:
			{
				// Leaving standby hides the menu button, so the pause menu can only be opened
				// between pitches.
				m_UIMenuButton.SetActive(false);
			}
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_BALLTHROW:
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_HIT:
            {
                m_DistanceInfo.SetActive(false);
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT:
            {
                // Leaving the AI replay hides its popups and final-round UI, destroys every replay
                // ball, and shows the batter and pitcher that were hidden on entry.
                m_InGameIntroPopup.SetActvie(false);
                m_MatchTreePopup.SetActive(false);
                m_AIResultPopup.SetActvie(false);
                DestroyAIResultBall();
				if(m_FinalNextBtn.activeSelf){ 
					m_FinalNextBtn.SetActive(false);
				}
				if(m_FinalOtherPlayer_Info.activeSelf){
					m_FinalOtherPlayer_Info.SetActive(false);
				}

                m_PlayerBatter.GetGameObject().SetActive(true);
                m_PlayerPitcher.GetGameObject().SetActive(true);
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ:
            {
                // Leaving the UI sequence lifts the 0.2 slow motion set on entry to a 1.25 time
                // scale, and shows the players and the play UI again.
                Time.timeScale = 1.25f;
                m_PlayerBatter.GetGameObject().SetActive(true);
                m_PlayerPitcher.GetGameObject().SetActive(true);
                m_PlayGroup.SetActive(true);
            }
            break;
        }

        bool bTransFormSameStep = false;
        if (Step == m_InGameStep)
        {
            bTransFormSameStep = true;
        }

        m_InGameStep = Step;

        // Entry work for the new step. The timer stays inactive until the end of this switch.
        switch (m_InGameStep)
        {
        case HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION:
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY:
            {
                // The menu button animation plays only when the button was hidden, which is the
                // case after any step other than standby.
                if (!m_UIMenuButton.activeSelf)
				{
                    m_UIMenuButton.SetActive(true);
					m_UIMenuButton.GetComponent<Animation>().Play();
				}
                m_CurrHitResultEnd = false;
                
                if (m_PlayerBatter.IsLeftHitter())
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERAL);
                else
                    m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERCAMERA);

                m_bThrow = false;
                
                m_StickUI.ShowBatterReadyUI();

                // The ball from the last pitch and the last hit ball are removed before the batter
                // is set up again.
                GlobalData.DestroyAllBall();
                DestroyHitBall();

                // A left-handed batter stands at x +0.73 and a right-hander at -0.73. Both face a
                // point 18.44 along z, and the pitcher is put back on the mound facing the plate.
                if (m_PlayerBatter.IsLeftHitter())
                {
                    m_PlayerBatter.SetPosition(new Vector3(0.73f, 0.0f, 0.0f));
                }
                else
                {
                    m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0.0f, 0.0f));
                }
                m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
                m_PlayerBatter.LookAt(new Vector3(0.0f, 0.0f, 18.44f), false);

                m_PlayerPitcher.SetPosition(new Vector3(0.0f, 0.06f, m_PitcherZPos));
                m_PlayerPitcher.LookAt(Vector3.zero, false);
                m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_WAIT);
                
                m_UIHitGroup.SetActive( false );

                m_AutoContactButton.SetActive( true );

                SetActiveStrikePicker(false);
                SetActiveStrikeGauge(false);

                // The strike-zone UI is fitted to the main camera on every standby entry.
                GameUI.AdjustStrikeZoneUI(m_Zone, m_CameraManager.m_MainCamera);

				// Check and play temp ball data.
				if ( !m_bIsInGameTempBallPopupActive && LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_IsExist == true )
				{
					m_bIsInGameTempBallPopupActive = true;
					LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_HomerunDerby.WriteData( LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos,
																			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LHValue,
																			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LRValue,
																			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitForce,
																			true );
					GamePopupUI.OpenPopup_Ok( new CPopupInfo_Ok( BCommonStringTBL.GetStringG( 220567 ),
																 BCommonStringTBL.GetStringG( 1170324 ),
																 false,
                                                                 PlayInGameHitBallTempData,
                                                                 null,
                                                                 string.Empty )
                                                                 );
                }
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_BALLTHROW:
            {
                // Entry to the throw step: auto-contact is hidden, the swing UI is shown, and the
                // ball goes into the pitcher's right hand (false). The throw motion starts, and
                // its completion in OnMotionComplete releases the ball.
                m_AutoContactButton.SetActive( false );

                m_StickUI.ShowSwingUI();

                GlobalData.SetAttachBall2Hand(m_PlayerPitcher, false);
                m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_1);

                m_UIHitGroup.SetActive(true);
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_HIT:
            {
                // A hit switches to the derby follow camera and hides all swing and strike UI.
                m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUNDERBYCAMERA);

                m_UIHitGroup.SetActive(false);

                m_AutoContactButton.SetActive(false);

                SetActiveStrikePicker(false);
                SetActiveStrikeGauge(false);
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT:
            {
				// Entry to the AI replay resets the AI best distance and record index and clears
				// balls. The final-round UI appears with its next button disabled until
				// UpdateAIResult records the AI's seventh out. Labels switch to the AI card, and
				// both players are hidden, since AI hits are simulated balls from the plate.
				Final_TempBestDist = 0.0f;
                m_AIResultCount = 0;
                GlobalData.DestroyAllBall();
                DestroyHitBall();
				// Active final's ui.
				m_FinalOtherPlayer_Info.SetActive(true);
				m_FinalNextBtn.SetActive(true);
				m_FinalNextBtn.GetComponent<UIButton>().isEnabled = false;
				BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
				info.initialize(Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetFinalAIPlayerCard().GetCardID());
				m_MainUI_Name.text = Utility.GetLinePeedText(string.Format("{0}^&{1}", info.GetFirstName(), info.GetLastName()));
				m_MainUI_Out.text = "0" + BCommonStringTBL.GetStringG(1090001);
				m_MainUI_Distance.text = "0FT";
				m_MainUI_HR.text = "0";
                m_PlayerBatter.GetGameObject().SetActive(false);
                m_PlayerPitcher.GetGameObject().SetActive(false);

                m_CameraManager.ActiveCamera(eCameraType.eCT_HOMERUNDERBY_AICAMERA);

                m_StickUI.OnExit();
                m_UIHitGroup.SetActive(false);

                m_AutoContactButton.SetActive(false);

                SetActiveStrikePicker(false);
                SetActiveStrikeGauge(false);
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ:
            {
                GlobalData.DestroyAllBall();
                DestroyHitBall( );
                // The UI sequence runs at 0.2 time scale with the play UI hidden.
                Time.timeScale = 0.2f;
                m_PlayGroup.SetActive(false);

                if (!bTransFormSameStep)
                {
                    // The camera is picked at random: Random.Range(0, 2) below 1 gives the opening
                    // camera, otherwise the lineup camera, roughly even odds.
                    float ran = UnityEngine.Random.Range(0.0f, 2.0f);
                    if (ran < 1.0f)
                    {
                        m_CameraManager.ActiveCamera(eCameraType.eCT_OPENNINGCAMERA);
                    }
                    else
                    {
                        m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA);
                    }
                }

                m_PlayerBatter.GetGameObject().SetActive(false);
                m_PlayerPitcher.GetGameObject().SetActive(false);

                SetActiveStrikePicker(false);
                SetActiveStrikeGauge(false);
            }
            break;
        }
        
        // The step clock is turned back on only after the entry work, so step time starts with the
        // new step.
        m_StateTimer.Active = true;
    }

    /// <summary>
    /// Called by Update once a pitch's flight plus one second has passed. A hit is left to
    /// OnReport. A swing without a hit adds an out, and the seventh (for example 6 becomes 7) ends
    /// the round. A pitch taken without a swing costs nothing and goes back to standby.
    /// </summary>
    private void ThrowEnd()
    {
        if (m_isHit == true)
            return;

        if (m_isSwing == true)
        {
            // 결과에 스윙 추가해주기
            int outCount = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.AddOutCount();
            if (outCount >= 7)
            {
                SetEndRound();
            }
            else
            {
                SetStandBy();
            }

            // 설정한 아웃 정보로 변경
            m_MainUI_Out.text = outCount.ToString() + BCommonStringTBL.GetStringG(1090001);
        }     
        else
        {
            SetStandBy();
        }
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  업데이트 구문
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private void Update()
    {
        // Nothing runs until Initialize has set the flag, so step logic never reads fields that
        // are still unset.
        if (m_bInitialize == false) return;

        // Step time grows by the frame's scaled delta, so the 0.2 slow motion of the UI sequence
        // also slows its tap guard.
        m_StateTimer.Time += Time.deltaTime;

        m_CameraManager.Update();

        switch (m_InGameStep)
        {
            case HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ:
                {
                    // The AI result popup animates its result every frame while it is open.
                    if (m_AIResultPopup.IsActive())
                        m_AIResultPopup.UpdateResult();

                    if ( Input.GetMouseButtonUp( 0 ) )
                    {
                        if (m_InGameIntroPopup.IsActive() == true)
                        {
                            // A tap on the intro popup starts the round only after 0.3 s in the
                            // step, so a tap left over from the previous screen is ignored.
                            if ( m_StateTimer.Time > 0.3f )		// protect a time over a second
                                Singlton<LeagueManager>.I.m_HomeRunDerbyManager.StartRound();
                        }
                        else if (m_AIResultPopup.IsActive() == true)
                        {
                            // S2에서 다시 S1으로 넘어간 경우
                            // AI플레이어의 리절트 팝업도 Active시켜줌(결과 다시 보여주기. N_Request없이 서버에 있는 AI Result 사용)
                            // ▶ 보여줄 때는 마우스 클릭이벤트 주지 않음(AI 결과 보여지는 순간 바로 Next Button이 Active되는 오류 방지)
                            if (m_AIResultPopup.IsEndPlayResult() == true)
                                Singlton<LeagueManager>.I.m_HomeRunDerbyManager.StartMatchList();
                        }
                    }
                }
                break;
        case HOMERUNDERBY_INGAME_STEP.eHIS_ADMISSION:
            {
                // In admission, a tap after the 0.3 s guard moves to standby.
                if ( m_StateTimer.Time > 0.3f )
                {
                    if ( Input.GetMouseButtonUp( 0 ) )
                    {
                        SetInGameStep( HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY );
                    }
                }
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY:
            {
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_BALLTHROW:
            {
                // Stick input is polled every frame of the throw step, including before the ball
                // is released.
                m_StickUI.Update();

                if (m_bThrow)
                {
					SetActiveStrikeGauge( true );
                    SetActiveStrikePicker( true );

					// 공 날리기
					float fParam = m_StateTimer.Time/m_fSecPrtMeter;
					Vector3 newPos = m_Spline.FindPosition(fParam);
                    if (GlobalData.GetPitcherThrowBall() != null)
                    {
                        GlobalData.GetPitcherThrowBall().transform.position = newPos;
                    }

					// 스트라이크 존 위치 및 크기 적용
                    if (fParam < 0.9f)
                    {
                        Vector3 pitchingPos = newPos;
                        pitchingPos.z = -1.0f;

                        Vector3 vDist = m_PitchFinalPos - m_PitchStartPos;

                        float normalDist = Vector3.Distance(m_PitchFinalPos, m_PitchStartPos);
                        float currPitchingDist = Vector3.Distance(m_PitchFinalPos, pitchingPos);

                        // The projection is moved along the start-to-final line by the share of
                        // distance already covered. If the projection is a quarter of the full
                        // distance from the final point, the marker sits 75% of the way from the
                        // start.
                        Vector3 pitchingAdvance = vDist * (1.0f - (currPitchingDist / normalDist));
                        SetStrikePickerPosition(m_PitchStartPos + pitchingAdvance);
                        SetStrikeGaugePosition(m_PitchStartPos + pitchingAdvance);

                        // Gauge scale goes from 0.5 at release to 0.3 at halfway and 0.14 at 90%.
                        // SetActiveStrikeGauge had reset it to 0.1 when it was shown.
                        float fScale = 0.5f - (fParam * 0.4f);
                        UpdateStrikeGauge(fScale);
                    }      

					// fParam>1인 새로운 조건 걸어서 하는 방식으로 처리되지 않음
					bool bPitchEnd = true;
                	// Auto tracking is applied on every frame of the flight. UpdateAutoTracking
                	// returns on its own once the batter has swung.
                	if (bPitchEnd)
                	{
                    	UpdateAutoTracking();
                	}
                    
                    // With the 0.9 s flight the pitch ends after 1.9 s of step time. ThrowEnd then
                    // decides between out and standby.
                    if (m_StateTimer.Time > m_fSecPrtMeter + 1.0f)
                    {
                        m_bThrow = false;
                        ThrowEnd();
                    }
                }
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_HIT:
            {
                // 카메라 추적 처리
                BallPhysics3 ballPhy = m_HitBall.GetComponent<BallPhysics3>();

                if (!ballPhy.IsImpacted())
                {
                    Vector3 ballPos = ballPhy.transform.position;
                    // While the ball is in the air, the main label shows its horizontal distance
                    // from home plate in feet: 100 m gives 328 FT.
                    float dist = Vector3.Distance(Vector3.zero, new Vector3(ballPos.x, 0, ballPos.z)) * 3.28084f;
                    m_MainUI_Distance.text = string.Format("{0}FT", (int)dist);
                }
                else
                {
                    // After impact, the landing point is projected from the 3D camera's screen
                    // into the UI camera's world so the distance popup sits over it.
                    Vector3 pos = m_CameraManager.m_MainCamera.camera.WorldToScreenPoint(ballPhy.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
                    pos = GameObject.Find("Camera").GetComponent<Camera>().camera.ScreenToWorldPoint(pos);
                    float impactTime = ballPhy.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                    float currTime = ballPhy.GetActionTime();
                    // The popup rises after landing. Twice the time since impact is capped at 1,
                    // so at 0.25 s it is 0.125 units above the point and from 0.5 s on it stays at
                    // 0.15.
                    float term = (currTime - impactTime)*2.0f;
                    term = term > 1 ? 1.0f : term;
                    m_DistanceInfo.transform.position = new Vector3(pos.x, pos.y + 0.1f + (term * 0.05f), 0);
                }
            }
            break;

        case HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT:
            {
                UpdateAIResult();
            }
            break;
        }
    }

    /// <summary>
    /// Every 2 seconds of step time, while the AI has fewer than 7 final outs, takes the next AI
    /// record and launches a simulated ball whose strength depends on that record's distance. It
    /// then scores the ball as a home run or an out and updates the AI's best distance.
    /// </summary>
    private void UpdateAIResult()
    {
        if (m_StateTimer.Time > 2.0f)
        {
            if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetAIFinalOutCount() < 7)
            {
                BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
                PlayerCard card = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetFinalAIPlayerCard();
                HomeRunDerbyRecord_Elem record = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetAIFinalRecord(m_AIResultCount);
                ++m_AIResultCount;
                info.initialize(card.GetCardID());
                // Records over 120 use a strong swing. ForceRatio is 30 to 49, and force is drawn
                // between bounds that fall as the ratio rises: at 30 the draw is 350 to 400, and
                // at 40 (t = 0.5) it is 325 to 380.
                if (record.fDist > 120.0f)
                {
                    float ForceRatio = 30 + UnityEngine.Random.Range(0, 20);
                    float HitForce = UnityEngine.Random.Range(Mathf.Lerp(350.0f, 300.0f, (ForceRatio - 30.0f) / 20.0f), Mathf.Lerp(400.0f, 360.0f, (ForceRatio - 30.0f) / 20.0f));
                    float HitRatoeRatio = GameRule.IsLeftHit(info.GetHand()) ? UnityEngine.Random.Range(40, -20) : UnityEngine.Random.Range(-40, 20);
                    CreateHitBall(Vector3.zero, ForceRatio, HitRatoeRatio, HitForce, 50.0f);
                }
                else
                {
                    // Shorter records use ForceRatio 50 to 59 and a weaker force. At 55 (t = 0.5)
                    // the draw is 225 to 245. The direction range depends on the card's batting
                    // hand in both branches.
                    float HitRatoeRatio = GameRule.IsLeftHit(info.GetHand()) ? UnityEngine.Random.Range(40, -20) : UnityEngine.Random.Range(-40, 20);
                    float ForceRatio = UnityEngine.Random.Range(50, 60);
                    float HitForce = UnityEngine.Random.Range(Mathf.Lerp(200.0f, 250.0f, (ForceRatio - 50.0f) / 10.0f), Mathf.Lerp(230.0f, 260.0f, (ForceRatio - 50.0f) / 10.0f));
                    CreateHitBall(Vector3.zero, ForceRatio, HitRatoeRatio, HitForce, 50.0f);
                }
                // CreateHitBall adds to the list in this step, so its last entry is the ball just
                // launched.
                BallPhysics3 ball = m_AIResultBall_List[m_AIResultBall_List.Count - 1].GetComponent<BallPhysics3>();

                bool bOverFence = false;
                BALL_PHYSICS_STATUS status;
                Vector3 overFencePos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                // A ball counts as over the fence if it cleared with no impact, or if it had one
                // impact whose first contact point was above a height of 1.
                if (ball.IsOverFence(out status))
                {
                    if (status == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
                    {
                        bOverFence = true;
                    }
                    else if (status == BALL_PHYSICS_STATUS.eBPS_1_IMPACT)
                    {
                        Vector3 outPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                        if (outPos.y > 1.0f)
                        {
                            bOverFence = true;
                        }
                    }
                }
                if (bOverFence)
                {
                    int count = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.AddAIFinalHRCount();
                    m_MainUI_HR.text = count.ToString();
                }
                else
                {
                    int outCount = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.AddAIFinalOutCount();
                    m_MainUI_Out.text = outCount.ToString() + BCommonStringTBL.GetStringG(1090001);
                    // The AI's seventh out enables the final-round next button.
                    if (outCount >= 7)
                    {
                        m_FinalNextBtn.GetComponent<UIButton>().isEnabled = true;
                    }
                }

                // AI distance is measured horizontally to the first impact point. A new best is
                // shown in feet (130 m gives 426 FT) and passed to the derby manager.
                float dist = Vector3.Distance(Vector3.zero, new Vector3(overFencePos.x, 0, overFencePos.z));
                if (dist > Final_TempBestDist)
                {
                    Final_TempBestDist = dist;
                    m_MainUI_Distance.text = string.Format("{0}FT", (int)(Final_TempBestDist * 3.28084f));
                    Singlton<LeagueManager>.I.m_HomeRunDerbyManager.SetAIFinalBestDistance(dist);
                }

                // Restarts the step clock, as SetInGameStep does around a step change, so the next
                // AI ball comes 2 seconds later.
                m_StateTimer.Active = false;
                m_StateTimer.Active = true;
            }
        }
    }

    /// <summary>
    /// Moves the contact box toward the auto-tracking target for the current pitch. It stops after
    /// a swing and does nothing when auto tracking is off in the tutorial or saved config.
    /// </summary>
    private void UpdateAutoTracking()
    {
		if ( m_isSwing == true )	// 이미 스윙했다
			return;

		bool bAutoTracking;

		if ( Singlton<TutoManager>.I.GetActive() ) {
            bAutoTracking = Singlton<TutoManager>.I.GetAutoTracking();
		} else {
            bAutoTracking = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking;
		}
		
        if (bAutoTracking == true)
        {
            Vector3 currPosition = GetContactPosition();

            float dist = Vector3.Distance(m_AutoTrackingTargetPos, currPosition);
            if (dist > 0.01f)
            {
                Vector3 normalDir = m_AutoTrackingTargetPos - currPosition;
                normalDir.Normalize();
                 // The step is speed times frame time times 60, about speed per frame at 60 fps.
                 // Speed 0.02 at 30 fps moves 0.04 per frame along the unit direction to the
                 // target.
                 Vector3 currAdvance = currPosition + (normalDir * m_fAutoTrackingSpeed * Time.deltaTime * 60.0f);
                SetContactPosition(currAdvance);
            }
            else
            {
                // Within 0.01 of the target the box snaps onto it, so it does not overshoot back
                // and forth.
                SetContactPosition(m_AutoTrackingTargetPos);
            }
        }
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  활성화시 호출
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private void OnEnable()
	{
	}
	
    // --------------------------------------------------------------------------------
    /*!
    \breif  비활성화시 호출
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private void OnDisable()
	{
	}
	
    // --------------------------------------------------------------------------------
    /*!
    \breif  메모리 해제
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public override void Destroy()
    {
    }
	
    // --------------------------------------------------------------------------------
    /*!
    \breif  신 종료
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public override void SceneChangeSetting()
    {
        // 팝업창 닫아주고
        GamePopupUI.ClosePopup(true, false);
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  레벨 매니저 붙이기
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private bool AttachingLevelManager()
    {
        // Each manager is found by object name. A missing component makes this return false, and
        // Initialize stops before any scene setup.
        LEVEL_MANAGER   = GameObject.Find("LevelManager").GetComponent<s_LevelManager>();
        if (LEVEL_MANAGER == null) 
            return false;

        NETMANAGER      = GameObject.Find("NetManager").GetComponent<s_NetManager>();
        if (NETMANAGER == null) 
            return false;

        // Registers this scene as the net interface so replies such as the derby-end packet come
        // to OnReceiveServerMessage.
        NETMANAGER.SetInterface(this);

        // Tells the server which scene is now active. This must come after NETMANAGER is set,
        // since the notice uses its writer.
        _NOTIFY_GAME_SCENE();

        // LEVEL_MANAGER 등록
        GlobalData.SetLevelManager(LEVEL_MANAGER);

        return true;
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  R조이스틱 터치
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public override void RJoystickOnPress(RJoyStick stick)
    {
        // A press is recorded in every step, but it only starts a swing during the throw step.
        m_bRStickPressed = true;

        if (m_InGameStep == HOMERUNDERBY_INGAME_STEP.eHIS_BALLTHROW)
        {
            OnHitButton();
        }
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  R조이스틱 터치가 끝날때
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public override void RJoyStickOnRelease(RJoyStick stick)
    {
        // A release counts only after a recorded press, so a release carried over from another
        // scene or popup does nothing.
        if (m_bRStickPressed == false) return;
        m_bRStickPressed = false;

        if (m_InGameStep == HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY)
        {
            // In standby, releasing the stick starts the pitch.
            SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_BALLTHROW);
        }
        else if (m_InGameStep == HOMERUNDERBY_INGAME_STEP.eHIS_HIT 
            && m_CurrHitResultEnd == true)
        {
			// After a hit's result is shown, a release skips the 3-second wait. CancelInvoke drops
			// the SetStandBy or SetEndRound that OnReport queued, so the transition runs only
			// once.
			CancelInvoke();

            // 타구 애니메이션이 끝나고 호출됨

            // 결과에 스윙 추가해주기
            if (Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetOutCount() >= 7)
            {
                SetEndRound();
            }
            else
            {
                SetStandBy();
            }
        }
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  R조이스틱 값이 바뀔때
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  UI 이벤트
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  서로보고, 공이 타격되거나 땅에 떨어졌을때 호출됨
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
    {
        // Handles the first landing or dead report of the player's hit ball. It records the
        // distance and plays crowd sounds, shows the distance popup, and schedules standby or the
        // round end.
        switch (reportType)
        {
        case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
        case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
            {
                // Only the first report per hit is handled. The flag is cleared again on the next
                // standby entry and in OnThrowByMotion.
                if (m_CurrHitResultEnd == true)
                    return;
                
                // AI replay balls also report here, but UpdateAIResult scores them when they are
                // launched.
                if (m_InGameStep == HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT)
                    return;
                
                m_StickUI.ShowSkipUI();
                m_CurrHitResultEnd = true;
                
                bool bOverFence = false;
                BALL_PHYSICS_STATUS status;
                BallPhysics3 ball = go.GetComponent<BallPhysics3>();

                Vector3 ballImpactPos = ball.transform.position;
                // Distance is taken horizontally from home plate to where the ball is at the
                // moment of the report.
                float dist = Vector3.Distance(Vector3.zero, new Vector3(ballImpactPos.x, 0.0f, ballImpactPos.z));

				// Foul balls never update the player's best distance.
				if ( !GameRule.CheckFoulBall( ball ) ) {		// 파울볼일 경우 최장타에서 제외시킴
					Singlton<LeagueManager>.I.m_HomeRunDerbyManager.CheckMyBestDist(dist);
				}

                // The over-fence rule is the same as for AI balls: no impact, or a first impact
                // above height 1. Either case plays the home run sound.
                if (ball.IsOverFence(out status))
                {
                    if (status == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
                    {
                        bOverFence = true;
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HOMERUN);
                    }
                    else if (status == BALL_PHYSICS_STATUS.eBPS_1_IMPACT)
                    {
                        Vector3 outPos = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
                        if (outPos.y > 1.0f)
                        {
                            bOverFence = true;
                            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HOMERUN);
                        }
                    }

                    // Crowd reaction for balls reported over the fence: over 160 m (about 525 ft)
                    // gets the biggest cheer. A drive equal to the stored best, as after
                    // CheckMyBestDist has just taken it, gets another cheer, and anything else the
                    // plain one.
                    if (dist > 160.0f)
                    {
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD9);
                    }
                    else if (dist == Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetMyBestDist())
                    {
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD4);
                    }
                    else
                    {
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD1);
                    }
                }
                else
                {
                    // A ball not over the fence gets its own crowd reaction.
                    CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD6);
                }

                // 홈런이든 아니든 타구 정보 보여주기
                m_DistanceInfo.SetActive(true);
                // The popup sits 0.1 above the landing point, projected from the 3D camera into
                // the UI camera's space. Update then raises it further over time.
                Vector3 pos = m_CameraManager.m_MainCamera.camera.WorldToScreenPoint(ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT));
                pos = GameObject.Find("Camera").GetComponent<Camera>().camera.ScreenToWorldPoint(pos);
                m_DistanceInfo.transform.position = new Vector3(pos.x, pos.y + 0.1f, 0);
                // The alpha values pick the sprite: _Sprite shows for a ball in the park and
                // _Sprite2 for a home run.
                m_DistanceInfo.transform.FindChild("_Sprite").GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, bOverFence ? 0.0f : 1.0f);
                m_DistanceInfo.transform.FindChild("_Sprite2").GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, bOverFence ? 1.0f : 0.0f);
                m_DistanceInfo.GetComponentInChildren<UILabel>().text = string.Format("{0} FT", (int)(dist * 3.28084f));
                // The main distance label shows the player's best drive, not this one.
                m_MainUI_Distance.text = string.Format("{0}FT", (int)(Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetMyBestDist() * 3.28084f));


                // 홈런인지 
                if (!bOverFence)
                {
                    // A ball in the park is an out. Seven outs end the round 3 seconds later;
                    // otherwise standby follows. Invoke calls by method name, so renaming
                    // SetEndRound or SetStandBy breaks these calls without a compile error.
                    int outCount = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.AddOutCount();
                    if (outCount >= 7)
                    {
                        Invoke("SetEndRound", 3.0f);
                    }
                    else
                    {
                        Invoke("SetStandBy", 3.0f);
                    }
                    m_MainUI_Out.text = outCount.ToString() + BCommonStringTBL.GetStringG(1090001);
                }
                else
                {
                    // A home run adds to the count and never to outs, and the next pitch follows
                    // after 3 seconds.
                    int hrCount = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.AddHRCount();
                    m_MainUI_HR.text = hrCount.ToString();
                    Invoke("SetStandBy", 3.0f);
                }
            }
            break;
        }
    }

    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    private void SetEndRound()
    {
        // Delete Game Data (DB)
        LEVEL_MANAGER.m_GameDataStorage.m_OnHomerunDerbyGameDataDB.DeleteData();

        // End Homerun Derby (State : eLS_POSTSEASON_HR_DERBY_END)
        REQ_ALLSTAR_HRDERBY_END();

		// Delete temp ball data.
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_HomerunDerby.DeleteData();
	}
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    private void SetStandBy()
    {
		// The saved hit is deleted before returning to standby, so a pitch that has already
		// finished is not offered for replay.
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_HomerunDerby.DeleteData();
		SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_STANDBY);
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
    {
        // Motion-complete callbacks drive the pitch cycle: the batter's hit motion triggers the
        // contact check, the pitcher's catch chains into a throw, and the throw's end releases the
        // ball.
        if (motion == PLAYER_MOTION_TYPE.ePMT_B_HIT)
        {
            // Contact is judged when the swing motion completes, not when the button is pressed.
            // OnHitButton only starts the motion.
            OnHitByMotion();
            return;
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 ||
            motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 ||
            motion == PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 ||
            motion == PLAYER_MOTION_TYPE.ePMT_UNKNOWNMOTION ||
            motion == PLAYER_MOTION_TYPE.ePMT_B_CANCEL_2)
        {
            // After a whiff, cancel or unknown motion the batter goes back to the waiting pose.
            m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_P_DERBY_CATCHBALL)
        {
            m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_1);
            return;
        }
        else if (motion == PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_1)
        {
            // The ball starts at the pitcher's hand dummy bone, found through the BipedLinker on
            // the object that finished the motion.
            BipedLinker linker = go.GetComponent<BipedLinker>();
            GameObject HBBip = null;
            HBBip = linker.FindBiped(MotionUtil.GetPitcherHDummy(false));

            OnThrowByMotion(HBBip.transform.position);

            m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_THROW_END);

            // Swing and hit flags are cleared after the ball is released, so each pitch starts
            // with a fresh swing allowed.
            m_isSwing = false;
            m_isHit = false;
            
        }
    }

    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
    {
    }

    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    private void InitializeBGManager(BTeam homeTeam, uint homeUniform, BTeam awayTeam, uint awayUniform)
    {
        // 배경화면 관리자 초기화 및 설정
        m_StadiumBGManager = base.gameObject.GetComponent<StadiumBGManager>();
        // Needs a StadiumBGManager component on this object. It applies dugout uniforms, gallery
        // and flags for home and away teams, and the postseason look.
        m_StadiumBGManager.Initialize();
        m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_HOME, homeUniform);
        m_StadiumBGManager.ApplyDugOut(TEAM_TYPE.eTM_AWAY, awayUniform);
        m_StadiumBGManager.ApplyGallery(TEAM_TYPE.eTM_HOME, homeTeam);
        m_StadiumBGManager.ApplyGallery(TEAM_TYPE.eTM_AWAY, awayTeam);
        m_StadiumBGManager.ApplyFlag(TEAM_TYPE.eTM_HOME, homeTeam);
        m_StadiumBGManager.ApplyFlag(TEAM_TYPE.eTM_AWAY, awayTeam);
        m_StadiumBGManager.ApplyPostSeason(LeagueManager.LeagueInfo.IsLeaguePostseason());
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public override bool OnBackButton()
    {
		// Returns false from the back, exit and progress button hooks, so those buttons do nothing
		// in this scene.
		return false;
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public override bool OnExitButton()
    {
		return false;		// no use
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public override bool OnProgressButton()
    {
        return false;
    }

    void OnGUI()
    {

    }


    // --------------------------------------------------------------------------------
    /*!
    \breif  서버로부터 메세지 수신
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
				// Only the derby-end reply is handled; any other protocol type is ignored here.
				case PROTOCAL_TYPE.A_LEAGUE_ALLSTAR_HRDERBY_END:		ReceivHRDerbyEnd();		break;
        }
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  서버에 접속이 되었을때 호출
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public void OnConnectServer()
    {

    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  서버와의 접속이 끊겼을때
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public void OnDisconnectServer()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    // 서버로 데이터 보내야 하는 함수들은 이곳에 정의
    // _REQ_XXX() 함수의 XXX 는 PROTOCAL type 을 말한다
    //////////////////////////////////////////////////////////////////////////
    
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    private void _NOTIFY_GAME_SCENE()
    {
        // With no writer on the net manager the notice is skipped.
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            // The scene is sent as a single byte after the N_GAME_SCENE header.
            NETMANAGER.Write.Serialize((byte)GameScene.HRDerby_InGame);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    //////////////////////////////////////////////////////////////////////////
    // 광고판 관련 함수
    //////////////////////////////////////////////////////////////////////////
    // --------------------------------------------------------------------------------
    /*!
    \breif  광고판 설정
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private void SetStadiumAD()
    {
        // Puts the stadium's ad textures onto scene objects listed in the ad table under the
        // ground file name.
        BStadiumAdTBL table = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_STADIUM_AD_TBL) as BStadiumAdTBL;

        BStadiumAd outData;

        // With no row for this ground, a warning is logged and the stadium keeps its default
        // textures.
        if (table.FindFromTBL(GlobalData.g_groundFileName, out outData) == false)
        {
            Debug.LogWarning("-SetStadiumAD BStadiumAdTBL Data Error");
            return;
        }

        // Commercial and slide boards use the first bundle prefix and the Commercial folder. The
        // logo uses the season prefix with the common season folder, and the dugouts use it with
        // the Dugout folder.
        string[] AssetName = { "AssetBundle_Texture_Commercial_", "AssetBundle_Texture_Season_"};
        string[] FolderName = { "Texture/Commercial/", "Texture/Season/A_common/", "Texture/Season/Dugout/" };

        // Commercial
        for (int i = 0; i < 3; i++)
        {
            // A slot whose object name is "0" has no board and is skipped. So is a listed object
            // that is not found in the scene. Three commercial, four slide, one logo and two
            // dugout slots are read.
            if (outData.m_Commercial[i].m_Obj != "0")
            {
                GameObject go = GameObject.Find(outData.m_Commercial[i].m_Obj);

                if (go != null)
                {
                    SetStadiumObj(go, outData.m_Commercial[i], AssetName[0], FolderName[0]);
                }
            }
        }

        // Slide
        for (int i = 0; i < 4; i++)
        {
            if (outData.m_Slide[i].m_Obj != "0")
            {
                GameObject go = GameObject.Find(outData.m_Slide[i].m_Obj);

                if (go != null)
                {
                    SetStadiumObj(go, outData.m_Slide[i], AssetName[0], FolderName[0]);
                }
            }
        }

        // Logo
        if (outData.m_Logo.m_Obj != "0")
        {
            GameObject go = GameObject.Find(outData.m_Logo.m_Obj);

            if (go != null)
            {
                SetStadiumObj(go, outData.m_Logo, AssetName[1], FolderName[1]);
            }
        }

        // Dugout
        for (int i = 0; i <2 ; i++)
        {
            if (outData.m_DugOut[i].m_Obj != "0")
            {
                GameObject go = GameObject.Find(outData.m_DugOut[i].m_Obj);

                if (go != null)
                {
                    SetStadiumObj(go, outData.m_DugOut[i], AssetName[1], FolderName[2]);
                }
            }
        }
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  일반적인 경우 사용하는 광고판 설정
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private void SetStadiumObj(GameObject go, STADIUM_DEFALUT data, string bundleName, string fileName)
    {
        // On a renderer with several materials, every material whose name contains the entry's
        // material name gets the texture. With one material, that material gets it directly. The
        // texture path is the folder plus the entry's texture name.
        if (go.GetComponent<MeshRenderer>().materials.Length > 1)
        {
            for (int i = 0; i < go.GetComponent<MeshRenderer>().materials.Length; i++)
            {
                if (go.GetComponent<MeshRenderer>().materials[i].name.Contains(data.m_Mat))
                {
                    string assetName = bundleName + data.m_Tex;
                    string path = fileName + data.m_Tex;
                    go.GetComponent<MeshRenderer>().materials[i].SetTexture("_MainTex", Singlton<AssetBundleManager>.I.LoadData_Object(path, false) as Texture);
                }
            }
        }
        else
        {
            string assetName = bundleName + data.m_Tex;
            string path = fileName + data.m_Tex;
            go.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Singlton<AssetBundleManager>.I.LoadData_Object(path, false) as Texture);
        }
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  수정된 구조에 맞게(Pos, Off_Tex 삭제)
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private void SetStadiumObj(GameObject go, STADIUM_EXPEND data, string bundleName, string fileName)
    {
        // 포스트 시즌 확인하고
        int index = 0;

        // 포스트 시즌일 경우
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            // 월드 시리즈
            if (LeagueManager.LeagueInfo.GetLeagueState() == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES)
            {
                // Index into the entry's textures: 0 in the regular season, 1 in a postseason
                // series other than the World Series, and 2 in the World Series.
                index = 2;
            }
            // 리그 시리즈
            else
            {
                index = 1;
            }
        }

        if (go.GetComponent<MeshRenderer>().materials.Length > 1)
        {
            for (int i = 0; i < go.GetComponent<MeshRenderer>().materials.Length; i++)
            {
                if (go.GetComponent<MeshRenderer>().materials[i].name.Contains(data.m_Mat))
                {
                    string assetName = bundleName + data.m_Tex[index];
                    string path = fileName + data.m_Tex[index];

                    go.GetComponent<MeshRenderer>().materials[i].SetTexture("_MainTex", Singlton<AssetBundleManager>.I.LoadData_Object(path, false) as Texture);
                }
            }
        }
        else
        {
            string assetName = bundleName + data.m_Tex[index];
            string path = fileName + data.m_Tex[index];

            go.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Singlton<AssetBundleManager>.I.LoadData_Object(path, false) as Texture);
        }
        return;
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  컨택트 시점 설정
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public void SetContactPosition(Vector3 Pos)
    {
        // The contact position is kept in UI coordinates. The contact box and bat are moved to its
        // world-space equivalent.
        m_ContactPosition = Pos;

        m_ContactBox.transform.position = Utility.GetUIToWorldPos(Pos);
        m_Bat.transform.position = Utility.GetUIToWorldPos(Pos);
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  컨택트 시점 가져오기
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    public Vector3 GetContactPosition()
    {
        return m_ContactPosition;
    }

    // --------------------------------------------------------------------------------
    /*!
    \breif  플레이어 추가
    \author 
    \param  
    \return 
    \since 
    */
    // --------------------------------------------------------------------------------
    private bool AddPlayer()
    {
        // 타자 부터
        // 리그매니져에서 홈런더비 선수정보 얻어 오기
        PlayerCard card = Singlton<LeagueManager>.I.m_HomeRunDerbyManager.GetMyPlayerCard();
        // The batter is built from the derby player card. Its stats come from a simulation player
        // filled from the same card.
        BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
        info.initialize(card.GetCardID());

        m_PlayerBatter = GameRule.CreateAIPlayer(card, info);
        AISimulationPlayer playerSimul = new AISimulationPlayer();
        playerSimul.Init();
        playerSimul.SetPlayerCardInfo(card, true);
        m_PlayerBatter.m_AIPlayerData = playerSimul;

        // BuildAIPlayer must run before Initialize, since both use the AI player manager created
        // in Initialize.
        GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerBatter, AIPLAYER_ROLE.eAPR_HITTER, GameRule.GetUniformID(true));
        m_PlayerBatter.Initialize(m_AIPlayerManager);
        
        // Same stance as on standby entry: +0.73 for a left-handed batter, -0.73 for a
        // right-hander.
        if (m_PlayerBatter.IsLeftHitter())
        {
            m_PlayerBatter.SetPosition(new Vector3(0.73f, 0.0f, 0.0f));
        }
        else
        {
            m_PlayerBatter.SetPosition(new Vector3(-0.73f, 0.0f, 0.0f));
        }

        m_PlayerBatter.ApplyRTPJShadow();

        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT);
        
        // 투수로 설정
        info = new BPlayerCardBaseInfo();
        // The pitcher is the card in slot 0 of the team's equipped-pitcher slots.
        card = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, 0);
        info.initialize(card.GetCardID());

        m_PlayerPitcher = GameRule.CreateAIPlayer(card, info);
        playerSimul = new AISimulationPlayer();
        playerSimul.Init();
        playerSimul.SetPlayerCardInfo(card, true);
        m_PlayerPitcher.m_AIPlayerData = playerSimul;

        GameRule.BuildAIPlayer(m_AIPlayerManager, m_PlayerPitcher, AIPLAYER_ROLE.eAPR_PITCHER, GameRule.GetUniformID(true));
        m_PlayerPitcher.Initialize(m_AIPlayerManager);

        // Placed at mound depth, raised 0.06, and facing home plate.
        m_PlayerPitcher.SetPosition(new Vector3(0.0f, 0.06f, m_PitcherZPos));
        m_PlayerPitcher.LookAt(Vector3.zero, false);

        m_PlayerPitcher.ApplyPJShadow();

        m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DERBY_WAIT);

        return true;
    }

    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public void OnHitButton()
    {
        // A swing is refused if the batter already swung, no pitched ball exists, the hit motion
        // is already playing, or the ball has reached the plate (spline parameter 1 or more).
        if (m_isSwing == true)
            return;

        if (GlobalData.GetPitcherThrowBall() == null)
            return;

        if (m_PlayerBatter.GetMotionEvent().GetLastMotionType()
            == PLAYER_MOTION_TYPE.ePMT_B_HIT)
            return;
        
		if ( m_StateTimer.Time/m_fSecPrtMeter >= 1.0f )
			return;

        // This only starts the swing motion. The contact check happens in OnHitByMotion when the
        // motion completes.
        m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HIT);
    }

    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public void OnHitByMotion()
    {
        // Decides the outcome of a swing when its motion ends. A swing outside the timing window
        // or outside the extended contact box is a whiff; otherwise angles and force are computed
        // and the hit ball is launched.
        if (m_isSwing == true) return;

		// The configured strike-zone window is widened by 0.5 at the start and 0.1 at the end.
		float fSZoneStart  = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_START_PERONE) - 0.5f;		// 0.5f 돌림 // from s_measureSzoneCtrl.cs
		float fSZoneFinish = LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_END_PERONE) + 0.1f;		// 0.1f 돌림 // from s_measureSzoneCtrl.cs

        // Set before any check, so every outcome, a whiff included, counts as a swing for
        // ThrowEnd.
        m_isSwing = true;

        // With no ball left, a swing still in its hit motion turns into the first whiff animation.
        if (GlobalData.GetPitcherThrowBall() == null)
        {
            if (m_PlayerBatter.GetMotionEvent().GetLastMotionType()
                == PLAYER_MOTION_TYPE.ePMT_B_HIT)
            {
                CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
                m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
            }
            return;
        }

        Vector3 ballPosition = GlobalData.GetPitcherThrowBall().transform.position;
        // Timing is the ball's z distance from one unit in front of the mound: |z - 14.4 - 1|. A
        // ball at z 0 gives 15.4, and at z -1 gives 16.4, so the value grows as the ball comes in.
        float currZPos = Utility.FABS(ballPosition.z - m_PitcherZPos - 1.0f);
        BALL_POS ballpos = GameRule.GetHutSwingType(ballPosition.x, m_PlayerBatter.IsLeftHitter());

		// Too early or too late swings whiff, with the animation chosen by which side of the
		// batter the ball is on.
		if ( currZPos < fSZoneStart  || currZPos > fSZoneFinish ) {
			CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SWING );
			switch ( ballpos ) {
			case BALL_POS.eBP_LEFT:		m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1 );	break;
			case BALL_POS.eBP_CENTER:	m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3 );	break;
			case BALL_POS.eBP_RIGHT:	m_PlayerBatter.PlayAnimation( PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2 );	break;
			}

			return;
		}

        Vector3 thParam2 = ballPosition;
        // A ball outside the extended contact box whiffs the same way.
        if (!GameRule.CheckContactBoxExtInside(m_fContact, thParam2, GetContactPosition()))
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SWING);
            switch (ballpos)
            {
            case BALL_POS.eBP_LEFT:
                m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_1);
                break;
            case BALL_POS.eBP_CENTER:
                m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_3);
                break;
            case BALL_POS.eBP_RIGHT:
                m_PlayerBatter.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_HUTSWING_2);
                break;
            }

            return;
        }

        // Timing across the window, from 0 to 1. With start 15 and finish 16, a timing value of
        // 15.5 gives 0.5.
        float powerGauge = (currZPos - fSZoneStart) / (fSZoneFinish - fSZoneStart);

        float LH_DEGREE = GameRule.CalcContactZoneOutLHHitAngle(m_PlayerBatter.GetCardBaseInfo(), thParam2, GetContactPosition(), m_fContact);
        // The vertical launch angle is clamped to 30 to 55 degrees.
        if (LH_DEGREE < 30.0f)       LH_DEGREE = 30.0f;
        else if (LH_DEGREE > 55.0f)  LH_DEGREE = 55.0f;

        // The gauge maps timing to an angle from -R to +R, where R is the configured gauge degree.
        // With R 30, timing 0 gives -30, 0.5 gives 0 and 1 gives +30.
        float currGaugeAngle = powerGauge * (LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE) * 2.0f)
            - LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_SZONE_GUAGE_RIGHTDEGREE);

        float LR_DEGREE = GameRule.CalcContactZoneOutLRHitAngle(m_PlayerBatter.GetCardBaseInfo(), thParam2, GetContactPosition(), m_fContact);
        // The timing angle is subtracted for a left-handed batter and added for a right-hander, so
        // early and late swings pull and push to opposite fields.
        if (m_PlayerBatter.IsLeftHitter())
            LR_DEGREE -= currGaugeAngle;
        else
            LR_DEGREE += currGaugeAngle;

        // 업데이트 타구력 산출 : RSP 클라이언트에서 쓰고 있음
        float factor1 = (m_PlayerBatter.m_AIPlayerData.BatterPower(true) - 40.0f) / 60.0f;
        // Batter power maps to a hit-power ratio: power 70 gives (70 - 40) / 60 = 0.5, halfway
        // between the configured min and max. Mathf.Lerp clamps, so power under 40 gives the min.
        float waitzPowerRat = Mathf.Lerp(   LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MIN),
                                    LEVEL_MANAGER.m_GameConfig.GetData(GAME_CONFIG.eGC_BATTER_HIT_POWER_MAX),
                                    factor1);
        float hitForce = GameRule.CalcHitPower(50.0f,
                                              waitzPowerRat,
                                              0.0f,
                                              m_PlayerBatter.GetCardBaseInfo(),
                                              thParam2,
                                              GetContactPosition(),
                                              m_fContact);
		// The force is raised by 10% and capped at 450. 400 becomes 440, and 420 becomes 462,
		// which is capped to 450.
		float limitForce = hitForce * 1.1f;
		if ( limitForce > 450.0f )				// from s_DataFileMaker.cs
			limitForce = 450.0f;

		// The hit is saved before launch. If the scene restarts before SetStandBy deletes it, the
		// next standby finds it and offers the replay.
		LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_HomerunDerby.WriteData(
					thParam2,
					LH_DEGREE,
					LR_DEGREE,
					limitForce,
					true);

        // 타구 쳤을 때 공 날리기
        CreateHitBall(thParam2, LH_DEGREE, LR_DEGREE, limitForce, m_fContact);
        // The swing animation, the hit flag and the step change follow the launch, so the hit step
        // finds m_HitBall already set.
        PlayHittingMotion();
        m_isHit = true;

        // 현재 상태 바꿔주고
        SetInGameStep(HOMERUNDERBY_INGAME_STEP.eHIS_HIT);

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD2);
    }

    /// <summary>
    /// Replaces the pitched ball with a physics ball launched from the hit position. It plays a
    /// contact sound for how good the hit was and vibrates for player hits.
    /// </summary>
    public void CreateHitBall(Vector3 HitPos, float fLHValue, float fLRValue, float fHitForceRandom, float contact)
    {
        // 바라보고 있는 볼 제거하고
        GlobalData.DestroyPitcherThrowBall();
        
        // 타구 날릴 볼 가져오기 - HomeRun
        GameObject gHitBall = null;
        // In the AI replay the ball is kept in the replay list. Otherwise it becomes m_HitBall,
        // which Update and DestroyHitBall use.
        if (m_InGameStep == HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT)
        {
            gHitBall = GlobalData.MakeSMBall_HomeRunDerbyResult(HitPos, fLHValue, fLRValue, fHitForceRandom, this);
            m_AIResultBall_List.Add(gHitBall);
        }
        else
        {
            gHitBall = GlobalData.MakeSMBall_HomeRunDerby(HitPos, fLHValue, fLRValue, fHitForceRandom, this);
            m_HitBall = gHitBall;
        }

        // 타격 성공해나서 컨택트 사운드 넣기
        Vector3 thParam2 = gHitBall.GetComponent<BallPhysics3>().GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
        // For the contact sound only a ball that clears with no impact counts as over the fence.
        // OnReport also counts a high first impact.
        bool bOvearFence = false;
        BALL_PHYSICS_STATUS status = BALL_PHYSICS_STATUS.eBPS_NONE;
        if (gHitBall.GetComponent<BallPhysics3>().IsOverFence(out status))
        {
            if (status == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
            {
                bOvearFence = true;
            }
        }

        // The sound choice: an over-the-fence ball plays the first hit sound, and AI replay home
        // runs also get a red trail. A ball from inside the plain contact box plays the second,
        // and any other the third.
        if (bOvearFence)
        {
            if (m_InGameStep == HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT)
            {
                gHitBall.GetComponentInChildren<TrailRenderer>().material.color = Color.red;
            }

            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT1);
        }
        else if (GameRule.CheckContactBoxInside(contact, HitPos, GetContactPosition()))
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT2);
        }
        else
        {
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HIT3);
        }

        // 진동
        if(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe && m_InGameStep != HOMERUNDERBY_INGAME_STEP.eHIS_AI_RESULT)
        if (bOvearFence)
        {
            // The nested if runs only when vibration is on in config and the step is not the AI
            // replay. Then a home run vibrates for 500 and any other hit for 200.
            UnityToApp.Viration(500);
        }
        else
        {
            UnityToApp.Viration(200);
        }
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    private void PlayHittingMotion()
    {
        PLAYER_MOTION_TYPE pmt;

		// 홈런더비 스윙에는 좌우 나누지 않고 하나만 보여줌
		pmt = PLAYER_MOTION_TYPE.ePMT_B_HOMERUNMODE_SWING;
		// A single derby swing is shown for both hands.
		m_PlayerBatter.PlayAnimation( pmt );
    }
	
	// --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public void OnThrowByMotion(Vector3 v3ThrowPos)
    {
        // Called when the pitcher's throw motion ends. It builds the pitch path from the hand
        // position, aims it at a random pitch point, restarts the step clock, and picks the
        // auto-tracking target for where the pitch ends.
        m_fSecPrtMeter = 0.9f;
        m_CurrHitResultEnd = false;

        GlobalData.DestroyAllBall();
        DestroyHitBall();

        // The prefab made here is the pitched ball that Update moves and OnHitButton checks.
        Transform gThPoint = GlobalData.MakeTHPrefab();
        gThPoint.position = v3ThrowPos;
        GlobalData.SetPitcherThrowBall(gThPoint.gameObject);

		// Random pitch point: x from -0.3 to -0.1, and y 0.75 minus a value from -0.1 to 0.1, so
		// 0.65 to 0.85.
		m_PitchPos = new Vector3( 0.0f + UnityEngine.Random.Range( -0.3f, -0.1f ), 0.75f - UnityEngine.Random.Range( -0.1f, 0.1f ), 0 );
        

        // 아래의 위치 계산을 위한 배열
        Vector3[] y_CordY =     {   new Vector3(0.0f, 1.78f, 1.64f),
                                    new Vector3(0.05f, 1.80f, 3.4f),
                                    new Vector3(0.1f, 1.81f, 5.0f),
                                    new Vector3(0.15f, 1.80f, 6.6f),
                                    new Vector3(0.2f, 1.70f, 8.2f),
                                    new Vector3(0.25f, 1.58f, 9.8f),
                                    new Vector3(0.3f, 1.42f, 11.4f),
                                    new Vector3(0.35f, 1.23f, 13.0f),
                                    new Vector3(0.4f, 1.0f, 14.6f),
                                    new Vector3(0.45f, 0.7f, 16.2f)
        };
        
        // 아래의 계산 결과가 저장되는 배열
        Vector3[] AT_CT_ = new Vector3[10];

        // The release x is mirrored before the offsets are taken.
        v3ThrowPos.x *= -1.0f;
        Vector3 vNode = y_CordY[0];

		// 첫번째 홈방향인 값을 평가함.
		float currHeight = v3ThrowPos.y - vNode.y;
		// Height and side offsets of the release point from the first node of the table. They fade
		// out along the path.
		float currX = v3ThrowPos.x - vNode.x;

        vNode.x = v3ThrowPos.x;
        vNode.y = v3ThrowPos.y;
        AT_CT_[0] = vNode;

        // Each node adds the offset scaled down by depth: t = (z - 1) / 14.4. The node at z 3.4
        // keeps about 83% of the offset, while z 16.2 gives t over 1, which Lerp clamps, so that
        // node keeps none.
        for (int i = 1; i < y_CordY.Length; i++)
        {
            vNode = y_CordY[i];

            // 입력 받은 마운드 높이에 따라서
            // 중간 경과점을 계산함.
            // v3ThrowPos.y 마운드의 좌표 
            // vNode.z 각각의 경과점의 마운드에서의 깊이
            // 마운드 위치 (14.4f) <=> 홈플레이트 위치(0.0f)
            vNode.x += UnityEngine.Mathf.Lerp(currX, 0.0f, (vNode.z - 1.0f) / m_PitcherZPos);
            vNode.y += UnityEngine.Mathf.Lerp(currHeight, 0.0f, (vNode.z - 1.0f) / m_PitcherZPos);
            AT_CT_[i] = vNode;
        }

        // The ten computed nodes define the spline, with rotation applied.
        m_Spline.Initialize(10, AT_CT_);            // 계산된 배열을 세팅함.
        m_Spline.SetApplyRotate(true);              // 회전 적용

        // The helper is placed at (-0.6, 0.8, mound depth) and aimed at the pitch point. Its
        // rotation turns the spline, which starts at (0, 0, mound depth).
        m_THPoint.transform.position = new Vector3(-0.6f, 0.8f, m_PitcherZPos);
        m_THPoint.transform.LookAt(m_PitchPos);
        
        // Start of spline
        m_Spline.SetStartPos(new Vector3(0.0f, 0.0f, m_PitcherZPos));
        m_Spline.SetRotation(m_THPoint.transform.rotation);

        // The ball is moved to the spline start. The end and half points are kept, pushed to z -1,
        // for the strike picker projection in Update.
        m_PitchStartPos = m_Spline.FindPosition(0.0f);
        gThPoint.position = m_PitchStartPos;

        m_PitchFinalPos = m_Spline.FindPosition(1.0f);
        m_PitchFinalPos.z = -1.0f;
        m_PitchHalfPos = m_Spline.FindPosition(0.5f);
        m_PitchHalfPos.z = -1.0f;

        // Flight starts now, and the clock restart makes step time the time since release.
        m_bThrow = true;
        m_StateTimer.Active = false;
        m_StateTimer.Active = true;
        
        // 자동 추적
        m_fAutoTrackingSpeed = GameRule.GetAutoTrackingSpeed(m_fContact);
        // Auto tracking starts from the current contact position.
        m_AutoTrackingStartPos = GetContactPosition();

        // 스트라이크 존 좌표를 기준으로 x, z 좌표와 비교하면 된다.
        if (GameRule.CheckContactBoxInside(m_fContact, m_PitchFinalPos, GetContactPosition()))
        {
            // The target depends on where the pitch ends relative to the contact box: inside the
            // box, inside the extended box only, or outside both. Each case has its own GameRule
            // tracking type.
            m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(m_fContact, m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTBOX);
        }
        else if (GameRule.CheckContactBoxExtInside(m_fContact, m_PitchFinalPos, GetContactPosition()))
        {
            m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(m_fContact, m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_INSIDE_CONTACTEXTBOX);
        }
        else
        {
            m_AutoTrackingTargetPos = GameRule.GetAutoTrackingPos(m_fContact, m_PitchFinalPos, AUTO_TRACKING_TYPE.eATT_OUTSIDE_CONTACTEXTBOX);
        }
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    public GameObject GetHitBall()
    {
        return m_HitBall;
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    private void DestroyHitBall()
    {
        // Removes the player's hit ball if there is one. The replay balls are removed separately
        // by DestroyAIResultBall.
        if (m_HitBall != null)
        {
            Destroy(m_HitBall);
        }
    }
	
    // --------------------------------------------------------------------------------
    // --------------------------------------------------------------------------------
    private void DestroyAIResultBall()
    {
        // Destroys every replay ball and empties the list.
        for (int i = 0; i < m_AIResultBall_List.Count; ++i)
        {
            Destroy(m_AIResultBall_List[i]);
        }

        m_AIResultBall_List.Clear();
    }

    //////////////////////////////////////
    // Game UI
    //////////////////////////////////////
    public void MatchTreeOkButton()
	{
		// Closing the match tree returns to the UI sequence. If the player is out or has won, the
		// derby ends; otherwise the clock restarts and the pre-game begins.
		SetInGameStep( HOMERUNDERBY_INGAME_STEP.eHIS_UI_SEQ );

		if( Singlton<LeagueManager>.I.m_HomeRunDerbyManager.IsMyPlayerOut() || Singlton<LeagueManager>.I.m_HomeRunDerbyManager.IsMyPlayerWin() )
		{
            REQ_ALLSTAR_HRDERBY_END();
		}
		else
		{
			m_StateTimer.Active = false;
			m_StateTimer.Active = true;
            Singlton<LeagueManager>.I.m_HomeRunDerbyManager.StartPreGame();
		}
	}
    
    public void FinalResultOkButton()
    {
        m_FinalResultPopup.SetActive(false);
    }

    public void MatchTreeRetryButton()
    {
        // Retry deletes the saved derby data and all records, then starts over at the first-round
        // match list.
        LEVEL_MANAGER.m_GameDataStorage.m_OnHomerunDerbyGameDataDB.DeleteData();
        Singlton<LeagueManager>.I.m_HomeRunDerbyManager.ClearAllRecord();
        Singlton<LeagueManager>.I.m_HomeRunDerbyManager.SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_1ROUND_MATCH_LIST);
    }

    public void FinalStartButton()
	{	
        // Moves the derby manager to the final-round game step.
        Singlton<LeagueManager>.I.m_HomeRunDerbyManager.SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_FINALROUND_GAME);
    }

    public void SetRoundString(int nRound, bool bSwingOff=false)
    {
        // This first text is always replaced below. Round 4 reads "Final Round ShowDown" in a
        // swing-off, or "Final Round " otherwise. Round 2 in a swing-off reads "2 Round Swing
        // Off".
        m_MainUI_Round.text = string.Format("{0} Round", nRound);

        if (nRound == 4)
        {
            m_MainUI_Round.text = string.Format("Final Round {0}", bSwingOff==true ? "ShowDown" : string.Empty );
        }
        else
        {
            m_MainUI_Round.text = string.Format("{0} Round {1}", nRound, bSwingOff==true ? "Swing Off" : string.Empty );
        }
    }
    
	// --------------------------------------------------------------------------------
	/**
	* @brief 정답률 UI 스케일 리셋
	*/
	// --------------------------------------------------------------------------------
	private void SetStrikeScaleReset()
	{
		// 0.1 is the gauge's starting size. Update then sets it to the 0.5-to-0.14 flight scale.
		m_StrikeGauge.transform.localScale = new Vector3(0.1f, 0.1f, 0.0f);
	}
    
	// --------------------------------------------------------------------------------
	/**
	* @brief 스트라이크 픽커동영상 및 정답률 UI 활성화 여부
	*/
	// --------------------------------------------------------------------------------
	public void SetActiveStrikePicker(bool bActive)
    {
		m_StrikPicker.SetActive(bActive);
	}

	// --------------------------------------------------------------------------------
	/**
	* @brief 스트라이크 픽커동영상 위치 변경
	*/
	// --------------------------------------------------------------------------------
	public void SetStrikePickerPosition(Vector3 Pos)
    {
		// Only x and y are taken; z is fixed at 0.1.
		m_StrikPicker.transform.position = new Vector3(Pos.x, Pos.y, 0.1f);
	}

	// --------------------------------------------------------------------------------
	/**
	* @brief 스트라이크 픽커동영상 및 정답률 UI 활성화 여부
	*/
	// --------------------------------------------------------------------------------
	public void SetActiveStrikeGauge(bool bActive)
    {
		m_StrikeGauge.SetActive(bActive);
        // Showing the gauge resets its scale, so it does not start at the previous pitch's final
        // size.
        if (bActive) SetStrikeScaleReset();
	}
	
	// --------------------------------------------------------------------------------
	/**
	* @brief 스트라이크 위치 변경
	*/
	// --------------------------------------------------------------------------------
	public void SetStrikeGaugePosition(Vector3 pos)
    {
        m_StrikeGauge.transform.position = new Vector3(pos.x, pos.y, 0.1f);
    }
    
	// --------------------------------------------------------------------------------
	/**
	* @brief 스트라이크 지역 UI Scale 변경
	*/
	// --------------------------------------------------------------------------------
	public void UpdateStrikeGauge(float fScale)
    {
		m_StrikeGauge.transform.localScale = new Vector3(fScale, fScale, 0.0f);
	}

	// --------------------------------------------------------------------------------
	/**
	* @brief	오토 컨택 버튼 터치
	*/
	// --------------------------------------------------------------------------------
    public void OnAutoContanctChange()
    {
		// Saves the toggle to the tutorial's setting while a tutorial runs, otherwise to the saved
		// config, and tells the stick UI.
		if ( Singlton<TutoManager>.I.GetActive() ) {
            Singlton<TutoManager>.I.SetAutoTracking(m_AutoContactButton.GetComponent<UIToggle>().value);
		} else {
            GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_AutoTracking = m_AutoContactButton.GetComponent<UIToggle>().value;
		}
        m_StickUI.SetAutnContact(m_AutoContactButton.GetComponent<UIToggle>().value);
    }

	// --------------------------------------------------------------------------------
	/**
	* @brief 메뉴 창
	*/
	// --------------------------------------------------------------------------------
    public void OnPauseButton()
    {
        m_MenuPopUp.SetActive(true);
    }
    public void OnMenuCloseButton()
    {
        m_MenuPopUp.SetActive(false);
    }
    public void OnMenuExitButton()
    {
        // Asks for confirmation before leaving. OK calls OnExitDuringGame.
        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567),
                                                               BCommonStringTBL.GetStringG(1190041),
                                                               false,
                                                               OnExitDuringGame,
                                                               null, null, null, null, false, false, string.Empty) );
    }
    public void OnMenuOptionButton()
    {
        m_OptionPopUp.SetActive(true);

        // The BGM and effect toggles show the opposite of the stored mute flags. Vibration and
        // push show their flags as stored.
        m_BGM.value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute ;
        m_EffectSound.value = !GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute ;
        m_Vibration.value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe;
        m_Push.value = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push;

        m_Vibration.isEnabled = IsVibrate();
        if (m_Vibration.isEnabled == false)
        {
            m_Vibration.transform.Find("Checkmark").gameObject.SetActive(false);
        }

        // Each toggle's label text and color are refreshed to match its value.
        SetBtnState(m_BGM);
        SetBtnState(m_EffectSound);
        SetBtnState(m_Vibration);
        SetBtnState(m_Push);
    }
    
    public void OnExitDuringGame(GameObject popupGO)
    {
        // Restores normal speed, since the UI sequence may have set 0.2. It clears the ball and
        // player caches, unloads unused assets and collects garbage before pushing the single-play
        // menu scene.
        Time.timeScale = 1.0f; // 슬로우 모션 제거

        GlobalData.DestroyBallCacheManager();
        GlobalData.GetPlayerCacheManager().ClearAll();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
    }
	
	// --------------------------------------------------------------------------------
	/**
	* @brief 옵션창 버튼 활성화
	*/
	// --------------------------------------------------------------------------------
    public void SetBtnState(UIToggle Btn)
    {
        // A disabled toggle reads "DISABLE" in dark grey, an on toggle reads "ON" in white, and an
        // off toggle reads "OFF" in mid grey.
        if (Btn.isEnabled == false)
        {
            Btn.transform.Find("State").GetComponent<UILabel>().text = "DISABLE";
            Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
            Btn.transform.Find("Label").GetComponent<UILabel>().color = new Color(0.3f, 0.3f, 0.3f);
        }
        else if (Btn.value == true)
        {
            Btn.transform.Find("State").GetComponent<UILabel>().text = "ON";
            Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(1.0f, 1.0f, 1.0f);
        }
        else
        {
            Btn.transform.Find("State").GetComponent<UILabel>().text = "OFF";
            Btn.transform.Find("State").GetComponent<UILabel>().color = new Color(0.6f, 0.6f, 0.6f);
        }
    }
	
	// --------------------------------------------------------------------------------
	/**
	* @brief 진동 옵션 를 설정 여부
	*/
	// --------------------------------------------------------------------------------
    public bool IsVibrate()
    {
        return true;
    }
	
	// --------------------------------------------------------------------------------
	/**
	* @brief 진동 옵션
	*/
	// --------------------------------------------------------------------------------
    public void OnVibe()
    {
        SetBtnState(m_Vibration);
        // Turning vibration on gives a test vibration of 1000. The setting is stored only when the
        // option popup closes.
        if(m_Vibration.value){
            UnityToApp.Viration(1000);
        }
    }
	
	// --------------------------------------------------------------------------------
	/**
	* @brief 푸시 온오프
	*/
	// --------------------------------------------------------------------------------
    public void OnPush()
    {
        SetBtnState(m_Push);
    }
	
	// --------------------------------------------------------------------------------
	/**
	* @brief 배경 음악 온오프
	*/
	// --------------------------------------------------------------------------------
    public void OnBGM()
    {
        // BGM mute is stored and applied to both sound systems at once, not on close.
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute = !m_BGM.value;

        GlobalData.BGM_SetMute(GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);

        CommonSoundManager.MuteBGM( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute );

        SetBtnState(m_BGM);
    }

	// --------------------------------------------------------------------------------
	/**
	* @brief 효과음 온오프
	*/
	// --------------------------------------------------------------------------------
    public void OnEffect()
    {
        // Effect mute is stored and applied at once.
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute = !m_EffectSound.value;

        SetBtnState(m_EffectSound);

        CommonSoundManager.SetMute( GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_effectSoundMute );
	}

	// --------------------------------------------------------------------------------
	/**
	* @brief 옵션 창 닫기
	*/
	// --------------------------------------------------------------------------------
    public void OnOptionCloseButton()
    {
        m_OptionPopUp.SetActive(false);

        // Vibration and push are copied from their toggles on close, then the whole config,
        // including the BGM and effect flags set earlier, is written to its database.
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe = m_Vibration.value;
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push = m_Push.value;
        GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB.WriteData();
    }

    #region NETWORK
    // Send
    //--------------------------------------------------------------------------------------------
    public void REQ_ALLSTAR_HRDERBY_END()
    {
        // Shows the loading UI and leaves for the single-play menu through OnExitDuringGame.
        GameUI.ActiveLoadingUI(true, string.Empty);
        OnExitDuringGame(null);
    }

    // Receive
    //--------------------------------------------------------------------------------------------
    public void RewardEnd()
    {
        // Same teardown as OnExitDuringGame, but it goes to the All-Star scene.
        Time.timeScale = 1.0f; // 슬로우 모션 제거

        GlobalData.DestroyBallCacheManager();
        GlobalData.GetPlayerCacheManager().ClearAll();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        LEVEL_MANAGER.PushScene(GameScene.AllStarScene, false);
    }
    //--------------------------------------------------------------------------------------------
    private void ReceivHRDerbyEnd()
    {
        // The reply is read in a fixed order: a result byte (0 is success), a league state byte,
        // an int32 home run record, a won byte (1 is true), then a count of selection rewards and
        // that many coin and gold int32 pairs, then a count of win rewards and their pairs.
        GameUI.ActiveLoadingUI(false, string.Empty);
        byte result = NETMANAGER.Read.ReadByte();
        if (0 == result)
        {
            byte LeagueState        = NETMANAGER.Read.ReadByte();
            LeagueManager.LeagueInfo.SetLeagueState((LEAGUE_STATE)LeagueState);
            int hrRecord            = NETMANAGER.Read.ReadInt32();
            bool bIsWon             = NETMANAGER.Read.ReadByte() == 1 ? true : false;
            byte nSelectRewardCount = NETMANAGER.Read.ReadByte();

            int[] nSelectCoins = new int[3];
            int[] nSelectGold = new int[3];

            for (int i = 0; i < nSelectRewardCount; ++i)
            {
                nSelectCoins[i] = NETMANAGER.Read.ReadInt32();
                nSelectGold[i] = NETMANAGER.Read.ReadInt32();
            }

            byte nWinRewardCount = NETMANAGER.Read.ReadByte();

            int[] nWinCoins = new int[3];
            int[] nWinGold = new int[3];

            for (int i = 0; i < nWinRewardCount; ++i)
            {
                nWinCoins[i] = NETMANAGER.Read.ReadInt32();
                nWinGold[i] = NETMANAGER.Read.ReadInt32();
            }

            m_RewardPopup.SetActive(true);

            m_RewardPopup.SetContents(hrRecord, nSelectCoins, nSelectGold, bIsWon, nWinCoins, nWinGold);

            // League states 0 and 3 are accepted. Any other value is logged as an error after the
            // reward popup is already shown.
            switch (LeagueState)
            {
            case 0: // Start
            case 3: // Regular
                break;

            default:
                Debug.LogError("ReceivHRDerbyEnd() Invalid League State : " + LeagueState.ToString());
                break;
            }

            //바로 나가게 되면 Derby State DB에 덜지워지는 경우가 있는데
            //결과처리는 문제가 없으니 DB만 지워줌
            //로직은 타이틀이 뜰때 홈런더비 씬으로 들어가는지 체크후 지우게됨
            LEVEL_MANAGER.m_GameDataStorage.m_OnHomerunDerbyGameDataDB.DeleteData();

        }
        else
        {
			// A non-zero result only logs the code. No popup is shown, and the saved derby data is
			// kept.
			Debug.LogError( "RECEIVE HRDerby End Packet Error : " + result.ToString() );
        }
    }
    #endregion NETWORK

    void MoveAttachBallToLeftHand()
    {
        // True moves the attached ball to the pitcher's left hand, and false to the right.
        GlobalData.SetAttachBall2Hand(m_PlayerPitcher, true);
    }
    void MoveAttachBallToRightHand()
    {
        GlobalData.SetAttachBall2Hand(m_PlayerPitcher, false);
    }

    public void OnIntroPopupNextBtn()
    {
        // Closing the intro moves the derby manager to player selection.
        m_IntroPopup.SetActive(false);
        Singlton<LeagueManager>.I.m_HomeRunDerbyManager.SetHomeRunDerby_Step(HOMERUNDERBY_STEP.eHS_PLAYER_SELECT);
    }
}
