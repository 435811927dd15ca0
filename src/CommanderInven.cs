/*
 * Builds the player's staff card inventory and shows it in a scrolling grid of recycled row
 * groups. defaultInvenSort gathers the equipped card and the inventory cards into m_CardList, and
 * gives each card a display state based on the page mode set by SettingPageFuntion. Sort then
 * filters that list by league or team into m_ShotCardList, orders it with one of the comparers at
 * the end of the file, and fills the row groups. OnInitializeItem refills a row whenever the wrap
 * content recycles it. SetState pushes one card's state into the groups and both lists, and
 * records the upgrade target that the material-mode rebuild reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CommanderInven : MonoBehaviour
{
    public GameObject m_List;
    public GameObject m_Grid;

    //UI Data

    public CommanderInvenItemGroup[]                m_CardGroupList = new CommanderInvenItemGroup[3];
    /// <summary>
    /// Every card with a nonzero unique ID, with its display state; rebuilt by defaultInvenSort.
    /// </summary>
    private List<CommanderInvenCard>                m_CardList = new List<CommanderInvenCard>();
    /// <summary>
    /// Filtered and ordered subset that is actually drawn. In the league and team filter branches
    /// it holds the same entry objects as m_CardList, so a state set through either list shows in
    /// both.
    /// </summary>
    private List<CommanderInvenCard>                m_ShotCardList = new List<CommanderInvenCard>();

    private SELECTCARDFUNCTION                      nSelectFunction;
    /// <summary>
    /// Starts at NOME, which the switch in defaultInvenSort does not handle, so cards stay NORMAL
    /// until SettingPageFuntion is called.
    /// </summary>
    private MANAGERPAGESTATE                        nPageState = MANAGERPAGESTATE.NOME;
    private INVEN_SORT                              nBasic = INVEN_SORT.DEFAULT;
    /// <summary>
    /// Starts at -1, so a first RefreshInven call with any real league or team is not skipped as
    /// unchanged.
    /// </summary>
    private int                                     mLeague = -1;
    private int                                     mTeamNummber = -1;
    /// <summary>
    /// Count of m_ShotCardList, taken in Sort; OnInitializeItem uses it as the upper bound for card
    /// indices.
    /// </summary>
    private int                                     mCardCount;
    private LEAGUE_DIVISION                         mDivision;

    //Mat Card
    private STAFFCARD_KIND                          mTargetKind;
    /// <summary>
    /// Captured by SetState when a card is selected under UPGRADE and read by defaultInvenSort
    /// under UPGRADEMAT, so the selection must come before the material list is rebuilt.
    /// </summary>
    private uint                                    mTargetCardUID;

    /// <summary>
    /// UPGRADE and UPGRADEMAT map to CHANGESTAT and every other function maps to APPOINTMENT; the
    /// change takes effect on the next defaultInvenSort.
    /// </summary>
    public void SettingPageFuntion(SELECTCARDFUNCTION nInputState)
    {
        nSelectFunction = nInputState;

        if (nSelectFunction == SELECTCARDFUNCTION.UPGRADE || nSelectFunction == SELECTCARDFUNCTION.UPGRADEMAT) nPageState = MANAGERPAGESTATE.CHANGESTAT;
        else nPageState = MANAGERPAGESTATE.APPOINTMENT; 
    }

    /// <summary>
    /// True only when the card has games left to play.
    /// </summary>
    private bool IsAbleApointmentCard( StaffCard nInputCard)
    {
        if (nInputCard.GetLimitNumberOfGames() > 0) return true;
        
        return false;
    }

    /// <summary>
    /// True only when the card's recharter count is above zero.
    /// </summary>
    private bool IsAbleRecartCard( StaffCard nInputCard)
    {
        if (nInputCard.GetRecharterCount() > 0) return true;

        return false;
    }

    /// <summary>
    /// The equipped card cannot be chosen for upgrade.
    /// </summary>
    private bool IsAbleUpgradeCard( StaffCard nInputCard)
    {
        if (GlobalData.GetLevelManager().m_MyTeamStaffCardManager.IsEqipStaffCard(nInputCard)) return false;
        
        return true;
    }

    /// <summary>
    /// A material card must be of the target's kind and must not be the equipped card.
    /// </summary>
    private bool IsAbleUpgradeMatCard( StaffCard nInputCard, STAFFCARD_KIND nInputKind)
    {
        if (nInputKind != nInputCard.GetKind()) return false;        
        if (GlobalData.GetLevelManager().m_MyTeamStaffCardManager.IsEqipStaffCard(nInputCard)) return false;
        
        return true;
    }

    public int GetShowCardCount()
    {
        return m_ShotCardList.Count;
    }

    /// <summary>
    /// Searches the shown list by reference first. If the card is not there, the result comes from
    /// FindAllCard and is an index into m_CardList rather than m_ShotCardList, or -1.
    /// </summary>
    public int FindShowCard(StaffCard nInputCard)
    {
        for ( int i = 0; i < m_ShotCardList.Count; i++)
        {
            if ( m_ShotCardList[i].mCard == nInputCard) return i;
        }

        return FindAllCard(nInputCard);
    }

    public int FindAllCard(StaffCard nInputCard)
    {
        for ( int i = 0; i < m_CardList.Count; i++)
        {
            if ( m_CardList[i].mCard == nInputCard) return i;
        }

        // Reached when the card is in neither list; the method logs the card and unique IDs and
        // returns -1.
        Debug.LogError("WTF No Have This Card  : " + nInputCard.GetCardID().ToString() + "    UID : " + nInputCard.GetUniqueID().ToString());

        return -1;
    }

    /// <summary>
    /// Matches by unique ID in the visible groups and in both lists. The groups hold only rows
    /// currently loaded, so an off-screen card gets its new state through its list entry and shows
    /// it when its row is next drawn.
    /// </summary>
    public void SetState(StaffCard nInputCard, INVENCARDSTATE nInputState, SELECTCARDFUNCTION nInputFunction, bool nIsMat = false)
    {   
        if (nInputFunction == SELECTCARDFUNCTION.UPGRADE && nInputState == INVENCARDSTATE.SELECT) 
        {
            mTargetKind = nInputCard.GetKind();
            mTargetCardUID = nInputCard.GetUniqueID();
        }

        CommanderInvenCard nInvenCard = new CommanderInvenCard();

        for (int i = 0; i < m_CardGroupList.Length; i++)
        {
            CommanderInvenItem nGroup = m_CardGroupList[i].FindInvenCard(nInputCard);

            if ( nGroup != null)
            {
                nGroup.SetState(nInputState, nIsMat);
            }
        }

        for (int i = 0; i < m_CardList.Count; i++)
        {
            if ( m_CardList[i].mCard.GetUniqueID() == nInputCard.GetUniqueID())
            {
                m_CardList[i].SetState(nInputState, nIsMat);
            }
        }

        for (int i = 0; i < m_ShotCardList.Count; i++)
        {
            if ( m_ShotCardList[i].mCard.GetUniqueID() == nInputCard.GetUniqueID())
            {
                m_ShotCardList[i].SetState(nInputState, nIsMat);
            }
        }
    }

    /// <summary>
    /// Looks only in m_CardList and only at the first entry with a matching unique ID; returns
    /// false when there is no such entry.
    /// </summary>
    public bool IsThisState(StaffCard nInputCard, INVENCARDSTATE nInputState)
    {
        for (int i = 0; i < m_CardList.Count; i++)
        {
            if ( m_CardList[i].mCard.GetUniqueID() == nInputCard.GetUniqueID())
            {
                return m_CardList[i].GetState() == nInputState ? true  : false;
            }
        }

        return false;
    }

    /// <summary>
    /// Each group creates its slots on demand here, so the action reaches every slot even before
    /// the first fill.
    /// </summary>
    public void InvenClickDelegate(Action<StaffCard> action)
    {
        for (int i = 0; i < m_CardGroupList.Length; i++)
        {
            m_CardGroupList[i].InvenClickDelegate(action);
        }
    }
    
    /// <summary>
    /// If the sort, league and team all match the last call, nothing is rebuilt.
    /// </summary>
    public bool RefreshInven(INVEN_SORT nInputBasic, int nInputLeague, int nInputTeamNumber)
    {
        if ( nInputBasic == nBasic &&
             nInputLeague == mLeague &&
             nInputTeamNumber == mTeamNummber) return false;


        nBasic = nInputBasic;
        mLeague = nInputLeague;
        mTeamNummber = nInputTeamNumber;  

        RefreshInven();

        return false;
    }

    /// <summary>
    /// The order matters: defaultInvenSort rebuilds the full list, Sort filters it and fills the
    /// groups, and SetContent sizes the wrap range. The row count comes from m_CardList, not from
    /// the filtered list.
    /// </summary>
    public void RefreshInven()
    {
        defaultInvenSort();
        Sort();

        int length = m_CardList.Count;

        // For example, 23 cards at 5 per group gives 23 / 5 = 4 by integer division, so the rows
        // run from 0 down to -4.
        SetContent(length / m_CardGroupList[0].GetMaxCount());
    }
    
    /// <summary>
    /// Clears every group and then fills them from the start of m_ShotCardList, up to the lesser of
    /// the input length and the total slot capacity.
    /// </summary>
    private void updateInven(int nInputLength)
    {
        for (int i = 0; i < m_CardGroupList.Length; i++) 
            m_CardGroupList[i].HideAll();

        // With the default three groups of five, this caps the fill at 15 cards.
        int nMaxLength = m_CardGroupList.Length * m_CardGroupList[0].GetMaxCount();

        if ( nMaxLength > nInputLength) nMaxLength = nInputLength;

        int gnum = 0;
        for (int i = 0; i < nMaxLength; i++)
        {
            // Cards with unique ID 0 are skipped and take no slot.
            if (m_ShotCardList[i].mCard.GetUniqueID() == 0) continue;
            
            if ( i < m_ShotCardList.Count)
            {
                // Show returns false once a group's last slot is filled, and that moves filling on
                // to the next group.
                if ( !m_CardGroupList[gnum].Show(m_ShotCardList[i].mCard, m_ShotCardList[i].GetState(), m_ShotCardList[i].GetIsMat())) { gnum++; }
            }
        }

        // Later row refreshes are handed to OnInitializeItem whenever the wrap content recycles a
        // group.
        m_Grid.GetComponent<UIWrapContent>().onInitializeItem = OnInitializeItem;

    }
    public void updateInven()
    {

    }

	/// <summary>
	/// realIndex runs from minIndex up to 0, so negating it gives the row number. For example,
	/// realIndex -2 at five per row draws cards 10 to 14, and any index at or past mCardCount stays
	/// hidden.
	/// </summary>
	public void OnInitializeItem( GameObject go, int wrapIndex, int realIndex)
	{
		m_CardGroupList[wrapIndex].HideAll();

        if ( m_ShotCardList == null || m_ShotCardList.Count == 0) return;

        for ( int i = 0; i < m_CardGroupList[0].GetMaxCount(); i++ )
        {          
            int Length = -realIndex * m_CardGroupList[0].GetMaxCount() + i;

            if (Length < mCardCount && Length >= 0)
            {
                m_CardGroupList[wrapIndex].Show(m_ShotCardList[Length].mCard, m_ShotCardList[Length].GetState(), m_ShotCardList[Length].GetIsMat());
            }
        }
	}

    private void SetContent(int ncount)
    {
        // Rows are numbered downward from 0 to -ncount. When ncount is 0 because there are fewer
        // cards than one row holds, minIndex is set to -8 instead.
        m_Grid.GetComponent<UIWrapContent>().minIndex = -ncount;
        m_Grid.GetComponent<UIWrapContent>().maxIndex = 0;

        if (m_Grid.GetComponent<UIWrapContent>().minIndex == 0)
        {
            m_Grid.GetComponent<UIWrapContent>().minIndex = -8;
            
        }
    }

    /// <summary>
    /// Returns whether any card passed the filter.
    /// </summary>
    public bool Sort()
    {
        // The clear only matters for the branch that copies all cards; the filter branches replace
        // the list with a new one.
        if (m_ShotCardList.Count > 0) m_ShotCardList.Clear();

        // A team number of 0 means filter by league, and league 2 copies every card unfiltered;
        // any other team number filters by team.
        if (mTeamNummber == 0)
        {
            if (mLeague != 2)
            {
                m_ShotCardList = InvenSortLeague(mLeague);            
            }
            else
            {
                for (int i = 0; i < m_CardList.Count; i++)
                    m_ShotCardList.Add(m_CardList[i]);
            }
        }
        else
        {
            m_ShotCardList = InvenSortTeamNumber(mTeamNummber);
        }

        // Counted before sorting, so Sort(0, mCardCount, ...) covers the whole list; an INVEN_SORT
        // value with no case leaves the filtered order as is.
        mCardCount = m_ShotCardList.Count;

        switch (nBasic)
        {
            case INVEN_SORT.CLASS_HIGH :    m_ShotCardList.Sort(0, mCardCount, new CommanderInvenCardCompareHigh()); break;
            case INVEN_SORT.CLASS_LOW :     m_ShotCardList.Sort(0, mCardCount, new CommanderInvenCardCompareLow()); break;
            case INVEN_SORT.DEFAULT :       m_ShotCardList.Sort(0, mCardCount, new CommanderInvenCardCompareDefault()); break;
            case INVEN_SORT.LATELY :        m_ShotCardList.Sort(0, mCardCount, new CommanderInvenCardCompareLately()); break;
        }

        // Refills the groups, then resets the grid layout, the scroll position and the wrap
        // ordering against the new contents.
        updateInven(mCardCount);
        m_Grid.GetComponent<UIGrid>().Reposition();
        m_List.GetComponent<UIScrollView>().ResetPosition();
        m_Grid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();


        if ( m_ShotCardList.Count == 0) return false;

        return true;
    }

    /// <summary>
    /// The equipped card, when there is one, goes first, followed by the inventory cards in the
    /// order the manager returns them.
    /// </summary>
    private void defaultInvenSort()
    {
        List<StaffCard> nAllCard = new List<StaffCard>();

        int count = 0;

        StaffCard nCard = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetEqipStaffCard();

        if (nCard != null)
        {
            nAllCard.Add(nCard);
        }

        StaffCard[] nInventoryCardList;

        GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetInventoryStaffCardList(out nInventoryCardList);

        if ( nInventoryCardList != null)
        {
            for (int i = 0; i < nInventoryCardList.Length; i++)
                nAllCard.Add(nInventoryCardList[i]);
        }

        count = nAllCard.Count; 

        if (m_CardList.Count > 0)  m_CardList.Clear();

        for ( int i = 0; i < nAllCard.Count; i++)
        {
            CommanderInvenCard nNewData = new CommanderInvenCard();
            nNewData.mCard = nAllCard[i];
            // mDefaultIndex is the position in the combined list and is set before the unique-ID-0
            // skip, so skipped cards leave gaps in it.
            nNewData.mDefaultIndex = i;
            
            // Entries with unique ID 0 never enter m_CardList.
            if ( nAllCard[i].GetUniqueID() == 0) continue;
            
            nNewData.SetState(INVENCARDSTATE.NORMAL, false);

            switch (nPageState)
            {
                case MANAGERPAGESTATE.APPOINTMENT:
                {
                    break;
                }
                case MANAGERPAGESTATE.CHANGESTAT:
                {
                    if ( nSelectFunction == SELECTCARDFUNCTION.UPGRADE)
                    {
                        if( !IsAbleUpgradeCard(nNewData.mCard)) nNewData.SetState(INVENCARDSTATE.DISABLE, false);
                    }

                    if ( nSelectFunction == SELECTCARDFUNCTION.UPGRADEMAT)
                    {
                        // In material mode, a card whose kind differs from the upgrade target, or
                        // the equipped card, is disabled.
                        if( !IsAbleUpgradeMatCard(nNewData.mCard, mTargetKind)) nNewData.SetState(INVENCARDSTATE.DISABLE, false);

                        // Runs after the disable check, so the target card itself ends up as
                        // SELECT even though it would otherwise be disabled.
                        if (nNewData.mCard.GetUniqueID() == mTargetCardUID) nNewData.SetState(INVENCARDSTATE.SELECT, false);
                    }
                    break;
                }
            }

            m_CardList.Add(nNewData);
        }
    }

    /// <summary>
    /// Keeps cards whose BStaff row has the requested team number; cards with no BStaff row are
    /// dropped.
    /// </summary>
    private List<CommanderInvenCard> InvenSortTeamNumber(int nInputTeamNum)
    {
        List<CommanderInvenCard> nTeamIDList = new List<CommanderInvenCard>();

        BStaffTBL nBstaff = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;

        for ( int i = 0; i < m_CardList.Count; i++)
        {
            BStaff nCard = null;

            bool nBstaffCheck = nBstaff.FindFromTBL(m_CardList[i].mCard.GetStaffID(), out nCard);

            if ( nBstaffCheck && nCard.m_TeamNumber == nInputTeamNum)
            {
                nTeamIDList.Add(m_CardList[i]);
            }
        }

        return nTeamIDList;
    }

    /// <summary>
    /// Goes from card to BStaff row to TeamID row, and keeps the card when that team's league
    /// matches; a missing row at either step drops the card.
    /// </summary>
    private List<CommanderInvenCard> InvenSortLeague(int nInputLeague)
    {
        List<CommanderInvenCard> nLeagueIDList = new List<CommanderInvenCard>();

        TeamIDTBL nTeamID = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        BStaffTBL nBstaff = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;
        
        for ( int i = 0; i < m_CardList.Count; i ++ )
        {
            BStaff nCard = null;
            TeamID nBstaffTeamID = null;

            bool nBstaffCheck = nBstaff.FindFromTBL(m_CardList[i].mCard.GetStaffID(), out nCard);
            // The && means the TeamID lookup runs only after the BStaff row was found, so nCard is
            // never null when it is read here.
            bool nTeamIDCheck = nBstaffCheck && nTeamID.FindFromTBL((byte)nCard.m_TeamNumber, out nBstaffTeamID);

            if ( nBstaffCheck && nTeamIDCheck)
            {
                if ( nBstaffTeamID.m_League == nInputLeague)
                {
                    nLeagueIDList.Add(m_CardList[i]);
                }
            }
        }

        return nLeagueIDList;
    }

    /// <summary>
    /// Same lookup chain as InvenSortLeague, but keeps cards whose team division equals the
    /// requested division.
    /// </summary>
    private List<CommanderInvenCard> InvenSortDivision(LEAGUE_DIVISION nInputDivision)
    {
        TeamIDTBL nTeamID = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        BStaffTBL nBstaff = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;
        List<CommanderInvenCard> nLeagueIDList = new List<CommanderInvenCard>();

        for ( int i = 0; i < m_CardList.Count; i ++ )
        {
            BStaff nCard = null;
            TeamID nBstaffTeamID = null;

            bool nBstaffCheck = nBstaff.FindFromTBL(m_CardList[i].mCard.GetStaffID(), out nCard);
            bool nTeamIDCheck = nBstaffCheck && nTeamID.FindFromTBL((byte)nCard.m_TeamNumber, out nBstaffTeamID);

            if ( nBstaffCheck && nTeamIDCheck)
            {
                if ( nBstaffTeamID.m_Division == (int)nInputDivision)
                {
                    nLeagueIDList.Add(m_CardList[i]);
                }
            }
        }

        return nLeagueIDList;
    }

    /// <summary>
    /// Builds the result in three passes, adding cards whose team division mod 3 is 0, then 2, then
    /// 1, so the output is grouped in that order. A null input list returns an empty list. A failed
    /// table lookup logs an error and ends that whole pass with break, rather than skipping one
    /// card.
    /// </summary>
    private List<CommanderInvenCard> InvenSortLegueDivision( List<CommanderInvenCard> nInputList = null, int nInputLeague = 0, LEAGUE_DIVISION nInputDivision = 0)
    {
        TeamIDTBL nTeamID = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        BStaffTBL nBstaff = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;

        List<CommanderInvenCard> nLeagueIDList = new List<CommanderInvenCard>();
        
        if (nInputList != null)
        {
            for ( int i = 0; i < nInputList.Count; i ++ )
            {
                BStaff nCard = null;
                TeamID nBstaffTeamID = null;

                if ( !nBstaff.FindFromTBL(m_CardList[i].mCard.GetStaffID(), out nCard) )
                { 
                    Debug.LogError("InvenSortLegueDivision nBStaffTBL ERROR : " + m_CardList[i].mCard.GetCardID().ToString());
                    break;
                }

                if ( !nTeamID.FindFromTBL((byte)nCard.m_TeamNumber, out nBstaffTeamID) )
                { 
                    Debug.LogError("InvenSortLegueDivision nTeamIDTBL ERROR : " + nCard.m_TeamNumber.ToString());
                    break;
                }
                
                if ( (nBstaffTeamID.m_Division % 3) == 0)
                {
                    nLeagueIDList.Add(m_CardList[i]);
                }
            }

            for ( int i = 0; i < nInputList.Count; i ++ )
            {
                BStaff nCard = null;
                TeamID nBstaffTeamID = null;

                if ( !nBstaff.FindFromTBL(m_CardList[i].mCard.GetStaffID(), out nCard) )
                {
                    Debug.LogError("InvenSortLegueDivision nBStaffTBL ERROR : " + m_CardList[i].mCard.GetCardID().ToString());
                    break;
                }

                if ( !nTeamID.FindFromTBL((byte)nCard.m_TeamNumber, out nBstaffTeamID) )
                {
                    Debug.LogError("InvenSortLegueDivision nTeamIDTBL ERROR : " + nCard.m_TeamNumber.ToString());
                    break;
                }

                if ((nBstaffTeamID.m_Division % 3) == 2)
                {
                    nLeagueIDList.Add(m_CardList[i]);
                }
            }

            for ( int i = 0; i < nInputList.Count; i ++ )
            {
                BStaff nCard = null;
                TeamID nBstaffTeamID = null;

                if ( !nBstaff.FindFromTBL(m_CardList[i].mCard.GetStaffID(), out nCard) )
                {
                    Debug.LogError("InvenSortLegueDivision nBStaffTBL ERROR : " + m_CardList[i].mCard.GetCardID().ToString());
                    break;
                }

                if ( !nTeamID.FindFromTBL((byte)nCard.m_TeamNumber, out nBstaffTeamID) )
                {
                    Debug.LogError("InvenSortLegueDivision nTeamIDTBL ERROR : " + nCard.m_TeamNumber.ToString());
                    break;
                }

                if ((nBstaffTeamID.m_Division % 3) == 1)
                {
                    nLeagueIDList.Add(m_CardList[i]);
                }
            }
        }

        return nLeagueIDList;
    }
}

/// <summary>
/// Orders higher card kind first, and within the same kind the higher team number first. If any
/// needed table row is missing, the two cards compare as equal. The tables are fetched once, when
/// the comparer is constructed.
/// </summary>
public class CommanderInvenCardCompareHigh : IComparer<CommanderInvenCard>
{
    BStaffCardTBL nBStaffCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
    BStaffTBL nBStaffTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;

    public int Compare(CommanderInvenCard left, CommanderInvenCard right)
    {
        BStaffCard nLeftCard; BStaffCard nRightCard;
        BStaff nLeftStaff; BStaff nRightStaff;
        
        if (!nBStaffCardTBL.FindFromTBL(left.mCard.GetCardID(), out nLeftCard)) return 0;
        if (!nBStaffCardTBL.FindFromTBL(right.mCard.GetCardID(), out nRightCard)) return 0;

        if ( nLeftCard.m_Kind == nRightCard.m_Kind)
        {
            if (!nBStaffTBL.FindFromTBL(left.mCard.GetStaffID(), out nLeftStaff)) return 0;
            if (!nBStaffTBL.FindFromTBL(right.mCard.GetStaffID(), out nRightStaff)) return 0;

            return nRightStaff.m_TeamNumber.CompareTo(nLeftStaff.m_TeamNumber);
        }

        return nRightCard.m_Kind.CompareTo(nLeftCard.m_Kind);
    }
}

/// <summary>
/// The exact reverse of CommanderInvenCardCompareHigh: lower kind first, then lower team number,
/// and a missing row compares as equal.
/// </summary>
public class CommanderInvenCardCompareLow : IComparer<CommanderInvenCard>
{
    BStaffCardTBL nBStaffCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
    BStaffTBL nBStaffTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;

    public int Compare(CommanderInvenCard left, CommanderInvenCard right)
    {
        BStaffCard nLeftCard; BStaffCard nRightCard;
        BStaff nLeftStaff; BStaff nRightStaff;

        if (!nBStaffCardTBL.FindFromTBL(left.mCard.GetCardID(), out nLeftCard)) return 0;
        if (!nBStaffCardTBL.FindFromTBL(right.mCard.GetCardID(), out nRightCard)) return 0;

        if ( nLeftCard.m_Kind == nRightCard.m_Kind)
        {
            if (!nBStaffTBL.FindFromTBL(left.mCard.GetStaffID(), out nLeftStaff)) return 0;
            if (!nBStaffTBL.FindFromTBL(right.mCard.GetStaffID(), out nRightStaff)) return 0;

            return nLeftStaff.m_TeamNumber.CompareTo(nRightStaff.m_TeamNumber);
        }

        return nLeftCard.m_Kind.CompareTo(nRightCard.m_Kind);
    }
}



/// <summary>
/// Ascending unique ID.
/// </summary>
public class CommanderInvenCardCompareDefault : IComparer<CommanderInvenCard>
{
    public int Compare(CommanderInvenCard left, CommanderInvenCard right)
    {
        return ( left.mCard.GetUniqueID().CompareTo(right.mCard.GetUniqueID()) );
    }
}

/// <summary>
/// Descending unique ID, so the highest unique IDs come first.
/// </summary>
public class CommanderInvenCardCompareLately : IComparer<CommanderInvenCard>
{
    public int Compare(CommanderInvenCard left, CommanderInvenCard right)
    {
        return ( right.mCard.GetUniqueID().CompareTo(left.mCard.GetUniqueID()) );
    }
}
