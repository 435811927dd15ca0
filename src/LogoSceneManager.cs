/*
 * Runs the startup scene as a timed step machine: logo screens, Hive initialization, an optional
 * asset patch download, local data loading, the main server connection, account login, and finally
 * the push to the next scene. ActiveNextStep runs the case for the current m_eSceneStep and then
 * advances it. Most cases re-arm m_LogoSceneTimer with ActiveNextStep as the callback, so the next
 * step runs when the delay expires. Server replies arrive through OnReceiveServerMessage and chain
 * requests (login, base info, play info, extended play info). m_ServerConnectTimer guards that
 * chain with onServerConnectFail, and every failure path stops both timers.
 */
using System;
using UnityEngine;

/// <summary>
/// Registers itself as the network callback target (INetwork) in Start, so s_NetManager delivers
/// connection and packet events here while this scene is active.
/// </summary>
public class LogoSceneManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager LEVEL_MANAGER;

	private s_NetManager NETMANAGER;

	private const float m_fLogoFadeOutTime = 3f;

	private const float m_fAutoDisconnectDelay = 10f;

	private AssetPatchDownloader m_AssetPatchDownloader;

	public LogoSceneUI m_SceneUI;

	private bool m_bInitialize;

	private bool m_bOnDownloadPatch;

	/// <summary>
	/// Always holds the step that the next ActiveNextStep call will run, not the step on screen.
	/// The on-screen step is whatever was last passed to SetSceneStep.
	/// </summary>
	private E_LOGOSCENE_STEP m_eSceneStep;

	/// <summary>
	/// Static, so it survives scene reloads. Only the first load of this scene starts the patch
	/// manager; later loads set m_SkipDownload instead.
	/// </summary>
	public static bool m_bInit = false;

	/// <summary>
	/// Drives ActiveNextStep. Each step arms it with the delay before the following step, and
	/// calling Init with no arguments is how every failure path stops the sequence.
	/// </summary>
	private CTimeAccumulator m_LogoSceneTimer;

	/// <summary>
	/// Updated only while no patch download is running. After a successful login reply it carries
	/// onServerConnectFail as the callback for a missing follow-up reply.
	/// </summary>
	private CTimeAccumulator m_ServerConnectTimer;

	/// <summary>
	/// Set by HiveLogin for the logout and unknown login types. HiveLoginCallback then sends the
	/// team-info request before logging in.
	/// </summary>
	private bool requestTeamInfo;

	/// <summary>
	/// Guards Update so HiveLogin runs only once per scene instance, even though its condition
	/// stays true on every later frame.
	/// </summary>
	public bool m_bHiveInit;

	/// <summary>
	/// Set by OnConnectServer when the network layer reports the connection. Update waits for it
	/// before starting the Hive login.
	/// </summary>
	public bool m_bConnect;

	public bool m_bInitLanguage = true;

	public bool m_SkipDownload;

	public override int GetClassType()
	{
		return 33;
	}

	public override void RJoystickOnPress(RJoyStick stick)
	{
	}

	public override void RJoyStickOnRelease(RJoyStick stick)
	{
	}

	public override void RJoyStickOnChange(RJoyStick stick)
	{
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

	/// <summary>
	/// While the patch downloader shows a popup, the back button is consumed (returns true) and
	/// never reaches the scene UI.
	/// </summary>
	public override bool OnBackButton()
	{
		if (m_AssetPatchDownloader.IsPopup())
		{
			return true;
		}
		return m_SceneUI.OnBack();
	}

	public override bool OnExitButton()
	{
		return false;
	}

	public override bool OnProgressButton()
	{
		return false;
	}

	public void OnDisconnectServer()
	{
	}

	public void onGameResume(string arg)
	{
	}

	public void onGetGift(string arg)
	{
	}

	public void onGetGiftFailed(string arg)
	{
	}

	/// <summary>
	/// Clears the global registrations made in Start, so the level manager and GlobalData no longer
	/// point at this destroyed scene manager.
	/// </summary>
	public override void Destroy()
	{
		GlobalData.GetLevelManager().SetLogoSceneManager(null);
		GlobalData.SetGameManager(null);
	}

	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
	}

	/// <summary>
	/// Awake creates the logo timer before Start runs, because Start calls m_LogoSceneTimer.Init on
	/// it.
	/// </summary>
	private void Awake()
	{
		m_LogoSceneTimer = new CTimeAccumulator();
		SceneChangeSetting();
	}

	private void Start()
	{
		// The m_bInitialize guard makes the whole setup body run once per instance, even if Start
		// is invoked again.
		if (!m_bInitialize)
		{
			m_bInitialize = true;
			Screen.sleepTimeout = -1;
			Time.timeScale = 1f;
			GameObject gameObject = GameObject.Find("LevelManager");
			if ((bool)gameObject)
			{
				LEVEL_MANAGER = gameObject.GetComponent<s_LevelManager>();
				LEVEL_MANAGER.SetCurrentScene(GameScene.LogoScene);
				UnityToApp.setUnityListerner(gameObject);
			}
			GameObject gameObject2 = GameObject.Find("NetManager");
			if ((bool)gameObject2)
			{
				NETMANAGER = gameObject2.GetComponent<s_NetManager>();
				NETMANAGER.SetInterface(this);
				NETMANAGER.SetDataManager(LEVEL_MANAGER);
				// Any connection left from a previous scene is dropped here. The main server
				// connection is opened later, in the MAINSERVER_CONNECT step.
				NETMANAGER.Disconnect();
				LEVEL_MANAGER.m_bFirstLeague = true;
			}
			LEVEL_MANAGER.SetNetManager(NETMANAGER);
			LEVEL_MANAGER.SetLogoSceneManager(this);
			// A pending reconnect flag is consumed here. Without one, the resume-reconnect flag is
			// also cleared so nothing resumes a previous session.
			if (!LEVEL_MANAGER.m_Reconnect)
			{
				LEVEL_MANAGER.NetResumeReconnect = false;
			}
			else
			{
				LEVEL_MANAGER.m_Reconnect = false;
			}
			GlobalData.SetLevelManager(LEVEL_MANAGER);
			GlobalData.SetGameManager(this);
			LEVEL_MANAGER.m_GameDataStorage.m_GameConfigDataDB.ReadData();
			LEVEL_MANAGER.m_GameSceneManager.ClearSceneStack();
			LEVEL_MANAGER.InitialEnter = LEVEL_MANAGER.m_GameDataStorage.IsInitialEnter();
			LEVEL_MANAGER.m_BattleModeIntro = LEVEL_MANAGER.InitialEnter;
			m_bInitLanguage = LEVEL_MANAGER.m_GameDataStorage.m_GameConfigData.InitLanguage();
			SocialManager.Init();
			m_AssetPatchDownloader = GameObject.Find("PatchManager").GetComponent<AssetPatchDownloader>();
			m_LogoSceneTimer.Init(3f, 0f, ActiveNextStep, false);
			m_ServerConnectTimer = new CTimeAccumulator();
			m_ServerConnectTimer.Init(0f, 0f, null, false);
			m_SceneUI = GameObject.Find("mainPanel").GetComponent<LogoSceneUI>();
			m_SceneUI.Initialize(this, null);
			GlobalData.g_VersionName = HiveManager.GetVersion();
			m_SceneUI.SetVersion(string.Format("v{0}", GlobalData.g_VersionName));
			// Clearing the ball and player caches before GC.Collect and
			// Resources.UnloadUnusedAssets lets the released objects actually be reclaimed before
			// the scene starts loading data.
			GlobalData.DestroyBallCacheManager();
			GlobalData.GetPlayerCacheManager().ClearAll();
			GC.Collect();
			Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
			Resources.UnloadUnusedAssets();
			GlobalData.BGM_Stop();
			// Runs the first step right away instead of waiting on the timer; the cases below then
			// re-arm the timer for each following step.
			ActiveNextStep(null);
			if (!m_bInit)
			{
				GlobalData.GetAssetPatchManager().InitPatch();
				m_bInit = true;
			}
			else
			{
				m_SkipDownload = true;
			}
			// When this is not the first entry and a tutorial is still marked active, it is ended
			// so a restarted session does not resume it.
			if (!LEVEL_MANAGER.FirstEnter && Singlton<TutoManager>.I.GetActive())
			{
				Singlton<TutoManager>.I.TutorialEnd();
			}
			if (LEVEL_MANAGER.FirstEnter)
			{
				Partytrack.start(0, "YOUR_PARTYTRACK_APP_KEY");
			}
		}
	}

	private void Update()
	{
		// The Hive login starts only after MAINSERVER_CONNECT has advanced the step to
		// GO_NEXT_SCENE and the server has reported the connection through OnConnectServer.
		if (!m_bHiveInit && m_eSceneStep == E_LOGOSCENE_STEP.eLSS_GO_NEXT_SCENE && m_bConnect)
		{
			HiveLogin();
			m_bHiveInit = true;
		}
		m_LogoSceneTimer.Update();
		// While a patch download is active, the download is polled every frame and the server
		// timer is frozen, so it cannot expire during the download.
		if (m_bOnDownloadPatch)
		{
			AssetPatchDownload();
		}
		else
		{
			m_ServerConnectTimer.Update();
		}
	}

	/// <summary>
	/// On the first poll the downloader has not started, so this shows the download UI and starts
	/// it. Later polls go to UpdatePatch.
	/// </summary>
	private void AssetPatchDownload()
	{
		if (m_AssetPatchDownloader.IsStart())
		{
			UpdatePatch();
			return;
		}
		m_SceneUI.SetPatchDownloadStep(true);
		m_AssetPatchDownloader.DownloadStart();
	}

	/// <summary>
	/// On completion the bundle manager is marked done, and the timer resumes the sequence 0.2 s
	/// later with the LOAD_LOCLADATA step. Progress is a 0 to 1 fraction shown as a percentage with
	/// two decimals, for example 0.4567 shows as "45.67". No progress is shown once a major-version
	/// failure is reported.
	/// </summary>
	private void UpdatePatch()
	{
		if (m_AssetPatchDownloader.IsComplete())
		{
			m_bOnDownloadPatch = false;
			m_SceneUI.SetPatchDownloadStep(false);
			Singlton<AssetBundleManager>.I.SetDone(true);
			m_LogoSceneTimer.Init(0.2f, 0f, ActiveNextStep, true);
		}
		else if (!m_AssetPatchDownloader.IsMajorVersionFail())
		{
			float progress = m_AssetPatchDownloader.GetProgress();
			m_SceneUI.SetPatchDownloadProgress(progress);
			m_SceneUI.SetPatchDownloadData(m_AssetPatchDownloader.GetFileNameString(), string.Format("{0:F2}", progress * 100f));
		}
	}

	private void ActiveNextStep(GameObject go)
	{
		switch (m_eSceneStep)
		{
		// Each logo case shows its own logo and arms a 3 s timer, so every logo stays on screen
		// for three seconds before the next case runs.
		case E_LOGOSCENE_STEP.eLSS_GOOGLE_LOGO:
			m_LogoSceneTimer.Init(3f, 0f, ActiveNextStep, true);
			m_SceneUI.SetSceneStep(E_LOGOSCENE_STEP.eLSS_GOOGLE_LOGO);
			m_eSceneStep = E_LOGOSCENE_STEP.eLSS_RALRATIA_LOGO;
			break;
		case E_LOGOSCENE_STEP.eLSS_RALRATIA_LOGO:
			m_LogoSceneTimer.Init(3f, 0f, ActiveNextStep, true);
			m_SceneUI.SetSceneStep(E_LOGOSCENE_STEP.eLSS_RALRATIA_LOGO);
			m_eSceneStep = E_LOGOSCENE_STEP.eLSS_GARLANIA_LOGO;
			break;
		case E_LOGOSCENE_STEP.eLSS_GARLANIA_LOGO:
			m_LogoSceneTimer.Init(3f, 0f, ActiveNextStep, true);
			m_SceneUI.SetSceneStep(E_LOGOSCENE_STEP.eLSS_GARLANIA_LOGO);
			m_eSceneStep = E_LOGOSCENE_STEP.eLSS_MLB_LOGO;
			break;
		case E_LOGOSCENE_STEP.eLSS_MLB_LOGO:
			// No timer is armed here. The sequence resumes only from HiveInitCallback, or from
			// LanguageSelectCall when a language must be chosen first.
			HiveManager.Initialize(HiveInitCallback);
			m_SceneUI.SetSceneStep(E_LOGOSCENE_STEP.eLSS_MLB_LOGO);
			m_eSceneStep = E_LOGOSCENE_STEP.eLSS_PATCH_DOWNLOAD;
			break;
		// The 0.1 s timer is armed first. If bundles are not done yet, it is stopped again and
		// Update takes over through the download flag. UpdatePatch then re-arms it after the
		// download completes.
		case E_LOGOSCENE_STEP.eLSS_PATCH_DOWNLOAD:
			m_LogoSceneTimer.Init(0.1f, 0f, ActiveNextStep, true);
			m_SceneUI.SetSceneStep(E_LOGOSCENE_STEP.eLSS_PATCH_DOWNLOAD);
			m_SceneUI.SetConnectionStatus("PatchDownload");
			m_eSceneStep = E_LOGOSCENE_STEP.eLSS_LOAD_LOCLADATA;
			if (!Singlton<AssetBundleManager>.I.IsDone())
			{
				m_LogoSceneTimer.Init();
				m_bOnDownloadPatch = true;
			}
			// When the patch manager was already started by an earlier load, LOAD_LOCLADATA runs
			// immediately through a recursive call instead of waiting for the timer.
			if (m_SkipDownload)
			{
				ActiveNextStep(null);
			}
			break;
		case E_LOGOSCENE_STEP.eLSS_LOAD_LOCLADATA:
			m_LogoSceneTimer.Init(0.1f, 0f, ActiveNextStep, true);
			m_ServerConnectTimer.Init();
			m_SceneUI.SetSceneStep(E_LOGOSCENE_STEP.eLSS_LOAD_LOCLADATA);
			m_eSceneStep = E_LOGOSCENE_STEP.eLSS_MAINSERVER_CONNECT;
			// Local data is released before reloading so a repeated visit to this scene starts
			// from fresh tables; the 0.1 s timer then moves on to the server connection.
			LEVEL_MANAGER.ReleaseData();
			LEVEL_MANAGER.LoadData();
			Singlton<CollectionInfomationManager>.I.LoadTable();
			Singlton<LeagueWeekRecordRankSinglton>.I.Initialize();
			Singlton<TutoManager>.I.Initialize();
			break;
		case E_LOGOSCENE_STEP.eLSS_MAINSERVER_CONNECT:
			// The logo timer is stopped here, so from now on only server replies advance the
			// sequence. The server timer is armed with no callback, so it cannot raise a failure
			// at this point.
			m_LogoSceneTimer.Init();
			m_ServerConnectTimer.Init(10f, 0f, null, false);
			m_SceneUI.SetSceneStep(E_LOGOSCENE_STEP.eLSS_MAINSERVER_CONNECT);
			m_SceneUI.SetConnectionStatus("MainServer Access...");
			m_eSceneStep = E_LOGOSCENE_STEP.eLSS_GO_NEXT_SCENE;
			// The step is already GO_NEXT_SCENE before connecting. If ConnectServer fails, the
			// server timer is stopped and a popup offers the level manager's back action.
			if (NETMANAGER.ConnectServer())
			{
				m_SceneUI.SetConnectionStatus("Main Server Connect Success..");
			}
			else
			{
				m_ServerConnectTimer.Init();
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104u), BCommonStringTBL.GetStringG(220508u), false, LEVEL_MANAGER.OnBack));
			}
			break;
		case E_LOGOSCENE_STEP.eLSS_GO_NEXT_SCENE:
			// GO_NEXT_SCENE is reached only through a timer armed by a login or play-info reply.
			// It clears the m_Read flag on the league game data DB, if that DB exists.
			if (LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB != null)
			{
				LEVEL_MANAGER.m_GameDataStorage.m_OnLeagueGameDataDB.m_Read = false;
			}
			if (GlobalData.g_PreLoading)
			{
				// With preloading on, an account without a team (m_teamUID 0) goes to
				// PreLoadingScene. Any other account goes straight to SinglePlayMenuScene.
				if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == 0)
				{
					LEVEL_MANAGER.PushScene(GameScene.PreLoadingScene, false);
				}
				else
				{
					LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, false);
				}
			}
			else
			{
				LEVEL_MANAGER.PushScene(GameScene.PreLoadingScene, true);
			}
			break;
		}
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		// Every packet is passed to LeagueManager first, whatever its type, before the login-chain
		// handlers below read it.
		LeagueManager.OnReceiveServerMessage(pType);
		switch (pType)
		{
		case PROTOCAL_TYPE.A_GAMEACCOUNT_LOGIN:
			onGameAccountLogin();
			break;
		case PROTOCAL_TYPE.A_GAMEACCOUNT_BASEINFO:
			onGameAccountBaseInfo();
			break;
		case PROTOCAL_TYPE.E_GAMEACCOUNT_PLAYINFO:
			onGameAccountPlayInfo();
			break;
		case PROTOCAL_TYPE.E_GAMEACCOUNT_PLAYINFO_EX:
			onGameAccountPlayInfoEX();
			break;
		case PROTOCAL_TYPE.A_GAMEACCOUNT_TEAMINFO:
			onGameAccountTeamInfo();
			break;
		}
	}

	public void OnConnectServer()
	{
		m_bConnect = true;
	}

	public void HiveLogoutCallback()
	{
		HiveManager.LoginGuest(HiveLoginCallback);
	}

	/// <summary>
	/// Chooses the Hive login call by the stored login type. For the logout type and any unmatched
	/// type it sets requestTeamInfo, so the callback requests team info before the game login.
	/// </summary>
	public void HiveLogin()
	{
		if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN))
		{
			HiveManager.LoginHive(HiveLoginCallback);
		}
		else if (HiveManager.IsLoginType(HIVELOGIN_TYPE.GUEST))
		{
			HiveManager.LoginGuest(HiveLoginCallback);
		}
		else if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGOUT))
		{
			HiveManager.LoginHive(HiveLoginCallback);
			requestTeamInfo = true;
		}
		else
		{
			// Unmatched login types show the Hive login UI instead of logging in directly, and
			// that UI later leads to HiveLoginCallback.
			if (m_SceneUI != null)
			{
				m_SceneUI.ShowHiveLogin();
			}
			requestTeamInfo = true;
		}
	}

	/// <summary>
	/// Called by HiveManager.Initialize from the MLB step. If no language is set, the selection UI
	/// is shown and LanguageSelectCall resumes the sequence; otherwise the timer resumes it after 1
	/// s.
	/// </summary>
	public void HiveInitCallback()
	{
		SocialManager.AutoLogin();
		if (!m_bInitLanguage)
		{
			m_SceneUI.ShowLanguageSelection(LanguageSelectCall);
		}
		else
		{
			m_LogoSceneTimer.Init(1f, 0f, ActiveNextStep, true);
		}
	}

	public void LanguageSelectCall()
	{
		m_LogoSceneTimer.Init(1f, 0f, ActiveNextStep, true);
	}

	/// <summary>
	/// A null id from Hive sends the user back to the login check. The SELECT and LOGIN types with
	/// requestTeamInfo set send the team-info request, whose reply calls _REQ_LOGIN. All other
	/// types call _REQ_LOGIN directly.
	/// </summary>
	public void HiveLoginCallback(string currentvid, string usedvid)
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		if (currentvid == null || usedvid == null)
		{
			m_SceneUI.CheckHiveLogin();
		}
		else if ((HiveManager.IsLoginType(HIVELOGIN_TYPE.SELECT) || HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN)) && requestTeamInfo)
		{
			_REQ_REQUEST_USERINFO(currentvid, usedvid);
		}
		else if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGOUT))
		{
			m_SceneUI.CheckHiveLogin();
		}
		else
		{
			_REQ_LOGIN();
			if (m_SceneUI != null)
			{
				m_SceneUI.CheckHiveLogin();
			}
		}
	}

	public void REQ_GAMEACCOUNT_LINK()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LINKINFO);
		NETMANAGER.Write.Serialize(Singlton<HiveManager>.I.vid);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Reads the result byte and then the link type; both are always read, keeping the packet
	/// order. Only result 0 with link type 2 counts as success and continues to _REQ_LOGIN; every
	/// other combination hides the loading UI and shows the same failure popup.
	/// </summary>
	public void OnReceiveGameAccountLink()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		byte btLinkType = NETMANAGER.Read.ReadByte();
		if (btResult == 0)
		{
			if (btLinkType == 2)
			{
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(8000245u), false));
				_REQ_LOGIN();
			}
			else
			{
				GameUI.ActiveLoadingUI(false, string.Empty);
				GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(8000244u), false));
			}
		}
		else
		{
			GameUI.ActiveLoadingUI(false, string.Empty);
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(8000244u), false));
		}
	}

	public void _REQ_REQUEST_USERINFO(string strParam1, string strParam2)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_TEAMINFO);
		NETMANAGER.Write.Serialize(strParam1);
		NETMANAGER.Write.Serialize(strParam2);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The reply fields are read in packet order to consume the whole message; only the read itself
	/// matters before _REQ_LOGIN continues the chain.
	/// </summary>
	private void onGameAccountTeamInfo()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		byte btResult = NETMANAGER.Read.ReadByte();
		byte btLinkType = NETMANAGER.Read.ReadByte();
		byte btDummyData = NETMANAGER.Read.ReadByte();
		byte btDummyData2 = NETMANAGER.Read.ReadByte();
		short shDummyValue = NETMANAGER.Read.ReadInt16();
		short shDummyValue2 = NETMANAGER.Read.ReadInt16();
		string strLastGameAccount = NETMANAGER.Read.ReadString();
		string strLastLinkDate = NETMANAGER.Read.ReadString();
		string strCurGameAccount = NETMANAGER.Read.ReadString();
		string strCurLinkDate = NETMANAGER.Read.ReadString();
		_REQ_LOGIN();
	}

	/// <summary>
	/// Sends the game login only for the LOGIN and GUEST types; for any other type nothing is sent
	/// and the sequence does not advance.
	/// </summary>
	public void _REQ_LOGIN()
	{
		if (HiveManager.IsLoginType(HIVELOGIN_TYPE.LOGIN) || HiveManager.IsLoginType(HIVELOGIN_TYPE.GUEST))
		{
			m_SceneUI.SetConnectionStatus("Account Login...");
			_REQ_GAMEACCOUNT_LOGIN();
		}
	}

	private void _REQ_GAMEACCOUNT_LOGIN()
	{
		// Without a loaded version table nothing is sent. The login packet is AES-encrypted and
		// carries the Hive uid, vid, device id and the client table version, in that order.
		BTableVersion btableVersion = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TABLE_VERSION_TBL) as BTableVersion;
		if (!(btableVersion == null))
		{
			NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_LOGIN);
			NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_AES);
			NETMANAGER.Write.Serialize(HiveManager.GetHiveUID());
			NETMANAGER.Write.Serialize(HiveManager.GetHiveVID());
			NETMANAGER.Write.Serialize(HiveManager.Getdid());
			NETMANAGER.Write.Serialize(btableVersion.GetTableVersion());
			NETMANAGER.Write.SerializeEnd();
		}
	}

	/// <summary>
	/// Sends the game index from the login reply, so this must follow a successful
	/// onGameAccountLogin; this packet uses XOR encryption.
	/// </summary>
	private void _REQ_GAMEACCOUNT_BASEINFO()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_BASEINFO);
		NETMANAGER.Write.SetEncrpt(PACKET_ENCRYPT_TYPE.pET_XOR);
		NETMANAGER.Write.Serialize(LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}

	private void onGameAccountLogin()
	{
		// Result 0 arms the reply watchdog, stores account data and requests base info. Results 1
		// and 2 skip the remaining requests and advance to the next scene after 0.1 s. Result 2
		// first resets the local team data.
		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult == 0)
		{
			m_ServerConnectTimer.Init(10f, 0f, onServerConnectFail, true);
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nGameIndex = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();
			GlobalData.btAccountLinkType = NETMANAGER.Read.ReadByte();
			// The field order must match the server packet exactly, so bytes that are not stored
			// here are still read to keep later fields aligned.
			byte btFBLink = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCountry = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nPoint = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCash = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nMileage = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_FriendPoint = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
			byte btReservedInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btNormalInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btCoachInvenCount = NETMANAGER.Read.ReadByte();
			byte btDummyData = NETMANAGER.Read.ReadByte();
			GlobalData.g_strXigncodeCookie = NETMANAGER.Read.ReadStringA();
			// League info is reset only when this is not the first entry; the local DB is then
			// reopened so it opens again now that this login reply has been read.
			if (!LEVEL_MANAGER.FirstEnter)
			{
				LeagueManager.LeagueInfo.Reset();
			}
			LEVEL_MANAGER.m_GameDataStorage.CloseDB();
			LEVEL_MANAGER.m_GameDataStorage.InitializeDB();
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamDataDB.ReadData();
			_REQ_GAMEACCOUNT_BASEINFO();
			m_SceneUI.SetConnectionStatus("verifying Account BaseInfo...");
			return;
		}
		if (btResult == 1)
		{
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nGameIndex = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();
			GlobalData.btAccountLinkType = NETMANAGER.Read.ReadByte();
			byte btFBLink = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCountry = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nPoint = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nCash = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nMileage = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_FriendPoint = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btBatterInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount = NETMANAGER.Read.ReadByte();
			byte btReservedInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btUniformInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btCouponInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btNormalInvenCount = NETMANAGER.Read.ReadByte();
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_btCoachInvenCount = NETMANAGER.Read.ReadByte();
			byte btDummyData = NETMANAGER.Read.ReadByte();
			GlobalData.g_strXigncodeCookie = NETMANAGER.Read.ReadStringA();
			// Unlike result 0, this branch records a nonzero link byte as a Facebook login on the
			// friends singleton.
			if (btFBLink > 0)
			{
				Singlton<HiveFriendsSingleton>.I.IsLoginFB = true;
			}
			LEVEL_MANAGER.m_GameDataStorage.CloseDB();
			LEVEL_MANAGER.m_GameDataStorage.InitializeDB();
			LEVEL_MANAGER.m_GameDataStorage.m_LeagueTeamDataDB.ReadData();
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init(0.1f, 0f, ActiveNextStep, true);
			Singlton<TutoManager>.I.Initialize();
		}
		else if (btResult == 2)
		{
			GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.ResetMyTeamData();
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init(0.1f, 0f, ActiveNextStep, true);
			Singlton<TutoManager>.I.Initialize();
		}
		else if (btResult == 3)
		{
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init();
			NETMANAGER.Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220790u), false));
		}
		else if (btResult == 4)
		{
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init();
			NETMANAGER.Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), "GAMEACCOUNT_LOGIN_" + btResult, true, LEVEL_MANAGER.OnBack));
		}
		else if (btResult == 5)
		{
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init();
			NETMANAGER.Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), string.Format(BCommonStringTBL.GetStringG(1170137u), "GAMEACCOUNT_LOGIN_" + btResult), true, OnQuit));
		}
		else if (btResult == 6)
		{
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init();
			NETMANAGER.Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(1170136u), true, LEVEL_MANAGER.OnBack));
		}
		else if (btResult == 99)
		{
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init();
			NETMANAGER.Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(1170160u), true, LEVEL_MANAGER.OnBack));
		}
		else
		{
			m_ServerConnectTimer.Init();
			m_LogoSceneTimer.Init();
			NETMANAGER.Disconnect();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), string.Format(BCommonStringTBL.GetStringG(1170137u), "GAMEACCOUNT_LOGIN_" + btResult), true, OnQuit));
		}
	}

	private void onGameAccountBaseInfo()
	{
		// Each reply in the chain re-arms the 10 s watchdog, so onServerConnectFail fires only if
		// the next reply takes longer than that.
		m_ServerConnectTimer.Init(10f, 0f, onServerConnectFail, true);
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamName = NETMANAGER.Read.ReadString();
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_nTeamPoint = NETMANAGER.Read.ReadInt32();
		int leagueTotalCount = NETMANAGER.Read.ReadInt32();
		byte level = NETMANAGER.Read.ReadByte();
		byte state = NETMANAGER.Read.ReadByte();
		byte playRound = NETMANAGER.Read.ReadByte();
		byte totalRound = NETMANAGER.Read.ReadByte();
		byte matchState = NETMANAGER.Read.ReadByte();
		LeagueManager.LeagueInfo.SetLeagueTotalCount(leagueTotalCount);
		LeagueManager.LeagueInfo.SetLeagueLevel((LEAGUE_LEVEL)level);
		LeagueManager.LeagueInfo.SetLeagueState((LEAGUE_STATE)state);
		LeagueManager.LeagueInfo.SetLeaguePlayRound(playRound);
		LeagueManager.LeagueInfo.SetLeagueTotalRound(totalRound);
		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchState((LEAGUE_MATCH_STATE)matchState);
		// The four trade slots are fixed in the packet, so index 0 to 3 of each trade array must
		// exist.
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[0] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[1] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[2] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_TradePlayer[3] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_btReTrade = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_nTradeValue = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_PAACondition = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_TradeData.m_SECondition = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[0] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[1] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[2] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_TradePlayer[3] = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_btReTrade = NETMANAGER.Read.ReadByte();
		LEVEL_MANAGER.m_GameDataStorage.m_CoachTradeData.m_nTradeValue = NETMANAGER.Read.ReadByte();
		short gameRewardIdx = NETMANAGER.Read.ReadInt16();
		Singlton<TutoManager>.I.Initialize();
		Singlton<TutoManager>.I.m_RewardValue = 0;
		Singlton<TutoManager>.I.InitReward(gameRewardIdx);
		GlobalData.g_AccountAttendanceType = (USER_ACCTENDANCE_TYPE)NETMANAGER.Read.ReadByte();
		byte btDummyData = NETMANAGER.Read.ReadByte();
		m_SceneUI.SetConnectionStatus("verified Account BaseInfo");
	}

	/// <summary>
	/// Rebuilds the player cards, staff cards, items and missions from the packet. The managers are
	/// cleared first so a repeated login cannot duplicate entries.
	/// </summary>
	private void onGameAccountPlayInfo()
	{
		m_ServerConnectTimer.Init(10f, 0f, onServerConnectFail, true);
		BPlayerCardTBL bPlayerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BItemTBL bItemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.Clear();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.InitPlayerCard();
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamPlayerCardDataDB.m_Read = false;
		LEVEL_MANAGER.m_MyTeamStaffCardManager.Clear();
		LEVEL_MANAGER.m_MyTeamStaffCardManager.InitStaffCard();
		LEVEL_MANAGER.m_MyItemManager.Clear();
		// These buffers are reused for every card in the loop. Each record overwrites all 10
		// values and all 3 sub-values before the card is created.
		int[] cardValues = new int[10];
		int[] cardSubValues = new int[3];
		Array.Clear(cardValues, 0, 10);
		Array.Clear(cardSubValues, 0, 3);
		short playerCount = NETMANAGER.Read.ReadInt16();
		for (int i = 0; i < playerCount; i++)
		{
			byte slotNo = NETMANAGER.Read.ReadByte();
			int gameuid = NETMANAGER.Read.ReadInt32();
			int itemUID = NETMANAGER.Read.ReadInt32();
			byte btBattingOrder = NETMANAGER.Read.ReadByte();
			byte level = NETMANAGER.Read.ReadByte();
			byte pitcherTurnOrder = NETMANAGER.Read.ReadByte();
			byte addPrize = NETMANAGER.Read.ReadByte();
			byte exp = NETMANAGER.Read.ReadByte();
			float ip = NETMANAGER.Read.ReadFloat();
			byte isRestAndTp = NETMANAGER.Read.ReadByte();
			byte btTrade = NETMANAGER.Read.ReadByte();
			int extraValue = NETMANAGER.Read.ReadInt32();
			byte data = NETMANAGER.Read.ReadByte();
			for (int j = 0; j < 10; j++)
			{
				cardValues[j] = NETMANAGER.Read.ReadByte();
			}
			for (int k = 0; k < 3; k++)
			{
				cardSubValues[k] = NETMANAGER.Read.ReadByte();
			}
			BPlayerCard card = null;
			// A card missing from the table is logged and skipped. Its bytes have already been
			// consumed, so the next record still starts at the right offset.
			if (bPlayerCardTBL.FindFromTBL((uint)itemUID, out card))
			{
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(slotNo, gameuid, itemUID, btBattingOrder, pitcherTurnOrder, exp, btTrade, ip, isRestAndTp, card.m_PlayerUID, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, cardValues, cardSubValues, level, extraValue, addPrize, data);
			}
			else
			{
				Debug.LogError("ERROR : LogoSceneManager::onGamePlayInfo() Invalid Player : " + itemUID);
			}
		}
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.EndLoaded();
		byte staffCount = NETMANAGER.Read.ReadByte();
		for (int l = 0; l < staffCount; l++)
		{
			int gameUID = NETMANAGER.Read.ReadInt32();
			int itemUID2 = NETMANAGER.Read.ReadInt32();
			byte lvl = NETMANAGER.Read.ReadByte();
			int exp2 = NETMANAGER.Read.ReadInt32();
			int staffValue = NETMANAGER.Read.ReadInt32();
			for (int m = 0; m < 10; m++)
			{
				cardValues[m] = NETMANAGER.Read.ReadByte();
			}
			// A staff card counts as active (1) only when its level byte is above zero.
			int active = (lvl > 0) ? 1 : 0;
			LEVEL_MANAGER.m_MyTeamStaffCardManager.CreateCard(gameUID, itemUID2, active, exp2, staffValue, cardValues);
		}
		// The team deck is applied only after all player cards are created and only when a deck
		// number above zero was received in base info.
		if (LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck > 0)
		{
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck, false);
		}
		byte itemCount = NETMANAGER.Read.ReadByte();
		for (int n = 0; n < itemCount; n++)
		{
			int itemGameUID = NETMANAGER.Read.ReadInt32();
			int uid = NETMANAGER.Read.ReadInt32();
			byte btMaxUse = NETMANAGER.Read.ReadByte();
			double expireTime = NETMANAGER.Read.ReadDouble();
			byte btTrade = NETMANAGER.Read.ReadByte();
			ushort oldValue = NETMANAGER.Read.ReadUInt16();
			ItemInfo item = null;
			if (bItemTBL.FindFromTBL((uint)uid, out item))
			{
				if (item.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COACHITEM)
				{
					LEVEL_MANAGER.m_MyItemManager.AddCoachItem(itemGameUID, uid, btMaxUse, expireTime, btTrade, oldValue);
					continue;
				}
				// A positive expiry is added to the current OLE Automation date, whose unit is
				// days, so 1.5 expires a day and a half from now. Zero or below is stored
				// unchanged. Coach items skip this and keep the raw value.
				if (0.0 < expireTime)
				{
					expireTime += DateTime.Now.ToOADate();
				}
				LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(itemGameUID, uid, btMaxUse, expireTime, btTrade, oldValue);
			}
			else
			{
				Debug.LogError("ERROR : LogoSceneManager::onGamePlayInfo() Invalid Item : " + uid);
			}
		}
		GlobalData.GetLevelManager().m_MissionManager.Control_BasicClear();
		GlobalData.GetLevelManager().m_MissionManager.Control_DailyClear();
		int basicMissionCount = NETMANAGER.Read.ReadByte();
		for (int basicIndex = 0; basicIndex < basicMissionCount; basicIndex++)
		{
			GlobalData.GetLevelManager().m_MissionManager.m_CompleteBasicMissionID.Add(NETMANAGER.Read.ReadInt32());
		}
		int dailyMissionCount = NETMANAGER.Read.ReadByte();
		for (int dailyIndex = 0; dailyIndex < dailyMissionCount; dailyIndex++)
		{
			DailyMissionData dailyMissionData = new DailyMissionData();
			dailyMissionData.m_ID = NETMANAGER.Read.ReadInt32();
			// A state byte of 1 marks the daily mission as ready for reward. Any other value
			// leaves it accepted.
			if (NETMANAGER.Read.ReadByte() == 1)
			{
				dailyMissionData.m_State = eMissionState.Reward;
			}
			else
			{
				dailyMissionData.m_State = eMissionState.Accept;
			}
			GlobalData.GetLevelManager().m_MissionManager.m_DailyMissionData.Add(dailyMissionData);
		}
		GlobalData.GetLevelManager().m_MissionManager.Control_CheckDailyMission();
		GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
		m_SceneUI.SetConnectionStatus("verified Account PlayInfo");
	}

	/// <summary>
	/// The last reply of the chain marks the account as logged in and lets the timer run
	/// GO_NEXT_SCENE after 0.1 s.
	/// </summary>
	private void onGameAccountPlayInfoEX()
	{
		m_SceneUI.SetConnectionStatus("verified Account PlayInfo Ex");
		LEVEL_MANAGER.m_GameDataStorage.m_CertificationData.m_bLogin = true;
		m_LogoSceneTimer.Init(0.1f, 0f, ActiveNextStep, true);
	}

	private void OnQuit(GameObject go)
	{
		Application.Quit();
	}

	private void OnGUI()
	{
		Utility.OnGUI();
	}

	public void SetUpdateFileNameHeader(string name)
	{
		m_SceneUI.SetUpdateFileNameHeader(name);
	}

	public void OnGamePrivacy()
	{
		Application.OpenURL("http://us.publisher.example/news.php?m=policy");
	}

	/// <summary>
	/// Fires from the 10 s watchdog when a follow-up reply does not arrive. It stops both timers,
	/// and the popup's OK quits the application.
	/// </summary>
	private void onServerConnectFail(GameObject go)
	{
		m_LogoSceneTimer.Init();
		m_ServerConnectTimer.Init();
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220738u), false, OnQuit));
	}
}
