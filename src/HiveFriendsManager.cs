using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene controller for the friends screen. It asks the server for the friend list (friends and
/// received requests) and the recommended teams on entry, keeps them in HiveFriendsSingleton's
/// groups, and sends what the screen's tabs ask for: search, request, accept or refuse, delete,
/// a friend's lineup, and friendship points sent or received, one by one or all at once.
/// </summary>
public class HiveFriendsManager : MonoBehaviourExtend, INetwork
{
	private s_LevelManager LEVEL_MANAGER;
	private s_NetManager NETMANAGER;

	public HiveFriendSceneUI m_UI;

	private void Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);

		GameObject go = GameObject.Find("LevelManager");
		if (go)
		{
			LEVEL_MANAGER = go.GetComponent<s_LevelManager>();
			LEVEL_MANAGER.SetCurrentScene(GameScene.HiveFriendsScene);
		}

		go = GameObject.Find("NetManager");
		if (go)
		{
			NETMANAGER = go.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		m_UI = GameObject.Find("HiveFriendPanel").GetComponent<HiveFriendSceneUI>();
	}

	private void Start()
	{
		_NOTIFY_GAME_SCENE();

		m_UI.Init();

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
		GlobalData.BGM_NextTrackPlay();

		_R_FRIEND_LIST();
		_R_FRIEND_RECOMMEND_LIST();

		GameLoadingUI.DestoryGameLoadingUI();
	}

	#region Request
	private void _NOTIFY_GAME_SCENE()
	{
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
		NETMANAGER.Write.Serialize((byte)GameScene.HiveFriendsScene);
		NETMANAGER.Write.SerializeEnd();
	}

	private void _R_FRIEND_LIST()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FRIEND_LIST);
		NETMANAGER.Write.SerializeEnd();
	}

	private void _R_FRIEND_RECOMMEND_LIST()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FRIEND_RECOMMEND_LIST);
		NETMANAGER.Write.SerializeEnd();
	}

	public void _R_FRIEND_SEARCH(string strTeamName)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FRIEND_SEARCH);
		NETMANAGER.Write.Serialize(strTeamName);
		NETMANAGER.Write.SerializeEnd();
	}

	public void _R_FRIEND_REQUEST(int nGameIndex)
	{
		Request_GameIndex(PROTOCAL_TYPE.R_FRIEND_REQUEST, nGameIndex);
	}

	public void _R_FRIEND_ACCEPT(int nGameIndex, bool bAccept)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FRIEND_ACCEPT);
		NETMANAGER.Write.Serialize(nGameIndex);
		NETMANAGER.Write.Serialize((byte)(bAccept ? 1 : 0));
		NETMANAGER.Write.SerializeEnd();
	}

	public void _R_FRIEND_DELETE(int nGameIndex)
	{
		Request_GameIndex(PROTOCAL_TYPE.R_FRIEND_DELETE, nGameIndex);
	}

	public void _R_FRIEND_LINEUP(int nGameIndex)
	{
		Request_GameIndex(PROTOCAL_TYPE.R_FRIEND_LINEUP, nGameIndex);
	}

	public void _R_FRIEND_POINT_SEND(int nGameIndex)
	{
		Request_GameIndex(PROTOCAL_TYPE.R_FRIEND_POINT_SEND, nGameIndex);
	}

	public void _R_FRIEND_POINT_RECV(int nGameIndex)
	{
		Request_GameIndex(PROTOCAL_TYPE.R_FRIEND_POINT_RECV, nGameIndex);
	}

	public void _R_FRIEND_POINT_ALL_SEND()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FRIEND_POINT_ALL_SEND);
		NETMANAGER.Write.SerializeEnd();
	}

	public void _R_FRIEND_POINT_ALL_RECV()
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_FRIEND_POINT_ALL_RECV);
		NETMANAGER.Write.SerializeEnd();
	}

	private void Request_GameIndex(PROTOCAL_TYPE pType, int nGameIndex)
	{
		GameUI.ActiveLoadingUI(true);
		NETMANAGER.Write.SerializeStart(pType);
		NETMANAGER.Write.Serialize(nGameIndex);
		NETMANAGER.Write.SerializeEnd();
	}
	#endregion

	#region Receive
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		LeagueManager.OnReceiveServerMessage(pType);

		switch (pType)
		{
			case PROTOCAL_TYPE.A_FRIEND_LIST: Receive_FriendList(FriendGroupType.Relation); break;
			case PROTOCAL_TYPE.A_FRIEND_RECOMMEND_LIST: Receive_FriendList(FriendGroupType.Recommend); break;
			case PROTOCAL_TYPE.A_FRIEND_SEARCH: Receive_Search(); break;
			case PROTOCAL_TYPE.A_FRIEND_REQUEST: Receive_Request(); break;
			case PROTOCAL_TYPE.A_FRIEND_ACCEPT: Receive_Accept(); break;
			case PROTOCAL_TYPE.A_FRIEND_DELETE: Receive_Delete(); break;
			case PROTOCAL_TYPE.A_FRIEND_LINEUP: Receive_LineUp(); break;
			case PROTOCAL_TYPE.A_FRIEND_POINT_SEND: Receive_PointSend(); break;
			case PROTOCAL_TYPE.A_FRIEND_POINT_RECV: Receive_PointRecv(); break;
			case PROTOCAL_TYPE.A_FRIEND_POINT_ALL_SEND: Receive_PointAll(true); break;
			case PROTOCAL_TYPE.A_FRIEND_POINT_ALL_RECV: Receive_PointAll(false); break;
		}
	}

	/// <summary>
	/// One team in a friend reply: game index (Int32), team name (string), team UID (byte), team
	/// rate (Int32), profile image URL (string), the relation state (byte; 2 = friends, any other
	/// value a request not answered yet), the seconds until a point can be sent to it again
	/// (Int32, 0 = now), whether a point from it waits to be taken (byte) and the seconds left to
	/// take it (Int32).
	/// </summary>
	private BasicFriendInfomation Read_FriendInfo()
	{
		BasicFriendInfomation info = new BasicFriendInfomation();
		info.GameIndex = NETMANAGER.Read.ReadInt32();
		info.TeamName = NETMANAGER.Read.ReadString();
		info.TeamNumber = NETMANAGER.Read.ReadByte();
		info.TeamRate = NETMANAGER.Read.ReadInt32();
		info.ProfileURL = NETMANAGER.Read.ReadString();
		info.OurSteate = NETMANAGER.Read.ReadByte();
		info.SendEndTime = DateTime.Now.AddSeconds(NETMANAGER.Read.ReadInt32());
		info.bReceive = NETMANAGER.Read.ReadByte() > 0;
		info.ReceiveEndTime = DateTime.Now.AddSeconds(NETMANAGER.Read.ReadInt32());
		info.bEnable = true;
		return info;
	}

	private List<BasicFriendInfomation> Control_GetList(FriendGroupType eType)
	{
		return Singlton<HiveFriendsSingleton>.I.m_FriendGroup[(int)eType].list;
	}

	/// <summary>
	/// Reply layout: for the friend list first the friend requests sent and the friends deleted
	/// today (bytes), then for both lists a count (byte) and that many teams (Read_FriendInfo).
	/// The group is replaced by the new list.
	/// </summary>
	private void Receive_FriendList(FriendGroupType eType)
	{
		List<BasicFriendInfomation> list = Control_GetList(eType);
		list.Clear();

		if (eType == FriendGroupType.Relation)
		{
			Singlton<HiveFriendsSingleton>.I.GameTodayFS = NETMANAGER.Read.ReadByte();
			Singlton<HiveFriendsSingleton>.I.TodayDeleteFS = NETMANAGER.Read.ReadByte();
		}

		int nCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < nCount; i++)
			list.Add(Read_FriendInfo());

		if (eType == FriendGroupType.Relation)
		{
			m_UI.RecieveGameFrinedlist();
			m_UI.RefreshFCount();
		}

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = found), then on 0 the team found (Read_FriendInfo), whose
	/// lineup is asked for next to open its detail view.
	/// </summary>
	private void Receive_Search()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult == 0)
		{
			BasicFriendInfomation info = Read_FriendInfo();
			List<BasicFriendInfomation> list = Control_GetList(FriendGroupType.Search);
			list.Clear();
			list.Add(info);

			Singlton<HiveFriendsSingleton>.I.DetailGameIndex = info.GameIndex;
			Singlton<HiveFriendsSingleton>.I.DetailType = DETAILTYPE.SEARCH;
			_R_FRIEND_LINEUP(info.GameIndex);
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7000475)));
		}

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = sent), then the game index asked (Int32).
	/// </summary>
	private void Receive_Request()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		int nGameIndex = NETMANAGER.Read.ReadInt32();

		if (btResult == 0)
		{
			Singlton<HiveFriendsSingleton>.I.GameTodayFS++;
			m_UI.ReceiveFriendRequest(nGameIndex);
		}
		else
			Control_NetworkException(btResult);

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = done), the game index (Int32) and whether the request was
	/// accepted (byte). An accepted team becomes a friend; a refused one leaves the list.
	/// </summary>
	private void Receive_Accept()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		int nGameIndex = NETMANAGER.Read.ReadInt32();
		bool bAccept = NETMANAGER.Read.ReadByte() > 0;

		if (btResult == 0)
		{
			BasicFriendInfomation info = Singlton<HiveFriendsSingleton>.I.GetData2GameIndex(FriendGroupType.Relation, nGameIndex);
			if (bAccept)
			{
				if (info != null)
				{
					info.OurSteate = 2;
					m_UI.ReceiveFriendAdd(info);
				}
				m_UI.YeepSuccese();
			}
			else
			{
				if (info != null)
					Control_GetList(FriendGroupType.Relation).Remove(info);
				m_UI.ReceiveInviteFrinedReject(nGameIndex);
				m_UI.EndDetail();
			}
		}
		else
			Control_NetworkException(btResult);

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = deleted), then the game index (Int32).
	/// </summary>
	private void Receive_Delete()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		int nGameIndex = NETMANAGER.Read.ReadInt32();

		if (btResult == 0)
		{
			BasicFriendInfomation info = Singlton<HiveFriendsSingleton>.I.GetData2GameIndex(FriendGroupType.Relation, nGameIndex);
			if (info != null)
				Control_GetList(FriendGroupType.Relation).Remove(info);
			Singlton<HiveFriendsSingleton>.I.TodayDeleteFS++;
			m_UI.ReceiveFriendDelete(nGameIndex);
		}
		else
			Control_NetworkException(btResult);

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = found), then on 0 the team UID (byte), the manager card ID
	/// (UInt32), a card count (byte) and per card, as in the battle lineup reply: slot type, card
	/// ID (Int32), slot index, second slot index, position, second position (bytes), ten add-stat
	/// bytes and three hidden-stat bytes. The detail view then opens on the team set by the
	/// caller.
	/// </summary>
	private void Receive_LineUp()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult == 0)
		{
			byte btTeamID = NETMANAGER.Read.ReadByte();
			Singlton<HiveFriendsSingleton>.I.m_CommanderID = NETMANAGER.Read.ReadUInt32();

			MyTeamPlayerCardManager lineUp = Singlton<HiveFriendsSingleton>.I.m_DetailTeamLineUp;
			lineUp.Clear();
			lineUp.InitPlayerCard();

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

				lineUp.CreateCard(btCardType, 0, nPlayerCardID, btSlotIndex, btPosition, (byte)UnityEngine.Random.Range(0, 5), 0, 0f,
					(byte)baseInfo.GetCommonStrength(), card.m_PlayerUID, btTeamID, addStatus, hiddenStat, btSlotIndex2, 0, btPosition2, 0);
			}
			lineUp.EndLoaded();

			m_UI.SetDetail();
		}
		else
			Control_NetworkException(btResult);

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = sent), the game index (Int32), the player's friendship
	/// points after it (Int32) and the seconds until a point can be sent to that friend again
	/// (Int32).
	/// </summary>
	private void Receive_PointSend()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		int nGameIndex = NETMANAGER.Read.ReadInt32();
		int nFriendPoint = NETMANAGER.Read.ReadInt32();
		int nSendTime = NETMANAGER.Read.ReadInt32();

		if (btResult == 0)
		{
			BasicFriendInfomation info = Singlton<HiveFriendsSingleton>.I.GetData2GameIndex(FriendGroupType.Relation, nGameIndex);
			if (info != null)
				info.SendEndTime = DateTime.Now.AddSeconds(nSendTime);
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_FriendPoint = nFriendPoint;
			m_UI.RefreshFP();
		}
		else
			Control_NetworkException(btResult);

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = taken), the game index (Int32) and the player's friendship
	/// points after it (Int32).
	/// </summary>
	private void Receive_PointRecv()
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		int nGameIndex = NETMANAGER.Read.ReadInt32();
		int nFriendPoint = NETMANAGER.Read.ReadInt32();

		if (btResult == 0)
		{
			BasicFriendInfomation info = Singlton<HiveFriendsSingleton>.I.GetData2GameIndex(FriendGroupType.Relation, nGameIndex);
			if (info != null)
				info.bReceive = false;
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_FriendPoint = nFriendPoint;
			m_UI.RefreshFP();
		}
		else
			Control_NetworkException(btResult);

		GameUI.ActiveLoadingUI(false);
	}

	/// <summary>
	/// Reply layout: result (byte, 0 = done), the player's friendship points after it (Int32),
	/// and for a send to all the seconds until those friends can be sent a point again (Int32).
	/// </summary>
	private void Receive_PointAll(bool bSend)
	{
		byte btResult = NETMANAGER.Read.ReadByte();
		int nFriendPoint = NETMANAGER.Read.ReadInt32();
		int nSendTime = bSend ? NETMANAGER.Read.ReadInt32() : 0;

		if (btResult == 0)
		{
			if (bSend)
				Singlton<HiveFriendsSingleton>.I.AllSendEndTime = DateTime.Now.AddSeconds(nSendTime);
			LEVEL_MANAGER.m_GameDataStorage.m_PersonalData.m_FriendPoint = nFriendPoint;
			m_UI.RefreshHFList(bSend);
		}
		else
			Control_NetworkException(btResult);

		GameUI.ActiveLoadingUI(false);
	}

	private void Control_NetworkException(int nErrorCode)
	{
		GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501u), BCommonStringTBL.GetStringG(220508u) + "\n" + BCommonStringTBL.GetStringG(1090501u) + " = " + nErrorCode, false));
	}
	#endregion

	public override int GetClassType() { return 52; }
	public override void SceneChangeSetting() { GamePopupUI.ClosePopup(true, false); }

	/// <summary>
	/// The screen handles back itself first (info popup, invitation tab); otherwise the scene is
	/// left.
	/// </summary>
	public override bool OnBackButton()
	{
		if (m_UI.OnBackKey())
			return false;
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
	public void OnConnectServer() { }
	public void OnDisconnectServer() { }
}
