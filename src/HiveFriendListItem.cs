/*
 * Displays one Hive friend's photo and id and reports the uid through onClick only while the row
 * is enabled. SetEnable swaps the state sprite between active and inactive.
 */
using System;
using UnityEngine;

public class HiveFriendListItem : UIDragScrollView
{
	public UITexture m_Photo;

	public UILabel m_HiveID;

	public UISprite m_SteateSprite;

	public UIButton m_InviteButton;

	public string uid = string.Empty;

	public Action<string> onClick;

	public bool Eanble = true;

	public double dTime;

	private void OnClick()
	{
		if (Eanble)
		{
			if (onClick != null)
			{
				onClick(uid);
			}
		}
	}

	public void SetEnable(bool bEnable)
	{
		Eanble = bEnable;
		if (bEnable)
		{
			m_SteateSprite.spriteName = "icon_FriendsPointSend_active";
		}
		else
		{
			m_SteateSprite.spriteName = "icon_FriendsPointSend_inactive";
		}
	}

	public void Set(Texture2D texture, string hiveid, string _uid, bool _bEnable, double _dTime)
	{
		m_Photo.mainTexture = texture;
		m_HiveID.text = hiveid;
		uid = _uid;
		SetEnable(_bEnable);
	}
}
