/*
 * Shows the mailbox: a scrolling grid of mail slots, a total count, an all-receive button and a
 * receive popup. Awake caches child objects and Initialize hooks the scroll view. Each server list
 * goes through Control_ApplyMailList, which clears the old slots, builds one slot per mail, then
 * scrolls to m_TargetSlot. Slot and list events are not handled here; they pass through the
 * private Key handlers to whichever dg_ delegates the owner assigned. Reward effects and the
 * random box popup are created on first use and reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class MailBoxMainUI : MonoBehaviour
{
	//	.. delegate
	public delegate void		dgClick();

	/// <summary>
	/// Slot actions carry the clicked slot's MailData. Control_CreateMailSlot points each slot's
	/// delegates at Key_UseButton, Key_KeepButton or Key_DeleteButton, and those forward here.
	/// </summary>
	public MailBoxSlotUI.dgClick	dg_UseBtn		= null;
	public MailBoxSlotUI.dgClick	dg_KeepBtn          = null;
    public MailBoxSlotUI.dgClick    dg_DeleteBtn = null;
    public dgClick				dg_AllReceiveBtn	= null;
	public dgClick				dg_MailListDragEnd	= null;
	public dgClick				dg_ReceivePopupBtn	= null;

	//		Member 	Variable
	private CardOpenEffect      m_CardOpenEffect    = null;
    /// <summary>
    /// Both effect objects are created under Anchor on first use and then reused. One
    /// CardOpenEffect serves player, coach and commander cards.
    /// </summary>
    private RandomBoxPopUp m_RandomBoxPopUp = null;

    // 우편함 메인.
    private GameObject			m_ActiveReceiveBtn		= null;
	private GameObject			m_InActiveReceiveBtn	= null;
	private GameObject			m_EmptyMail				= null;
	private GameObject			m_TotalCount			= null;

	private UIScrollView		m_ScrollView			= null;
	private UIGrid				m_Grid					= null;

	// 받기 팝업.
	private GameObject			m_ReceivePopup			= null;
	private GameObject			m_ReceiveItemInfo		= null;
	private UITexture			m_ItemTexture			= null;
	private UILabel				m_ItemTitle				= null;
	private GameObject			m_ReceiveMessageInfo	= null;
	private UILabel				m_MessageTitle			= null;

	// Etc.
	private List<MailData>			m_MailDataList			= null;
	private ItemInfo				m_ItemInfo				= null;

	/// <summary>
	/// Index of the mail to scroll to after a list is applied, where -1 means none. It is compared
	/// against m_MailDataList, which holds the list last passed to Control_ApplyMailList.
	/// </summary>
	public int					m_TargetSlot			{ get; set; }


	//		Member Method
	//		Init, Update
	void Awake()
	{
		// These lookups depend on fixed child names under this object and in the scene, and a
		// missing name throws here.
		m_ActiveReceiveBtn		= transform.Find("ReceiveBtn").transform.Find("ActiveBtn").gameObject;
		m_InActiveReceiveBtn	= transform.Find("ReceiveBtn").transform.Find("InActiveBtn").gameObject;
		m_EmptyMail				= transform.Find("EmptyMail").gameObject;
		m_TotalCount			= transform.Find("TotalCount").gameObject;

		m_ScrollView			= GameObject.Find("List").GetComponent<UIScrollView>();
		m_Grid					= m_ScrollView.transform.Find("Grid").GetComponent<UIGrid>();

		m_ReceivePopup			= GameObject.Find("ReceivePopup");
		m_ReceiveItemInfo		= m_ReceivePopup.transform.Find("Frame").transform.Find("ItemInfo").gameObject;
		m_ItemTexture			= m_ReceiveItemInfo.transform.Find("Texture").GetComponent<UITexture>();
		m_ItemTitle				= m_ReceiveItemInfo.transform.Find("Title").GetComponent<UILabel>();
		m_ReceiveMessageInfo	= m_ReceivePopup.transform.Find("Frame").transform.Find("MessageInfo").gameObject;
		m_MessageTitle			= m_ReceiveMessageInfo.transform.Find("Title").GetComponent<UILabel>();

		m_MailDataList			= new List<MailData>();
		m_ItemInfo				= new ItemInfo();

		m_TargetSlot			= -1;
	}

	/// <summary>
	/// Must run after Awake. It routes the scroll view's list-end event to Key_MailListDragEnd and
	/// hides the receive popup.
	/// </summary>
	public void Initialize()
	{
		m_ScrollView.OnItemListEnd = Key_MailListDragEnd;
		Control_ReceivePopup(false);
	}


	//		Control
	public void Control_TotalCount(int nTotalCount)
	{
		// NGUI color tags draw the label in grey and the count in orange. N0 adds group
		// separators, so 12345 becomes 12,345 under a culture that uses commas.
		string strUITotalCount = string.Format("[8c8c8c]{0}", BCommonStringTBL.GetStringG(1181339));
		m_TotalCount.GetComponent<UILabel>().text = strUITotalCount + "  " + string.Format("[ffab00]{0}", nTotalCount.ToString("N0"));
	}

	// Empty Mail 관련 Control
	public void Control_EmptyMail(int nTotalCount)
	{
		// The empty-mail notice shows only when the count is zero or negative.
		if(nTotalCount > 0)
		{
			m_EmptyMail.SetActive(false);
		}
		else
		{
			m_EmptyMail.SetActive(true);
		}
	}

	// 모두받기 관련 Control
	public void Control_ReceiveButton(int nTotalCount)
	{
		// The all-receive button is active only with two or more mails. Counts of 0 and 1 both
		// show the inactive button.
		if(nTotalCount <= 0)
		{
			m_ActiveReceiveBtn.SetActive(false);
			m_InActiveReceiveBtn.SetActive(true);
		}
		else if(nTotalCount <= 1)
		{
			m_ActiveReceiveBtn.SetActive(false);
			m_InActiveReceiveBtn.SetActive(true);
		}
		else
		{
			m_ActiveReceiveBtn.SetActive(true);
			m_InActiveReceiveBtn.SetActive(false);
		}
	}

	// 메일 보관함 슬롯 전체 호출(Server Data가 들어왔을때)
	public void Control_ApplyMailList(List<MailData> nMailDataList)
	{
		
		// Data가 들어오기 전에 전에 사용된 슬롯을 전부 삭제하고 시작한다.
		Control_ClearMailList();

		// 리스트 새로 받고 슬롯 생성.
		m_MailDataList = nMailDataList;
		// The old slots are already cleared at this point. An empty list leaves the grid empty and
		// skips slot creation and scrolling.
		if(m_MailDataList.Count > 0)
		{
			Control_CreateMailSlot();
			Control_TargetMailPosition();
		}
	}

	// Mail Slot 생성.
	private void Control_CreateMailSlot()
	{	
		int i = 0;
		// Slot index i matches the list index, giving names Slot_0, Slot_1 and so on. The same
		// index is passed to each slot's Initialize.
		foreach (MailData mailData in m_MailDataList)
		{
			GameObject mailSlot = Instantiate(Resources.Load("UI/MailBox/MailBoxSlot")) as GameObject;
			mailSlot.transform.parent = m_Grid.transform;
			mailSlot.transform.localScale = Vector3.one;
			mailSlot.name = "Slot_" + i;

			mailSlot.GetComponent<MailBoxSlotUI>().Initialize(mailData, i);
			mailSlot.GetComponent<MailBoxSlotUI>().dg_UseBtn = Key_UseButton;
			mailSlot.GetComponent<MailBoxSlotUI>().dg_KeepBtn = Key_KeepButton;
			mailSlot.GetComponent<MailBoxSlotUI>().dg_DeleteBtn = Key_DeleteButton;

			i++;
			// Runs once per slot, so the grid is repositioned and the scroll view reset after each
			// new slot. The drag lock depends only on the total Count.
			Control_SortMailList();
		}
	}

	// 해당 메일로 이동
	private void Control_TargetMailPosition()
	{
		// The target is clamped so the last five slots stay in view. With 12 mails, nEndSlot is 7,
		// so a target of 10 becomes 7. With five or fewer mails, Control_SortMailList has set
		// disableDragIfFits, so the grid is not shifted.
		int nEndSlot = m_MailDataList.Count - 5;
		Vector3 vGridPos = m_Grid.transform.localPosition;
		if(m_TargetSlot > -1 && m_ScrollView.disableDragIfFits != true)
		{
			if(m_TargetSlot > nEndSlot)
			{
				m_TargetSlot = nEndSlot;
			}

			// Arrangement 0 moves the grid left by one cellWidth per slot; any other arrangement
			// moves it up by one cellHeight per slot. For example, a cellWidth of 100 and a target
			// of 3 change x by -300. Cell sizes are cast to int first.
			if((int)m_Grid.arrangement == 0)
			{
				vGridPos.x += -(int)m_Grid.cellWidth * m_TargetSlot;
			}
			else
			{
				vGridPos.y += (int)m_Grid.cellHeight * m_TargetSlot;
			}	
			m_Grid.transform.localPosition = vGridPos;
		}

		m_Grid.transform.localPosition = vGridPos;
	}

	// 데이터 리셋될때 사용된 리소스 삭제
	private void Control_ClearMailList()
	{
		// Destroy takes effect only at the end of the frame. DetachChildren removes the slots from
		// the grid at once, so a following Reposition does not lay them out.
		foreach(Transform obj in m_Grid.transform)
		{
			Destroy(obj.gameObject);
		}
		 m_Grid.transform.DetachChildren();
	}

	private void Control_SortMailList()
	{
		// Dragging is disabled when five or fewer mails fit. Control_TargetMailPosition reads this
		// flag.
		m_ScrollView.disableDragIfFits = false;
		if(m_MailDataList.Count <= 5)
		{
			m_ScrollView.disableDragIfFits = true;
		}

		m_Grid.Reposition();
		m_ScrollView.ResetPosition();
	}

	//		Receive Popup
	public void Control_ReceivePopup(bool nActive, int nItemID = -1, int nCount = -1)
	{
		if(nActive)
		{
			m_ReceivePopup.SetActive(nActive);
			m_ReceiveItemInfo.SetActive(false);
			m_ReceiveMessageInfo.SetActive(false);

			CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_REWARD_OPEN);

			// An item ID of -1 shows the message layout; any other ID shows the item layout with
			// an icon and a title.
			if(nItemID == -1)
			{
				m_ReceiveMessageInfo.SetActive(true);
				m_MessageTitle.text = BCommonStringTBL.GetStringG(7000332);
			}
			else
			{
				m_ReceiveItemInfo.SetActive(true);

				m_ItemInfo = BItemTBL.GetItem((uint)nItemID);
				m_ItemTexture.mainTexture = BItemTBL.GetItemIconTexture(m_ItemInfo);
				// Two item IDs put the count first, each followed by its own suffix string. Any
				// other item shows its name, " X " and the count. nCount is used only in these
				// item titles.
				if(nItemID == 7000001)
				{
					m_ItemTitle.text = string.Format(BCommonStringTBL.GetStringG(220413), nCount.ToString("N0") 
														+ " " + BCommonStringTBL.GetStringG(220744) + " ");
				}
				else if(nItemID == 7000002)
				{
					m_ItemTitle.text = string.Format(BCommonStringTBL.GetStringG(220413), nCount.ToString("N0") 
														+ " " + BCommonStringTBL.GetStringG(220745) + " ");
				}
				else
				{
					m_ItemTitle.text =	string.Format(BCommonStringTBL.GetStringG(220413), BItemTBL.GetItemName(m_ItemInfo.UID) + " X " + nCount.ToString("N0")
														+ BCommonStringTBL.GetStringG(220746) + " ");
				}
			}
		}
		else
		{
			m_ReceivePopup.SetActive(nActive);
		}
	}
	public bool Control_GetReceivePopupActive() { return m_ReceivePopup.activeSelf; }


	/// <summary>
	/// The popup is created on the first call and reused after that. OnEnter receives the ID and
	/// count lists exactly as passed.
	/// </summary>
	public void Control_OpenRandomBox(List<int> nIDList, List<int> nCountList, uint nInvenUID, 
		bool nIsInvenID = true, uint nEffectValue = 0)
	{
		if(m_RandomBoxPopUp == null)
		{   
			m_RandomBoxPopUp = ICreate.Create<RandomBoxPopUp>("Anchor", "UI/Effect/Randombox");
		}
		m_RandomBoxPopUp.OnEnter(nIDList, nCountList, nInvenUID, nIsInvenID, nEffectValue);
	}

	public void Control_OpenPlayCardOpenEffect(List<PlayerCard> nCardList)
	{
		if(m_CardOpenEffect == null)
		{
			m_CardOpenEffect = ICreate.Create<CardOpenEffect>("Anchor", "UI/TeamManagement/CardOpenEffect");
		}
		m_CardOpenEffect.PlayEffect(nCardList, -1, null);
	}
	public void Control_OpenCoachCardOpenEffect(List<int> nInputItemIDList)
	{
		List<ItemInfo>	OutCoachCardList = new List<ItemInfo>();
		// Each item ID is looked up as an ItemInfo so the shared effect can play the coach cards.
		for(int i = 0; i < nInputItemIDList.Count; i++)
		{
			ItemInfo Coach = BItemTBL.GetItem((uint)nInputItemIDList[i]);
			OutCoachCardList.Add(Coach);
		}

		if(m_CardOpenEffect == null)
		{
			m_CardOpenEffect = ICreate.Create<CardOpenEffect>("Anchor", "UI/TeamManagement/CardOpenEffect");
		}
		m_CardOpenEffect.PlayEffect(OutCoachCardList, -1, null);
	}
	public void Control_OpenCommanderCardOpenEffect(List<StaffCard> nCardList)
	{
		if(m_CardOpenEffect == null)
		{
			m_CardOpenEffect = ICreate.Create<CardOpenEffect>("Anchor", "UI/TeamManagement/CardOpenEffect");
		}
		m_CardOpenEffect.PlayEffect(nCardList, -1, null);
	}


	//		Key Event
	private void Key_ReceiveButton()
	{
		// Each Key handler forwards only when its delegate is set, so an unassigned delegate means
		// the event is ignored.
		if(dg_AllReceiveBtn != null)
		{
			dg_AllReceiveBtn();
		}
	}

	private void Key_MailListDragEnd()
	{
		if(dg_MailListDragEnd != null)
		{
			dg_MailListDragEnd();
		}
	}

	private void Key_UseButton(MailData nMailData)
	{
		if(dg_UseBtn != null)
		{
			dg_UseBtn(nMailData);
		}
	}

	private void Key_KeepButton(MailData nMailData)
	{
		if(dg_KeepBtn != null)
		{
			dg_KeepBtn(nMailData);
		}
	}

	private void Key_ReceivePopupButton()
	{
		if(dg_ReceivePopupBtn != null)
		{
			dg_ReceivePopupBtn();
		}
	}

	private void Key_DeleteButton(MailData nMailData)
	{
		if(dg_DeleteBtn != null)
		{
			dg_DeleteBtn(nMailData);
		}
	}
}
