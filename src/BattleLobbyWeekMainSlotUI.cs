/*
 * Shows one weekly record reward slot. Initialize stores the data and then calls Control_Force,
 * which shows or hides the focus overlay and picks the open or locked lock sprite. The title
 * always comes from the reward's title string ID. Only a focused slot gets a white title and a
 * count line. That line formats the user's weekly reward count into the subtitle string; unfocused
 * slots get a grey title and no count.
 */
using UnityEngine;

public class BattleLobbyWeekMainSlotUI : MonoBehaviour
{
	private UISprite m_BackGround;

	private UISprite m_Focus;

	private UISprite m_Lock;

	private UILabel m_Title;

	private UILabel m_Count;

	private RecordRewardData m_RecordRewardData;

	private BattleUserInfo m_MyInfo;

	private eBattleModeLobby m_StartEnd = eBattleModeLobby.TopRanker2;

	private void Awake() {
		m_BackGround = GetComponent<UISprite>();
		m_Focus = transform.Find("ForeGround").GetComponent<UISprite>();
		m_Lock = transform.Find("Lock").GetComponent<UISprite>();
		m_Title = transform.Find("Title").GetComponent<UILabel>();
		m_Count = transform.Find("Count").GetComponent<UILabel>();
	}

	public void Initialize(BattleUserInfo nMyInfo, RecordRewardData nRecordRewardData, bool nFocus, eBattleModeLobby nStartEnd) {
		m_RecordRewardData = nRecordRewardData;
		m_StartEnd = nStartEnd;
		m_MyInfo = nMyInfo;
		Control_Sprite();
		Control_Force(nFocus);
		m_Title.text = BCommonStringTBL.GetStringG((uint)m_RecordRewardData.m_TitleID);
		// This reads the focus state that Control_Force has just set, so Control_Force must run
		// before this check.
		if (m_Focus.gameObject.activeSelf) {
			m_Title.color = new Color(1f, 1f, 1f);
			m_Count.text = string.Format(BCommonStringTBL.GetStringG((uint)m_RecordRewardData.m_SubTitleID), m_MyInfo.m_WeekRewardCount.ToString("N0"));
		} else {
			m_Title.color = new Color(0.39215687f, 0.39215687f, 0.39215687f);
			m_Count.text = string.Empty;
		}
	}

	private void Control_Sprite() {
	}

	/// <summary>
	/// A focused slot uses the open lock sprite; otherwise the locked sprite is used.
	/// </summary>
	private void Control_Force(bool nForcus) {
		m_Focus.gameObject.SetActive(false);
		if (nForcus) {
			m_Focus.gameObject.SetActive(true);
			m_Lock.spriteName = "h2h_06_open";
		} else {
			m_Lock.spriteName = "h2h_06_lock";
		}
	}
}
