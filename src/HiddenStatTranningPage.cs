/*
 * Lets the player put a coach item's hidden stat into one of three slots on a player card, then
 * sends the change through the team management scene manager. Initialize or Refresh draw the card
 * and its slots and filter the coach inventory by the card's role. OnclickItem picks or drops a
 * coach; a later slot click checks that coach against the card and calls selectSlot, which reaches
 * TryTranning through UpdataTranningState. TryTranning rejects TOP coaches from another team and
 * stats the card already has, then asks for confirmation before Tranning or StartTranning send
 * R_TEAM_PLAYERCARD_HIDDENSTAT. TargetCard, SelectHiddenStat and SelectSlot hold the state these
 * methods share.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The page is opened by Initialize and closed by EXIT, which deactivates its GameObject.
/// </summary>
public class HiddenStatTranningPage : MonoBehaviour
{
    public GameObject TargetPosition;
    [HideInInspector] public PlayerCardDisplay Target;
    public UILabel HiddenStatName;
    public UILabel HiddenStatInfomation;
    public UILabel HiddenStatCoachName;

    /// <summary>
    /// Each slot button must have children named "Lock", "GotoSprite" and "UnLock", looked up by
    /// name on every redraw. Index i here, in SlotInfo and in the card's hidden stat array all
    /// refer to the same slot.
    /// </summary>
    public UIButton[] SlotButton = new UIButton[3];
    public UILabel[] SlotInfo = new UILabel[3];
    public UIButton HiddenStatTranningButton;
    public GameObject SortGorup;
    public GameObject EmptyLabel;

    public UIButton PositionSortButton;
    public GameObject PositionSortGroup;

    public GameObject SelectGorup;

    public CoachInven CoachInven;

    public UILabel CoachCount;
    /// <summary>
    /// -1 means no slot is chosen; otherwise it holds 0 to 2. UpdataTranningState starts
    /// TryTranning only while this is set.
    /// </summary>
    private int SelectSlot = -1;

    [HideInInspector] public TeamManagement_EnchantUI Parents;
    private PlayerCard TargetCard;
    /// <summary>
    /// The coach item picked in the inventory, or null. selectSlot with an index of 0 or more,
    /// checkingPosition, Tranning and StartTranning all read it without a null check.
    /// </summary>
    private InvenData SelectHiddenStat;
    /// <summary>
    /// Holds the filter last chosen from the sort dropdown. Initialize and Refresh filter by the
    /// card's role without updating it.
    /// </summary>
    private COACHPOSITON sortCondition;
    COACHTRANNING_PAGE_TYPE nType = COACHTRANNING_PAGE_TYPE.TRANIING;

    void Awake()
    {
        // Creates the large player card display once and places it under TargetPosition. Settings
        // are reset so it takes the parent's position and scale.
        Target = (Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L")) as GameObject).GetComponent<PlayerCardDisplay>();
        Target.m_RootObj.transform.parent = TargetPosition.transform;
        Target.m_RootObj.transform.localScale = Vector3.one;
        Target.m_RootObj.transform.localPosition = Vector3.zero;
        GameObject pittingbutton = PositionSortGroup.transform.FindChild("PittingCoachButton").gameObject;
        GameObject battingbutton = PositionSortGroup.transform.FindChild("BattingCoachButton").gameObject;
        GameObject allbutton = PositionSortGroup.transform.FindChild("AllCoachButton").gameObject;

        // The first argument comes back to NoneActiveButton as _type and is cast to COACHPOSITON
        // there. The second is the string id used for the sort button's label.
        pittingbutton.GetComponent<CardInvenSortButton>().Initialize(0, 7000903, 2);
        battingbutton.GetComponent<CardInvenSortButton>().Initialize(1, 7000902, 1);
        allbutton.GetComponent<CardInvenSortButton>().Initialize(2, 7000918, 0);

        pittingbutton.GetComponent<CardInvenSortButton>().onClick = NoneActiveButton;
        battingbutton.GetComponent<CardInvenSortButton>().onClick = NoneActiveButton;
        allbutton.GetComponent<CardInvenSortButton>().onClick = NoneActiveButton;

        PositionSortGroup.SetActive(false);

        // Every inventory click is routed to OnclickItem.
        CoachInven.InvenClickDelegate(OnclickItem);
        EmptyLabel.SetActive(false);
        HiddenStatTranningButton.gameObject.SetActive(false);

        SelectGorup.SetActive(false);

    }

    public void Initialize(PlayerCard nInputTargetCard, TeamManagement_EnchantUI nIputsParents = null, int nInputOpenSlot = -1)
    {

        this.gameObject.SetActive(true);
        // A parent is stored only when both arguments are given. Otherwise the previous Parents
        // stays and the page switches to the DETAILE type.
        if (nIputsParents != null && nInputTargetCard != null)
        {
            TargetCard = nInputTargetCard;
            Parents = nIputsParents;
        }
        else
        {
            TargetCard = nInputTargetCard;
            nType = COACHTRANNING_PAGE_TYPE.DETAILE;
        }
        SelectHiddenStat = null;

        // The true argument makes settingUI draw the card as well as its slots. If the card has no
        // open slot, settingUI calls EXIT, which clears TargetCard, and the return below stops
        // here.
        settingUI(true);
        if (TargetCard == null) return;

        CoachInven.RefreshInven(COACHPOSITON.NONE);

        // The inventory is filtered by the card's role: pitchers see pitching coaches and everyone
        // else sees batting coaches. The NONE refresh comes first.
        if (TargetCard.IsPitcher())
        {
            CoachInven.RefreshInven(COACHPOSITON.PITCHING);
        }
        else
        {
            CoachInven.RefreshInven(COACHPOSITON.BATTING);
        }
        (GlobalData.GetGameManager() as TeamManagementSceneManager).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.COACH);
        // Passing -1 redraws every slot from the card's own stats and clears the preview labels,
        // because SelectHiddenStat was just set to null.
        selectSlot(-1);

        int nCurCnt = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();
        int nMaxCnt = 40;
        // With 12 coaches, for example, this shows " ( 12  / 40 )". The limit of 40 is fixed here.
        CoachCount.text = " ( " + nCurCnt.ToString() + "  / " + nMaxCnt.ToString() + " )";

        HiddenStatInfomation.text = BCommonStringTBL.GetStringG(7000920);
        SortGorup.SetActive(false);

        // Shows the "UnLock" marker on the slot given by the caller. initSlot, which EXIT calls,
        // hides these markers again.
        if (nInputOpenSlot != -1)
        {
            GameObject openSlot = SlotButton[nInputOpenSlot].transform.FindChild("UnLock").gameObject;
            openSlot.SetActive(true);
        }



    }

    public void Refresh()
    {

        // Every slot is locked first so that settingUI only reopens the slots the card still
        // reports as open.
        for (int i = 0; i < SlotButton.Length; i++)
        {
            settingSlotButton(i, false);
        }

        SelectHiddenStat = null;
  

        // This runs before settingUI, so it needs TargetCard. If the page was already closed,
        // selectSlot logs an error and only resets the labels.
        selectSlot(-1);
        settingUI();
        if (TargetCard == null) return;

  
        CoachInven.RefreshInven(COACHPOSITON.NONE);

        if (TargetCard.IsPitcher())
        {
            CoachInven.RefreshInven(COACHPOSITON.PITCHING);
        }
        else
        {
            CoachInven.RefreshInven(COACHPOSITON.BATTING);
        }


        int nCurCnt = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();
        int nMaxCnt = 40;
        CoachCount.text = " ( " + nCurCnt.ToString() + "  / " + nMaxCnt.ToString() + " )";

        SortGorup.SetActive(false);



    }

    /// <summary>
    /// Without IsInitialize, the card picture is left as it is and only the slots are redrawn.
    /// </summary>
    void settingUI(bool IsInitialize = false)
    {
        if (IsInitialize)
        {
            Target.DisplayPlayerCard(TargetCard, PLAYERCARD_L_BACKTYPE.POSITION);
            Target.m_RootObj.SetActive(true);

        }


        // An empty list means the card has no unlocked slot, and the page closes. The method stops
        // after EXIT, since TargetCard is null from then on.
        List<int> nOpenSlot = TargetCard.GetOpenHiddenStat();
        if (nOpenSlot.Count == 0)
        {
            Debug.LogError("ERROR NO HAVE HIDDEN STAT");
            EXIT();
            return;
        }

        // The false literal picks the bool overload and locks every slot. The int overload below
        // then reopens slots by list position, so list entry i controls slot i.
        for (int i = 0; i < SlotButton.Length; i++)
        {
            settingSlotButton(i, false);
        }

        for (int i = 0; i < nOpenSlot.Count; i++)
        {
            settingSlotButton(i, nOpenSlot[i]);
        }

        // A stored value above 1 counts as a stat; 0 and 1 both mean empty. For example, {0, 5, 1}
        // names only slot 1 and clears the sprite of slots 0 and 2. The array is indexed into the
        // three-element UI arrays, so it may hold at most three entries.
        int[] nHiddenStat = TargetCard.GetHiddenStatArray();

        for (int i = 0; i < nHiddenStat.Length; i++)
        {
            if (nHiddenStat[i] > 1)
            {
                BHiddenStat hiddenStat = BHidden_StatTBL.GetHiddenStat(nHiddenStat[i]);
                SlotInfo[i].text = BCommonStringTBL.GetStringG(hiddenStat.HiddenStatNameString);
                SlotButton[i].normalSprite = "myteam_09_open";
            }
            else
            {
                SlotButton[i].normalSprite = string.Empty;
            }
        }
        

    }

    /// <summary>
    /// Resets the slot UI and the shared state, then hides the page. The coach inventory's item
    /// states are not changed here.
    /// </summary>
    public void EXIT()
    {
        Target.m_RootObj.SetActive(false);
        for (int i = 0; i < SlotButton.Length; i++)
        {
            settingSlotButton(i, false);
        }

        TargetCard = null;
        SelectHiddenStat = null;


        initSlot();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the slot's selection marker and shows the lock whenever the button is disabled.
    /// </summary>
    void settingSlotButton(int nInputIndex, bool nActive)
    {
        GameObject LockSprite = SlotButton[nInputIndex].transform.FindChild("Lock").gameObject;
        GameObject goToSprite = SlotButton[nInputIndex].transform.FindChild("GotoSprite").gameObject;
        goToSprite.SetActive(false);
        LockSprite.SetActive(!nActive);

        SlotButton[nInputIndex].isEnabled = nActive;
    }
    /// <summary>
    /// A value of 0 locks the slot. Any other value unlocks it and shows a placeholder string as
    /// its label. The "GotoSprite" marker is not touched.
    /// </summary>
    void settingSlotButton(int nInputIndex, int nInputHiddenStatUID)
    {
        GameObject LockSprite = SlotButton[nInputIndex].transform.FindChild("Lock").gameObject;
        if(nInputHiddenStatUID == 0)
        {
            LockSprite.SetActive(true);
            SlotButton[nInputIndex].isEnabled = false;
        }
        else
        {
            LockSprite.SetActive(false);
            SlotInfo[nInputIndex].text = BCommonStringTBL.GetStringG(7001407);
            SlotButton[nInputIndex].isEnabled = true;
        }
        
    }

    void cleanSelectSprite()
    {
        for (int i = 0; i < SlotButton.Length; i++)
        {
            GameObject goToSprite = SlotButton[i].transform.FindChild("GotoSprite").gameObject;
            goToSprite.SetActive(false);
        }
    }




    /// <summary>
    /// With no coach picked, a click only previews the slot's current stat and marks it. With a
    /// coach picked, the slot is chosen only if checkingPosition accepts the coach; otherwise
    /// nothing else happens, and only a TOP coach from the wrong team gets a popup.
    /// </summary>
    public void OnClickSlotOne()
    {
        cleanSelectSprite();

        if (SelectHiddenStat == null)
        {
            haveHiddenStatInfo(0);
            GameObject goToSprite = SlotButton[0].transform.FindChild("GotoSprite").gameObject;
            goToSprite.SetActive(true);
            SelectGorup.SetActive(false);

            return;
        }

        if (!checkingPosition()) return;


        selectSlot(0);


    }

    /// <summary>
    /// Same as OnClickSlotOne, for slot index 1.
    /// </summary>
    public void OnclickSlotTwo()
    {
        cleanSelectSprite();
        if (SelectHiddenStat == null)
        {
            haveHiddenStatInfo(1);
            GameObject goToSprite = SlotButton[1].transform.FindChild("GotoSprite").gameObject;
            goToSprite.SetActive(true);
            SelectGorup.SetActive(false);
            return;
        }


        if (!checkingPosition()) return;


        selectSlot(1);
    }

    /// <summary>
    /// Same as OnClickSlotOne, for slot index 2.
    /// </summary>
    public void OnclickSlotThree()
    {
        cleanSelectSprite();
        if (SelectHiddenStat == null)
        {
            haveHiddenStatInfo(2);
            GameObject goToSprite = SlotButton[2].transform.FindChild("GotoSprite").gameObject;
            goToSprite.SetActive(true);
            SelectGorup.SetActive(false);
            return;
        }


        if (!checkingPosition()) return;


        selectSlot(2);



    }

    /// <summary>
    /// Clears all three slot labels and markers and sets SelectSlot to -1. The shared info text
    /// goes back to its default string. Lock states and sprites are left to settingUI.
    /// </summary>
    void initSlot()
    {
        for (int i = 0; i < SlotButton.Length; i++)
        {
            GameObject goToSprite = SlotButton[i].transform.FindChild("GotoSprite").gameObject;
            GameObject openSprite = SlotButton[i].transform.FindChild("UnLock").gameObject;
            openSprite.SetActive(false);
            goToSprite.SetActive(false);
            SlotInfo[i].text = string.Empty;
        }
        SelectSlot = -1;
        HiddenStatCoachName.text = string.Empty;
        HiddenStatName.text = string.Empty;
        HiddenStatInfomation.text = BCommonStringTBL.GetStringG(7000920);

    }

    /// <summary>
    /// For the chosen index, the slot label previews the selected coach's stat name, so
    /// SelectHiddenStat must be non-null. The slot click handlers return early when it is null.
    /// Every other slot is redrawn from the card and has its marker hidden. With -1, no slot
    /// matches and SelectHiddenStat is never read.
    /// </summary>
    void selectSlot(int nInputIndex)
    {
        if (TargetCard == null)
        {
            initSlot();
            Debug.LogError("SELECT SLOT ERROR");
            return;
        }

        int[] nHiddenStat = TargetCard.GetHiddenStatArray();
        for (int i = 0; i < SlotButton.Length; i++)
        {
            GameObject goSprite = SlotButton[i].transform.FindChild("GotoSprite").gameObject;
            if (nInputIndex == i)
            {
                // Chain used throughout the page: item id leads to an item table row, whose
                // EffectValue is a hidden stat id. That stat row gives the name strings and a
                // CoachUID, whose coach card gives Position, TeamNumber and NameString.
                ItemInfo selectItem = BItemTBL.GetItem(SelectHiddenStat.ItemUID);
                BHiddenStat currSelectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)selectItem.EffectValue);
                BCoachCard currSelectCoach = BHidden_CoachCardTBL.GetCoachCardInfo(currSelectItemHiddenStat.CoachUID);
                SlotInfo[i].text = BCommonStringTBL.GetStringG(currSelectItemHiddenStat.HiddenStatNameString);
            }
            else
            {


                if (i < nHiddenStat.Length)
                {
                    if (nHiddenStat[i] > 1)
                    {
                        BHiddenStat hiddenStat = BHidden_StatTBL.GetHiddenStat(nHiddenStat[i]);
                        SlotInfo[i].text = BCommonStringTBL.GetStringG(hiddenStat.HiddenStatNameString);
                        SlotButton[i].normalSprite = "myteam_09_open";
                    }
                    else
                    {
                        SlotButton[i].normalSprite = string.Empty;
                    }
                }

                goSprite.SetActive(false);

            }
        }
        SelectSlot = nInputIndex;

        // Once SelectSlot is set and a coach is picked, this leads straight into TryTranning.
        UpdataTranningState();

    }

    /// <summary>
    /// This is the confirm callback for replacing a stat. It returns the item to NORMAL and sends
    /// the request with card type, card id, item id, slot and stat id. The slot and stat id are
    /// narrowed to byte. SelectHiddenStat and SelectSlot are not cleared here.
    /// </summary>
    void Tranning(GameObject go)
    {
        ItemInfo selectItem = BItemTBL.GetItem(SelectHiddenStat.ItemUID);
        CoachInven.SetState(SelectHiddenStat, INVENCARDSTATE.NORMAL);
        (GlobalData.GetGameManager() as TeamManagementSceneManager).R_TEAM_PLAYERCARD_HIDDENSTAT((byte)TargetCard.GetCardType(), (int)TargetCard.GetUniqueID(), (int)SelectHiddenStat.ItemUniqueID, (byte)SelectSlot, (byte)selectItem.EffectValue);
    }


    /// <summary>
    /// Opens or closes the sort dropdown. Each dropdown button closes it again through
    /// NoneActiveButton.
    /// </summary>
    public void OnclickPositionSortButton()
    {
        bool nActive = PositionSortGroup.activeSelf;
        PositionSortGroup.SetActive(!nActive);

    }

    /// <summary>
    /// The label is always updated, but the inventory is refiltered only when the chosen type
    /// differs from sortCondition. The log line uses Debug.LogError.
    /// </summary>
    void NoneActiveButton(int _type, uint _string)
    {
        Debug.LogError("_type : " + _type.ToString() + "_string" + BCommonStringTBL.GetStringG(_string));
        PositionSortButton.Text = BCommonStringTBL.GetStringG(_string);
        if (_type != (int)sortCondition)
        {
            sortCondition = (COACHPOSITON)_type;
            CoachInven.RefreshInven(sortCondition);
        }

        PositionSortGroup.SetActive(false);

    }

    public void OnclickItem(InvenData nData)
    {
        // Items the inventory marks as DISABLE cannot be picked.
        if (CoachInven.IsThisState(nData, INVENCARDSTATE.DISABLE))
        {
            return;
        }


        // One click picks an item, a second click on the same item drops it, and a click on
        // another item moves the selection to that item.
        if (SelectHiddenStat == null)
        {
            SelectHiddenStat = nData;
            CoachInven.SetState(SelectHiddenStat, INVENCARDSTATE.SELECT);
        }
        else if (SelectHiddenStat == nData)
        {
            CoachInven.SetState(SelectHiddenStat, INVENCARDSTATE.NORMAL);
            SelectHiddenStat = null;
        }
        else
        {
            CoachInven.SetState(SelectHiddenStat, INVENCARDSTATE.NORMAL);
            SelectHiddenStat = nData;
            CoachInven.SetState(SelectHiddenStat, INVENCARDSTATE.SELECT);
        }

        // SelectSlot is set to -1 first, so the UpdataTranningState calls only preview the coach
        // and never start TryTranning. A coach is applied only through a later slot click.
        selectSlot(-1);
        UpdataTranningState();


    }

    /// <summary>
    /// There are three cases. With no coach, the info panel is cleared; a chosen slot at that point
    /// is logged as an error. With a coach and a slot, TryTranning runs. With a coach and no slot,
    /// the selection group shows the coach's stat name, description and coach name.
    /// </summary>
    void UpdataTranningState()
    {
        if (SelectHiddenStat == null)
        {
            SelectGorup.SetActive(false);
            HiddenStatCoachName.text = string.Empty;
            HiddenStatName.text = string.Empty;
            HiddenStatInfomation.text = BCommonStringTBL.GetStringG(7000920);
             if (SelectSlot != -1)
            {
                Debug.LogError("ERROR!!!!!");
            }

            return;
        }
        if (SelectSlot != -1)
        {
            TryTranning();
            return;
        }
        SelectGorup.SetActive(true);
        ItemInfo selectItem = BItemTBL.GetItem(SelectHiddenStat.ItemUID);
        BHiddenStat currSelectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)selectItem.EffectValue);
        BCoachCard currSelectCoach = BHidden_CoachCardTBL.GetCoachCardInfo(currSelectItemHiddenStat.CoachUID);

        HiddenStatName.text = BCommonStringTBL.GetStringG(currSelectItemHiddenStat.HiddenStatNameString);
        HiddenStatInfomation.text = BCommonStringTBL.GetStringG(currSelectItemHiddenStat.HIddenStatInfomationString);
        HiddenStatCoachName.text = BCommonStringTBL.GetStringG(currSelectCoach.NameString);
        

    }

    /// <summary>
    /// TOP coaches are judged only by checkTopCoach and show a popup when they fail. Other coaches
    /// must match the card's role: PITCHING for pitchers, BATTING for the rest. A mismatch returns
    /// false silently. The role comes from the display's m_PlayerCard, not from TargetCard.
    /// </summary>
    bool checkingPosition()
    {
        ItemInfo selectItem = BItemTBL.GetItem(SelectHiddenStat.ItemUID);
        BHiddenStat currSelectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)selectItem.EffectValue);
        BCoachCard currSelectCoach = BHidden_CoachCardTBL.GetCoachCardInfo(currSelectItemHiddenStat.CoachUID);
       if (currSelectCoach.Position == COACHPOSITON.TOP)
       {
           if (!checkTopCoach(selectItem))
           {
               GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),
                   BCommonStringTBL.GetStringG(7001561), false));
               return false;
           }
           else
           {
               return true;

           }

       }

        if (Target.m_PlayerCard.IsPitcher())
        {
            if (currSelectCoach.Position == COACHPOSITON.PITCHING)
            {
                return true;
            }
        }
        else
        {
            if (currSelectCoach.Position == COACHPOSITON.BATTING)
            {
                return true;
            }
        }

        return false;

    }

    /// <summary>
    /// For a slot holding a stat, this shows its name and description with a fixed coach-name
    /// string. For an empty slot it returns and leaves the previous texts in place.
    /// </summary>
    void haveHiddenStatInfo(int nInputSelectIndex)
    {
        int[] nHiddenStat = TargetCard.GetHiddenStatArray();
        if (nHiddenStat[nInputSelectIndex] > 1)
        {
            BHiddenStat hiddenStat = BHidden_StatTBL.GetHiddenStat(nHiddenStat[nInputSelectIndex]);
            HiddenStatName.text = BCommonStringTBL.GetStringG(hiddenStat.HiddenStatNameString);
            HiddenStatInfomation.text = BCommonStringTBL.GetStringG(hiddenStat.HIddenStatInfomationString);
            HiddenStatCoachName.text = BCommonStringTBL.GetStringG(7001408);
        }
        else
        {
            return;
        }
      
    }

    /// <summary>
    /// Called only through UpdataTranningState once both a slot and a coach are set. Each rejection
    /// shows a popup, then selectSlot(-1) and settingUI. Together these restore the slot that was
    /// showing the coach's preview name: settingUI puts the placeholder text back on open slots.
    /// </summary>
    void TryTranning()
    {
        if (SelectSlot != -1 && SelectHiddenStat != null)
        {
            int[] nHiddenStat = TargetCard.GetHiddenStatArray();

            ItemInfo selectItem = BItemTBL.GetItem(SelectHiddenStat.ItemUID);



            //전용 스킬 체크
            if (!checkTopCoach(selectItem))
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),
                                                           BCommonStringTBL.GetStringG(7001561), false));
                selectSlot(-1);
                settingUI();
                return;
            }

            bool nIsHave = false;
            // Checks exactly three entries, so the card's stat array must have at least three. A
            // coach whose stat the card already has in any slot is refused.
            for (int i = 0; i < 3; i++)
            {
                if (nHiddenStat[i] == selectItem.EffectValue)
                {
                    nIsHave = true;
                }
            }

            if (nIsHave)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),
                    BCommonStringTBL.GetStringG(7000911), false));
                selectSlot(-1);
                settingUI();
                return;
            }


            // An occupied slot asks whether to replace the old stat with the new one, using two
            // names in the format string. An empty slot asks with only the new name. Cancel in
            // either popup goes to noneselect.
            if (nHiddenStat[SelectSlot] > 1)
            {
                BHiddenStat currSelectItemHiddenStat = BHidden_StatTBL.GetHiddenStat(nHiddenStat[SelectSlot]);

                BHiddenStat selectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)selectItem.EffectValue);

                string SendMEssage = string.Format(BCommonStringTBL.GetStringG(7000912),
                    BCommonStringTBL.GetStringG(currSelectItemHiddenStat.HiddenStatNameString)
                                                 , BCommonStringTBL.GetStringG(selectItemHiddenStat.HiddenStatNameString));


                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                    BCommonStringTBL.GetStringG(220567),
                    SendMEssage,
                    false,
                    Tranning,
                    noneselect));



                return;

            }
            else
            {
                BHiddenStat SelectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)selectItem.EffectValue);
                string SendMEssage = string.Format(
                    BCommonStringTBL.GetStringG(7001409),
                    BCommonStringTBL.GetStringG(SelectItemHiddenStat.HiddenStatNameString));


                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                  BCommonStringTBL.GetStringG(220567),
                  SendMEssage,
                  false,
                  StartTranning,
                  noneselect));

            }



        }
        else
        {
            // Logs an error and falls back to the no-slot state.
            Debug.LogError("ERRRRRROOOOOOO!!!!!!!");
            selectSlot(-1);
            UpdataTranningState();
        }



    }

    /// <summary>
    /// Cancel handler. Passing the current item back to OnclickItem takes its "same item" branch,
    /// which drops the selection and returns the item to NORMAL. initSlot and settingUI then reset
    /// SelectSlot, the labels and the slot locks.
    /// </summary>
    void noneselect(GameObject go)
    {
        OnclickItem(SelectHiddenStat);
        initSlot();
        settingUI();
    }


    /// <summary>
    /// Confirm handler for an empty slot. The slot is checked again when the user confirms: if it
    /// now holds a stat, a replace popup with no cancel callback is shown and Tranning runs.
    /// Otherwise the request is sent directly, as in Tranning.
    /// </summary>
    void StartTranning(GameObject go)
    {
        int[] nHiddenStat = TargetCard.GetHiddenStatArray();

        ItemInfo selectItem = BItemTBL.GetItem(SelectHiddenStat.ItemUID);
        if (nHiddenStat[SelectSlot] > 1)
        {
            BHiddenStat currSelectItemHiddenStat = BHidden_StatTBL.GetHiddenStat(nHiddenStat[SelectSlot]);

            BHiddenStat selectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)selectItem.EffectValue);

            string SendMEssage = string.Format(BCommonStringTBL.GetStringG(7000912),
                BCommonStringTBL.GetStringG(currSelectItemHiddenStat.HiddenStatNameString)
                                             , BCommonStringTBL.GetStringG(selectItemHiddenStat.HiddenStatNameString));


            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                BCommonStringTBL.GetStringG(220567),
                SendMEssage,
                false,
                Tranning,
                null));



        }
        else
        {
            CoachInven.SetState(SelectHiddenStat, INVENCARDSTATE.NORMAL);
            (GlobalData.GetGameManager() as TeamManagementSceneManager).R_TEAM_PLAYERCARD_HIDDENSTAT((byte)TargetCard.GetCardType(), (int)TargetCard.GetUniqueID(), (int)SelectHiddenStat.ItemUniqueID, (byte)SelectSlot, (byte)selectItem.EffectValue);
        }
    }

    /// <summary>
    /// Non-TOP coaches always pass. A TOP coach passes only when its TeamNumber equals the team
    /// number loaded from the target card's card ID.
    /// </summary>
    bool checkTopCoach(ItemInfo nItemInfo)
    {
        BHiddenStat selectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)nItemInfo.EffectValue);
        BCoachCard currSelectItemHiddenStat = BHidden_CoachCardTBL.GetCoachCardInfo(selectItemHiddenStat.CoachUID);

        if (currSelectItemHiddenStat.Position != COACHPOSITON.TOP)
        {
            return true;
        }

        BPlayerCardBaseInfo TopPlayer = new BPlayerCardBaseInfo();
        TopPlayer.initialize(TargetCard.GetCardID());

        if (currSelectItemHiddenStat.TeamNumber == TopPlayer.GetTeamNo())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Follows TryTranning without the TOP check. Only an occupied slot asks for confirmation, with
    /// no cancel callback; an empty slot sends the request at once. Without a slot and a coach it
    /// does nothing.
    /// </summary>
    public void OnClickTranningTry()
    {

        if (SelectSlot != -1 && SelectHiddenStat != null)
        {
            int[] nHiddenStat = TargetCard.GetHiddenStatArray();

            ItemInfo selectItem = BItemTBL.GetItem(SelectHiddenStat.ItemUID);

            bool nIsHave = false;
            for (int i = 0; i < 3; i++)
            {
                if (nHiddenStat[i] == selectItem.EffectValue)
                {
                    nIsHave = true;
                }
            }

            if (nIsHave)
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567),
                    BCommonStringTBL.GetStringG(7000911), false));
                selectSlot(-1);
                UpdataTranningState();
                settingUI();
                return;
            }


            if (nHiddenStat[SelectSlot] > 1)
            {
                BHiddenStat currSelectItemHiddenStat = BHidden_StatTBL.GetHiddenStat(nHiddenStat[SelectSlot]);

                BHiddenStat selectItemHiddenStat = BHidden_StatTBL.GetHiddenStat((int)selectItem.EffectValue);

                string SendMEssage = string.Format(BCommonStringTBL.GetStringG(7000912),
                    BCommonStringTBL.GetStringG(currSelectItemHiddenStat.HiddenStatNameString)
                                                 , BCommonStringTBL.GetStringG(selectItemHiddenStat.HiddenStatNameString));


                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(
                    BCommonStringTBL.GetStringG(220567),
                    SendMEssage,
                    false,
                    Tranning));
                return;
            }

            CoachInven.SetState(SelectHiddenStat, INVENCARDSTATE.NORMAL);
            (GlobalData.GetGameManager() as TeamManagementSceneManager).R_TEAM_PLAYERCARD_HIDDENSTAT((byte)TargetCard.GetCardType(), (int)TargetCard.GetUniqueID(), (int)SelectHiddenStat.ItemUniqueID, (byte)SelectSlot, (byte)selectItem.EffectValue);
        }
    }
}
