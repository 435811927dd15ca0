using UnityEngine;

/// <summary>
/// Collection screen: the collection sets tab or the player dictionary tab, as the main menu
/// chose through m_CollectionMenu.
/// </summary>
public class CollectionSceneUI : MonoBehaviour
{
	public GameObject m_HomeButton;
	public CollectionUI m_collectionUI;
	public PlayerCardGuideUI m_PlayerCardGuideUI;

	public void Initialize()
	{
		if (GlobalData.GetLevelManager().m_CollectionMenu == COLLECTION_CATEGORY.PLAYER_DICTIONARY)
		{
			m_collectionUI.gameObject.SetActive(false);
			m_PlayerCardGuideUI.gameObject.SetActive(true);
			m_PlayerCardGuideUI.Init();
		}
		else
		{
			m_PlayerCardGuideUI.gameObject.SetActive(false);
			m_collectionUI.Initialize();
		}
	}

	/// <summary>
	/// Back first closes the reward popup; returns true when the scene may be left.
	/// </summary>
	public bool OnBack()
	{
		if (m_collectionUI.CloseRewardPopup())
			return false;
		return true;
	}

	public void OnHome()
	{
		GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
	}
}
