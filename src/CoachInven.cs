/*
 * Shows the player's coach cards in a scrolling grid made of a few recycled rows, each a
 * CoachInvenItemGroup of card slots. RefreshInven reloads every coach item into m_CardList. Sort
 * then filters and orders that list into m_ShowCardList by the stored position, fills the rows and
 * resets the NGUI grid, scroll view and wrap content. RefreshInven4Trade does the same filtering
 * without reloading. While scrolling, UIWrapContent calls OnInitializeItem to refill a row from
 * m_ShowCardList.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class CoachInven : MonoBehaviour
{
    /// <summary>
    /// All cards loaded by the last reload; m_ShowCardList holds the filtered, ordered subset that
    /// is laid out.
    /// </summary>
    private List<CoachInvenCard>	m_CardList	= new List<CoachInvenCard>();

    public GameObject m_List;
    public GameObject m_Grid;

    private			COACHPOSITON	mSortCondition;

    /// <summary>
    /// Size of m_ShowCardList at the last layout; OnInitializeItem treats it as the upper bound for
    /// card indices.
    /// </summary>
    private int mCardCount;

    public GameObject  m_EmptyLabel;

    /// <summary>
    /// Recycled rows; row 0's slot count is used as the width of every row.
    /// </summary>
    public CoachInvenItemGroup[] m_CardGroupList    = new CoachInvenItemGroup[4];
    private List<CoachInvenCard>	m_ShowCardList	= new List<CoachInvenCard>();

    void Awake ()
    {
        for (int i = 0; i < 40; ++i)
        {
            m_CardList.Add(new CoachInvenCard());
        }

        if (m_EmptyLabel != null)
            m_EmptyLabel.SetActive(false);
    }

    public int GetShowCardCount()
    {
        return m_ShowCardList.Count;
    }
    
    /// <summary>
    /// Matches with ==, first in the shown list, then through FindAllCard, so a hit may be an index
    /// into m_CardList rather than m_ShowCardList; -1 means neither list holds it.
    /// </summary>
    public int FindShowCard(InvenData nInputData)
    {
        for (int i = 0; i < m_ShowCardList.Count; ++i)
        {
            if (m_ShowCardList[i].mCard == nInputData)
            {
                return i;
            }
        }

        return FindAllCard(nInputData);
    }

    public int FindAllCard(InvenData nInputData)
    {
        for (int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_CardList[i].mCard == nInputData)
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// Updates the slot showing the card in any row, then every entry in both lists with the same
    /// ItemUniqueID. The false argument is the material flag, so a SELECT set here uses the plain
    /// select overlay in the slots.
    /// </summary>
    public void SetState(InvenData nInputData, INVENCARDSTATE nInputState)
    {
        CoachInvenCard tCard = new CoachInvenCard();

        for (int i = 0; i < m_CardGroupList.Length; ++i)
        {
            CoachInvenItem tItem = m_CardGroupList[i].FindInvenCard(nInputData);

            if (tItem != null)
                tItem.SetState(nInputState, false);
        }

        for ( int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_CardList[i].mCard.ItemUniqueID == nInputData.ItemUniqueID)
            {
                m_CardList[i].SetState(nInputState, false);
            }
        }

        for (int i = 0; i < m_ShowCardList.Count; ++i)
        {
            if (m_ShowCardList[i].mCard.ItemUniqueID == nInputData.ItemUniqueID)
            {
                m_ShowCardList[i].SetState(nInputState, false);
            }
        }
    }

    /// <summary>
    /// The first card in m_CardList with a matching ItemUniqueID decides; an unknown card gives
    /// false.
    /// </summary>
    public bool IsThisState(InvenData nInputData, INVENCARDSTATE nInputState)
    {
        for ( int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_CardList[i].mCard.ItemUniqueID == nInputData.ItemUniqueID)
            {
                return m_CardList[i].GetState() == nInputState ? true : false;
            }
        }

        return false;
    }

    public void InvenClickDelegate( Action<InvenData> action )
    {
        for (int i = 0; i < m_CardGroupList.Length; ++i)
        {
            m_CardGroupList[i].InvenClickDelegate(action);
        }
    }

    /// <summary>
    /// Stores the condition and does a full reload; always returns false, whatever ends up shown.
    /// </summary>
    public bool RefreshInven(COACHPOSITON nInputPosition)
    {
        mSortCondition  = nInputPosition;
        RefreshInven();
        return false;
    }

    /// <summary>
    /// Uses m_CardList as the last RefreshInven left it.
    /// </summary>
    public void RefreshInven4Trade(COACHPOSITON nInputPosition)
    {
        mSortCondition  = nInputPosition;

        if (m_ShowCardList.Count > 0)
            m_ShowCardList.Clear();

        m_ShowCardList  = InvenSortPosition4Trade(mSortCondition);
        mCardCount      = m_ShowCardList.Count;
        updateInven(mCardCount);
        m_Grid.GetComponent<UIGrid>().Reposition();
        m_List.GetComponent<UIScrollView>().ResetPosition();
        m_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();

        int tLen = m_CardList.Count;
        SetContent(tLen/m_CardGroupList[0].GetMaxCount());
    }

    public void RefreshInven()
    {
        defaultInvenSort();

        Sort();

        int tLen = m_CardList.Count;
        SetContent(tLen/m_CardGroupList[0].GetMaxCount());
    }

    /// <summary>
    /// Places cards from the top of m_ShowCardList, at most rows times slots (4 rows of 5 give 20).
    /// With 13 cards, row 0 takes cards 0 to 4, Show returns false on the fifth and tCount moves to
    /// row 1, and so on. Cards with ItemUniqueID 0 are skipped without using a slot.
    /// </summary>
    private void updateInven(int nInputLength)
    {
        for (int i = 0; i < m_CardGroupList.Length; ++i)
        {
            m_CardGroupList[i].HideAll();
        }

        int tMaxCard = m_CardGroupList.Length * m_CardGroupList[0].GetMaxCount();

        if (tMaxCard > nInputLength)
            tMaxCard = nInputLength;

        int tCount = 0;

        for (int i = 0; i < tMaxCard; ++i)
        {
            if (m_ShowCardList[i].mCard.ItemUniqueID == 0)
                continue;

            if (i < m_ShowCardList.Count )
            {
                if (m_CardGroupList[tCount].Show(m_ShowCardList[i].mCard, m_ShowCardList[i].GetState(), m_ShowCardList[i].GetIsMat()) == false)
                {
                    ++tCount;
                }
            }
        }
        
        m_Grid.GetComponent<UIWrapContent>().onInitializeItem = OnInitializeItem;
    }

    public void updateInven()
    {
        
    }

    /// <summary>
    /// SetContent makes wrap indices run from minIndex up to 0, so realIndex is zero or negative
    /// and its negation is the row number. With 5 slots, realIndex -2 maps to cards 10 to 14, and
    /// slots at or past mCardCount stay hidden. wrapIndex picks which recycled row is refilled.
    /// </summary>
    public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        m_CardGroupList[wrapIndex].HideAll();
        
        if (m_ShowCardList == null || m_ShowCardList.Count == 0)
            return;

        for (int i = 0; i < m_CardGroupList[0].GetMaxCount(); ++i)
        {
            int tIndex = (-realIndex * m_CardGroupList[0].GetMaxCount()) + i;

            if (tIndex < mCardCount && tIndex >= 0)
            {
                m_CardGroupList[wrapIndex].Show(m_ShowCardList[tIndex].mCard, 
                                                m_ShowCardList[tIndex].GetState(), 
                                                m_ShowCardList[tIndex].GetIsMat());
            }
        }
    }
    
    /// <summary>
    /// Rows are indexed downward from 0. For 12 cards and 5 slots, 12/5 rounds down to 2, giving
    /// minIndex -2; a result of 0, as with fewer than 5 cards, becomes -8.
    /// </summary>
    private void SetContent(int ncount)
    {
        m_Grid.GetComponent<UIWrapContent>().minIndex = -ncount;
        m_Grid.GetComponent<UIWrapContent>().maxIndex = 0;
        if (m_Grid.GetComponent<UIWrapContent>().minIndex == 0)
            m_Grid.GetComponent<UIWrapContent>().minIndex = -8;
    }

    /// <summary>
    /// Filters with the stored condition, lays out the rows, then resets grid, scroll position and
    /// wrap order in that sequence.
    /// </summary>
    public bool Sort()
    {
        if (m_ShowCardList.Count > 0)
            m_ShowCardList.Clear();

                m_ShowCardList = InvenSortPosition(mSortCondition);
        mCardCount = m_ShowCardList.Count;
        updateInven(mCardCount);
        m_Grid.GetComponent<UIGrid>().Reposition();
        m_List.GetComponent<UIScrollView>().ResetPosition();
        m_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();

        if (m_ShowCardList.Count == 0)
            return false; // 코치 없음

        return true;
    }

    /// <summary>
    /// Replaces m_CardList with the item manager's coach list and resets every kept card to NORMAL.
    /// Entries with ItemUniqueID 0 are dropped, and mDefaultIndex keeps the source position, so it
    /// can skip values (0, 2, 3 when entry 1 is empty).
    /// </summary>
    private void defaultInvenSort()
    {
        List<InvenData> tInvenData = new List<InvenData>();
        InvenData[] tReturnData = null;
        int tDataLen = 0;

        GlobalData.GetLevelManager().m_MyItemManager.GetCoachList(out tReturnData);

        if (tReturnData != null)
        {
            for (int i = 0; i < tReturnData.Length; ++i)
            {
                tInvenData.Add(tReturnData[i]);
            }
        }

        tDataLen = tInvenData.Count;

        if (m_CardList.Count > 0)
        {
            m_CardList.Clear();
        }
        
        for (int i = 0; i < tInvenData.Count; ++i)
        {
            CoachInvenCard tTempCard    = new CoachInvenCard();
            tTempCard.mCard             = tInvenData[i];
            tTempCard.mDefaultIndex     = i;
            if (tInvenData[i].ItemUniqueID == 0)
                continue;
            tTempCard.SetState(INVENCARDSTATE.NORMAL, false);
            m_CardList.Add(tTempCard);
        }
    }

    /// <summary>
    /// NONE keeps the current order. Otherwise m_CardList itself is reordered by InvenTOPSort, then
    /// TOP coaches and coaches of the requested position come first, followed by the other resolved
    /// coaches set to DISABLE. Cards whose item, hidden stat or coach lookup fails are left out.
    /// </summary>
    private List<CoachInvenCard> InvenSortPosition(COACHPOSITON nInputPosition)
    {
        List<CoachInvenCard> tList      = new List<CoachInvenCard>();
        List<CoachInvenCard> tDummyList = new List<CoachInvenCard>();

        if (nInputPosition == COACHPOSITON.NONE)
        {
            for (int i = 0; i < m_CardList.Count; ++i)
            {
                tList.Add(m_CardList[i]);
            }
        }
        else
        {
            m_CardList.Sort(new InvenTOPSort());

            for (int i = 0; i < m_CardList.Count; ++i)
            {
                ItemInfo            tInformation    = BItemTBL.GetItem(m_CardList[i].mCard.ItemUID);
                BHiddenStat         tStat           = tInformation != null ? BHidden_StatTBL.GetHiddenStat((int)tInformation.EffectValue) : null;
                BCoachCard tCoach              = null;

                if (tInformation != null && tStat != null)
                   tCoach          = BHidden_CoachCardTBL.GetCoachCardInfo(tStat.CoachUID);

                if (tCoach != null)
                {
                    if (tCoach.Position == COACHPOSITON.TOP)
                    {
                        tList.Add(m_CardList[i]);
                    }
                    else if (tCoach.Position == nInputPosition)
                    {
                        tList.Add(m_CardList[i]);
                    }
                    else
                    {
                        tDummyList.Add(m_CardList[i]);
                    }
                }
            }

            for (int i = 0; i < tDummyList.Count; ++i)
            {
                tDummyList[i].SetState(INVENCARDSTATE.DISABLE);
                tList.Add(tDummyList[i]);
            }
        }

        return tList;
    }
    
    /// <summary>
    /// Keeps m_CardList's order and takes only coaches of exactly the requested position, with no
    /// TOP exception and no disabled tail. Shows the empty label when nothing matches.
    /// </summary>
    private List<CoachInvenCard> InvenSortPosition4Trade(COACHPOSITON nInputPosition)
    {
        m_EmptyLabel.SetActive(false);
        List<CoachInvenCard> tList      = new List<CoachInvenCard>();

        if (nInputPosition == COACHPOSITON.NONE)
        {
            for (int i = 0; i < m_CardList.Count; ++i)
            {
                tList.Add(m_CardList[i]);
            }
        }
        else
        {
            for (int i = 0; i < m_CardList.Count; ++i)
            {
                ItemInfo            tInformation    = BItemTBL.GetItem(m_CardList[i].mCard.ItemUID);
                BHiddenStat         tStat           = tInformation != null ? BHidden_StatTBL.GetHiddenStat((int)tInformation.EffectValue) : null;
                BCoachCard tCoach              = null;

                if (tInformation != null && tStat != null)
                   tCoach          = BHidden_CoachCardTBL.GetCoachCardInfo(tStat.CoachUID);

                if (tCoach != null)
                {
                    if (tCoach.Position == nInputPosition)
                    {
                        tList.Add(m_CardList[i]);
                    }
                }
            }
        }

        if (tList.Count == 0)
        {
            m_EmptyLabel.SetActive(true);
        }

        return tList;
    }

    public bool IsState(InvenData nInputData, INVENCARDSTATE nInputState)
    {
        for ( int i = 0; i < m_CardList.Count; ++i)
        {
            if (m_CardList[i].mCard.ItemUniqueID == nInputData.ItemUniqueID)
            {
                return m_CardList[i].GetState() == nInputState ? true : false;
            }
        }

        return false;
    }
}

/// <summary>
/// Orders cards by coach position value, descending, since right is compared against left. Cards
/// whose table lookups do not resolve to a coach sort last.
/// </summary>
public class InvenTOPSort : IComparer<CoachInvenCard>
{
    /// <summary>
    /// Both sides go through the same item, hidden stat and coach lookups. int.MinValue puts an
    /// unresolved side below every real position, and comparing right to left sorts positions 3
    /// before 1.
    /// </summary>
    public int Compare(CoachInvenCard left, CoachInvenCard right)
    {
        ItemInfo            tInformation    = BItemTBL.GetItem(left.mCard.ItemUID);
        BHiddenStat         tStat           = tInformation != null ? BHidden_StatTBL.GetHiddenStat((int)tInformation.EffectValue) : null;
        BCoachCard tCoach              = tStat != null ? BHidden_CoachCardTBL.GetCoachCardInfo(tStat.CoachUID) : null;

        int tIndex1 = tCoach != null ? (int)tCoach.Position : int.MinValue;

        tInformation    = BItemTBL.GetItem(right.mCard.ItemUID);
        tStat           = tInformation != null ? BHidden_StatTBL.GetHiddenStat((int)tInformation.EffectValue) : null;
        tCoach          = tStat != null ? BHidden_CoachCardTBL.GetCoachCardInfo(tStat.CoachUID) : null;

        return (tCoach != null ? (int)tCoach.Position : int.MinValue).CompareTo(tIndex1);
    }
}
