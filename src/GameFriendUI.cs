/*
 * Runs the game-friend list: a pool of five GameFriendListItem rows that NGUI's UIWrapContent
 * recycles over the friends kept in m_ITemInfo. SettingInfo collects, once, every Relation friend
 * whose OurSteate is 2. getTx then downloads each profile picture in turn before settingList lays
 * out the rows and hides the loading UI. Adds and deletes edit m_ITemInfo and rebuild the layout,
 * and the all-send and all-get buttons check the singleton before calling HiveFriendsManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameFriendUI : MonoBehaviour
{
	public List<GameFriendListItem> m_Item = new List<GameFriendListItem>();

	public List<BasicFriendInfomation> m_ITemInfo = new List<BasicFriendInfomation>();

	public GameObject m_List;

	public GameObject m_Grid;

	private List<Texture2D> _photo = new List<Texture2D>();

	public UIButton m_AllSendButton;

	public UIButton m_AllGetButton;

	public GameObject EmptyGroup;

	private bool init;

	/// <summary>
	/// These five rows are the whole pool. OnUpdateList is hooked so the wrap content can refill
	/// rows as they scroll.
	/// </summary>
	public void Awake()
	{
		for (int i = 0; i < 5; i++)
		{
			m_Item.Add(ICreate.Create<GameFriendListItem>(m_Grid, "UI/HiveFriend/GameFriendListItem"));
		}
		for (int j = 0; j < m_Item.Count; j++)
		{
			m_Item[j].gameObject.SetActive(false);
		}
		m_Grid.GetComponent<UIWrapContent>().onInitializeItem = OnUpdateList;
	}

	public void Initialize()
	{
		m_Grid.GetComponent<UIGrid>().Reposition();
		m_List.GetComponent<UIScrollView>().ResetPosition();
		m_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
	}

	private void settingList()
	{
		if (m_ITemInfo.Count <= 0)
		{
			m_List.gameObject.SetActive(false);
			EmptyGroup.SetActive(true);
		}
		else
		{
			m_List.gameObject.SetActive(true);
			EmptyGroup.SetActive(false);
		}
		// All rows are unparented and hidden. Then only as many as there are friends, capped at
		// the pool of five, go back under the grid, so the grid and the wrap content see just
		// those rows.
		for (int i = 0; i < m_Item.Count; i++)
		{
			m_Item[i].transform.parent = null;
			m_Item[i].gameObject.SetActive(false);
		}
		m_Grid.transform.DetachChildren();
		int num = m_ITemInfo.Count;
		if (num > m_Item.Count)
		{
			num = m_Item.Count;
		}
		for (int j = 0; j < num; j++)
		{
			m_Item[j].transform.parent = m_Grid.transform;
			m_Item[j].gameObject.SetActive(true);
			m_Item[j].SettingGameFriendListItem(m_ITemInfo[j], j);
		}
		// Dragging stays on only when all five rows are used, the only case where there can be
		// more friends than rows.
		if (num > 4)
		{
			m_List.GetComponent<UIScrollView>().disableDragIfFits = false;
		}
		else
		{
			m_List.GetComponent<UIScrollView>().disableDragIfFits = true;
		}
		m_Grid.GetComponent<UIGrid>().Reposition();
		m_List.GetComponent<UIScrollView>().ResetPosition();
		m_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
		// Wrap indices run from 0 down to -(count-1). With 7 friends minIndex is -6, which
		// OnUpdateList turns into data index 6.
		m_Grid.GetComponent<UIWrapContent>().minIndex = -m_ITemInfo.Count + 1;
		m_Grid.GetComponent<UIWrapContent>().maxIndex = 0;
	}

	public void ReceiveFriendDelete(int nGameIndex)
	{
		// Removes the first entry with this game index and rebuilds. An unknown index just
		// rebuilds.
		for (int i = 0; i < m_ITemInfo.Count; i++)
		{
			if (m_ITemInfo[i].GameIndex == nGameIndex)
			{
				m_ITemInfo.Remove(m_ITemInfo[i]);
				break;
			}
		}
		settingList();
	}

	public void ReceiveFriendAdd(BasicFriendInfomation info)
	{
		m_ITemInfo.Add(info);
		settingList();
	}

	public void RefreshFP()
	{
		for (int i = 0; i < m_Item.Count; i++)
		{
			m_Item[i].Refresh();
		}
	}

	public void OnUpdateList(GameObject go, int wrapIndex, int realIndex)
	{
		// With fewer than five friends each one has its own row, so no refill is done.
		if (m_ITemInfo.Count < 5)
		{
			return;
		}
		int index = realIndex;
		if (index < 0)
		{
			index *= -1;
		}
		m_Item[wrapIndex].GetComponent<GameFriendListItem>().SettingGameFriendListItem(m_ITemInfo[index], index);
	}

	/// <summary>
	/// Runs once per component. init is set before the downloads end, so a second call while
	/// pictures load also returns.
	/// </summary>
	public void SettingInfo()
	{
		if (init)
		{
			return;
		}
		GameUI.ActiveLoadingUI(true, string.Empty);
		if (m_ITemInfo.Count > 0)
		{
			m_ITemInfo.Clear();
		}
		for (int i = 0; i < HiveFriendsSingleton.GetCount(FriendGroupType.Relation); i++)
		{
			BasicFriendInfomation data = HiveFriendsSingleton.GetData(FriendGroupType.Relation, i);
			if (data.OurSteate == 2)
			{
				m_ITemInfo.Add(data);
			}
		}
		init = true;
		StartCoroutine(getTx());
	}

	/// <summary>
	/// Downloads run one after another. The list appears and the loading UI hides only after the
	/// last one finishes.
	/// </summary>
	private IEnumerator getTx()
	{
		for (int i = 0; i < m_ITemInfo.Count; i++)
		{
			BasicFriendInfomation info = m_ITemInfo[i];
			WWW www = new WWW(info.ProfileURL);
			yield return www;
			if (www.isDone)
			{
				m_ITemInfo[i].ProfileTexture = www.texture;
			}
		}
		settingList();
		GameUI.ActiveLoadingUI(false, string.Empty);
	}

	/// <summary>
	/// With no friends, or when the singleton reports that sending is not possible, a notice is
	/// shown instead of a request. In the second case SettingAllSend is called on the singleton
	/// first.
	/// </summary>
	public void OnclickAllSend()
	{
		if (m_ITemInfo.Count <= 0)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001483u), false, null, null, string.Empty));
		}
		else if (!Singlton<HiveFriendsSingleton>.I.CanISend())
		{
			Singlton<HiveFriendsSingleton>.I.SettingAllSend();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001483u), false, null, null, string.Empty));
		}
		else
		{
			HiveFriendsManager hiveFriendsManager = (HiveFriendsManager)GlobalData.GetGameManager();
			hiveFriendsManager._R_FRIEND_POINT_ALL_SEND();
		}
	}

	/// <summary>
	/// Same checks as OnclickAllSend, using the receive state and SettingAllRecive.
	/// </summary>
	public void OnclickAllGet()
	{
		if (m_ITemInfo.Count <= 0)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001484u), false, null, null, string.Empty));
		}
		else if (!Singlton<HiveFriendsSingleton>.I.CanIRecive())
		{
			Singlton<HiveFriendsSingleton>.I.SettingAllRecive();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7001484u), false, null, null, string.Empty));
		}
		else
		{
			HiveFriendsManager hiveFriendsManager = (HiveFriendsManager)GlobalData.GetGameManager();
			hiveFriendsManager._R_FRIEND_POINT_ALL_RECV();
		}
	}
}
