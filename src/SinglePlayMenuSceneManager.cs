/*
 * Drives the single-player main menu scene. On start it finds the shared level and network
 * managers, registers itself as the receiver for server replies, loads local game data, sends a
 * batch of server requests and schedules delayed popups. Replies arrive through
 * OnReceiveServerMessage, which dispatches by type to handlers that read each payload from
 * NETMANAGER.Read in a fixed field order and update shared singletons and the scene UI. Most
 * button handlers store a jump page, shop category or collection menu on the level manager and
 * then push another scene. Tutorial buttons share m_SelectType and m_TutoConfirm, so a
 * confirmation popup can route back into the same handler. Monthly gift check requests keep the
 * sent record in m_FixPurchaseData so the reply can be matched against it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class SinglePlayMenuSceneManager : MonoBehaviourExtend , INetwork {
	// Local Manager
	private s_LevelManager			LEVEL_MANAGER;
	
	// Network Manager
	public s_NetManager				NETMANAGER;
	
	// SceneUI Class
	public SinglePlayMenuSceneUI	m_SceneUI;
	/// <summary>
	/// Set on the first Initialize call. Later calls return at once, so the data reads and server
	/// requests are not repeated.
	/// </summary>
	private bool					m_bInitialize;
	
	private bool 					m_bFullBanner;
	public 	bool					m_bFreeStarGo;
	
	/// <summary>
	/// Gate checked by the league and battle mode buttons, which return without doing anything
	/// while it is false. ActiveMenu sets it to true 1.15 seconds after initialization.
	/// </summary>
	private bool					m_StartDelay 			= true;
	
	public 	Attendancepopup 		m_AttendancePopUp		= null;
	public WelcomeAttendancePopup	m_WelcomeAttendacePopup	= null;
	
	/// <summary>
	/// Created in Awake only when league local data needs syncing. While it exists, every server
	/// message is also forwarded to it. While it is visible, the back button is not consumed.
	/// </summary>
	private SeasonDataDownloadPopup downloadpopup;
	/// <summary>
	/// Consulted by OnBackButton: while it is visible, a back press runs its game exit handler.
	/// </summary>
	private SeasonForceInitPopup	forcepopup;
	
	/// <summary>
	/// Set by the OK callback of the tutorial confirmation popup, so the re-entered button handler
	/// starts the tutorial instead of asking again. The cancel callback clears it.
	/// </summary>
	public bool m_TutoConfirm	= false;
	/// <summary>
	/// Tutorial kind chosen by the last tutorial button. The confirm and replay popup callbacks
	/// switch on it to decide which tutorial to start.
	/// </summary>
	public eTutoType m_SelectType = eTutoType.NONE;
	
	public GameObject	m_TutorialRoot;
	
	/// <summary>
	/// Last monthly gift record sent in a check or extra-check request. Its UID is compared with
	/// the UID in the reply, and its counters are updated in place on success.
	/// </summary>
	private FixPurchaseData m_FixPurchaseData = null;
	/// <summary>
	/// Created lazily by Control_MissionAlramPopup and reused on later calls.
	/// </summary>
	public MissionAlramPopup m_MissionAlramPopup = null;
	
	
	/// <summary>
	/// Runs before Start. It closes any open popups, shows the loading UI, and creates the season
	/// download popup only when league data needs syncing and the popup does not exist yet.
	/// </summary>
	void Awake()
	{
		SceneChangeSetting();
		
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);
		
		if (LeagueManager.LeagueInfo.IsLeagueLocalDataSync())
		{
			if (downloadpopup == null)
			{
				downloadpopup = ICreate.Create<SeasonDataDownloadPopup>("Anchor", "UI/SeasonDataDownloadPopup");
			}
		}
	}

    void Start()
    {
		// Keeps the device screen from dimming while this scene is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
        Initialize();
		
		// The loading UI created in Awake is removed after Initialize returns, including when
		// Initialize returned early on a scene UI failure.
		GameLoadingUI.DestoryGameLoadingUI();
    }

    /// <summary>
    /// Builds the menu in a fixed order. First the managers are looked up and the network receiver
    /// is registered, because every request below writes through NETMANAGER. Then come the scene
    /// UI, local data, global UI, first-entry requests, push settings and mode requests. The block
    /// after the outer catch runs even when an exception was logged, but not after the early return
    /// on a scene UI failure.
    /// </summary>
    void Initialize()
    {
		if (m_bInitialize)
			return;
		m_bInitialize = true;
		
        try
        {
            // Both managers live on objects found by name. If either object is missing, its field
            // stays null, later calls through it throw, and the outer catch logs the exception.
            GameObject levelManager = GameObject.Find("LevelManager");
            if (levelManager)
            {
                LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();
				LEVEL_MANAGER.SetCurrentScene(GameScene.SinglePlayMenuScene);
				LEVEL_MANAGER.NetResumeReconnect = true;
			}

            GameObject netManager = GameObject.Find("NetManager");
            if (netManager)
            {
                NETMANAGER = netManager.GetComponent<s_NetManager>();
				// Registers this scene as the receiver, so replies to the requests sent below
				// reach OnReceiveServerMessage.
				NETMANAGER.SetInterface(this);
            }
			
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
			
			// Tells the server which scene the user is in. This is the first message written after
			// registration.
			_NOTIFY_GAME_SCENE();
			
			// 1. SceneUI 부터 초기화 한다.
			m_SceneUI = new SinglePlayMenuSceneUI();
			// The division is computed from the player's team UID and stored on the league info
			// before the scene UI initializes.
			LeagueManager.LeagueInfo.SetLeagueDivision(Utility.GetDivision(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID));
			// (주의 사항) 메인 메뉴 Scene의 경우 로컬 네트워크 관련 테이블을 참조하여 서버에 요청하는 구조라
			// 테이블을 미리 Parsing 해 놓지 않으면 Network 클래스가 통신 포맷에 어긋나게 된다.. 통합 Scene으로 한꺼번에 관리하면 일시에 해결이 가능할듯..
			if (!m_SceneUI.Initialize(null, null))
			{
				// SceneUI 초기화에 실패하면 Scene 자체 가동이 불가능하다 이경우 메시지를 날리고 시스템에 문제를 보고한다.
				Debug.LogError("SinglePlayMenuSceneManager Initialize Failed!! ");
				LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : SinglePlayMenuSceneManager");
				return;
			}
			
			// The local database reads have their own try block. Any exception here is swallowed,
			// so initialization goes on with whatever data was loaded before the failure.
			try
			{
				LEVEL_MANAGER.m_GameDataStorage.m_MyTeamDataDB.ReadData();
				LEVEL_MANAGER.m_GameDataStorage.m_MyTeamPlayerCardDataDB.ReadData();
				
				LEVEL_MANAGER.m_GameDataStorage.m_LeagueDataDB.ReadData();
				
				// Only one schedule table is read: the postseason schedule during the postseason,
				// otherwise the regular league schedule.
				if (LeagueManager.LeagueInfo.IsLeaguePostseason())
				{
					LEVEL_MANAGER.m_GameDataStorage.m_PostSeasonScheduleDataDB.ReadData();
				}
				else
				{
					LEVEL_MANAGER.m_GameDataStorage.m_LeagueScheduleDataDB.ReadData();
				}
				
				LEVEL_MANAGER.m_GameDataStorage.m_OtherTeamPlayerCardDataDBManager.ReadData();
				// Likewise, either the all-star game data or the league game data is read, never
				// both.
				if (LeagueManager.LeagueInfo.IsAllStarGame())
				{
					GlobalData.GetLevelManager().m_GameDataStorage.m_OnAllStarGameDataDB.ReadData();
				}
				else
				{
					LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.ReadData();
				}
				
				GlobalData.GetLevelManager().m_GameDataStorage.m_OnBMPopupDB.ReadData();
				
				Singlton<BMPopupManager>.I.Initialize();
			}
			catch (Exception)
			{
				// 에러 발생 시 그냥 넘어가기..
			}

            GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE1);
			GlobalUIManager.Instance.Init();

            // A deck UID of 0 means no team deck is applied, and the title falls back to a single
            // table string. Otherwise the title joins a prefix string, the deck's grade string and
            // the deck name, separated by spaces.
            int curTeamDeckUID = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
            if (curTeamDeckUID != 0)
            {
                BTeamDeckTBL tblTeamDeck = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
                BTeamDeckData deckData = tblTeamDeck.GetTeamDeckData(curTeamDeckUID);

                GlobalUIManager.Instance.SetPageTitle(BCommonStringTBL.GetStringG(220940) + " " + BCommonStringTBL.GetStringG(tblTeamDeck.GetGradeString(curTeamDeckUID)) + " " +deckData.GetName());
            }
            else
            {
				GlobalUIManager.Instance.SetPageTitle(BCommonStringTBL.GetStringG(1001004));
            }

			// Billing restore is asked of the global UI on every entry, not only the first one.
			GlobalUIManager.Instance.RestoreBilling();

			// FirstEnter is cleared before the requests go out. The cookie check, star package
			// list and welcome attendance requests are therefore sent only on the entry that finds
			// the flag set.
			if(LEVEL_MANAGER.FirstEnter)
			{
				LEVEL_MANAGER.FirstEnter = false;
				
				_REQ_XIGNCODE_COOKIE_CHECK();
				_REQ_STARPACKAGELIST();
				_REQ_GAMEACCOUNT_ATTENDANCE_EX();
			}

			// 푸쉬 세팅을 Hive로 넘길 값
			bool 	bToggle			= GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push;
			bool 	bToggleNotice	= GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Notice;
			bool 	bToggleNight	= GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_push_Night;
			
			// 협력사 에러로 인한 강제조치
			// 한국어만 자유롭게 선택하면 알리고, 해외에서는 강제한다.
			if (GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_Lang != 1)
			{
				if (bToggleNotice)
				{
					bToggleNight	= true;
				}
			}
			
			// 항상 페이스북을 Hive로 넘긴다. 처음에는 보낼 FB값을 받지 않기 때문이다.
			HiveManager.DescriptionPush(bToggle, false, GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_vibe, false, false, bToggleNotice, bToggleNight);

			// 메인메뉴 팝업체크
			Singlton<OneTimePopUpManager>.I.CheckOneTimePopUp(ONETIMETYPE.MAIN);
			// TeamCreate를 하고 나서 DB에 RalraTia 아이디가 없으면 추가해준다.
			if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN))
			{
				// RalraTia ID가 읽혀보지 않으면
				if (!LEVEL_MANAGER.m_GameDataStorage.m_RalraTiaDataDB.ReadData())
				{
					// RalraTia 정보가 없으면 DB에 해당정보를 추가한다 + 추가전 검색을 통해서 추가해준다.
					LEVEL_MANAGER.m_GameDataStorage.m_RalraTiaData.m_RalratiaID = HiveManager.GetGameID();
					// Reached only when the read above returned false. The game ID from the login
					// service is stored and written as a new record.
					LEVEL_MANAGER.m_GameDataStorage.m_RalraTiaDataDB.WriteData();
				} // -- if (!전 정보를 읽어 봤지만 정보가 없었음){
			} // -- if (HIVELOGIN_TYPE.LOGIN ){
			// ================================================

			//새로 BGM 템포를 정하기 때문에 기존 BGM 템포는 자동적으로 취소가 된다.
			GlobalData.BGM_NextTrackPlay();
			
			// Frees memory before the menu runs. Garbage collection is forced first, then stacked
			// asset bundles are unloaded, then Unity releases assets that nothing references any
			// more.
			GC.Collect();
			Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
            Resources.UnloadUnusedAssets();
			
			// The average team rating is cast to a byte; a fractional average such as 73.8 becomes
			// 73. Only when this differs from the stored server rating is it written locally and
			// sent, so an unchanged rating produces no message.
			byte constTeamRating = (byte)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamRate.GetAvg();
			if ( LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate != constTeamRating )
			{
				LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_sServerTeamRate = constTeamRating;
				LEVEL_MANAGER.m_GameDataStorage.m_MyTeamDataDB.WriteData();
				
				_NOTIFY_TEAMINFO_RATING(constTeamRating);
			}
			
			// Requests mode timers and counters. The reply is parsed by onGameModeInfo.
			_REQ_GAMEMODE_INFO();
			
			LEVEL_MANAGER.SetUpLocalPush_Common();
			
			//메인메뉴 진입 사운드 처리하기.
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_MENU_ENTER);
        }
        catch (Exception e)
        {
            // 에러 발생 시 보고하고 넘어가기..
            Debug.LogError("SinglePlayMenuSceneManager Initialize Exception : " + e.ToString());
            if (LEVEL_MANAGER != null)
                LEVEL_MANAGER.ReportLogFile("Scene Initialize Exception : SinglePlayMenuSceneManager " + e.ToString());
        }
		
		// These reads run outside the outer try. Match day and league data are checked
		// independently, so both can be read in the same call.
		if ( GlobalData.GetLevelManager().m_GameDataStorage.IsPlayMode(GAMEMODE.GAMEMODE_MATCHDAY) )
		{
			LEVEL_MANAGER.m_GameDataStorage.m_OnMatchDayGameDataDB.ReadData();
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.ReadData();
		}
		if ( GlobalData.GetLevelManager().m_GameDataStorage.IsPlayMode(GAMEMODE.GAMEMODE_LEAGUE) )
		{
			LEVEL_MANAGER.m_GameDataStorage.m_InGameHitBallTempDataDB.ReadData();
		}
		
		//ListUI_Training 각각 확인팝업에서 게임정보TBL 파싱 한번만 할거임.
		Singlton<HRDerbyManager>.I.Setup_DataTBL();
		// Homerun derby game data is read after the derby table setup on the line above.
		LEVEL_MANAGER.m_GameDataStorage.m_OnHomerunDerbyGameDataDB.ReadData();
		
		// 국적등록하기
		if (LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCountry == 0)
		{
			// A country value of 0 means no country is registered yet. The selection popup opens,
			// and its callback sends the chosen country through REQ_CONTRY_UPDATE.
			TeamCreate_CountrySelectGroup teamCreate_CountrySelectGroup = ICreate.Create<TeamCreate_CountrySelectGroup>("Anchor", "UI/TeamCreate/CountrySelectPopUp");
			
			// OnEnter에 인자가 turn 이면 처음이라는 세팅이 들어간 것임
			teamCreate_CountrySelectGroup.OnEnter(1);
			teamCreate_CountrySelectGroup.OnCountryCall = REQ_CONTRY_UPDATE;
		}
		
		// The collection list is requested when it was never loaded, or when the stored collector
		// name differs from the current team name, such as after a team name change.
		if (!Singlton<CollectionInfomationManager>.I.ListInit)
		{
			_REQ_COLLECTION_LIST();
		}
		else
		{
			string name = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamName;
			if (Singlton<CollectionInfomationManager>.I.GetCollecterName() != name)
			{
				_REQ_COLLECTION_LIST();
			}
		}
		
		// With an active tutorial, a finished one is closed. Otherwise the tutorial's card manager
		// receives the network manager, and the tutorial is attached to the Anchor object, or to
		// m_TutorialRoot when that fails, before the next scenario step starts.
		if (Singlton<TutoManager>.I.GetActive())
		{
			if (Singlton<TutoManager>.I.GetTutoEnd())
			{
				Singlton<TutoManager>.I.TutorialEnd();
			}
			else
			{
				Singlton<TutoManager>.I.m_MyTeamPlayerCardManager._SetNetManager(NETMANAGER);
				
				if (!Singlton<TutoManager>.I.InitSceneGameObject(GameObject.Find("Anchor")))
				{
					Singlton<TutoManager>.I.SetSceneGameObject(m_TutorialRoot);
				}
				
				Singlton<TutoManager>.I.NextScenario();
			}
		}
		
		// These are delayed by method name through Invoke: the menu gate opens after 1.15 seconds
		// and the popups run after 0.5 seconds. Because the names are strings, renaming the target
		// methods breaks these calls without a compile error.
		Invoke("ActiveMenu",1.15f);
		Invoke("ActivePopup",0.5f);
		
		// The auto-open flag is consumed once, and the star package popup opens 0.5 seconds later.
		if(Singlton<StarPackageSingleton>.I.m_AutoOpen)
		{
			Singlton<StarPackageSingleton>.I.m_AutoOpen = false;
			Invoke("OnClick_StarPackage",0.5f);
		}
		
		// After a finished game, the star point popup check runs 0.5 seconds later.
		if(GlobalData.GetLevelManager().m_OneGameEnd)
		{
			Invoke("ActiveStarPointPopup",0.5f);
		}
		
		// Either asks the server for the shop list, whose handler rebuilds the alarm text, or
		// shows the alarm text already held by AlarmShopData.
		if(Singlton<AlarmShopData>.I.Control_ServerRequest())
		{
			_REQ_SHOPLIST();
		}
		else
		{
			m_SceneUI.SetAlarmShop(Singlton<AlarmShopData>.I.Control_StartAlarmString());
		}
		
		// The monthly gift list is requested on every entry, with the loading UI shown. Its reply
		// is parsed by FixPurchaseSingleton.
		_REQ_FIXLIST();
    }
	
	/// <summary>
	/// Single entry point for server replies. Each message is logged, forwarded to the download
	/// popup when it exists, then dispatched by type; types not listed here are ignored. Handlers
	/// read their payload straight from NETMANAGER.Read, so each must consume the fields in the
	/// exact order the server writes them.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
		LEVEL_MANAGER.ReportLogFile("SinglePlayMenuSceneManager OnReceiveServerMessage type : " + pType.ToString());
		
		if(downloadpopup != null)
		{
			downloadpopup.OnReceiveServerMessage(pType);
		}

        switch (pType)
        {
        case PROTOCAL_TYPE.A_GAMEACCOUNT_ATTENDANCE:
            {
				onReceiveAttendance();
            }
            break;
        case PROTOCAL_TYPE.A_GAMEMODE_INFO:
            {
                onGameModeInfo();
            }
            break;
		case PROTOCAL_TYPE.A_GAMEACCOUNT_COUNTRY_UPDATE:
			{
				OnCountryUpdate();
			}
			break;
		// PROTOCAL_TYPE.A_GAMEACCOUNT_ATTENDANCE 의 필요성이 생겨서 이제서야 출력.
		case PROTOCAL_TYPE.A_GAMEACCOUNT_ATTENDANCE_EX:
			{
				onGameAccount_AttendanceEX();
			}
			break;
			
		case PROTOCAL_TYPE.A_XIGNCODE_COOKIE_CHECK:
			{
				OnXigncodeCookieCheck();
			}
			break;
			
		case PROTOCAL_TYPE.A_COLLECTION_LIST:
			{
				onGameAccountCollectionList();
			}
			break;
			
		case PROTOCAL_TYPE.A_SHOP_PRIMIUM_PRODUCT_LIST:
			{
				OnReceiveServer_REQ_SHOPLIST_PREMIUM();
			}
			break;
			
		//월간 혜택
		case PROTOCAL_TYPE.A_FIXED_MONTHLY_GIFT_LIST:
			{
				// Parsing of the monthly gift list is handed to the singleton, which reads from
				// the same network manager.
				FixPurchaseSingleton.OnReceiveMonthlyGiftList(NETMANAGER);
			}
			break;
		//스타 할인 패키지	
		case PROTOCAL_TYPE.A_STARPACKAGE_LIST:
			{
				OnReceiveServer_REQ_STARPACKAGELIST();
			}
			break;
		// 월간 혜택 출석체크
		case PROTOCAL_TYPE.A_FIXED_MONTHLY_GIFT_CHECK:
			{
				OnReceiveServer_REQ_FIXLIST_CHECK();
			}
			break;
		// 월간 혜택 추가 출석체크
		case PROTOCAL_TYPE.A_FIXED_MONTHLY_GIFT_ADD_CHECK:
			{
				OnReceiveServer_REQ_FIXLIST_ADDCHECK();
			}
			break;
		}
    }

	
	/// <summary>
	/// Reads a result byte. The new country int follows only on success; on failure nothing more is
	/// read and the stored country stays unchanged.
	/// </summary>
	private void OnCountryUpdate()
	{
		byte nResultCode = NETMANAGER.Read.ReadByte();
		if (nResultCode == (byte)ERESULT_COMMON.RC_COMMON_OK)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCountry = NETMANAGER.Read.ReadInt32();
		}
		
		Debug.LogError(LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCountry.ToString());
	}
	
	/// <summary>
	///  국적 변경
	/// </summary>
	/// <param name="ncountry"></param>
	public void REQ_CONTRY_UPDATE(int ncountry)
	{
		// The chosen country goes out as one int. The reply is handled by OnCountryUpdate.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_COUNTRY_UPDATE);
		NETMANAGER.Write.Serialize(ncountry);
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// Invoked 1.15 seconds after initialization. It opens the gate that the league and battle mode
	/// buttons check.
	/// </summary>
	private void ActiveMenu()
	{
		m_StartDelay = true;
	}
	
	/// <summary>
	/// Invoked 0.5 seconds after initialization and skipped entirely while a tutorial runs. It
	/// shows the tutorial popup, shows the BM menu popup once the star package reply has set
	/// CheckUser, and then triggers the mission alarm.
	/// </summary>
	private void ActivePopup()
	{
		if (Singlton<TutoManager>.I.GetActive())
		{
			return;
		}

		m_SceneUI.TutorialPopUp();
		
		if(Singlton<BMPopupManager>.I.CheckUser)
		{
			Singlton<BMPopupManager>.I.PlayMenuPopup();
		}

		Control_MissionAlramPopup();
	}
	
	private void ActiveStarPointPopup()
	{
		// The popup is enabled only when the common table value is 1 or 3. The shown flag is read
		// from the local database and written back as true, so once shown it does not appear again
		// while that stored flag stays set.
		bool bPopup_op = false;
		int nData = BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_WEBPOPUP);
		if(nData == 1)
		{
			bPopup_op = true;
		}
		else if(nData == 3)
		{
			bPopup_op = true;
		}
		
		if(bPopup_op)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_WebPopupDB.ReadData();
			
			if(GlobalData.GetLevelManager().m_GameDataStorage.m_WebPopup == false)
			{
				GlobalData.GetLevelManager().m_GameDataStorage.m_WebPopup = true;
				GlobalData.GetLevelManager().m_GameDataStorage.m_WebPopupDB.WriteData();
				
				GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220493), false, OnClick_StarPointPopUpOk));
			}
		}
	}
	
	private void OnClick_StarPointPopUpOk(GameObject go)
	{
		// The target URL is taken from the string table.
		Application.OpenURL(BCommonStringTBL.GetStringG(7000300));
	}
	
	private void FullBanner()
	{
		m_bFullBanner = true;
	}

	private void OnQuitButton()
	{
		// The local database is closed before quitting. Inside the editor the quit call is
		// skipped.
		LEVEL_MANAGER.m_GameDataStorage.CloseDB();
		
		if (!Application.isEditor)
		Application.Quit();
	}
	
	#region SetMatchInfo
	/// <summary>
	/// 리그 혹은 포스트시즌에서 매치업 정보를 받아와서 세팅해준다.
	/// </summary>
	private void SetMatchInfo()
	{
		// Finds the current opponent and home side, then stores them globally. The postseason path
		// takes the series match for the current round. The regular season path scans that round's
		// daily list and stops at the first game that includes the player's team.
		int nMaxRound = LeagueManager.LeagueInfo.GetLeaguePlayRound();
		byte myTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
		// These stay 0 and away when no match includes the team, for example when the daily list
		// is null or the team is in neither slot.
		byte otherTeamUID = 0;
		bool isMyHomeGround = false;
		
		TeamRoundInfo myGameInfo = null;
		
		if (LeagueManager.LeagueInfo.IsLeaguePostseason())
		{
			POST_SEASON_MATCH postseasonMatch = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
			myGameInfo = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(postseasonMatch, (byte)nMaxRound);
			
			if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == myGameInfo.m_homeTeam)
			{
				otherTeamUID = myGameInfo.m_awayTeam;
				isMyHomeGround = true;
			}
			else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == myGameInfo.m_awayTeam)
			{
				otherTeamUID = myGameInfo.m_homeTeam;
				isMyHomeGround = false;
			}
		}
		else
		{
			// The league's total round count is used as the round to search.
			byte searchCurRound = LeagueManager.LeagueInfo.GetLeagueTotalRound();
			List<TeamRoundInfo> dailyMatch = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailyMatchList(searchCurRound);

			if (dailyMatch != null)
			{
				foreach (TeamRoundInfo teamRoundInfo in dailyMatch)
				{
					if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == teamRoundInfo.m_homeTeam)
					{
						myGameInfo = teamRoundInfo;
						
						otherTeamUID = teamRoundInfo.m_awayTeam;
						isMyHomeGround = true;
						break;
					}
					else if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID == teamRoundInfo.m_awayTeam)
					{
						myGameInfo = teamRoundInfo;
						
						otherTeamUID = teamRoundInfo.m_homeTeam;
						isMyHomeGround = false;
						break;
					}
				}
			}
		}
		
		GlobalData.g_OtherTeamUID = otherTeamUID;
		GlobalData.SetMyHomeGround(isMyHomeGround);
	}
	#endregion

	public void OnConnectServer()
	{
	}

	private void onCPI_Reward()
	{
		// Reads a coin amount, adds it to cash and refreshes the display. It then shows a message
		// with the amount in brackets between two table strings, for example prefix[100] suffix.
		int nCoin = NETMANAGER.Read.ReadInt32();

		//단독 사용이므로 직접 저장한다.
		LEVEL_MANAGER.UpdateGameCash(nCoin);
		GlobalUIManager.Instance.RefreshPointAndCash();

		string msg	= string.Format("{0}[{1}] {2}", BCommonStringTBL.GetStringG(220752), nCoin.ToString(), BCommonStringTBL.GetStringG(220753));
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), msg, false));
	}

	private void onGameAccountCollectionList()
	{
		Singlton<CollectionInfomationManager>.I._A_CollectionList();
	}
	
	/// <summary>
	/// 확인누르면 아웃
	/// </summary>
	/// <param name="go"></param>
	public void OnClickGoLogo(GameObject go)
    {
        // The popup is closed first, then the connection is dropped, and only then is the logo
        // scene pushed.
        GamePopupUI.ClosePopup(true, false);

        NETMANAGER.Disconnect();
		
		LEVEL_MANAGER.PushScene(GameScene.LogoScene, false);
    }
	
	//============================================================================================================
	/// <summary>
	/// 출석체크 요청
	/// </summary>
	private void _REQ_GAMEACCOUNT_ATTENDANCE()
	{
		// The loading UI stays up until onReceiveAttendance hides it.
		GameUI.ActiveLoadingUI(true);
		
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_ATTENDANCE);
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	///	모드관련 정보요청(모드별로 갖고 있는 시간 등등)
	/// </summary>
	private void _REQ_GAMEMODE_INFO()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEMODE_INFO);
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void _REQ_COLLECTION_LIST()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_COLLECTION_LIST);
		NETMANAGER.Write.SerializeEnd();
	}
	
	/// <summary>
	/// (A)출석체크 결과를 받는다.
	/// </summary>
	private void onReceiveAttendance()
	{
		// Payload is a byte payback value, a byte month and an int day. The payback byte is read
		// only to advance the reader.
		byte nPayback = NETMANAGER.Read.ReadByte();
		byte nMonth = NETMANAGER.Read.ReadByte();
		int nDay = NETMANAGER.Read.ReadInt32();
		
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.AttendanceDay = nDay;
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.AttendanceMonth = nMonth;
		
		ShowDayCheckPopUp(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.AttendanceMonth
		                  , GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.AttendanceDay);
		
		// The attendance flag is set after the popup opens and before the scene UI refreshes its
		// attendance display.
		GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.bAttendance = true;
		
		m_SceneUI.CheckAttendance();

		GameUI.ActiveLoadingUI(false);
	}


    private void onGameModeInfo()
    {
		// Payload order is five int32 values, three bytes, eight int32 player IDs, then two int32
		// lucky card values. Any change in this order misreads every later field.
		int timeWeek 	= NETMANAGER.Read.ReadInt32();		// 주간전적리셋시간
		int timeDay		= NETMANAGER.Read.ReadInt32();
		int timeAll 	= NETMANAGER.Read.ReadInt32();
		int timeFA 		= NETMANAGER.Read.ReadInt32();		// FA시간
		int BattleRank	= NETMANAGER.Read.ReadInt32();		// 배틀모드 승점
		byte nMatchDayAITeam 	= NETMANAGER.Read.ReadByte();
		byte AttendanceToday 	= NETMANAGER.Read.ReadByte();
		byte numFriendRequest 	= NETMANAGER.Read.ReadByte();

		
		// SINGLE 경기하는동안 상대방 비율 FA, WL, DEALER
		for(int i = 0; i < 8; i++)
		{
			// Exactly 8 IDs are read into the FA manager's array, overwriting entries 0 to 7.
			Singlton<FAManager>.I.m_SINGLE_PlayerID[i] = NETMANAGER.Read.ReadInt32();
		}
		
		int nLuckyCard = NETMANAGER.Read.ReadInt32();
		int nLuckyCardRemain = NETMANAGER.Read.ReadInt32();
		
		m_SceneUI.SetLeagueWeekRecordRemainTime(timeWeek);
		m_SceneUI.SetBattleRemainTime(timeAll);
		// timeDay drives both the battle daily timer and the match day timer below.
		m_SceneUI.SetBattleDailyRemainTime(timeDay);
		m_SceneUI.SetBattleModeRankInfo(BattleRank);
		Singlton<MatchDayManager>.I.AITeam = nMatchDayAITeam;
		m_SceneUI.SetMatchDayRemainTime(timeDay);
		m_SceneUI.InitMatchDayLogo();
		m_SceneUI.SetFAModeRemainTime(timeFA);
		
		// ● FA모드 행운의 선물상자
		LEVEL_MANAGER.SetUpLocalPush_FA(timeFA);
		// ● 요정 행운의 카드팩 남은 횟수
		m_SceneUI.SetLuckyCard(nLuckyCard, nLuckyCardRemain);
		
		// 0 from the server means today's attendance is already done, and any other value means it
		// is not. CheckAttendance then updates the UI from the flag.
		if(AttendanceToday == 0)
		{
			// 출석
            GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.bAttendance = true;			
		}
		else
		{
			// 미출석
            GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.bAttendance = false;
		}
		
		m_SceneUI.CheckAttendance();
		
		// 친구초대 요청상태 설정
		if (numFriendRequest > 0)
		{
			// Any pending friend request count above zero switches the friend state to NOTICE.
			// Zero resets it to NORMAL.
			Singlton<HiveFriendsSingleton>.I.m_FriendRequestState = HIVEFRIENDSTATE.NOTICE;
		}
		else
		{
			Singlton<HiveFriendsSingleton>.I.m_FriendRequestState = HIVEFRIENDSTATE.NORMAL;
		}
		
		m_SceneUI.SetHiveFriendState();
    }
	
	public void ShowDayCheckPopUp(int month, int day)
	{
		// The attendance popup is created under Anchor on first use and reused afterwards.
		if (m_AttendancePopUp == null)
		{
			// 인스턴스화	
			m_AttendancePopUp = ICreate.Create<Attendancepopup>("Anchor", "UI/MLB/GlobalUI/Attendancepopup");
			
		}

		m_AttendancePopUp.OnEnter(month, day);
	}
	
	/// <summary>
	/// 현재 유저가 어디에 있는지 알려줍니다.
	/// </summary>
	private void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
        // The scene ID is sent as a single byte.
        NETMANAGER.Write.Serialize((byte)GameScene.SinglePlayMenuScene);
        NETMANAGER.Write.SerializeEnd();
	}
	
	private void _NOTIFY_TEAMINFO_RATING(byte TeamRatingValue)
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMINFO_TEAMRATING);
        // The rating is sent as one byte, the same value just stored locally.
        NETMANAGER.Write.Serialize(TeamRatingValue);
        NETMANAGER.Write.SerializeEnd();
	}

	// frame 루틴
    void Update()
    {
        // The per-frame tick is forwarded to the scene UI once Initialize has created it.
        if (m_SceneUI != null)
            m_SceneUI.Update();
    }
	
	void OnGUI()
	{
		Utility.OnGUI();
	}
	
	public void OnClickNotice()
	{
		HiveManager.ShowPromotion("event", true);
	}
	
	/// <summary>
	/// 플레이볼 버튼을 누르면 플레이볼 화면으로 이동한다.
	/// </summary>
	public void OnClick_PlayBallButton()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MODE);
	}
	
	/// <summary>
	/// 첫 과금 팝업 창에서 돌아 왔을 시점
	/// </summary>
	public void ReturnFromFirstChargePopup()
	{
	}
	
	/// <summary>
	/// 컬렉션 버튼 눌렸음
	/// </summary>
	public void OnClick_CollectionPopupButton()
	{
		// Sets the collection category, then calls OnClick_CollectionButton, which sets the same
		// category again before pushing the scene.
		LEVEL_MANAGER.m_CollectionMenu	= COLLECTION_CATEGORY.COLLECTION;
		OnClick_CollectionButton();
	}
	
	public void OnClick_CollectionButton()
	{
		LEVEL_MANAGER.m_CollectionMenu	= COLLECTION_CATEGORY.COLLECTION;
		LEVEL_MANAGER.PushScene(GameScene.CollectionScene, true);
	}

	public void OnClick_PlayerDicitionaryButton()
	{
		// The player dictionary opens the same collection scene with a different category stored
		// on the level manager.
		LEVEL_MANAGER.m_CollectionMenu	= COLLECTION_CATEGORY.PLAYER_DICTIONARY;
		LEVEL_MANAGER.PushScene(GameScene.CollectionScene, true);
	}

	/// <summary>
	/// 마이팀 메뉴 닫기
	/// </summary>
	public void OnClick_CollectionMenuClose()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
	}
	
	//==============FA================================================================================	
	/// <summary>
	/// FA 버튼 눌렸음
	/// </summary>
	public void OnClick_FaPostingButton()
	{
		// FA로 팝업..
		LEVEL_MANAGER.PushScene(GameScene.FAScene, true);
	}
	
	/// <summary>
	/// FA 선수 시작
	/// </summary>
	public void OnClick_FAPopupButton()
	{
		OnClick_FaPostingButton();
	}
	
	/// <summary>
	/// FA 메뉴 닫기
	/// </summary>
	public void OnClick_FAMenuClose()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
	}
	
	//==============MISSION================================================================================	
	/// <summary>
	///  많이 쓰이지 않는 함수이므로 따로 분리함.
	/// </summary>
   public void OnClick_MissionPopupButton()
    {
		// 미션     
        OnClick_MissionButton();
    }
	
	/// <summary>
	/// 단독 호출함수.
	/// </summary>
	public void OnClick_MissionButton()
	{
		//자동으로 이동하는 기능 뺏다.
		int nCompleteDaily = 0;
		int nCompleteBasic = 0;
		
		// With the new-tag flag set, the tab with more completed missions is chosen, and ties go
		// to daily. For example, 3 daily and 3 basic opens Daily, while 1 daily and 4 basic opens
		// Basic. Without the flag, Daily is used.
		if (GlobalData.GetLevelManager().m_MissionManager.m_MainmenuNewTag)
		{
			nCompleteDaily = GlobalData.GetLevelManager().m_MissionManager.m_CompleteDailyMissionCount;
			nCompleteBasic = GlobalData.GetLevelManager().m_MissionManager.m_CompleteBasicMissionCount;

			if(nCompleteDaily >= nCompleteBasic)
			{
				GlobalData.GetLevelManager().m_MissionManager.m_MissionType = eMission.Daily;
			}
			else
			{
				GlobalData.GetLevelManager().m_MissionManager.m_MissionType = eMission.Basic;
			}
		}
		else
		{
			// 기본적으로 GS리그 진입시 이동하던 것을 요구사항 취소.. 이제 일일 미션을 기본으로 합니다.
			GlobalData.GetLevelManager().m_MissionManager.m_MissionType = eMission.Daily;
		}
		
		LEVEL_MANAGER.PushScene(GameScene.MissionScene, false);
	}
	
	/// <summary>
	/// 미션 메뉴 닫기
	/// </summary>
	public void OnClick_MissionMenuClose()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
	}
	
	//==============MY TEAM================================================================================	
	/// <summary>
	/// 마이팀 버튼 눌렸음
	/// </summary>
	public void OnClick_MyTeamButtonPopup()
	{
		OnClick_PositionButton();
	}
	
	/// <summary>
	/// 포지션
	/// </summary>
	public void OnClick_PositionButton()
	{
		// Each team management button stores the page to open on the level manager before pushing
		// the same team management scene.
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_POSITION;
		LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, true);
	}
	
	/// <summary>
	/// 라인업 로스터
	/// </summary>
	public void OnClick_rosterButton()
	{
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_ROSTER;
		LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, true);
	}
	
	/// <summary>
	/// 트레이닝
	/// </summary>
	public void OnClick_traningButton()
	{
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRAINING;
		LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, true);
	}
	
	/// <summary>
	/// 트레이드
	/// </summary>
	public void OnClick_tradeButton()
	{
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRADE;
		LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, true);
	}
	
	/// <summary>
	/// 랭크업
	/// </summary>
	public void OnClick_rankupButton()
	{
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_RANKUP;
		LEVEL_MANAGER.PushScene(GameScene.TeamManagementScene, true);
	}
	
	/// <summary>
	/// 마이팀 메뉴 닫기
	/// </summary>
	public void OnClick_TeamManagementMenuClose()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
	}
	
	//==============SHOP================================================================================	
	/// <summary>
	/// 상점 버튼 눌렸음
	/// </summary>
	/// 
	public void OnClick_ShopButton()
	{
		// The global flag allows the star package popup to be tried only on the first shop click,
		// and if it opens, the click ends there. After that, the monthly gift popup is tried, and
		// the premium shop scene loads only when neither popup opened.
		if (!GlobalData.g_bFirstPurchaseEventPopupOpen)
		{
			GlobalData.g_bFirstPurchaseEventPopupOpen = true;
			//아래아래 OpenFixPurchasePopup 팝업보다 우선순위가 된다.
            if (GlobalUIManager.Instance.OpenStarPackagePopup(false))    return;
        }
	
		//월간혜택 팝업을 띄운다.
		if (GlobalUIManager.Instance.OpenFixPurchasePopup())	return;
		
		OnClick_PremiumShopButton();
	}
	
	//==============GOLDEN BALL================================================================================	
	/// <summary>
	/// 골든볼 버튼 눌렸음
	/// </summary>
	public void OnClick_GoldenBallButton()
	{
		LEVEL_MANAGER.PushScene(GameScene.GoldenBallScene, true);
	}
	
	public void OnClick_GoldenBallPopupButton()
	{
		OnClick_GoldenBallButton();
	}
	
	/// <summary>
	/// 골든볼 메뉴 닫기
	/// </summary>
	public void OnClick_GoldenBallMenuClose()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
	}
	
	//=========== TOP CONTENT ==================================================================================	
	/// <summary>
	/// 우편함.
	/// </summary>
	public void OnClick_MailButton()
	{
		LEVEL_MANAGER.PushScene(GameScene.MailBoxScene, true);
	}
	
	/// <summary>
	/// 인벤토리.
	/// </summary>
	public void OnClick_InventoryButton()
	{
		LEVEL_MANAGER.PushScene(GameScene.InventoryScene, true);
	}
	
	/// <summary>
	/// 옵션
	/// </summary>
	public void OnClick_OptionButton()
	{
		LEVEL_MANAGER.PushScene(GameScene.OptionScene, false);
	}
	
	/// <summary>
	/// 하이브 친구
	/// </summary>
	public void OnClick_HiveFriend()
	{
		Debug.LogError("HIVE");
		LEVEL_MANAGER.PushScene(GameScene.HiveFriendsScene, false);
	}
	
	//배너
	public void OnBanner1()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

		// Each banner button handles the entry at its own index (0, 1 and 2 for OnBanner1 to
		// OnBanner3) and does nothing when the list is shorter. The link type selects the action:
		// open the URL, go to the premium shop, open a URL built from the link and the team name,
		// or open the monthly gift or star package popup. Other types do nothing.
		System.Collections.Generic.List<BannerLink> banners = bBannerTBL.GetBannerURLList(BANNER_KIND.MAIN);
		if (banners.Count > 0)
		{
			if (banners[0].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_DIRECT_URL))		{
				Application.OpenURL(banners[0].LinkURL);
			}
			else if(banners[0].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_GAME_SCENE))		{
				GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
				LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
			}
			else if(banners[0].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_COMBINATION_URL))		{
				Application.OpenURL(bBannerTBL.GetBannerCouponLinkURL(banners[0].LinkURL, (string)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName));
			}
			else if (banners[0].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_MONTH_POPUP))		{
				OnClick_FixPurchase();
			}
			else if (banners[0].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_STARPAGAGE_POPUP))		{
				OnClick_StarPackage();
			}
		}
	}

	public void OnBanner2()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

		// Same dispatch as OnBanner1, for the entry at index 1; it needs at least two banners.
		System.Collections.Generic.List<BannerLink> banners = bBannerTBL.GetBannerURLList(BANNER_KIND.MAIN);
		if (banners.Count > 1)
		{
			if (banners[1].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_DIRECT_URL))		{
				Application.OpenURL(banners[1].LinkURL);
			}
			else if(banners[1].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_GAME_SCENE))		{
				GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
				LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
			}
			else if(banners[1].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_COMBINATION_URL))		{
				Application.OpenURL(bBannerTBL.GetBannerCouponLinkURL(banners[1].LinkURL, (string)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName));
			}
			else if (banners[1].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_MONTH_POPUP))		{
				OnClick_FixPurchase();
			}
			else if (banners[1].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_STARPAGAGE_POPUP))		{
				OnClick_StarPackage();
			}
		}
	}
	
	public void OnBanner3()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);

		// Same dispatch, for the entry at index 2; it needs at least three banners.
		System.Collections.Generic.List<BannerLink> banners = bBannerTBL.GetBannerURLList(BANNER_KIND.MAIN);
		if (banners.Count > 2)
		{
			if (banners[2].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_DIRECT_URL))		{
				Application.OpenURL(banners[2].LinkURL);
			}
			else if (banners[2].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_GAME_SCENE))	{
				GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
				LEVEL_MANAGER.PushScene(GameScene.ShopScene, false);
			}
			else if (banners[2].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_COMBINATION_URL))	{
				Application.OpenURL(bBannerTBL.GetBannerCouponLinkURL(banners[2].LinkURL, (string)LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName));
			}
			else if (banners[2].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_MONTH_POPUP))		{
				OnClick_FixPurchase();
			}
			else if (banners[2].LinkType == (BANNER_LINK_TYPE.eLINK_TYPE_STARPAGAGE_POPUP))		{
				OnClick_StarPackage();
			}
		}
	}
	
	

	//==============Mode================================================================================	
	/// <summary>
	/// 모드 메뉴 닫기
	/// </summary>
	public void OnClick_ModeMenuClose()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
	}
	
	/// <summary>
	/// 리그
	/// </summary>
	public void OnClick_LeagueButton()
	{
		// Ignored until the start gate opens. With an empty starting lineup, a message popup is
		// shown instead of leaving the scene.
		if (!m_StartDelay)
			return;
		
		if ( LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard() )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220240), false));
			return;
		}
		
		// The target scene comes from the league info, so the league state decides which league
		// screen opens.
		GameScene gameScene = LeagueManager.LeagueInfo.GetLeagueGameScene();
		
		LEVEL_MANAGER.PushScene(gameScene, false);
	}

	/// <summary>
	/// match day
	/// </summary>
	public void OnClick_MatchDayButton()
    {
		LEVEL_MANAGER.PushScene(GameScene.MatchDayLobby, false);
    }
	
	/// <summary>
	/// 배틀 모드
	/// </summary>
	public void OnClick_Head2HeadButton()
    {
		// Uses the same start gate and empty-lineup check as the league button.
		if (!m_StartDelay)
			return;
		
		if ( LEVEL_MANAGER.m_MyTeamPlayerCardManager.IsEmptyStartingPlayerCard() )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220240), false));
			return;
		}
		
        LEVEL_MANAGER.PushScene(GameScene.BattleMode_LobbyScene, true);
    }
	
	/// <summary>
	/// 샵 메뉴 닫기
	/// </summary>
	public void OnClick_ShopMenuClose()
	{
		m_SceneUI.CheckMainmenu(eSinglePlayMenu.PAGE_MAIN);
	}
	
	/// <summary>
	/// 프리미엄 상점
	/// </summary>
	public void OnClick_PremiumShopButton()
	{
		// Each shop button stores its category on the level manager, and the shop scene is pushed
		// with that category selected.
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
	}
	
	public void OnClick_PlayerShopButton()
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PLAYER;
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
	}
	
	public void OnClick_ItemShopButton()
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
	}
	
	public void OnClick_UniformShopButton()
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.UNIFORM;
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
	}
	
	public void OnClick_VipShopButton()
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.VIP;
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
	}
	
	public void OnClick_GoldShopButton()
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.GOLD;
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
	}
	
	public void OnClick_StarShopButton()
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.STAR;
		LEVEL_MANAGER.PushScene(GameScene.ShopScene, true);
	}

    public void Onclick_ShopInfomation()
    {
		Application.OpenURL(BCommonStringTBL.GetStringG(7000486));
    }
	
	
	/// <summary>
	/// 소셜
	/// </summary>
	public void OnClick_SocialButton()
	{
		// Shows achievements when already logged in to the social service; otherwise it starts a
		// login.
		if (SocialManager.IsLogging())
		{
			SocialManager.ShowAchievements();
		}
		else
		{
			SocialManager.Login();
		}
	}
	
	public void CheckSocialBtn()
	{
		m_SceneUI.CheckSocialBtn();
	}

	/// <summary>
	/// 중앙 메뉴 출석
	/// </summary>
	public void OnAttendance()
	{
		// The central menu's attendance button sends the plain attendance request, which shows the
		// loading UI until the reply arrives.
		_REQ_GAMEACCOUNT_ATTENDANCE();
	}

	/// <summary>
	/// 중앙 메뉴 공지사항
	/// </summary>
	public void OnNotice()
	{
	}
	
	#region TUTORIAL
	public void OnClick_Explain()
	{
		Singlton<TutoManager>.I.OnClick_Explain();
	}
	
	public void OnClick_StringFinish()
	{
		Singlton<TutoManager>.I.OnClick_StringFinish();
	}
	
	public void OnClick_Balloon()
	{
		Singlton<TutoManager>.I.OnClick_Balloon();
	}
	
	public void OnClick_Touch()
	{
		Singlton<TutoManager>.I.OnClick_Touch();
	}
	
	public void OnClick_Rward()
	{
		Singlton<TutoManager>.I.OnClick_Reward();
	}
	
	public void OnClick_BackOk()
	{
		// Marks the tutorial as ended, then runs the same reward step that OnTutoErrorBack uses.
		Singlton<TutoManager>.I.SetTutoEnd(true);
		OnTutoErrorBack(null);
	}
	
	public void OnClick_BackClose()
	{
		// Hides the tutorial back confirmation that OnBackButton showed.
		m_SceneUI.m_TutoBack.SetActive(false);
	}
	#endregion
	
	public override int GetClassType()
	{
		return 14;
	}
	
	public override void RJoystickOnPress(RJoyStick stick)
	{
		// 이 조이스틱에서는 아무것도 하지 않는다..
	}

	public override void RJoyStickOnRelease(RJoyStick stick)
	{
		// 이 조이스틱에서는 아무것도 하지 않는다..
	}

	public override void RJoyStickOnChange(RJoyStick stick)
	{
		// 이 조이스틱에서는 아무것도 하지 않는다..
	}
	
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo)
	{
	}
	
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go)
	{
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion)
	{
		
	}

	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion)
	{
	}
	
	public void OnDisconnectServer()
	{
	}
	
	//안드로이드 백버튼 눌렸을때. 
	public override bool OnExitButton()
	{
		return false;
	}

	public override bool OnProgressButton()
	{
		return false;
	}
	
	public void onGetGiftFailed(string arg)
	{
	}
	
	public override void SceneChangeSetting()
	{
		// Called from Awake, so any popup left open from the previous scene is closed on entry.
		GamePopupUI.ClosePopup(true, false);
	}

    public override void Destroy()
    {
		// Clears the global game manager reference that Initialize set to this object.
		GlobalData.SetGameManager(null);
    }
	

    /// <summary>
    /// 뒤로가기 버튼을 눌렀을 시 처리
    /// </summary>
    public override bool OnBackButton()
    {
	
		// Checks run in priority order. An active tutorial shows its back confirmation and
		// consumes the press. A visible download popup returns false. A visible force-init popup
		// runs its exit handler and returns false. Otherwise the scene UI decides.
		if (Singlton<TutoManager>.I.GetActive())
		{
			m_SceneUI.m_TutoBack.SetActive(true);
			return true;
		}
		
		if (downloadpopup != null)
		{
			if (downloadpopup.gameObject.activeSelf) 
			{
				return false;
			}
		}
		
		if (forcepopup != null)
		{
			if (forcepopup.gameObject.activeSelf) 
			{
				forcepopup.OnGameExit();
				return false;
			}
		}

		return m_SceneUI.OnBack();
    }
	
	public void OnTutoErrorBack(GameObject go)
	{
		// Error-back and back-confirm both end in the tutorial's reward step.
		Singlton<TutoManager>.I.OnClick_Reward();
	}
	
	#region 튜토리얼명예의 전당
	
	public void OnClick_TutorialCloseBtn()
	{
		// When the check mark is on, today's day of the month (1 to 31) is saved to the tutorial
		// database before the popup is hidden.
		if ( m_SceneUI.m_TutorialCheckMark.activeSelf )
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDay = DateTime.Now.Day;
			GlobalData.GetLevelManager().m_GameDataStorage.m_TutorialDB.WriteData();
		}
		
		m_SceneUI.m_TutorialCheck = false;
		m_SceneUI.m_TutorialPopUp.SetActive(false);

		// Closing the tutorial popup is a second path into the mission alarm, since ActivePopup
		// skips the alarm while the tutorial check is marked.
		Control_MissionAlramPopup();
	}
	
	public void OnClick_TutorialCheckBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
		
		if ( m_SceneUI.m_TutorialCheckMark.activeSelf  )
		{
			m_SceneUI.m_TutorialCheckMark.SetActive(false);
		}
		else
		{
			m_SceneUI.m_TutorialCheckMark.SetActive(true);
		}
	}
	
	public void OnClick_TutorialAttakBtn()
	{
		// All six tutorial buttons follow this pattern. The handler remembers the kind, then
		// checks that kind's reward slot: 0 attack, 1 defence, 2 line-up, 3 trade, 4 train, 5
		// recruit. With no reward yet, the first click asks for confirmation, and
		// OnTutorialConfirm_Ok re-enters this handler with m_TutoConfirm set, which starts a first
		// run. With the reward already taken, a replay popup leads to OnTutorialAgain.
		Singlton<TutoManager>.I.SetTutoIn( true );
		
		m_SelectType = eTutoType.ATTACK;
		if ( !Singlton<TutoManager>.I.m_Reward[0] )
		{
			if ( !m_TutoConfirm )
			{
		        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, OnTutorialConfirm_Ok, OnTutorialConfirm_Close));
			}
			else
			{
				Singlton<TutoManager>.I.m_Again = false;
				Tutorial_Attak();
			}
		}
		else
		{
		    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, OnTutorialAgain));
		}
	}
	
	public void Tutorial_Attak()
	{
		// Resets the tutorial manager to the attack kind starting from scenario index -1, with
		// SetTeam false and auto tracking on. It then loads the hit and defence scene through the
		// loading scene.
		Singlton<TutoManager>.I.SetTutoType(eTutoType.ATTACK);
		Singlton<TutoManager>.I.SetActive(true);
		Singlton<TutoManager>.I.SetSenarioIdx(-1);
		Singlton<TutoManager>.I.SetTeam(false);
		Singlton<TutoManager>.I.SetAutoTracking(true);
		Singlton<TutoManager>.I.InitEntry();

		GlobalData.g_eGameMode	= 3;
		GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
		GlobalData.GetLevelManager().PushScene( GameScene.LoadingScene , false );
	}
	
	public void OnClick_TutorialDefenceBtn()
	{
		Singlton<TutoManager>.I.SetTutoIn( true );
		
		m_SelectType = eTutoType.DEFENCE;
		if ( !Singlton<TutoManager>.I.m_Reward[1] )
		{
			if ( !m_TutoConfirm )
			{
		        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, OnTutorialConfirm_Ok, OnTutorialConfirm_Close));
			}
			else
			{
				Singlton<TutoManager>.I.m_Again = false;
				Tutorial_Defence();
			}
		}
		else
		{
		    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, OnTutorialAgain));
		}
	}
	
	public void Tutorial_Defence()
	{
		// Same start sequence as the attack tutorial, but with SetTeam true and a preset pitch
		// release with a pitch count of 0.
		Singlton<TutoManager>.I.SetTutoType(eTutoType.DEFENCE);
		Singlton<TutoManager>.I.SetActive(true);
		Singlton<TutoManager>.I.SetSenarioIdx(-1);
		Singlton<TutoManager>.I.SetTeam(true);
		Singlton<TutoManager>.I.SetAutoTracking(true);
		Singlton<TutoManager>.I.SetPitch(BPLAYER_PITCH_RELEASE.eBPP_RELEASE_BAD);
		Singlton<TutoManager>.I.SetPitchCount(0);
		Singlton<TutoManager>.I.InitEntry();
		
		GlobalData.g_eGameMode	= 3;
		GlobalData.GetLevelManager().SetLoadSceneName("HitDefenceLocalScene");
		GlobalData.GetLevelManager().PushScene( GameScene.LoadingScene , false );
	}
	
	public void OnClick_TutorialLineUpBtn()
	{
		Singlton<TutoManager>.I.SetTutoIn( true );
		
		m_SelectType = eTutoType.ENTRY;
		if ( !Singlton<TutoManager>.I.m_Reward[2] )
		{
			if ( !m_TutoConfirm )
			{
		        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, OnTutorialConfirm_Ok, OnTutorialConfirm_Close));
			}
			else
			{
				Singlton<TutoManager>.I.m_Again = false;
				Tutorial_LineUp();
			}
		}
		else
		{
		    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, OnTutorialAgain));
		}
	}
	
	public void Tutorial_LineUp()
	{
		Singlton<TutoManager>.I.SetTutoType(eTutoType.ENTRY);
		Singlton<TutoManager>.I.SetActive(true);
		Singlton<TutoManager>.I.SetSenarioIdx(-1);
		Singlton<TutoManager>.I.InitEntry();
		
		// Line-up, trade and train tutorials open the team management scene on their own page
		// instead of loading a game scene.
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_ROSTER;
		GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
	}

	public void OnClick_TutorialTradeBtn()
	{
		Singlton<TutoManager>.I.SetTutoIn( true );
		
		m_SelectType = eTutoType.TRADE;
		if ( !Singlton<TutoManager>.I.m_Reward[3] )
		{
			if ( !m_TutoConfirm )
			{
		        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, OnTutorialConfirm_Ok, OnTutorialConfirm_Close));
			}
			else
			{
				Singlton<TutoManager>.I.m_Again = false;
				Tutorial_Trade();
			}
		}
		else
		{
		    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, OnTutorialAgain));
		}
	}
	
	public void Tutorial_Trade()
	{
		Singlton<TutoManager>.I.SetTutoType(eTutoType.TRADE);
		Singlton<TutoManager>.I.SetActive(true);
		Singlton<TutoManager>.I.SetSenarioIdx(-1);
		Singlton<TutoManager>.I.InitEntry();
		
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRADE;
		GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
	}
	
	public void OnClick_TutorialTrainBtn()
	{
		Singlton<TutoManager>.I.SetTutoIn( true );
		
		m_SelectType = eTutoType.TRAIN;
		if ( !Singlton<TutoManager>.I.m_Reward[4] )
		{
			if ( !m_TutoConfirm )
			{
		        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, OnTutorialConfirm_Ok, OnTutorialConfirm_Close));
			}
			else
			{
				Singlton<TutoManager>.I.m_Again = false;
				Tutorial_Train();
			}
		}
		else
		{
		    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, OnTutorialAgain));
		}
	}
	
	public void Tutorial_Train()
	{
		Singlton<TutoManager>.I.SetTutoType(eTutoType.TRAIN);
		Singlton<TutoManager>.I.SetActive(true);
		Singlton<TutoManager>.I.SetSenarioIdx(-1);
		Singlton<TutoManager>.I.InitEntry();
		
		GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_TRAINING;
		GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, true);
	}
	
	public void OnClick_TutorialRecruitBtn()
	{
		Singlton<TutoManager>.I.SetTutoIn( true );
		
		m_SelectType = eTutoType.RECRUIT;
		if ( !Singlton<TutoManager>.I.m_Reward[5] )
		{
			if ( !m_TutoConfirm )
			{
		        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001332), false, OnTutorialConfirm_Ok, OnTutorialConfirm_Close));
			}
			else
			{
				Singlton<TutoManager>.I.m_Again = false;
				Tutorial_Recruit();
			}
		}
		else
		{
		    GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000279), false, OnTutorialAgain));
		}
	}
	
	public void Tutorial_Recruit()
	{
		Singlton<TutoManager>.I.SetTutoType(eTutoType.RECRUIT);
		Singlton<TutoManager>.I.SetActive(true);
		Singlton<TutoManager>.I.SetSenarioIdx(-1);
		Singlton<TutoManager>.I.InitEntry();

		//SinglePlayMenuUI인스턴스화 과정에서 이전 튜토리얼이 남아있으면 문제가 생기기 때문에 여기서 재호출
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
	}
	
	public void OnTutorialAgain(GameObject go)
	{
		// Marks the run as a replay before starting the tutorial chosen in m_SelectType. NONE or
		// any unlisted kind starts nothing.
		Singlton<TutoManager>.I.m_Again = true;
		
		switch(m_SelectType)
		{
		case eTutoType.ATTACK:
			Tutorial_Attak();
			break;
		case eTutoType.DEFENCE:
			Tutorial_Defence();
			break;
		case eTutoType.ENTRY:
			Tutorial_LineUp();
			break;
		case eTutoType.TRADE:
			Tutorial_Trade();
			break;
		case eTutoType.TRAIN:
			Tutorial_Train();
			break;
		case eTutoType.RECRUIT:
			Tutorial_Recruit();
			break;
		}
	}
	
	public void OnTutorialConfirm_Ok(GameObject go)
	{
		// The flag is set before re-entering the button handler, so that call takes the start
		// branch. It stays set afterwards, so later first-run clicks in this scene skip the
		// confirmation until the cancel callback clears it.
		m_TutoConfirm = true;
		
		switch(m_SelectType)
		{
		case eTutoType.ATTACK:
			OnClick_TutorialAttakBtn();
			break;
		case eTutoType.DEFENCE:
			OnClick_TutorialDefenceBtn();
			break;
		case eTutoType.ENTRY:
			OnClick_TutorialLineUpBtn();
			break;
		case eTutoType.TRADE:
			OnClick_TutorialTradeBtn();
			break;
		case eTutoType.TRAIN:
			OnClick_TutorialTrainBtn();
			break;
		case eTutoType.RECRUIT:
			OnClick_TutorialRecruitBtn();
			break;
		}
	}
	
	public void OnTutorialConfirm_Close(GameObject go)
	{
		m_TutoConfirm = false;
	}
	#endregion
	
	#region SHOP Alram Popup
	/// <summary>
	/// 요청
	/// </summary>
	public void _REQ_SHOPLIST()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_SHOP_PRODUCT_LIST);
		// Sends a single byte argument with the value 1.
		NETMANAGER.Write.Serialize((byte)1);
		NETMANAGER.Write.SerializeEnd();		
	}
	
	/// <summary>
	/// 항목에 대한 등급을 갱신한다.
	/// </summary>
	public void _REQ_VIP()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_VIP_UPDATE);
		NETMANAGER.Write.SerializeEnd();
	}
	
	private void OnReceiveServer_REQ_SHOPLIST_PREMIUM()
	{
		// Two local push registrations are removed and the alarm shop data is reset before the
		// lists are rebuilt from this reply.
		HiveManager.UnregisterLocalPush(11004);
		HiveManager.UnregisterLocalPush(11005);
		
		Singlton<AlarmShopData>.I.Initialize();
		// First block: a byte count of user purchase records, each made of an int UID and an int
		// buy count.
		int nUserCount = NETMANAGER.Read.ReadByte();
		if ( nUserCount > 0 )
		{
			for (int i = 0 ; i < nUserCount ; i++)
			{
				ShopProductPremiumUser		shopList = new ShopProductPremiumUser();
				shopList.m_ShopUID			= NETMANAGER.Read.ReadInt32();
				shopList.m_BuyCount			= NETMANAGER.Read.ReadInt32();
				
				Singlton<AlarmShopData>.I.m_ShopListUser.Add(shopList);
			}
		}
		// Second block: a byte count of products, each made of an int UID, an int sell count and a
		// double remaining time in seconds. The parallel arrays are sized from this count, so a
		// count of 0 leaves every loop below empty.
		int nCount = NETMANAGER.Read.ReadByte();
		int[] productOrder = new int[nCount];
		ShopProductInfo[]  shopInfo = new ShopProductInfo[nCount];		
		int[] sellCount = new int[nCount];
		double[] remainingSeconds = new double[nCount];
		if ( nCount > 0 )
		{
			for (int i = 0 ; i < nCount ; i++)
			{
				int		nUID			= NETMANAGER.Read.ReadInt32();
				
				// Missing products, closed products and products with open type 2 get the sentinel
				// order of table count + 1, which sorts them last and excludes them below. For
				// example, with 40 table rows the sentinel is 41.
				shopInfo[i]				 = null;
				shopInfo[i]				 = BShopTBL.GetData((uint)nUID);
				
				if( shopInfo[i] != null )
				{
					if( shopInfo[i].m_IsOpen == true )
					{
						productOrder[i]		= shopInfo[i].m_OrderValue;
                        if (shopInfo[i].m_IsOpenType == 2)
                        {
							productOrder[i]		= BShopTBL.GetDataCount() + 1;
						}
					}
					else
					{
						productOrder[i]	 = BShopTBL.GetDataCount() + 1;
					}
				}
				else
				{
					productOrder[i]	 = BShopTBL.GetDataCount() + 1;
				}
				
				// Sell count and remaining time are read for every entry, including entries
				// skipped below, so the reader stays aligned with the next product.
				sellCount[i] 		= NETMANAGER.Read.ReadInt32();
				remainingSeconds[i]	= NETMANAGER.Read.ReadDouble();
				
				//프리드래프트 푸시 있으면 풀고
				if (shopInfo[i] == null)
				{
					continue;
				}
				
				// Two specific item UIDs schedule the free draft local pushes using the remaining
				// seconds.
				if(shopInfo[i].m_BuyItemUID == 1000004)
				{
					LEVEL_MANAGER.SetUpLocalPush_FreeDraft_Rookie(remainingSeconds[i]);
				}
				else if(shopInfo[i].m_BuyItemUID == 1000005)
				{
					LEVEL_MANAGER.SetUpLocalPush_FreeDraft_Pro(remainingSeconds[i]);
				}
			}
		}
		//productOrder정렬버블
		for (int i = 0; i < productOrder.Length - 1; i++)
		{
			// Bubble sort of productOrder in ascending order, moving the three parallel arrays in
			// step; equal orders keep their relative order. For example, orders [5, 41, 2] become
			// [2, 5, 41].
			for (int j = 0; j < productOrder.Length - 1 - i; j++)
			{
				if (productOrder[j] > productOrder[j+1])
				{
					int productOrderTemp = productOrder[j+1];
					ShopProductInfo shopInfoTemp = shopInfo[j+1];					
					int sellCountTemp = sellCount[j+1];
					double remainTemp = remainingSeconds[j+1];
					
					productOrder[j+1] = productOrder[j];
					shopInfo[j+1] = shopInfo[j];					
					sellCount[j+1] = sellCount[j];
					remainingSeconds[j+1] = remainingSeconds[j];
					
					productOrder[j] = productOrderTemp;
					shopInfo[j] = shopInfoTemp;					
					sellCount[j] = sellCountTemp;
					remainingSeconds[j] = remainTemp;
				}
			}
		}
		for (int i = 0; i < productOrder.Length; i++)
		{
			// Only entries without the sentinel reach AlarmShopData. Each one adds to m_ShopList
			// and m_ShopListData together, which keeps the two lists index-aligned.
			if(productOrder[i] != BShopTBL.GetDataCount() + 1)
			{
				Singlton<AlarmShopData>.I.m_ShopList.Add(shopInfo[i]);
				ShopProductPremium premium = new ShopProductPremium();			
				premium.m_SellCount = sellCount[i];
				premium.m_RemainTime = remainingSeconds[i];
				Singlton<AlarmShopData>.I.m_ShopListData.Add(premium);
			}
		}
		// The alarm strings are rebuilt from the new lists, and the first one is shown on the
		// scene UI.
		Singlton<AlarmShopData>.I.Control_AlarmStringMake();
		m_SceneUI.SetAlarmShop(Singlton<AlarmShopData>.I.Control_StartAlarmString());
	}
	#endregion
	
	#region 월간혜택
	/// <summary>
	/// 요청
	/// </summary>
	public void _REQ_FIXLIST()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_LIST);
		NETMANAGER.Write.SerializeEnd();		
	}
	
	public void OnClick_FixPurchase()
	{
		// Opens the monthly gift popup through the scene UI.
		m_SceneUI.ShowMonthlyGiftPopup();
	}
	#endregion
	
	#region 월간 혜택 팝업
	public void _REQ_FIXLIST_CHECK(FixPurchaseData nFixPurchaseData)
	{
		// 결제후에 데이터 체크가 실패하면 재시도를 할 수 있다. 그럴경우 필요한 정보.
		m_FixPurchaseData = nFixPurchaseData;
		
		// The record is stored in m_FixPurchaseData before sending, because the reply handler
		// matches against it and updates its counters. The UID goes out as an int and the current
		// check count as one byte.
		GameUI.ActiveLoadingUI(true);
		//컴포넌트 아이템의 정보를 보낸다.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_CHECK);
		NETMANAGER.Write.Serialize((int)m_FixPurchaseData.m_UID);
		NETMANAGER.Write.Serialize((byte)m_FixPurchaseData.m_CheckCount);
		NETMANAGER.Write.SerializeEnd();
	}
	
	// 아이템 수령이 완료되었고, 팝업은 초기화 되어도 된다.
	private void OnReceiveServer_REQ_FIXLIST_CHECK()
	{
		bool bFailed = false;
			
		// Payload is a result byte, then on success an int UID and a byte of remaining days. When
		// the UID differs from the stored record, the remaining-day byte is not read and the error
		// popup opens.
		int		nResultCode	= NETMANAGER.Read.ReadByte();
		if (nResultCode == (int)ERESULT_COMMON.RC_COMMON_OK)
		{
			if ((int)m_FixPurchaseData.m_UID == NETMANAGER.Read.ReadInt32())
			{
				m_FixPurchaseData.m_Check	= 0;
				
				m_FixPurchaseData.m_RemainDay	= NETMANAGER.Read.ReadByte();
				// The check count is incremented locally, not taken from the server. When it
				// reaches the table's day count, for example 30 of 30, the completion text is
				// shown; below that, the daily text is shown.
				m_FixPurchaseData.m_CheckCount++;
				
				Singlton<FixPurchaseSingleton>.I.ListRefresh(m_FixPurchaseData);
				m_SceneUI.RefreshMonthlyGiftPopup();
				
				BFixPurchase nDatas = BFixPurchaseTBL.GetBFixPurchase(m_FixPurchaseData.m_UID);
				
				if (m_FixPurchaseData.m_CheckCount >= nDatas.m_Day)
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(7000378), BCommonStringTBL.GetStringG(7000384), false));
				}
				else
				{
			    	GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(7000378), BCommonStringTBL.GetStringG(7000383), false));
				}
			}
			else
			{
				// 다른 상품을 받았다.
				bFailed = true;
			}
		}
		else
		{
			bFailed = true;
		}
				
		// Any failure shows an error popup whose OK closes the monthly gift popup and requests the
		// list again.
		if (bFailed)
		{
			//[Base-071] 시스템 에러발생 팝업 메시지 : 오류가 발생했습니다. 잠시 후 다시 시도해주세요.
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, OnErrorBack ));
		}
		
		// The loading UI is hidden on both the success path and the failure path.
		GameUI.ActiveLoadingUI(false);
	}
	
	public void _REQ_FIXLIST_ADD_CHECK(FixPurchaseData nFixPurchaseData, int cost)
	{
		// 결제후에 데이터 체크가 실패하면 재시도를 할 수 있다. 그럴경우 필요한 정보.
		m_FixPurchaseData = nFixPurchaseData;
		
		GameUI.ActiveLoadingUI(true);
		//컴포넌트 아이템의 정보를 보낸다.
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FIXED_MONTHLY_GIFT_ADD_CHECK);
		// Payload order is int UID, byte check count, byte extra-check count, then the int cost.
		NETMANAGER.Write.Serialize((int)m_FixPurchaseData.m_UID);
		NETMANAGER.Write.Serialize((byte)m_FixPurchaseData.m_CheckCount);
		NETMANAGER.Write.Serialize((byte)m_FixPurchaseData.m_AddCheckCount);
		NETMANAGER.Write.Serialize(cost);
		NETMANAGER.Write.SerializeEnd();
	}
	
	// 아이템 수령이 완료되었고, 팝업은 초기화 되어도 된다.
	private void OnReceiveServer_REQ_FIXLIST_ADDCHECK()
	{
		bool bFailed = false;
			
		int		nResultCode	= NETMANAGER.Read.ReadByte();
		if (nResultCode == (int)ERESULT_COMMON.RC_COMMON_OK)
		{
			// The UID and the cost are both read before the UID comparison, so a mismatch still
			// consumes them.
			uint uId = (uint)NETMANAGER.Read.ReadInt32();
			int cost = NETMANAGER.Read.ReadInt32();
			if (m_FixPurchaseData.m_UID == uId)
			{
				m_FixPurchaseData.m_RemainDay	= NETMANAGER.Read.ReadByte();
				m_FixPurchaseData.m_CheckCount++;
				m_FixPurchaseData.m_AddCheckCount++;
				
				Singlton<FixPurchaseSingleton>.I.ListRefresh(m_FixPurchaseData);
				m_SceneUI.RefreshMonthlyGiftPopup();
				// The cost echoed by the server is deducted from cash; a cost of 50 passes -50.
				// Here completion is judged from the server's remaining days rather than from the
				// local count.
				GlobalData.GetLevelManager().UpdateGameCash(-cost);
				GlobalUIManager.Instance.RefreshPointAndCash();
				
				if (m_FixPurchaseData.m_RemainDay <= 0)
				{
					GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(7000378), BCommonStringTBL.GetStringG(7000384), false));
				}
				else
				{
			    	GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(7000378), BCommonStringTBL.GetStringG(7000383), false));
				}
			}
			else
			{
				// 다른 상품을 받았다.
				bFailed = true;
			}
		}
		else
		{
			bFailed = true;
		}
				
		if (bFailed)
		{
			//[Base-071] 시스템 에러발생 팝업 메시지 : 오류가 발생했습니다. 잠시 후 다시 시도해주세요.
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220508), true, OnErrorBack ));
		}
		
		GameUI.ActiveLoadingUI(false);
	}
	
	public void OnErrorBack(GameObject go)
	{
		// Closes the monthly gift popup, then requests a fresh list so the UI rebuilds from server
		// data.
		m_SceneUI.m_FixPurchase.OnExit();
		
		_REQ_FIXLIST();
	}
	#endregion
	
	#region 스타 할인 패키지
	public void OnClick_StarPackage()
	{
		// With no package data, a message popup is shown instead. Otherwise the prefab is created
		// once under Anchor, kept on the scene UI, and re-initialized on every click.
		if (Singlton<StarPackageSingleton>.I.m_StarPackageDataList.Count > 0)
		{
			if (m_SceneUI.m_StarPackage == null)
			{
				m_SceneUI.m_StarPackage = Instantiate(Resources.Load("UI/StarPackage/StarPackage")) as GameObject;
				m_SceneUI.m_StarPackage.transform.parent = GameObject.Find("Anchor").transform;
				m_SceneUI.m_StarPackage.transform.localScale = Vector3.one;
			}
			
			m_SceneUI.m_StarPackage.GetComponent<StarPackage>().Initialize();
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000760), false));
		}
	}
	
	// 스타 할인 패키지 정보요청
	public void _REQ_STARPACKAGELIST()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_STARPACKAGE_LIST);
		NETMANAGER.Write.SerializeEnd();		
	}
	
	// 웰컴, 어서오세요 출첵을 묶는게 아니라따로따로 처리하기 때문에 정확히 할것.
	public void _REQ_GAMEACCOUNT_ATTENDANCE_EX()
	{
		// Sent only for new or returning accounts. The attendance type itself is the single byte
		// of payload.
		if (GlobalData.g_AccountAttendanceType == USER_ACCTENDANCE_TYPE.eUAT_NEW
			|| GlobalData.g_AccountAttendanceType == USER_ACCTENDANCE_TYPE.eUAT_COMEBACK)
		{
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_ATTENDANCE_EX);
			NETMANAGER.Write.Serialize((byte)GlobalData.g_AccountAttendanceType);
			NETMANAGER.Write.SerializeEnd();
		}
	}
	
	private void OnReceiveServer_REQ_STARPACKAGELIST()
	{
		// Resets the star package data, then parses the reply inside a try whose catch discards
		// any exception. CheckUser is set only when parsing reached the end without one.
		Singlton<StarPackageSingleton>.I.Initialize();
		
		try
		{
			// First list: a byte count, then int UIDs. Only UIDs whose table entry has m_Type
			// above 0 are kept, packed at the front of errorUid, with validCount counting them.
			int errorCount = NETMANAGER.Read.ReadByte();
			int[] errorUid = new int[errorCount];
			int validCount = 0;
			
			int tempUID 	= 0;
			for (int i = 0 ; i < errorCount ; i++)
			{
				tempUID 		= NETMANAGER.Read.ReadInt32();
				if (BStarpackageChargeTBL.GetStarPackageData((uint)tempUID).m_Type > 0)
				{
					errorUid[validCount] = tempUID;
					validCount++;
				}
			}	
			
			// Second list: a byte count, then int UIDs, all kept.
			int purchaseCount = NETMANAGER.Read.ReadByte();
			int[] purchaseUID = new int[purchaseCount];
			for (int i = 0 ; i < purchaseCount ; i++)
			{
				purchaseUID[i] 		= NETMANAGER.Read.ReadInt32();
			}
			
			int VALID_COUNT = 0;
			int TOT_COUNT = validCount+purchaseCount;
			
			if (TOT_COUNT > 0)
			{
				StarPackageData[] starPackageData = new StarPackageData[TOT_COUNT];
				
				int [] tempOrder = new int[TOT_COUNT];
				
				int orderTemp = 0;
				StarPackageData tempPackageData = null;
				
				BStarpackageChargeData nData = null;
				
				uint uid = 0;
				bool bisPurchase = false;
				// Entries from the first list come first and get m_IsPurchase true; entries from
				// the second list get false. An entry is kept only when its table order is above
				// 0. For example, validCount 2 and purchaseCount 3 give TOT_COUNT 5, with indices
				// 0 to 1 from the first list and 2 to 4 from the second.
				for (int i = 0; i < TOT_COUNT; i++)
				{
					if (i < validCount)
					{
						uid = (uint)errorUid[i];
					}
					else
					{
						uid = (uint)purchaseUID[i-validCount];
					}
					
					if (i < validCount)
					{
						bisPurchase = true;
					}
					else
					{
						bisPurchase = false;
					}
					
					nData = BStarpackageChargeTBL.GetStarPackageData(uid);
			
					if (nData.m_Order > 0)
					{
						starPackageData[VALID_COUNT] = new StarPackageData();
						
						starPackageData[VALID_COUNT].m_UID = uid;
						starPackageData[VALID_COUNT].m_IsPurchase = bisPurchase;
						tempOrder[VALID_COUNT] 		= nData.m_Order;
						
						VALID_COUNT++;
					}
				}
				
				// Bubble sort of the kept entries by table order in ascending order, swapping the
				// order and data arrays together.
				for (int i = 0; i < VALID_COUNT - 1; i++)
				{
					for (int j = 0; j < VALID_COUNT - 1 - i; j++)
					{
						if (tempOrder[j] > tempOrder[j+1])
						{
							orderTemp = tempOrder[j];
							tempPackageData = starPackageData[j];
							
							tempOrder[j] = tempOrder[j+1];
							starPackageData[j] = starPackageData[j+1];
							
							tempOrder[j+1] = orderTemp;
							starPackageData[j+1] = tempPackageData;
						}
					}
				}
				
				// 협력사 관리자 에러로 회원가입 시점 변경
				// 회원가입 후 3일 미접속 후에만 적용 되는 월간혜택
				int newUser = NETMANAGER.Read.ReadByte();			
				
				// The trailing fields (new-user byte, attendance type byte, end day int) are read
				// only inside this branch, that is, only when at least one UID arrived. A new or
				// returning type sets the matching BM popup flag.
				USER_ACCTENDANCE_TYPE tagUserAcctendanceType = (USER_ACCTENDANCE_TYPE)NETMANAGER.Read.ReadByte();
				if (tagUserAcctendanceType == USER_ACCTENDANCE_TYPE.eUAT_NEW)
				{
					Singlton<BMPopupManager>.I.IsNew = true;
				}
				else if (tagUserAcctendanceType == USER_ACCTENDANCE_TYPE.eUAT_COMEBACK)
				{
					Singlton<BMPopupManager>.I.IsOld = true;
				}
				
				// The end day is given to BMPopupManager and copied into every kept package's
				// m_Time before it is added.
				int endDay = NETMANAGER.Read.ReadInt32();
				Singlton<BMPopupManager>.I.SettingEndDay(endDay);
				
				for (int i = 0; i < VALID_COUNT; i++)
				{
					starPackageData[i].m_Time = endDay; // int형 상품구매마지막날
					Singlton<StarPackageSingleton>.I.Control_AddData(starPackageData[i]);
				}
				
				Singlton<StarPackageSingleton>.I.Control_BonusData();
				Singlton<StarPackageSingleton>.I.Control_PurchaseCount(newUser);
			}
			Singlton<BMPopupManager>.I.CheckUser = true;
		}
		catch (Exception)
		{
		}
	}
	
	public void OnStarPackageError(GameObject go)
	{
		_REQ_STARPACKAGELIST();
	}
	#endregion
	
	public void _REQ_XIGNCODE_COOKIE_CHECK()
	{
		// Sends only when a cookie string is stored, then empties it, so each stored value is sent
		// once.
		if (0 < GlobalData.g_strXigncodeCookie.Length)
		{
			string strxCookie = UnityToApp.getXignCodeCookie (GlobalData.g_strXigncodeCookie);
			
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_XIGNCODE_COOKIE_CHECK);
			NETMANAGER.Write.SerializeA(strxCookie);
			NETMANAGER.Write.SerializeEnd();
			
			GlobalData.g_strXigncodeCookie = string.Empty;
		}
	}
	
	public void OnXigncodeCookieCheck()
	{
		byte nResultCode = NETMANAGER.Read.ReadByte();
		
		// Any result other than OK drops the connection and opens a popup whose OK calls
		// LEVEL_MANAGER.OnBack.
		if (nResultCode != (byte)ERESULT_COMMON.RC_COMMON_OK)
		{
			NETMANAGER.Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1170090), true, LEVEL_MANAGER.OnBack));
		}
	}
	
	public void onGameAccount_AttendanceEX()
	{
		byte nResultCode = NETMANAGER.Read.ReadByte();
		
		// On success, reads the attendance type and day bytes. The welcome popup is created under
		// Anchor on first use and reused afterwards.
		if (nResultCode == (byte)ERESULT_COMMON.RC_COMMON_OK)
		{
			USER_ACCTENDANCE_TYPE	userAcctendanceType	= (USER_ACCTENDANCE_TYPE)NETMANAGER.Read.ReadByte();
			byte nDay			= NETMANAGER.Read.ReadByte();
			
			if (m_WelcomeAttendacePopup == null)
			{
				m_WelcomeAttendacePopup = ICreate.Create<WelcomeAttendancePopup>("Anchor", "UI/MLB/GlobalUI/WelcomeAttendancePopup");
			}
			
			m_WelcomeAttendacePopup.OnEnter(userAcctendanceType, nDay);
		}
	}
	
	public void Control_MissionAlramPopup()
	{
		// Does nothing while the scene UI marks the tutorial check popup as showing. Closing that
		// popup calls this method again.
		if (m_SceneUI.m_TutorialCheck == false)
		{
			if (m_MissionAlramPopup == null)
			{
				// The popup is created once, placed under Anchor with unit scale, and then
				// re-initialized on each call.
				GameObject o = Instantiate(Resources.Load("UI/Mission/MissionAlramPopup")) as GameObject;
				o.transform.parent = GameObject.Find("Anchor").transform;
				o.transform.localScale = Vector3.one;
				o.name = "MissionAlramPopup";
				
				m_MissionAlramPopup = o.GetComponent<MissionAlramPopup>();
			}
			
			m_MissionAlramPopup.Initialize();
		} // if (m_SceneUI.m_TutorialCheck == false)
	}
	
	public void CheckSocialBtnEx()
	{
		// Defers the social button check by one second, using Invoke by method name.
		Invoke("CheckSocialBtn",1.0f);
	}
	
	
	public void ReturnNone()
	{
		Debug.LogError("BYE");
	}
	
	/// <summary>
	/// Unity calls this on both pause and resume. In either case, the social button state is
	/// checked again one second later.
	/// </summary>
	public void OnApplicationPause(bool Pause)
	{
		Invoke("CheckSocialBtn",1.0f);
	}
}
