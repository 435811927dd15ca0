/*
 * These classes hold data describing common popups and contain no display logic. Each subclass
 * passes its E_COMMON_POPUP type, message and confirm callback to the base constructor. Each then
 * adds its own fields: titles, button labels, extra callbacks, or an item code and quantity. The
 * identify key starts as the enum's default value and can be changed afterwards through
 * SetPopupIdentifyKey.
 */
using UnityEngine;

public class CPopupInfoBase
{
    public string m_strMessage = string.Empty;
    /// <summary>
    /// Every subclass constructor overwrites this default, so eCP_None remains only on a base built
    /// with that type.
    /// </summary>
    public E_COMMON_POPUP m_eType = E_COMMON_POPUP.eCP_None;

    //--------------------------------------

    public E_COMMON_POPUP_IDENTIFY m_eIdentifyKey = new E_COMMON_POPUP_IDENTIFY();
    /// <summary>
    /// This may be null; CPopupInfo_Notice always passes null here.
    /// </summary>
    public UIEventListener.VoidDelegate m_Confirm = null;

	
	public CPopupInfoBase(E_COMMON_POPUP eType, string Message, UIEventListener.VoidDelegate Confirm)
	{
		m_eType = eType;
		m_strMessage = Message;
		m_Confirm = Confirm;
	}

    public void SetPopupIdentifyKey(E_COMMON_POPUP_IDENTIFY eIdentifyKey)
    {
        m_eIdentifyKey = eIdentifyKey;
    }

    public E_COMMON_POPUP_IDENTIFY GetPopupIdentifyKey()
    {
        return m_eIdentifyKey;
    }
}

public class CPopupInfo_Ok : CPopupInfoBase
{
    public string m_strMainTitle = string.Empty;
	public string m_OkBtnStr = null;
	/// <summary>
	/// The field initializer sets true, but the constructor's default argument is false and always
	/// overwrites it. A new instance is therefore not a warning unless true is passed.
	/// </summary>
	public bool m_bWarnning = true;
    public string m_Desc2 = null;

	/// <summary>
	/// All arguments are optional. Message2 defaults to an empty string even though the field
	/// starts as null.
	/// </summary>
	public CPopupInfo_Ok(string Title="",string Message="",bool bWarnning=false,UIEventListener.VoidDelegate Confirm=null,string OkBtnStr=null,string Message2="")
		: base(E_COMMON_POPUP.eCP_OK, Message, Confirm)
	{
		m_strMainTitle = Title;
		m_bWarnning=bWarnning;
		m_OkBtnStr = OkBtnStr;
        m_Desc2 = Message2;
	}
}

public class CPopupInfo_OkCancel : CPopupInfoBase
{
    public string m_strMainTitle = string.Empty;
    public string m_strSubTitle = string.Empty;
	/// <summary>
	/// As in CPopupInfo_Ok, the constructor always overwrites this initializer, with false unless
	/// told otherwise.
	/// </summary>
	public bool m_bWarnning = true;

	public UIEventListener.VoidDelegate m_Cancel = null;
	public string m_OkBtnStr = null;
	public string m_CancelBtnStr = null;
    public string m_Desc2 = null;
    public bool m_bTitleWhite = false;
    public bool m_bDesc2Yellow = false;

    public UIEventListener.VoidDelegate InfomationCall = null;
    public bool bShowInfomation = false;

	/// <summary>
	/// Arguments are positional in this order, so subTitle comes after bDesc2Yellow. The
	/// information flag and its callback come last, which makes named arguments the clearer way to
	/// set them.
	/// </summary>
	public CPopupInfo_OkCancel(  
          string Title = "",
          string Message = "", 
          bool bWarnning = false, 
          UIEventListener.VoidDelegate Confirm = null, 
		  UIEventListener.VoidDelegate Cancel  = null,
		  string OkBtnStr=null,
		  string CancelBtnStr=null,
          string Desc2=null,
          bool bTitleWhite=false,
        bool bDesc2Yellow = false, string subTitle="",
        bool _bShowInfomation= false,
        UIEventListener.VoidDelegate _InfomationCall = null) : base(E_COMMON_POPUP.eCP_OK_CANCLE, Message, Confirm)
	{
        m_strMainTitle = Title;
        m_strSubTitle = subTitle;
		m_bWarnning=bWarnning;


		m_Cancel = Cancel;
		m_OkBtnStr = OkBtnStr;
		m_CancelBtnStr = CancelBtnStr;
        m_Desc2 = Desc2;
        m_bTitleWhite = bTitleWhite;
        m_bDesc2Yellow = bDesc2Yellow;

        InfomationCall = _InfomationCall;
        bShowInfomation = _bShowInfomation;
	}
}

public class CPopupInfo_UseItem : CPopupInfoBase
{
	public UIEventListener.VoidDelegate m_Cancel = null;

	public uint m_uiItemCode = 0;
	public uint m_uiItemQuantity = 0;
	public UIEventListener.VoidDelegate m_Buy = null; //구매 하는 곳이 있다면

	/// <summary>
	/// This passes eCP_USE_ITEM along with the message and confirm callback. The cancel and buy
	/// callbacks stay null unless given.
	/// </summary>
	public CPopupInfo_UseItem(   
		 string Message="",
		 uint ItemCode=0,
		 uint ItemQuantity=0,
		UIEventListener.VoidDelegate Confirm=null,
		UIEventListener.VoidDelegate Cancel=null,
		UIEventListener.VoidDelegate Buy=null): base(E_COMMON_POPUP.eCP_USE_ITEM, Message, Confirm)
	{
		m_uiItemCode = ItemCode;
		m_uiItemQuantity = ItemQuantity;

		m_Cancel = Cancel;
		m_Buy = Buy;
	}
}

public class CPopupInfo_Icon : CPopupInfoBase
{
	public uint    m_uiItemCode = 0;
	public uint    m_uiItemQty = 0;
	/// <summary>
	/// This stays null unless a replacement title is passed.
	/// </summary>
	public string  m_TitleChange = null;
	
	public CPopupInfo_Icon( 
		 string Message  = "",
		 uint   ItemCode = 0,
		 uint   itemQty = 0,
		UIEventListener.VoidDelegate Confirm=null,
		string nTitleChange=null)
			: base(
			 E_COMMON_POPUP.eCP_ICON, Message, Confirm)
	{
		m_uiItemCode = ItemCode;
		m_uiItemQty = itemQty;
		m_TitleChange = nTitleChange;
	}
}

public class CPopupInfo_Notice : CPopupInfoBase
{
    public string m_strMainTitle = string.Empty;
    public bool m_bWarnning = true;

    /// <summary>
    /// Notices carry no confirm callback, and as with the other popups the warning flag ends up
    /// false unless passed.
    /// </summary>
    public CPopupInfo_Notice(string Title = "", string Message = "", bool bWarnning = false)
        : base(E_COMMON_POPUP.eCP_NOTICE, Message, null)
    {
        m_strMainTitle = Title;
        m_bWarnning = bWarnning;
    }
}
