/*
 * Lists the current lineup as a horizontally wrapping scroll of cards. EntryCard holds one row's
 * card, highlight state and position caption. EntryCardGroup keeps 150 such rows and recycles
 * seven item views over them through UIWrapContent. RefreshInven takes the pitcher or batter
 * lineup from the tutorial's card manager when a tutorial is active and from the level manager
 * otherwise, writes each row's caption, fills the visible items and sets the wrap range. As the
 * list scrolls, OnInitializeItem rebinds a recycled item to the row at its real index, so the
 * rows, not the views, hold the state.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class EntryCard
{
    public PlayerCard card;
    public INVENCARDSTATE state;
    /// <summary>
    /// Caption text that is shown in the item's position label.
    /// </summary>
    public string position = string.Empty;
}

public class EntryCardGroup : MonoBehaviour
{
    /// <summary>
    /// Seven reusable views onto which the wrap content maps any number of rows.
    /// </summary>
    public CardInvenItem[] CardInvenItemList = new CardInvenItem[7];

    public float width;
    /// <summary>
    /// Preallocated in Awake and reused; entries beyond ncount keep data from earlier refreshes.
    /// </summary>
    List<EntryCard> CardList = new List<EntryCard>();

    public UIWrapContent content;
    public UIGrid grid;
    public UIScrollView panel;

    /// <summary>
    /// Number of rows filled by the last RefreshInven call; FindInvenCard searches only this many.
    /// </summary>
    int ncount;

    bool bcondition;

    void Awake()
    {
        // Hooked before the items exist, so the wrap content can call back into this group as soon
        // as it sorts.
        content.onInitializeItem = OnInitializeItem;
        grid = GetComponent<UIGrid>();

        for (int i = 0; i < CardInvenItemList.Length; i++)
        {
            CardInvenItemList[i] = ICreate.Create<CardInvenItem>(gameObject, "UI/TeamManagement/EntryCardItem");
            CardInvenItemList[i].transform.localPosition = new Vector3(width * i, CardInvenItemList[i].transform.localPosition.y, CardInvenItemList[i].transform.localPosition.z);
        }

        grid.Reposition();
        panel.ResetPosition();
        content.SortBasedOnScrollMovement();

        // RefreshInven writes row i for each lineup card, so a lineup can use at most these 150
        // rows.
        for (int i = 0; i < 150; i++)
        {
            CardList.Add(new EntryCard());
        }
    }

    public int FindInvenCard(PlayerCard card)
    {
        for (int i = 0; i < ncount; i++)
        {
            // Matches by reference, unlike CardInvenItemGroup, which compares unique IDs.
            if (CardList[i].card == card)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Stores the state on the row so that it survives recycling, then updates the visible item
    /// showing the same card, if there is one. A row that is off screen picks up the new state in
    /// OnInitializeItem.
    /// </summary>
    public void SetState(int idx, INVENCARDSTATE m_State)
    {
        CardList[idx].state = m_State;

        for (int i = 0; i < CardInvenItemList.Length; i++)
        {
            if (CardList[idx].card == CardInvenItemList[i].card)
            {
                CardInvenItemList[i].SetState(m_State);
                break;
            }
        }
    }

    public void InvenClickDelegate(Action<PlayerCard> action)
    {
        for (int i = 0; i < CardInvenItemList.Length; i++)
        {
            CardInvenItemList[i].ClickAction = action;
        }
    }

    public bool RefreshInven(TEAMMGR_INVENTYPE _eType, BATTER_TYPE eType = BATTER_TYPE.DH, bool _bcondition = true)
    {
        grid.Reposition();
        panel.ResetPosition();
        content.SortBasedOnScrollMovement();

        bcondition = _bcondition;

        // A temporary range set before the rows are rebuilt; SetContent replaces it below with 0
        // to count - 1.
        content.minIndex = -5;
        content.maxIndex = 0;

        // Only the pitcher and batter lineup types assign this list.
        PlayerCard[] tCardList = null;

        if (_eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out tCardList);
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out tCardList);
            }

            ncount = tCardList.Length;
        }
        else if(_eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out tCardList, eType);
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out tCardList, eType);
            }

            ncount = tCardList.Length;
        }

        for (int i = 0; i < tCardList.Length; i++)
        {
            CardList[i].card = tCardList[i];
            CardList[i].state = INVENCARDSTATE.NORMAL;

            if(_eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER)
            {
                   // Pitcher captions depend on the row index. Rows 0 to 4 get a number plus one
                   // string; for example, row 2 reads "3 " followed by string 220022. Rows 5 to 7
                   // share another string, and rows 8, 9 and 10 each get their own. Rows past 10
                   // keep their previous caption.
                   if(i < 5)
                    {
                        CardList[i].position = (i+1).ToString() + " " + BCommonStringTBL.GetStringG(220022);
                    }
                    else if (i < 8)
                    {
                        CardList[i].position = BCommonStringTBL.GetStringG(220023);
                    }
                    else if (i == 8)
                    {
                        CardList[i].position = BCommonStringTBL.GetStringG(1015101);
                    }
                    else if (i == 9)
                    {
                        CardList[i].position = BCommonStringTBL.GetStringG(1015102);
                    }
                    else if (i == 10)
                    {
                        CardList[i].position = BCommonStringTBL.GetStringG(1015103);
                    }

            }
            else
            {
                // The first nine batter rows show batting order and defensive position; for
                // example, row 0 reads "1 (" plus the position name plus ")". Card type 1 and DH
                // lineups use GetDefensePosition, and all other batters use GetNDHDefensePosition.
                // Rows from 9 onward share one string, read from the table fetched through the
                // level manager.
                if (i < 9)
                {
                    if (CardList[i].card.GetCardType() == 1)
                        CardList[i].position = (i + 1).ToString() + " (" + Utility.GetCardPositionName(tCardList[i].GetDefensePosition()) + ")";
                    else
                    {
                        if (eType == BATTER_TYPE.DH)
                            CardList[i].position = (i + 1).ToString() + " (" + Utility.GetCardPositionName(tCardList[i].GetDefensePosition()) + ")";
                        else
                            CardList[i].position = (i + 1).ToString() + " (" + Utility.GetCardPositionName(tCardList[i].GetNDHDefensePosition()) + ")";
                    }
                }
                else
                {
                    BCommonStringTBL tTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                    CardList[i].position = tTable.GetString(220024);
                }
            }
        }

        // UpdateInven fills at most seven items directly, and SetContent then lets the wrap
        // content reach the last row; for example, 12 cards give indices 0 to 11.
        UpdateInven(tCardList.Length);
        SetContent(tCardList.Length-1);

        if(Singlton<TutoManager>.I.GetActive())
        {
            if(Singlton<TutoManager>.I.GetTutoType() == eTutoType.ENTRY && _eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
            {
                // In the entry tutorial, a batter lineup is scrolled by a fixed offset.
                panel.MoveAbsolute(new Vector3(-1.5f,0,0));
            }
        }
        return true;
    }

    void SetContent(int ncount)
    {
        content.minIndex = 0;
        content.maxIndex = ncount;
    }

    void UpdateInven(int length)
    {
        for (int i = 0; i < CardInvenItemList.Length; i++)
        {
            CardInvenItemList[i].OnExit();
        }

        // count is the smaller of the item count and the row count, so a three-card lineup fills
        // three items and leaves four empty.
        int count = CardInvenItemList.Length;
        if (count > length)
            count = length;

        for(int i = 0; i < count; i++)
        {
            // Rows with a unique ID of 0 stay hidden, because every item was already cleared by
            // OnExit above.
            if (CardList[i].card.GetUniqueID() == 0)
            {
                continue;
            }

            CardInvenItemList[i].OnEnter(CardList[i].card, bcondition, CardList[i].state, false);
            // m_position must have been found in Awake or set in the prefab, or this assignment
            // throws.
            CardInvenItemList[i].m_position.text = CardList[i].position;

        }
    }

    /// <summary>
    /// wrapIndex picks the recycled view and realIndex picks the row; states stored through
    /// SetState are reapplied here.
    /// </summary>
    public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        CardInvenItemList[wrapIndex].OnEnter(CardList[realIndex].card, bcondition, CardList[realIndex].state, false);
        CardInvenItemList[wrapIndex].m_position.text = CardList[realIndex].position;
    }
}
