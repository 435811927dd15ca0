/*
 * Coordinates the in-game UI by owning the sub-UIs for scene change, lineup, play, inning change
 * and game result, plus three popups, and forwarding game events to them. The caller runs
 * Initilaize, then InitData, then OnEnter, and calls Update once per frame. ShowUI and ExitUI
 * track one full-screen state in m_eState, and each ShowUI closes the previous state's UI before
 * opening the next. The ShowUI_ play-phase methods hide and show sub-UIs, reload the pitch count
 * from the current pitcher's daily record, and show or hide the career mission UI. The mission UI
 * is created only for league games that are not all-star games, so every use of it checks for
 * null.
 */
using UnityEngine;

public class HDLMainUI
{

	//=====	Pop-Up	=====
	private HDLMainPopUp			m_MainPopUp;
	private HDLOptionPopUp			m_OptionPopUp;
	private HDLChangePlayerPopUp	m_ChangePlayerPopUp;

	//=====	Sub-UI	=====
	private HDLChangeSceneUI	m_ChangeSceneUI		=	new HDLChangeSceneUI();
	private HDLLineUpUI			m_LineUpUI			=	new HDLLineUpUI();
	[HideInInspector]
	public HDLPlayUI			m_PlayUI			=	new HDLPlayUI();
	private HDLInningChangeUI	m_InningChangeUI	=	new HDLInningChangeUI();
	private HDLGameResultUI		m_GameResultUI		=	new HDLGameResultUI();
	
	// 커리어 미션 UI
	public CareerMissionUI		m_MissionUI;
	
	/// <summary>
	/// LINEUPUI_NONE has no case in ExitUI or ShowUI, so the first ExitUI call does nothing.
	/// </summary>
	private HDLSCENE_UI_STATE	m_eState			=	HDLSCENE_UI_STATE.LINEUPUI_NONE;
	
	/// <summary>
	/// The play groups are switched on and off together by OnEnter and OnExit.
	/// </summary>
	private GameObject m_Top;
	
	private GameObject m_Top_B;
	private GameObject m_Top_TL;
	private GameObject m_Top_TR;
	private GameObject m_Top_BL;
	private GameObject m_Top_BR;
	private GameObject m_Top_R;
	
	/// <summary>
	/// While true, OnBackBtn returns at once; the play UI sets it through the SetBackLock callback.
	/// </summary>
	private bool m_backLock	=false;

	/// <summary>
	/// Set true by the first batter or pitcher admission; nothing in this class sets it back to
	/// false. ShowUI_Prepare shows side info only once it is true.
	/// </summary>
	public bool m_Change = false;

	/// <summary>
	/// Tutorial reward popups are found and hidden during Initilaize, so they must be active in the
	/// scene when it runs.
	/// </summary>
	public GameObject m_TutoReward;
	public GameObject m_TutoBack;

	public HDLMainUI()
	{
		
	}

	public void Initilaize()
	{
		//=====	Sub-UI	=====
		m_ChangeSceneUI.Initialize();
		m_LineUpUI.Initialize();
		// Hands SetBackLock to the play UI so it can lock the back button.
		m_PlayUI.Initialize(SetBackLock);
		m_InningChangeUI.Initialize();
		m_GameResultUI.Initialize();

		//=====	with NGUI object	=====
		m_Top		=	GameObject.Find("PlayGroup");

		
		m_Top_B		=	GameObject.Find("PlayGroup(B)");
		m_Top_TL	=	GameObject.Find("PlayGroup(TL)");
		m_Top_TR	=	GameObject.Find("PlayGroup(TR)");
		m_Top_BL	=	GameObject.Find("PlayGroup(BL)");
		m_Top_BR	=	GameObject.Find("PlayGroup(BR)");
		m_Top_R		=	GameObject.Find("PlayGroup(R)");
		
		m_TutoReward = GameObject.Find("RewardInfoPopUp");
		m_TutoReward.SetActive(false);

		m_TutoBack = GameObject.Find("RewardBackPopUp");
		m_TutoBack.SetActive(false);

	}
	
	public void InitData()
	{
		m_PlayUI.InitData();
		m_GameResultUI.InitData();
		
		// Only league games that are not all-star games get a mission UI; otherwise m_MissionUI
		// keeps its current value, null by default.
		if(GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE && LeagueManager.LeagueInfo.IsAllStarGame() == false
		  )
		{
			m_MissionUI = ICreate.Create<CareerMissionUI>("Anchor", "UI/PlayGame/CareerMission");
			// Hidden right after creation; later play phases show it.
			m_MissionUI.OnExit();
		}
	}

	public void OnEnter()
	{
		m_Top.SetActive(true);
		
		m_Top_TL.SetActive(true);
		m_Top_TR.SetActive(true);
		m_Top_BL.SetActive(true);
		m_Top_BR.SetActive(true);
		m_Top_B.SetActive(true);
		m_Top_R.SetActive(true);

		m_PlayUI.OnEnter();
		m_GameResultUI.OnEnter();
	}
	
	public void OnExit()
	{
		// Closes the current state's UI but leaves m_eState unchanged.
		ExitUI(m_eState);
		m_GameResultUI.OnExit();

		m_Top.SetActive(false);

		m_Top_TL.SetActive(false);
		m_Top_TR.SetActive(false);
		m_Top_BL.SetActive(false);
		m_Top_BR.SetActive(false);
			
		m_Top_B.SetActive(false);
		m_Top_R.SetActive(false);
		
		if(m_MissionUI != null)
		{
			m_MissionUI.Hide();
		}
	}
	
	
	public void Update()
	{
		m_PlayUI.Update();
		m_GameResultUI.Update();
	}
	
	public void UpdateMatchDayPoint(MATCHDAYRECORD eType)
	{
		m_PlayUI.UpdateMatchDayPoint(eType);
	}
	
	public void ShowUI_TurnEnd()
	{
		m_PlayUI.ShowUI_TurnEnd();
	}
	
	public void ShowUI_WitnessMode()
	{
		// The board is hidden through the scene-change UI before the other sub-UIs are closed.
		m_ChangeSceneUI.OnBoardExit(m_PlayUI);
		m_PlayUI.OnExit();
		
		m_LineUpUI.OnExit();
		m_InningChangeUI.OnExit();
		m_GameResultUI.OnExit();
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		// The pitch count label is reloaded from the current pitcher's daily PITCHCOUNT record.
		SetPitchCount ( sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) );
		m_PlayUI.ShowUI_WitnessMode();
		sceneMgr.ShowMinimapGroup(true);
		m_PlayUI.ShowSideInfo(false, true);
		
		if(m_MissionUI != null)
		{
			// The mission UI is refreshed with -1 and shown again in witness mode.
			m_MissionUI.SetData(sceneMgr.m_PlayType, -1);
			m_MissionUI.OnEnter();
		}
	}
	
	public void ShowUI_BatterAdmission(AIPlayer player)
	{
		m_ChangeSceneUI.BatterAdmission(player);
		m_PlayUI.OnExit();

		m_LineUpUI.OnExit();
		m_InningChangeUI.OnExit();
		m_GameResultUI.OnExit();	
		if(m_Change == false)
			m_Change = true;

		// 커리어 미션 텍스트 끄기
		if(m_MissionUI != null)
			m_MissionUI.OnExit();
		
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		// 커리어 미션 텍스트 정보 받아오기
		if (m_MissionUI != null)
		{
			// Mission data is reloaded only in a top inning away from home or a bottom inning at
			// home. For example, a top inning with g_bMyHomeGround true skips the reload.
			bool bVisitMission = true;
			if(sceneMgr.m_InningType == INNING_TYPE.eIT_TOP)
			{
				if(GlobalData.g_bMyHomeGround == true)
				{
					bVisitMission = false;
				}
			}
			else
			{
				if(GlobalData.g_bMyHomeGround == false)
				{
					bVisitMission = false;
				}
			}
		
			if(bVisitMission == true)
			{
				m_MissionUI.SetData(sceneMgr.m_PlayType, -1);
			}
		}

	}
	
	public void ShowUI_PitcherAdmission(AIPlayer player)
	{
		m_ChangeSceneUI.PitcherAdmission(player);
		m_PlayUI.OnExit();
		if(m_MissionUI!=null)
			m_MissionUI.OnExit();
		
		m_LineUpUI.OnExit();
		m_InningChangeUI.OnExit();
		m_GameResultUI.OnExit();
		
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		SetPitchCount ( sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) );
		// A zero pitch count marks the pitcher's first appearance today, so the flags are set
		// without checking them first.
		if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) == 0)
		{
			//	경쟁디비전 하루1회만 카운트
			if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetCardType()==1)
			{
				sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.COMPETE_IN, 1 ,false);
			}
			
			// STARTING_COUNT is set only if the current pitcher's card ID matches the away or home
			// starting pitcher's UID.
			if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetCardID() == sceneMgr.GetAIPlayerManager().m_PitcherInfo.m_AwayStartPitcher.GetCardBaseInfo().GetUID() )
			{
				sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT, 1 ,false);
			}
			else if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetCardID() == sceneMgr.GetAIPlayerManager().m_PitcherInfo.m_HomeStartPitcher.GetCardBaseInfo().GetUID() )
			{
				sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT, 1 ,false);
			}
		}
		else
		{
			//	경쟁디비전 하루1회만 카운트
			if( sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetCardType()==1 && 0 == sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.COMPETE_IN)  )
			{
				sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.COMPETE_IN, 1 ,false);
			}
			
			if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetCardID() == sceneMgr.GetAIPlayerManager().m_PitcherInfo.m_AwayStartPitcher.GetCardBaseInfo().GetUID() )
			{
				if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT) == 0)
					sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT, 1 ,false);
			}
			else if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetCardID() == sceneMgr.GetAIPlayerManager().m_PitcherInfo.m_HomeStartPitcher.GetCardBaseInfo().GetUID() )
			{
				if(sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT) ==0)
					sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().SetTodayRecordValue( PLAYERCARD_RECORD.STARTING_COUNT, 1 ,false);
			}
		}
		if(m_Change == false)
			m_Change = true;
	}
	
	public void ShowUI_StealBase()
	{
		m_ChangeSceneUI.OnBoardExit(m_PlayUI);
		m_InningChangeUI.OnExit();
		m_GameResultUI.OnExit();
		
		m_PlayUI.ShowUI_StealBase();
		
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		SetPitchCount ( sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) );
		
		// 커리어 미션텍스트 다시 보여주기
		if(m_MissionUI!=null)
			m_MissionUI.OnEnter();
		// The defence formation list is hidden on the minimap during a steal.
		sceneMgr.m_Minimap.ShowDefenceFormationList(false);
	}
	
	public void ShowUI_Throw()
	{
		m_PlayUI.ShowUI_Throw();
	}
	
	public void ShowUI_ThrowMotion()
	{
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		// In witness play the throw-motion UI is skipped and the mission UI stays as it is.
		if(sceneMgr.m_PlayType != PLAY_SCENE_TYPE.ePST_WITNESS)
		{
			m_PlayUI.ShowUI_ThrowMotion();
			
			if(m_MissionUI != null)
				m_MissionUI.OnExit();
		}
	}
	public void ShowCareerPlayPopup(AISimulationPlayer player)
	{
		if(m_MissionUI != null)
			m_MissionUI.OnMissionPlayPopup(player);

	}
	/// <summary>
	/// Returns false when no mission UI exists.
	/// </summary>
	public bool IsCareerPlayPopup()
	{
		if(m_MissionUI != null)
			return  m_MissionUI.PlayPopup.gameObject.activeSelf;
		else
			return false;
	}
	public void ShowUI_ThrowEnd(bool strike)
	{
		m_PlayUI.ShowUI_ThrowEnd(strike);
	}
	
	public void ShowUI_CalcPitching()
	{
		m_PlayUI.ShowUI_CalcPitching();
	}
	
	public void ShowUI_BroadCastCamera()
	{
		m_PlayUI.ShowUI_BroadCastCamera();
		if(m_MissionUI != null)
			m_MissionUI.OnExit();
	}
	
	public void ShowUI_HomeRunCamera()
	{
		m_PlayUI.ShowUI_HomeRunCamera();
	}
	
	public void ShowUI_ThrowTiming()
	{
		m_PlayUI.ShowUI_ThrowTiming();
		if(m_MissionUI != null)
			m_MissionUI.OnExit();
	}
	
	public void ShowUI_ScoreBoard()
	{
		m_GameResultUI.ShowScore();	
	}
	
	public void ShowUI_Prepare(bool bShowPrepare = true)
	{
		m_InningChangeUI.OnExit();
		//스트라이크가 All O 였을경우 초기화 해줍니다.
		m_ChangeSceneUI.OnBoardExit(m_PlayUI);

		// With false, only the prepare screen is skipped; the mission, result and pitch count
		// updates still run.
		if(bShowPrepare == true)
			m_PlayUI.ShowUI_Prepare();

		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		if (m_MissionUI!=null)
		{
			m_MissionUI.SetData(sceneMgr.m_PlayType, -1);
			m_MissionUI.OnEnter();
		}
		m_GameResultUI.OnExit();
		
		SetPitchCount ( sceneMgr.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue( PLAYERCARD_RECORD.PITCHCOUNT ) );
		// Side info is shown only after a batter or pitcher admission has set m_Change.
		if(m_Change == true)
			m_PlayUI.ShowSideInfo(true, true);
	}

	public void ShowUI_ControlWait()
	{
		m_PlayUI.ShowUI_ControlWait();
	}
	
	public void ShowUI_DeadBall()
	{
		m_PlayUI.ShowUI_DeadBall();
	}

	/// <summary>
	/// 인덱스 UI를 닫습니다.
	/// </summary>
	/// <param name="eType">닫을 UI의 종류입니다.</param>
	public void ExitUI(HDLSCENE_UI_STATE eType)
	{
		// States without a case, including LINEUPUI_NONE, close nothing.
		switch (eType)
		{
		case HDLSCENE_UI_STATE.LINEUPUI_OPENNING:
			m_ChangeSceneUI.OnExit(HDLSCENE_UI_STATE.LINEUPUI_OPENNING);
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION:
			m_LineUpUI.OnExit(HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION);
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP:
			m_LineUpUI.OnExit(HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP);
			break;
		case HDLSCENE_UI_STATE.INNINGCHANGE:
			m_InningChangeUI.OnExit(HDLSCENE_UI_STATE.INNINGCHANGE);
			break;
		case HDLSCENE_UI_STATE.GAMERESULT:
			m_GameResultUI.OnExit(HDLSCENE_UI_STATE.GAMERESULT);
			break;
		case HDLSCENE_UI_STATE.INNINGCONTINUE:
			m_GameResultUI.OnExit(HDLSCENE_UI_STATE.INNINGCONTINUE);
			break;
		}
	}

	/// <summary>
	/// 인덱스 UI를 보여줍니다.
	/// </summary>
	/// <param name="eType">보여줄 UI의 종류입니다.</param>
	public void ShowUI(HDLSCENE_UI_STATE eType)
	{
		// The old state is closed before m_eState is overwritten. Calling ShowUI with the current
		// state closes that UI and then opens it again.
		ExitUI(m_eState);

		m_eState = eType;

		switch (m_eState)
		{
		case HDLSCENE_UI_STATE.LINEUPUI_OPENNING:
			m_ChangeSceneUI.OnEnter(HDLSCENE_UI_STATE.LINEUPUI_OPENNING);
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION:
			m_LineUpUI.OnEnter(HDLSCENE_UI_STATE.LINEUPUI_DEFENCEPOSITION);
			m_GameResultUI.OnExit();
			break;
		case HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP:
			m_LineUpUI.OnEnter(HDLSCENE_UI_STATE.LINEUPUI_LINEUPGROUP);
			break;
		case HDLSCENE_UI_STATE.INNINGCHANGE:
			m_InningChangeUI.OnEnter(HDLSCENE_UI_STATE.INNINGCHANGE);
			// Entering an inning change also closes the play UI and the result UI.
			m_PlayUI.OnExit();
			m_GameResultUI.OnExit();
			break;
		case HDLSCENE_UI_STATE.GAMERESULT:
			m_GameResultUI.OnEnter(HDLSCENE_UI_STATE.GAMERESULT);
			break;
		case HDLSCENE_UI_STATE.INNINGCONTINUE:
			m_GameResultUI.OnEnter(HDLSCENE_UI_STATE.INNINGCONTINUE);
			break;
		}
	}

	/// <summary>
	/// 팝업을 보여줍니다.
	/// </summary>
	/// <param name="eType">보여줄 팝업의 종류입니다.</param>
	public void ShowPopUp(HDL_POPUP eType)
	{
		// HDL_POPUP values other than OPTION, MAIN and CHANGEPLAYER do nothing.
		if (eType == HDL_POPUP.OPTION)
		{
			if (m_OptionPopUp == null)
			{
				m_OptionPopUp = ICreate.Create<HDLOptionPopUp>("PopUp", "UI/PlayGame/OptionPopUp");
			}

			m_OptionPopUp.OnEnter();
		}
		else if (eType == HDL_POPUP.MAIN)
		{
			if (m_MainPopUp == null)
			{
				m_MainPopUp = ICreate.Create<HDLMainPopUp>("PopUp", "UI/PlayGame/MainMenuPopUp");
			}
			// The play UI's stick is cancelled before the main menu opens.
			m_PlayUI.CancelStick();
			m_MainPopUp.OnEnter();

		}
		else if (eType == HDL_POPUP.CHANGEPLAYER)
		{
			if (m_ChangePlayerPopUp == null)
			{
				m_ChangePlayerPopUp = ICreate.Create<HDLChangePlayerPopUp>("PopUp", "UI/PlayGame/ChangePlayerPopUp");
			}
			
			m_ChangePlayerPopUp.OnEnter();
		}
	}

	public void SetBackLock(bool bLock)
	{
		m_backLock = bLock;
	}

	/// <summary>
	/// Checks in order: the lock, then the option popup, which is closed without stopping, then the
	/// change-player popup, which is closed and returns. The main menu is then toggled. For
	/// example, with the option popup and main menu both open, one press closes both and clears the
	/// pause.
	/// </summary>
	public void OnBackBtn()
	{
		if(m_backLock == true)
			return;

		if (m_OptionPopUp != null)
		{
			if (m_OptionPopUp.gameObject.activeSelf == true)
			{
				m_OptionPopUp.OnExit();
			}
		}

		if (m_ChangePlayerPopUp != null)
		{
			if (m_ChangePlayerPopUp.gameObject.activeSelf == true)
			{
				m_ChangePlayerPopUp.OnClose();
				return;
			}
		}

		// The main menu popup is created on first need so it can be toggled.
		if (m_MainPopUp == null)
		{
			m_MainPopUp = ICreate.Create<HDLMainPopUp>("PopUp", "UI/PlayGame/MainMenuPopUp");
		}
		
		if (m_MainPopUp.gameObject.activeSelf == true)
		{
			m_MainPopUp.OnExit();
			
			//정지됐던 상태 풀어줍니다.
			HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
			// Closing the main menu clears the scene manager's pause flag.
			sceneMgr.m_pause = false;
		}
		else
		{
			m_PlayUI.CancelStick();

			m_MainPopUp.OnEnter();
		}
	}

	public void UpdatePitchGauge(float fPitchGaugeScaleValue)
	{
		m_PlayUI.UpdatePitchGauge(fPitchGaugeScaleValue);
	}

	public void SetCurrentPredict(int index, bool bActive)
	{
		m_PlayUI.SetCurrentPredict(index, bActive);
	}

	public void SetContactPosition(Vector3 Pos)
	{
		m_PlayUI.SetContactPosition(Pos);
	}
	
	/// <summary>
	/// Returns whatever index the lineup UI reports after setting its focus.
	/// </summary>
	public int SetFocusLineUp()
	{
		return m_LineUpUI.SetFocusLineUp();
	}
	
	public void SetOpeningString(string ground , string homename, string awayname)
	{
		m_ChangeSceneUI.SetOpeningString(ground, homename,awayname);
	}
	
	public void SetOpeningString_BattleMode(string ground , string homename, string awayname, int homeCountry, int awayCountry,
	                                        int homeTeamrate, int awayTeamrate, int homeRank, int awayRank)
	{
		m_ChangeSceneUI.SetOpeningString_BattleMode(ground, homename, awayname, homeCountry, awayCountry, 
		                                            homeTeamrate, awayTeamrate, homeRank, awayRank);
	}
	
	//====================================================================
	//데이터 세팅
	public void SetPlayerIcon(bool isHomeTeam)
	{
		m_PlayUI.m_MainBoardUI.SetPlayerIcon(isHomeTeam);
	}
	
	public void SetStrikeCount(int Count)
	{
		m_PlayUI.m_MainBoardUI.SetStrikeCount(Count);
	}
	
	public void SetOutCount(int Count)
	{
		m_PlayUI.m_MainBoardUI.SetOutCount(Count);
	}
	
	public void SetBallCount(int Count)
	{
		m_PlayUI.m_MainBoardUI.SetBallCount(Count);
	}

	public void SetInningText(int nInning, int start)
	{
		m_PlayUI.m_MainBoardUI.SetInningText(nInning, start);
	}
	
	public void SetTeamText(int Team, string TeamName)
	{
		m_PlayUI.m_MainBoardUI.SetTeamText(Team, TeamName);
	}
	
	public void SetTeamColor(int Team, Color _team)
	{
		m_PlayUI.m_MainBoardUI.SetTeamColor(Team,_team);
	}
	
	public void SetTeamPoint(int Team, int point)
	{
		m_PlayUI.m_MainBoardUI.SetTeamPoint(Team, point);
	}
	
	public void SetTeamActive(int Team)
	{
		m_PlayUI.m_MainBoardUI.SetTeamActive(Team);
	}

	public void SetPitchCount ( int count )
	{
		m_PlayUI.m_MainBoardUI.SetPitchCount ( count );
	}

	public void UpdateBatPos()
	{
		m_PlayUI.UpdateBatPos();
	}


	public void ShowForceChangePlayerPopUp()
	{
		HDLSceneManager sceneMgr = (HDLSceneManager)GlobalData.GetGameManager();
		// The scene is paused before the forced change-player popup appears.
		sceneMgr.m_pause = true;
		ShowPopUp(HDL_POPUP.CHANGEPLAYER);

		if (m_ChangePlayerPopUp == null)
		{
			m_ChangePlayerPopUp = ICreate.Create<HDLChangePlayerPopUp>("PopUp", "UI/PlayGame/ChangePlayerPopUp");
		}
		
		m_ChangePlayerPopUp.OnEnter();
		// The popup is marked as a forced change after it has been entered.
		m_ChangePlayerPopUp.SetForcedChange();
	}

	public HDLSCENE_UI_STATE GetCurState()
	{
		return m_eState;
	}
	
	public void AddPitchingZone(bool bBatter)
	{
		m_PlayUI.AddPitchZoneBall(bBatter);
	}
	
	public void ClearPitchingZone()
	{
		m_PlayUI.ClearPitchZoneBall();
	}
	
	public void ActiveAllBall(bool bActive)
	{
		m_PlayUI.ActiveAllBall(bActive);
	}
	
	
	public void AdjustPitcherStrikeZone()
	{
		m_PlayUI.AdjustPitcherStrikeZone();
	}

	public HDLPlayUI GetPlayUI()
	{
		return m_PlayUI;
	}
}
