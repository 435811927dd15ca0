using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Received friend requests tab: the teams in the relation group that are not friends yet. A tap
/// opens the team's detail view, where the request is accepted or refused.
/// </summary>
public class ReceiveInvitationUI : MonoBehaviour
{
	public GameObject m_List;
	public GameObject m_Grid;
	public GameObject EmptyGroup;

	private List<BasicFriendInfomation> m_ItemInfo = new List<BasicFriendInfomation>();

	public void Initialize()
	{
		m_ItemInfo.Clear();
		for (int i = 0; i < HiveFriendsSingleton.GetCount(FriendGroupType.Relation); i++)
		{
			BasicFriendInfomation data = HiveFriendsSingleton.GetData(FriendGroupType.Relation, i);
			// State 2 is an accepted friend; every other entry is a request waiting for an answer.
			if (data.OurSteate != 2)
				m_ItemInfo.Add(data);
		}
		settingList();
	}

	public void ReceiveFriendDelete(int nGameIndex)
	{
		for (int i = 0; i < m_ItemInfo.Count; i++)
		{
			if (m_ItemInfo[i].GameIndex == nGameIndex)
			{
				m_ItemInfo.RemoveAt(i);
				break;
			}
		}
		settingList();
	}

	private void settingList()
	{
		foreach (Transform child in m_Grid.transform)
			Destroy(child.gameObject);
		m_Grid.transform.DetachChildren();

		m_List.SetActive(m_ItemInfo.Count > 0);
		EmptyGroup.SetActive(m_ItemInfo.Count <= 0);

		for (int i = 0; i < m_ItemInfo.Count; i++)
		{
			BasicFriendInfomation info = m_ItemInfo[i];
			UIButton item = ICreate.Create<UIButton>(m_Grid, "UI/HiveFriend/ReceiveInvitationListItem");
			item.transform.Find("Logo").GetComponent<UISprite>().spriteName = TeamIDTBL.GetIcon((byte)info.TeamNumber, TEAM_ICON.SIZE_64x64);
			item.transform.Find("Name").GetComponent<UILabel>().text = info.TeamName;
			item.transform.Find("Rate").GetComponent<UILabel>().text = info.TeamRate.ToString();
			item.onClickEx = delegate(GameObject go) { OnDetail(info.GameIndex); };
		}

		m_Grid.GetComponent<UIGrid>().Reposition();
		m_List.GetComponent<UIScrollView>().ResetPosition();
	}

	private void OnDetail(int nGameIndex)
	{
		Singlton<HiveFriendsSingleton>.I.DetailGameIndex = nGameIndex;
		Singlton<HiveFriendsSingleton>.I.DetailType = DETAILTYPE.REQUEST;
		((HiveFriendsManager)GlobalData.GetGameManager())._R_FRIEND_LINEUP(nGameIndex);
	}
}
