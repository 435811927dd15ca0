/*
 * Shows one daily reward tier. The same prefab serves either a rank tier or a grade tier, chosen
 * by which Initialize overload is called. Awake caches three item labels (Item_0 to Item_2) and
 * their Focus children in each of two groups. Initialize looks up the tier's item IDs and sets the
 * focus colour. It then builds the title, hides the other group, labels the items and shows the
 * icon of the selected item, which starts at index 0. The Key_ handlers change the selection,
 * which plays a click sound and redraws the icon.
 */
using UnityEngine;

public class BattleLobbyDailyRewardSlotUI : MonoBehaviour
{
	private UILabel m_Title;

	private UITexture m_ItemIcon;

	private UISprite m_Focus;

	private GameObject m_RankItem;

	private GameObject m_GradeItem;

	private bool m_RankFocus;

	private bool m_GradeFocus;

	private RankRewardData m_RankRewardData;

	private GradeRewardData m_GradeRewardData;

	/// <summary>
	/// Index of the rank item whose icon is shown in m_ItemIcon.
	/// </summary>
	private int m_RankSelect;

	private int m_GradeSelect;

	private bool m_FinalSlot;

	/// <summary>
	/// The six three-element arrays are read in parallel by index. They assume the reward data's
	/// m_ItemID and m_ItemCount hold at least three entries.
	/// </summary>
	private UILabel[] m_RankItemName = new UILabel[3];

	private GameObject[] m_RankItemFocus = new GameObject[3];

	private UILabel[] m_GradeItemName = new UILabel[3];

	private GameObject[] m_GradeItemFocus = new GameObject[3];

	private ItemInfo[] m_RankItemInfo = new ItemInfo[3];

	private ItemInfo[] m_GradeItemInfo = new ItemInfo[3];

	private Color m_ActiveColor = new Color(0.90588236f, 0.42352942f, 0.003921569f);

	private Color m_InActiveColor = new Color(1f, 1f, 1f);

	private void Awake() {
		m_Title = transform.Find("Title").GetComponent<UILabel>();
		m_ItemIcon = transform.Find("ItemIcon").GetComponent<UITexture>();
		m_Focus = transform.Find("Focus").GetComponent<UISprite>();
		m_RankItem = transform.Find("RankItem").gameObject;
		for (int i = 0; i < m_RankItemName.Length; i++) {
			m_RankItemName[i] = m_RankItem.transform.Find("Item_" + i.ToString()).GetComponent<UILabel>();
			m_RankItemFocus[i] = m_RankItemName[i].transform.Find("Focus").gameObject;
		}
		m_GradeItem = transform.Find("GradeItem").gameObject;
		for (int i = 0; i < m_GradeItemName.Length; i++) {
			m_GradeItemName[i] = m_GradeItem.transform.Find("Item_" + i.ToString()).GetComponent<UILabel>();
			m_GradeItemFocus[i] = m_GradeItemName[i].transform.Find("Focus").gameObject;
		}
	}

	public void Initialize(RankRewardData nRankRewardData, bool nFocus, bool nFinal) {
		m_RankRewardData = nRankRewardData;
		m_RankFocus = nFocus;
		m_RankSelect = 0;
		m_FinalSlot = nFinal;
		for (int i = 0; i < m_RankItemInfo.Length; i++) {
			// An ID the item table does not return becomes null, which leaves that item's label
			// blank and makes it unselectable.
			m_RankItemInfo[i] = BItemTBL.GetItem((uint)m_RankRewardData.m_ItemID[i]);
		}
		Control_RankFocus(m_RankFocus);
		Control_RankRewardInfo();
	}

	public void Initialize(GradeRewardData nGradeRewardData, bool nFocus, bool nFinal) {
		m_GradeRewardData = nGradeRewardData;
		m_GradeFocus = nFocus;
		m_GradeSelect = 0;
		m_FinalSlot = false;
		for (int i = 0; i < m_GradeItemInfo.Length; i++) {
			m_GradeItemInfo[i] = BItemTBL.GetItem((uint)m_GradeRewardData.m_ItemID[i]);
		}
		Control_GradeFocus(m_GradeFocus);
		Control_GradeRewardInfo();
	}

	private void Control_Focus(bool nFocus) {
		m_Focus.gameObject.SetActive(false);
		if (nFocus) {
			m_Focus.gameObject.SetActive(true);
		}
	}

	private void Control_RankFocus(bool nFocus) {
		m_Focus.color = new Color(0.4117647f, 0.16078432f, 0f);
		m_Focus.gameObject.SetActive(false);
		if (nFocus) {
			m_Focus.gameObject.SetActive(true);
		}
	}

	private void Control_GradeFocus(bool nFocus) {
		m_Focus.color = new Color(0f, 0.17254902f, 0.47058824f);
		m_Focus.gameObject.SetActive(false);
		if (nFocus) {
			m_Focus.gameObject.SetActive(true);
		}
	}

	private void Control_RankRewardInfo() {
		m_Title.color = new Color(1f, 0.5647059f, 0f);
		string rankWord = BCommonStringTBL.GetStringG(220228u);
		// Examples: min = max = 5 gives "5 <word>"; a final slot with min 100 gives an open-ended
		// "100 <word>  ~"; otherwise min 11 and max 20 gives "11 <word>  ~  20 <word>".
		if (m_RankRewardData.m_MinRank == m_RankRewardData.m_MaxRank) {
			m_Title.text = m_RankRewardData.m_MinRank.ToString("N0") + " " + rankWord;
		} else if (m_FinalSlot) {
			m_Title.text = m_RankRewardData.m_MinRank.ToString("N0") + " " + rankWord + "  ~";
		} else {
			m_Title.text = m_RankRewardData.m_MinRank.ToString("N0") + " " + rankWord + "  ~  " + m_RankRewardData.m_MaxRank.ToString("N0") + " " + rankWord;
		}
		// Hides the grade group so that only rank items appear in this slot.
		m_GradeItem.SetActive(false);
		Control_RankItemFocus(m_RankSelect);
	}

	private void Control_GradeRewardInfo() {
		m_Title.color = new Color(0.19215687f, 0.37254903f, 0.73333335f);
		// The grade number is followed by string 1060448 and then the percent, formatted into
		// string 1060293 inside parentheses.
		m_Title.text = m_GradeRewardData.m_Grade.ToString("N0") + " " + BCommonStringTBL.GetStringG(1060448u) + " ( " + string.Format(BCommonStringTBL.GetStringG(1060293u), m_GradeRewardData.m_Percent) + " )";
		m_RankItem.SetActive(false);
		Control_GradeItemFocus(m_GradeSelect);
	}

	private void Control_RankItemFocus(int nFocus) {
		for (int i = 0; i < m_RankItemName.Length; i++) {
			// Items 7000001 and 7000002 put the count first, with their own word after it. Any
			// other item shows its name, "X", the count and string 220746. For example, a count of
			// 1500 gives "1,500 <word>".
			if (m_RankItemInfo[i] != null) {
				string count = m_RankRewardData.m_ItemCount[i].ToString("N0");
				if (m_RankItemInfo[i].UID == 7000001u) {
					m_RankItemName[i].text = count + " " + BCommonStringTBL.GetStringG(220744u);
				} else if (m_RankItemInfo[i].UID == 7000002u) {
					m_RankItemName[i].text = count + " " + BCommonStringTBL.GetStringG(220745u);
				} else {
					m_RankItemName[i].text = BCommonStringTBL.GetStringG(m_RankItemInfo[i].ItemNameIndex) + " X " + count + BCommonStringTBL.GetStringG(220746u);
				}
				// The per-item focus markers are always turned off. Selection shows only through
				// the icon.
				m_RankItemFocus[i].SetActive(false);
				// If the item at the selected index is null, the icon keeps whatever texture it
				// had before.
				if (i == nFocus) {
					m_ItemIcon.mainTexture = BItemTBL.GetItemIconTexture(m_RankItemInfo[i]);
				}
			} else {
				m_RankItemName[i].text = string.Empty;
				m_RankItemFocus[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Replaces the generated title text; a later Initialize builds the title again.
	/// </summary>
	public void Control_ChangeTitle(string nTitle) {
		m_Title.text = nTitle;
	}

	/// <summary>
	/// Mirrors Control_RankItemFocus, but for the grade group and grade data.
	/// </summary>
	private void Control_GradeItemFocus(int nFocus) {
		for (int i = 0; i < m_GradeItemName.Length; i++) {
			if (m_GradeItemInfo[i] != null) {
				string count = m_GradeRewardData.m_ItemCount[i].ToString("N0");
				if (m_GradeItemInfo[i].UID == 7000001u) {
					m_GradeItemName[i].text = count + " " + BCommonStringTBL.GetStringG(220744u);
				} else if (m_GradeItemInfo[i].UID == 7000002u) {
					m_GradeItemName[i].text = count + " " + BCommonStringTBL.GetStringG(220745u);
				} else {
					m_GradeItemName[i].text = BCommonStringTBL.GetStringG(m_GradeItemInfo[i].ItemNameIndex) + " X " + count + BCommonStringTBL.GetStringG(220746u);
				}
				m_GradeItemFocus[i].SetActive(false);
				if (i == nFocus) {
					m_ItemIcon.mainTexture = BItemTBL.GetItemIconTexture(m_GradeItemInfo[i]);
				}
			} else {
				m_GradeItemName[i].text = string.Empty;
				m_GradeItemFocus[i].SetActive(false);
			}
		}
	}

	private void Control_RankItemSelect(int nSelect) {
		// Clicks on an empty item, or on the item already selected, are ignored, so there is no
		// sound and no redraw.
		if (m_RankItemInfo[nSelect] != null && nSelect != m_RankSelect) {
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
			m_RankSelect = nSelect;
			Control_RankItemFocus(nSelect);
		}
	}

	private void Control_GradeItemSelect(int nSelect) {
		if (m_GradeItemInfo[nSelect] != null && nSelect != m_GradeSelect) {
			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK);
			m_GradeSelect = nSelect;
			Control_GradeItemFocus(nSelect);
		}
	}

	public void Key_RankReward_0() {
		Control_RankItemSelect(0);
	}

	public void Key_RankReward_1() {
		Control_RankItemSelect(1);
	}

	public void Key_RankReward_2() {
		Control_RankItemSelect(2);
	}

	public void Key_GradeReward_0() {
		Control_GradeItemSelect(0);
	}

	public void Key_GradeReward_1() {
		Control_GradeItemSelect(1);
	}

	public void Key_GradeReward_2() {
		Control_GradeItemSelect(2);
	}
}
