/*
 * Shows one mission in a list row. Awake caches the child widgets by their paths and hooks the
 * active reward button to the click handler. Initialize then fills the row from a MissionData and
 * its index. It looks up the mission's MissionInfo in the daily or the basic table, depending on
 * the mission manager's current type, and shows the state widgets that match the mission's state.
 * A click is passed on to dg_RewardBtn, so the list owner decides what taking the reward does.
 */
using UnityEngine;

/// <summary>
/// One mission row: title, detail, progress against the goal, the reward item and the reward
/// button, which is active only for a completed mission whose reward is not taken yet.
/// </summary>
public class MissionSlotUI : MonoBehaviour
{
	/// <summary>
	/// The owner assigns dg_RewardBtn to receive the clicked row's MissionData.
	/// </summary>
	public delegate void dgClick(MissionData nMissionData);
	public dgClick dg_RewardBtn;

	private UILabel m_Title;
	private UILabel m_Detail;
	private UILabel m_Count;
	private UITexture m_ItemTexture;
	private UILabel m_ItemCount;
	private GameObject m_ActiveRewardBtn;
	private GameObject m_InActiveRewardBtn;
	private GameObject m_RewardDone;

	/// <summary>
	/// Kept so the click handler knows which mission this row shows. Initialize must run before any
	/// click.
	/// </summary>
	private MissionData m_MissionData;

	private void Awake()
	{
		m_Title = transform.Find("Title").GetComponent<UILabel>();
		m_Detail = transform.Find("Detail").GetComponent<UILabel>();
		m_Count = transform.Find("Count").GetComponent<UILabel>();
		m_ItemTexture = transform.Find("Item").GetComponent<UITexture>();
		// Every path is looked up once here. A renamed child in the prefab makes the matching line
		// throw.
		m_ItemCount = transform.Find("Item").transform.Find("Count").GetComponent<UILabel>();
		m_ActiveRewardBtn = transform.Find("RewardBtn").transform.Find("ActiveBtn").gameObject;
		m_InActiveRewardBtn = transform.Find("RewardBtn").transform.Find("InActiveBtn").gameObject;
		m_RewardDone = transform.Find("RewardDone").gameObject;
		m_ActiveRewardBtn.GetComponent<UIButton>().onClickEx = Key_RewardButton;
	}

	public void Initialize(MissionData nMissionData, int nIdx)
	{
		m_MissionData = nMissionData;

		MissionInfo info;
		// The id is cast to uint for both lookups. The manager's current type decides which table
		// this row reads from.
		if (GlobalData.GetLevelManager().m_MissionManager.m_MissionType == eMission.Daily)
			info = BMissionTBL.GetMissionDaily((uint)nMissionData.m_ID);
		else
			info = BMissionTBL.GetMissionBasic((uint)nMissionData.m_ID);

		// Even and odd rows get alternating backgrounds, as in the other list screens.
		if (nIdx % 2 == 0)
			GetComponent<UISprite>().spriteName = "com_list01";
		else
			GetComponent<UISprite>().spriteName = "com_list02";

		m_Title.text = BCommonStringTBL.GetStringG(info.m_Title);
		m_Detail.text = BCommonStringTBL.GetStringG(info.m_Detail);
		// Shows progress against the goal, for example 3 / 10 when 3 of 10 are done.
		m_Count.text = nMissionData.m_Count.ToString() + " / " + info.m_Count.ToString();
		m_ItemTexture.mainTexture = BItemTBL.GetItemIconTexture(info.m_ItemID);
		// N0 adds the current culture's group separators and no decimals, so 1500 shows as 1,500
		// under English formatting.
		m_ItemCount.text = info.m_ItemCount.ToString("N0");

		// Complete, Accept and Reward each show exactly one of the three widgets. Any other state
		// hides all three.
		m_ActiveRewardBtn.SetActive(nMissionData.m_State == eMissionState.Complete);
		m_InActiveRewardBtn.SetActive(nMissionData.m_State == eMissionState.Accept);
		m_RewardDone.SetActive(nMissionData.m_State == eMissionState.Reward);
	}

	private void Key_RewardButton(GameObject go)
	{
		// Checks the state again so a click is forwarded only while the mission is complete.
		// Nothing happens when no handler is set.
		if (dg_RewardBtn != null && m_MissionData.m_State == eMissionState.Complete)
			dg_RewardBtn(m_MissionData);
	}
}
