/*
 * Runs the FA auction screen: it shows eight player-card slots built from the shared
 * Singlton<FAManager>.I state, a countdown of the remaining auction time, and a six-second lock on
 * the refresh and result buttons. It also drives chains of popups for bidding, bid failure,
 * results and negotiation. AttachUI must run first, because it caches every scene object that the
 * per-frame Update and the popup methods use. Selected card, typed price, prices and bid states
 * live on FAManager and are shared across the popups. Server requests go through FASceneManager's
 * _REQ_ methods, and the stored popup kind decides what each popup button does later.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FASceneUI : MonoBehaviour
{
    // Manager
    FASceneManager m_Manager                    = null;

    // Find UI Object
    UIScrollView m_BornCardList                 = null;
    /// <summary>
    /// Parent of the card slots; SetMainData finds each slot under it by the name "Card_" plus its
    /// index, so those names must match what FACardList assigns.
    /// </summary>
    UIGrid m_CardList                           = null;
    /// <summary>
    /// Popup roots cached by AttachUI and hidden there; the methods below only toggle them active
    /// or inactive and never look them up again.
    /// </summary>
    GameObject m_BidPopUp                       = null;
    GameObject m_BidCalcPopUp                   = null;
    GameObject m_BidFailPopUp                   = null;
    GameObject m_NegotiateFirstPopUp            = null;
    GameObject m_NegotiateTalkPopUp             = null;
    GameObject m_NegotiateSuccessPopUp          = null;
    GameObject m_ResultPopUp                    = null;

    /// <summary>
    /// The OkPopUp/SelectPopUp pairs differ in whether they have a title frame; which one a flow
    /// uses depends on the kind passed to OkPopUp or SelectPopUp.
    /// </summary>
    GameObject m_OkPopUp                        = null;
    GameObject m_OkPopUpTitle                   = null;
    GameObject m_SelectPopUp                    = null;
    GameObject m_SelectPopUpTitle               = null;
    GameObject m_StancePopUp                    = null;

    /// <summary>
    /// The result button and its disabled overlay; RefreshTimeUpdate shows the overlay while the
    /// refresh lock is counting down.
    /// </summary>
    GameObject m_ResultPopUpBtn                 = null;
    GameObject m_ResultPopUpDiableBtn           = null;

    /// <summary>
    /// Overlay over the refresh button, shown only while m_RefreshTime is at least one second.
    /// </summary>
    UISprite m_DisableButton                    = null;
    UILabel m_RemainTimeLabel                   = null;
    UILabel m_RefreshButtonLabel                = null;
    /// <summary>
    /// Sprite that shows the whole seconds left on the refresh lock, from fa_count01 to fa_count05.
    /// </summary>
    UISprite m_CountDown                        = null;

    /// <summary>
    /// Remembered kinds of the two popup families; the OK/close handlers branch on them, so they
    /// must be set before the popup's buttons can be pressed.
    /// </summary>
    int m_OkPopUpKind                           = 0;
    int m_SelectPopUpKind                       = 0;

    /// <summary>
    /// Seconds left as given by SetRemainTime, reduced every frame by RemainTimeUpdate and clamped
    /// to zero once it runs out.
    /// </summary>
    double m_RemainTime                         = 0;
    /// <summary>
    /// The remaining time minus a 300-second margin; this is the value shown to the player, or zero
    /// when the auction counts as closed.
    /// </summary>
    double m_RemainDisplayTime                  = 0;
    /// <summary>
    /// Last span written to the label; the label is rewritten only when the seconds component
    /// changes, not on every frame.
    /// </summary>
    TimeSpan m_DisplayBeforeSpan;

    /// <summary>
    /// Refresh lock in seconds. It starts at 6, so the buttons are locked when the screen opens,
    /// and OnRemainTime and OnClick_ResultPopUpBtn set it back to 6.
    /// </summary>
    float m_RefreshTime                         = 6f;

    /// <summary>
    /// Shown when the refresh is available and hidden while the lock counts down.
    /// </summary>
    GameObject m_Circle                         = null;

    // Card List
    List<FACardListItem> m_FACardListItem = new List<FACardListItem>();

    // Detail
    UILabel[] m_PersonTitle = new UILabel[7];
    UILabel[] m_PersonVal = new UILabel[7];
    UILabel[] m_DetailTitle = new UILabel[9];
    UILabel[] m_DetailVal = new UILabel[9];

    /// <summary>
    /// Each frame first advances the auction clock and then the refresh lock; both read the caches
    /// set by AttachUI.
    /// </summary>
    public void Update()
    {
        // Runs from the first frame, so m_RemainTime should be set through SetRemainTime soon
        // after; until then it is zero and the label shows the closed text.
        RemainTimeUpdate();
        RefreshTimeUpdate();
    }

    // UI Load
    public void AttachUI()
    {
        // A direct cast, so it throws if the current global manager is not an FASceneManager.
        m_Manager = (FASceneManager)GlobalData.GetGameManager();

        // GameObject.Find only returns active objects, so every lookup here has to run before the
        // popups are deactivated below, and calling AttachUI a second time would fail to find the
        // hidden ones.
        m_BornCardList = GameObject.Find("CardList").GetComponent<UIScrollView>();
        m_CardList = GameObject.Find("CardList_Grid").GetComponent<UIGrid>();

        m_BidPopUp = GameObject.Find("BidPopUp");
        m_BidCalcPopUp = GameObject.Find("BidCalcPopUp");
        m_BidFailPopUp = GameObject.Find("BidFailPopUp");
        m_NegotiateFirstPopUp = GameObject.Find("NegotiateFirstPopUp");
        m_NegotiateTalkPopUp = GameObject.Find("NegotiateTalkPopUp");
        m_NegotiateSuccessPopUp = GameObject.Find("NegotiateSuccessPopUp");
        m_ResultPopUp = GameObject.Find("ResultPopUp");

        m_OkPopUp = GameObject.Find("OkPopUp");
        m_OkPopUpTitle = GameObject.Find("OkPopUpTitle");
        m_SelectPopUp = GameObject.Find("SelectPopUp");
        m_SelectPopUpTitle = GameObject.Find("SelectPopUpTitle");
        m_StancePopUp = GameObject.Find("StancePopUp");

        m_ResultPopUpBtn = GameObject.Find("ResultButton");
        m_ResultPopUpDiableBtn = GameObject.Find("ResultDisableButton");

        // The result button caption is set once here and never changed later.
        GameObject.Find("ResultButtonLabel").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000181);

        m_DisableButton = GameObject.Find("DisableButton").GetComponent<UISprite>();
        m_RemainTimeLabel = GameObject.Find("RemainTime").GetComponent<UILabel>();
        m_RefreshButtonLabel = GameObject.Find("RefreshButtonLabel").GetComponent<UILabel>();
        m_RefreshButtonLabel.text = BCommonStringTBL.GetStringG(7000003);
        m_CountDown = GameObject.Find("CountDown").GetComponent<UISprite>();
        m_Circle = GameObject.Find("Circle");

        // All popups are hidden only after every Find above has run; hiding them earlier would
        // make those lookups return null.
        m_BidPopUp.SetActive(false);
        m_BidCalcPopUp.SetActive(false);
        m_BidFailPopUp.SetActive(false);
        m_NegotiateFirstPopUp.SetActive(false);
        m_NegotiateTalkPopUp.SetActive(false);
        m_NegotiateSuccessPopUp.SetActive(false);
        m_ResultPopUp.SetActive(false);

        m_OkPopUp.SetActive(false);
        m_OkPopUpTitle.SetActive(false);
        m_SelectPopUp.SetActive(false);
        m_SelectPopUpTitle.SetActive(false);
        m_StancePopUp.SetActive(false);

        // m_FAStance is written by SetLimitTime; when it is false on entry, the stance popup
        // covers the screen and its only button leaves the scene.
        if (!Singlton<FAManager>.I.m_FAStance)
        {
            OnStancePopUp();
        }

        // These lock visuals are hidden here, but the first Update shows them again, because
        // m_RefreshTime starts at 6 and is still above one second after one frame.
        m_DisableButton.gameObject.SetActive(false);
        m_CountDown.gameObject.SetActive(false);
        m_ResultPopUpDiableBtn.SetActive(false);

        // Shows the shared top bar in its TYPE2 layout for this scene.
        GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.TYPE2);
    }

    // UI Init
    public void Initialize()
    {
        // The slots are built only while the FA session flag is set; otherwise the grid stays
        // empty.
        if (!Singlton<FAManager>.I.m_FALive) return;
        FACardList();
    }

    // Home Button
    public void OnHomeButton()
    {
        // Both session flags are cleared before the scene change, so Initialize in a later visit
        // will not build the list until they are set again.
        Singlton<FAManager>.I.m_SingleLive = false;
        Singlton<FAManager>.I.m_FALive = false;
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
    }

    /// <summary>
    /// Entry point for a fresh remaining time; it recomputes and redraws at once rather than
    /// waiting for the next frame.
    /// </summary>
    public void SetRemainTime(double nTime)
    {
        m_RemainTime = nTime;
        SetLimitTime();
    }

    /// <summary>
    /// Decides open or closed from m_RemainTime, sets m_FAStance, and hands hours, minutes and
    /// seconds to SetEndTime, which reads that flag to pick the label text.
    /// </summary>
    void SetLimitTime()
    {
        if (m_RemainTime > 0)
        {
            // The shown time runs 300 seconds behind the real remaining time, so the display
            // reaches zero five minutes early.
            m_RemainDisplayTime = m_RemainTime - 300;

            // The auction counts as closed when 300 seconds or less remain, or when 86100 seconds
            // (23h55m) or more remain. For example, 4000 gives 3700 shown as 1:01:40; 250 gives
            // -50 and closes; 86100 closes.
            if (m_RemainDisplayTime <= 0 || m_RemainDisplayTime + 300 >= (3600 * 23 + 60 * 55))
            {
                Singlton<FAManager>.I.m_FAStance = false;
                m_RemainDisplayTime = 0;
                SetEndTime(0, 0, 0);
            }
            else
            {
                // Open branch: the shown value is between 0 and 85800 seconds, under one day, so
                // TimeSpan.Hours carries the whole hour count and no days part is dropped.
                Singlton<FAManager>.I.m_FAStance = true;
                TimeSpan ts = TimeSpan.FromSeconds(m_RemainDisplayTime);
                // Redraws only when the seconds component differs from the last drawn span, which
                // keeps String.Format from running on every frame.
                if (m_DisplayBeforeSpan.Seconds != ts.Seconds)
                {
                    SetEndTime(ts.Hours, ts.Minutes, ts.Seconds);
                    m_DisplayBeforeSpan = ts;
                }
            }
        }
        else
        {
            // Once the time runs out it is pinned at zero, so per-frame subtraction in
            // RemainTimeUpdate cannot build up a negative value across frames.
            Singlton<FAManager>.I.m_FAStance = false;
            m_RemainTime = 0;
            SetEndTime(0, 0, 0);
        }
    }

    /// <summary>
    /// Writes the remaining-time label. It relies on m_FAStance being set by the caller just
    /// before, and does nothing if AttachUI has not cached the label.
    /// </summary>
    public void SetEndTime(int RemainHour, int RemainMin, int RemainSec)
    {
        if (m_RemainTimeLabel != null)
        {
            if(Singlton<FAManager>.I.m_FAStance)
            {
                // Prefix text, a space, then the time pattern filled with hour, minute and second
                // in that order.
                m_RemainTimeLabel.text = BCommonStringTBL.GetStringG(1170182) + " " + String.Format(BCommonStringTBL.GetStringG(1170250), RemainHour, RemainMin, RemainSec);
            }
            else
            {
                // Closed or out-of-window state: one fixed text, whatever arguments were passed.
                m_RemainTimeLabel.text = BCommonStringTBL.GetStringG(7000005);
            }
        }
    }

    void RemainTimeUpdate()
    {
        // Counts down with NGUI's RealTime delta and then re-runs the open/closed check every
        // frame.
        m_RemainTime = m_RemainTime - RealTime.deltaTime;
        SetLimitTime();
    }

    /// <summary>
    /// Drives the refresh lock. At zero or below the buttons are free; otherwise the lock is
    /// decremented and the overlay, countdown sprite and result overlay are shown.
    /// </summary>
    void RefreshTimeUpdate()
    {
        if (m_RefreshTime <= 0)
        {
            m_DisableButton.gameObject.SetActive(false);
            m_CountDown.gameObject.SetActive(false);
            m_Circle.SetActive(true);
            m_ResultPopUpDiableBtn.SetActive(false);
        }
        else
        {
            // The decrement happens before the checks below, so a value just reset to 6 already
            // reads below 6 when the sprite is chosen, and the case for 6 is never needed.
            m_RefreshTime -= RealTime.deltaTime;

            // Below one second the lock snaps to exactly zero, so the countdown never shows a zero
            // frame and the next frame takes the free branch.
            if (m_RefreshTime < 1.0f)
            {
                m_RefreshTime = 0;
                m_DisableButton.gameObject.SetActive(false);
                m_CountDown.gameObject.SetActive(false);
                m_Circle.SetActive(true);
                m_ResultPopUpDiableBtn.SetActive(false);
            }
            else
            {
                m_DisableButton.gameObject.SetActive(true);
                m_CountDown.gameObject.SetActive(true);
                m_Circle.SetActive(false);
                m_ResultPopUpDiableBtn.SetActive(true);

                // The whole-second part picks the sprite; for example 5.98 picks fa_count05 and
                // 1.2 picks fa_count01.
                switch ((int)m_RefreshTime)
                {
                    case 1: m_CountDown.spriteName = "fa_count01"; break;
                    case 2: m_CountDown.spriteName = "fa_count02"; break;
                    case 3: m_CountDown.spriteName = "fa_count03"; break;
                    case 4: m_CountDown.spriteName = "fa_count04"; break;
                    case 5: m_CountDown.spriteName = "fa_count05"; break;
                }
            }
        }
    }

    /// <summary>
    /// Refresh click: ignored while the lock runs; otherwise it restarts the six-second lock, sets
    /// m_FirstIn and asks the server for the FA info again.
    /// </summary>
    public void OnRemainTime()
    {
        if (m_RefreshTime <= 0)
        {
            m_RefreshTime = 6;
            Singlton<FAManager>.I.m_FirstIn = true;
            m_Manager._REQ_FA_INFO(true);
        }
    }

    /// <summary>
    /// Result click needs m_INFO_UID - 1 &gt; 0, so an info UID of at least 2; it shares the same
    /// six-second lock as the refresh button.
    /// </summary>
    public void OnClick_ResultPopUpBtn()
    {
        if (Singlton<FAManager>.I.m_INFO_UID - 1 > 0)
        {
            if (m_RefreshTime <= 0)
            {
                m_RefreshTime = 6;
                m_Manager._REQ_FA_RESULT();
            }
        }
    }

    // Card List
    public void FACardList()
    {
        int i;

        GameObject FACardObj = null;
        // Slot i reads entry i of m_PlayerCardID, so the manager's per-slot arrays need at least
        // eight entries.
        for (i = 0; i < 8; i++)
        {
            if (Singlton<FAManager>.I.m_NetInfo == false)
            {
                FACardObj = Instantiate(Resources.Load("UI/FA/FACardSlot")) as GameObject;
                FACardObj.transform.parent = m_CardList.transform;
                FACardObj.transform.localScale = Vector3.one;
                // The name must stay "Card_" plus the index, because SetMainData finds the slot by
                // exactly that name.
                FACardObj.name = "Card_" + i;

                // Moves the card clone inside the slot prefab onto the slot's CardPos marker.
                FACardObj.transform.Find("PlayerCard_L(Clone)").position = FACardObj.transform.Find("CardPos").transform.position;
            }

            BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();
            card.initialize((uint)Singlton<FAManager>.I.m_PlayerCardID[i]);

            if (Singlton<FAManager>.I.m_NetInfo == false)
            {
                m_FACardListItem.Add(FACardObj.GetComponent<FACardListItem>());
            }

            // Indexing by i depends on the list being in slot order, which holds because items are
            // appended in loop order during the first build.
            m_FACardListItem[i].m_Card.DisplayPlayerCard(card, 0, true, PLAYERCARD_DISPLAY_TYPE.SHOPDISPLAY, null);

            if (Singlton<FAManager>.I.m_NetInfo == false)
            {
                m_FACardListItem[i].m_Index = i;
            }

            // Slot labels and buttons are filled from the manager's bid state and prices for the
            // same index.
            SetMainData(i);
        }

        // With four items or fewer, the list fits the view and dragging is turned off.
        if (m_FACardListItem.Count <= 4)
        {
            m_BornCardList.GetComponent<UIScrollView>().disableDragIfFits = true;
        }

        // After the wrap content is sorted, the grid repositions and the scroll view resets, so a
        // rebuilt list starts at its first slot.
        m_CardList.GetComponent<UIWrapContent>().minIndex = m_FACardListItem.Count;
        m_CardList.GetComponent<UIWrapContent>().maxIndex = 0;
        m_CardList.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();

        m_CardList.GetComponent<UIGrid>().Reposition();
        m_BornCardList.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Fills one slot's labels and buttons from the bid state, price and current price at nIdx. Bid
    /// button and success label start visible and fail items hidden, and each state branch then
    /// sets its own mix.
    /// </summary>
    public void SetMainData(int nIdx)
    {
        int buyPrice = 0;
        GameObject CardObj = m_CardList.transform.Find("Card_" + nIdx).gameObject;
        CardObj.transform.Find("BidButton").gameObject.SetActive(true);
        CardObj.transform.Find("BidSuccess").gameObject.SetActive(true);

        CardObj.transform.Find("NowPrice").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170183);
        // This plain current price is written again at the end in grouped form, so only the final
        // text is shown.
        CardObj.transform.Find("NowPrice").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_NowPrice[nIdx].ToString();

        CardObj.transform.Find("BidFailBand").gameObject.SetActive(false);
        CardObj.transform.Find("BidFailButton").gameObject.SetActive(false);

        switch (Singlton<FAManager>.I.m_BidState[nIdx])
        {
            // Bidding state. With no price of its own (0 or less), the slot shows the starting
            // price from the FA schedule row for m_INFO_UID; otherwise it shows m_Price.
            case eFABID_STATE.eFB_BID:
                {
                    if (Singlton<FAManager>.I.m_Price[nIdx] <= 0)
                    {
                        CardObj.transform.Find("Price").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170249);
                        CardObj.transform.Find("BidButton").gameObject.SetActive(true);
                        CardObj.transform.Find("BidButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170185);
                        CardObj.transform.Find("BidSuccess").gameObject.SetActive(false);

                        FASchedule fasc = null;
                        BFAScheduleTBL faScheduleTbl = (BFAScheduleTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FASCHEDULE_TBL);
                        fasc = faScheduleTbl.GetFASchedule((uint)Singlton<FAManager>.I.m_INFO_UID);

                        // The schedule's price array is indexed by slot, so it needs an entry for
                        // each of the eight slots.
                        buyPrice = fasc.m_Price[nIdx];
                    }
                    else
                    {
                        CardObj.transform.Find("Price").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170184);
                        CardObj.transform.Find("BidButton").gameObject.SetActive(true);
                        CardObj.transform.Find("BidButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170185);
                        CardObj.transform.Find("BidSuccess").gameObject.SetActive(false);

                        buyPrice = Singlton<FAManager>.I.m_Price[nIdx];
                    }
                }
                break;
            // Won state: the bid button is hidden and the success label shows the winning price
            // from m_Price.
            case eFABID_STATE.eFB_SUCCESS:
                {
                    CardObj.transform.Find("Price").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170184);
                    CardObj.transform.Find("BidButton").gameObject.SetActive(false);
                    CardObj.transform.Find("BidSuccess").gameObject.SetActive(true);
                    CardObj.transform.Find("BidSuccess").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170186);

                    buyPrice = Singlton<FAManager>.I.m_Price[nIdx];
                }
                break;
            // Lost state: the bid and success items are hidden, the fail button and band are
            // shown, and the price stays m_Price.
            case eFABID_STATE.eFB_FAIL:
                {
                    CardObj.transform.Find("Price").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170184);
                    CardObj.transform.Find("BidButton").gameObject.SetActive(false);
                    CardObj.transform.Find("BidSuccess").gameObject.SetActive(false);
                    CardObj.transform.Find("BidFailButton").gameObject.SetActive(true);
                    CardObj.transform.Find("BidFailButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170187);

                    buyPrice = Singlton<FAManager>.I.m_Price[nIdx];

                    CardObj.transform.Find("BidFailBand").gameObject.SetActive(true);
                    CardObj.transform.Find("BidFailBand").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000002);
                }
                break;
            // Any other state is handled exactly like the bidding state, including the fall back
            // to the schedule price.
            default:
                {
                    if (Singlton<FAManager>.I.m_Price[nIdx] <= 0)
                    {
                        CardObj.transform.Find("Price").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170249);
                        CardObj.transform.Find("BidButton").gameObject.SetActive(true);
                        CardObj.transform.Find("BidButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170185);
                        CardObj.transform.Find("BidSuccess").gameObject.SetActive(false);

                        FASchedule fasc = null;
                        BFAScheduleTBL faScheduleTbl = (BFAScheduleTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FASCHEDULE_TBL);
                        fasc = faScheduleTbl.GetFASchedule((uint)Singlton<FAManager>.I.m_INFO_UID);

                        buyPrice = fasc.m_Price[nIdx];
                    }
                    else
                    {
                        CardObj.transform.Find("Price").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170184);
                        CardObj.transform.Find("BidButton").gameObject.SetActive(true);
                        CardObj.transform.Find("BidButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170185);
                        CardObj.transform.Find("BidSuccess").gameObject.SetActive(false);

                        buyPrice = Singlton<FAManager>.I.m_Price[nIdx];
                    }                        
                }
                break;
        }

        // "#,##0" groups thousands and never leaves an empty string: 1234567 becomes "1,234,567"
        // and 0 becomes "0".
        CardObj.transform.Find("NowPrice").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_NowPrice[nIdx].ToString("#,##0");
        CardObj.transform.Find("Price").transform.Find("Price").GetComponent<UILabel>().text = buyPrice.ToString("#,##0");
    }

    /// <summary>
    /// Puts a large player card into the popup given as nRoot and returns a display name built from
    /// the card's year and name. Only one card named SelectFACard is meant to exist, so any earlier
    /// one is destroyed first.
    /// </summary>
    public string SetCreateSelectFACard(GameObject nRoot, int nCardID)
    {
        // Destroy is deferred to the end of the frame in Unity, so the old card still exists
        // during this call but is gone before the next frame.
        Destroy(GameObject.Find("SelectFACard"));

        String playerName = string.Empty;

        // The card goes under the popup's Frame and is placed on its CardPos marker, so each popup
        // using this needs both children.
        GameObject CardObj = Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L")) as GameObject;
        CardObj.transform.parent = nRoot.transform.Find("Frame").transform;
        CardObj.transform.localScale = Vector3.one;
        CardObj.name = "SelectFACard";

        CardObj.transform.position = nRoot.transform.Find("Frame").transform.Find("CardPos").transform.position;

        PlayerCardDisplay cardDisplay;
        BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();
        card.initialize((uint)nCardID);

        cardDisplay = CardObj.GetComponent<PlayerCardDisplay>();
        cardDisplay.DisplayPlayerCard(card, 0, true, PLAYERCARD_DISPLAY_TYPE.SHOPDISPLAY, null);

        // The year is shown as an apostrophe plus its last two digits; for example 2015 becomes
        // "'15", and this assumes at least three digits.
        playerName = String.Format(BCommonStringTBL.GetStringG(1170212), "'" + cardDisplay.m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2), cardDisplay.m_PlayerCard_BaseInfo.GetName());
        return playerName;
    }

    // Detail Set
    public void SetBidFACardDetail(GameObject nRoot, int nCardIdx)
    {
        for (int i = 0; i < 7; i++)
        {
            // Labels are looked up again on every call because the same arrays serve the bid popup
            // and the bid-fail popup, whose roots differ.
            m_PersonTitle[i] = nRoot.transform.Find("Detail_Title").transform.Find("PersonTitle_" + i).GetComponent<UILabel>();
        }

        m_PersonTitle[0].text = BCommonStringTBL.GetStringG(1015017);
        m_PersonTitle[1].text = BCommonStringTBL.GetStringG(1015020);
        m_PersonTitle[2].text = BCommonStringTBL.GetStringG(1015018);
        m_PersonTitle[3].text = BCommonStringTBL.GetStringG(1015019);
        m_PersonTitle[4].text = BCommonStringTBL.GetStringG(1015023);
        m_PersonTitle[5].text = BCommonStringTBL.GetStringG(1015021);
        m_PersonTitle[6].text = BCommonStringTBL.GetStringG(1015022);

        for (int i = 0; i < 7; i++)
        {
            m_PersonVal[i] = nRoot.transform.Find("Detail_Val").transform.Find("PersonVal_" + i).GetComponent<UILabel>();
        }

        m_PersonVal[0].text = m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetBackNo().ToString();
        m_PersonVal[1].text = m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetAge();

        // The first hand field is "S" for the two BH values, "L" for the two LH values, and "R"
        // for anything else.
        if (m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH
            || m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTBH)
        {
            m_PersonVal[2].text = "S";
        }
        else if (m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_RTLH
            || m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH)
        {
            m_PersonVal[2].text = "L";
        }
        else
        {
            m_PersonVal[2].text = "R";
        }


        // The second hand field is "L" for the three values starting with LT and "R" for all
        // others.
        if (m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTRH
            || m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTLH
            || m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHand() == BPLAYER_HAND.eBPH_LTBH)
        {
            m_PersonVal[3].text = "L";
        }
        else
        {
            m_PersonVal[3].text = "R";
        }
        m_PersonVal[4].text = m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetCountry();


        uint feet = 0;
        uint inch = 0;
        // Height is treated as inches and split into feet and inches; for example 74 gives 6 and
        // 2, shown as 6`2".
        feet = (uint)m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHeight() / 12;
        inch = (uint)m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetHeight() % 12;
        m_PersonVal[5].text = feet + "`" + inch + "\"";

        m_PersonVal[6].text = m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetWeight().ToString();

        for (int i = 0; i < 9; i++)
        {
            m_DetailTitle[i] = nRoot.transform.Find("Detail_Title").transform.Find("Title_" + i).GetComponent<UILabel>();
        }

        for (int i = 0; i < 9; i++)
        {
            m_DetailVal[i] = nRoot.transform.Find("Detail_Val").transform.Find("Val_" + i).GetComponent<UILabel>();
        }

        // Pitchers show record slots 0, 1, 2, 3, 5, 6, 12, 13 and 14, with two, one and three
        // decimals where the format asks for them.
        if (m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            m_DetailTitle[0].text = BCommonStringTBL.GetStringG(1015037);
            m_DetailTitle[1].text = BCommonStringTBL.GetStringG(1015038);
            m_DetailTitle[2].text = BCommonStringTBL.GetStringG(1015036);
            m_DetailTitle[3].text = BCommonStringTBL.GetStringG(1181230);
            m_DetailTitle[4].text = BCommonStringTBL.GetStringG(1015039);
            m_DetailTitle[5].text = BCommonStringTBL.GetStringG(1015035);
            m_DetailTitle[6].text = BCommonStringTBL.GetStringG(1015041);
            m_DetailTitle[7].text = BCommonStringTBL.GetStringG(1181224);
            m_DetailTitle[8].text = BCommonStringTBL.GetStringG(1015043);
         
            m_DetailVal[0].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(0));
            m_DetailVal[1].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(1));
            // F2 rounds to two decimals, so 3.14159 shows as 3.14.
            m_DetailVal[2].text = String.Format("{0:F2}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(2));
            m_DetailVal[3].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(3));
            m_DetailVal[4].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(5));
            m_DetailVal[5].text = String.Format("{0:F1}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(6));
            m_DetailVal[6].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(12));
            m_DetailVal[7].text = String.Format("{0:F3}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(13));
            m_DetailVal[8].text = String.Format("{0:F2}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(14));
        }
        else
        {
            m_DetailTitle[0].text = BCommonStringTBL.GetStringG(1015026);
            m_DetailTitle[1].text = BCommonStringTBL.GetStringG(1015027);
            m_DetailTitle[2].text = BCommonStringTBL.GetStringG(1015030);
            m_DetailTitle[3].text = BCommonStringTBL.GetStringG(1015032);
            m_DetailTitle[4].text = BCommonStringTBL.GetStringG(1015031);
            m_DetailTitle[5].text = BCommonStringTBL.GetStringG(1015029);
            m_DetailTitle[6].text = BCommonStringTBL.GetStringG(1015033);
            m_DetailTitle[7].text = BCommonStringTBL.GetStringG(1015028);
            m_DetailTitle[8].text = BCommonStringTBL.GetStringG(1015034);

            // Other positions show record slots 0, 1, 2, 3, 6, 7, 10, 11 and 14; slot 11 is
            // formatted by Utility.ConvertRecordValue and slot 14 with three decimals.
            m_DetailVal[0].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(0));
            m_DetailVal[1].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(1));
            m_DetailVal[2].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(2));
            m_DetailVal[3].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(3));
            m_DetailVal[4].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(6));
            m_DetailVal[5].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(7));
            m_DetailVal[6].text = String.Format("{0}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(10));
            m_DetailVal[7].text = Utility.ConvertRecordValue(m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(11));
            m_DetailVal[8].text = String.Format("{0:F3}", m_FACardListItem[nCardIdx].m_Card.m_PlayerCard_BaseInfo.GetPlayerBaseRecord(14));
        }
    }

    //==========================================================
    /// <summary> 스텐스 팝업 </summary>
    public void OnStancePopUp()
    {
        m_StancePopUp.SetActive(true);
        m_StancePopUp.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000007);
        m_StancePopUp.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220683);
    }

    /// <summary> 스텐스 팝업 확인 </summary>
    public void OnClick_StancePopUpOk()
    {
        // Leaves the scene; unlike OnHomeButton it does not clear the FA session flags and passes
        // false to PushScene.
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, false);
    }
    //==========================================================

    //==========================================================
    /// <summary> 입찰 팝업 </summary>
    public void BidPopUp(int nCardIdx)
    {
        m_BidPopUp.SetActive(true);
        SetCreateSelectFACard(m_BidPopUp, Singlton<FAManager>.I.m_PlayerCardID[Singlton<FAManager>.I.m_SeletcCard]);

        m_BidPopUp.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = String.Empty;
        m_BidPopUp.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170188);

        // Year caption: SE month cards get year and month, other SE cards get the year only, and
        // all other cards get one fixed string.
        if (m_FACardListItem[Singlton<FAManager>.I.m_SeletcCard].m_Card.m_PlayerCard_BaseInfo.IsSeCard())
        {
            if (m_FACardListItem[Singlton<FAManager>.I.m_SeletcCard].m_Card.m_PlayerCard_BaseInfo.IsMonthCard())
            {
                m_BidPopUp.transform.Find("Frame").transform.Find("Year").GetComponent<UILabel>().text = String.Format(BCommonStringTBL.GetStringG(1060299), m_FACardListItem[Singlton<FAManager>.I.m_SeletcCard].m_Card.m_PlayerCard_BaseInfo.GetYear(),
                                                                                                                        m_FACardListItem[Singlton<FAManager>.I.m_SeletcCard].m_Card.m_PlayerCard_BaseInfo.GetMonth());
            }
            else
            {
                m_BidPopUp.transform.Find("Frame").transform.Find("Year").GetComponent<UILabel>().text = String.Format(BCommonStringTBL.GetStringG(1060298), m_FACardListItem[Singlton<FAManager>.I.m_SeletcCard].m_Card.m_PlayerCard_BaseInfo.GetYear());
            }
        }
        else
        {
            m_BidPopUp.transform.Find("Frame").transform.Find("Year").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015024);
        }

        SetBidFACardDetail(m_BidPopUp, Singlton<FAManager>.I.m_SeletcCard);

        m_BidPopUp.transform.Find("Frame").transform.Find("Desc1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170189);
        // Desc2 is emptied because the same popup layout carries a second description that this
        // popup does not use.
        m_BidPopUp.transform.Find("Frame").transform.Find("Desc2").GetComponent<UILabel>().text = string.Empty;

        m_BidPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170183);
        m_BidPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_NowPrice[Singlton<FAManager>.I.m_SeletcCard].ToString("#,##0");

        m_BidPopUp.transform.Find("Frame").transform.Find("CancelButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220341);
        m_BidPopUp.transform.Find("Frame").transform.Find("OkButton").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220340);
    }

    /// <summary>
    /// Clears the selection to -1, so any path that opens the bid or calculator popup must set
    /// m_SeletcCard again first.
    /// </summary>
    public void OnBidPopUpCancel()
    {
        Singlton<FAManager>.I.m_SeletcCard = -1;
        m_BidPopUp.SetActive(false);
    }

    /// <summary>
    /// Goes on to the price calculator; the selection stays set.
    /// </summary>
    public void OnBidPopUpOk()
    {
        m_BidPopUp.SetActive(false);
        BidCalcPopUp();
    }
    //==========================================================

    //==========================================================
    /// <summary> 입찰 계산기 팝업 </summary>
    public void BidCalcPopUp()
    {
        m_BidCalcPopUp.SetActive(true);
        Singlton<FAManager>.I.m_BuyPrice = Singlton<FAManager>.I.m_NowPrice[Singlton<FAManager>.I.m_SeletcCard];
        SetCreateSelectFACard(m_BidCalcPopUp, Singlton<FAManager>.I.m_PlayerCardID[Singlton<FAManager>.I.m_SeletcCard]);

        m_BidCalcPopUp.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = String.Empty;
        m_BidCalcPopUp.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170188);

        m_BidCalcPopUp.transform.Find("Frame").transform.Find("SumLabel").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170237);
        // Goes through the clamp before display, so a seeded price above 99,999,999 is capped at
        // once.
        BidCalcPopUp_SetPrice();

        m_BidCalcPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170183);
        m_BidCalcPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_NowPrice[Singlton<FAManager>.I.m_SeletcCard].ToString("#,##0");

        m_BidCalcPopUp.transform.Find("Frame").transform.Find("Desc2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170190);

        m_BidCalcPopUp.transform.Find("Frame").transform.Find("CancelButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220341);
        m_BidCalcPopUp.transform.Find("Frame").transform.Find("OkButton").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220340);
    }

    /// <summary>
    /// Every keypad handler ends here, so the 99,999,999 cap is applied after each edit and before
    /// the price is shown.
    /// </summary>
    public void BidCalcPopUp_SetPrice()
    {
        OnBidCalcPopUp_OverFlow();
        m_BidCalcPopUp.transform.Find("Frame").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_BuyPrice.ToString("#,##0");
    }

    /// <summary>
    /// Appends a zero, for example 120 to 1200, and keeps zero at zero. Unlike the other digits it
    /// ignores m_CalcFresh, so on a fresh price it appends (500 becomes 5000).
    /// </summary>
    public void OnBidCalcPopUp_Calc0()
    {
        if (Singlton<FAManager>.I.m_BuyPrice <= 0)
        {
            Singlton<FAManager>.I.m_BuyPrice = 0;
        }
        else
        {
            string PriceStr = Singlton<FAManager>.I.m_BuyPrice.ToString() + "0";
            // At most eight digits after the cap plus one more stays at or below 999,999,999,
            // which int.Parse can take.
            Singlton<FAManager>.I.m_BuyPrice = int.Parse(PriceStr);
        }
        BidCalcPopUp_SetPrice();
    }

    public void OnBidCalcPopUp_Calc1()
    {
        CalcNumberProcess(1);
    }
    public void OnBidCalcPopUp_Calc2()
    {
        CalcNumberProcess(2);
    }
    public void OnBidCalcPopUp_Calc3()
    {
        CalcNumberProcess(3);
    }
    public void OnBidCalcPopUp_Calc4()
    {
        CalcNumberProcess(4);
    }
    public void OnBidCalcPopUp_Calc5()
    {
        CalcNumberProcess(5);
    }
    public void OnBidCalcPopUp_Calc6()
    {
        CalcNumberProcess(6);
    }
    public void OnBidCalcPopUp_Calc7()
    {
        CalcNumberProcess(7);
    }
    public void OnBidCalcPopUp_Calc8()
    {
        CalcNumberProcess(8);
    }
    public void OnBidCalcPopUp_Calc9()
    {
        CalcNumberProcess(9);
    }

    /// <summary>
    /// Deletes the last digit, for example 1234 to 123; a single digit becomes 0. Only the
    /// multi-digit case clears m_CalcFresh.
    /// </summary>
    public void OnBidCalcPopUp_CalcDel()
    {
        string strPrice;
        string nowPrice = Singlton<FAManager>.I.m_BuyPrice.ToString();
        int length = nowPrice.Length;

        if (length > 1)
        {
            strPrice = nowPrice.Substring(0, length - 1);
            Singlton<FAManager>.I.m_BuyPrice = int.Parse(strPrice);
            Singlton<FAManager>.I.m_CalcFresh = false;
        }
        else
        {
            Singlton<FAManager>.I.m_BuyPrice = 0;
        }
        BidCalcPopUp_SetPrice();

    }

    /// <summary>
    /// Puts the current price back and marks the value fresh, so the next digit key replaces it
    /// instead of appending.
    /// </summary>
    public void OnBidCalcPopUp_CalcReset()
    {
        Singlton<FAManager>.I.m_CalcFresh = true;
        Singlton<FAManager>.I.m_BuyPrice = Singlton<FAManager>.I.m_NowPrice[Singlton<FAManager>.I.m_SeletcCard];
        BidCalcPopUp_SetPrice();
    }

    /// <summary>
    /// Fixed increments are added straight onto the typed price and then capped.
    /// </summary>
    public void OnBidCalcPopUp_CalcPlus1()
    {
        Singlton<FAManager>.I.m_BuyPrice += 1;
        BidCalcPopUp_SetPrice();
    }
    public void OnBidCalcPopUp_CalcPlus5()
    {
        Singlton<FAManager>.I.m_BuyPrice += 5;
        BidCalcPopUp_SetPrice();
    }
    public void OnBidCalcPopUp_CalcPlus10()
    {
        Singlton<FAManager>.I.m_BuyPrice += 10;
        BidCalcPopUp_SetPrice();
    }

    /// <summary>
    /// When the value is fresh, the first digit replaces it; later digits append. For example:
    /// fresh 500, press 7 gives 7, then press 3 gives 73.
    /// </summary>
    public void CalcNumberProcess(int nCalcNumber)
    {
        if (Singlton<FAManager>.I.m_CalcFresh)
        {
            Singlton<FAManager>.I.m_CalcFresh = false;
            Singlton<FAManager>.I.m_BuyPrice = nCalcNumber;
        }
        else
        {
            // String append then parse; the cap from the previous edit keeps the result within int
            // range.
            string strPrice = Singlton<FAManager>.I.m_BuyPrice.ToString() + nCalcNumber.ToString();
            Singlton<FAManager>.I.m_BuyPrice = int.Parse(strPrice);
        }

        BidCalcPopUp_SetPrice();
    }

    private void OnBidCalcPopUp_OverFlow()
    {
        // Caps the typed price at eight digits, 99,999,999; this bound is also what keeps the
        // append-and-parse steps from overflowing.
        if (Singlton<FAManager>.I.m_BuyPrice > 99999999)
            Singlton<FAManager>.I.m_BuyPrice = 99999999;
    }

    /// <summary>
    /// The bid popup is turned on only for OnBidPopUpCancel to hide it again and clear the
    /// selection, so the end result is both popups closed.
    /// </summary>
    public void OnBidCalcPopUpCancel()
    {
        m_BidCalcPopUp.SetActive(false);
        m_BidPopUp.SetActive(true);
        OnBidPopUpCancel();
    }

    /// <summary>
    /// Submitting goes through OkPopUp kind 0, which checks the price and funds before any request
    /// is sent.
    /// </summary>
    public void OnBidCalcPopUpOk()
    {
        OkPopUp(0);
    }
    //==========================================================

    //==========================================================
    /// <summary> 팝업 </summary>
    public void OkPopUp(int nKind)
    {
        m_OkPopUpKind = nKind;

        if (m_OkPopUpKind == 0)
        {
            // A bid must be strictly above the current price and no more than the player's cash.
            // For example, with a current price of 1000, 1000 is refused, and 1001 is sent if cash
            // is 5000 or more.
            if (Singlton<FAManager>.I.m_BuyPrice > Singlton<FAManager>.I.m_NowPrice[Singlton<FAManager>.I.m_SeletcCard])
            {
                if (Singlton<FAManager>.I.m_BuyPrice <= GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash)
                {
                    m_Manager._REQ_FA_BID(0);
                }
                else
                {
                    // Not enough cash: the select popup of kind 0 offers a top-up or cancels.
                    SelectPopUp(0);
                }
            }
            else
            {
                // Too low: the titled popup shows the same texts as kind 2, but with the kind left
                // at 0 closing it keeps the calculator open for another try.
                m_OkPopUpTitle.SetActive(true);
                m_OkPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
                m_OkPopUpTitle.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170194);
                m_OkPopUpTitle.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170195);
            }
        }
        else if (m_OkPopUpKind == 1)
        {
            m_OkPopUp.SetActive(true);
            m_OkPopUp.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_OkPopUp.transform.Find("Frame").transform.Find("Message_2").gameObject.SetActive(true);
            m_OkPopUp.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220567);
            m_OkPopUp.transform.Find("Frame").transform.Find("Message_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170255);
        }
        else if (m_OkPopUpKind == 2)
        {
            // Kinds 2 and 3 differ only in their texts; closing either one also closes the
            // calculator and sends the bid-prep request.
            m_OkPopUpTitle.SetActive(true);
            m_OkPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_OkPopUpTitle.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170194);
            m_OkPopUpTitle.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170195);
        }
        else if (m_OkPopUpKind == 3)
        {
            m_OkPopUpTitle.SetActive(true);
            m_OkPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_OkPopUpTitle.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170192);
            m_OkPopUpTitle.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170193);
        }
    }

    /// <summary>
    /// Only kinds 2 and 3 do more than hide: they close the calculator and send
    /// _REQ_FA_BID_PREP(false).
    /// </summary>
    public void OnOkPopUpTitleOk()
    {
        m_OkPopUpTitle.SetActive(false);

        if (m_OkPopUpKind == 0)
        {
        }
        else if (m_OkPopUpKind == 1)
        {
        }
        else if (m_OkPopUpKind == 2)
        {
            m_BidCalcPopUp.SetActive(false);
            m_Manager._REQ_FA_BID_PREP(false);
        }
        else if (m_OkPopUpKind == 3)
        {
            m_BidCalcPopUp.SetActive(false);
            m_Manager._REQ_FA_BID_PREP(false);
        }
    }
    /// <summary>
    /// Behaves the same as the OK button for every kind.
    /// </summary>
    public void OnOkPopUpTitleClose()
    {
        m_OkPopUpTitle.SetActive(false);

        if (m_OkPopUpKind == 0)
        {
        }
        else if (m_OkPopUpKind == 1)
        {
        }
        else if (m_OkPopUpKind == 2)
        {
            m_BidCalcPopUp.SetActive(false);
            m_Manager._REQ_FA_BID_PREP(false);
        }
        else if (m_OkPopUpKind == 3)
        {
            m_BidCalcPopUp.SetActive(false);
            m_Manager._REQ_FA_BID_PREP(false);
        }
    }

    /// <summary>
    /// Only kind 1 closes the calculator and sends the bid-prep request when dismissed.
    /// </summary>
    public void OnOkPopUpOk()
    {
        m_OkPopUp.SetActive(false);

        if (m_OkPopUpKind == 0)
        {
        }
        else if (m_OkPopUpKind == 1)
        {
            m_BidCalcPopUp.SetActive(false);
            m_Manager._REQ_FA_BID_PREP(false);
        }
        else if (m_OkPopUpKind == 2)
        {
        }
        else if (m_OkPopUpKind == 3)
        {
        }
    }

    /// <summary>
    /// Shows a yes/no popup. Kinds 0 and 5 use the plain popup and kinds 1 to 4 the titled one; the
    /// stored kind picks the later action.
    /// </summary>
    public void SelectPopUp(int nKind)
    {
        m_SelectPopUpKind = nKind;

        if (m_SelectPopUpKind == 0)
        {
            m_SelectPopUp.SetActive(true);
            m_SelectPopUp.transform.Find("Frame").transform.Find("Title").gameObject.SetActive(true);
            m_SelectPopUp.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_SelectPopUp.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220567);

            // Top-up offer only when the game-common in-app-charge value is 1; otherwise a global
            // OK popup opens and this one is hidden again.
            if (BGameCommonTBL.GetGameCommonDataG(GAMECOMMON_DATA.eGCOM_INAPP_CHARGE) == 1)
            {
                m_SelectPopUp.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170290);
            }
            else
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(1006012), false, null, null, string.Empty));
                m_SelectPopUp.SetActive(false);
            }
        }
        else if (m_SelectPopUpKind == 1)
        {
            // For kinds 1 to 4, all four optional children are switched on first and then the
            // unused ones are hidden, so nothing left visible by an earlier kind carries over.
            m_SelectPopUpTitle.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170187);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(false);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170198);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").gameObject.SetActive(false);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").gameObject.SetActive(false);
        }
        else if (m_SelectPopUpKind == 2)
        {
            m_SelectPopUpTitle.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1019346);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(false);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170209);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170210);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").gameObject.SetActive(false);
        }
        else if (m_SelectPopUpKind == 3)
        {
            m_SelectPopUpTitle.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170216);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170211);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").gameObject.SetActive(false);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").gameObject.SetActive(false);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").gameObject.SetActive(false);
        }
        else if (m_SelectPopUpKind == 4)
        {
            m_SelectPopUpTitle.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").gameObject.SetActive(true);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170300);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(false);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170213);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("Message_3").gameObject.SetActive(false);
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170206);
            // Kind 4 is the only one that shows a price: the first-bid price, formatted with
            // grouping.
            m_SelectPopUpTitle.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_FirstBidPrice.ToString("#,##0");
        }
        else if (m_SelectPopUpKind == 5)
        {
            m_SelectPopUp.SetActive(true);
            m_SelectPopUp.transform.Find("Frame").transform.Find("Title").gameObject.SetActive(true);
            m_SelectPopUp.transform.Find("Frame").transform.Find("Message_1").gameObject.SetActive(true);
            m_SelectPopUp.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220567);
            m_SelectPopUp.transform.Find("Frame").transform.Find("Message_1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170214);
        }
    }

    /// <summary>
    /// Confirm on the titled popup: kind 1 sends bid request 1, kinds 2 and 3 send negotiation
    /// requests 1 and 2 for FirstBidFACardIdx, and kind 4 pays the first-bid price.
    /// </summary>
    public void OnSelectPopUpTitleOk()
    {
        m_SelectPopUpTitle.SetActive(false);

        if (m_SelectPopUpKind == 0)
        {
        }
        else if (m_SelectPopUpKind == 1)
        {
            m_Manager._REQ_FA_BID(1);
        }
        else if (m_SelectPopUpKind == 2)
        {
            m_Manager._REQ_FA_NEGOTIATION(1, Singlton<FAManager>.I.FirstBidFACardIdx());
        }
        else if (m_SelectPopUpKind == 3)
        {
            m_NegotiateTalkPopUp.SetActive(false);
            m_Manager._REQ_FA_NEGOTIATION(2, Singlton<FAManager>.I.FirstBidFACardIdx());
        }
        else if (m_SelectPopUpKind == 4)
        {
            // Kind 4 checks points rather than cash; when they fall short it moves on to kind 5,
            // which offers a gold top-up.
            if (Singlton<FAManager>.I.m_FirstBidPrice <= GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint)
            {
                m_NegotiateTalkPopUp.SetActive(false);
                m_Manager._REQ_FA_NEGOTIATION(3, Singlton<FAManager>.I.FirstBidFACardIdx());
            }
            else
            {
                SelectPopUp(5);
            }
        }
        else if (m_SelectPopUpKind == 5)
        {
        }
    }

    /// <summary>
    /// Closing the titled popup never sends a request for any kind; it only hides the popup.
    /// </summary>
    public void OnSelectPopUpTitleClose()
    {
        m_SelectPopUpTitle.SetActive(false);

        if (m_SelectPopUpKind == 0)
        {
        }
        else if (m_SelectPopUpKind == 1)
        {
        }
        else if (m_SelectPopUpKind == 2)
        {
        }
        else if (m_SelectPopUpKind == 3)
        {
        }
        else if (m_SelectPopUpKind == 4)
        {
        }
        else if (m_SelectPopUpKind == 5)
        {
        }
    }

    /// <summary>
    /// Confirm on the plain popup: kind 0 closes the bid flow and opens the cash top-up, and kind 5
    /// opens the gold top-up.
    /// </summary>
    public void OnSelectPopUpOk()
    {
        m_SelectPopUp.SetActive(false);

        if (m_SelectPopUpKind == 0)
        {
            OnBidCalcPopUpCancel();
            // OnBidCalcPopUpCancel has already cleared the selection, so this second call only
            // repeats the same hide and reset.
            OnBidPopUpCancel();
            GlobalUIManager.Instance.OnChargeCash(false, false, false);
        }
        else if (m_SelectPopUpKind == 1)
        {
        }
        else if (m_SelectPopUpKind == 2)
        {
        }
        else if (m_SelectPopUpKind == 3)
        {
        }
        else if (m_SelectPopUpKind == 4)
        {
        }
        else if (m_SelectPopUpKind == 5)
        {
            GlobalUIManager.Instance.OnChargeGold(false, false, false);
        }
    }

    /// <summary>
    /// Closing kind 0 abandons the whole bid flow; other kinds only hide.
    /// </summary>
    public void OnSelectPopUpClose()
    {
        m_SelectPopUp.SetActive(false);

        if (m_SelectPopUpKind == 0)
        {
            OnBidCalcPopUpCancel();
            OnBidPopUpCancel();
        }
        else if (m_SelectPopUpKind == 1)
        {
        }
        else if (m_SelectPopUpKind == 2)
        {
        }
        else if (m_SelectPopUpKind == 3)
        {
        }
        else if (m_SelectPopUpKind == 4)
        {
        }
        else if (m_SelectPopUpKind == 5)
        {
        }
    }

    //==========================================================

    //==========================================================
    /// <summary> 입찰 실패 팝업 </summary>
    public void BidFailPopUp()
    {
        m_BidFailPopUp.SetActive(true);
        SetCreateSelectFACard(m_BidFailPopUp, Singlton<FAManager>.I.m_PlayerCardID[Singlton<FAManager>.I.BidFailFACardIdx()]);

        m_BidFailPopUp.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = String.Empty;
        m_BidFailPopUp.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000006);

        if (m_FACardListItem[Singlton<FAManager>.I.BidFailFACardIdx()].m_Card.m_PlayerCard_BaseInfo.IsSeCard())
        {
            if (m_FACardListItem[Singlton<FAManager>.I.BidFailFACardIdx()].m_Card.m_PlayerCard_BaseInfo.IsMonthCard())
            {
                m_BidFailPopUp.transform.Find("Frame").transform.Find("Year").GetComponent<UILabel>().text = String.Format(BCommonStringTBL.GetStringG(1060299), m_FACardListItem[Singlton<FAManager>.I.BidFailFACardIdx()].m_Card.m_PlayerCard_BaseInfo.GetYear(),
                                                                                                                        m_FACardListItem[Singlton<FAManager>.I.BidFailFACardIdx()].m_Card.m_PlayerCard_BaseInfo.GetMonth());
            }
            else
            {
                m_BidFailPopUp.transform.Find("Frame").transform.Find("Year").GetComponent<UILabel>().text = String.Format(BCommonStringTBL.GetStringG(1060298), m_FACardListItem[Singlton<FAManager>.I.BidFailFACardIdx()].m_Card.m_PlayerCard_BaseInfo.GetYear());
            }
        }
        else
        {
            m_BidFailPopUp.transform.Find("Frame").transform.Find("Year").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1015024);
        }

        SetBidFACardDetail(m_BidFailPopUp, Singlton<FAManager>.I.BidFailFACardIdx());

        m_BidFailPopUp.transform.Find("Frame").transform.Find("Desc1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170196);
        m_BidFailPopUp.transform.Find("Frame").transform.Find("Desc2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170197);

        m_BidFailPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170183);
        m_BidFailPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_NowPrice[Singlton<FAManager>.I.BidFailFACardIdx()].ToString("#,##0");
        
        m_BidFailPopUp.transform.Find("Frame").transform.Find("OkButton").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220340);
    }

    /// <summary>
    /// Each OK uses up one of m_BidFailCountMax. While any remain, the popup is drawn again from
    /// BidFailFACardIdx; at zero it closes, clears m_FirstIn and, if m_NetInfo is set, redraws all
    /// eight slots. For example, a count of 2 shows the popup twice.
    /// </summary>
    public void OnBidFailPopUpOk()
    {
        Singlton<FAManager>.I.m_BidFailCountMax--;
        if (Singlton<FAManager>.I.m_BidFailCountMax <= 0)
        {
            m_BidFailPopUp.SetActive(false);
            Singlton<FAManager>.I.m_FirstIn = false;

            if (Singlton<FAManager>.I.m_NetInfo)
            {
                for (int i = 0; i < 8; i++)
                {
                    SetMainData(i);
                }
            }
        }
        else
        {
            BidFailPopUp();
        }
    }

    /// <summary>
    /// Opens select kind 1, whose confirm sends bid request 1.
    /// </summary>
    public void BidFailReturnPopUp()
    {
        SelectPopUp(1);
    }
    //==========================================================

    //==========================================================
    /// <summary> 입찰 결과 팝업 </summary>
    public void ResultPopUp()
    {
        BPlayerCardTBL faresultTbl = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
        BPlayerCard barPlayerCard = null;

        BPlayerTBL faPlayerTbl = (BPlayerTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);
        BPlayer bPlayer = null;

        m_ResultPopUp.SetActive(true);
        m_ResultPopUp.transform.Find("Frame").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170199);
        m_ResultPopUp.transform.Find("Frame").transform.Find("Desc").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170200);
        m_ResultPopUp.transform.Find("Frame").transform.Find("GridTitle").transform.Find("CardName").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170201);
        m_ResultPopUp.transform.Find("Frame").transform.Find("GridTitle").transform.Find("Price").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170202);
        m_ResultPopUp.transform.Find("Frame").transform.Find("GridTitle").transform.Find("UserName").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170203);

        for (int i = 0; i < m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").childCount; i++)
        {
            Destroy(m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").transform.GetChild(i).gameObject);
        }
        // Destroy is deferred, so the children are also detached at once; this empties the grid
        // before the new rows are added, and Reposition does not count rows that are being
        // removed.
        m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").transform.DetachChildren();

        for (int i = 0; i < 8; i++)
        {
            // Even rows use ResultSlot_0 and odd rows ResultSlot_1.
            GameObject cardResultObj = Instantiate(Resources.Load("UI/FA/ResultSlot_" + (i % 2 == 0 ? 0 : 1))) as GameObject;
            cardResultObj.transform.parent = m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").transform;
            cardResultObj.transform.localScale = Vector3.one;
            cardResultObj.name = "ResultSlot_" + i;

            barPlayerCard = null;
            if (faresultTbl.FindFromTBL((uint)Singlton<FAManager>.I.m_ResultPlayerCardID[i], out barPlayerCard))
            {
                bPlayer = null;
                faPlayerTbl.FindFromTBL(barPlayerCard.m_PlayerUID, out bPlayer);
                bool isGrade = false;

                // The grade form of the kind icon is used when the player is an SE card, a PAA
                // card or a month card.
                if (bPlayer.m_bSeCard)
                {
                    isGrade = true;
                }
                else if (bPlayer.m_bPAA)
                {
                    isGrade = true;
                }
                else if (bPlayer.m_MonthCard)
                {
                    isGrade = true;
                }

                cardResultObj.transform.Find("Grade").GetComponent<UISprite>().spriteName = IconConverter.GetKindImage(barPlayerCard.m_Kind, isGrade);
                cardResultObj.transform.Find("CardName").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(bPlayer.m_Name);

                TeamID teamId = null;
                TeamIDTBL barTeamIdTable = (TeamIDTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL);
                if (barTeamIdTable.FindFromTBL((byte)(Singlton<FAManager>.I.m_ResultTeamLogo[i]), out teamId))
                    cardResultObj.transform.Find("TeamLogo").GetComponent<UISprite>().spriteName = teamId.m_Icon[0];
                else
                    cardResultObj.transform.Find("TeamLogo").GetComponent<UISprite>().spriteName = string.Empty;

                // A row with no user shows "-" and clears the logo even when the team lookup found
                // one.
                if (Singlton<FAManager>.I.m_ResultUser[i] == null || Singlton<FAManager>.I.m_ResultUser[i] == string.Empty)
                {
                    cardResultObj.transform.Find("UserName").GetComponent<UILabel>().text = "-";
                    cardResultObj.transform.Find("TeamLogo").GetComponent<UISprite>().spriteName = string.Empty;
                }
                else
                {
                    cardResultObj.transform.Find("UserName").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_ResultUser[i];
                }

                // "N0" adds group separators with no decimals, using the current culture's
                // separator.
                cardResultObj.transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_ResultPrice[i].ToString("N0");

                // The price is hidden whenever the user column ended up as "-".
                if (cardResultObj.transform.Find("UserName").GetComponent<UILabel>().text == "-")
                {
                    cardResultObj.transform.Find("Price").GetComponent<UILabel>().text = "-";
                }
            }
            else
            {
                cardResultObj.transform.Find("Grade").GetComponent<UISprite>().spriteName = string.Empty;
                cardResultObj.transform.Find("CardName").GetComponent<UILabel>().text = "-";
                cardResultObj.transform.Find("TeamLogo").GetComponent<UISprite>().spriteName = string.Empty;
                cardResultObj.transform.Find("UserName").GetComponent<UILabel>().text = "-";
                cardResultObj.transform.Find("Price").GetComponent<UILabel>().text = "-";
            }
        }

        // Same wrap, reposition and scroll reset as the card list, with the count fixed at eight.
        m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").GetComponent<UIWrapContent>().minIndex = 8;
        m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").GetComponent<UIWrapContent>().maxIndex = 0;
        m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").GetComponent<UIWrapContent>().SortBasedOnScrollMovement();
        m_ResultPopUp.transform.Find("ResultList").transform.Find("ResultGrid").GetComponent<UIGrid>().Reposition();
        m_ResultPopUp.transform.Find("ResultList").GetComponent<UIScrollView>().ResetPosition();

        m_ResultPopUp.transform.Find("Frame").transform.Find("OkButton").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220340);
    }

    public void OnResultPopUpOk()
    {
        m_ResultPopUp.SetActive(false);
    }
    //==========================================================

    //==========================================================
    /// <summary> 협상 첫번째 팝업 </summary>
    public void NegotiateFirstPopUp()
    {
        m_NegotiateFirstPopUp.SetActive(true);
        m_NegotiateFirstPopUp.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170199);
        SetCreateSelectFACard(m_NegotiateFirstPopUp, Singlton<FAManager>.I.m_FirstBidPlayerCardID);

        m_NegotiateFirstPopUp.transform.Find("Frame").transform.Find("Desc1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170291);
        m_NegotiateFirstPopUp.transform.Find("Frame").transform.Find("Desc2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170204);

        m_NegotiateFirstPopUp.transform.Find("Frame").transform.Find("OkButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170205);
    }

    public void OnNegotiateFirstPopUpOk()
    {
        m_NegotiateFirstPopUp.SetActive(false);
        NegotiateTalkPopUp();
    }
    //==========================================================

    //==========================================================
    /// <summary> 협상 팝업 </summary>
    public void NegotiateTalkPopUp()
    {
        BPlayerCardTBL faresultTbl = (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
        BPlayerCard barPlayerCard = null;

        BPlayerTBL faPlayerTbl = (BPlayerTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYER_TBL);
        BPlayer bPlayer = null;

        m_NegotiateTalkPopUp.SetActive(true);
        m_NegotiateTalkPopUp.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170205);
        SetCreateSelectFACard(m_NegotiateTalkPopUp, Singlton<FAManager>.I.m_FirstBidPlayerCardID);

        m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170206);
        m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("NowPrice").transform.Find("Price").GetComponent<UILabel>().text = Singlton<FAManager>.I.m_FirstBidPrice.ToString("#,##0");

        faresultTbl.FindFromTBL((uint)Singlton<FAManager>.I.m_FirstBidPlayerCardID, out barPlayerCard);

        // The card lookup result is not checked, so barPlayerCard must exist for
        // m_FirstBidPlayerCardID.
        if (faPlayerTbl.FindFromTBL(barPlayerCard.m_PlayerUID, out bPlayer) == false ) return;

        FANegotiation fa = BFANegotiationTBL.GetFANegotiation((int)(barPlayerCard.m_Kind), Singlton<FAManager>.I.m_FirstBidTableStep);
        if (fa == null) return;

        m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("Talk").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(BFAStringTBL.GetFAStringRandom(fa.m_StrGroup));

        m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("Count").gameObject.SetActive(true);
        m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("SelectButton_0").gameObject.SetActive(true);

        // When no retries are left, the count and SelectButton_0 are hidden and SelectButton_1
        // gets a different caption.
        if (Singlton<FAManager>.I.m_FirstBidReCount <= 0)
        {
            m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("Count").gameObject.SetActive(false);
            m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("SelectButton_0").gameObject.SetActive(false);
            m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("SelectButton_1").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170215);
        }
        else
        {
            m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("Count").GetComponent<UILabel>().text = String.Format(BCommonStringTBL.GetStringG(1170236), Singlton<FAManager>.I.m_FirstBidReCount);
            m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("SelectButton_0").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170256);
            m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("SelectButton_1").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170207);
        }

        m_NegotiateTalkPopUp.transform.Find("Frame").transform.Find("SelectButton_2").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1170208);
    }

    /// <summary>
    /// Accepting leads to select kind 4, which checks points against the first-bid price before
    /// sending negotiation request 3.
    /// </summary>
    public void OnNegotiateTalkPopUpOk()
    {
        SelectPopUp(4);
    }

    /// <summary>
    /// Declining leads to kind 2 (negotiation request 1) while retries remain, and to kind 3
    /// (request 2) once they run out.
    /// </summary>
    public void OnNegotiateTalkPopUpCancel()
    {
        if (Singlton<FAManager>.I.m_FirstBidReCount <= 0)
        {
            SelectPopUp(3);
        }
        else
        {
            SelectPopUp(2);
        }
    }
    //==========================================================

    //==========================================================
    /// <summary> 협상 결과 팝업 </summary>
    public void NegotiateSuccessPopUp()
    {
        m_NegotiateSuccessPopUp.SetActive(true);
        m_NegotiateSuccessPopUp.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000004);

        string playerName = SetCreateSelectFACard(m_NegotiateSuccessPopUp, Singlton<FAManager>.I.m_FirstBidPlayerCardID);

        m_NegotiateSuccessPopUp.transform.Find("Frame").transform.Find("Desc").GetComponent<UILabel>().text = playerName;

        m_NegotiateSuccessPopUp.transform.Find("Frame").transform.Find("OkButton").transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220340);
    }

    /// <summary>
    /// Each OK uses up one of m_FirstBidCountMax. While any remain, negotiation request 0 is sent
    /// for the next card; at zero the player's info is requested. For example, a count of 2
    /// requests once more, then asks for info.
    /// </summary>
    public void OnNegotiateSuccessPopUpOk()
    {
        m_NegotiateSuccessPopUp.SetActive(false);

        Singlton<FAManager>.I.m_FirstBidCountMax--;
        if (Singlton<FAManager>.I.m_FirstBidCountMax > 0)
        {
            m_Manager._REQ_FA_NEGOTIATION(0, Singlton<FAManager>.I.FirstBidFACardIdx());
        }
        else
        {
            m_Manager._REQ_FA_MYINFO(true);
        }
    }
    //==========================================================

    ////////////////////////////////////////////////////////////////////////////
    // OnBackButton
    public bool OnBackBtn()
    {
        // The OK and select popups are checked first because they open on top of the bid
        // calculator and the talk popup.
        if (m_OkPopUp.activeSelf == true)
        {
            OnOkPopUpOk();
            return false;
        }

        if (m_OkPopUpTitle.activeSelf == true)
        {
            OnOkPopUpTitleOk();
            return false;
        }

        if (m_SelectPopUp.activeSelf == true)
        {
            OnSelectPopUpClose();
            return false;
        }

        if (m_SelectPopUpTitle.activeSelf == true)
        {
            OnSelectPopUpTitleClose();
            return false;
        }

        if (m_StancePopUp.activeSelf == true)
        {
            // Back on the stance popup leaves the scene, the same as its button.
            OnClick_StancePopUpOk();
            return false;
        }

        if (m_BidPopUp.activeSelf == true)
        {
            OnBidPopUpCancel();
            return false;
        }

        if (m_BidCalcPopUp.activeSelf == true)
        {
            OnBidCalcPopUpCancel();
            return false;
        }

        // Back on the bid-fail popup acts as OK, so it also uses up one fail count.
        if (m_BidFailPopUp.activeSelf == true)
        {
            OnBidFailPopUpOk();
            return false;
        }

        // Back on the first negotiation popup moves forward to the talk popup instead of closing.
        if (m_NegotiateFirstPopUp.activeSelf == true)
        {
            OnNegotiateFirstPopUpOk();
            return false;
        }

        // Back on the talk popup acts as declining, which opens select kind 2 or 3.
        if (m_NegotiateTalkPopUp.activeSelf == true)
        {
            OnNegotiateTalkPopUpCancel();
            return false;
        }

        // Back on the success popup acts as OK and may send the next negotiation request.
        if (m_NegotiateSuccessPopUp.activeSelf == true)
        {
            OnNegotiateSuccessPopUpOk();
            return false;
        }

        if (m_ResultPopUp.activeSelf == true)
        {
            m_ResultPopUp.SetActive(false);
            return false;
        }

        return true;
    }
}
