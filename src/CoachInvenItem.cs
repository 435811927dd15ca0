/*
 * Manages one card slot in an inventory row: a coach card display created in Awake, plus a back
 * image shown while the slot is empty. Initialize resolves the item through the item, hidden stat
 * and coach tables and draws the card. SetState draws the overlay for a state. OnClick passes the
 * slot's data to ClickAction.
 */
using UnityEngine;
using System;

public class CoachInvenItem : MonoBehaviour
{
    public CoachCardDisplay_s   mCardDisplay;
    public UISprite             mBackImage;

    public Action<InvenData>    ClickAction;

    private BCoachCard mCard;
    private BHiddenStat         mBHiddenStat;

    public InvenData            mInvenData;
    private INVENCARDSTATE      mState;

    private uint                mItemID;

    void Awake()
    {
        mCardDisplay    = ICreate.Create<CoachCardDisplay_s>(gameObject, "UI/MLB/TeamManagement/CoachCard_s");

        mCardDisplay.Initialize();
        mCardDisplay.gameObject.SetActive(true);
    }

    /// <summary>
    /// An ItemUID of 0 hides the card. A missing or non-coach item, or a missing hidden stat,
    /// returns and leaves visibility as it was. If only the coach lookup fails, the card is still
    /// drawn but SetState does nothing, since mCard stays null.
    /// </summary>
    public void Initialize(InvenData nInputInvenData, INVENCARDSTATE nInputState, bool nIsmat)
    {
        mCard           = null;
        mInvenData      = nInputInvenData;

        if (mInvenData.ItemUID == 0)
        {
            ShowCard( false );
            Debug.LogError("CoachInvenItem Initialize ERROR  : " + mInvenData.ItemUID.ToString());
            return;
        }

        ItemInfo tInformation = BItemTBL.GetItem(mInvenData.ItemUID);

        if (tInformation == null || tInformation.EffectCategory != ItemInfo.E_EFFECT_CATEGORY.E_COACH_RANDOM)
        {
            Debug.LogError("Can't Setting : " + mInvenData.ItemUID.ToString());
            return;
        }

        mBHiddenStat = BHidden_StatTBL.GetHiddenStat((int)tInformation.EffectValue);

        if (mBHiddenStat != null)
        {
            mCard = BHidden_CoachCardTBL.GetCoachCardInfo(mBHiddenStat.CoachUID);
        }

        mItemID     = mInvenData.ItemUID;

        if (mBHiddenStat == null)
            return;

        ShowCard( true );

        mCardDisplay.SettingCoachCard((uint)mBHiddenStat.HiddenStatUID);

        SetState(nInputState, nIsmat);
    }

    /// <summary>
    /// Clearing mCard makes SetState a no-op until the next Initialize; mInvenData stays set.
    /// </summary>
    public void Exit()
    {
        ShowCard(false);

        mCard = null;
    }

    private void ShowCard(bool bShow)
    {
        mCardDisplay.gameObject.SetActive(bShow);
        mBackImage.   gameObject.SetActive(bShow == false);
    }

    public void OnClick()
    {
        if (ClickAction != null && mInvenData != null)
        {
            ClickAction(mInvenData);
        }
    }

    /// <summary>
    /// NORMAL clears the overlay, SELECT uses a different sprite when nIsmat is true, and DISABLE
    /// or any other state uses the inactive overlay.
    /// </summary>
    public void SetState(INVENCARDSTATE nInputState, bool nIsmat)
    {
        if (mCard == null)
            return;

        mState   = nInputState;

        switch (mState)
        {
            case INVENCARDSTATE.NORMAL:
            {
                mCardDisplay.SetImage(string.Empty, false);
            }
            break;

            case INVENCARDSTATE.SELECT:
            {
                if (nIsmat) mCardDisplay.SetImage("small_card_select_stuff", true);
                else            mCardDisplay.SetImage("small_card_select", true);
            }
            break;

            case INVENCARDSTATE.DISABLE:
            {
                mCardDisplay.SetImage("small_card_inactive", true);
            }
            break;

            default:
            {
                mCardDisplay.SetImage("small_card_inactive", true);
            }
            break;
        }        
    }
}
