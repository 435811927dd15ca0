/*
 * One inventory slot. It draws a staff card through a small card display created in Awake, or a
 * back image when it is empty. It overlays an image for the card's state and forwards clicks, with
 * its card, to the ClickAction set by its group. While mCard is null, the slot counts as empty,
 * and clicks and state changes are ignored.
 */
using UnityEngine;
using System;

public class CommanderInvenItem : MonoBehaviour
{
    public StaffCardDisplay_s mCardDisplay;
    public UISprite mBackImage;
    public Action<StaffCard> ClickAction;

    public StaffCard mCard;

    private INVENCARDSTATE m_State;

    void Awake()
    {
        mCardDisplay = ICreate.Create<StaffCardDisplay_s>(gameObject, "UI/MLB/TeamManagement/StaffCard_s");
        mCardDisplay.Initialize();
        mCardDisplay.gameObject.SetActive(true);
    }
    
    public void Initialize(StaffCard nInputCard, INVENCARDSTATE nInputState, bool nIsmat)
    {
        mCard = null;

        // A card with unique ID 0 leaves the slot empty and showing the back image.
        if ( nInputCard.GetUniqueID() == 0)
        {
            ShowCard(false); return;
        }

        mCard = nInputCard;

        ShowCard(true);
        mCardDisplay.SettingStaffCard(mCard, true);
        SetState(nInputState, nIsmat);
    }

    public void Exit()
    {
        ShowCard(false);
        mCard = null;
    }

    void ShowCard(bool bShow)
    {
        // The card display and the back image are always shown opposite to each other.
        mCardDisplay.gameObject.SetActive(bShow);

        mBackImage.gameObject.SetActive(!bShow);
    }

    public void OnClick()
    {
        if ( ClickAction != null && mCard != null)
        {
            ClickAction(mCard);
        }
    }

    /// <summary>
    /// NORMAL adds the appointment overlay only for the equipped card. SELECT with the material
    /// flag uses the material select image before anything else; otherwise the equipped card gets
    /// the appointment image and any other card gets the select image. DISABLE and any other state
    /// show the inactive image.
    /// </summary>
    public void SetState(INVENCARDSTATE nInputState, bool nIsmat)
    {
        if ( mCard == null) return;

        m_State = nInputState;

        switch ( m_State)
        {
            case INVENCARDSTATE.NORMAL:
            {
                // Compared by reference with the manager's equipped card.
                if ( mCard == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard())
                {
                    mCardDisplay.SetImage("small_card_appointment", true);
                }
                else mCardDisplay.SetImage(string.Empty, false);
                break;
            }
            case INVENCARDSTATE.SELECT:
            {
                if ( nIsmat)
                {
                    mCardDisplay.SetImage("small_card_select_stuff", true);
                    break;
                }

                if ( mCard == GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard())
                {
                    mCardDisplay.SetImage("small_card_appointment", true);
                }
                else mCardDisplay.SetImage("small_card_select", true);

                break;
            }
            case INVENCARDSTATE.DISABLE:    mCardDisplay.SetImage("small_card_inactive", true); break;
            default:                        mCardDisplay.SetImage("small_card_inactive", true); break;
        }
    }
}
