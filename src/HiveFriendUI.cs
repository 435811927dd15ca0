using UnityEngine;

/// <summary>
/// Invitation tab for the player's platform friends. Each row (HiveFriendListItem) is one friend
/// that can be invited; an invited friend's row is disabled until its cooldown time.
/// </summary>
public class HiveFriendUI : MonoBehaviour
{
	public GameObject m_List;
	public GameObject m_Grid;

	public void Initialize()
	{
		m_Grid.GetComponent<UIGrid>().Reposition();
		m_List.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// The tab has no layer of its own to close, so back is left to the scene.
	/// </summary>
	public bool onBackButton()
	{
		return false;
	}

	/// <summary>
	/// Marks the friend with this platform id as invited at dTime.
	/// </summary>
	public void RecvInvited(string vid, double dTime)
	{
		foreach (Transform child in m_Grid.transform)
		{
			HiveFriendListItem item = child.GetComponent<HiveFriendListItem>();
			if (item != null && item.uid == vid)
			{
				item.dTime = dTime;
				item.SetEnable(false);
			}
		}
	}
}
