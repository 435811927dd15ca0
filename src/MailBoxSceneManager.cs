using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene controller for the mail box. It holds the mails listed so far and the page to ask for
/// next; MailBoxNetwork sends the requests and fills the list, and MailBoxMainUI shows it.
/// </summary>
public class MailBoxSceneManager : MonoBehaviourExtend, INetwork
{
	public s_LevelManager m_LevelManager { get; set; }
	public s_NetManager m_NetManager { get; set; }

	public MailBoxNetwork m_Network { get; set; }
	public MailBoxMainUI m_MainUi { get; set; }

	public List<MailData> m_MailDataList { get; set; }
	// The next page to request; MailBoxNetwork moves it on when a page brings mails.
	public int m_MailPage { get; set; }
	// The server's count of all mails, also those on pages not listed yet.
	public int m_MailTotalCount { get; set; }

	private void Awake()
	{
		SceneChangeSetting();
		GameLoadingUI.CreateGameLoadingUI(GameScene.None);

		GameObject ObjLevelManager = GameObject.Find("LevelManager");
		if (ObjLevelManager != null)
		{
			m_LevelManager = ObjLevelManager.GetComponent<s_LevelManager>();
			m_LevelManager.SetCurrentScene(GameScene.MailBoxScene);
		}

		GameObject ObjNetManager = GameObject.Find("NetManager");
		if (ObjNetManager != null)
		{
			m_NetManager = ObjNetManager.GetComponent<s_NetManager>();
			m_NetManager.SetInterface(this);
		}

		GlobalData.SetLevelManager(m_LevelManager);
		GlobalData.SetGameManager(this);

		m_Network = new MailBoxNetwork();
		m_MainUi = GameObject.Find("MainUI").GetComponent<MailBoxMainUI>();

		m_MailDataList = new List<MailData>();
		m_MailPage = (int)eMailBox.PageFirst;
		m_MailTotalCount = 0;
	}

	private void Start()
	{
		// Sends the scene notice, so it runs after the net manager was found in Awake.
		m_Network.Initialize(this);

		m_MainUi.Initialize();
		m_MainUi.dg_UseBtn = Key_UseButton;
		m_MainUi.dg_KeepBtn = Key_KeepButton;
		m_MainUi.dg_DeleteBtn = Key_DeleteButton;
		m_MainUi.dg_AllReceiveBtn = Key_AllReceiveButton;
		m_MainUi.dg_MailListDragEnd = Key_MailListDragEnd;
		m_MainUi.dg_ReceivePopupBtn = Key_ReceivePopupButton;

		// The new-mail mark on the main menu is cleared once the box is opened.
		m_LevelManager.m_GameDataStorage.m_PersonalData.m_NewMailCount = 0;

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
		GlobalData.BGM_NextTrackPlay();

		// The loading UI stays up until the first page arrives (Receive_MailList removes it).
		m_Network.Request_MailList(m_MailPage);
	}

	public bool Control_ExistMailData(long nID)
	{
		return Control_FindMailData(nID) != null;
	}

	public MailData Control_FindMailData(long nID)
	{
		for (int i = 0; i < m_MailDataList.Count; i++)
		{
			if (m_MailDataList[i].m_ID == nID)
				return m_MailDataList[i];
		}
		return null;
	}

	/// <summary>
	/// A mail received or deleted is gone on the server too, so the total drops with it.
	/// </summary>
	public void Control_DeleteMailData(long nID)
	{
		MailData mailData = Control_FindMailData(nID);
		if (mailData == null)
			return;

		m_MailDataList.Remove(mailData);
		if (m_MailTotalCount > 0)
			m_MailTotalCount--;
	}

	/// <summary>
	/// Shows the list as it now stands. After a receive or delete (nReceive true) an emptied list
	/// while the server still holds mails is filled again from the first page.
	/// </summary>
	public void Control_MailReceiveEnd(bool nReceive)
	{
		m_MainUi.Control_TotalCount(m_MailTotalCount);
		m_MainUi.Control_EmptyMail(m_MailDataList.Count);
		m_MainUi.Control_ReceiveButton(m_MailDataList.Count);
		m_MainUi.Control_ApplyMailList(m_MailDataList);

		if (nReceive && m_MailDataList.Count == 0 && m_MailTotalCount > 0)
		{
			m_MailPage = (int)eMailBox.PageFirst;
			m_Network.Request_MailList(m_MailPage);
		}
	}

	public void Key_Error(GameObject go)
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
	}

	private void Key_UseButton(MailData nMailData)
	{
		m_Network.Request_MailUse(nMailData);
	}

	private void Key_KeepButton(MailData nMailData)
	{
		m_Network.Request_MailReceive(nMailData);
	}

	private void Key_DeleteButton(MailData nMailData)
	{
		m_Network.Request_MailDelete(nMailData);
	}

	private void Key_AllReceiveButton()
	{
		if (m_MailDataList.Count > (int)eMailBox.AllReceiveMin)
			m_Network.Request_MailAllReceive();
	}

	/// <summary>
	/// Dragging past the last mail asks for the next page while the server holds more.
	/// </summary>
	private void Key_MailListDragEnd()
	{
		if (m_MailDataList.Count < m_MailTotalCount)
			m_Network.Request_MailList(m_MailPage);
	}

	private void Key_ReceivePopupButton()
	{
		m_MainUi.Control_ReceivePopup(false);
	}

	public override int GetClassType() { return 27; }
	public override void SceneChangeSetting() { GamePopupUI.ClosePopup(true, false); }

	/// <summary>
	/// The back key first closes the receive popup; otherwise the scene is left.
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

	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		m_Network.OnReceiveServerMessage(pType);
		LeagueManager.OnReceiveServerMessage(pType);
	}
	public void OnConnectServer() { }
	public void OnDisconnectServer() { }
}
