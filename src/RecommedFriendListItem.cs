using UnityEngine;

/// <summary>
/// One recommended team in the add-friend tab. A tap opens the team's detail view (its lineup is
/// asked for first), where a friend request can be sent; a team already asked shows as done.
/// </summary>
public class RecommedFriendListItem : UIDragScrollView
{
	public UISprite m_TeamLogo;
	public UILabel m_TeamName;
	public UILabel m_TeamRating;
	public UITexture m_Photo;
	public GameObject m_RequestDone;

	private BasicFriendInfomation _Info;

	public void Set(BasicFriendInfomation _Input)
	{
		_Info = _Input;
		m_TeamLogo.spriteName = TeamIDTBL.GetIcon((byte)_Info.TeamNumber, TEAM_ICON.SIZE_64x64);
		m_TeamName.text = _Info.TeamName;
		m_TeamRating.text = _Info.TeamRate.ToString();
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
			return;
		m_RequestDone.SetActive(!_Info.bEnable);
	}

	private void OnClick()
	{
		if (_Info == null)
			return;

		Singlton<HiveFriendsSingleton>.I.DetailGameIndex = _Info.GameIndex;
		Singlton<HiveFriendsSingleton>.I.DetailType = DETAILTYPE.RECOMMEND;
		((HiveFriendsManager)GlobalData.GetGameManager())._R_FRIEND_LINEUP(_Info.GameIndex);
	}
}
