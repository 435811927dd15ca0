/*
 * Shows one inventory slot. Awake creates a small player-card view under this object and looks up
 * an optional "CurPosition" label. OnEnter fills the view from a PlayerCard and applies a
 * highlight state, and OnExit empties the slot. ShowCard swaps the card view and the back image,
 * so only one of the two is visible at a time. The card field also gates clicks: OnClick forwards
 * to ClickAction only while a card is held.
 */
using UnityEngine;
using System;

public class CardInvenItem : MonoBehaviour
{
    public PlayerCardDisPlay_s m_card;
    public UISprite BackImage;
    public UILabel m_position;

    public Action<PlayerCard> ClickAction;

    public PlayerCard card;

    /// <summary>
    /// Holds the last state passed to SetState; it is only read by that method's switch.
    /// </summary>
    INVENCARDSTATE m_State;

    void Awake()
    {
        m_card = ICreate.Create<PlayerCardDisPlay_s>(gameObject, "UI/MLB/TeamManagement/PlayerCard_s");

        m_card.Initialize();

        m_card.gameObject.SetActive(true);

        // Find returns null when there is no child named "CurPosition", so m_position then keeps
        // whatever value the Inspector gave it.
        Transform pos = transform.Find("CurPosition");

        if (pos)
        {
            m_position = pos.GetComponent<UILabel>();
        }
    }

    public void OnEnter(PlayerCard _card, bool bCondition, INVENCARDSTATE state, bool ismat)
    {
        // Cleared first so that an empty card leaves the slot unclickable; after OnEnter with a
        // unique ID of 0, OnClick does nothing.
        card = null;

        // A unique ID of 0 marks an empty slot, which shows the back image instead of a card.
        if(_card.GetUniqueID() == 0)
        {
            ShowCard(false);
            return;
        }

        card = _card;

        ShowCard(true);

        m_card.DisplayPlayerCard(_card, true, true, true);

        // The condition group is hidden after DisplayPlayerCard has drawn the card. When
        // bCondition is true, the group is left as the display call set it.
        if(!bCondition)
            m_card.m_ConditionGroup.gameObject.SetActive(false);

        SetState(state, ismat);
    }

    public void OnExit()
    {
        ShowCard(false);
        card = null;
    }

    void ShowCard(bool bShow)
    {
        m_card.gameObject.SetActive(bShow);
        BackImage.gameObject.SetActive(!bShow);
    }

    public void OnClick()
    {
        if (ClickAction != null && card != null)
        {
            ClickAction(card);
        }
    }

    public void SetState(INVENCARDSTATE eState, bool _IsMat = false)
    {
        // Returns early if this is called before Awake has created the card view.
        if(m_card == null)
        {
            return;
        }

        m_State = eState;

        // NORMAL clears the overlay image. SELECT and LOCK both use the material variant when
        // _IsMat is true. DISABLE ignores _IsMat. Any other value falls back to the plain select
        // image.
        switch (m_State)
        {
            case INVENCARDSTATE.NORMAL:
                m_card.SetImage(string.Empty, false);
                break;
            case INVENCARDSTATE.SELECT:
                if (_IsMat)
                {
                    m_card.SetImage("small_card_select_stuff", true);
                }
                else
                {
                    m_card.SetImage("small_card_select", true);
                }

                break;
            case INVENCARDSTATE.LOCK:

                if (_IsMat)
                {
                    m_card.SetImage("small_card_select_stuff", true);
                }
                else
                {
                    m_card.SetImage("small_card_select", true);
                }

                break;
            case INVENCARDSTATE.DISABLE:
                m_card.SetImage("small_card_inactive", true);
                break;
            default:
                m_card.SetImage("small_card_select", true);
                break;
        }
    }
}
