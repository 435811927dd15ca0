/*
 * Shows server and user notices one at a time as a scrolling label on a popup that is rebuilt per
 * scene. The push methods append to two static lists and call PopBroadcast, which opens the head
 * of the server list first and only then the user list, and only when no scene is loading and
 * nothing is on screen. m_CurrentBroadcast acts as the lock: opening sets it, and DefaultClose or
 * ResetState clear it and pull the next entry. ChangeScene must have run so the popup and label
 * exist before any entry opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class CBroadcastInfo
{
	public eBROADCAST_TYPE 		m_eBroadcastType;
	public string				m_strMessage = string.Empty;
}

public class BroadcastPopupUI : MonoBehaviour
{
	/// <summary>
	/// Both lists are static, so pending notices outlive a scene change and are shown on the next
	/// popup.
	/// </summary>
	static private List<CBroadcastInfo>	m_ServerBroadcastList = new List<CBroadcastInfo>();
	static private List<CBroadcastInfo>	m_UserBroadcastList = new List<CBroadcastInfo>();
	static private CBroadcastInfo			m_CurrentBroadcast = null;
	static private GameObject				m_BroadcastPopup = null;
	static private UILabel				m_BroadcastPopupeMessage = null;

	static public void PushBroadcast_ServerNotice( byte btType, string strMessage )
	{
		CBroadcastInfo NewBroadcast = new CBroadcastInfo();

		NewBroadcast.m_eBroadcastType = eBROADCAST_TYPE.eBT_SERVER_NOTICE;
		NewBroadcast.m_strMessage = GenerateServerNoticeMessage(strMessage);
		m_ServerBroadcastList.Add( NewBroadcast );

		PopBroadcast();
	}

	static public void PushBroadcast_UserNotice( byte btType, int nPlayerCardUID, int nItemUID, string strTeamName )
	{
		// User notices are dropped silently once five are pending; server notices have no such
		// cap.
		if( 5 <= m_UserBroadcastList.Count )
		{
			return;
		}

		CBroadcastInfo NewBroadcast = new CBroadcastInfo();

		NewBroadcast.m_eBroadcastType = eBROADCAST_TYPE.eBT_USER_BROADCAST;
		NewBroadcast.m_strMessage = GenerateUserNoticeMessage(btType, nPlayerCardUID, nItemUID, strTeamName);
		m_UserBroadcastList.Add( NewBroadcast );

		PopBroadcast();
	}

	static public void PopBroadcast()
	{
		if( false == IsAvailableBroadcast() )
		{
			return;
		}

		if( 0 < m_ServerBroadcastList.Count )
		{
			if( true == OpenBroadcastPopup( m_ServerBroadcastList[0] ) )
			{
				m_ServerBroadcastList.RemoveAt( 0 );
			}
		}
		else if( 0 < m_UserBroadcastList.Count )
		{
			if( true == OpenBroadcastPopup( m_UserBroadcastList[0] ) )
			{
				m_UserBroadcastList.RemoveAt( 0 );
			}
		}
	}

	static private bool IsAvailableBroadcast()
	{
		// Nothing is shown with no scene or during the pre-loading and loading scenes; entries
		// stay queued until a later PopBroadcast.
		if( GameScene.None == GlobalData.GetLevelManager().GetCurrentScene() ||
			GlobalData.GetLevelManager().GetCurrentScene() == GameScene.PreLoadingScene ||
			GlobalData.GetLevelManager().GetCurrentScene() == GameScene.LoadingScene )
		{
			return false;
		}

		if( 0 == m_ServerBroadcastList.Count && 0 == m_UserBroadcastList.Count )
		{
			return false;
		}

		if( null != m_CurrentBroadcast )
		{
			return false;
		}

		return true;
	}

	static private bool OpenBroadcastPopup(CBroadcastInfo BroadcastInfo)
	{
		// Relies on m_BroadcastPopupeMessage, which only ChangeScene assigns.
		m_BroadcastPopupeMessage.text = BroadcastInfo.m_strMessage;

		TweenPosition TP = m_BroadcastPopupeMessage.GetComponent<TweenPosition>();
		// Without a TweenPosition the label is not shown and m_CurrentBroadcast stays null, yet
		// true is returned, so PopBroadcast removes the entry unseen.
		if( null != TP )
		{
			TP.enabled = true;
			TP.ResetToBeginning();
			// The tween ends 100 units beyond the label's width to the left, so the whole text
			// scrolls off: a label 800 wide ends at x = -900. Server notices take 30 seconds, user
			// notices 15.
			TP.to = new Vector3(-m_BroadcastPopupeMessage.width - 100.0f, m_BroadcastPopupeMessage.transform.localPosition.y, 0);
			if( eBROADCAST_TYPE.eBT_SERVER_NOTICE == BroadcastInfo.m_eBroadcastType )
			{
				TP.duration = 30.0f;
			}
			else
			{
				TP.duration = 15.0f;
			}
			TP.PlayForward();

			m_BroadcastPopupeMessage.gameObject.SetActive( true );
			m_BroadcastPopup.SetActive( true );

			m_CurrentBroadcast = BroadcastInfo;
		}

		return true;
	}

	static public void ChangeScene()
	{
		// A destroyed Unity object compares equal to null, so the popup is rebuilt only after the
		// previous one was destroyed; otherwise this returns without resetting anything.
		if( null != m_BroadcastPopup )
		{
			return;
		}

		m_BroadcastPopup = Instantiate (Resources.Load("UI/ServerNoticeGroup")) as GameObject;
		if( null == m_BroadcastPopup )
		{
			Debug.LogError("ERROR : ChangeScene() m_BroadcastPopup is null");
			return;
		}
		m_BroadcastPopupeMessage = m_BroadcastPopup.transform.FindChild("NoticePanel").FindChild("ServiceNoticeMessage").gameObject.GetComponent<UILabel>();
		if( null == m_BroadcastPopupeMessage )
		{
			Debug.LogError("ERROR : ChangeScene() m_BroadcastPopupeMessage is null");
			return;
		}

		GameObject go = GameObject.Find("Anchor");
		if( null == go )
		{
			Debug.LogError("ERROR : ChangeScene() Anchor is null");
			return;
		}
		// Assigning a parent keeps the world transform and alters local scale, so the scale is set
		// back to one afterwards.
		m_BroadcastPopup.transform.parent = go.transform;
		m_BroadcastPopup.transform.localScale = Vector3.one;

		m_BroadcastPopupeMessage.gameObject.SetActive( false );

		// Clearing the lock and calling PopBroadcast starts any notices queued before this popup
		// existed.
		ResetState();
	}

	public void DefaultClose()
	{
		// Ends the current notice the same way ResetState does, but as an instance method: stops
		// the tween, frees the lock and opens the next entry.
		TweenPosition TP = m_BroadcastPopupeMessage.GetComponent<TweenPosition>();

		TP.enabled = false;

		m_CurrentBroadcast = null;

		PopBroadcast();
	}

	static private void ResetState()
	{
		TweenPosition TP = m_BroadcastPopupeMessage.GetComponent<TweenPosition>();

		TP.enabled = false;

		m_CurrentBroadcast = null;

		PopBroadcast();
	}
	static private string GenerateServerNoticeMessage(string strMessage)
	{
		// [ffff00] and [-] are NGUI color markup, so the server text shows in yellow after the
		// prefix string.
		return ( BCommonStringTBL.GetStringG(7000281) + " [ffff00]" + strMessage + "[-]" );
	}

	static private string GenerateUserNoticeMessage( byte btType, int nPlayerCardUID, int nItemUID, string strTeamName )
	{
		BPlayerCardBaseInfo TempPlayerInfo = new BPlayerCardBaseInfo();
		TempPlayerInfo.initialize((uint)nPlayerCardUID);

		string strPlayerName = Utility.GetPlayerCardKindColorString(TempPlayerInfo.GetKind());
	
		if( true == TempPlayerInfo.IsMonthCard() )
		{
			// Substring(2) drops the first two characters of the year, so 2014 becomes "14"; month
			// cards also put the month in front.
			strPlayerName += TempPlayerInfo.GetMonth() + " `" + TempPlayerInfo.GetYear().ToString().Substring(2) + " " + 
				TempPlayerInfo.GetName() + " " + BCommonStringTBL.GetStringG(1403014) + IconConverter.GetKindString( TempPlayerInfo.GetKind(), false );	
		}
		else if( true == TempPlayerInfo.IsSeCard() )
		{
			strPlayerName += TempPlayerInfo.GetYear().ToString().Substring(2) + " " + 
				TempPlayerInfo.GetName() + " " + BCommonStringTBL.GetStringG(1403014) + IconConverter.GetKindString( TempPlayerInfo.GetKind(), false );	
		}
		else
		{
			strPlayerName += "'" + TempPlayerInfo.GetYear().ToString().Substring(2) + " " + 
				TempPlayerInfo.GetName() + " " + IconConverter.GetKindString( TempPlayerInfo.GetKind(), false );	
		}

		// GetOveroll gets false for a main pitcher and true otherwise; the int result is divided
		// by 5 with truncation, so 452 shows as 90.
		int nOverall = (int)TempPlayerInfo.GetOveroll((TempPlayerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)?false:true) / 5;

		string strOverall = "(" + nOverall.ToString() + ")[-]"; 

		string strTag = "[ffff00]";
		// A btType not matched here leaves strTag as just the opening color tag.
		switch( (eUSER_BROADCAST_TYPE)btType )
		{
		case eUSER_BROADCAST_TYPE.eUBT_OBTAIN:
			{
				strTag += "'" + BItemTBL.GetItemName((uint)nItemUID) + "'[-]";
			}
			break;

		case eUSER_BROADCAST_TYPE.eUBT_RANKUP:
			{
				strTag += "'" + BCommonStringTBL.GetStringG(1181206) + "'[-]";
			}
			break;

		case eUSER_BROADCAST_TYPE.eUBT_TRADE:
			{
				strTag += "'" + BCommonStringTBL.GetStringG(1181202) + "'[-]";
			}
			break;
		case eUSER_BROADCAST_TYPE.eUBT_FA:
			{
				strTag += "'" + BCommonStringTBL.GetStringG(1181188) + "'[-]";
			}
			break;
		}

		// The format string receives team name, player name, overall and tag in that order.
		return string.Format( BCommonStringTBL.GetStringG(7000280), strTeamName, strPlayerName, strOverall, strTag );
	}
}
