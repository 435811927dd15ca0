/*
 * Manages two kinds of popup state through static members. The first is a list of Mono_UI screens
 * kept in ascending UIPanel depth, so the back key reaches the topmost entry. The second is a set
 * of five common dialogs (Ok, Ok/Cancel, use-item, item icon, notice). Each dialog has one slot in
 * m_ActivePopup, and requests made while any slot is filled wait in a FIFO queue. The OpenPopup_*
 * methods either queue a request or hand it to the matching Active*Popup builder. Closing a dialog
 * by button click or by ClosePopup clears its slot and then shows the oldest queued request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePopupUI
{
    public GamePopupUI()  { }
	/// <summary>
	/// Waiting requests in arrival order; ClosePopup takes index 0 first.
	/// </summary>
	private static List<CPopupInfoBase> m_PopupList = new List<CPopupInfoBase>();
    /// <summary>
    /// One slot per dialog kind, indexed by the E_COMMON_POPUP value cast to int; a non-null slot
    /// means that dialog is currently shown.
    /// </summary>
    private static CPopupInfoBase[] m_ActivePopup = new CPopupInfoBase[5];
    /// <summary>
    /// Returns true when the last (deepest) list entry handled the back key, false when the list is
    /// empty.
    /// </summary>
    public static bool OnBackPopup()
    {
        if (PopupList.Count > 0)
        {
            PopupList[PopupList.Count - 1].OnBackBtn();
            return true;
        }
        return false;
    }
    /// <summary>
    /// Kept sorted by UIPanel depth ascending by AddPopUp, with panel-less entries appended, so the
    /// last element is the one OnBackPopup addresses.
    /// </summary>
    public static List<Mono_UI> PopupList = new List<Mono_UI>(); //팝업 리스트
    /// <summary>
    /// Inserts before the first entry whose depth is strictly greater, e.g. depths [10, 20, 30]
    /// plus a new 20 gives [10, 20, new 20, 30]; equal depths keep arrival order, and entries
    /// without a UIPanel are skipped in the comparison.
    /// </summary>
    public static void AddPopUp(Mono_UI ui)
    {
        UIPanel layer = ui.GetComponent<UIPanel>();
        if (layer != null)
        {
            for (int i = 0; i < PopupList.Count; i++)
            {
                UIPanel comp = PopupList[i].GetComponent<UIPanel>();
                if (comp != null && layer.depth < comp.depth)
                {
                    PopupList.Insert(i, ui);
                    return;
                }
            }
        }
        // Reached when the new UI has no UIPanel or no deeper entry exists, so it becomes the
        // back-key target.
        PopupList.Add(ui);
    }
    public static void RemovePopUp(Mono_UI ui)   //리스트에서 삭제
    {
        PopupList.Remove(ui);
    }
    public static void ClearPopUp()
    {
        PopupList.Clear();
    }
	/// <summary>
	/// Shows the dialog at once only when all five slots are empty; otherwise the request waits in
	/// m_PopupList until an earlier dialog closes. The other OpenPopup_* methods follow the same
	/// rule.
	/// </summary>
	public static void OpenPopup_Ok(CPopupInfo_Ok PopupInfo)
	{
		if (IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
			ActiveOkPopup(true, PopupInfo);
		}
	}
	public static void OpenPopup_OkCancel(CPopupInfo_OkCancel PopupInfo)
	{
		if (IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
			ActiveOkCancelPopup(true, PopupInfo);
		}
	}
	public static void OpenPopup_UseItem(CPopupInfo_UseItem PopupInfo)
	{
		if (IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
			ActiveUseItemPopup(true, PopupInfo);
		}
	}
	public static void OpenPopup_Icon(CPopupInfo_Icon PopupInfo)
	{
		if (IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
			ActiveIconPopup(true, PopupInfo);
		}
	}
	/// <summary>
	/// Queued notices are later dispatched by their m_eType like the other kinds, so that field
	/// must match the info's class for the cast in ClosePopup to succeed.
	/// </summary>
	public static void OpenPopup_Notice(CPopupInfo_Notice PopupInfo)
	{
		if (IsOpenPopup() == true)
		{
			m_PopupList.Add(PopupInfo);
		}
		else
		{
			ActiveNoticePopup(true, PopupInfo);
		}
	}
	/// <summary>
	/// bIsBackKey is passed through so the builder can fire the dialog's back-key callback. Button
	/// clicks arrive here through DefaultClose with false.
	/// </summary>
	public static void ClosePopup(E_COMMON_POPUP eType, bool bIsBackKey)
	{
		switch(eType)
		{
			case E_COMMON_POPUP.eCP_OK           : ActiveOkPopup(false,      null, bIsBackKey);		break;
			case E_COMMON_POPUP.eCP_OK_CANCLE    : ActiveOkCancelPopup(false,null, bIsBackKey);		break;
			case E_COMMON_POPUP.eCP_USE_ITEM     : ActiveUseItemPopup(false, null, bIsBackKey);		break;
			case E_COMMON_POPUP.eCP_ICON         : ActiveIconPopup(false,    null, bIsBackKey);		break;
			case E_COMMON_POPUP.eCP_NOTICE       : ActiveNoticePopup(false,  null, bIsBackKey);		break;
		}
		// Promotes at most one queued request per close, so a queue of three needs three closes to
		// drain.
		if (0 < m_PopupList.Count)
		{
			switch(m_PopupList[0].m_eType)
			{
				case E_COMMON_POPUP.eCP_OK       : ActiveOkPopup(true, m_PopupList[0] as CPopupInfo_Ok      );		break;
				case E_COMMON_POPUP.eCP_OK_CANCLE: ActiveOkCancelPopup(true, m_PopupList[0] as CPopupInfo_OkCancel);	break;
				case E_COMMON_POPUP.eCP_USE_ITEM : ActiveUseItemPopup(true, m_PopupList[0] as CPopupInfo_UseItem );		break;
				case E_COMMON_POPUP.eCP_ICON     : ActiveIconPopup(true, m_PopupList[0] as CPopupInfo_Icon    );		break;
				case E_COMMON_POPUP.eCP_NOTICE   : ActiveNoticePopup(true, m_PopupList[0] as CPopupInfo_Notice);		break;
			}
			// Removed after activation, so the request is dropped even when its builder returns
			// early, such as an unknown item code.
			m_PopupList.RemoveAt(0);
		}
    }
    /// <summary>
    /// Closes slots in index order, stopping after the first one found unless bCloseAllPopup is
    /// set.
    /// </summary>
    public static void ClosePopup(bool bCloseAllPopup, bool bIsBackKey)
    {
        for (int i = 0; i < 5; ++i)
        {
            if (m_ActivePopup[i] != null)
            {
				// Each close may promote a queued request. One landing in a later slot is closed
				// in this same pass; one landing in an earlier slot stays open.
				ClosePopup((E_COMMON_POPUP)i, bIsBackKey);

                if (false == bCloseAllPopup)
                    break;
            }
        }
	}
	/// <summary>
	/// True if any of the five slots is filled; the OpenPopup_* methods use this to decide between
	/// showing and queuing.
	/// </summary>
	public static bool IsOpenPopup()
	{
		for(int i = 0 ; i < 5 ; ++i)
		{
			if( m_ActivePopup[i] != null)
				return true;
		}

		return false;
	}
	/// <summary>
	/// The enum value is used directly as an array index, so values outside 0 to 4 throw.
	/// </summary>
	public static bool IsOpenPopup(E_COMMON_POPUP ePopupType)
	{
		if(null == m_ActivePopup[(int)ePopupType])
			return false;
		else
			return true;
	}
	/// <summary>
	/// Reports the key of the lowest-indexed open dialog, or eCPI_NONE when every slot is empty.
	/// </summary>
	public static E_COMMON_POPUP_IDENTIFY GetOpenPopupIdentifyKey()
	{
		for(int i = 0 ; i < 5 ; ++i)
		{
			if( m_ActivePopup[i] != null)
				return m_ActivePopup[i].GetPopupIdentifyKey();
		}

		return E_COMMON_POPUP_IDENTIFY.eCPI_NONE;
	}

	/// <summary>
	/// Handles both open and close. Any existing Ok dialog object is destroyed first in either
	/// case, so at most one instance exists and closing removes it.
	/// </summary>
	private static void ActiveOkPopup(bool bActive, CPopupInfo_Ok PopupInfo = null, bool bIsBackKey = false)
	{
		GameObject PopupObj = GameObject.Find("CommonDlg_Ok(Clone)");
		if(PopupObj != null)
		{
			// Destroy is deferred to the end of the frame, so unparenting takes the old dialog out
			// of the Anchor hierarchy immediately.
			PopupObj.transform.parent = null;
			GameObject.Destroy(PopupObj);
		}
		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK] != null)
			{
				// On a back-key close the confirm callback is invoked with null, so backing out
				// acts like pressing OK.
				if(bIsBackKey == true && m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK].m_Confirm != null)
				{
					m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK].m_Confirm(null);
				}
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK] = null;
			}
			else
			{
				// Closing an Ok dialog whose slot is already empty only logs; the object search
				// above has still run.
				Debug.LogError("ERROR : GamePopupUI::ActiveOkPopup() Popup is null");
			}
			return;
		}
		// The slot is filled before the prefab is built, so IsOpenPopup reports true even while
		// the dialog is being set up.
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK] = PopupInfo;
		
		PopupObj = GameObject.Instantiate(Resources.Load("UI/CommonDlg_Ok")) as GameObject;

		UIButton			comp_btn    = null;
		UILabel				comp_title  = null;
		UILabel				comp_title3 = null;
		UILabel				comp_desc		= null;
		UILabel				comp_desc2		= null;

		// The background is enlarged slightly past the frame.
		Transform DlgTran = PopupObj.transform.Find("OK_BG");
		if(DlgTran != null)
		{
			DlgTran.localScale = new Vector3(1.01f, 1.01f, 1);
		}

		DlgTran = PopupObj.transform.Find("Ok_Frame");
		if (DlgTran != null)
		{
			// Warning mode uses the Ok_OK, Ok_Title and Ok_Desc children and hides their "2"
			// counterparts; the normal branch does the reverse and also hides the alert
			// background.
			if(PopupInfo.m_bWarnning == true)
			{
				comp_btn    = (DlgTran.Find("Ok_OK")      .gameObject.GetComponent(typeof(UIButton)) as UIButton);
				comp_title  = (DlgTran.FindChild("Ok_Title").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				comp_title3 = (DlgTran.FindChild("Ok_Title3").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				comp_desc   = (DlgTran.FindChild("Ok_Desc").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				
				(DlgTran.Find("Ok_OK2").gameObject       ).SetActive(false);
				(DlgTran.Find("Ok_Title2").gameObject    ).SetActive(false);
				(DlgTran.Find("Ok_Desc2").gameObject     ).SetActive(false);
			}
			else
			{
				comp_btn    = (DlgTran.Find("Ok_OK2")     .gameObject.GetComponent(typeof(UIButton)) as UIButton);
				comp_title  = (DlgTran.FindChild("Ok_Title2").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				comp_title3 = (DlgTran.FindChild("Ok_Title3").gameObject.GetComponent(typeof(UILabel)) as UILabel);
                // With a second description, the message goes to Ok_Desc and m_Desc2 to Ok_Desc2.
                // Without one, the message moves into Ok_Desc2 and Ok_Desc is hidden.
                if (PopupInfo.m_Desc2 != null)
                {
                    comp_desc = (DlgTran.FindChild("Ok_Desc").gameObject.GetComponent(typeof(UILabel)) as UILabel);
                    comp_desc2 = (DlgTran.FindChild("Ok_Desc2").gameObject.GetComponent(typeof(UILabel)) as UILabel);
                    comp_desc2.text = PopupInfo.m_Desc2;
                }
                else
                {
                    comp_desc = (DlgTran.FindChild("Ok_Desc2").gameObject.GetComponent(typeof(UILabel)) as UILabel);
                    (DlgTran.Find("Ok_Desc").gameObject).SetActive(false);
                }
                (DlgTran.Find("Ok_OK").gameObject).SetActive(false);
                (DlgTran.Find("Ok_Title").gameObject).SetActive(false);
                (DlgTran.Find("Ok_AlertBg").gameObject).SetActive(false);
			}

			// The button carries its own dialog kind as parameter, which DefaultClose turns back
			// into a ClosePopup call; the info's confirm callback is assigned separately to
			// onClickEx.
			comp_btn.parameter  = E_COMMON_POPUP.eCP_OK;
			comp_btn.onCommonClickEvent = DefaultClose;
			comp_btn.onClickEx      = PopupInfo.m_Confirm;
			if(null != PopupInfo.m_OkBtnStr)
			{
				comp_btn.Text      = PopupInfo.m_OkBtnStr;
			}
			else
			{
				// Falls back to a string-table entry when the caller gave no button text.
				comp_btn.Text      = BCommonStringTBL.GetStringG(220340u);
			}
			comp_btn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;

			comp_title.text = PopupInfo.m_strMainTitle;
			// Ok_Title3 is filled in both modes, so the main title appears on it alongside the
			// mode's own title label.
			comp_title3.text = PopupInfo.m_strMainTitle;
			comp_desc.text  = PopupInfo.m_strMessage;
		}
		// Without an "Anchor" object the dialog stays at scene root with its prefab scale.
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}

	/// <summary>
	/// Same open/close pattern as ActiveOkPopup, but a back-key close fires the cancel callback
	/// instead of confirm.
	/// </summary>
	private static void ActiveOkCancelPopup(bool bActive, CPopupInfo_OkCancel PopupInfo = null, bool bIsBackKey = false)
	{
		GameObject PopupObj = GameObject.Find("CommonDlg_OkCancel(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent = null;
			GameObject.Destroy(PopupObj);
		}
		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] != null)
			{
				if(bIsBackKey == true)
				{
					// The slot is typed as CPopupInfoBase, so it is cast to reach m_Cancel.
					CPopupInfo_OkCancel kTemp = m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] as CPopupInfo_OkCancel;
					if(kTemp.m_Cancel != null)
					{
						kTemp.m_Cancel(null);
					}
				}
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] = null;
			}
			else
			{
				Debug.LogError("ERROR : GamePopupUI::ActiveOkCancelPopup() Popup is null");
			}
			return;
		}
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_OK_CANCLE] = PopupInfo;

		PopupObj = GameObject.Instantiate(Resources.Load("UI/CommonDlg_OkCancel")) as GameObject;

		Transform DlgTran = PopupObj.transform.Find("OkCancel_BG");
		if(DlgTran != null)
		{
			DlgTran.localScale = new Vector3(1.01f, 1.01f, 1);
		}
		DlgTran = PopupObj.transform.Find("OkCancel_Frame");
		if (DlgTran != null)
		{
			(DlgTran.FindChild("OkCancel_Title2").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = PopupInfo.m_strMainTitle;
			(DlgTran.FindChild("OkCancel_Desc").gameObject.GetComponent(typeof(UILabel)) as UILabel).text   = PopupInfo.m_strMessage;
			(DlgTran.FindChild("OkCancel_SubTitle").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = PopupInfo.m_strSubTitle;
            // Ok_Desc2 is written only when a second description is given. Otherwise it keeps
            // whatever text the prefab holds.
            if (PopupInfo.m_Desc2 != null)
            {
                (DlgTran.FindChild("OkCancel_Desc2").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = PopupInfo.m_Desc2;
            }

			// The yellow tint is applied independently of whether m_Desc2 was set.
			if (PopupInfo.m_bDesc2Yellow != false)
            {
                (DlgTran.FindChild("OkCancel_Desc2").gameObject.GetComponent(typeof(UILabel)) as UILabel).color = Color.yellow;
            }

			UIButton comp_ok = (DlgTran.Find("OkCancel_OK")    .gameObject.GetComponent(typeof(UIButton)) as UIButton);
			UIButton comp_cancel = ( DlgTran.Find("OkCancel_Cancel").gameObject.GetComponent(typeof(UIButton)) as UIButton);
			// Only warning dialogs keep the alert background visible.
			if(PopupInfo.m_bWarnning == false)
			{
				(DlgTran.Find("OkCancel_AlertBg").gameObject).SetActive(false);
				Transform title_transform = (DlgTran.FindChild("OkCancel_Title").gameObject.transform);
				title_transform.localPosition = new Vector3(title_transform.localPosition.x, title_transform.localPosition.y, title_transform.localPosition.z);
				Transform desc_transform   = (DlgTran.FindChild("OkCancel_Desc").gameObject.transform);
				desc_transform.localPosition  = new Vector3(desc_transform .localPosition.x, desc_transform .localPosition.y, desc_transform .localPosition.z);
			}
			
			comp_ok    .parameter        = E_COMMON_POPUP.eCP_OK_CANCLE;
			comp_cancel.parameter        = E_COMMON_POPUP.eCP_OK_CANCLE;
			comp_ok.onCommonClickEvent     = DefaultClose;
			comp_cancel.onCommonClickEvent = DefaultClose;
			comp_ok.onClickEx              = PopupInfo.m_Confirm;
			comp_cancel.onClickEx          = PopupInfo.m_Cancel;
			// The information button is shown or hidden per request and given the info's callback;
			// it is looked up by name, so the prefab must contain that child.
			UIButton comp_infomation = DlgTran.FindChild("InformationBtn").gameObject.GetComponent<UIButton>();
			if(comp_infomation != null)
			{
				comp_infomation.gameObject.SetActive(PopupInfo.bShowInfomation);
				comp_infomation.onClickEx = PopupInfo.InfomationCall;
			}
			// Each button falls back to its own string-table entry when no custom text is
			// supplied.
			if(null != PopupInfo.m_OkBtnStr)
			{
				comp_ok.Text     = PopupInfo.m_OkBtnStr;
			}
			else
			{
				comp_ok.Text     = BCommonStringTBL.GetStringG(220340u);
			}
			if(null != PopupInfo.m_CancelBtnStr)
			{
				comp_cancel.Text = PopupInfo.m_CancelBtnStr;
			}
			else
			{
				comp_cancel.Text = BCommonStringTBL.GetStringG(220341u);
			}

			comp_ok.DefaultClickSound     = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
			comp_cancel.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		}
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}

	/// <summary>
	/// Same open/close pattern; a back-key close fires m_Cancel. Opening also needs the item's
	/// table entry for its name and icon.
	/// </summary>
	private static void ActiveUseItemPopup(bool bActive, CPopupInfo_UseItem PopupInfo = null, bool bIsBackKey = false)
	{
		GameObject PopupObj = GameObject.Find("CommonDlg_ItemUse(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent = null;
			GameObject.Destroy(PopupObj);
		}
		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] != null)
			{
				if(bIsBackKey == true)
				{
					CPopupInfo_UseItem kTemp = m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] as CPopupInfo_UseItem;
					if(kTemp.m_Cancel != null)
					{
						kTemp.m_Cancel(null);
					}
				}
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] = null;
			}
			else
			{
				Debug.LogError("ERROR : GamePopupUI::ActiveUseItemPopup() Popup is null");
			}
			return;
		}
		// The item lookup happens before the slot is filled. On an unknown code the method returns
		// with no dialog shown and the slot left empty, though any previous dialog object was
		// already destroyed above.
		BItemTBL kTBLManager = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL);
		ItemInfo kItemInfo = null;
		if(kTBLManager.FindFromTBL(PopupInfo.m_uiItemCode, out kItemInfo) == false)
		{
			Debug.LogError("ERROR : GamePopupUI::ActiveUseItemPopup() Invalid Item UID : " + PopupInfo.m_uiItemCode.ToString());
			return;
		}
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_USE_ITEM] = PopupInfo;

		PopupObj = GameObject.Instantiate(Resources.Load("UI/CommonDlg_ItemUse")) as GameObject;

		Transform DlgTran = PopupObj.transform.Find("CommonDlg_ItemUse_BG");
		if(DlgTran != null)
		{
			DlgTran.localScale = new Vector3(1.01f, 1.01f, 1);
		}
		DlgTran = PopupObj.transform.Find("CommonDlg_ItemUse_Frame");
		if (DlgTran != null)
		{
			(DlgTran.FindChild("CommonDlg_ItemUse_Desc").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = PopupInfo.m_strMessage;

			UIButton comp_confirm = (DlgTran.FindChild("CommonDlg_ItemUse_Btn_Confirm").gameObject.GetComponent(typeof(UIButton)) as UIButton);
			UIButton comp_cancel  = (DlgTran.FindChild("CommonDlg_ItemUse_Btn_Cancel") .gameObject.GetComponent(typeof(UIButton)) as UIButton);
			comp_confirm.parameter        = E_COMMON_POPUP.eCP_USE_ITEM;
			comp_cancel.parameter         = E_COMMON_POPUP.eCP_USE_ITEM;
			comp_confirm.onCommonClickEvent = DefaultClose;
			comp_cancel.onCommonClickEvent  = DefaultClose;
			comp_cancel.onClickEx    = PopupInfo.m_Cancel;
			// The cancel label is always the fixed string-table text; this dialog takes no custom
			// button strings.
			comp_cancel.Text         = BCommonStringTBL.GetStringG(1015122u);

			comp_confirm.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
			comp_cancel.DefaultClickSound  = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

			// With zero quantity the confirm button routes to m_Buy instead of m_Confirm, while
			// its label stays the same.
			if(PopupInfo.m_uiItemQuantity == 0)
			{
				comp_confirm.onClickEx = PopupInfo.m_Buy;
				comp_confirm.Text      = BCommonStringTBL.GetStringG(1015121u);
			}
			else
			{
				comp_confirm.onClickEx = PopupInfo.m_Confirm;
				comp_confirm.Text      = BCommonStringTBL.GetStringG(1015121u);
			}

			UILabel comp_name = (DlgTran.FindChild("CommonDlg_ItemUse_ItemName").gameObject.GetComponent(typeof(UILabel)) as UILabel);
			UITexture comp_texture = (DlgTran.FindChild("CommonDlg_ItemUse_ItemIcon").gameObject.GetComponent(typeof(UITexture)) as UITexture);

			// Name and count are joined with " x ", e.g. quantity 3 shows the item name followed
			// by " x 3", and a zero quantity shows " x 0".
			comp_name.text = BCommonStringTBL.GetStringG(kItemInfo.ItemNameIndex) + " x " + PopupInfo.m_uiItemQuantity.ToString();
			comp_texture.mainTexture  = BItemTBL.GetItemIconTexture(kItemInfo);
		}
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}

	/// <summary>
	/// Item-icon dialog with a single confirm button; a back-key close fires m_Confirm, as with the
	/// Ok dialog.
	/// </summary>
	private static void ActiveIconPopup(bool bActive, CPopupInfo_Icon PopupInfo = null, bool bIsBackKey = false)
	{
		GameObject PopupObj = GameObject.Find("CommonDlg_Icon(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent = null;
			GameObject.Destroy(PopupObj);
		}
		if(bActive == false)
		{
			if(m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON] != null)
			{
				if(bIsBackKey == true && m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON].m_Confirm != null)
				{
					m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON].m_Confirm(null);
				}
				m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON] = null;
			}
			else
			{
				Debug.LogError("ERROR : GamePopupUI::ActiveIconPopup() Popup is null");
			}
			return;
		}
		BItemTBL kTBLManager = (GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL);
		ItemInfo kItemInfo = null;
		// As in the use-item dialog, an unknown item code ends the method before the slot is
		// filled.
		if(kTBLManager.FindFromTBL(PopupInfo.m_uiItemCode, out kItemInfo) == false)
		{
			Debug.LogError("ERROR : GamePopupUI::ActiveIconPopup() Invalid Item UID : " + PopupInfo.m_uiItemCode.ToString());
			return;
		}
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_ICON] = PopupInfo;

		PopupObj = GameObject.Instantiate(Resources.Load("UI/CommonDlg_Icon")) as GameObject;
		Transform DlgTran = PopupObj.transform.Find("Icon_BG");
		if(DlgTran != null)
		{
			DlgTran.localScale = new Vector3(1.01f, 1.01f, 1);
		}
		DlgTran = PopupObj.transform.Find("Icon_Frame");
		if (DlgTran != null)
		{
			(DlgTran.FindChild("Icon_Desc").GetComponent(typeof(UILabel)) as UILabel).text = PopupInfo.m_strMessage;
			(DlgTran.FindChild("Icon_ItemIcon").GetComponent(typeof(UITexture)) as UITexture).mainTexture  = BItemTBL.GetItemIconTexture(kItemInfo);
			// The count is appended only when positive, e.g. quantity 5 shows " x 5" and quantity
			// 0 shows the bare name.
			if(0 < PopupInfo.m_uiItemQty)
			{
				(DlgTran.FindChild("Icon_ItemName").GetComponent(typeof(UILabel)) as UILabel).text = BCommonStringTBL.GetStringG(kItemInfo.ItemNameIndex) + " x " + PopupInfo.m_uiItemQty.ToString();
				(DlgTran.FindChild("Icon_ItemName2").GetComponent(typeof(UILabel)) as UILabel).text = BCommonStringTBL.GetStringG(1170333u);
			}
			else
			{
				(DlgTran.FindChild("Icon_ItemName").GetComponent(typeof(UILabel)) as UILabel).text = BCommonStringTBL.GetStringG(kItemInfo.ItemNameIndex);
				(DlgTran.FindChild("Icon_ItemName2").GetComponent(typeof(UILabel)) as UILabel).text = BCommonStringTBL.GetStringG(1170333u);
			}

			// A caller-supplied m_TitleChange replaces the string-table text just written to
			// Icon_ItemName2.
			if(PopupInfo.m_TitleChange != null)
			{
				(DlgTran.FindChild("Icon_ItemName2").GetComponent(typeof(UILabel)) as UILabel).text = PopupInfo.m_TitleChange;
			}

			UIButton comp_btn = (DlgTran.FindChild("Icon_ConfirmBtn").gameObject.GetComponent(typeof(UIButton)) as UIButton);
			comp_btn.parameter  = E_COMMON_POPUP.eCP_ICON;
			comp_btn.onCommonClickEvent = DefaultClose;
			comp_btn.onClickEx      = PopupInfo.m_Confirm;
			comp_btn.Text           = BCommonStringTBL.GetStringG(220340u);
			comp_btn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
		}
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}

	/// <summary>
	/// Reuses the Ok prefab with both OK buttons hidden, so the notice has no button wired to
	/// DefaultClose.
	/// </summary>
	private static void ActiveNoticePopup(bool bActive, CPopupInfo_Notice PopupInfo = null, bool bIsBackKey = false)
	{
		// With bActive false this returns at once, leaving both the dialog object and the notice
		// slot as they are.
		if(bActive == false)
		{
			return;
		}
		// Looks for the same clone name as the Ok dialog, so opening a notice destroys any Ok
		// dialog object on screen, though the Ok slot is not cleared.
		GameObject PopupObj = GameObject.Find("CommonDlg_Ok(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent = null;
			GameObject.Destroy(PopupObj);
		}
		m_ActivePopup[(int)E_COMMON_POPUP.eCP_NOTICE] = PopupInfo;

		PopupObj = GameObject.Instantiate(Resources.Load("UI/CommonDlg_Ok")) as GameObject;

		UILabel				comp_title  = null;
		UILabel				comp_title3 = null;
		UILabel				comp_desc		= null;

		Transform DlgTran = PopupObj.transform.Find("OK_BG");
		if(DlgTran != null)
		{
			DlgTran.localScale = new Vector3(1.01f, 1.01f, 1);
		}

		DlgTran = PopupObj.transform.Find("Ok_Frame");
		if (DlgTran != null)
		{
			// Label choice mirrors the Ok dialog's warning and normal modes, but the message
			// always uses a single description label.
			if(PopupInfo.m_bWarnning == true)
			{
				comp_title  = (DlgTran.FindChild("Ok_Title").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				comp_title3 = (DlgTran.FindChild("Ok_Title3").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				comp_desc   = (DlgTran.FindChild("Ok_Desc").gameObject.GetComponent(typeof(UILabel)) as UILabel);

				(DlgTran.Find("Ok_OK").gameObject       ).SetActive(false);
				(DlgTran.Find("Ok_OK2").gameObject       ).SetActive(false);
				(DlgTran.Find("Ok_Title2").gameObject    ).SetActive(false);
				(DlgTran.Find("Ok_Desc2").gameObject     ).SetActive(false);
			}
			else
			{
				comp_title  = (DlgTran.FindChild("Ok_Title2").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				comp_title3  = (DlgTran.FindChild("Ok_Title3").gameObject.GetComponent(typeof(UILabel)) as UILabel);
				comp_desc   = (DlgTran.FindChild("Ok_Desc2").gameObject.GetComponent(typeof(UILabel)) as UILabel);

				(DlgTran.Find("Ok_OK").gameObject       ).SetActive(false);
				(DlgTran.Find("Ok_OK2").gameObject       ).SetActive(false);
				(DlgTran.Find("Ok_Title").gameObject    ).SetActive(false);
				(DlgTran.Find("Ok_Desc").gameObject     ).SetActive(false);
				(DlgTran.Find("Ok_AlertBg").gameObject  ).SetActive(false);
			}
			comp_title.text = PopupInfo.m_strMainTitle;
			comp_title3.text = PopupInfo.m_strMainTitle;
			comp_desc.text  = PopupInfo.m_strMessage;
		}
		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}

	/// <summary>
	/// Button click handler; data is the button's parameter holding the dialog kind. Null is
	/// ignored, so a button without a parameter closes nothing.
	/// </summary>
	private static void DefaultClose(object data)
	{
		if(data == null)
			return;

		// Passes false for bIsBackKey, so the close step does not also invoke the back-key
		// callback.
		ClosePopup((E_COMMON_POPUP)(int)data, false);
	}

	/// <summary>
	/// Builds the error popup outside the slot and queue system: it never blocks or waits behind
	/// common dialogs, and calling it again replaces the previous instance.
	/// </summary>
	public static void GameErrorPopup()
	{
		GameObject PopupObj = GameObject.Find("GameErrorPopup(Clone)");
		if(PopupObj != null)
		{
			PopupObj.transform.parent = null;
			GameObject.Destroy(PopupObj);
		}

		PopupObj = GameObject.Instantiate(Resources.Load("UI/GameErrorPopup")) as GameObject;

		GameObject AnchorObj = GameObject.Find("Anchor");
		if(AnchorObj != null)
		{
			PopupObj.transform.parent = AnchorObj.transform;
			PopupObj.transform.localScale = Vector3.one;
		}
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN);
	}
}
