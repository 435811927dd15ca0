using UnityEngine;

/// <summary>
/// Popup listing the reward for one collection: the item, gold and stars.
/// </summary>
public class CollectionRewardPopupUI : MonoBehaviour
{
	/// <summary>
	/// 다운받은 컬렉션 정보
	/// </summary>
	private CollectionUIInfomation CollectionRewardInfo;

	public GameObject m_ReawardPopup;
	/// <summary>
	/// 보상 리워드의 제목
	/// </summary>
	public UILabel m_Title;

	/// <summary>
	/// 확인 버튼
	/// </summary>
	public UIButton m_OkButton;

	/// <summary>
	/// 상단의 보상제목
	/// </summary>
	public GameObject m_RewardInfo;

	/// <summary>
	/// 괸리 보상의 속성값
	/// </summary>
	private uint m_rewardValue;

	/// <summary>
	/// 상단의 보상 설명
	/// </summary>
	public UILabel m_RewardTitle;
	/// <summary>
	/// 보상 아이콘의 이미지
	/// </summary>
	public UITexture m_RewardSprite;

	/// <summary>
	/// 상단의 보상제목
	/// </summary>
	public GameObject m_ItemGroup;

	public UILabel m_ItemTitle;

	/// <summary>
	/// 아이템의 속성 표시
	/// </summary>
	public UILabel m_ItemValue;

	/// <summary>
	/// 상단의 보상제목
	/// </summary>
	public GameObject m_GoldGroup;

	/// <summary>
	/// 골드의 제목
	/// </summary>
	public UILabel m_GoldTitle;
	/// <summary>
	/// 골드의 보상표기
	/// </summary>
	public UILabel m_GoldValue;

	/// <summary>
	/// 상단의 보상제목
	/// </summary>
	public GameObject m_StarGroup;

	/// <summary>
	/// 스타의 보상제목
	/// </summary>
	public UILabel m_StarTitle;

	/// <summary>
	/// 스타의 보상 표기
	/// </summary>
	public UILabel m_StarValue;

	public UILabel m_ItemYear;
	public UILabel m_ItemSubInfo;
	public UILabel m_ItemCount;


	public void Awake()
	{
	
	}

	// Use this for initialization
	public void Start()
	{

	}

	/// <summary>
	/// 정보의 셋팅.
	/// </summary>
	/// <param name="_CollectionID"></param>
	public void SetInfomation(uint _CollectionID)
	{
		CollectionRewardInfo = Singlton<CollectionInfomationManager>.I.GetCollectionUIInfomation(_CollectionID);

		uint cnt = CollectionRewardInfo.RewardItemCNT;

		BItemTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		ItemInfo ii;
		if (tbl.FindFromTBL(CollectionRewardInfo.RewardItemUID, out ii))
		{
			m_RewardSprite.mainTexture = BItemTBL.GetItemIconTexture(ii);

			string rewardName = BCommonStringTBL.GetStringG(ii.ItemNameIndex);
			// The count is added to the name: a count of 3 gives "Name x 3".
			string CountValue = " x " + cnt.ToString();
			string textString = rewardName + CountValue;
			m_ItemValue.text = textString;

			// An index of zero means there is no year text, so the label is hidden.
			m_ItemYear.gameObject.SetActive(true);
			if (ii.ItemInfoYear > 0)
				m_ItemYear.text = BCommonStringTBL.GetStringG(ii.ItemInfoYear);
			else
				m_ItemYear.gameObject.SetActive(false);

			m_ItemSubInfo.gameObject.SetActive(true);
			if (ii.ItemDescIndex2 > 0)
				m_ItemSubInfo.text = BCommonStringTBL.GetStringG(ii.ItemDescIndex2);
			else
				m_ItemSubInfo.gameObject.SetActive(false);

			// A count of zero hides the count label.
			m_ItemCount.gameObject.SetActive(true);
			if (cnt > 0)
				m_ItemCount.text = "x" + cnt.ToString();
			else
				m_ItemCount.gameObject.SetActive(false);

		}
		else
		{
			//여기 들어온다는 것은 팩버그. 
			Debug.LogError("컬렉션 보상 에러");
			return;
		}

		m_Title.text = BCommonStringTBL.GetStringG(BCommonStringTBL.CTC_REWARD_TITLE);
		m_RewardTitle.text = string.Format(BCommonStringTBL.GetStringG(BCommonStringTBL.CTC_REWARD_RECEIVE), BCommonStringTBL.GetStringG(CollectionRewardInfo.TextIndex));
		m_GoldTitle.text = BCommonStringTBL.GetStringG(BCommonStringTBL.COIN_GOLD);
		m_StarTitle.text = BCommonStringTBL.GetStringG(BCommonStringTBL.COIN_STAR);

		UILabel okLabel = m_OkButton.transform.FindChild("Label").GetComponent<UILabel>();
		okLabel.text = BCommonStringTBL.GetStringG(BCommonStringTBL.RECEIVE);

		m_GoldValue.text = CollectionRewardInfo.RewardGold.ToString();
		m_StarValue.text = CollectionRewardInfo.RewardStar.ToString();
		gameObject.SetActive(true);
	}

	/// <summary>
	/// 팝업을 끈다.
	/// </summary>
	public void OnExit()
	{
		// Clears the reward data so that the next SetInfomation call loads it fresh.
		CollectionRewardInfo = null;
		gameObject.SetActive(false);
	}
}
