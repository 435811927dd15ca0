/*
 * Components for items inside drag-scroll panels. UIDragPanelContents_Btn caches its named
 * children in Init, which must run before its setters, and on click resets every sibling to the
 * normal sprite, marks itself clicked, then calls onClick. UIDragPanelContents_Event hands the
 * payload given to Init and itself to its delegate on click. UIDragPanelContents_Toggle reports
 * m_Index on click, then selects itself among its toggle siblings by swapping sprite names.
 * ClickEventDataT wraps one typed value as a payload.
 */
using UnityEngine;

internal class UIDragPanelContents_Btn : UIDragScrollView
{
   private GameObject m_Bg = null;
    private GameObject m_NewTag = null;
    private EventUI m_EventTag = null;
    private UILabel m_Text = null;

    public string normalSpriteName = " ";
    public string ClickSpriteName = "NAVI_btm_selected";
    public VoidDelegate onClick;
    public bool m_Selected = false;
    public bool m_bInit = false;
	// Use this for initialization

    public void Init()
    {
        // Each lookup expects a child with exactly this name; a missing child makes Find return
        // null and the access throws.
        m_Bg = transform.Find("Background").gameObject;
        m_NewTag = transform.Find("NewTag").gameObject;
        m_Text = transform.Find("Label").gameObject.GetComponent<UILabel>(); 
        m_EventTag = transform.Find("EventTag").GetComponent<EventUI>();
        m_Bg.GetComponent<UISprite>().spriteName = normalSpriteName;
        m_EventTag.gameObject.SetActive(false);
        SetNewTag(false);
    }

    public void SetState(DragPanelContens_State eState)
    {
        switch (eState)
        {
            case DragPanelContens_State.NORMAL:
                m_Bg.GetComponent<UISprite>().spriteName = normalSpriteName;
                break;
            case DragPanelContens_State.CLICK:
                m_Bg.GetComponent<UISprite>().spriteName = ClickSpriteName;
                break;
        }
    }
	
    public void SetString(string str)
    {
        m_Text.text = str;
    }

    public void SetNewTag(bool bShow)
    {
        m_NewTag.SetActive(bShow);
    }

    public void SetEventTag(EVENTUI_TYPE eType)
    {
        m_EventTag.Set(eType);
    }

    /// <summary>
    /// Sets m_bInit on the first LateUpdate after the component runs; later frames do nothing here.
    /// </summary>
    void LateUpdate()
    {
        if (!m_bInit)
        {
            this.m_bInit = true;
            return;
        }
    }

    void OnClick()
    {
        // Every sibling under the same parent is reset first, so afterwards only this item shows
        // ClickSpriteName.
        for (int i = 0; i < transform.parent.childCount; ++i)
        {
            var btn = transform.parent.GetChild(i);
            btn.transform.gameObject.GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.NORMAL);
        }
        SetState(DragPanelContens_State.CLICK);
        // The callback runs after the visuals are updated, so a handler sees this item already
        // marked clicked.
        if (onClick != null)  onClick();
    }


    public delegate void VoidDelegate();
}

public class ClickEventData
{
}

/// <summary>
/// Typed payload passed as the base ClickEventData through the Event component's delegate.
/// </summary>
public class ClickEventDataT<T> : ClickEventData
{
    public T m_Data = default(T);

    public ClickEventDataT(T data)
    {
        m_Data = data;
    }
}

public class UIDragPanelContents_Event : UIDragScrollView
{
    public PanelContents_ClickDelegate onClick;

    public ClickEventData EventData;

    public virtual void Init(PanelContents_ClickDelegate del, ClickEventData data)
    {
        onClick = del;
        EventData = data;
    }

    public void OnClick()
    {
        // Passes both the stored payload and this component so a handler can tell which item was
        // clicked.
        if (onClick != null) onClick(EventData, this);
    }
}

public class UIDragPanelContents_Toggle : UIDragScrollView
{
    public delegate void ClickDelegate(int uid);
    private Toggle_State m_State;

    public string Normal;
    public string Select;

    public ClickDelegate onclick;

    void OnClick()
    {
        // The callback fires before Set, so a handler still sees the previous selection's sprites.
        if (onclick != null)
            onclick(m_Index);
        Set();
    }
    public void Set()
    {
        for (int i = 0; i < transform.parent.childCount; ++i)
        {
            var child = transform.parent.GetChild(i);

            // Siblings without this component are skipped rather than assumed to have it.
            if(child.GetComponent<UIDragPanelContents_Toggle>() != null)
            {
                child.GetComponent<UIDragPanelContents_Toggle>().SetState(Toggle_State.NORMAL);
            }
        }
        SetState(Toggle_State.SELECT);
    }

    public void SetState(Toggle_State eState)
    {
        m_State = eState;
        switch (eState)
        {
            case Toggle_State.NORMAL:

                // The "Bg" child is looked up on every call; Normal and Select hold the sprite
                // names to apply.
                transform.Find("Bg").GetComponent<UISprite>().spriteName = Normal;

                break;
            case Toggle_State.SELECT:

                transform.Find("Bg").GetComponent<UISprite>().spriteName = Select;

                break;
        }
    }
}
