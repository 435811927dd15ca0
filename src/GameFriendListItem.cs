/*
 * Draws one row of the in-game friends list and forwards its buttons to HiveFriendsManager.
 * SettingGameFriendListItem copies a BasicFriendInfomation into the labels, logo, team colour and
 * photo, then calls Refresh. Refresh reads the send and receive states and enables or greys the
 * two buttons. From the first Refresh on, Update rewrites both timer labels every frame.
 */
using System;
using UnityEngine;

public class GameFriendListItem : UIDragScrollView
{
	private HiveFriendsManager m_manager;

	public UISprite m_TeamLogo;

	public UILabel m_TeamName;

	public UILabel m_TeamRating;

	public UILabel m_SendTime;

	public UILabel m_ReciveTime;

	public UITexture m_Photo;

	public UISprite m_TeamColor;

	public UIButton m_DetailButton;

	public UIButton m_SendButton;

	public UIButton m_ReciveButton;

	public UILabel SendLabel;

	public UILabel ReciveLabel;

	public UISprite m_SendSprite;

	public UISprite m_ReciveSprite;

	private BasicFriendInfomation _Info;

	private GAMEFRIENDBUTTONSTATE m_SendState;

	private GAMEFRIENDBUTTONSTATE m_ReceiveState;

	public ClickDelegate clickdelegate;

	public Action<int> onClick;

	private bool needUpdate;

	private void Update()
	{
		if (needUpdate)
		{
			string sendFPStateTime = _Info.GetSendFPStateTime();
			m_SendTime.text = sendFPStateTime.ToString();
			// States are re-read only from the cooldown state, so a row whose timer has run out
			// turns its send button back on.
			if (_Info.CanISend && m_SendState == GAMEFRIENDBUTTONSTATE.COOLTIMEADNREWARD)
			{
				Refresh();
			}
			string reciveFPStateTime = _Info.GetReciveFPStateTime();
			m_ReciveTime.text = reciveFPStateTime.ToString();
		}
	}

	public void SettingGameFriendListItem(BasicFriendInfomation _Inpput, int inputIndex)
	{
		// A null entry shows an error popup whose OK handler Cancle hides the object it is handed.
		// The row keeps whatever data it had.
		if (_Inpput == null)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), "SettingGameFriendListItem ERROR", false, Cancle, null, string.Empty));
			return;
		}
		// Even indexes get com_list01 and odd ones get com_list02, so index 3 uses com_list02.
		if (inputIndex % 2 == 0)
		{
			base.GetComponent<UISprite>().spriteName = "com_list01";
		}
		else
		{
			base.GetComponent<UISprite>().spriteName = "com_list02";
		}
		_Info = _Inpput;
		m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)_Info.TeamNumber, TEAM_ICON.SIZE_64x64);
		m_TeamName.text = _Info.TeamName;
		m_TeamRating.text = _Info.TeamRate.ToString();
		m_TeamColor.color = Singlton<HiveFriendsSingleton>.I.GetTeamColor((byte)_Info.TeamNumber);
		if (_Info.ProfileTexture != null)
		{
			m_Photo.mainTexture = _Info.ProfileTexture;
			m_Photo.gameObject.SetActive(true);
		}
		else
		{
			m_Photo.gameObject.SetActive(false);
		}
		Refresh();
	}

	public void Refresh()
	{
		if (_Info == null)
		{
			return;
		}
		m_SendState = _Info.GetSendFPState();
		m_ReceiveState = _Info.GetReciveFPState();
		// Only SEND enables the send button and only RECEIVE enables the receive one. Every other
		// state greys the label and disables the button.
		switch (m_SendState)
		{
		case GAMEFRIENDBUTTONSTATE.SEND:
			m_SendSprite.spriteName = "com_icon05fr2";
			SendLabel.color = Color.white;
			m_SendButton.isEnabled = true;
			break;
		default:
			m_SendSprite.spriteName = "com_icon05fr3";
			SendLabel.color = new Color(0.3137255f, 0.3137255f, 0.3137255f);
			m_SendButton.isEnabled = false;
			break;
		}
		switch (m_ReceiveState)
		{
		case GAMEFRIENDBUTTONSTATE.RECEIVE:
			m_ReciveSprite.spriteName = "com_icon05fr2";
			ReciveLabel.color = new Color(1f, 0.67058825f, 0f);
			m_ReciveButton.isEnabled = true;
			break;
		default:
			m_ReciveSprite.spriteName = "com_icon05fr3";
			ReciveLabel.color = new Color(0.3137255f, 0.3137255f, 0.3137255f);
			m_ReciveButton.isEnabled = false;
			break;
		}
		// Starts the per-frame timer updates in Update.
		needUpdate = true;
	}

	/// <summary>
	/// Reports this row's game index to the listener. NGUI sends OnClick when the row is clicked.
	/// </summary>
	private void OnClick()
	{
		if (onClick != null)
		{
			onClick(_Info.GameIndex);
		}
	}

	/// <summary>
	/// Acts only in HiveFriendsScene, where the game manager is cast to HiveFriendsManager. The
	/// manager is fetched on first use.
	/// </summary>
	public void OnclickSend()
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.HiveFriendsScene)
		{
			if (m_manager == null)
			{
				m_manager = (HiveFriendsManager)GlobalData.GetGameManager();
			}
			m_manager._R_FRIEND_POINT_SEND(_Info.GameIndex);
			m_SendButton.Text = BCommonStringTBL.GetStringG(7000398u);
		}
	}

	public void OnclickRecive()
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.HiveFriendsScene)
		{
			if (m_manager == null)
			{
				m_manager = (HiveFriendsManager)GlobalData.GetGameManager();
			}
			m_manager._R_FRIEND_POINT_RECV(_Info.GameIndex);
			m_SendButton.Text = BCommonStringTBL.GetStringG(1003008u);
		}
	}

	/// <summary>
	/// Popup-callback variants. They use m_manager without fetching it, so one of the click
	/// handlers must have set it first.
	/// </summary>
	private void SENDPoint(GameObject GO)
	{
		m_manager._R_FRIEND_POINT_SEND(_Info.GameIndex);
		m_SendButton.Text = BCommonStringTBL.GetStringG(7000398u);
	}

	private void FEEDBACKPoint(GameObject GO)
	{
		m_manager._R_FRIEND_POINT_RECV(_Info.GameIndex);
		m_SendButton.Text = BCommonStringTBL.GetStringG(7000399u);
	}

	private void RECEIVEPoint(GameObject GO)
	{
		m_manager._R_FRIEND_POINT_RECV(_Info.GameIndex);
		m_SendButton.Text = BCommonStringTBL.GetStringG(1003008u);
	}

	public void Cancle(GameObject _go)
	{
		_go.SetActive(false);
	}

	/// <summary>
	/// Requests the lineup and stores the game index and the FRIENDLIST type in the singleton.
	/// FriendDetailGroup.Initialize reads both values.
	/// </summary>
	public void OnclickDetail()
	{
		if (m_manager == null)
		{
			m_manager = (HiveFriendsManager)GlobalData.GetGameManager();
		}
		m_manager._R_FRIEND_LINEUP(_Info.GameIndex);
		Singlton<HiveFriendsSingleton>.I.DetailGameIndex = _Info.GameIndex;
		Singlton<HiveFriendsSingleton>.I.DetailType = DETAILTYPE.FRIENDLIST;
	}

	public GAMEFRIENDBUTTONSTATE GetSendState()
	{
		return m_SendState;
	}

	public GAMEFRIENDBUTTONSTATE GetReciveState()
	{
		return m_ReceiveState;
	}
}
