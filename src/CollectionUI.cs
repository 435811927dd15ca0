using UnityEngine;

/// <summary>
/// Collection sets tab of the collection screen: one button per set with its progress. A set
/// whose cards are all held and whose reward is not taken yet is claimed by tapping it; the reply
/// shows the reward popup and the completion mark.
/// </summary>
public class CollectionUI : MonoBehaviour
{
	public UIScrollView m_List;
	public UIGrid m_Grid;
	public CollectionRewardPopupUI m_RewardPopup;
	public GameObject CompleteGroup;

	private bool m_bInit;

	public void Initialize()
	{
		gameObject.SetActive(true);
		m_RewardPopup.gameObject.SetActive(false);
		CompleteGroup.SetActive(false);

		// The buttons are made once; the sets never change while the scene is open.
		if (m_bInit)
			return;
		m_bInit = true;

		CollectionInfomationManager manager = Singlton<CollectionInfomationManager>.I;
		// Set IDs run from KeyMin without gaps, as LoadTable numbers them.
		for (uint i = 0; i < manager.CollectionCount; i++)
		{
			CollectionInfomation info = manager.GetCollectionInfomation(manager.KeyMin + i);
			if (info == null)
				continue;

			CollectionListInfo[] cardList = info.GetListInfomation();
			int nHave = 0;
			int nTotal = (cardList != null) ? cardList.Length : 0;
			for (int j = 0; j < nTotal; j++)
			{
				if (cardList[j].active)
					nHave++;
			}

			UIDragpanelContents_CollectionButton button = ICreate.Create<UIDragpanelContents_CollectionButton>(m_Grid.gameObject, "UI/Collection/CollectionButton");
			button.Initialize(info.m_CollectionInfo);
			button.setCollectionCard((nTotal > 0) ? (float)nHave / nTotal : 0f);
			button.onClick = OnCollectionButton;
		}

		m_Grid.Reposition();
		m_List.ResetPosition();
	}

	private void OnCollectionButton(uint nCollectionID)
	{
		if (Singlton<CollectionInfomationManager>.I.IsComplete(nCollectionID) && !Singlton<CollectionInfomationManager>.I.IsDoneComplete(nCollectionID))
		{
			((CollectionSceneManager)GlobalData.GetGameManager())._REQ_COLLECTION_COMPLETE((int)nCollectionID);
		}
	}

	/// <summary>
	/// Closes the reward popup. Returns false when it was not open.
	/// </summary>
	public bool CloseRewardPopup()
	{
		if (!m_RewardPopup.gameObject.activeSelf)
			return false;

		m_RewardPopup.OnExit();
		CompleteGroup.SetActive(false);
		return true;
	}
}
