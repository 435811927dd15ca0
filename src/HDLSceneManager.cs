/*
 * Runs the match scene of a baseball game. Start builds the commentary, hit scene, minimap, main
 * UI and text broadcast helpers, then calls Initialize; if that throws, a recovery path chosen by
 * game mode runs and the scene pauses. The OnEnter* and OnCallBack* handlers move play forward by
 * reading and changing the shared count, outs, inning, inning type and scores. Third outs go
 * through GameEndCheck, which either shows the result or clears the count and advances the inning.
 * The button handlers check ball status and outs before passing user input to AIPlayerManager, and
 * m_CurSimulationManager decides whether a half plays live or as text broadcast.
 */
using UnityEngine;

public partial class HDLSceneManager : MonoBehaviourExtend, INetwork
{
	public HDLHitScene m_HDLHitScene = null;
	/// <summary>
	/// IsGameEnd compares the inning against this with &gt;=, so from this inning on a lead can end
	/// the game.
	/// </summary>
	public int m_nEndInning = 9;
	public const int GAME_END_INNING = 1;
	private AIPlayerManager m_AIPlayerManager = null;
	private s_LevelManager m_LevelManager = null;
	private s_NetManager NETMANAGER = null;
	private CustomTimer m_TurnEndTimer = null;
	public Minimap m_Minimap = null;
	private StadiumBGManager m_StadiumBGManager = null;
	public bool m_bUseShadow = true;
	public bool m_bPlayerTool = false;
	public static float hitDelayMaxTime = 0.7f;
	public HDLMainUI m_MainUI = null;
	public PLAY_SCENE_TYPE m_PlayType;
	public INNING_TYPE m_InningType;
	[HideInInspector]
	public byte m_homeTeamUID;
	[HideInInspector]
	public byte m_awayTeamUID;
	[HideInInspector]
	public int m_homePitcherRot = 0;
	[HideInInspector]
	public int m_awayPitcherRot = 0;
	public byte m_otherTeam = (byte)TEAM_TYPE.eTM_HOME;
	public TextBroadCastSceneManager m_TBCManager;
	public DefenceFormation m_DefenceFormation;
	/// <summary>
	/// Starts at 1 and is advanced only through AddInnigCount in GameEndCheck;
	/// CheckAndChangeDayLight maps innings 1 to 12 to lighting.
	/// </summary>
	private int m_Inning = 1;
	[HideInInspector]
	public GameObject[] m_UILayer = null;
	private bool m_bInitialize = false;
	private int m_OutCount = 0;
	/// <summary>
	/// OnEnterCalcPitching treats a value above 2 as strike three; foul handlers raise it only
	/// while it is below 2.
	/// </summary>
	private int m_StrikeCount = 0;
	private int m_BallCount = 0;
	[HideInInspector]
	public int m_HomeTeamPoint = 0;
	[HideInInspector]
	public int m_AwayTeamPoint = 0;
	[HideInInspector]
	public byte m_btResult = 0;
	private BATTER_LINEUP m_HomeBatterLineUp = BATTER_LINEUP.eBL_MAX;
	private BATTER_LINEUP m_AwayBatterLineUp = BATTER_LINEUP.eBL_MAX;
	public int m_PrecdictNo = -1;
	public HDLSceneFlagData m_HDLSceneFlagData = new HDLSceneFlagData();
	public Vector3 HitPos = new Vector3();
	private bool m_HomePitcherChange = false;
	private bool m_AwayPitcherChange = false;
	private int m_RunnerLeadValue = 1;
	public float fDistanceBatter = 1f;
	public bool m_pause = false;
	public CustomTimer m_bBuffPacketLock;
	public bool m_bBuffFailMessage = false;
	[HideInInspector]
	public GameObject m_UISystem = null;
	[HideInInspector]
	public GameObject m_Powder = null;

	public GameObject m_Powder2;

	public bool m_bNetworkAutoIntervention = false;
	public bool m_bChangePitcherByBtn = false;
	public bool m_bChangeBatterByBtn = false;
	public int m_PrecdictValue = 0;
	public bool HitPosSetting = false;
	public float HitPos_LH = 0;
	public float HitPos_LR = 0;
	public float HitPos_FORCE = 0;
	private bool m_bSkipSave = false;
	private bool m_bWaitingPacket = false;
	[HideInInspector]
	public CommentaryManager m_CommentaryManager = null;
	/// <summary>
	/// Applied to the global Time.timeScale in OnEnable, so the whole scene runs at 1.25x unless
	/// auto play forces 5x.
	/// </summary>
	public float timeScale = 1.25f;
	private bool m_bGotoWitnessMode = false;
	public bool m_bBackToHandPlay = false;
	private byte m_btWitnessModeCamera = 0;
	public GameObject PichingGuide;
	private GameObject m_Eff_Hit_Large;
	private GameObject m_Eff_Hit_Large_UIeffect;
	public bool m_bIsInGameTempBallPopupActive = false;
	public AISimulationManager m_CurSimulationManager = null;

	public override int GetClassType() { return (int)GAMEMANAGER_TYPE.eGMT_PLAY_MANAGER; }

	void OnEnable()
	{	
		// Time.timeScale is global in Unity, which is why OnDisable sets it back to 1.0 when the
		// scene goes away.
		Time.timeScale = timeScale;

		if(LeagueManager.bAutoPlay)
		{
			Time.timeScale = 5.0f;
		}
	}

	void OnDisable()
	{
		// Pairs with CreateBallCacheManager in Start, so the ball cache exists only while this
		// component is enabled.
		GlobalData.DestroyBallCacheManager();
		Time.timeScale = 1.0f;
	}

	public override void Destroy()
	{
		CommonSoundManager.Stop_Sound();
	}

	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
	}

	void Awake()
	{
		// Runs in Awake, before Start, so old popups are closed and the loading UI is up before
		// any scene objects are built; Start removes it on both success and failure.
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);
	}

	void Start () 
	{
		BroadcastPopupUI.ChangeScene();
		
		GameObject battedBallLog = GameObject.Find("BattedBallLog");
		if(battedBallLog != null)
			battedBallLog.SetActive(false);
		
		// Registers this manager globally before the helpers below are built and Initialize runs.
		GlobalData.SetGameManager( this );
		
		m_CommentaryManager = GameObject.Find("CommentaryManager").GetComponent<CommentaryManager>();
		m_CommentaryManager.Initialize();
		m_CommentaryManager.SetHDLSceneManager(this);

		
		GlobalData.g_bUseShadow = m_bUseShadow;
		// HDLHitScene is a plain object, not a component, so it receives the back-reference before
		// its own Start runs.
		m_HDLHitScene = new HDLHitScene();
		m_HDLHitScene.m_HDLSceneManager = this;
		m_HDLHitScene.Start();
		GlobalData.CreateBallCacheManager();
		m_TurnEndTimer = new CustomTimer();
		m_TurnEndTimer.Active = false;
		m_Minimap = new Minimap();
		m_Minimap.Initialize();
		m_MainUI = new HDLMainUI();
		m_MainUI.Initilaize();
		// One slot per HDLSCENE_UI_STATE value.
		m_UILayer = new GameObject[(int)HDLSCENE_UI_STATE.MAX];
		m_TBCManager = new TextBroadCastSceneManager();
		// Any exception from Initialize lands in the catch below. There the loading UI is still
		// removed and the method returns early, so the buff packet timer and DEAD_COLLIDER removal
		// run only after a successful initialize.
		try {
		Initialize();
		GameLoadingUI.DestoryGameLoadingUI();
		}
		#region Catch
		catch (System.Exception e)
		{
			Debug.LogError(e);
			
			// The cached player data is cleared on every failure, before the tutorial or
			// mode-specific recovery runs.
			GlobalData.GetPlayerCacheManager().ClearAll();
			
			// In a tutorial, the failure is logged and the tutorial back panel shows a table
			// string instead of an error popup.
			if (Singlton<TutoManager>.I.GetActive() == true)
			{
				Singlton<LogManager>.I.TutorialErrorLog(e);
				m_TutorialError = true;
				m_MainUI.m_TutoBack.SetActive(true);
				m_MainUI.m_TutoBack.transform.Find("Desc_0").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000357);
			}
			else
			{
				// Game modes other than league, match day and battle get only the log, the cache
				// clear and the pause.
				switch (GlobalData.g_eGameMode)
				{
				//리그전
				case (int)GAMEMODE.GAMEMODE_LEAGUE:
					{
						Singlton<LeagueManager>.I.ReagueReset(NETMANAGER);
					
						GamePopupUI.GameErrorPopup();
					}
					break;

				//경기모드
				case (int)GAMEMODE.GAMEMODE_MATCHDAY:
					{
						LogManager.ShowErrorLogPopup(220927, GameScene.SinglePlayMenuScene, e);
					
						// For match day, both the saved game data and the saved lineup are
						// deleted, so the broken game is not resumed.
						m_LevelManager.m_GameDataStorage.m_OnMatchDayGameDataDB.DeleteData();
						m_LevelManager.m_GameDataStorage.m_OnMatchdayGameLinupDB.DeleteData();
					}
					break;
					
				//배틀모드
				case (int)GAMEMODE.GAMEMODE_BATTLE:
					{
						LogManager.ShowErrorLogPopup(7000333, GameScene.SinglePlayMenuScene, e);
						
						Request_BattleModeGameReset();
						
						m_LevelManager.m_GameDataStorage.m_OnBattleModeGameDataDB.DeleteData();
						
					}
					break;
				}
			}
			// Set on every failure path, so the scene stays paused after a failed initialize.
			m_pause = true;

			GameLoadingUI.DestoryGameLoadingUI();
			return ;
		}
		#endregion
		
		m_bBuffPacketLock = new CustomTimer();
		#region 맵에있는 데드 콜라이드 검색후 제거
		// Removes a DEAD_COLLIDER object from the loaded map if one exists.
		GameObject obj = GameObject.Find("DEAD_COLLIDER");
		if (obj != null)
		{
			Destroy(obj);
		}
		#endregion
	}
	
	public string GetRunnerName(AIATK_PLAYER_ROLE role)
	{
		AIPlayer player = m_AIPlayerManager.GetBaseRunnerManager().GetPlayer( role );
		
		if (player == null)
		{
			// A role with no runner reads as "-", so callers can print it directly.
			return "-";
		}
		
		return player.m_AIPlayerData.GetPlayerCardBaseInfo().GetName();
	}

	public int GetStrikeCount()
	{
		return m_StrikeCount;
	}

	public int GetBallCount()
	{
		return m_BallCount;
	}

	public int GetInning()
	{
		return m_Inning;
	}
	
	/// <summary>
	/// Finds the LevelManager and NetManager objects and returns false if either component is
	/// missing. Only when both are present does it register this object as the network interface,
	/// set the current scene, send the scene notification and publish the level manager globally.
	/// </summary>
	bool AttachingLevelManager()
	{
		m_LevelManager = GameObject.Find( "LevelManager" ).GetComponent<s_LevelManager>();
		if( m_LevelManager == null )
			return false;
		
		NETMANAGER = GameObject.Find( "NetManager" ).GetComponent<s_NetManager>();
		if( NETMANAGER == null )
			return false;
		
		NETMANAGER.SetInterface( this );

		m_LevelManager.SetCurrentScene( GameScene.HitDefenceScene );

		_NOTIFY_GAME_SCENE();

		GlobalData.SetLevelManager( m_LevelManager );

		return true;
	}

	public void CalcBall()
	{
		m_HDLHitScene.CalcBallJu();	
	}

	public bool CheckDeadBall()
	{
		return m_HDLHitScene.CheckDeadBall();
	}

	public AIPlayerManager GetAIPlayerManager()
	{
		return m_AIPlayerManager;
	}

    public override void RJoystickOnPress(RJoyStick stick)
    {
        m_HDLHitScene.RJoystickOnPress(stick);
    }

    public override void RJoyStickOnRelease(RJoyStick stick)
    {
        m_HDLHitScene.RJoyStickOnRelease(stick);
    }

    public override void RJoyStickOnChange(RJoyStick stick)
    {
    }

    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
    {
    }

	/// <summary>
	/// A dead ball counts only when IsOverFence reports true; the status it returns then chooses
	/// the outcome. A ball that clears with no bounce is a home run. A ball with one bounce is a
	/// home run only if the position recorded for the zero-impact status is higher than 1;
	/// otherwise it is a two-base advance. Any other status is also a two-base advance.
	/// </summary>
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
		switch (reportType)
		{
		case OBJECT_REPORT_TYPE.eORT_BALL_DEAD:
			{
				BALL_PHYSICS_STATUS status;
				BallPhysics3 bp = go.GetComponent<BallPhysics3>();
				if(bp.IsOverFence(out status))
				{
					if (status == BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT)
					{
						m_HDLHitScene.StartHomeRunScene();
						m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN);
						// A grand slam is shown when runners on base plus runners already counted
						// home equals 3; for example, three runners on base and none home gives 3.
						// Any other sum shows a plain home run.
						if (  (m_AIPlayerManager.GetBaseRunnerCount() + GetHomeInRunnerCount()) == 3 )
						{
							m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_GRANDSLAM, false);
							HomeRun_Stick();
						}
						else
						{
							m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_HOMERUN, false);
							HomeRun_Stick();
						}

						// The home run sound plays only in the bottom half of an inning.
						if (m_InningType == INNING_TYPE.eIT_BOTTOM)
						{
							CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HOMERUN);
						}
					}
					else if (status == BALL_PHYSICS_STATUS.eBPS_1_IMPACT)
					{
						Vector3 pos = bp.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
						if (pos.y > 1f)
						{
							m_HDLHitScene.StartHomeRunScene();
							m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_HOMERUN);
							if (  (m_AIPlayerManager.GetBaseRunnerCount() + GetHomeInRunnerCount()) == 3 )
							{
								m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_GRANDSLAM, false);
								HomeRun_Stick();
							}
							else
							{
								m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_HOMERUN, false);
								HomeRun_Stick();
							}

							if (m_InningType == INNING_TYPE.eIT_BOTTOM)
							{
								CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_HOMERUN);
							}
						}
						else
						{
							m_HDLHitScene.StartBallDead();
							// A foul that goes dead leaves the advance type unset and shows no
							// two-base result.
							if( m_AIPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS )
							{
								m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE);
								m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_TWOBASE, false);
							}
						}
					}
					else
					{
						m_HDLHitScene.StartBallDead();
						if( m_AIPlayerManager.GetAIBallStatus() != AI_BALL_STATUS.eABS_FOUL_STATUS )
						{
							m_AIPlayerManager.SetAIBallDeadAdvanceType(AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_TWO_BASE);
							m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_TWOBASE, false);
						}
					}
				}
			}
			break;
		// Ball impacts are passed straight to the hit scene.
		case OBJECT_REPORT_TYPE.eORT_BALL_IMPACT:
			m_HDLHitScene.OnHitballImpact();
			break;
		}
	}

	/// <summary>
	/// A home run leaves nothing for the right stick to do, so it is hidden for the home run scene.
	/// </summary>
	void HomeRun_Stick()
	{
		m_MainUI.GetPlayUI().HideRightStick();
	}

	public string GetAttackTeamPlayerPositionString(AIPlayer aiPlayer)
	{
		return Utility.GetDefPositionString( m_AIPlayerManager.m_AttackTeam.GetPlayerPosition( aiPlayer ) );
	}
	
	public void SetDayLight(DAY_LIGHT_STATE dayLight)
	{
		GetComponent<DayLightManager>().SetDayLight( dayLight );
	}
	
	public void SetDomeStadium(bool bDome)
	{
		GetComponent<DayLightManager>().SetDome( bDome );
	}

	/// <summary>
	/// Innings 1 to 2 get noon, 3 to 7 sunset, and 8 to 12 night. Any other inning, such as 13,
	/// keeps the current lighting.
	/// </summary>
	public void CheckAndChangeDayLight()
	{
		switch (m_Inning)
		{
		case 1: case 2:
			SetDayLight(DAY_LIGHT_STATE.eDLS_NOON);
			break;
		case 3: case 4: case 5: case 6: case 7:
			SetDayLight(DAY_LIGHT_STATE.eDLS_SUNSET);
			break;
		case 8: case 9: case 10: case 11: case 12:
			SetDayLight(DAY_LIGHT_STATE.eDLS_NIGHT);
			break;
		}
	}

	/// <summary>
	/// Plays the inning-change presentation: shows the inning UI, updates lighting, saves game
	/// data, pulls the defenders off and resets the umpires' motion and the hit result display.
	/// </summary>
	public void OnEnterVisual()
	{
		CommonSoundManager.FadeOutSPECTATOR(true);
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.INNINGCHANGE );
		CheckAndChangeDayLight();
		SaveOnGameData();
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_INNING);
		m_AIPlayerManager.m_DefenseTeam.SetDefencePullOut();
		m_AIPlayerManager.m_JudgeManager.JudgeMotionforAll(PLAYER_MOTION_TYPE.ePMT_J_BASIC);
		m_HDLHitScene.m_SceneUI.SetActiveHitResult(false, HIT_RESULT_TYPE.eHRT_NONE, false);
	}

	public void OnCallBackBatterAdmission()
	{
		StartScene();	
	}

	public void OnCallBackPitcherAdmission()
	{
		PlayerAdmission();
	}

	public void OnCallBackScore()
	{
	}

	/// <summary>
	/// In the top half, control goes through StartGame. In the bottom half of an attack-type
	/// simulation without a chance cancel, the half goes to text broadcast when the user's team is
	/// not batting. Otherwise the pitcher is repositioned and live play starts with player
	/// admission.
	/// </summary>
	public void OnCallDefencePosition()
	{
		CommonSoundManager.StopBGM();
		switch (m_InningType )
		{
		case INNING_TYPE.eIT_TOP:
			{
				StartGame();
			}
			break;
		case INNING_TYPE.eIT_BOTTOM:
			{
				if ( m_CurSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_ATTACK
					&& m_CurSimulationManager.m_ChancePlayCancel == false)
				{
					m_CurSimulationManager.m_InningType = m_InningType;
					
					if (m_CurSimulationManager.IsMyTeamAttack() == false)
					{
						PlayToTBC(false);
						return;
					}
				}
				
				m_AIPlayerManager.m_DefenseTeam.SetRepositionPitcher();
				SetPlayGame();
				PlayerAdmission();
			}
			break;
		}
	}
	
	/// <summary>
	/// In an attack-type simulation, the text broadcast flag is raised when the user's team is not
	/// batting. Once the flag is set, StartTBC runs and the live setup is skipped; otherwise the
	/// scene switches from text broadcast back to play.
	/// </summary>
	public void StartGame()
	{
		if (m_CurSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_ATTACK)
		{
			m_CurSimulationManager.m_InningType = m_InningType;
			
			if (m_CurSimulationManager.IsMyTeamAttack() == false)
			{
				m_CurSimulationManager.m_TextBroadCast = true;
			}
		}
		
		if (m_CurSimulationManager.m_TextBroadCast == true)
		{
			StartTBC();
			return ;
		}
		
		TBCToPlay();
		m_AIPlayerManager.m_DefenseTeam.SetRepositionPitcher();
		SetPlayGame();
	}
		
	public AI_BALL_STATUS GetAIBallStatus()
	{
		return m_AIPlayerManager.GetAIBallStatus();
	}

	/// <summary>
	/// When text broadcast is set, both lineups are marked done and StartGame runs. In a
	/// chance-type game without a cancel, an empty scoring position sends play to text broadcast.
	/// Otherwise the lineup scene starts.
	/// </summary>
	public void OnCallBackGround()
	{
		if( m_CurSimulationManager.m_TextBroadCast== true )//시뮬모드:단축모드
		{
			m_CurSimulationManager.m_homeTeamLineUp = true;
			m_CurSimulationManager.m_awayTeamLineUp = true;
			StartGame();
		}
		else
		{
			if (m_CurSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_CHANCE
				&& m_CurSimulationManager.m_ChancePlayCancel == false
				&& m_AIPlayerManager.m_BaseRunnerManager.IsScoringPosition() == false)
			{
				PlayToTBC(false);
				return ;
			}
			
			m_HDLHitScene.StartLineUp();
		}
	}
	public void ActiveHomeInCamera( AIPlayer aiPlayer )
	{
		// Outer-role runners use the second home-in camera; all other roles use the first.
		if ( aiPlayer.GetAIRole() == AIPLAYER_ROLE.eAPR_OUTER )
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_HOMEIN_CAMERA2 );
		else
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_HOMEIN_CAMERA1 );
	}
	public void CheckActiveBroadCastCamera( AIPlayer aiPlayer )
	{
		// Returns to the broadcast camera only when a home-in camera is active, so other camera
		// views are left alone.
		if ( m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA1 || m_HDLHitScene.m_CameraManager.GetCurrCameraType() == eCameraType.eCT_HOMEIN_CAMERA2 )
			m_HDLHitScene.m_CameraManager.ActiveCamera( eCameraType.eCT_BROADCASTCAMERA );
	}

	/// <summary>
	/// Called at the change of sides. It swaps the batter and pitcher play types and zeroes the
	/// on-screen count; the count fields themselves were cleared earlier in GameEndCheck. It also
	/// finishes the inning change in AIPlayerManager, updates lighting, unloads unused assets and
	/// starts a new turn.
	/// </summary>
	public void OnCallBackVisual()
	{
		switch( m_PlayType )
		{
		case PLAY_SCENE_TYPE.ePST_BATTER:
			SetPlayType(PLAY_SCENE_TYPE.ePST_PITCHER);
			break;
		case PLAY_SCENE_TYPE.ePST_PITCHER:
			SetPlayType(PLAY_SCENE_TYPE.ePST_BATTER);
			break;
		}

		CommonSoundManager.StopBGM();
		m_MainUI.SetTeamActive((int)m_InningType);
		m_MainUI.SetBallCount(0);
		m_MainUI.SetStrikeCount(0);
		m_MainUI.SetOutCount(0);
		m_AIPlayerManager.EndChangeInning();
		CheckAndChangeDayLight();
		Resources.UnloadUnusedAssets();
		StartTurn(true, true);
	}

	public void OnCallBackFoulBall()
	{
		// A foul never gives strike three: with two strikes the count stays at 2.
		if (m_StrikeCount < 2)
		{
			IncStrikeCount();
		}
		m_HDLHitScene.StartCalcPitching();
	}

	public void OnCallBackBuntOut()
	{
		// Unlike a foul, a bunt out raises the strike count with no limit, so a two-strike count
		// becomes 3 and counts as strike three.
		IncStrikeCount();
		
		m_HDLHitScene.StartCalcPitching();
		//방망이 든채로 아웃.
		m_AIPlayerManager.m_BattingInfo.m_Hitter.m_hitResult = AI_HIT_RESULT.eAHR_STRIKEOUT;
		
		AIPlayer aiRunner = m_AIPlayerManager.m_BaseRunnerManager.GetPlayer( AIATK_PLAYER_ROLE.eAAPR_HITTER );
		// The batter is recorded as a strikeout, taken out of the runner roles, sent through
		// OutProcess and removed from the minimap.
		m_AIPlayerManager.m_BaseRunnerManager.RunnerOut( AIATK_PLAYER_ROLE.eAAPR_HITTER );
		aiRunner.OutProcess();
			
		RemoveFromMinimap( aiRunner );
	}
	
	public void OnCallBackBallDead()
	{
		// A foul that went dead resets the batter and runners and recalculates the pitch; any
		// other dead ball moves runners to their awarded bases first.
		if ( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS )
		{
			if (m_StrikeCount < 2)
			{
				IncStrikeCount();
			}
			
			// The foul flag stops the foul result and sound from repeating while it stays set.
			if (!m_HDLSceneFlagData.IsFlagFoul())
			{
				m_HDLSceneFlagData.SetFlagFoul();
				m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL, false);
				
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_FOUL);
			}
			
			m_AIPlayerManager.InitilaizeResetHitter();
			m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset();
			m_HDLHitScene.StartCalcPitching();

		}
		else
		{
			m_AIPlayerManager.AdjustBallDeadRunnerPos();
			
			// Any runner who crossed home sends play to the score scene; otherwise a new turn
			// starts.
			if( GetHomeInRunnerCount() != 0 )
				m_HDLHitScene.StartScore();
			else
				StartTurn(false, true);
		}
	}
	
	public void OnCallBackDeadBall()
	{
		SetDeadBall();
	}
	
	/// <summary>
	/// Chooses what follows user control from the ball status. For runner hold, steal and base on
	/// balls, a third out goes to the out calculation. Otherwise the home-in and out lists are
	/// cleared before the next scene. Any other status always goes to the out calculation.
	/// </summary>
	public void OnCallBackUserControlWait()
	{
		if ( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS )
		{
			if (m_StrikeCount < 2)
			{
				IncStrikeCount();
			}
			
			if (!m_HDLSceneFlagData.IsFlagFoul())
			{
				m_HDLSceneFlagData.SetFlagFoul();
				m_HDLHitScene.m_SceneUI.SetActiveHitResult(true, HIT_RESULT_TYPE.eHRT_FOUL, false);
				
				CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_FOUL);
			}
			
			m_AIPlayerManager.InitilaizeResetHitter();
			m_AIPlayerManager.m_BaseRunnerManager.SetRunnerPositionReset();
			m_HDLHitScene.StartCalcPitching();
		}
		else
		if ( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS )
		{
			if( GetOutCount() == 3 )
				StartCalcOut();
			else
			{
				m_AIPlayerManager.AdjustRunnerPos(false, true);	
				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				m_AIPlayerManager.InitilaizeResetHitter();
				StartScene();
			}
		}
		else
		if ( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS )
		{
			if( GetOutCount() == 3 )
				StartCalcOut();
			else
			{
				m_AIPlayerManager.AdjustRunnerPos(false, true);
				
				// On a steal during a walk or hit-by-pitch, the forced runners are also moved up.
				if (m_HDLHitScene.m_PlayerBatter.m_hitResult == AI_HIT_RESULT.eAHR_BALLS ||
					m_HDLHitScene.m_PlayerBatter.m_hitResult == AI_HIT_RESULT.eAHR_HITBYPITCH)
				{
					m_AIPlayerManager.AdjustRunnerPosBaseOnBalls();
				}
				
				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				m_AIPlayerManager.InitilaizeResetHitter();
				m_HDLHitScene.StartCalcPitching();
			}
		}
		else
		if ( m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_BASE_ON_BALLS_STATUS )
		{
			if( GetOutCount() == 3 )
				StartCalcOut();
			else
			{
				GlobalData.DestroyAllBall();
				m_AIPlayerManager.m_BaseRunnerManager.ClearHomeInPlayer();
				m_AIPlayerManager.m_BaseRunnerManager.ClearOutPlayer();
				SetBaseOnBalls();
			}
		}
		else
		{
			StartCalcOut();	
		}
	}
	
	public void AdjustForceRunner()
	{
		// Acts only while the pitcher scene is in its throw-wait state; in any other state,
		// calling it does nothing.
		if ( m_HDLHitScene.m_SceneState.GetSceneState() == (int)PITCHER_SCENESTATE.ePS_THROW_WAIT )
		{
			m_AIPlayerManager.AdjustForceRunner();
			
			if( GetHomeInRunnerCount() != 0 )
				m_HDLHitScene.StartScore();
			else
				StartTurn(false, true);
		}
	}

	#region 각스캔 접근
	public void OnEnterGround()
	{
		SetDayLight(DAY_LIGHT_STATE.eDLS_NOON);
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_LINEUP);
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.LINEUPUI_OPENNING );
	}
	
	public void OnEnterLineUp()
	{
		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			// The user's team fields in the top half when at home and in the bottom half when
			// away, so only then is its defensive position checked.
			if (GlobalData.IsMyHomeGround())
			{		
				MyTeamDefencePositionCheck();
			}
		}
		else
		if (m_InningType == INNING_TYPE.eIT_BOTTOM)
		{
			if (!GlobalData.IsMyHomeGround())
			{		
				MyTeamDefencePositionCheck();
			}
		}

		AIPlayer player = m_AIPlayerManager.GetHitter();
		// The batter waits at x = -15 in the top half and x = 15 in the bottom half.
		player.SetPosition(new Vector3((m_InningType==INNING_TYPE.eIT_TOP)?-15:15, 0, 0));
		player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT2);
	}

	public void OnEnterLineUp2()
	{
		AIPlayer player = m_AIPlayerManager.GetHitter();
		player.PlayAnimation(PLAYER_MOTION_TYPE.ePMT_B_WAIT2);
		m_AIPlayerManager.m_DefenseTeam.InitializeDefPosition();
	}
	
	public void OnEnterLineUp3()
	{
		m_AIPlayerManager.m_DefenseTeam.SetDefenderWait2Motion();
	}
	
	public void OnEnterDefencePosition()
	{
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION );
	}
	
	public void OnEnterScore()
	{
		// The away team bats in the top half, so a home user hears the enemy-score line there and
		// the my-score line in the bottom half.
		if ( m_InningType == INNING_TYPE.eIT_TOP )
		{
			if (GlobalData.g_bMyHomeGround)
			{
				//내가 home이면 BS_ENEMY_SCORE
				m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_ENEMY_SCORE);
			}
			else
			{
				//내가 away이면 BS_MY_SCORE
				m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_MY_SCORE);
			}
		}
		else if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			if (GlobalData.g_bMyHomeGround)
			{
				//내가 home이면 BS_MY_SCORE
				m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_MY_SCORE);
			}
			else
			{
				//내가 away이면 BS_ENEMY_SCORE
				m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_ENEMY_SCORE);
			}
		}
		
		// The score sound depends only on the half: bottom uses the home sound and top the away
		// sound.
		if ( m_InningType == INNING_TYPE.eIT_BOTTOM )
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SCORE);
		}
		else
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SCORE_AWAY);
		}
		m_MainUI.ShowUI_ScoreBoard();
	}
	
	public void OnEnterGameResult()
	{
		m_MainUI.ShowUI( HDLSCENE_UI_STATE.GAMERESULT );
		m_AIPlayerManager.m_DefenseTeam.SetDefencePullOut();
		
		PlayToTBCPitcherInfo();
		
		// The scene scores are copied into the simulation teams, then GameResult writes the final
		// scores back through its out parameters before the game is saved.
		m_CurSimulationManager.m_Team[(byte)TEAM_TYPE.eTM_HOME].m_Score = m_HomeTeamPoint;
		m_CurSimulationManager.m_Team[(byte)TEAM_TYPE.eTM_AWAY].m_Score = m_AwayTeamPoint;
		m_CurSimulationManager.GameResult(out m_HomeTeamPoint, out m_AwayTeamPoint);
		if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
		{
			// In league mode, the pitcher mission check uses the user's team: home when playing at
			// home, away otherwise.
			AISimulationTeam team = m_CurSimulationManager.m_Team[GlobalData.IsMyHomeGround()?(byte)TEAM_TYPE.eTM_HOME:(byte)TEAM_TYPE.eTM_AWAY];
			Singlton<LeagueManager>.I.LeagueMission.CheckCompletePitcherRecord(team.m_Pitcher, false);
		}
		
		SaveOnGameData();
		
		m_CommentaryManager.PlayCommentary(COMMENTATOR_SITUATION.eBS_CLOSING, true);
	}

	public void OnEnterStealBase()
	{
		// Stealing, prepare and predict all start the same runner action at the pitching phase;
		// throw end stops it.
		m_AIPlayerManager.OnEnterPitching_RunnerAction();
	}

	public void OnEnterPrepare()
	{
		m_AIPlayerManager.OnEnterPitching_RunnerAction();
	}
	
	public void OnEnterPredict()
	{
		m_AIPlayerManager.OnEnterPitching_RunnerAction();
	}

	public void OnEnterThrowEnd()
	{
		m_AIPlayerManager.OnExitPitching_RunnerAction();
	}

	public void OnEnterCalcPitching()
	{
		// A count above 2 means strike three and adds an out. A third out goes to GameEndCheck;
		// otherwise the count is cleared and the turn ends without a change of sides.
		if (m_StrikeCount > 2)
		{
			AddOutCount(true);
			
			if (m_OutCount > 2)
			{
				GameEndCheck();
			}
			else
			{
				ClearBallCount();
				StartEndTurn(false);
			}
		}
		else
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
		{
			StartScene();
		}
		else
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_STEAL_STATUS)
		{
			StartScene();
		}
	}

	public void OnEnterCalcOut()
	{
		// Only a third out needs the game-end check; fewer outs end the turn within the same half.
		if (m_OutCount > 2)
		{
			GameEndCheck();
		}
		else
		{
			StartEndTurn(false);
		}
	}

	public void OnEnterUserControlWait()
	{
		m_HDLHitScene.StartUserControlWait();
	}
	
	public void OnEnterFoulBall()
	{
		m_HDLHitScene.StartFoulBall();
	}

	public void OnEnterBuntOut()
	{
		m_HDLHitScene.StartBuntOut();
	}

	#endregion

	#region 경기 체크

	public bool IsGameEnd()
	{
		// Example with m_nEndInning 9: before the 9th it is always false. In the top of the 9th or
		// later it is true only when home leads. In the bottom half any difference in score ends
		// the game, and a tie plays on.
		if ( m_Inning >= m_nEndInning )
		{
			if ( m_InningType == INNING_TYPE.eIT_TOP )
			{
				if ( m_HomeTeamPoint > m_AwayTeamPoint )
				{
					return true;
				}
			}
			else
			{
				if ( m_HomeTeamPoint != m_AwayTeamPoint )
				{
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Runs on the third out. A finished game goes to the result; otherwise the half inning
	/// changes: the count and the outs are cleared and the inning moves on before StartEndTurn
	/// saves, so a reload starts from the new half.
	/// </summary>
	void GameEndCheck()
	{
		if (IsGameEnd())
		{
			GameResult();
			return;
		}

		ClearBallCount();
		ClearOutCount();
		AddInnigCount();
		StartEndTurn(true);
	}
	#endregion


	#region 버튼제어
	public void ActiveHold(AIBASE_PLAYER_ROLE aiBase)
	{
		// The crowd sound plays only when the home team is batting.
		if( m_homeTeamUID == GetAIPlayerManager().m_AttackTeam.GetTeamID() )
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_SPECTATOR_CROWD3);

		// Holds the runner, clears the bad-release flag and waits for user control.
		m_AIPlayerManager.ActiveRunnerHold(aiBase);
		m_HDLHitScene.m_SceneState.isBadRelease = false;
		OnEnterUserControlWait();
	}

	public void ActiveStealThrow()
	{
		// An AI defence throws at once; a user defence only gets ready to throw.
		if ( IsDefencePlayByAI() )
			m_AIPlayerManager.ActiveStealThrowAI();
		else
			m_AIPlayerManager.ActiveStealThrowReady();
		OnEnterUserControlWait();
	}

	public void ActiveThrow(AIBASE_PLAYER_ROLE aiBase)
	{
		// Throws are ignored on a foul, at three outs, or with no runners; while runners hold, a
		// specific base is required.
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
			return;
		if (m_OutCount == 3)
			return;
		if (m_AIPlayerManager.m_BaseRunnerManager.IsEmptyRunner())
			return;
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_RUNNER_HOLD_STATUS)
		{
			if ( aiBase == AIBASE_PLAYER_ROLE.eABPR_NONE )
				return;
		}

		// If AIPlayerManager accepts the throw, play waits for user control; otherwise the base is
		// passed to SetToThrowThrow.
		if ( m_AIPlayerManager.ActiveThrow(aiBase) )
				OnEnterUserControlWait();
		else
			m_AIPlayerManager.SetToThrowThrow(aiBase);
	}
	
	public void ActiveRun(AI_BASE_RUNNING aiBase)
	{
		// Running is blocked on a foul, once OnReport has set a home run or two-base advance type,
		// or at three outs.
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
			return;
		if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
			return;
		if (m_OutCount == 3)
			return;
		
		if ( m_AIPlayerManager.ActiveRun(aiBase) )
			OnEnterUserControlWait();
	}
	
	public void ActiveBackRun(AI_BASE_RUNNING aiBase)
	{
		// Uses the same checks as ActiveRun: no back-running on a foul, after a dead-ball advance
		// is set, or at three outs.
		if (m_AIPlayerManager.GetAIBallStatus() == AI_BALL_STATUS.eABS_FOUL_STATUS)
			return;
		if (m_AIPlayerManager.GetAIBallDeadAdvanceType() != AI_BALL_DEAD_ADVANCE_TYPE.eABDAT_NONE)
			return;
		if (m_OutCount == 3)
			return;
		
		if ( m_AIPlayerManager.ActiveBackRun(aiBase) )
			OnEnterUserControlWait();
	}
	#endregion
	
	/// <summary>
	/// Set only in Start's catch when initialization fails during a tutorial.
	/// </summary>
	bool m_TutorialError = false;
	public GameObject m_TutorialRoot;
	private bool bGameEnd;
}
