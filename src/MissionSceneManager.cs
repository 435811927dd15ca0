using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene controller for the mission screen. The missions themselves are kept by the level
/// manager's MissionManager (built at login); this scene lists the daily or basic ones, as
/// m_MissionType chooses, and claims rewards through MissionNetwork.
/// </summary>
public class MissionSceneManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;

	private MissionManager m_MissionManager;

	public MissionMainUI m_MainUi;

	private void Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);

		GameObject go = GameObject.Find("LevelManager");
		if (go)
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.MissionScene);
		}

		go = GameObject.Find("NetManager");
		if (go)
		{
			NETMANAGER = go.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		m_MainUi = GameObject.Find("MainUI").GetComponent<MissionMainUI>();
	}

	private void Start()
	{
		m_MissionManager = LEVEL_MANAGER.m_MissionManager;
		m_MissionManager.m_Network.Notice_GameScene();

		m_MainUi.Initialize();
		m_MainUi.dg_RewardBtn = Key_RewardButton;
		m_MainUi.dg_ReceivePopupBtn = Key_ReceivePopupButton;

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
		GlobalData.BGM_NextTrackPlay();

		Control_SortMissionList();

		GameLoadingUI.DestoryGameLoadingUI();
	}

	/// <summary>
	/// Lists the missions of the chosen type: those with a reward to take first, then those in
	/// progress, then those already rewarded, each group in table order.
	/// </summary>
	public void Control_SortMissionList()
	{
		List<MissionData> missionList = (m_MissionManager.m_MissionType == eMission.Daily) ? m_MissionManager.m_DailyMission : m_MissionManager.m_BasicMission;
		List<MissionData> sortList = new List<MissionData>();
		eMissionState[] order = { eMissionState.Complete, eMissionState.Accept, eMissionState.Reward };

		for (int i = 0; i < order.Length; i++)
		{
			for (int j = 0; j < missionList.Count; j++)
			{
				if (missionList[j].m_State == order[i])
					sortList.Add(missionList[j]);
			}
		}

		m_MainUi.Control_ApplyMissionList(sortList);
	}

	/// <summary>
	/// The daily and basic tabs (DailyTab, BasicTab): the list of the tab's type.
	/// </summary>
	public void Key_TabButton(GameObject go)
	{
		m_MissionManager.m_MissionType = (go.name == "BasicTab") ? eMission.Basic : eMission.Daily;
		Control_SortMissionList();
	}

	private void Key_RewardButton(MissionData nMissionData)
	{
		m_MissionManager.m_Network.Request_MissionComplete(nMissionData.m_ID);
	}

	private void Key_ReceivePopupButton()
	{
		m_MainUi.Control_ReceivePopup(false);
	}

	/// <summary>
	/// The server's daily set changed: it is asked for again. Its reply rebuilds both lists, so the
	/// basic list is emptied first to be built once.
	/// </summary>
	public void Key_DailyMissionRefresh(GameObject go)
	{
		m_MissionManager.m_BasicMission.Clear();
		m_MissionManager.m_Network.Request_DailyMissionUpdate();
	}

	public void Key_Error(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
	}

	public override int GetClassType() { return 32; }
	public override void SceneChangeSetting() { GamePopupUI.ClosePopup(true, false); }

	/// <summary>
	/// The back key first closes the reward popup; otherwise the scene is left.
	/// </summary>
	public override bool OnBackButton()
	{
		if (m_MainUi.Control_GetReceivePopupActive())
		{
			m_MainUi.Control_ReceivePopup(false);
			return false;
		}
		return true;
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

	/// <summary>
	/// Mission replies are routed by the net manager to MissionManager itself; the rest goes to the
	/// league handler, as in the other scenes.
	/// </summary>
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		LeagueManager.OnReceiveServerMessage(pType);
	}
	public void OnConnectServer() { }
	public void OnDisconnectServer() { }
}
