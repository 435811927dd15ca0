/*
 * A lineup slot button that holds a player card, passes clicks to the onClick callback and shows
 * selection with a highlight sprite. Awake finds the child widgets. Set moves a card into the
 * slot, resets the state to NORMAL and picks the ring sprite through SetRot.
 */
using UnityEngine;

public class LineUpPlayerBtn : MonoBehaviour {

    /// <summary>
    /// 定义一个委托
    /// </summary>
    public delegate void VoidDelegate(LineUpPlayerBtn go);

    public VoidDelegate onClick;
    public PlayerCardDisPlay_s m_card;
    public UISprite m_SelectSprite;
    private LineUpBtn_State m_eState = LineUpBtn_State.NORMAL;
    private UISprite PosBg;
    private UILabel PosName;

    public void Awake()
    {
		// Without the "BattercardPosBG" child, Awake returns early and PosBg and PosName stay
		// null, so SetRot does nothing.
		if(this.transform.Find("BattercardPosBG")==null)
		{
		   return;
		}
		PosBg= this.transform.Find("BattercardPosBG").GetComponent<UISprite>();
		PosName = this.transform.Find("BattercardPosName").GetComponent<UILabel>();
		if (m_SelectSprite == null)
			m_SelectSprite = this.transform.Find("SelectBG").GetComponent<UISprite>();
    }

    void OnClick()
    {
        if (onClick != null)
            onClick(this);
    }

	public void SetPosName(string value)
	{
		PosName.text = value;
	}

    /// <summary>
    /// 设置玩家
    /// </summary>
    public void Set(PlayerCardDisPlay_s card,int pitchorRot = -1)
    {
        // The card is placed on the slot before it is reparented, then given unit scale.
        card.transform.position = this.transform.position;
        card.transform.parent = this.transform;
        card.transform.localScale = Vector3.one;
        m_card = card;
        card.gameObject.SetActive(true);
        SetState(LineUpBtn_State.NORMAL);
		
		SetRot(pitchorRot);
    }
	
	//填充按钮的圆圈area
    public void SetRot(int pitchorRot)
    {
		if(PosBg!=null)
		{
		// -1, the default from Set, picks "com_icon13", and any other value picks the "_other"
		// sprite.
		if(pitchorRot==-1)
			PosBg.spriteName ="com_icon13";
		else
			PosBg.spriteName = "com_icon13_other";
		}
    }

    public bool IsState(LineUpBtn_State eState)
    {
        return m_eState == eState ? true : false;
    }

    public void SetState(LineUpBtn_State state)
    {
        m_eState = state;

        // Only NORMAL hides the highlight, and every other state shows it.
        if (state == LineUpBtn_State.NORMAL)
        {
            if (m_SelectSprite != null)
                m_SelectSprite.gameObject.SetActive(false);
        }
        else
        {
            if (m_SelectSprite != null)
                m_SelectSprite.gameObject.SetActive(true);
        }
    }
}
