using System;
using UnityEngine;

/// <summary>
/// Scene controller for the match day lobby. On entry it asks for the player's match day info
/// (today's AI opponent, rank, points and best records), then for the ranking list. It asks for
/// another team's lineup when a ranking row is tapped and starts today's game (free, or a paid
/// rematch) in the match scene.
/// </summary>
public class MatchDaySceneManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;

	private MatchDaySceneUI m_SceneUI;

	private void Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);

		GameObject go = GameObject.Find("LevelManager");
		if (go)
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.MatchDayLobby);
		}

		go = GameObject.Find("NetManager");
		if (go)
		{
			NETMANAGER = go.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);
		GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_MATCHDAY;

		m_SceneUI = GameObject.Find("MatchDayPanel").GetComponent<MatchDaySceneUI>();
	}

	private void Start()
	{
		_NOTIFY_GAME_SCENE();

		// A saved unfinished game is read first: the info reply compares its day and rematch count
		// with the saved ones to keep or drop it.
		m_SceneUI.OnEnter();

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
		GlobalData.BGM_NextTrackPlay();

		REQ_MATCHDAY_MYINFO();

		GameLoadingUI.DestoryGameLoadingUI();
	}

	/// <summary>
	/// Starts today's game: the cost (0 for the free game) goes with the request and is charged
	/// when the server agrees.
	/// </summary>
	public void NOTIFY_GAMESTART(int nCostPoint, int nCostCash)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_GAME_START);
		NETMANAGER.Write.Serialize(nCostPoint);
		NETMANAGER.Write.Serialize(nCostCash);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Asks for the lineup of the team in the ranking row with this game index.
	/// </summary>
	public void NOTIFY_LINEUP(int nGameIndex)
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_ENEMY_LINEUP);
		NETMANAGER.Write.Serialize(nGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Resumes the saved game without a request; it was paid for when it started.
	/// </summary>
	public void StartSavedGame()
	{
		Control_PlayBall(false);
	}

	private void Control_PlayBall(bool nNewGame)
	{
		GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_MATCHDAY;
		GlobalData.g_MyTeamUID = LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID;
		GlobalData.g_OtherTeamUID = (byte)Singlton<MatchDayManager>.I.AITeam;

		// A new game gets fresh stamina and conditions and today's starting pitcher, and starts as the AI's text
		// broadcast, which the player may enter for the entrance cost.
		if (nNewGame)
		{
			MatchDayManager.InitTeam();
			LEVEL_MANAGER.m_GameDataStorage.m_AIMatchDaySimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AI;
			LEVEL_MANAGER.m_GameDataStorage.m_AIMatchDaySimulationManager.m_TextBroadCast = true;
		}

		LEVEL_MANAGER.SetLoadSceneName("HitDefenceLocalScene");
		LEVEL_MANAGER.PushScene(GameScene.LoadingScene, false);
	}

	private void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)GameScene.MatchDayLobby);
		NETMANAGER.Write.SerializeEnd();
	}

	private void REQ_MATCHDAY_MYINFO()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_MYINFO);
		NETMANAGER.Write.SerializeEnd();
	}

	private void REQ_MATCHDAY_RANKINGLIST()
	{
		GameUI.ActiveLoadingUI(true);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_MATCHDAY_RANKINGLIST);
		NETMANAGER.Write.SerializeEnd();
	}

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		LeagueManager.OnReceiveServerMessage(pType);

		switch (pType)
		{
			case PROTOCAL_TYPE.A_MATCHDAY_MYINFO: ReceiveMyInfo(); break;
			case PROTOCAL_TYPE.A_MATCHDAY_RANKINGLIST: ReceiveRankingList(); break;
			case PROTOCAL_TYPE.A_MATCHDAY_ENEMY_LINEUP: ReceiveEnemyLineUp(); break;
			case PROTOCAL_TYPE.A_MATCHDAY_GAME_START: ReceiveGameStart(); break;
		}
	}

	/// <summary>
	/// Reply layout: today's date (year, month, day as Int32), the AI team UID (byte), away flag
	/// (byte, 1 = the player is the away side), rank and points (Int32), the AI team rate (byte),
	/// ten Int16 best records of the player's team and ten of the AI team (MATCHDAYRECORD order),
	/// today's play count (Int16; above 0 the next game is a paid rematch), and the seconds left in
	/// today's match window (Int32).
	/// </summary>
	private void ReceiveMyInfo()
	{
		int nYear = NETMANAGER.Read.ReadInt32();
		int nMonth = NETMANAGER.Read.ReadInt32();
		int nDay = NETMANAGER.Read.ReadInt32();
		byte btEnemyTeam = NETMANAGER.Read.ReadByte();
		bool bAway = NETMANAGER.Read.ReadByte() > 0;
		int nRank = NETMANAGER.Read.ReadInt32();
		int nPoint = NETMANAGER.Read.ReadInt32();
		byte btEnemyTeamRate = NETMANAGER.Read.ReadByte();

		short[] myRecord = new short[10];
		short[] enemyRecord = new short[10];
		for (int i = 0; i < myRecord.Length; i++)
			myRecord[i] = NETMANAGER.Read.ReadInt16();
		for (int i = 0; i < enemyRecord.Length; i++)
			enemyRecord[i] = NETMANAGER.Read.ReadInt16();

		short sPlayCount = NETMANAGER.Read.ReadInt16();
		int nRemainTime = NETMANAGER.Read.ReadInt32();

		MatchDayManager.SetMatchDayTeam(nYear, nMonth, nDay, 0, btEnemyTeam, bAway, nRank, nPoint, btEnemyTeamRate, myRecord, enemyRecord, sPlayCount);
		m_SceneUI.SetMatchDayInfo(nRemainTime);

		REQ_MATCHDAY_RANKINGLIST();
	}

	/// <summary>
	/// Reply layout: a row count (byte), then per row the game index (Int32), the team UID and the
	/// AI team UID it played (bytes), the team name (string), team rate, points, rank, play count
	/// and country code (Int32 each).
	/// </summary>
	private void ReceiveRankingList()
	{
		int nCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < nCount; i++)
		{
			int nGameIndex = NETMANAGER.Read.ReadInt32();
			byte btTeamID = NETMANAGER.Read.ReadByte();
			byte btOtherTeamID = NETMANAGER.Read.ReadByte();
			string strTeamName = NETMANAGER.Read.ReadString();
			int nTeamRate = NETMANAGER.Read.ReadInt32();
			int nPoint = NETMANAGER.Read.ReadInt32();
			int nRanking = NETMANAGER.Read.ReadInt32();
			int nPlayCount = NETMANAGER.Read.ReadInt32();
			int nCountryCode = NETMANAGER.Read.ReadInt32();

			m_SceneUI.AddRankingList(nGameIndex, btTeamID, btOtherTeamID, strTeamName, nTeamRate, nPoint, nRanking, nPlayCount, nCountryCode);
		}
		m_SceneUI.RepositionRankingList();

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: team name (string), team UID (byte), rank, points and manager card ID
	/// (Int32), a card count (byte), then per card, as in the battle lineup reply: slot type, card
	/// ID (Int32), slot index, second slot index, position, second position (bytes), ten add-stat
	/// bytes and three hidden-stat bytes.
	/// </summary>
	private void ReceiveEnemyLineUp()
	{
		MatchDayManager matchDay = Singlton<MatchDayManager>.I;

		matchDay.OtherTeamName = NETMANAGER.Read.ReadString();
		matchDay.OtherTeamUID = NETMANAGER.Read.ReadByte();
		matchDay.OtherRank = NETMANAGER.Read.ReadInt32();
		matchDay.OtherPoint = NETMANAGER.Read.ReadInt32();
		matchDay.m_OtherStaffID = NETMANAGER.Read.ReadInt32();

		matchDay.m_OtherTeamLineUp.Clear();
		matchDay.m_OtherTeamLineUp.InitPlayerCard();

		int[] addStatus = new int[10];
		int[] hiddenStat = new int[3];
		int nCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < nCount; i++)
		{
			byte btCardType = NETMANAGER.Read.ReadByte();
			int nPlayerCardID = NETMANAGER.Read.ReadInt32();
			byte btSlotIndex = NETMANAGER.Read.ReadByte();
			byte btSlotIndex2 = NETMANAGER.Read.ReadByte();
			byte btPosition = NETMANAGER.Read.ReadByte();
			byte btPosition2 = NETMANAGER.Read.ReadByte();
			for (int j = 0; j < addStatus.Length; j++)
				addStatus[j] = NETMANAGER.Read.ReadByte();
			for (int j = 0; j < hiddenStat.Length; j++)
				hiddenStat[j] = NETMANAGER.Read.ReadByte();

			BPlayerCard card = BPlayerCardTBL.GetCard((uint)nPlayerCardID);
			BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
			baseInfo.initialize((uint)nPlayerCardID);

			matchDay.m_OtherTeamLineUp.CreateCard(btCardType, 0, nPlayerCardID, btSlotIndex, btPosition, (byte)UnityEngine.Random.Range(0, 5), 0, 0f,
				(byte)baseInfo.GetCommonStrength(), card.m_PlayerUID, matchDay.OtherTeamUID, addStatus, hiddenStat, btSlotIndex2, 0, btPosition2, 0);
		}
		matchDay.m_OtherTeamLineUp.EndLoaded();

		m_SceneUI.ShowOtherTeamLineUp();

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = start), then the gold and star costs charged (Int32 each),
	/// which are read whatever the result.
	/// </summary>
	private void ReceiveGameStart()
	{
		GameUI.ActiveLoadingUI(false);

		byte btResult = NETMANAGER.Read.ReadByte();
		int nCostPoint = NETMANAGER.Read.ReadInt32();
		int nCostCash = NETMANAGER.Read.ReadInt32();

		if (btResult == 0)
		{
			LEVEL_MANAGER.UpdateGamePoint(-nCostPoint);
			LEVEL_MANAGER.UpdateGameCash(-nCostCash);
			GlobalUIManager.Instance.RefreshPointAndCash();

			Control_PlayBall(true);
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220508u) + "\n" + BCommonStringTBL.GetStringG(1090501u) + " = " + btResult, false));
		}
	}

	public override int GetClassType() { return 43; }
	public override void SceneChangeSetting() { GamePopupUI.ClosePopup(true, false); }

	public override bool OnBackButton()
	{
		m_SceneUI.OnBackBtn();
		return false;
	}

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
