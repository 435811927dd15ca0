/*
 * Runs the at-bat scene: it places the players, picks cameras and animations, shows help texts and
 * moves a numbered scene state machine through the phases of a pitch. Start looks up scene
 * objects, fills two lists of HOG positive data and calls Initialize. Initialize creates the scene
 * state, camera manager and scene UI once and wires them to the level manager. Most Start* methods
 * pass a fixed state number to m_SceneState.SetSceneState, and some also pick cameras, animations
 * and hints. The HOG pickers remove each entry they return, so every list entry is handed out at
 * most once.
 */
using UnityEngine;

using System.Collections.Generic;

public partial class HDLHitScene : ClassObject
{
	//--------------------Rotinus----------------------- // 읽석.
	public HDLSCameraManager m_CameraManager;
	public HDLSceneManager m_HDLSceneManager;
	public HDLSceneState m_SceneState;
	public AIPlayer m_PlayerPitcher;
	public AIPlayer m_PlayerBatter;
	public AIPlayer m_PlayerCatcher;
	public AIPlayer m_PlayerJudge;

	public HDLSceneUI m_SceneUI;
	public int m_BallType = 0;
	/// <summary>
	/// Guards Initialize so its setup runs only on the first call; every later call does nothing.
	/// </summary>
	private bool m_bInit = false;

	private BALLDATA m_BallData = null;
	public float m_fAutoTrackingSpeed = 0.0f;
	
	//---------------------Progress------------------------
	private GameObject m_THPoint;
	//--------------------------public ----------
	[HideInInspector]
	public float m_fSecPrtMeter = 0.0f;
	public float m_fSecPrtMeter2 = 0.0f;
	
	[HideInInspector]
	public Spline m_Spline = null;

	public Vector3 m_PitchPos = Vector3.zero;
	public Vector3 m_PitchFinalPos = Vector3.zero;
	public Vector3 m_PitchHalfPos = Vector3.zero;
	public Vector3 m_PitchZeroPos = Vector3.zero;
	public Vector3 m_AutoTrackingStartPos = Vector3.zero;
	public Vector3 m_AutoTrackingTargetPos = Vector3.zero;
	public Vector3 m_AutoTrackingCurrPos = Vector3.zero;

	//--------------------Rotine End -------------------

	private float m_PitchGaugeScaleValue = 1.0f; // Pitch Gauge

	// 이제 낙점이고
	public BPLAYER_COURSE m_SelectedCourse;
	
	public Vector2 m_ContactBoxPos = new Vector2(0.0f, 0.0f);
	// 미트 평찰시 가운데 좌표.
	
	public UnityEngine.Vector3 m_CatcherPos = Vector3.zero;

	[HideInInspector]
	public s_LevelManager LEVEL_MANAGER = null;

	public float m_fAIHitTime = 0.0f;
	
	public bool m_bAISwing = false;

	/// <summary>
	/// Private AI and auto-hit flags. The code shown never reads or writes them.
	/// </summary>
	private bool m_bAIHit = false;

	private bool m_bAutoHit = false;

	private bool m_bAutoHomeRun = false;
	
	private bool m_bStrikeHit = false;

	private bool m_bAICodeHit = false;

	private PLAYER_MOTION_TYPE m_Batter_Strech_Motion = PLAYER_MOTION_TYPE.ePMT_B_STRETCH;

	public PLAYER_MOTION_TYPE CURRENT_BATTER_MOTION
	{get{return m_CurrentBatterMotion; } set { m_CurrentBatterMotion = value;}}

	/// <summary>
	/// Backing field for CURRENT_BATTER_MOTION. It stays ePMT_NONE until something assigns the
	/// property.
	/// </summary>
	private PLAYER_MOTION_TYPE m_CurrentBatterMotion = PLAYER_MOTION_TYPE.ePMT_NONE;


	/// <summary>
	/// Holds eBPP_RELEASE_MAX until SetPitchRelease stores a real release. GetCurPitchRelease
	/// returns whatever was last stored.
	/// </summary>
	private BPLAYER_PITCH_RELEASE m_PitcherRelease = BPLAYER_PITCH_RELEASE.eBPP_RELEASE_MAX;

	private float m_fThrowForce = 0.0f;
	private float m_fBallQualityForce = 0.0f;


	private bool m_bIsBuntStart = false;

	private bool m_bIsBuntStartException = false;

	private bool m_bRStickPressed = false;

	public GameObject m_HDBall = null;

	public bool m_bDeadBall = false;

	public bool m_bAIProcessBunt = false;

	/// <summary>
	/// Found by name in Start and hidden there. SetPitcherReleaseStatePos and
	/// DeactivePitcherReleaseState use it without a null check, so Start must run before either
	/// one.
	/// </summary>
	private GameObject m_PitcherReleaseState = null;

	/// <summary>
	/// Both lists stay null until PreparePositiveData runs from Start. The Find and Random pickers
	/// below use them without null checks.
	/// </summary>
	private List<HOG_POSITIVE_DATA> m_HOGPositiveListPlayer = null;
	private List<HOG_POSITIVE_DATA> m_HOGPositiveListAI = null;

	private BGlobalConstTBL m_GlobalConstTBL = null;
	public bool m_bPitcherReturnCam = false;

	public bool m_bStrikeOut = false;
	public bool m_bStrikeOutInningChange = false;

	public bool m_bCriticalSituation = false;

	public PLAYER_MOTION_TYPE  m_CurCatcherMotion;

	public void ResetStickPressed()
	{
		m_bRStickPressed = false;
	}

	/// <summary>
	/// Puts the release-state marker over the pitcher: it keeps the pitcher's z, fixes x at 0.11
	/// and picks y and a uniform scale by play type. The batter play type uses y 2.7 and scale
	/// 0.004; otherwise y is 2.3 and scale 0.0015. If there is no pitcher, the marker is left where
	/// it was.
	/// </summary>
	public void SetPitcherReleaseStatePos( bool bPlaytypeBatter )
	{
		if( m_PlayerPitcher != null )
		{
			Vector3 s_pos = m_PlayerPitcher.GetGameObject().transform.position;

			s_pos.x = 0.11f;
			Vector3 s_Scale;
			if( bPlaytypeBatter == true )
			{
				s_pos.y = 2.7f;
				s_Scale = new Vector3(0.004f, 0.004f, 0.004f);
			}
			else
			{
				s_pos.y = 2.3f;
				s_Scale = new Vector3(0.0015f, 0.0015f, 0.0015f);
			}

			m_PitcherReleaseState.transform.position = s_pos;
			m_PitcherReleaseState.transform.localScale = s_Scale;
		}
	}

	private void ClearDeadBallStatus()
	{
		m_bDeadBall = false;
	}
	
	public bool CheckDeadBall()
	{
		return m_bDeadBall;
	}
	
	/// <summary>
	/// Returns the same fixed position on every call, whatever the state of the ball or the
	/// players.
	/// </summary>
	public Vector3 GetDeadBallPos()
	{
		return new Vector3(0, 0, 0.4f);
	}
	
	public void DeactivePitcherReleaseState()
	{
		m_PitcherReleaseState.SetActive(false);
	}


	public override int GetClassType()
	{ return 1000; }

	/// <summary>
	/// Builds fresh lists on every call, so any entries from an earlier call are dropped. Most
	/// entries come from a 50% coin flip between two variants that differ only in the sign of the
	/// second value. The AI list ends with 5 entries: one FOUL, one DEFENSE_CATCH, two DOUBLE_OUT
	/// and one SLIDING_CATCH. The player list also ends with 5: one FAIR, one SLIDING_CATCH, one
	/// DEFENSE_CATCH and two HOME_RUN.
	/// </summary>
	private void PreparePositiveData()
	{
		m_HOGPositiveListPlayer = new List<HOG_POSITIVE_DATA>();
		m_HOGPositiveListAI = new List<HOG_POSITIVE_DATA>();

		HOG_POSITIVE_DATA hogHelper;
		
		if( Utility.CheckRandomPer100( 50 ) == true )
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FOUL, 12.60208f, 45.52319f, 400.9734f);
		}
		else
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FOUL, 11.60208f, -45.52319f, 400.9734f);
		}
		m_HOGPositiveListAI.Add(hogHelper);
		
		
		if( Utility.CheckRandomPer100( 50 ) == true )
		{
			//그라운드 히트시 캣처 가름.
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 5.54152f, 17.279705f, 332.662f);
		}
		else
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 5.54152f, -17.279705f, 332.662f);
		}
		m_HOGPositiveListAI.Add(hogHelper);
		
		// The two DOUBLE_OUT entries are always both added, one of each sign, with no coin flip.
		hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, 3f, -5.279706f, 240.662f);
		m_HOGPositiveListAI.Add(hogHelper);
		hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DOUBLE_OUT, 3f, 5.279706f, 240.662f);
		m_HOGPositiveListAI.Add(hogHelper);
		
		if( Utility.CheckRandomPer100( 50 ) == true )
		{
			//그라운드 히트시 슬라이딩 캐치
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, -44.03758f, 263.0362f);
		}
		else
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, 44.03758f, 263.0362f);
		}
		m_HOGPositiveListAI.Add(hogHelper);
		
		
		
		/***** Add HOG Data for the Player *****/
		
		if( Utility.CheckRandomPer100( 50 ) == true )
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FAIR, 10.60208f, 44.82319f, 400.9734f);
		}
		else
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_FAIR, 9.60208f, -44.72319f, 400.9734f);
		}
		m_HOGPositiveListPlayer.Add(hogHelper);
		///////////////////////////////////////////////////////////
		
		if( Utility.CheckRandomPer100( 50 ) == true )
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, -44.03758f, 263.0362f);
		}
		else
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_SLIDING_CATCH, 10.14903f, 44.03758f, 263.0362f);
		}
		m_HOGPositiveListPlayer.Add(hogHelper);
		
		if( Utility.CheckRandomPer100( 50 ) == true )
		{
			//그라운드 히트시 캣처 가름.
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 5.54152f, 17.279705f, 332.662f);
		}
		else
		{
			hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_DEFENSE_CATCH, 5.54152f, -17.279705f, 332.662f);
		}
		m_HOGPositiveListPlayer.Add(hogHelper);
		
		// Random.Range with float arguments includes both ends. Each HOME_RUN entry therefore gets
		// a first value in [35, 40] and a second in [-40, 40], drawn separately for each entry.
		hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, Random.Range(35f, 40f), Random.Range(-40f, 40), 340.662f); // 홈런(지면이후)
		m_HOGPositiveListPlayer.Add(hogHelper);
		hogHelper = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, Random.Range(35f, 40f), Random.Range(-40f, 40), 340.662f); 
		m_HOGPositiveListPlayer.Add(hogHelper);
	}
	
	/// <summary>
	/// Linear scan that returns the first entry of the requested type and removes it from the list.
	/// A second request for the same type gets the next match, if there is one.
	/// </summary>
	private bool FindHOGPositiveDataPlayer(HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData)
	{
		
		for (int i = 0; i < m_HOGPositiveListPlayer.Count; i++)
		{
			if (m_HOGPositiveListPlayer[i].type == type)
			{
				PositiveData = m_HOGPositiveListPlayer[i];
				
				m_HOGPositiveListPlayer.RemoveAt(i);
				
				return true;
			}
		}
		
		// On a miss the out value is a zeroed HOME_RUN placeholder. Its type cannot signal the
		// miss, so callers must check the returned bool.
		PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0f, 0f, 0f);
		
		return false;
	}
	
	/// <summary>
	/// Same first-match-and-remove lookup as the player version, but over the AI list.
	/// </summary>
	private bool FindHOGPositiveDataAI(HOG_POSITIVE_TYPE type, out HOG_POSITIVE_DATA PositiveData)
	{
		for (int i = 0; i < m_HOGPositiveListAI.Count; i++)
		{
			if (m_HOGPositiveListAI[i].type == type)
			{
				PositiveData = m_HOGPositiveListAI[i];
				
				m_HOGPositiveListAI.RemoveAt(i);
				
				return true;
			}
		}
		
		PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0f, 0f, 0f);
		
		return false;
	}
	
	/// <summary>
	/// Draws and removes one entry at random. An empty list returns false with the zeroed HOME_RUN
	/// placeholder.
	/// </summary>
	private bool GetRandomHOGPositiveDataPlayer(out HOG_POSITIVE_DATA PositiveData)
	{
		if (m_HOGPositiveListPlayer.Count == 0)
		{
			PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0f, 0f, 0f);
			
			return false;
		}
		
		// The int overload of Random.Range excludes the upper bound. With 5 entries the index is 0
		// to 4, so it never runs past the list.
		int target = Random.Range(0, m_HOGPositiveListPlayer.Count);
		
		PositiveData = m_HOGPositiveListPlayer[target];
		
		m_HOGPositiveListPlayer.RemoveAt(target);
		
		return true;
	}
	
	/// <summary>
	/// Random draw-and-remove over the AI list, with the same empty-list result as the player
	/// version.
	/// </summary>
	private bool GetRandomHOGPositiveDataAI(out HOG_POSITIVE_DATA PositiveData)
	{
		if (m_HOGPositiveListAI.Count == 0)
		{
			PositiveData = new HOG_POSITIVE_DATA(HOG_POSITIVE_TYPE.eHPT_HOME_RUN, 0f, 0f, 0f);
			
			return false;
		}
		
		int target = Random.Range(0, m_HOGPositiveListAI.Count);
		
		PositiveData = m_HOGPositiveListAI[target];
		
		m_HOGPositiveListAI.RemoveAt(target);
		
		return true;
	}
	
	// Use this for initialization
	public void Start()
    {
		// GameObject.Find only returns active objects. The marker is found first and hidden only
		// after, so the stored reference survives being hidden.
		m_THPoint = GameObject.Find("THPoint");
		m_PitcherReleaseState = GameObject.Find( "PitcherReleaseState" );
		m_PitcherReleaseState.SetActive( false );


		// The HOG lists are filled before Initialize, so they exist before any scene state is
		// entered.
		PreparePositiveData();

        
        Initialize();

    }

	public void SetPlayType( PLAY_SCENE_TYPE type )
	{
		m_SceneUI.SetPlayType( type );
	}

    /// <summary>
    /// Returns true at once if the manager is already cached. Otherwise it looks the object up by
    /// name and also hands it to GlobalData, so code calling GlobalData.GetLevelManager gets the
    /// same instance.
    /// </summary>
    private bool AttachingLevelManager()
    {
		if( LEVEL_MANAGER != null )
            return true;

		GameObject objLevelManager = GameObject.Find("LevelManager");
		if( objLevelManager )
		{
			LEVEL_MANAGER = objLevelManager.GetComponent<s_LevelManager>();
			GlobalData.SetLevelManager( LEVEL_MANAGER );
			return true;
		}
        return false;
    }

 	public BPlayerCardBaseInfo GetBatterBaseInfo()
	 { return m_PlayerBatter.GetCardBaseInfo();}

	public int m_currBallTypeID = 0;
	public int GetCurrBallTypeID(){ return m_currBallTypeID; }
	
	public void SetPlayGame()
	{
		m_HDLSceneManager.SetPlayGame();
	}

	public void SetPitchRelease( BPLAYER_PITCH_RELEASE pitch )
	{
		m_PitcherRelease = pitch;
	}
	public void SetPitchTiming(float fValue)
	{
		m_PitchGaugeScaleValue = fValue;
	}
	public float GetPitchTimming()
	{
		return m_PitchGaugeScaleValue;
	}

	/// <summary>
	/// Enters state 7 and sets the pitching help texts from the batter's lineup index. Index 0
	/// shows only the course-selection hint. Any other index first clears earlier hints, then shows
	/// health/speed, plus the check-button hint when runners are on base. For example, index 3 with
	/// two runners clears four hints and shows two.
	/// </summary>
	public void SetActiveThrowTiming()
	{
		m_SceneState.SetSceneState(7);

		int lineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
		if( lineup == 0)
		{
			HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[1];
			
			type[0] = HELP_TEXT_TYPE.ePitcher_Select_Course;
			
			m_SceneUI.DisplayHelpText(type, lineup);
		}
		else
		{
			m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Select_Course, lineup);
			m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Check_Button, lineup);
			if( lineup >= 2)
			{
				m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Health_Speed, lineup);
				m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Check_Button, lineup);

			}

			if( m_PlayerBatter.m_AIManager.m_BaseRunnerManager.GetBaseRunnerCount() == 0 )
			{
				HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[1];
				
				type[0] = HELP_TEXT_TYPE.ePitcher_Health_Speed;
				
				m_SceneUI.DisplayHelpText(type, lineup);
			}
			else
			{
				
				HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[2];
				
				type[0] = HELP_TEXT_TYPE.ePitcher_Health_Speed;
				type[1] = HELP_TEXT_TYPE.ePitcher_Check_Button;
				
				m_SceneUI.DisplayHelpText(type, lineup);
			}
		}
	}

	/// <summary>
	/// The bunt decision for an AI offense must be computed before ActiveSteal, because ActiveSteal
	/// receives m_bAIProcessBunt. Otherwise the flag keeps its earlier value and the state moves to
	/// 9.
	/// </summary>
	public void SetActiveThrowMotion()
	{
		if( m_HDLSceneManager.IsOffencePlayByAI() == true )
		{
			CalcAIBuntProcess();
		}

		m_HDLSceneManager.ActiveSteal( m_bAIProcessBunt );
		m_SceneState.SetSceneState(9);
	}

	
	public BPLAYER_PITCH_RELEASE GetCurPitchRelease()
	{
		return m_PitcherRelease;
	}

	
	
    /// <summary>
    /// Order matters here. The scene state exists before the camera manager starts, and the scene
    /// UI is created before it is handed to the camera manager and the game UI manager. State 1 is
    /// set only once all three exist.
    /// </summary>
    public void Initialize()
    {
        if (m_bInit == false)
        {
            if (AttachingLevelManager() == false)
            {
                Debug.Log("Attaching Level Manager Failed!!");
            }

            m_SceneState = new HDLSceneState();
            if (m_SceneState.Initialize(this) == false)
            { 
                Debug.LogError("PitcherLocalSceneState.Initialize() FAILED!!"); 
            }
            

			m_CameraManager = new HDLSCameraManager();
			m_CameraManager.Start( this );
            
            m_SceneUI = new HDLSceneUI();
            if (m_SceneUI.Initialize(null, this) == false)
            {
                Debug.LogError("sceneUI.Initialize() FAILED!!"); 
            }

			m_CameraManager.SetSceneUI( m_SceneUI );
			// Uses LEVEL_MANAGER, which is set only when AttachingLevelManager found the
			// LevelManager object.
			LEVEL_MANAGER.m_GameUIManager.SetSceneUI( m_SceneUI );

			
			m_SceneState.SetSceneState(1);
			m_SceneUI.ShowGameUI(false);

			// Caches the global constant table. The cast with as leaves it null if the table has
			// another type.
			m_GlobalConstTBL = LEVEL_MANAGER.m_TBLManager.GetTable (TBL_NAME.eTN_GLOBAL_CONST_TBL) as BGlobalConstTBL;
            m_bInit = true;
        }
    }

    public void StartGround()
    {
		m_SceneState.SetSceneState(23);
    }

    public void StartLineUp()
    {
		m_CameraManager.ActiveCamera(eCameraType.eCT_LINEUPCAMERA);

		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
		m_HDLSceneManager.GetAIPlayerManager().m_DefenseTeam.SetPitcherAdmission();

		m_HDLSceneManager.m_MainUI.ShowUI( HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP );

		m_SceneState.SetSceneState(2);
    }    

	/// <summary>
	/// Prepares the batter's entrance. If the batter's team number is not in the team table, it
	/// logs and returns before any animation, camera or state change.
	/// </summary>
	public void StartBatterAdmission()
	{
		m_HDLSceneManager.m_MainUI.ClearPitchingZone();
		DeActiveBroadcastCamera();

		BPlayerTeamTBL TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam Team = null;
		if (!TeamTBL.FindFromTBL(m_PlayerBatter.GetCardBaseInfo().GetTeamNo(),out Team))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + m_PlayerBatter.GetCardBaseInfo().GetTeamNo());
			return;
		}
		
		m_HDLSceneManager.DefaultDefenceFormation( m_PlayerBatter );
		m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
		if( m_HDLSceneManager.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER )
		{
			//캣쳐.
			m_PlayerCatcher.GetGameObject().SetActive(true);
			m_PlayerCatcher.ApplyPJShadow();
			
			//심판.
			m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion( PLAYER_MOTION_TYPE.ePMT_J_BASIC );
			//Minimap
			m_HDLSceneManager.m_Minimap.ShowDefenceFormationList(false);
		}
		m_PlayerJudge.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_J_RES_1);
		
		// The stretch motion picks the opening camera, with a separate set of three cameras for
		// left-handed hitters. A motion outside the three stretch cases matches no case and leaves
		// the current camera active.
		PLAYER_MOTION_TYPE batterStrechMotion = GetBatterStrechMotion();
		m_PlayerBatter.PlayAnimation(batterStrechMotion);
		m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH);
		
		m_HDLSceneManager.GetAIPlayerManager().BatterSetBatterPosition(m_PlayerBatter);
		if( m_PlayerBatter.IsLeftHitter() == true)
		{
			switch( batterStrechMotion )
			{
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:	m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA1L);				break;
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:	m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA2L);				break;
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3: 	m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA3L);				break;
			}		
		}
		else
		{
			switch( batterStrechMotion )
			{
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH:	m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA1);				break;
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_2:	m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA2);				break;
			case PLAYER_MOTION_TYPE.ePMT_B_STRETCH_3: 	m_CameraManager.ActiveCamera(eCameraType.eCT_BATTERSTARTCAMERA3);				break;
			}
		}
		
		
		m_SceneUI.ShowGameUI(false);
		m_SceneUI.SetActiveBattingArea(false);
		m_SceneUI.SetActiveStrikePicker(false);
		m_SceneUI.SetActiveStrikeGauge(false);
		
		// The catcher's waiting pose is a 50% choice between two variants.
		if( Utility.CheckRandomPer100(50) == true )
		{
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1);
		}
		else
		{
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2);
		}
		
		
		m_SceneState.SetSceneState(3);
	}
	
	/// <summary>
	/// Prepares the pitcher's entrance. The start camera is picked by throwing hand, then picked
	/// again in the normal branch. A missing team entry returns before state 24 is set and before
	/// the admission UI is shown.
	/// </summary>
	public void StartPitcherAdmission()
	{
		m_HDLSceneManager.m_MainUI.ClearPitchingZone();
		
		if( GameRule.IsLeftThrow(m_PlayerPitcher.GetCardBaseInfo().GetHand()))
		{
			m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA2);
		}
		else
		{
			m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA1);
		}
		
		DeActiveBroadcastCamera();

		m_HDLSceneManager.m_Minimap.ShowDefenceFormationList(false);

		switch( m_HDLSceneManager.m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT);
			//OPENING CAM 과 충돌 방지를위하여 이곳에서 SET
			m_PlayerCatcher.GetGameObject().SetActive(true);
			m_PlayerCatcher.ApplyPJShadow();
			break;

		}
		
		m_SceneUI.ShowGameUI(false);
		m_SceneUI.SetActiveBattingArea(false);
		m_SceneUI.SetActiveStrikePicker(false);
		m_SceneUI.SetActiveStrikeGauge(false);
		
		
		BPlayerTeamTBL TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TEAM_TBL) as BPlayerTeamTBL;
		BPlayerTeam Team = null;
		if (!TeamTBL.FindFromTBL(m_PlayerPitcher.GetCardBaseInfo().GetTeamNo(),out Team))
		{
			Debug.LogError("BPlayerTeamTBL ID not Exist!! ID : " + m_PlayerPitcher.GetCardBaseInfo().GetTeamNo());
			return;
		}
		
		// Normal entrance: the stretch pose and a random catcher waiting pose. A pitcher change
		// triggered by the button takes the else branch instead.
		if( m_HDLSceneManager.m_bChangePitcherByBtn == false )
		{
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_STRETCH);
			
			if( m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true )
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA2);
			}
			else
			{
				m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERSTARTCAMERA1);
			}
			
			if( Utility.CheckRandomPer100(50) == true )
			{
				m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_1);
			}
			else
			{
				m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_WAIT_RES_2);
			}
			
		}
		else
		{
			// Saves the catcher's spot before moving him. StartPrepare puts him back there and
			// clears m_bChangePitcherByBtn.
			m_CatcherPos = m_PlayerCatcher.GetPosition();
			
			m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_CHANGE);
			m_PlayerCatcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_C_P_CHANGE);
			
			// Turns the catcher around and sets him 0.2 units toward negative z from the pitcher
			// for the change animation. StartPrepare later turns him back toward the pitcher with
			// LookAt.
			m_PlayerCatcher.GetGameObject().transform.Rotate(Vector3.up,180);
			
			Vector3 pos = m_PlayerPitcher.GetPosition();
			pos.z += -0.2f;
			m_PlayerCatcher.SetPosition(pos);

			
						// The pitcher-change camera is a 50% pick between two angles, with a
						// separate pair for each throwing hand.
						if(m_PlayerPitcher.GetCardBaseInfo().IsLeftThrowHand() == true)
						{			
							if( Utility.CheckRandomPer100(50) == true )
							{
								m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1L);
							}
							else
							{
								m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA2L);
							}
						}
						else
						{
							 if( Utility.CheckRandomPer100(50) == true )
							 {
								m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA1R);
							 }
							 else
							 {
								m_CameraManager.ActiveCamera(eCameraType.eCT_PITCHERCHANGECAMERA2R);
							 }
						}
						
						m_HDLSceneManager.GetAIPlayerManager().InitializeJudgeMotion(PLAYER_MOTION_TYPE.ePMT_J_RES_1);
            }

			m_SceneState.SetSceneState(24);
			
			m_HDLSceneManager.m_MainUI.ShowUI_PitcherAdmission(m_PlayerPitcher);
    }

	public void StartScore()
	{
		Debug.Log("StartScore");
		m_SceneState.SetSceneState(16);
	}
	
    /// <summary>
    /// Enters state 5 and runs HiddenStat.Check. It then sets the batter help texts from the lineup
    /// index, as SetActiveThrowTiming does: the steal-base hint is added only when runners are on
    /// base.
    /// </summary>
    public void StartStealBase()
    {
        m_SceneState.SetSceneState(5);

		HiddenStat.Check();

		int lineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);
		if( lineup == 0)
		{
			HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[1];
			
			type[0] = HELP_TEXT_TYPE.eBatter_ReadyButton_Press;
			
			m_SceneUI.DisplayHelpText(type, lineup);
		}
		else
		{
			m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_ReadyButton_Press, lineup);
			m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_BaseButton, lineup);
			if( lineup >= 2)
			{
				m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_Menu_Change_Batter, lineup);
				m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.eBatter_StealBase, lineup);
			}

			if( m_PlayerBatter.m_AIManager.m_BaseRunnerManager.GetBaseRunnerCount() == 0 )
			{
				HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[1];
				
				type[0] = HELP_TEXT_TYPE.eBatter_Menu_Change_Batter;
				
				m_SceneUI.DisplayHelpText(type, lineup);
			}
			else
			{
				
				HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[2];
				
				type[0] = HELP_TEXT_TYPE.eBatter_Menu_Change_Batter;
				type[1] = HELP_TEXT_TYPE.eBatter_StealBase;
				
				m_SceneUI.DisplayHelpText(type, lineup);
			}
		}
    }

    public void StartPrediction()
    {
        m_SceneState.SetSceneState( 6 );
    }

    /// <summary>
    /// Enters state 4 and undoes a pitcher change if one is pending. The catcher returns to the
    /// position saved in StartPitcherAdmission and faces the pitcher again.
    /// </summary>
    public void StartPrepare()
    {		
        m_SceneState.SetSceneState(4);
        
		int lineup = m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter);

		if( m_HDLSceneManager.m_bChangePitcherByBtn == true )
		{
			m_HDLSceneManager.m_bChangePitcherByBtn = false;
			m_PlayerCatcher.SetPosition(m_CatcherPos);
		}

		m_PlayerCatcher.LookAt(m_PlayerPitcher, false);
		
		if( lineup == 0)
		{
			HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[1];
			
			type[0] = HELP_TEXT_TYPE.ePitcher_Select_BallType;
			
			m_SceneUI.DisplayHelpText(type, lineup);
		}
		else
		{
			m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Select_BallType, lineup);
			m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Defence_Auto, lineup);

			// The lineup index is read again here. The change-pitcher hint is cleared only when
			// that index equals exactly 2, and then shown again just below.
			if( m_PlayerBatter.m_AIManager.m_AttackTeam.GetBatterCurrLineUP(m_PlayerBatter) == 2 )
			{
				m_SceneUI.DisableDisplayText(HELP_TEXT_TYPE.ePitcher_Menu_Change_Pitcher, lineup);
			}

			HELP_TEXT_TYPE[] type = new HELP_TEXT_TYPE[1];
			
			type[0] = HELP_TEXT_TYPE.ePitcher_Menu_Change_Pitcher;

			m_SceneUI.DisplayHelpText(type, lineup);
		}
    }

	

	public void StartTurnEnd()
	{
		m_HDLSceneManager.m_MainUI.ClearPitchingZone();
		
		m_SceneState.SetSceneState(20);
	}

    public void StartBallDead()
    {
		m_SceneState.SetSceneState(13);
    }    

	public void StartHomeRunScene()
	{
		m_SceneState.SetSceneState(26);
	}

	public void StartCalcPitching()
    {
		m_SceneState.SetSceneState(18);
		m_HDLSceneManager.OnEnterCalcPitching();
    }
    
	public void StartCalcOut()
	{
		m_SceneState.SetSceneState(19);
	}

	public void StartChangeInning()
	{
		m_SceneState.SetSceneState(30);
	}

	public void StartGameResult()
	{
		m_SceneState.SetSceneState(22);
	} 

	/// <summary>
	/// Ignores the request when the current state is any of 17 to 22, a range that includes the
	/// calc-pitching, calc-out, turn-end, bunt-out and game-result states. Any other state moves to
	/// 14.
	/// </summary>
	public void StartUserControlWait()
	{
		switch( m_SceneState.GetSceneState() )
		{
		case 17:
		case 18:
		case 19:
		case 20:
		case 21:
		case 22:
			return;
		}
		m_SceneState.SetSceneState(14);
	}

	/// <summary>
	/// Runs only when the AI ball status is not eABS_NONE. If there is no ball physics, the pitcher
	/// falls back to READY_3.
	/// </summary>
	public void OnExitThrow( )
	{
		//공이 치려지는 좌표.
		if( m_HDLSceneManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_NONE)
		{
			BallPhysics3 ballPhysics = GlobalData.GetBallPhysic();
			if ( ballPhysics == null)
			{
				m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3);
				return;
			}
			
			float degree = ballPhysics.GetLRDegree();
			
			// Picks the pitcher's defense pose from the ball's left/right angle, which GetLRDegree
			// returns. For example, 5.0 gives READY_1, -4.0 gives READY_2, and anything from -3.0
			// to 3.0 inclusive gives READY_3.
			if( degree >3.0f )
			{
				m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_1);
			}
			else
				if( degree < -3.0f )
				{
					m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_2);
				}
				else
				{
					m_PlayerPitcher.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_P_DEFENSE_READY_3);

				}
		}
	}

	public void StartFoulBall()
	{
		m_SceneState.SetSceneState(15);
	}

	public void StartBuntOut()
	{
		m_SceneState.SetSceneState(21);
	}

	/// <summary>
	/// The idle crowd sound always plays first. Extra cheering plays in two cases: the top of
	/// inning 9 or later with the home team ahead and more than one out, or runners in scoring
	/// position while the home team bats.
	/// </summary>
	public void PlaySpectatorIdleSound()
	{
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATORIDLE );

			if( m_HDLSceneManager.m_InningType == INNING_TYPE.eIT_TOP && 
				m_HDLSceneManager.GetInning() >= 9 &&
				m_HDLSceneManager.m_HomeTeamPoint > m_HDLSceneManager.m_AwayTeamPoint &&
				m_HDLSceneManager.GetOutCount() > 1 )
			{
				CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_SP );
				CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_BALLOON2 );
			}
			else
			if( m_HDLSceneManager.GetAIPlayerManager().GetBaseRunnerManager().IsScoringPosition() )
			{
				if( m_HDLSceneManager.m_homeTeamUID == m_HDLSceneManager.GetAIPlayerManager().m_AttackTeam.GetTeamID() )
				{
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_SP );
					CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_BALLOON2 );
				}
			}
			else
			{
				CommonSoundManager.Stop_Spectator_SP();
			}
	}
	
}
