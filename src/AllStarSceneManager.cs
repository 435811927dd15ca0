using UnityEngine;

/// <summary>
/// Scene controller for the All-Star break. It builds (or reads back) both All-Star rosters, shows
/// them on AllStar_Select, and starts the All-Star game through the league's game start request.
/// </summary>
public class AllStarSceneManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;

	private AllStar_Select m_Select;

	private bool m_bStart;

	private void Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);

		GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_LEAGUE;

		GameObject go = GameObject.Find("LevelManager");
		if (go)
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.AllStarScene);
		}

		go = GameObject.Find("NetManager");
		if (go)
		{
			NETMANAGER = go.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		m_Select = GameObject.Find("AllStar_Select").GetComponent<AllStar_Select>();
	}

	private void Start()
	{
		_NOTIFY_GAME_SCENE();

		GlobalUIManager.Instance.SceneChangeSetting();
		GlobalData.BGM_NextTrackPlay();

		// As on the league main screen, the first visit of a session syncs the league with the
		// server first; its reply calls Init.
		if (LEVEL_MANAGER.m_bFirstLeague)
		{
			Singlton<LeagueManager>.I.m_NetMessage.R_LEAGUE_INFO();
			LEVEL_MANAGER.m_bFirstLeague = false;
		}
		else
			Init();
	}

	/// <summary>
	/// Builds both rosters once (they are then kept in the All-Star team DB) and shows them.
	/// </summary>
	public void Init()
	{
		AllStarManager.Init();
		AllStarManager.CaculatePlayer();

		m_Select.OnEnter();

		GameLoadingUI.DestoryGameLoadingUI();
	}

	/// <summary>
	/// The play button: the All-Star game is a full game played by hand.
	/// </summary>
	public void OnPlayBallButton()
	{
		// Repeated taps while the request is pending are ignored.
		if (m_bStart)
			return;
		m_bStart = true;

		Singlton<LeagueManager>.I.m_NetMessage.REQ_GAME_START(LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9, 0);
	}

	/// <summary>
	/// Called by the league handler when the server agreed to start the game.
	/// </summary>
	public void OnStartGame()
	{
		Singlton<LeagueManager>.I.StartGame();

		LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
		LEVEL_MANAGER.PushScene(GameScene.LoadingScene);
	}

	private void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)GameScene.AllStarScene);
		NETMANAGER.Write.SerializeEnd();
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		LeagueManager.OnReceiveServerMessage(pType);
	}

	public override int GetClassType() { return 53; }
	public override void SceneChangeSetting() { GamePopupUI.ClosePopup(true, false); }
	public override bool OnBackButton() { return true; }
	public override void Destroy() { GlobalData.SetGameManager(null); }
	public override bool OnExitButton() { return false; }
	public override bool OnProgressButton() { return false; }
	public override void RJoystickOnPress(RJoyStick stick) { }
	public override void RJoyStickOnRelease(RJoyStick stick) { }
	public override void RJoyStickOnChange(RJoyStick stick) { }
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
	public void OnConnectServer() { }
	public void OnDisconnectServer() { }
}
