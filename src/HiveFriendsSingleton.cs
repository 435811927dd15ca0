using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's friend state for the session: the Facebook link, the friend groups (game friends
/// and requests, recommended teams, the last search) filled from the server's A_FRIEND_* answers
/// by HiveFriendsManager, the team whose detail view is open with its lineup, and today's request
/// and delete counts.
/// </summary>
public class HiveFriendsSingleton
{
	public class FriendGroup
	{
		public List<BasicFriendInfomation> list = new List<BasicFriendInfomation>();
	}

	/// <summary>
	/// Indexed by FriendGroupType.
	/// </summary>
	public FriendGroup[] m_FriendGroup;

	/// <summary>
	/// NOTICE while friend requests wait for an answer (from the main menu's game mode info).
	/// </summary>
	public HIVEFRIENDSTATE m_FriendRequestState = HIVEFRIENDSTATE.NORMAL;

	public bool IsLoginFB;
	/// <summary>
	/// The Facebook app-scoped user id; empty while no Facebook login has given one.
	/// </summary>
	public string FBAppscopeID = string.Empty;

	/// <summary>
	/// The team the detail view opens on, and the group it is looked up in.
	/// </summary>
	public int DetailGameIndex;
	public DETAILTYPE DetailType;
	/// <summary>
	/// The detail team's manager card ID (0 = none) and lineup, from the lineup answer.
	/// </summary>
	public uint m_CommanderID;
	public MyTeamPlayerCardManager m_DetailTeamLineUp = new MyTeamPlayerCardManager();

	/// <summary>
	/// Friend requests sent and friends deleted today, against the daily maximums of the game
	/// common table.
	/// </summary>
	public int GameTodayFS;
	public int TodayDeleteFS;

	/// <summary>
	/// When the friends reached by the last send-to-all can be sent a point again.
	/// </summary>
	public DateTime AllSendEndTime;

	public HiveFriendsSingleton()
	{
		m_FriendGroup = new FriendGroup[(int)FriendGroupType.Max];
		for (int i = 0; i < m_FriendGroup.Length; i++)
			m_FriendGroup[i] = new FriendGroup();
	}

	public static int GetCount(FriendGroupType eType)
	{
		return Singlton<HiveFriendsSingleton>.I.m_FriendGroup[(int)eType].list.Count;
	}

	public static BasicFriendInfomation GetData(FriendGroupType eType, int nIndex)
	{
		return Singlton<HiveFriendsSingleton>.I.m_FriendGroup[(int)eType].list[nIndex];
	}

	/// <summary>
	/// Null when the group holds no team with this game index.
	/// </summary>
	public BasicFriendInfomation GetData2GameIndex(FriendGroupType eType, int nGameIndex)
	{
		return m_FriendGroup[(int)eType].list.Find(delegate(BasicFriendInfomation info) { return info.GameIndex == nGameIndex; });
	}

	public Color GetTeamColor(byte btTeamID)
	{
		return Utility.GetTeamColor(btTeamID);
	}

	/// <summary>
	/// The game friends: the relation group's teams whose request was accepted.
	/// </summary>
	private List<BasicFriendInfomation> GetFriends()
	{
		return m_FriendGroup[(int)FriendGroupType.Relation].list.FindAll(delegate(BasicFriendInfomation info) { return info.OurSteate == 2; });
	}

	/// <summary>
	/// True when a point can be sent to at least one friend.
	/// </summary>
	public bool CanISend()
	{
		return GetFriends().Exists(delegate(BasicFriendInfomation info) { return info.CanISend; });
	}

	/// <summary>
	/// True when a point from at least one friend waits to be taken.
	/// </summary>
	public bool CanIRecive()
	{
		return GetFriends().Exists(delegate(BasicFriendInfomation info) { return info.GetReciveFPState() == GAMEFRIENDBUTTONSTATE.RECEIVE; });
	}

	/// <summary>
	/// After a send-to-all: every friend that could be sent a point waits until AllSendEndTime.
	/// </summary>
	public void SettingAllSend()
	{
		foreach (BasicFriendInfomation info in GetFriends())
		{
			if (info.CanISend)
				info.SendEndTime = AllSendEndTime;
		}
	}

	/// <summary>
	/// After a take-all: no friend's point waits any more.
	/// </summary>
	public void SettingAllRecive()
	{
		foreach (BasicFriendInfomation info in GetFriends())
			info.bReceive = false;
	}
}
