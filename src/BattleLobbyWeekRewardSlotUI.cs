/*
 * Fills one weekly reward slot from a reward record and the player's battle info, and passes a
 * claim press to the caller's handler. Awake caches the child widgets by name, so it must run
 * before Initialize. Initialize stores the data, resolves the item at the slot index, then draws
 * the title, icon, progress bar, item text and button state. Whether the claim button is enabled
 * is held only in the active flag of its foreground sprite, which Key_WeekRewardButton checks
 * before it fires dg_WeekRewardBtn.
 */
using UnityEngine;



public class BattleLobbyWeekRewardSlotUI : MonoBehaviour 
{
	/// <summary>
	/// The handler gets the slot's record data and its index into the record arrays, so one handler
	/// can serve several slots.
	/// </summary>
	public delegate void dgClick(RecordRewardData nRecordRewardData, int nRewardIdx);
	
	public dgClick dg_WeekRewardBtn = null;

	// 타이틀
	private UILabel m_Title = null;
	
	// 아이템 아이콘
	private UITexture m_ItemIcon = null;

	// 슬라이더 바
	private UISlider m_Slider = null;

	// 아이템 정보
	private UILabel m_ItemInfoLabel = null;
	
	// 보상 받기 버튼
	private GameObject m_RewardBtn = null;
	private UISprite m_BtnFocus = null;
	private UILabel m_BtnLabel = null;

	// 선택
	private UISprite m_Focus = null;
	
	// 보상 받음
	private UISprite m_RewardComplete = null;
	
	// 인덱스
	private int m_Index = 0;
	
	// 슬라이더 값
	private float m_SliderBar = 0.0F;
	
	// 내 정보
	private BattleUserInfo m_MyInfo = null;
	
	// 아이템 정보
	private ItemInfo m_ItemInfo = null;
	
	// 기록 보상 데이터
	private RecordRewardData m_RecordRewardData = null;

	// 보상 준비 유무
	private bool m_RewardReady = false;

	void Awake()
	{
		// Each child is looked up by its exact name; if a child is renamed or missing,
		// transform.Find returns null and the GetComponent call throws.
		m_Title = transform.Find("Title").GetComponent<UILabel>();
		m_ItemIcon = transform.Find("ItemIcon").GetComponent<UITexture>();
		m_Slider = transform.Find("SliderBar").GetComponent<UISlider>();
		m_ItemInfoLabel = transform.Find("ItemInfo").GetComponent<UILabel>();
		
		m_RewardBtn = transform.Find("RewardBtn").gameObject;
		m_BtnFocus = m_RewardBtn.transform.Find("ForeGround").GetComponent<UISprite>();
		m_BtnLabel = m_RewardBtn.transform.Find("Label").GetComponent<UILabel>();
		
		m_Focus = transform.Find("Focus").GetComponent<UISprite>();
		m_RewardComplete = transform.Find("RewardComplete").GetComponent<UISprite>();
	}
	
	public void Initialize(BattleUserInfo nMyInfo, RecordRewardData nRecordRewardData, int nIdx, bool nFocus, float nSliderBar)
	{
		m_MyInfo = nMyInfo;
		m_RecordRewardData = nRecordRewardData;
		m_Index = nIdx;
		m_SliderBar = nSliderBar;
		
		// The same index picks the item ID here and the record count, item count and week state in
		// Control_Info, so each of those arrays must be at least nIdx+1 long.
		m_ItemInfo = BItemTBL.GetItem((uint)m_RecordRewardData.m_ItemID[m_Index]);
			
		Control_Focus(nFocus);
		Control_Info();
	}
	
	private void Control_Focus(bool nFocus)
	{
		m_Focus.gameObject.SetActive(false);
		
		if(nFocus)
		{
		}
	}
	
	private void Control_Info()
	{
		// N0 adds group separators and drops decimals, e.g. 12000 becomes 12,000 in a culture that
		// uses commas.
		m_Title.text = m_RecordRewardData.m_RecordCount[m_Index].ToString("N0");
		m_ItemIcon.mainTexture = BItemTBL.GetItemIconTexture(m_ItemInfo);
		
		m_Slider.value = m_SliderBar;
		
		// Two item UIDs show the count first, followed by their own suffix string; any other item
		// shows its name on the first line, then the count plus a generic suffix.
		if(m_ItemInfo.UID == 7000001)
		{
			m_ItemInfoLabel.text = m_RecordRewardData.m_ItemCount[m_Index].ToString("N0") + "\n" + BCommonStringTBL.GetStringG(220744);
		}
		else if(m_ItemInfo.UID == 7000002)
		{
			m_ItemInfoLabel.text = m_RecordRewardData.m_ItemCount[m_Index].ToString("N0") + "\n" + BCommonStringTBL.GetStringG(220745);
		}
		else
		{
			m_ItemInfoLabel.text = BCommonStringTBL.GetStringG((uint)m_ItemInfo.ItemNameIndex) + "\n" + m_RecordRewardData.m_ItemCount[m_Index].ToString("N0") + BCommonStringTBL.GetStringG (220746);
		}
		
		m_BtnLabel.text = BCommonStringTBL.GetStringG(1181011);
		m_RewardComplete.gameObject.SetActive(false);
		
		// State 1 lights the button so a press is accepted; state 2 hides it, swaps the label and
		// shows the completed mark; any other state leaves it unlit.
		if(m_MyInfo.m_WeekRewardState[m_Index] == 1)
		{
			// 버튼 활성화
			m_BtnFocus.gameObject.SetActive(true);
		}
		else if(m_MyInfo.m_WeekRewardState[m_Index] == 2)
		{
			// 버튼 비활성화
			m_BtnFocus.gameObject.SetActive(false);
			m_BtnLabel.text = BCommonStringTBL.GetStringG(7001387);
			
			m_RewardComplete.gameObject.SetActive(true);
		}
		else
		{
			m_BtnFocus.gameObject.SetActive(false);
		}
	}
	
	#region key_Func
	
	public void Key_WeekRewardButton()
	{
		// A press is ignored while the foreground sprite is hidden, and Control_Info hides it for
		// every state except 1.
		if(dg_WeekRewardBtn != null && m_BtnFocus.gameObject.activeSelf)
		{
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
			
			dg_WeekRewardBtn(m_RecordRewardData, m_Index);
		}
	}
	
	#endregion
}
