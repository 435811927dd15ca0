/*
 * Keeps the local team's player cards in four arrays: equipped batters (15 slots once built),
 * equipped pitchers (11 slots), and batter and pitcher inventories whose allocated length is
 * separate from the usable and filled counts. Cards come either from team tables through
 * SetDefaultMyTeamData or CreateDefaultTeamData, or from the server through InitPlayerCard
 * followed by one CreateCard call per card, after which MakeEmptySlotLineUp can fill missing
 * positions. Lineup edits swap card references between the arrays and rewrite batting orders and
 * defense positions. An equipped pitcher whose NDH batting order is 8 is also stored in batter
 * slot 14, so one object can sit in both lists. Other methods look up cards by unique or card ID,
 * reset or sum records, and apply item-use replies read from the reader held by NETMANAGER.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyTeamPlayerCardManager
{
    /// <summary>
    /// Network manager whose reader _OnRecvPacket consumes; it is only set through _SetNetManager,
    /// so that call must come before any packet is handled here.
    /// </summary>
    s_NetManager NETMANAGER;

    /// <summary>
    /// Team deck state owned by this manager and cleared together with the cards in Clear.
    /// </summary>
    public TeamDeckManager m_TeamDeckManager = new TeamDeckManager();

    //My Team Data
    private byte m_MyTeamID = 0;
    /// <summary>
    /// Team totals rebuilt from scratch by CalcMyTeamRecord and handed out by reference through
    /// GetMyTeamRecord, so callers see later recalculations without asking again.
    /// </summary>
    private PlayerRecord m_TeamRecord = new PlayerRecord();
    /// <summary>
    /// Set to true by EndLoaded, SetDefaultMyTeamData, CreateDefaultTeamData and the fallback
    /// branch of CreateCard; no method in this class sets it back to false, including Clear.
    /// </summary>
    private bool m_bIsDataLoaded = false;

    // 장착 선수 목록, 인벤토리 취득 선수 목록
    private PlayerCard[] m_EquipBatterCardList;
    /// <summary>
    /// Equipped arrays indexed by slot: batter slots 0-8 are read as starters and 9-13 as
    /// substitutes, and slot 14 can hold a pitcher object shared with the pitcher list. Pitcher
    /// slots 0-4 form the rotation read by GetStartingPitcherList and 5-10 are the substitutes read
    /// by GetSubPitcherList.
    /// </summary>
    private PlayerCard[] m_EquipPitcherCardList;

    private PlayerCard[] m_InventoryBatterCardList;
    /// <summary>
    /// Inventory arrays are allocated larger than they are used; after InitPlayerCard only the
    /// first usable-count entries exist and the rest stay null until AddInvenSlotExtend creates
    /// them.
    /// </summary>
    private PlayerCard[] m_InventoryPitcherCardList;

    /// <summary>
    /// Usable slot count taken from personal data; loops that walk the inventory stop here, so
    /// entries past it are ignored even if allocated.
    /// </summary>
    private int m_BatterInvenSlotCount = 0;
    /// <summary>
    /// Allocated inventory size: 150 after InitPlayerCard, but 0 after Clear or after the
    /// table-based builders, which allocate 50 entries without setting it.
    /// </summary>
    private int m_BatterInvenSlotCountMax = 0;
    private int m_PitcherInvenSlotCount = 0;
    private int m_PitcherInvenSlotCountMax = 0;

    /// <summary>
    /// Number of filled inventory entries, packed from index 0: CreateCard appends at this index
    /// and the Refresh methods shift entries down and decrement it.
    /// </summary>
    private int m_InvenBatterLastSlotIndex = 0;
    private int m_InvenPitcherLastSlotIndex = 0;

    // 강화 선수 정보
    PLAYERCARD_SLOT_TYPE m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
    /// <summary>
    /// Enchant target as a slot type plus index; ePCT_NONE with -1 means no target is selected.
    /// </summary>
    int m_EnchantTargetCardSlotIndex = -1;

    public bool IsLoaded()
    {
        return m_bIsDataLoaded;
    }

    public void EndLoaded()
    {
        m_bIsDataLoaded = true;
    }


    /// <summary>
    /// Clears each equipped card object in place rather than replacing it, so the arrays keep their
    /// length and any outside references now point at empty cards; nothing happens when the arrays
    /// were never built.
    /// </summary>
    public void ClearLineUp()
    {
        if (m_EquipBatterCardList != null)
        {
            for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
            {
                m_EquipBatterCardList[count].Clear();
            }
        }

        if (m_EquipPitcherCardList != null)
        {
            for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
            {
                m_EquipPitcherCardList[count].Clear();
            }
        }
    }

    /// <summary>
    /// Zeroes the usable, maximum and filled inventory counters, clears the equipped card objects
    /// in place and resets the team deck; the arrays themselves are kept, so later Init calls on
    /// equipped slots reuse the same objects.
    /// </summary>
    public void Clear()
    {
        m_BatterInvenSlotCount = 0;
        m_PitcherInvenSlotCount = 0;

        m_BatterInvenSlotCountMax = 0;
        m_PitcherInvenSlotCountMax = 0;

        m_InvenBatterLastSlotIndex = 0;
        m_InvenPitcherLastSlotIndex = 0;

        if (m_EquipBatterCardList != null)
        {
            for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
            {
                m_EquipBatterCardList[count].Clear();
            }
        }

        if (m_EquipPitcherCardList != null)
        {
            for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
            {
                m_EquipPitcherCardList[count].Clear();
            }
        }

        if (m_InventoryBatterCardList != null)
        {
            for (int count = 0; count < m_BatterInvenSlotCount; ++count)
            {
                m_InventoryBatterCardList[count].Clear();
            }
        }

        if (m_InventoryPitcherCardList != null)
        {
            for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
            {
                m_InventoryPitcherCardList[count].Clear();
            }
        }

        m_TeamDeckManager.Clear();
    }

    /// <summary>
    /// Reports true as soon as any of batter slots 0-13 or pitcher slots 0-10 has a unique ID of 0
    /// or below; batter slot 14 is never checked. Both equipped arrays must already exist,
    /// otherwise the first access throws.
    /// </summary>
    public bool IsEmptyStartingPlayerCard()
    {
        for (int i = 0; i < 14; ++i)
        {
            if (m_EquipBatterCardList[i].GetUniqueID() <= 0)
                return true;
        }

        for (int i = 0; i < 11; ++i)
        {
            if (m_EquipPitcherCardList[i].GetUniqueID() <= 0)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Equipped counts are the array lengths, while inventory counts are the usable slot counts,
    /// not the filled count, so an inventory of 20 usable slots with 7 cards reports 20. Unknown
    /// types give 0.
    /// </summary>
    public int GetPlayerCardCount(PLAYERCARD_SLOT_TYPE type)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                return m_EquipBatterCardList.Length;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                return m_EquipPitcherCardList.Length;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                return m_BatterInvenSlotCount;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                return m_PitcherInvenSlotCount;
        }

        return 0;
    }

    /// <summary>
    /// Plain array access with no range check: an out-of-range index throws, an inventory index
    /// past the created entries can return null, and an unknown type returns null.
    /// </summary>
    public PlayerCard GetPlayerCard(PLAYERCARD_SLOT_TYPE type, int index)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                return m_EquipBatterCardList[index];

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                return m_EquipPitcherCardList[index];

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                return m_InventoryBatterCardList[index];

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                return m_InventoryPitcherCardList[index];
        }

        return null;
    }

    /// <summary>
    /// With DH, the result has 14 entries indexed by batting order, and slot 14 (the pitcher who
    /// bats without the DH) is ignored. Without DH the result has 15 entries indexed by non-DH
    /// batting order. An order above the list length is logged and skipped, and an index with no
    /// card stays null.
    /// </summary>
    public void GetEquipBatterCardList(out PlayerCard[] cardList, BATTER_TYPE etype)
    {
        if (etype == BATTER_TYPE.DH)
        {
            // The DH result is one entry shorter than the source list and the loop stops before
            // batter slot 14; each card is stored at its batting order, so a card in slot 3 with
            // batting order 0 ends up at cardList[0].
            cardList = new PlayerCard[m_EquipBatterCardList.Length - 1];
            // m_EquipBatterCardList.Length 15;
            for (int count = 0; count < m_EquipBatterCardList.Length - 1; ++count)
            {
                // Batting orders of 14 or more have no place in the 14-entry result and are
                // dropped silently, unlike the non-DH branch, which logs.
                if (m_EquipBatterCardList[count].GetBattingOrder() < 14)
                    cardList[m_EquipBatterCardList[count].GetBattingOrder()] = m_EquipBatterCardList[count];
            }
        }
        else
        {
            // Full length here so batter slot 14 also takes part; each card lands at its NDH
            // batting order, and two cards with the same order leave only the later slot's card in
            // place.
            cardList = new PlayerCard[m_EquipBatterCardList.Length];
            for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
            {
                if (m_EquipBatterCardList[count].GetNDHBattingOrder() > m_EquipBatterCardList.Length)
                {
                    Debug.LogError("GetEquipBatterCardList" + m_EquipBatterCardList[count].GetNDHBattingOrder() + "CardID:" + m_EquipBatterCardList[count].GetCardID());
                    continue;
                }
                cardList[m_EquipBatterCardList[count].GetNDHBattingOrder()] = m_EquipBatterCardList[count];
            }
        }
    }
    //팀원중에 선수가 중복되었는지 체크
    public bool CheckDuplicate(uint playerID)
    {
        // Compares each equipped card's duplicate ID with playerID across both equipped lists;
        // inventory cards never count, and a pitcher shared into batter slot 14 is simply checked
        // twice.
        for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
        {
            if (m_EquipBatterCardList[count].GetDuplicateID() == playerID)
            {
                return true;
            }
        }
        for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
        {
            if (m_EquipPitcherCardList[count].GetDuplicateID() == playerID)
            {
                return true;
            }
        }
        return false;
    }

    public void GetEquipPitcherCardList(out PlayerCard[] cardList)
    {
        // The returned array is new, but it holds the same PlayerCard objects, so changing a
        // returned card changes the manager's card while reordering the array does not affect the
        // lineup.
        cardList = new PlayerCard[m_EquipPitcherCardList.Length];
        for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
        {
            cardList[count] = m_EquipPitcherCardList[count];
        }
    }

    public void GetEquipBatterCardList(out PlayerCard[] cardList)
    {
        // Copies every batter slot, including slot 14 and any empty slots, in slot order rather
        // than batting order.
        cardList = new PlayerCard[m_EquipBatterCardList.Length];
        for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
        {
            cardList[count] = m_EquipBatterCardList[count];
        }
    }

    public void GetStartingPitcherCardList(out PlayerCard[] cardList, int rot)
    {
        // Result has 7 entries: entry 0 is the rotation starter at index rot, followed by pitcher
        // slots 5 onward; for rot = 2 that gives slots 2, 5, 6, 7, 8, 9, 10. rot must be a valid
        // pitcher index, and the other rotation starters are left out.
        cardList = new PlayerCard[7];
        cardList[0] = m_EquipPitcherCardList[rot];

        int cardListIndex = 1;
        for (int count = 5; count < m_EquipPitcherCardList.Length; ++count)
        {
            cardList[cardListIndex] = m_EquipPitcherCardList[count];
            ++cardListIndex;
        }
    }

    public void GetEquipPlayerList(out PlayerCard[] cardList)
    {
        // Gathers equipped batters then equipped pitchers, 26 cards with the usual sizes; a
        // pitcher shared into batter slot 14 appears twice, and inventory cards are not included.
        List<PlayerCard> tempList = new List<PlayerCard>();
        int count = m_EquipBatterCardList.Length + m_EquipPitcherCardList.Length + m_BatterInvenSlotCount + m_PitcherInvenSlotCount;
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            tempList.Add(m_EquipBatterCardList[i]);
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            tempList.Add(m_EquipPitcherCardList[i]);
        }
        cardList = tempList.ToArray();
    }

    public void GetEquipPlayerList(out List<PlayerCard> cardList)
    {
        cardList = new List<PlayerCard>();

        int count = m_EquipBatterCardList.Length + m_EquipPitcherCardList.Length + m_BatterInvenSlotCount + m_PitcherInvenSlotCount;

        // One base-info object is re-initialized for each batter's card ID and decides whether
        // that batter is skipped; pitcher-list entries are added without any such check.
        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();

        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            playerInfo.initialize(m_EquipBatterCardList[i].GetCardID());
            //DH이면 투수도 동시에 추가되므로 제외
            if (playerInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
                cardList.Add(m_EquipBatterCardList[i]);
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            cardList.Add(m_EquipPitcherCardList[i]);
        }
    }

    public void GetEquipPlayGamePlayerList(out List<PlayerCard> cardList)
    {
        cardList = new List<PlayerCard>();

        int count = m_EquipBatterCardList.Length + m_EquipPitcherCardList.Length + m_BatterInvenSlotCount + m_PitcherInvenSlotCount;

        // Same filtering as GetEquipPlayerList, and in addition a card is kept only when its today
        // record has a positive value: record index 2 for batters and record index 23 for
        // pitchers.
        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();

        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            var data = m_EquipBatterCardList[i].GetTodayRecord();

            playerInfo.initialize(m_EquipBatterCardList[i].GetCardID());
            //DH이면 투수도 동시에 추가되므로 제외
            if (playerInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
            {
                if (data.m_Record[2] > 0)
                    cardList.Add(m_EquipBatterCardList[i]);
            }
        }


        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            var data = m_EquipPitcherCardList[i].GetTodayRecord();

            if (data.m_Record[23] > 0)
                cardList.Add(m_EquipPitcherCardList[i]);
        }
    }

    public void GetAllCard(out PlayerCard[] cardList)
    {
        // Equipped slots are added without any emptiness check, while inventory entries within the
        // usable count are added only when their card ID is nonzero, so inventory gaps are
        // skipped.
        List<PlayerCard> tempList = new List<PlayerCard>();
        int count = m_EquipBatterCardList.Length + m_EquipPitcherCardList.Length + m_BatterInvenSlotCount + m_PitcherInvenSlotCount;
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            tempList.Add(m_EquipBatterCardList[i]);
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            tempList.Add(m_EquipPitcherCardList[i]);
        }
        if (m_BatterInvenSlotCount != 0)
        {
            for (int i = 0; i < m_BatterInvenSlotCount; ++i)
            {
                if (m_InventoryBatterCardList[i].GetCardID() != 0)
                {
                    tempList.Add(m_InventoryBatterCardList[i]);
                }
            }
        }

        if (m_PitcherInvenSlotCount != 0)
        {
            for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
            {
                if (m_InventoryPitcherCardList[i].GetCardID() != 0)
                {
                    tempList.Add(m_InventoryPitcherCardList[i]);
                }
            }
        }


        cardList = tempList.ToArray();
    }

    /// <summary>
    /// Builds one list for the chosen side (pitchers when bPitcher is true, its default) from the
    /// equipped slots and the nonzero inventory cards, then does a linear search by unique ID and
    /// stops at the first match.
    /// </summary>
    public bool DoIHaveThisCard(uint nInputCardUid, bool bPitcher = true)
    {
        bool bHaveThisCard = false;
        List<PlayerCard> arrCardList = new List<PlayerCard>();
        if (bPitcher)
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
            {
                arrCardList.Add(m_EquipPitcherCardList[i]);
            }
            if (m_PitcherInvenSlotCount != 0)
            {
                for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
                {
                    if (m_InventoryPitcherCardList[i].GetCardID() != 0)
                    {
                        arrCardList.Add(m_InventoryPitcherCardList[i]);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
            {
                arrCardList.Add(m_EquipBatterCardList[i]);
            }
            if (m_BatterInvenSlotCount != 0)
            {
                for (int i = 0; i < m_BatterInvenSlotCount; ++i)
                {
                    if (m_InventoryBatterCardList[i].GetCardID() != 0)
                    {
                        arrCardList.Add(m_InventoryBatterCardList[i]);
                    }
                }
            }
        }


        for (int i = 0; i < arrCardList.Count; ++i)
        {
            if (nInputCardUid == arrCardList[i].GetUniqueID())
            {
                bHaveThisCard = true;
                break;
            }
        }

        return bHaveThisCard;
    }

    /// <summary>
    /// Applies one optimizer placement: btCardType 0 searches batters and 1 searches pitchers,
    /// first the equipped list and then the filled inventory. The found card ends up at slot
    /// btSlotIndex with batting order btSlotIndex, NDH order btSlotIndex2 and both defense
    /// positions from the arguments. A unique ID found nowhere, or another card type, changes
    /// nothing.
    /// </summary>
    public void UpdateOptimizer(int nCardUniqueID, byte btCardType, byte btSlotIndex, byte btSlotIndex2, byte btPosition, byte btPosition2)
    {
        if (btCardType == 0) //Batter
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
            {
                if (m_EquipBatterCardList[i].GetUniqueID() == nCardUniqueID)
                {
                    // Already in the target slot, so only the order and position values are
                    // rewritten and no references move.
                    if (i == btSlotIndex)
                    {
                        m_EquipBatterCardList[i].SetBattingOrder(btSlotIndex);
                        m_EquipBatterCardList[i].SetNDHBattingOrder(btSlotIndex2);
                        m_EquipBatterCardList[i].SetDefensePosition(btPosition);
                        m_EquipBatterCardList[i].SetNDHDefensePosition(btPosition2);
                    }
                    else
                    {
                        // Swapping references puts the found card at btSlotIndex; the card moved
                        // back to slot i keeps its old order and position values. Example: found
                        // at slot 3 with target 7, slots 3 and 7 trade cards and the card now at 7
                        // receives the new values.
                        ChangeBatterEquipLineUp(i, btSlotIndex);
                        //스타팅 라인업에 추가
                        m_EquipBatterCardList[(int)btSlotIndex].SetBattingOrder(btSlotIndex);
                        m_EquipBatterCardList[(int)btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
                        m_EquipBatterCardList[(int)btSlotIndex].SetDefensePosition(btPosition);
                        m_EquipBatterCardList[(int)btSlotIndex].SetNDHDefensePosition(btPosition2);
                    }
                    return;
                }
            }
            // Only the filled part of the inventory is searched; ChangeBatterLineUp first gives
            // the incoming card the displaced card's values, which the following lines then
            // overwrite.
            for (int i = 0; i < m_InvenBatterLastSlotIndex; ++i)
            {
                if (m_InventoryBatterCardList[i].GetUniqueID() == nCardUniqueID)
                {
                    ChangeBatterLineUp(btSlotIndex, i);
                    // 장착 선수에 멋진 스텟 장착
                    m_EquipBatterCardList[(int)btSlotIndex].SetBattingOrder(btSlotIndex);
                    m_EquipBatterCardList[(int)btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
                    m_EquipBatterCardList[(int)btSlotIndex].SetDefensePosition(btPosition);
                    m_EquipBatterCardList[(int)btSlotIndex].SetNDHDefensePosition(btPosition2);
                    return;
                }
            }
        }

        if (btCardType == 1) //Pitcher
        {
            for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
            {
                if (m_EquipPitcherCardList[i].GetUniqueID() == nCardUniqueID)
                {
                    if (i == btSlotIndex)
                    {
                        m_EquipPitcherCardList[i].SetBattingOrder(btSlotIndex);
                        m_EquipPitcherCardList[i].SetNDHBattingOrder(btSlotIndex2);
                        m_EquipPitcherCardList[i].SetDefensePosition(btPosition);
                        m_EquipPitcherCardList[(int)btSlotIndex].SetNDHDefensePosition(btPosition2);
                    }
                    else
                    {
                        ChangePitcherEquipLineUp(i, btSlotIndex);
                        //스타팅 라인업에 추가
                        m_EquipPitcherCardList[(int)btSlotIndex].SetBattingOrder(btSlotIndex);
                        m_EquipPitcherCardList[(int)btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
                        m_EquipPitcherCardList[(int)btSlotIndex].SetDefensePosition(btPosition);
                        m_EquipPitcherCardList[(int)btSlotIndex].SetNDHDefensePosition(btPosition2);

                        // NDH batting order 8 makes batter slot 14 point at this same pitcher
                        // object, replacing whatever reference was stored there.
                        if (btSlotIndex2 == 8)
                        {
                            m_EquipBatterCardList[14] = m_EquipPitcherCardList[(int)btSlotIndex];
                        }
                    }
                    return;
                }
            }
            // ChangePitcher may also report the starting-pitcher mission and may close the
            // inventory gap when the displaced slot was empty, before the values below are
            // written.
            for (int i = 0; i < m_InvenPitcherLastSlotIndex; ++i)
            {
                if (m_InventoryPitcherCardList[i].GetUniqueID() == nCardUniqueID)
                {
                    ChangePitcher(btSlotIndex, i);
                    // 장착 선수에 멋진 스텟 장착
                    m_EquipPitcherCardList[(int)btSlotIndex].SetBattingOrder(btSlotIndex);
                    m_EquipPitcherCardList[(int)btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
                    m_EquipPitcherCardList[(int)btSlotIndex].SetDefensePosition(btPosition);
                    m_EquipPitcherCardList[(int)btSlotIndex].SetNDHDefensePosition(btPosition2);

                    if (btSlotIndex2 == 8)
                    {
                        m_EquipBatterCardList[14] = m_EquipPitcherCardList[(int)btSlotIndex];
                    }

                    return;
                }
            }
        }
    }


    public PlayerCard GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE type, uint UID, out int slotIndex)
    {
        // slotIndex stays 0 when nothing is found, so callers must check the returned card for
        // null rather than the index.
        slotIndex = 0;
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                {
                    for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
                    {
                        if (m_EquipBatterCardList[count].GetUniqueID() == UID)
                        {
                            slotIndex = count;
                            return m_EquipBatterCardList[count];
                        }
                    }
                }
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                {
                    for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
                    {
                        if (m_EquipPitcherCardList[count].GetUniqueID() == UID)
                        {
                            slotIndex = count;
                            return m_EquipPitcherCardList[count];
                        }
                    }
                }
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    // Inventory searches stop at the usable slot count rather than the filled
                    // count, so cleared entries inside that range are also compared.
                    for (int count = 0; count < m_BatterInvenSlotCount; ++count)
                    {
                        if (m_InventoryBatterCardList[count].GetUniqueID() == UID)
                        {
                            slotIndex = count;
                            return m_InventoryBatterCardList[count];
                        }
                    }
                }
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
                    {
                        if (m_InventoryPitcherCardList[count].GetUniqueID() == UID)
                        {
                            slotIndex = count;
                            return m_InventoryPitcherCardList[count];
                        }
                    }
                }
                break;
        }
        // A miss returns null in both branches; while the tutorial manager is active it is silent,
        // otherwise the type, UID and slot index go to the level manager's report file and the
        // error log.
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
            return null;
        }
        else
        {
            string temp = string.Format("MyTeamPlayerCardManager GetPlayerCardtoUID type = {0} UID = {1} slotIndex = {2}", type.ToString(), UID, slotIndex);
            GlobalData.GetLevelManager().ReportLogFile(temp);
            Debug.LogError(temp);
            return null;
        }
    }
    public PlayerCard GetPlayerCardtoUID(uint UID)
    {
        // Searches all four lists in turn and returns the first match, so a pitcher shared into
        // batter slot 14 is returned from the batter list; a miss returns null without logging.
        for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
        {
            if (m_EquipBatterCardList[count].GetUniqueID() == UID)
            {
                return m_EquipBatterCardList[count];
            }
        }

        for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
        {
            if (m_EquipPitcherCardList[count].GetUniqueID() == UID)
            {
                return m_EquipPitcherCardList[count];
            }
        }

        for (int count = 0; count < m_BatterInvenSlotCount; ++count)
        {
            if (m_InventoryBatterCardList[count].GetUniqueID() == UID)
            {
                return m_InventoryBatterCardList[count];
            }
        }

        for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
        {
            if (m_InventoryPitcherCardList[count].GetUniqueID() == UID)
            {
                return m_InventoryPitcherCardList[count];
            }
        }
        return null;
    }
    public bool IsPlayerCardoUID(uint UID)
    {
        // Only equipped cards count here, so a card held in the inventory gives false.
        for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
        {
            if (m_EquipBatterCardList[count].GetUniqueID() == UID)
            {
                return true;
            }
        }

        for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
        {
            if (m_EquipPitcherCardList[count].GetUniqueID() == UID)
            {
                return true;
            }
        }

        return false;
    }
    public PlayerCard GetPlayerCardtoCardID(uint UID)
    {
        // Matches GetCardID against UID, not the unique ID, and returns the first hit in the order
        // equipped batters, equipped pitchers, batter inventory, pitcher inventory; a miss is
        // logged to the report file and the error log.
        for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
        {
            if (m_EquipBatterCardList[count].GetCardID() == UID)
            {
                return m_EquipBatterCardList[count];
            }
        }

        for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
        {
            if (m_EquipPitcherCardList[count].GetCardID() == UID)
            {
                return m_EquipPitcherCardList[count];
            }
        }

        for (int count = 0; count < m_BatterInvenSlotCount; ++count)
        {
            if (m_InventoryBatterCardList[count].GetCardID() == UID)
            {
                return m_InventoryBatterCardList[count];
            }
        }

        for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
        {
            if (m_InventoryPitcherCardList[count].GetCardID() == UID)
            {
                return m_InventoryPitcherCardList[count];
            }
        }

        string temp = string.Format("MyTeamPlayerCardManager GetPlayerCardtoCardID UID = {0}", UID);
        GlobalData.GetLevelManager().ReportLogFile(temp);
        Debug.LogError(temp);
        return null;
    }

    public void SetDefaultMyTeamData(byte teamUID)
    {
        // Team ID 0 is treated as team 1 before the lookup; if the team is missing from the table
        // the method logs and returns, leaving the arrays and the loaded flag unchanged.
        if (teamUID == 0)
        {
            teamUID = 1;
        }
        m_MyTeamID = teamUID;

        BTeamTBL dataBase = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        BTeam team = null;

        if(false == dataBase.FindFromTBL(m_MyTeamID, out team))
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_MyTeamID);
            return;
        }

        int equipCardCount = 15;
        m_EquipBatterCardList = new PlayerCard[equipCardCount];

        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();

        // Unique IDs are handed out in build order and still advance for empty substitute slots,
        // so batters get 1-15 and pitchers 16-26.
        uint uniqueID = 1;

        int BatterHalf = 0;
        int slotIndex = 14;

        // The nine starters come from the NDH starting lineup into slots 0-8, with the running
        // slot counter passed to Init and the table's NDH position used for both defense values.
        for (int batterSlotIndex = 0; batterSlotIndex < 9; ++batterSlotIndex)
        {
            playerInfo.initialize(team.m_NDHStartingBatterLineUp[batterSlotIndex]);

            m_EquipBatterCardList[BatterHalf] = new PlayerCard();
            m_EquipBatterCardList[BatterHalf].Clear();
            m_EquipBatterCardList[BatterHalf].Init(uniqueID, team.m_NDHStartingBatterLineUp[batterSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, slotIndex, BatterHalf, (int)team.m_NDHBatterPosition[batterSlotIndex], playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), (int)team.m_NDHBatterPosition[batterSlotIndex], 0);
            BatterHalf++;
            uniqueID++;
        }

      
        int batterPosition = 100;
        for (int batterSlotIndex = 0; batterSlotIndex < 6; ++batterSlotIndex)
        {
            // Only the first of the six substitute slots gets position 0; the other five get 100.
            if (batterSlotIndex == 0)
            {
                batterPosition = 0;
            }
            else
            {
                batterPosition = 100;
            }

            m_EquipBatterCardList[BatterHalf] = new PlayerCard();
            m_EquipBatterCardList[BatterHalf].Clear();
            m_EquipBatterCardList[BatterHalf].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
            //Null Check
            if (team.m_NDHSubBatter[batterSlotIndex] > 0)
            {
                playerInfo.initialize(team.m_NDHSubBatter[batterSlotIndex]);
                m_EquipBatterCardList[BatterHalf].Init(uniqueID, team.m_NDHSubBatter[batterSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, slotIndex, BatterHalf, batterPosition, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), (int)team.m_NDHBatterPosition[batterSlotIndex], 0);
            }
            BatterHalf++;
            uniqueID++;
        }
        
    


        // Batting orders are then taken from m_StartingBatterLineUp by matching player IDs, so
        // every card with that player ID gets order i; players in none of these arrays keep the
        // value Init gave them.
        for (int i = 0; i < 9; ++i)
        {
            uint playerID = team.m_StartingBatterLineUp[i];
            for (int j = 0; j < m_EquipBatterCardList.Length; ++j)
            {
                if (m_EquipBatterCardList[j].GetPlayerID() == playerID)
                {
                    m_EquipBatterCardList[j].SetBattingOrder(i);
                }
            }
        }

        // Five table substitutes receive orders 9-13; a sixth substitute slot, if filled, gets
        // none here.
        for (int i = 0; i < 5; ++i)
        {
            uint playerID = team.m_SubBatter[i];
            for (int j = 0; j < m_EquipBatterCardList.Length; ++j)
            {
                if (m_EquipBatterCardList[j].GetPlayerID() == playerID)
                {
                    m_EquipBatterCardList[j].SetBattingOrder(i + 9);
                }
            }
        }
        equipCardCount = 11;
        m_EquipPitcherCardList = new PlayerCard[equipCardCount];
        int pitcherHalf = 0;
        int pitcherPosition = 1;

        // The five rotation starters fill pitcher slots 0-4 with defense position 1; the
        // substitutes that follow use 101, and an empty substitute ID again leaves just the card
        // type set.
        for (int pitcherSlotIndex = 0; pitcherSlotIndex < 5; ++pitcherSlotIndex)
        {
            playerInfo.initialize(team.m_StartingPitcher[pitcherSlotIndex]);

            m_EquipPitcherCardList[pitcherHalf] = new PlayerCard();
            m_EquipPitcherCardList[pitcherHalf].Clear();
            m_EquipPitcherCardList[pitcherHalf].Init(uniqueID, team.m_StartingPitcher[pitcherSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherHalf, pitcherHalf, pitcherPosition, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), -1, 0);
            pitcherHalf++;
            uniqueID++;
        }

        for (int pitcherSlotIndex = 0; pitcherSlotIndex < 6; ++pitcherSlotIndex)
        {
            m_EquipPitcherCardList[pitcherHalf] = new PlayerCard();
            m_EquipPitcherCardList[pitcherHalf].Clear();
            m_EquipPitcherCardList[pitcherHalf].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
			//Null Check
            if (team.m_SubPitcher[pitcherSlotIndex] > 0)
            {
                playerInfo.initialize(team.m_SubPitcher[pitcherSlotIndex]);
                m_EquipPitcherCardList[pitcherHalf].Init(uniqueID, team.m_SubPitcher[pitcherSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, pitcherHalf, pitcherHalf, 101, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), -1, 0);
            }
            pitcherHalf++;
            uniqueID++;
        }

        // Both inventories get 50 empty cards, but the usable and maximum slot counts are left
        // untouched, so they stay at whatever value they last had.
        m_InventoryBatterCardList = new PlayerCard[50];
        for (int count = 0; count < 50; ++count)
        {
            m_InventoryBatterCardList[count] = new PlayerCard();
            m_InventoryBatterCardList[count].Clear();
            m_InventoryBatterCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        }

        m_InventoryPitcherCardList = new PlayerCard[50];
        for (int count = 0; count < 50; ++count)
        {
            m_InventoryPitcherCardList[count] = new PlayerCard();
            m_InventoryPitcherCardList[count].Clear();
            m_InventoryPitcherCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        }
        m_bIsDataLoaded = true;
    }

    #region 선수카드 정보 가져오기
    public void GetInvenBatterCardList(out PlayerCard[] cardList, bool _Real = false)
    {
        // _Real false returns every usable slot, empty ones included; _Real true returns only the
        // filled entries. With 20 usable slots and 7 filled, the results have 20 and 7 entries.
        if (_Real == false)
        {
            cardList = new PlayerCard[m_BatterInvenSlotCount];
            for (int count = 0; count < m_BatterInvenSlotCount; ++count)
            {
                cardList[count] = m_InventoryBatterCardList[count];
            }
        }
        else
        {
            cardList = new PlayerCard[m_InvenBatterLastSlotIndex];
            for (int count = 0; count < m_InvenBatterLastSlotIndex; ++count)
            {
                cardList[count] = m_InventoryBatterCardList[count];
            }
        }
    }

    public void GetInvenPitcherCardList(out PlayerCard[] cardList, bool _Real = false)
    {
        if (_Real == false)
        {
            cardList = new PlayerCard[m_PitcherInvenSlotCount];
            for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
            {
                cardList[count] = m_InventoryPitcherCardList[count];
            }
        }
        else
        {
            cardList = new PlayerCard[m_InvenPitcherLastSlotIndex];
            for (int count = 0; count < m_InvenPitcherLastSlotIndex; ++count)
            {
                cardList[count] = m_InventoryPitcherCardList[count];
            }
        }
    }
    //배팅 순서 얻어오기
    public void GetStartingBatterList(out uint[] sPlayerList)
    {
        // Card IDs of batter slots 0-8 in slot order; the batting order stored on each card is not
        // consulted.
        sPlayerList = new uint[9];
        for (int count = 0; count < 9; ++count)
        {
            sPlayerList[count] = m_EquipBatterCardList[count].GetCardID();
        }
    }

    public uint GetStartingPitcher(int pitcherRotation)
    {
        // A rotation index at or past the list length gives 0; a negative index is not guarded and
        // throws.
        if (pitcherRotation < m_EquipPitcherCardList.Length)
        {
            return m_EquipPitcherCardList[pitcherRotation].GetCardID();
        }
        else
        {
            return 0;
        }
    }
    
    public PlayerCard GetStartingPitcherCard(int pitcherRotation)
    {
        // Same bounds rule as GetStartingPitcher, returning null instead of 0.
        if (pitcherRotation < m_EquipPitcherCardList.Length)
        {
            return m_EquipPitcherCardList[pitcherRotation];
        }
        else
        {
            return null;
        }
    }
    
    public void GetStartingPitcherList(out uint[] sPlayerList)
    {
        sPlayerList = new uint[5];
        for (int count = 0; count < 5; ++count)
        {
            sPlayerList[count] = m_EquipPitcherCardList[count].GetCardID();
        }
    }
    //후보
    public void GetSubBatterList(out uint[] sPlayerList)
    {
        // Substitutes are read from batter slots 9-13; slot 14 is excluded.
        sPlayerList = new uint[5];
        int index = 9;
        for (int count = 0; count < 5; ++count)
        {
            sPlayerList[count] = m_EquipBatterCardList[index].GetCardID();
            ++index;
        }
    }
    
    public void GetSubPitcherList(out uint[] sPlayerList)
    {
        // Substitute pitchers are pitcher slots 5-10.
        sPlayerList = new uint[6];
        int index = 5;
        for (int count = 0; count < 6; ++count)
        {
            sPlayerList[count] = m_EquipPitcherCardList[index].GetCardID();
            ++index;
        }
    }

    /// <summary>
    /// Closes a gap in the filled batter inventory: each entry from index on is given the next
    /// entry's info through SetCardInfo, the last filled entry is cleared, and the filled count
    /// drops by one. Example: 5 filled, index 2 gives slots 2 and 3 the data of 3 and 4, slot 4
    /// cleared, count 4. Callers must pass an index below the filled count, because the count is
    /// decremented even when the loop does not run.
    /// </summary>
    private void RefreshInvenBatterCardList(int index)
    {
        for (int count = index; count < m_InvenBatterLastSlotIndex; ++count)
        {
            if (count + 1 == m_InvenBatterLastSlotIndex)
            {
                m_InventoryBatterCardList[count].Clear();
            }
            else
            {
                m_InventoryBatterCardList[count].SetCardInfo(m_InventoryBatterCardList[count + 1]);
            }
        }
        --m_InvenBatterLastSlotIndex;
    }

    /// <summary>
    /// Pitcher counterpart of RefreshInvenBatterCardList with the same shifting and the same
    /// precondition on index.
    /// </summary>
    private void RefreshInvenPitcherCardList(int index)
    {
        for (int count = index; count < m_InvenPitcherLastSlotIndex; ++count)
        {
            if (count + 1 == m_InvenPitcherLastSlotIndex)
            {
                m_InventoryPitcherCardList[count].Clear();
            }
            else
            {
                m_InventoryPitcherCardList[count].SetCardInfo(m_InventoryPitcherCardList[count + 1]);
            }
        }
        --m_InvenPitcherLastSlotIndex;
    }

    /// <summary>
    /// True while at least one usable batter slot is still unfilled.
    /// </summary>
    public bool IsEmptyInvenBatter()
    {
        if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
        {
            return false;
        }
        return true;
    }

    public bool IsEmptyInvenPitcher()
    {
        if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Compares filled counts with the personal-data limits read at call time and returns false as
    /// soon as either inventory still has room, so true means neither filled count is below its
    /// limit.
    /// </summary>
    public bool IsEmptyInvenSlot()
    {
        int battercount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
        int pitchercount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;

        if (m_InvenBatterLastSlotIndex < battercount)
        {
            return false;
        }

        if (m_InvenPitcherLastSlotIndex < pitchercount)
        {
            return false;
        }
        return true;
    }

    public bool CanIInitTeam()
    {
        int battercount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
        int pitchercount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;

        // Adds 14 to the filled batter count and 11 to the filled pitcher count and requires both
        // totals to stay within the personal-data limits. Example: 30 filled batters with a limit
        // of 44 gives 44, which passes; 31 would fail and both totals are logged.
        int currentbattercount = m_InvenBatterLastSlotIndex + 14;
        int currentpitchercount = m_InvenPitcherLastSlotIndex + 11;

        if (((currentbattercount <= battercount)) && ((currentpitchercount <= pitchercount)))
        {
            return true;
        }
        else
        {
            Debug.LogError(" Pitcher : " + currentpitchercount.ToString());
            Debug.LogError(" BatterCount : " + currentbattercount.ToString());
            return false;
        }
    }
    #endregion

    #region 선수 데이터 초기화

    public void MyteamCardPlayerDataFullLeagueStamina()
    {
        // Restores league stamina on every card with a nonzero card ID across equipped slots and
        // the usable inventory range, leaving empty slots untouched.
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            if (m_EquipBatterCardList[i].GetCardID() != 0)
            {
                m_EquipBatterCardList[i].SetLeagueFullStamina();
            }
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            if (m_EquipPitcherCardList[i].GetCardID() != 0)
            {
                m_EquipPitcherCardList[i].SetLeagueFullStamina();
            }
        }
        for (int i = 0; i < m_BatterInvenSlotCount; i++)
        {
            if (m_InventoryBatterCardList[i].GetCardID() != 0)
            {
                m_InventoryBatterCardList[i].SetLeagueFullStamina();
            }
        }
        for (int i = 0; i < m_PitcherInvenSlotCount; i++)
        {
            if (m_InventoryPitcherCardList[i].GetCardID() != 0)
            {
                m_InventoryPitcherCardList[i].SetLeagueFullStamina();
            }
        }
    }

    /// <summary>
    /// Sets the total record value on every equipped card whose unique ID matches; the byte is cast
    /// straight to PLAYERCARD_RECORD, and inventory cards are never updated.
    /// </summary>
    public void SetPlayerCardRecord(int nCardUID, byte btRecordType, int nRecordValue)
    {
        for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
        {
            if (m_EquipBatterCardList[i].GetUniqueID() == nCardUID)
            {
                m_EquipBatterCardList[i].SetTotalRecordValue((PLAYERCARD_RECORD)btRecordType, nRecordValue);
            }
        }

        for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
        {
            if(m_EquipPitcherCardList[i].GetUniqueID() == nCardUID)
            {
                m_EquipPitcherCardList[i].SetTotalRecordValue((PLAYERCARD_RECORD)btRecordType, nRecordValue);
            }
        }
    }

    public void MyteamCardPlayerDataClearSeasonRecord()
    {
        // Resets the total record of every equipped card, empty slots included; inventory cards
        // keep their totals.
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i].GetTotalRecord().Init();
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i].GetTotalRecord().Init();
        }
    }

    public void MyteamCardPlayerDataClearMonthRecord()
    {
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i].GetMonthRecord().Init();
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i].GetMonthRecord().Init();
        }
    }

    /// <summary>
    /// 당일 기록들을 제거함.
    /// GameMode와 함께 사용되므로 별도의 Flag 필요함.
    /// </summary>
    public void MyteamCardPlayerDataClearTodayRecord()
    {
        // The global game mode picks which today record is cleared: league mode clears the regular
        // today record, every other mode clears the Ex today record.
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; i++)
            {
                m_EquipBatterCardList[i].ClearTodayRecord();
            }
            for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
            {
                m_EquipPitcherCardList[i].ClearTodayRecord();
            }
        }
        else
        {
            for (int i = 0; i < m_EquipBatterCardList.Length; i++)
            {
                m_EquipBatterCardList[i].ClearExTodayRecord();
            }
            for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
            {
                m_EquipPitcherCardList[i].ClearExTodayRecord();
            }
        }
    }
    public void MyteamCardPlayerDataClearAllTodayRecord()
    {
        // Clears both today-record kinds on every equipped card regardless of game mode.
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i].ClearTodayRecord();
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i].ClearTodayRecord();
        }
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i].ClearExTodayRecord();
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i].ClearExTodayRecord();
        }
    }
    public void MyteamCardPlayerDataReturnTodayRecord()
    {
        // Resets each equipped card's today record and calls ReturnConditionStamina, then writes
        // the card database through the game data storage, and only after that recomputes the
        // point values.
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i].GetTodayRecord().Init();

            m_EquipBatterCardList[i].ReturnConditionStamina();
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i].GetTodayRecord().Init();

            m_EquipPitcherCardList[i].ReturnConditionStamina();
        }

        GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamPlayerCardDataDB.WriteData();

        CalcMyteamCardPlayerDataGongPoint();
    }

    public void CalcMyteamCardPlayerDataGongPoint()
    {
        // Batter-list records use the batter calculation and pitcher-list records the pitcher
        // calculation, each on both the total and the month record.
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i].GetTotalRecord().CalcBatterGongPoint();
            m_EquipBatterCardList[i].GetMonthRecord().CalcBatterGongPoint();
        }
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i].GetTotalRecord().CalcPitcherGongPoint();
            m_EquipPitcherCardList[i].GetMonthRecord().CalcPitcherGongPoint();
        }
    }

    public void ApplyMyteamPlayerCardRecord()
    {
        // Pitchers are processed before batters; inventory cards are not included.
        for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
        {
            m_EquipPitcherCardList[i].ApplyTodayRecord();
        }
        for (int i = 0; i < m_EquipBatterCardList.Length; i++)
        {
            m_EquipBatterCardList[i].ApplyTodayRecord();
        }
    }

    
    public bool ChangeBatterAttackPosition(PlayerCard UpdateCard, int nUpdateSlotIndex, int nDHBattingOrder, int nUpdatePosition, int nUpdatePosition2)
    {
        // Stores the given reference at the slot and sets its batting order to the slot index; the
        // card previously there is dropped from the list, not moved to the inventory. Always
        // returns true.
        m_EquipBatterCardList[nUpdateSlotIndex] = UpdateCard;
        m_EquipBatterCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex);
        m_EquipBatterCardList[nUpdateSlotIndex].SetNDHBattingOrder(nDHBattingOrder);
        m_EquipBatterCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
        m_EquipBatterCardList[nUpdateSlotIndex].SetNDHDefensePosition(nUpdatePosition2);
        return true;
    }
    
    public bool ChangeBatterDefencePosition(uint UID, int position, byte btSlotIndex2, int position2)
    {
        // Finds the equipped batter by unique ID and updates both defense positions and the NDH
        // batting order; the regular batting order is left as it was. False when no equipped
        // batter has that ID.
        for(int count = 0; count < m_EquipBatterCardList.Length; ++count)
        {
            if(m_EquipBatterCardList[count].GetUniqueID()== UID)
            {
                m_EquipBatterCardList[count].SetDefensePosition(position);
                m_EquipBatterCardList[count].SetNDHDefensePosition(position2);
                m_EquipBatterCardList[count].SetNDHBattingOrder(btSlotIndex2);
                return true;
            }
        }
        return false;
    }

    public bool ChangeBatterEquipLineUp(int Select1, int Select2)
    {
        // Swaps references only, so each card keeps its own batting order and positions in its new
        // slot; indices are not range-checked and the result is always true.
        PlayerCard tempCard = m_EquipBatterCardList[Select1];
        m_EquipBatterCardList[Select1] = m_EquipBatterCardList[Select2];
        m_EquipBatterCardList[Select2] = tempCard;
        return true;
    }

    public bool ChangePitcherEquipLineUp(int Select1, int Select2)
    {
        PlayerCard tempCard = m_EquipPitcherCardList[Select1];
        m_EquipPitcherCardList[Select1] = m_EquipPitcherCardList[Select2];
        m_EquipPitcherCardList[Select2] = tempCard;
        return true;
    }

    public bool ChangePitcherLineUp(PlayerCard UpdateCard, int nUpdateSlotIndex, int nNdhBattingOrder, int nUpdatePosition, int btUpdatedPosition2)
    {
        // Same placement as ChangeBatterAttackPosition for pitchers, with NDH batting order 8 also
        // mirroring the card into batter slot 14.
        m_EquipPitcherCardList[nUpdateSlotIndex] = UpdateCard;
        m_EquipPitcherCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex);
        m_EquipPitcherCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
        m_EquipPitcherCardList[nUpdateSlotIndex].SetNDHBattingOrder(nNdhBattingOrder);
        m_EquipPitcherCardList[nUpdateSlotIndex].SetNDHDefensePosition(btUpdatedPosition2);

        if (nNdhBattingOrder == 8)
        {
            m_EquipBatterCardList[14] = m_EquipPitcherCardList[nUpdateSlotIndex];
        }
        return true;
    }

    //Select1 장착선수 인덱스, Select2 인벤 선수 인덱스.
    public bool ChangeBatterLineUp(int Select1, int Select2)
    {
        // 원래 선수 손에 넣기
        //원래선수를 데려온다.

        PlayerCard tempCard = m_EquipBatterCardList[Select1];

        // The incoming inventory card takes over the equipped slot's card type, defense positions
        // and both batting orders from the outgoing card, while keeping its own records.
        m_EquipBatterCardList[Select1] = m_InventoryBatterCardList[Select2];
        m_EquipBatterCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
        m_EquipBatterCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());
        m_EquipBatterCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());
        m_EquipBatterCardList[Select1].SetNDHBattingOrder(tempCard.GetNDHBattingOrder());
        m_EquipBatterCardList[Select1].SetNDHDefensePosition(tempCard.GetNDHDefensePosition());

        // The outgoing card moves into the inventory slot with positions -1, orders 0 and its
        // records cleared.
        m_InventoryBatterCardList[Select2] = tempCard; //새 선수 가방 꺼내기
        m_InventoryBatterCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        m_InventoryBatterCardList[Select2].SetDefensePosition(-1);
        m_InventoryBatterCardList[Select2].SetNDHDefensePosition(-1);
        m_InventoryBatterCardList[Select2].SetBattingOrder(0);
        m_InventoryBatterCardList[Select2].SetNDHBattingOrder(0);
        m_InventoryBatterCardList[Select2].ClearRecord();

        // When the equipped slot was empty (unique ID 0 or below), the empty card now in the
        // inventory is removed by shifting the later entries down. Example: equipping into an
        // empty slot from inventory index 3 of 6 filled leaves 5 filled.
        if (m_InventoryBatterCardList[Select2].GetUniqueID() <= 0)
        {
            RefreshInvenBatterCardList(Select2);
        }
        return true;
    }
    public bool RemoveInvenBatter(int Select1)
    {
        // The cleared entry is then overwritten during the shift, so the net result is removal
        // with the filled count down by one.
        m_InventoryBatterCardList[Select1].Clear();
        //인벤토리 정리 선수 뒤에꺼 다 땡기기
        RefreshInvenBatterCardList(Select1);
        return true;
    }
    //Select1 장착선수 인덱스, Select2 인벤 선수 인덱스.
    public bool ChangePitcher(int Select1, int Select2)
    {
        // 원래 선수 손에 넣기

        if (m_EquipPitcherCardList[Select1].GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
        {
            // The starting-pitcher change mission is reported before the swap, only when the
            // slot's card type is equip pitcher, the tutorial is inactive and Select1 is in 0-4.
            if (!Singlton<TutoManager>.I.GetActive())
            {
                if (0 <= Select1 && 5 > Select1) //선발
                {
                    GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_CHANGED_SP, 1);
                }
            }
        }


        PlayerCard tempCard = m_EquipPitcherCardList[Select1];

        m_EquipPitcherCardList[Select1] = m_InventoryPitcherCardList[Select2];
        m_EquipPitcherCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
        m_EquipPitcherCardList[Select1].SetDefensePosition(tempCard.GetDefensePosition());
        m_EquipPitcherCardList[Select1].SetBattingOrder(tempCard.GetBattingOrder());
        m_EquipPitcherCardList[Select1].SetNDHBattingOrder(tempCard.GetNDHBattingOrder());
        m_EquipPitcherCardList[Select1].SetNDHDefensePosition(tempCard.GetNDHDefensePosition());

        // Unlike the batter version, the outgoing pitcher keeps its records when it goes to the
        // inventory.
        m_InventoryPitcherCardList[Select2] = tempCard;
        m_InventoryPitcherCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        m_InventoryPitcherCardList[Select2].SetDefensePosition(-1);
        m_InventoryPitcherCardList[Select2].SetNDHDefensePosition(-1);
        m_InventoryPitcherCardList[Select2].SetBattingOrder(0);
        m_InventoryPitcherCardList[Select2].SetNDHBattingOrder(0);

        // If the incoming pitcher carries NDH batting order 8, batter slot 14 is pointed at it as
        // well.
        if (m_EquipPitcherCardList[Select1].GetNDHBattingOrder() == 8)
        {
            m_EquipBatterCardList[14] = m_EquipPitcherCardList[Select1];
        }
        if (m_InventoryPitcherCardList[Select2].GetUniqueID() <= 0)
        {
            RefreshInvenPitcherCardList(Select2);
        }
        return true;
    }
    public bool RemoveInvenPitcher(int Select1)
    {
        // Pitcher counterpart of RemoveInvenBatter; the shift overwrites the cleared entry and
        // lowers the filled count.
        m_InventoryPitcherCardList[Select1].Clear();
        //인벤토리 정리 선수 뒤에꺼 다 땡기기
        RefreshInvenPitcherCardList(Select1);
        return true;
    }
    public void ClearCardotoUID(PLAYERCARD_SLOT_TYPE type, int uid)
    {
        int slotIndex = -1;
        // A miss returns early; the lookup has already logged it unless the tutorial is active.
        // Equipped cards are cleared in place and keep their slot, while inventory cards are also
        // shifted out of the packed range.
        PlayerCard card = GetPlayerCardtoUID(type, (uint)uid, out slotIndex);
        if (card == null)
        {
            return;
        }
        card.Clear();
        card.ClearRecord();
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                RefreshInvenBatterCardList(slotIndex);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                RefreshInvenPitcherCardList(slotIndex);
                break;
        }
    }

    public bool AddPlayerCardExp(PLAYERCARD_SLOT_TYPE targetType, int targetIndex, float fExp)
    {
        // targetType must be one of the four slot types, otherwise playerCard is still null when
        // AddExp is called; the index is not range-checked. The result is always true.
        PlayerCard playerCard = null;
        switch (targetType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                playerCard = m_EquipBatterCardList[targetIndex];
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                playerCard = m_EquipPitcherCardList[targetIndex];
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                playerCard = m_InventoryBatterCardList[targetIndex];
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                playerCard = m_InventoryPitcherCardList[targetIndex];
                break;
        }
        playerCard.AddExp(fExp);
        return true;
    }

    public PLAYERCARD_ADD_STAT GetAddStatus(PLAYERCARD_SLOT_TYPE targetType, int selectedStat)
    {
        // Maps stat choices 0-4 to add-stat values, with batter and pitcher slot types using
        // separate tables; any other choice falls through to B_LCONTACT.
        switch (targetType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                switch (selectedStat)
                {
                    case 0:
                        return PLAYERCARD_ADD_STAT.B_LCONTACT;
                    case 1:
                        return PLAYERCARD_ADD_STAT.B_RCONTACT;
                    case 2:
                        return PLAYERCARD_ADD_STAT.B_POWER;
                    case 3:
                        return PLAYERCARD_ADD_STAT.C_SPEED;
                    case 4:
                        return PLAYERCARD_ADD_STAT.C_THROW;
                }
                break;
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                switch (selectedStat)
                {
                    case 0:
                        return PLAYERCARD_ADD_STAT.P_CONTROL;
                    case 1:
                        return PLAYERCARD_ADD_STAT.P_SPEED;
                    case 2:
                        return PLAYERCARD_ADD_STAT.C_STAMINA;
                    case 3:
                        return PLAYERCARD_ADD_STAT.C_RECOVERY;
                    case 4:
                        return PLAYERCARD_ADD_STAT.C_SPIRITS;
                }
                break;
        }
        return PLAYERCARD_ADD_STAT.B_LCONTACT;
    }
    #endregion///

    // 팀 기록 정보 취득 함수
    #region 팀 기록 정보 취득 함수
    public PlayerRecord GetMyTeamRecord()
    {
        return m_TeamRecord;
    }

    public void CalcMyTeamRecord()
    {
        // Rebuilds each of the 42 record entries by zeroing it and then adding the total record
        // value of every equipped card and every inventory card within the usable count. Example:
        // totals 3, 0 and 5 on three cards for entry 4 give m_Record[4] = 8.
        for (int i = 0; i < 42; ++i)
        {
            m_TeamRecord.m_Record[i] = 0;
            for (int count = 0; count < m_EquipBatterCardList.Length; ++count)
            {
                m_TeamRecord.m_Record[i] += m_EquipBatterCardList[count].GetTotalRecordValue((PLAYERCARD_RECORD)i);
            }

            for (int count = 0; count < m_EquipPitcherCardList.Length; ++count)
            {
                m_TeamRecord.m_Record[i] += m_EquipPitcherCardList[count].GetTotalRecordValue((PLAYERCARD_RECORD)i);
            }

            for (int count = 0; count < m_BatterInvenSlotCount; ++count)
            {
                m_TeamRecord.m_Record[i] += m_InventoryBatterCardList[count].GetTotalRecordValue((PLAYERCARD_RECORD)i);
            }

            for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
            {
                m_TeamRecord.m_Record[i] += m_InventoryPitcherCardList[count].GetTotalRecordValue((PLAYERCARD_RECORD)i);
            }
        }
    }
    #endregion

    #region 강화
    public void SetEnchantTargetCard(PLAYERCARD_SLOT_TYPE type, int slotIndex)
    {
        // Stores only the type and index; nothing checks that a card exists there, so the pair
        // must be cleared or reset when the inventory shifts.
        m_EnchantTargetCardType = type;
        m_EnchantTargetCardSlotIndex = slotIndex;
    }

    public void ClearEnchantTargetCard()
    {
        m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        m_EnchantTargetCardSlotIndex = -1;
    }

    public PLAYERCARD_SLOT_TYPE GetEnchantTargetCardType()
    {
        return m_EnchantTargetCardType;
    }

    public int GetEnchantTargetCardSlotIndex()
    {
        return m_EnchantTargetCardSlotIndex;
    }
    #endregion

    #region Network Process
    public void InitPlayerCard()
    {
        // Prepares empty equipped cards so CreateCard can Init them by slot; filled inventory
        // counts are not reset here, only Clear does that.
        int equipCardCount = 15;
        m_EquipBatterCardList = new PlayerCard[equipCardCount];
        for (int count = 0; count < equipCardCount; ++count)
        {
            m_EquipBatterCardList[count] = new PlayerCard();
            m_EquipBatterCardList[count].Clear();
            m_EquipBatterCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
        }

        equipCardCount = 11;
        m_EquipPitcherCardList = new PlayerCard[equipCardCount];
        for (int count = 0; count < equipCardCount; ++count)
        {
            m_EquipPitcherCardList[count] = new PlayerCard();
            m_EquipPitcherCardList[count].Clear();
            m_EquipPitcherCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
        }

        // Inventory arrays get 150 entries, but only the first personal-data count are created,
        // and the rest stay null.
        m_BatterInvenSlotCountMax = 150;
        m_BatterInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
        m_InventoryBatterCardList = new PlayerCard[m_BatterInvenSlotCountMax];
        for (int count = 0; count < m_BatterInvenSlotCount; ++count)
        {
            m_InventoryBatterCardList[count] = new PlayerCard();
            m_InventoryBatterCardList[count].Clear();
            m_InventoryBatterCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        }

        m_PitcherInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;
        m_PitcherInvenSlotCountMax = 150;
        m_InventoryPitcherCardList = new PlayerCard[m_PitcherInvenSlotCountMax];
        for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
        {
            m_InventoryPitcherCardList[count] = new PlayerCard();
            m_InventoryPitcherCardList[count].Clear();
            m_InventoryPitcherCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        }
    }

    public void AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE type)
    {
        switch (type)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                {
                    // Rereads the usable count and creates only the missing entries, so existing
                    // cards are untouched; the count from personal data must not exceed the 150
                    // allocated entries or the loop throws.
                    m_BatterInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
                    for (int count = 0; count < m_BatterInvenSlotCount; ++count)
                    {
                        if (m_InventoryBatterCardList[count] == null)
                        {
                            m_InventoryBatterCardList[count] = new PlayerCard();
                            m_InventoryBatterCardList[count].Clear();
                            m_InventoryBatterCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
                        }
                    }
                }
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                {
                    m_PitcherInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;
                    for (int count = 0; count < m_PitcherInvenSlotCount; ++count)
                    {
                        if (m_InventoryPitcherCardList[count] == null)
                        {
                            m_InventoryPitcherCardList[count] = new PlayerCard();
                            m_InventoryPitcherCardList[count].Clear();
                            m_InventoryPitcherCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
                        }
                    }
                }
                break;
        }
    }

    public PlayerCard CreateCard(byte btCardType, int nCardUID, int nPlayerCardUID, int btSlotIndex, byte btPosition, byte btCondition,
        byte btStatPoint, float fExp, byte btStamina, uint uiPlayerUID, byte uiMyTeamID, int[] arrAddStatus, int[] arrHiddenStat, byte btSlotIndex2,
        int nRankupAttemptsCnt, byte btPosition2, byte btIsLock)
    {
        // Equipped types Init the existing object at btSlotIndex, which InitPlayerCard must have
        // created; inventory types append at the filled count instead of btSlotIndex and return
        // null when the usable slots are full. Condition comes from the server here rather than
        // the random condition the table builders use.
        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();

        playerInfo.initialize((uint)nPlayerCardUID);
        switch ((PLAYERCARD_SLOT_TYPE)btCardType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                // 스태미나 추가
                m_EquipBatterCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, (int)btCardType, btSlotIndex, btSlotIndex2,
                                                (int)btPosition, (int)btCondition, playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), btPosition2, btIsLock);
                m_EquipBatterCardList[btSlotIndex].SetCurrentStatPoint(btStatPoint);
                m_EquipBatterCardList[btSlotIndex].SetCurrentExp(fExp);
                m_EquipBatterCardList[btSlotIndex].SetLeagueStamina((int)btStamina);
                m_EquipBatterCardList[btSlotIndex].SetRankupAttemptsCount(nRankupAttemptsCnt);

                // Each array index is cast directly to PLAYERCARD_ADD_STAT, so the server array
                // order must follow that enum.
                for (int count = 0; count < arrAddStatus.Length; ++count)
                {
                    m_EquipBatterCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)count, arrAddStatus[count]);
                }

                for (int count = 0; count < arrHiddenStat.Length; ++count)
                {
                    m_EquipBatterCardList[btSlotIndex].SetHiddenStat(count, arrHiddenStat[count]);
                }

                return (PlayerCard)m_EquipBatterCardList[btSlotIndex];


            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, (int)btCardType, btSlotIndex, btSlotIndex2,
                                                (int)btPosition, (int)btCondition, playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), btPosition2, btIsLock);
                m_EquipPitcherCardList[btSlotIndex].SetCurrentStatPoint(btStatPoint);
                m_EquipPitcherCardList[btSlotIndex].SetCurrentExp(fExp);
                m_EquipPitcherCardList[btSlotIndex].SetLeagueStamina((int)btStamina);
                m_EquipPitcherCardList[btSlotIndex].SetRankupAttemptsCount(nRankupAttemptsCnt);

                for (int count = 0; count < arrAddStatus.Length; ++count)
                {
                    m_EquipPitcherCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)count, arrAddStatus[count]);
                }


                for (int count = 0; count < arrHiddenStat.Length; ++count)
                {
                    m_EquipPitcherCardList[btSlotIndex].SetHiddenStat(count, arrHiddenStat[count]);
                }

                // NDH batting order 8 also puts this pitcher object into batter slot 14.
                if (btSlotIndex2 == 8)
                {
                    m_EquipBatterCardList[14] = m_EquipPitcherCardList[btSlotIndex];
                }
                return (PlayerCard)m_EquipPitcherCardList[btSlotIndex];

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                // A full inventory gives null and leaves every value unchanged.
                if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
                {
                    return null;
                }
                m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, (int)btCardType, btSlotIndex, btSlotIndex,
                                                (int)btPosition, (int)btCondition, playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), btPosition2, btIsLock);
                m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentStatPoint(btStatPoint);
                m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentExp(fExp);
                m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetLeagueStamina((int)btStamina);
                m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetRankupAttemptsCount(nRankupAttemptsCnt);
                for (int count = 0; count < arrAddStatus.Length; ++count)
                {
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)count, arrAddStatus[count]);
                }
                for (int count = 0; count < arrHiddenStat.Length; ++count)
                {
                    m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetHiddenStat(count, arrHiddenStat[count]);
                }
                // The filled count grows only after the card is fully set, and the returned card
                // is the entry just written.
                ++m_InvenBatterLastSlotIndex;
                return (PlayerCard)m_InventoryBatterCardList[m_InvenBatterLastSlotIndex - 1];

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
                {
                    return null;
                }
                m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, uiPlayerUID, uiMyTeamID, (int)btCardType, btSlotIndex, btSlotIndex,
                                                (int)btPosition, (int)btCondition, playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), btPosition2, btIsLock);
                m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentStatPoint(btStatPoint);
                m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentExp(fExp);
                m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetLeagueStamina((int)btStamina);
                m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetRankupAttemptsCount(nRankupAttemptsCnt);
                for (int count = 0; count < arrAddStatus.Length; ++count)
                {
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)count, arrAddStatus[count]);
                }
                for (int count = 0; count < arrHiddenStat.Length; ++count)
                {
                    m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetHiddenStat(count, arrHiddenStat[count]);
                }
                ++m_InvenPitcherLastSlotIndex;
                return (PlayerCard)m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex - 1];

            default:
                // Any card type outside the four slot types marks the data as loaded and returns
                // null, so such a call serves as the end-of-load step.
                playerInfo = null;
                m_bIsDataLoaded = true;
                return null;
        }
    }

    public void MakeEmptySlotLineUp()
    {
        // Free positions start as 0 and 2-9, with 1 left out, nine values in all.
        List<BPLAYER_DEF_POSITION> arrList = new List<BPLAYER_DEF_POSITION>();

        for (int i = 0; i < 10; ++i)
        {
            if (i != 1)
                arrList.Add((BPLAYER_DEF_POSITION)i);
        }
        int nCardMaxCount = 15;

        // Removes each position already held by a batter; List.Remove drops only the first match
        // and ignores values such as 100 that are not in the list.
        for (int i = 0; i < nCardMaxCount; ++i)
        {
            if (0 <= m_EquipBatterCardList[i].GetDefensePosition())
            {
                arrList.Remove((BPLAYER_DEF_POSITION)m_EquipBatterCardList[i].GetDefensePosition());
            }
        }
        int listIndex = 0;
        // Every batter with a negative defense position gets batting order i + 1 and the next free
        // position for both defense values; once the free list runs out, 100 is used. Example:
        // with 2 and 3 held, the first empty slots take 0, then 4.
        for (int i = 0; i < nCardMaxCount; ++i)
        {
            if (0 > m_EquipBatterCardList[i].GetDefensePosition())
            {
                m_EquipBatterCardList[i].SetBattingOrder(i + 1);

                if (arrList.Count > 0 && listIndex < arrList.Count)
                {
                    m_EquipBatterCardList[i].SetDefensePosition((int)arrList[listIndex]);
                    m_EquipBatterCardList[i].SetNDHDefensePosition((int)arrList[listIndex]);
                    listIndex++;
                }
                else
                {
                    m_EquipBatterCardList[i].SetDefensePosition(100);
                    m_EquipBatterCardList[i].SetNDHDefensePosition(100);
                }
            }
        }

        nCardMaxCount = 11;
        // Pitchers with a negative defense position get 1 in rotation slots 0-4 and 101 in slots
        // 5-10, plus batting order i + 1.
        for (int i = 0; i < nCardMaxCount; ++i)
        {
            if (0 > m_EquipPitcherCardList[i].GetDefensePosition())
            {
                if (i <= 4)
                {
                    m_EquipPitcherCardList[i].SetDefensePosition(1);
                    m_EquipPitcherCardList[i].SetNDHDefensePosition(1);
                }
                else
                {
                    m_EquipPitcherCardList[i].SetDefensePosition(101);
                    m_EquipPitcherCardList[i].SetNDHDefensePosition(101);
                }

                m_EquipPitcherCardList[i].SetBattingOrder(i + 1);
            }
        }

        arrList = null;
    }

    public void UpdateCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
    {
        // Direct slot access with no range check; an unknown type changes nothing. UpdateStamina
        // writes league stamina, while UpdateExStamina writes the other stamina through
        // SetStamina.
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetCondition(nCondition);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetCondition(nCondition);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetCondition(nCondition);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetCondition(nCondition);
                break;
        }
    }

    public void UpdateStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
    {
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina);
                break;
        }
    }

    public PlayerCard SetClearStatus(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int btEffectValue)
    {
        // Sets the stat point first and then calls SetClearStatus, returning the updated card, or
        // null for an unknown type.
        PlayerCard Card = null;

        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetCurrentStatPoint(btEffectValue);
                m_EquipBatterCardList[nSlotIndex].SetClearStatus();
                Card = m_EquipBatterCardList[nSlotIndex];
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetCurrentStatPoint(btEffectValue);
                m_EquipPitcherCardList[nSlotIndex].SetClearStatus();
                Card = m_EquipPitcherCardList[nSlotIndex];
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetCurrentStatPoint(btEffectValue);
                m_InventoryBatterCardList[nSlotIndex].SetClearStatus();
                Card = m_InventoryBatterCardList[nSlotIndex];
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetCurrentStatPoint(btEffectValue);
                m_InventoryPitcherCardList[nSlotIndex].SetClearStatus();
                Card = m_InventoryPitcherCardList[nSlotIndex];
                break;
        }
        return Card;
    }

    public void UpdateExStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
    {
        // Writes the stamina used outside league mode; league stamina is set by UpdateStamina.
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetStamina(nStamina);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetStamina(nStamina);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetStamina(nStamina);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetStamina(nStamina);
                break;
        }
    }

    public void UpdateExCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
    {
        // Ex counterpart of UpdateCondition, writing SetExCondition instead of SetCondition.
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetExCondition(nCondition);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetExCondition(nCondition);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetExCondition(nCondition);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetExCondition(nCondition);
                break;
        }
    }

    public void UpdateExp(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, float fExp)
    {
        // Replaces the experience value outright, unlike AddPlayerCardExp, which adds to it.
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetCurrentExp(fExp);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetCurrentExp(fExp);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetCurrentExp(fExp);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetCurrentExp(fExp);
                break;
        }
    }

    public void UpdateStatPoint(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStatPoint)
    {
        // Replaces the stat point value; SetClearStatus writes the same field and then resets the
        // status.
        switch (eSlotType)
        {
            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
                m_EquipBatterCardList[nSlotIndex].SetCurrentStatPoint(nStatPoint);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
                m_EquipPitcherCardList[nSlotIndex].SetCurrentStatPoint(nStatPoint);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
                m_InventoryBatterCardList[nSlotIndex].SetCurrentStatPoint(nStatPoint);
                break;

            case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
                m_InventoryPitcherCardList[nSlotIndex].SetCurrentStatPoint(nStatPoint);
                break;
        }
    }

    public void LeaguePitcherResult(out List<CardGameRecordPitcher> PitcherRecord)
    {
        PitcherRecord = new List<CardGameRecordPitcher>();
        // One entry per equipped pitcher with a unique ID above 0; the stamina value is cast to
        // int, dropping any fraction, before narrowing to a byte.
        for (int index = 0; index < m_EquipPitcherCardList.Length; ++index)
        {
            if (m_EquipPitcherCardList[index].GetUniqueID() > 0)
            {
                CardGameRecordPitcher Pitcher = new CardGameRecordPitcher();
                Pitcher.nCardUID = (int)m_EquipPitcherCardList[index].GetUniqueID();
                Pitcher.btStamina = (byte)(int)m_EquipPitcherCardList[index].GetCurrentLeagueStamina();
                PitcherRecord.Add(Pitcher);
            }
        }
    }

    public int GetInvenPitcherLastSlotIndex()
    {
        return m_InvenPitcherLastSlotIndex;
    }
    public int GetInvenBatterLastSlotIndex()
    {
        return m_InvenBatterLastSlotIndex;
    }

    #region NetworkManager
    public void _SetNetManager(s_NetManager net)
    {
        NETMANAGER = net;
    }


    /// <summary>
    /// Only the two item-use replies are handled; any other packet type reads nothing and returns
    /// ePCT_NONE.
    /// </summary>
    public PLAYERCARD_SLOT_TYPE _OnRecvPacket(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_TEAM_PLAYERCARD_USEITEM:
                {
                    // ==========================================
                    byte btResult = NETMANAGER.Read.ReadByte();
                    // All six fields are read before the result is checked, so the reader moves
                    // past the whole body even when the request failed.
                    byte btCardType = NETMANAGER.Read.ReadByte();
                    int nPlayercardUid = NETMANAGER.Read.ReadInt32();
                    int nItemInstanceUid = NETMANAGER.Read.ReadInt32();
                    byte btItemCategory = NETMANAGER.Read.ReadByte();
                    byte btEffectValue = NETMANAGER.Read.ReadByte();
                    // ==========================================
                    if (btResult == (byte)ERESULT_COMMON.RC_COMMON_OK)
                    {
                        bool bSuccess = false;
                        // On success the used item's count is lowered by 1 before the card is
                        // touched.
                        GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nItemInstanceUid, 1, out bSuccess);
						int nOutSlotIndex = -1;
						// Only the slot index is kept; if the card is not found the index is 0,
						// and that slot is what the updates below change.
						GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nPlayercardUid, out nOutSlotIndex);

                        if ((ItemInfo.E_EFFECT_CATEGORY)btItemCategory == ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP)
                        {
                            UpdateCondition((PLAYERCARD_SLOT_TYPE)btCardType, nOutSlotIndex, btEffectValue);

                            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_USED_CONDITION, 1);
                        }
                        else if((ItemInfo.E_EFFECT_CATEGORY)btItemCategory == ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH)
                        {
                            UpdateStamina((PLAYERCARD_SLOT_TYPE)btCardType, nOutSlotIndex, btEffectValue);

                            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_USED_STAMINA, 1);
                        }
                        else if ((ItemInfo.E_EFFECT_CATEGORY)btItemCategory == ItemInfo.E_EFFECT_CATEGORY.E_INITTRANINGPOINT)
                        {
                            // A training-point reset is applied only in the team management scene;
                            // anywhere else the card is left unchanged and only an error is
                            // logged.
                            if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
                            {
                                TeamManagementSceneManager scene = (TeamManagementSceneManager)GlobalData.GetGameManager();


                                if (scene != null)
                                {
                                    int nTempSlotIndex = -1;
                                    PlayerCard Card = GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nPlayercardUid, out nTempSlotIndex);
                                    // The current state is copied into a separate card first, so
                                    // the lineup UI receives both the before and after versions.
                                    PlayerCard BeforeCard = new PlayerCard();
                                    BeforeCard.SetCardInfo(Card);
                                    Card = SetClearStatus((PLAYERCARD_SLOT_TYPE)btCardType, nOutSlotIndex, btEffectValue);
                                    scene.m_SceneUI.m_LineUpUI.InitTraningPointEffect(BeforeCard, Card);
                                    GlobalUIManager.Instance.RefreshAll();
                                }
                                else
                                {
                                    Debug.LogError("NOTeamManagementScene ERROR");
                                }
                            }
                            else
                            {
                                Debug.LogError("NOTeamManagementScene ERROR");
                            }
                        }

                        // A successful reply returns the card's slot type even when the item
                        // category matched none of the handled effects.
                        return (PLAYERCARD_SLOT_TYPE)btCardType;
                    }
                    else
                    {
                        // Failure codes 1-6 each log their own message; any other code logs the
                        // raw value.
                        if (btResult == 1)
                            Debug.LogError("카드가 유효하지 않음");
                        else if (btResult == 2)
                            Debug.LogError("아이템이 없음");
                        else if (btResult == 3)
                            Debug.LogError("아이템 타입이 맞지 않음");
                        else if (btResult == 4)
                            Debug.LogError("스태미나가 이미 가득참");
                        else if (btResult == 5)
                            Debug.LogError("컨디션이 이미 최고임");
                        else if (btResult == 6)
                            Debug.LogError("강화 정보가 유효하지 않음");
                        else
                            Debug.LogError("Network : A_TEAMITEM_USECARD Error : " + btResult);
                    }

                }
                break;
            case PROTOCAL_TYPE.A_LEAGUE_GAME_PLAYER_MANAGEMENT:
                {
                    // ==========================================
                    byte btResult = NETMANAGER.Read.ReadByte();
                    byte btCardType = NETMANAGER.Read.ReadByte();
                    int nPlayercardUid = NETMANAGER.Read.ReadInt32();
                    int nItemInstanceUid = NETMANAGER.Read.ReadInt32();
                    byte btItemCategory = NETMANAGER.Read.ReadByte();
                    byte btEffectValue = NETMANAGER.Read.ReadByte();
                    // ==========================================
                    if (btResult == (byte)ERESULT_COMMON.RC_COMMON_OK)
                    {
                        bool bSuccess = false;
                        GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nItemInstanceUid, 1, out bSuccess);
						int nOutSlotIndex = -1;
						// Same layout as the team item reply, but only condition and stamina items
						// are applied here.
						GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nPlayercardUid, out nOutSlotIndex);
                        
                        
                        if ((ItemInfo.E_EFFECT_CATEGORY)btItemCategory == ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP)
                        {
                            UpdateCondition((PLAYERCARD_SLOT_TYPE)btCardType, nOutSlotIndex, btEffectValue);

                            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_USED_CONDITION, 1);
                        }
                        else if ((ItemInfo.E_EFFECT_CATEGORY)btItemCategory == ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH)
                        {
                            UpdateStamina((PLAYERCARD_SLOT_TYPE)btCardType, nOutSlotIndex, btEffectValue);

                            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.IS_USED_STAMINA, 1);
                        }

                        return (PLAYERCARD_SLOT_TYPE)btCardType;
                    }
                    else
                    {
                        // Failure codes 1-6 are not logged in this reply; only other codes are.
                        if (btResult < 1 || btResult > 6)
                            Debug.LogError("Network : A_TEAMITEM_USECARD Error : " + btResult);
                    }

                }
                break;

        }

        return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
    }
    #endregion
    #endregion

    //인벤토리 인원 체크
    public bool IsFullBatterInvenSlot()
    {
        // Full when the usable count equals the allocated maximum; after Clear both are 0, so this
        // reports true.
        return (m_BatterInvenSlotCount == m_BatterInvenSlotCountMax);
    }

    public bool IsFullPitcherInvenSlot()
    {
        return (m_PitcherInvenSlotCount == m_PitcherInvenSlotCountMax);
    }

    public int GetBatterInvenSlotCount()
    {
        return m_BatterInvenSlotCount;
    }

    public int GetPitcherInvenSlotCount()
    {
        return m_PitcherInvenSlotCount;
    }
    public void ResetAllPlayerTeamDeckEffect()
    {
        // Null checks matter for the inventories, which are walked to their full allocated length
        // and hold null past the created entries after InitPlayerCard.
        for (int nIndex = 0; nIndex < m_EquipBatterCardList.Length; ++nIndex)
        {
            if (m_EquipBatterCardList[nIndex] != null)
            {
                m_EquipBatterCardList[nIndex].ReSetTeamDeckAddStatus();
            }
        }
        for (int nIndex = 0; nIndex < m_EquipPitcherCardList.Length; ++nIndex)
        {
            if (m_EquipPitcherCardList[nIndex] != null)
            {
                m_EquipPitcherCardList[nIndex].ReSetTeamDeckAddStatus();
            }
        }
        for (int count = 0; count < m_InventoryBatterCardList.Length; ++count)
        {
            if (m_InventoryBatterCardList[count] != null)
            {
                m_InventoryBatterCardList[count].ReSetTeamDeckAddStatus();
            }
        }
        for (int count = 0; count < m_InventoryPitcherCardList.Length; ++count)
        {
            if (m_InventoryPitcherCardList[count] != null)
            {
                m_InventoryPitcherCardList[count].ReSetTeamDeckAddStatus();
            }
        }
    }
    /// <summary>
    /// Builds a full default team from the team table at the requested card grade, giving every
    /// card a fresh object and unique IDs starting at 1.
    /// </summary>
    public void CreateDefaultTeamData(byte teamUID, PLAYERCARD_KIND nGrade = PLAYERCARD_KIND.BRONZE)
    {
        //my team data
        m_MyTeamID = teamUID;

        BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
        BTeam team = BTeamTBL.GetTeam(m_MyTeamID);

        int equipCardCount = 0;
        uint uniqueID = 1;  // 유일한 UID..
		int chipSlotIndex = 0;
		int valueIndex = 0;
		int position = 0;

		equipCardCount = 15;
		m_EquipBatterCardList = new PlayerCard[equipCardCount];

		for (int batterSlotIndex = 0; batterSlotIndex < 9; ++batterSlotIndex)
		{
			// Each table card is swapped for the same player's card of grade nGrade, and the
			// result is written back into the team object's array before the card is built.
			team.m_StartingBatterLineUp[batterSlotIndex] = BPlayerCardTBL.GetCard(BPlayerCardTBL.GetCard(team.m_StartingBatterLineUp[batterSlotIndex]).m_PlayerUID,nGrade).m_UID;

			playerInfo.initialize(team.m_StartingBatterLineUp[batterSlotIndex]);

			m_EquipBatterCardList[valueIndex] = new PlayerCard();
			m_EquipBatterCardList[valueIndex].Clear();
			m_EquipBatterCardList[valueIndex].Init(uniqueID, team.m_StartingBatterLineUp[batterSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER,
													chipSlotIndex, position, (int)team.m_BatterPosition[batterSlotIndex], playerInfo.GetRandomCondition(),
													playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), (int)team.m_NDHBatterPosition[batterSlotIndex], 0);

			++valueIndex;
			++uniqueID;



			// The value passed as position runs 0-7 and then skips 8, so the nine starters get 0,
			// 1, 2, 3, 4, 5, 6, 7 and 9, and the substitutes continue at 10-14.
			if (position == 7)
				++position;

			++position;
			++chipSlotIndex;
		}

		for (int batterSlotIndex = 0; batterSlotIndex < 6; ++batterSlotIndex)
		{
			// The sixth pass fills batter slot 14 with rotation starter 0 as a separate object
			// with its own unique ID (15), not a reference shared with pitcher slot 0, which gets
			// 16.
			if (batterSlotIndex == 5)
			{
				position = 8;
                chipSlotIndex = 0;
                team.m_StartingPitcher[0] = BPlayerCardTBL.GetCard(BPlayerCardTBL.GetCard(team.m_StartingPitcher[0]).m_PlayerUID, nGrade).m_UID;
                playerInfo.initialize(team.m_StartingPitcher[0]);
                m_EquipBatterCardList[valueIndex] = new PlayerCard();
                m_EquipBatterCardList[valueIndex].Clear();
                
                m_EquipBatterCardList[valueIndex].Init(uniqueID, team.m_StartingPitcher[0], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, chipSlotIndex, position, 1, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), 1, 0);
                ++valueIndex;
                ++uniqueID;
            }
            else
            {
                team.m_SubBatter[batterSlotIndex] = BPlayerCardTBL.GetCard(BPlayerCardTBL.GetCard(team.m_SubBatter[batterSlotIndex]).m_PlayerUID, nGrade).m_UID;
                playerInfo.initialize(team.m_SubBatter[batterSlotIndex]);

                m_EquipBatterCardList[valueIndex] = new PlayerCard();
                m_EquipBatterCardList[valueIndex].Clear();
				m_EquipBatterCardList[valueIndex].Init(uniqueID, team.m_SubBatter[batterSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, chipSlotIndex, position, 100, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), 100, 0);
				++valueIndex;
				++uniqueID;

                ++position;
                ++chipSlotIndex;
            }
        }

        equipCardCount = 11;
        m_EquipPitcherCardList = new PlayerCard[equipCardCount];
        valueIndex = 0;
        chipSlotIndex = 0;
        // Only the first rotation pitcher gets 8 as the position value; every pitcher after it
        // gets 0, while the counter passed as slot index runs 0-10.
        position = 8;
        for (int pitcherSlotIndex = 0; pitcherSlotIndex < 5; ++pitcherSlotIndex)
        {
            team.m_StartingPitcher[pitcherSlotIndex] = BPlayerCardTBL.GetCard(BPlayerCardTBL.GetCard(team.m_StartingPitcher[pitcherSlotIndex]).m_PlayerUID, nGrade).m_UID;

            playerInfo.initialize(team.m_StartingPitcher[pitcherSlotIndex]);

            m_EquipPitcherCardList[valueIndex] = new PlayerCard();
            m_EquipPitcherCardList[valueIndex].Clear();
            m_EquipPitcherCardList[valueIndex].Init(uniqueID, team.m_StartingPitcher[pitcherSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, chipSlotIndex, position, 1, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), 1, 0);
            ++valueIndex;
            ++uniqueID;
            if (position == 8)
            {
                position = 0;
            }
            ++chipSlotIndex;
        }

        for (int pitcherSlotIndex = 0; pitcherSlotIndex < 6; ++pitcherSlotIndex)
        {
            team.m_SubPitcher[pitcherSlotIndex] = BPlayerCardTBL.GetCard(BPlayerCardTBL.GetCard(team.m_SubPitcher[pitcherSlotIndex]).m_PlayerUID, nGrade).m_UID;

            playerInfo.initialize(team.m_SubPitcher[pitcherSlotIndex]);

            m_EquipPitcherCardList[valueIndex] = new PlayerCard();
            m_EquipPitcherCardList[valueIndex].Clear();
            m_EquipPitcherCardList[valueIndex].Init(uniqueID, team.m_SubPitcher[pitcherSlotIndex], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, chipSlotIndex, position, 101, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID(), 101, 0);
            ++valueIndex;
            ++uniqueID;
            position = 0;
            ++chipSlotIndex;
        }

        // Inventories get 50 empty cards as in SetDefaultMyTeamData, and the usable slot counts
        // are not changed.
        m_InventoryBatterCardList = new PlayerCard[50];
        for (int count = 0; count < 50; ++count)
        {
            m_InventoryBatterCardList[count] = new PlayerCard();
            m_InventoryBatterCardList[count].Clear();
            m_InventoryBatterCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
        }

        m_InventoryPitcherCardList = new PlayerCard[50];
        for (int count = 0; count < 50; ++count)
        {
            m_InventoryPitcherCardList[count] = new PlayerCard();
            m_InventoryPitcherCardList[count].Clear();
            m_InventoryPitcherCardList[count].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
        }
        m_bIsDataLoaded = true;
    }

    public bool GetCardType(out PLAYERCARD_SLOT_TYPE nOutSlotType, out int nOutSlotIndex, int nInputUniqueID)
    {
        nOutSlotType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
        nOutSlotIndex = -1;

        bool bIsFinded = false;

        // Searches equipped batters, equipped pitchers, then the filled parts of both inventories,
        // and returns at the first unique ID match with its slot type and index; with no match the
        // outputs stay ePCT_NONE and -1 and the result is false.
        for (int nIndex = 0; nIndex < m_EquipBatterCardList.Length; ++nIndex)
        {
            if (m_EquipBatterCardList[nIndex].GetUniqueID() == nInputUniqueID)
            {
                nOutSlotType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
                nOutSlotIndex = nIndex;
                return true;
            }
        }

        for (int nIndex = 0; nIndex < m_EquipPitcherCardList.Length; ++nIndex)
        {
            if (m_EquipPitcherCardList[nIndex].GetUniqueID() == nInputUniqueID)
            {
                nOutSlotType = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER;
                nOutSlotIndex = nIndex;
                return true;
            }
        }

        for (int nIndex = 0; nIndex < m_InvenBatterLastSlotIndex; ++nIndex)
        {
            if (m_InventoryBatterCardList[nIndex].GetUniqueID() == nInputUniqueID)
            {
                nOutSlotType = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER;
                nOutSlotIndex = nIndex;
                return true;
            }
        }

        for (int nIndex = 0; nIndex < m_InvenPitcherLastSlotIndex; ++nIndex)
        {
            if (m_InventoryPitcherCardList[nIndex].GetUniqueID() == nInputUniqueID)
            {
                nOutSlotType = PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
                nOutSlotIndex = nIndex;
                return true;
            }
        }

        return bIsFinded;
    }

    public PlayerCard GetCardFromEquipPitcherCardList(int nInputCardID)
    {
        // Matches by card ID among equipped pitchers only; a miss is logged and gives null.
        for (int nIndex = 0; nIndex < m_EquipPitcherCardList.Length; ++nIndex)
        {
            if (nInputCardID == m_EquipPitcherCardList[nIndex].GetCardID())
            {
                return m_EquipPitcherCardList[nIndex];
            }
        }

        Debug.LogError("GetCardFromEquipPitcherCardList ERROR : " + nInputCardID);
        return null;
    }

    public Dictionary<int, int> GetPlayerTeamCount()
    {
        Dictionary<int, int> arrTemp = new Dictionary<int, int>();

        List<PlayerCard> arrCardList = new List<PlayerCard>();

        // Starts with every equipped pitcher, then adds batters whose card ID matches no equipped
        // pitcher, so a pitcher shared into batter slot 14 is counted only once.
        for (int nIndex = 0; nIndex < m_EquipPitcherCardList.Length; ++nIndex)
        {
            arrCardList.Add(m_EquipPitcherCardList[nIndex]);
        }
        for (int nIndex = 0; nIndex < m_EquipBatterCardList.Length; ++nIndex)
        {
            bool bIsDuplicate = false;
            for (int nTemp = 0; nTemp < m_EquipPitcherCardList.Length; ++nTemp)
            {
                if (m_EquipBatterCardList[nIndex].GetCardID() == m_EquipPitcherCardList[nTemp].GetCardID())
                {
                    bIsDuplicate = true;
                }
            }

            if (bIsDuplicate == false)
            {
                arrCardList.Add(m_EquipBatterCardList[nIndex]);
            }
        }

        // Produces a key for every team number from 1 to 30, counting the collected cards whose
        // base-info team number matches, and 0 where none do; team numbers outside that range are
        // never counted. Example: four cards with team number 3 give arrTemp[3] = 4.
        for (int nFindIndex = 1; nFindIndex < 31; ++nFindIndex)
        {
            int nValue = 0;
            for (int nInputIndex = 0; nInputIndex < arrCardList.Count; ++nInputIndex)
            {
                BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();

                playerInfo.initialize(arrCardList[nInputIndex].GetCardID());
                if (nFindIndex == playerInfo.GetTeamNo())
                {
                    nValue++;
                }
            }

            arrTemp.Add(nFindIndex, nValue);
        }

        return arrTemp;
    }
}
