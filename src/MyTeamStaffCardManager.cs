/*
 * Keeps the player's staff cards: one equipped card and an inventory of 40 card slots, filled from
 * server data after the card and staff IDs are checked against the game's data tables.
 * InitStaffCard must run first, since the other methods index the slot objects it allocates. Cards
 * are identified by unique ID, and a unique ID of 0 marks an empty slot. Moving cards between the
 * equip slot and the inventory goes through DeleteStaffFromInventoryList and PushInventoryList.
 * Both rebuild the inventory array with new slot objects and copy card data by value, so
 * references taken before such a call no longer point into the inventory. StaffCard holds one
 * card's contract counts and extra stats, and reads its limits from the card and staff tables.
 */
using UnityEngine;
using System.Collections.Generic;

public  class MyTeamStaffCardManager
{
    private s_NetManager NETMANAGER;
	private bool m_bIsDataLoaded; //APP_NET 작업  반드시 들어간다
    /// <summary>
    /// The equipped card; a unique ID of 0 means no card is equipped.
    /// </summary>
    private StaffCard m_EqipStaffCard;
    /// <summary>
    /// Fixed-size slot array that is never resized. Empty slots hold cleared StaffCard objects
    /// rather than null, so the loops call methods on every element without null checks.
    /// </summary>
    private StaffCard[] m_InventoryStaffCardList;
    private int m_InventorySlotCountMax;
    private int m_InventoryLastSlotIndex;


    public int m_DoneUID;


    public MyTeamStaffCardManager()
	{

	}

	public bool IsLoaded() { return m_bIsDataLoaded; }
	public void EndLoaded() { m_bIsDataLoaded= true; 	}


   public void Clear()
    {
        m_InventorySlotCountMax = 0;
        m_InventoryLastSlotIndex = 0;

        if (m_EqipStaffCard != null)
        {
            m_EqipStaffCard.Clear();
        }

        if (m_InventoryStaffCardList != null)
        {
            for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
            {
                m_InventoryStaffCardList[i].Clear();
            }
        }
            
    }

   public void InitStaffCard()
    {
        // The delete and push helpers hard-code 40 as well, so this size has to match them.
        m_InventorySlotCountMax = 40;

        m_EqipStaffCard = new StaffCard();
        m_EqipStaffCard.Clear();

        m_InventoryStaffCardList = new StaffCard[m_InventorySlotCountMax];
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            m_InventoryStaffCardList[i] = new StaffCard();
            m_InventoryStaffCardList[i].Clear();
        }
    }

    public void SetEqipStaff(uint nInputCardUID)
    {
        // This is a live slot object. The delete and push calls below build new slot objects
        // instead of clearing this one, so temp keeps its data until it is copied into the equip
        // slot.
        StaffCard temp = FIndStaffFromInventoryList(nInputCardUID);
        if (temp == null)
        {
            Debug.LogError("temp NULL");
            return;
        }

        //주전력이 있다면 교체 진행
        if (m_EqipStaffCard != null && m_EqipStaffCard.GetUniqueID() != 0)
        {
            // ChangeEqipStaff removes the incoming card from the inventory and pushes the old
            // equipped card into the first free slot. The equip slot is overwritten only after
            // that, so the old card's data has already been copied out.
            ChangeEqipStaff(nInputCardUID);
        }


        if (m_EqipStaffCard == null)
        {
            m_EqipStaffCard = new StaffCard();
        }

        m_EqipStaffCard.Clear();
        m_EqipStaffCard.SetStaffCard(temp);

        DeleteStaffFromInventoryList(nInputCardUID);
    }

    public void ChangeEqipStaff(uint nInputCardUID)
    {
        // Both cards are copied first because DeleteStaffFromInventoryList and PushInventoryList
        // replace the inventory array and clear its slot objects while they run.
        StaffCard tTuto = new StaffCard();
        tTuto.SetStaffCard(FIndStaffFromInventoryList(nInputCardUID));

        StaffCard tTuto2 = new StaffCard();
        tTuto2.SetStaffCard(m_EqipStaffCard);

        DeleteStaffFromInventoryList(tTuto.GetUniqueID());
        PushInventoryList(tTuto2);
        
    }

    public void EqipStaffCardGotoInven(uint nInputCardUID)
    {
        // The push copies the card's fields, so the equip slot must be cleared only afterwards;
        // clearing it first would push an empty card.
        PushInventoryList(m_EqipStaffCard);
        m_EqipStaffCard.Clear();
    }

    public void DeleteStaffCard(uint nInputCardUID)
    {
        // The equipped card is checked before the inventory. A match there only clears the equip
        // slot and leaves the inventory alone.
        if (m_EqipStaffCard.GetUniqueID() == nInputCardUID)
        {
            Debug.LogError("DeleteStaffCard : " + nInputCardUID);
            m_EqipStaffCard.Clear();
            return;
        }


        if (DeleteStaffFromInventoryList(nInputCardUID))
        {
            Debug.LogError("DeleteStaffCard : " + nInputCardUID);
        }
    }


    //! APP_NET 작업  반드시 들어간다
    public StaffCard CreateCard(int nInputUID, int nInputCardID, int nInputSlotType, int nInputLimitNumberOfGames, int nInputRecharterCount, int[] nInputAddStat)
	{
        // Rejects a card ID that has no row in the staff card table, or whose staff ID has no row
        // in the staff table. Nothing is written in that case.
        if (!IsEffectivenessInfo((uint)nInputCardID))
            return null;

        STAFFRCARD_SLOT_TYPE type = (STAFFRCARD_SLOT_TYPE)nInputSlotType;
       switch (type)
        {
            case  STAFFRCARD_SLOT_TYPE.EQUIP :
                // The equip slot object is reinitialised in place, so a reference returned by an
                // earlier call now shows the new card.
                m_EqipStaffCard.Init(nInputUID, nInputCardID, nInputSlotType, nInputLimitNumberOfGames, nInputRecharterCount, nInputAddStat);
                return m_EqipStaffCard;

          case STAFFRCARD_SLOT_TYPE.INVEN:
                     for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
                    {
                        // Free slots are found by slot type NONE, which Clear sets. With slots 0
                        // and 1 filled, the card goes into slot 2.
                        if (m_InventoryStaffCardList[i].GetSlotType() == STAFFRCARD_SLOT_TYPE.NONE)
                        {
                            m_InventoryStaffCardList[i].Init(nInputUID, nInputCardID, nInputSlotType, nInputLimitNumberOfGames, nInputRecharterCount, nInputAddStat);
                            return m_InventoryStaffCardList[i];
                        }
                    }
            break;
        }
       

		m_bIsDataLoaded = true; //APP_NET 작업  반드시 들어간다

        return null;
	}

    public StaffCard GetEqipStaffCard(){

         return m_EqipStaffCard;
    }

    /// <summary>
    /// True only when an equip slot exists and holds a non-zero unique ID.
    /// </summary>
    public bool AmiAppointmentStaff()
    {
        if (m_EqipStaffCard == null)
        {
            return false;
        }

        if (m_EqipStaffCard.GetUniqueID() == 0)
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// Gives callers a copy of every slot, empty ones included. Changing the returned cards does
    /// not touch the inventory.
    /// </summary>
    public void GetInventoryStaffCardList(out StaffCard[] nOutList)
    {
        nOutList = new StaffCard[m_InventoryStaffCardList.Length];
        for (int i = 0; i < nOutList.Length; i++)
        {
            nOutList[i] = new StaffCard();
        }

        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            nOutList[i].SetStaffCard(m_InventoryStaffCardList[i]);
        }
    }

    //! 2017 04 21 -Card 분류 추가
    public void FindTeamStaffCard(out List<StaffCard> nOutList, int TeamNumber)
    {
        // Unlike GetInventoryStaffCardList, this list holds the live slot objects. A later push or
        // delete replaces the array, and a push also clears these objects.
        nOutList = new List<StaffCard>();

        BStaffTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            // Each card's team is taken from the staff table row for its staff ID. Slots with no
            // matching row are skipped.
            BStaff pData = pTable.TryGetValue(m_InventoryStaffCardList[i].GetStaffID());
            if (pData != null && pData.m_TeamNumber == TeamNumber)
            {
                nOutList.Add(m_InventoryStaffCardList[i]);
            }
        }
    }
    /*********************************************매니저가 서버에서 받아온 정보값 유효성 검사 함수  ************************************************/
    //! 2017 04 25 유효성 검사 추가
    public bool IsEffectivenessInfo(uint nInputCardID)
    {
        // The check runs in two steps: the card row is found by card ID, then the staff row is
        // found by the staff ID stored on that card row.
        BStaffCardTBL pTableCard = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffTBL pTableStaff = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;

        BStaffCard CardBase;

        if (!pTableCard.FindFromTBL(nInputCardID, out CardBase))
        {
            Debug.LogError("nBStaffCardTBL NO Have This Card   :" + nInputCardID.ToString());
            return false;
        }


        BStaff Base;
        if (!pTableStaff.FindFromTBL(CardBase.m_StaffUID,out Base))
        {
            Debug.LogError("nBStaffTBL NO Have This Card   :" + CardBase.m_StaffUID.ToString());
            return false;
        }

        return true;
    }
    /*********************************************매니저가 서버에서 받아온 정보값 유효성 검사 함수  ************************************************/




    /*********************************************카드 클래스 함수 처리 함수들 ************************************************/
    public int GetInventoryLastSlotIndex()
    {
        // This counts occupied slots rather than finding the highest used position. With cards in
        // slots 0 and 2 the result is 1, and an empty inventory gives -1.
        int tvalue = 0;

        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            if (m_InventoryStaffCardList[i].GetSlotType() != STAFFRCARD_SLOT_TYPE.NONE)
            {
                tvalue++;
            }
        }

        m_InventoryLastSlotIndex = tvalue - 1;

        return m_InventoryLastSlotIndex;
    }
    /// <summary>
    /// Cards are matched by unique ID only. An empty equip slot therefore matches an empty card,
    /// since both IDs are 0.
    /// </summary>
    public bool IsEqipStaffCard(StaffCard nInputCard)
    {
        if (nInputCard == null)
        {
            Debug.LogError(" ERROR : nInputCard NULL");
            return false;
        }


        if (m_EqipStaffCard == null)
        {
            return false;
        }

        if (m_EqipStaffCard.GetUniqueID() == nInputCard.GetUniqueID())
        {
            return true;
        }

        return false;
    }
    private StaffCard FIndStaffFromInventoryList(uint nInputCardUID)
    {
        // Returns the slot object itself, not a copy. A search for unique ID 0 returns the first
        // empty slot.
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            if (m_InventoryStaffCardList[i].GetUniqueID() == nInputCardUID)
            {
                return m_InventoryStaffCardList[i];
            }
        }


        Debug.LogError("CAN'T FIND FIndStaffFromInventoryList : " + nInputCardUID.ToString());
        return null; ;

    }
    /// <summary>
    /// Does the same linear scan as FIndStaffFromInventoryList but returns the position, or -1 when
    /// nothing matches.
    /// </summary>
    private int FIndStaffFromInventoryListIndex(uint nInputCardUID)
    {
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            if (m_InventoryStaffCardList[i].GetUniqueID() == nInputCardUID)
            {
                return i;
            }
        }


        Debug.LogError("CAN'T FIND FIndStaffFromInventoryList : " + nInputCardUID.ToString());
        return -1;

    }
    /// <summary>
    /// The removed card leaves a gap, because other cards keep their positions and nothing is
    /// compacted. For example, deleting 7 from [5, 7, 9] gives [5, empty, 9]. The method returns
    /// true even when no card matched.
    /// </summary>
    private bool DeleteStaffFromInventoryList(uint nInputCardUID)
    {
        StaffCard[] tempList = new StaffCard[40];
        for (int i = 0; i < tempList.Length; i++)
        {
            tempList[i] = new StaffCard();
        }


        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            // Every card except the target is copied into the same index of the scratch array. The
            // target's index stays as a fresh empty card.
            if (m_InventoryStaffCardList[i] != null && m_InventoryStaffCardList[i].GetUniqueID() != nInputCardUID)
            {
                tempList[i].SetStaffCard(m_InventoryStaffCardList[i]);
            }
        }


        m_InventoryStaffCardList = null;
        m_InventoryStaffCardList = new StaffCard[40];
        for (int i = 0; i < tempList.Length; i++)
        {
            m_InventoryStaffCardList[i] = new StaffCard();
        }

        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            // Scratch entries with unique ID 0 are cleared so that the rebuilt slot also gets slot
            // type NONE.
            if (tempList[i] != null && tempList[i].GetUniqueID() != (uint)0)
            {
                m_InventoryStaffCardList[i].SetStaffCard(tempList[i]);
            }
            else
            {
                m_InventoryStaffCardList[i].Clear();
            }


        }


        return true;
    }
    private bool PushInventoryList(StaffCard nInputCard)
    {

        StaffCard[] tempList = new StaffCard[40];
        for (int i = 0; i < tempList.Length; i++)
        {
            tempList[i] = new StaffCard();
        }



        StaffCard[] pOutInvenCard = null;
        // The snapshot holds copies, so SetIndexSort can clear it without touching the live slots.
        GetInventoryStaffCardList(out pOutInvenCard);


        for (int i = 0; i < pOutInvenCard.Length; i++)
        {
            tempList[i].SetStaffCard(pOutInvenCard[i]);
        }



        // The current slot objects are cleared before the array is replaced, which empties any
        // references that FindTeamStaffCard or CreateCard handed out.
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            m_InventoryStaffCardList[i].Clear();
        }


        m_InventoryStaffCardList = null;
        m_InventoryStaffCardList = new StaffCard[40];
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            m_InventoryStaffCardList[i] = new StaffCard();
        }

        int tCount = 0;
        // The occupied slots are compacted to the front and tCount is the number of cards. For
        // example, [5, empty, 9] plus card 3 gives [5, 9, 3]. When all 40 slots are full, i never
        // equals tCount, so the new card is not stored.
        tempList = SetIndexSort(pOutInvenCard, out tCount);
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {


            m_InventoryStaffCardList[i].Clear();
            if (tempList[i].GetUniqueID() != 0)
            {
                m_InventoryStaffCardList[i].SetStaffCard(tempList[i]);
            }


            if (i == tCount)
            {
                m_InventoryStaffCardList[i].SetStaffCard(nInputCard);
            }

        }
        return true;
    }
    /// <summary>
    /// An occupied slot is one with a non-zero unique ID. GetInventoryLastSlotIndex uses the slot
    /// type instead.
    /// </summary>
    public int GetInvenCount()
    {
        int tCount = 0;

        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            if (m_InventoryStaffCardList[i].GetUniqueID() != 0)
            {
                tCount++;
            }
        }

        return tCount;
    }
    private int GetCount(StaffCard[] nInputList)
    {
        int tCount = 0;

        for (int i = 0; i < nInputList.Length; i++)
        {
            if (nInputList[i].GetUniqueID() != 0)
            {
                tCount++;
            }

        }
        return tCount;
    }
    /// <summary>
    /// Keeps the order of the non-empty cards and moves them to the front, then pads with cleared
    /// cards. nOutLast is the card count, which is also the index of the first free slot.
    /// </summary>
    private StaffCard[] SetIndexSort(StaffCard[] nInputList, out int nOutLast)
    {
        StaffCard[] tempList = new StaffCard[nInputList.Length];
        List<StaffCard> nsortList = new List<StaffCard>();

        for (int i = 0; i < tempList.Length; i++)
        {
            tempList[i] = new StaffCard();
        }


        for (int i = 0; i < nInputList.Length; i++)
        {

            // The input is copied before it is cleared further down, so the sorted list keeps the
            // data.
            tempList[i].SetStaffCard(nInputList[i]);
        }





        for (int i = 0; i < tempList.Length; i++)
        {
            if (tempList[i].GetUniqueID() != 0)
            {
                nsortList.Add(tempList[i]);
            }
        }


        for (int i = 0; i < nInputList.Length; i++)
        {
            nInputList[i].Clear();
        }



        // Reassigning the parameter does not change the caller's array. The result reaches the
        // caller only through the return value.
        nInputList = null;
        nInputList = new StaffCard[tempList.Length];
        for (int i = 0; i < nInputList.Length; i++)
        {
            nInputList[i] = new StaffCard();
        }



        for (int i = 0; i < nInputList.Length; i++)
        {
            if (i < nsortList.Count)
            {
                nInputList[i].SetStaffCard(nsortList[i]);
            }
            else
            {
                nInputList[i].Clear();
            }
        }

        nOutLast = nsortList.Count;




        return nInputList;

    }

    public void ChangeContractCondition(uint nInnputUID, int nInputContractGameCount, int nInputContractCount)
    {


        bool tCheck = false;
        // The equipped card is checked first, so a unique ID held by both the equip slot and an
        // inventory slot updates only the equipped card.
        if (nInnputUID == m_EqipStaffCard.GetUniqueID())
        {
            // ChangeRecharterCount goes through calRecharterCount, which treats the argument as
            // the number of renewals already used and stores the remaining count.
            m_EqipStaffCard.ChangeRecharterCount(nInputContractCount);
            m_EqipStaffCard.ChangeLimitNumberOfGames(nInputContractGameCount);
            tCheck = true;

        }
        else
        {
            StaffCard tTargetCard = FIndStaffFromInventoryList(nInnputUID);
            // The card is found twice, once as an object and once as an index. Each lookup logs on
            // a miss, so a missing card produces two log lines before the failure message.
            int tTarIndex = FIndStaffFromInventoryListIndex(nInnputUID);

            if (tTargetCard != null && tTarIndex != -1)
            {
                m_InventoryStaffCardList[tTarIndex].ChangeRecharterCount(nInputContractCount);
                m_InventoryStaffCardList[tTarIndex].ChangeLimitNumberOfGames(nInputContractGameCount);
                tCheck = true;
            }
        }



        if (!tCheck)
        {

            Debug.LogError("재계약 실패!!! : " + nInnputUID.ToString());
        }

    }

    public void ChangeLimitCountOneGame(uint nInnputUID)
    {
        bool tCheck = false;
        if (nInnputUID == m_EqipStaffCard.GetUniqueID())
        {
            // Removes exactly one game from the card's remaining game count. The count is not
            // clamped and can go below zero.
            m_EqipStaffCard.UpdateLimitNumberOfGames();
            tCheck = true;
        }
        else
        {
            StaffCard tTargetCard = FIndStaffFromInventoryList(nInnputUID);
            int tTarIndex = FIndStaffFromInventoryListIndex(nInnputUID);

            if (tTargetCard != null && tTarIndex != -1)
            {

                m_InventoryStaffCardList[tTarIndex].UpdateLimitNumberOfGames();
                tCheck = true;
            }
        }



        if (!tCheck)
        {

            Debug.LogError("경기빼기 실패!!! : " + nInnputUID.ToString());
        }
    }

    public StaffCard GetFindCard(uint nInnputUID)
    {
        // A unique ID of 0 returns the equip slot when nothing is equipped, because an empty equip
        // slot also has ID 0.
        if (nInnputUID == m_EqipStaffCard.GetUniqueID())
        {
            return m_EqipStaffCard;

        }

        return FIndStaffFromInventoryList(nInnputUID);

    }

    public bool SetChangeStat(uint nInnputUID, int[] nInputAddStat)
    {
        // Only inventory slots are searched, so the equipped card is never matched here.
        for (int i = 0; i < m_InventoryStaffCardList.Length; i++)
        {
            if (m_InventoryStaffCardList[i].GetUniqueID() == nInnputUID)
            {
                m_InventoryStaffCardList[i].ChangeCardAddStat(nInputAddStat);
                return true;
            }
        }


        Debug.LogError("CARD ERROR");
        return false;
    }
    //! 2017 04 23 추가 
    public int CanIPlayGames()
    {
        // Returns 0 when no card is equipped or the equipped card has card ID 0.
        if(m_EqipStaffCard.GetUniqueID() == 0 || m_EqipStaffCard.GetCardID() == 0)
        {
            return 0;
        }
        // A card whose game count has run out is moved back to the inventory, so the equip slot is
        // empty on the next call.
        if(m_EqipStaffCard.GetLimitNumberOfGames() <= 0)
        {
            EqipStaffCardGotoInven(m_EqipStaffCard.GetUniqueID());
            return 0;
        }
        // A usable card returns its unique ID cast to int.
        return (int)m_EqipStaffCard.GetUniqueID();
    }
    /*********************************************카드 클래스 함수 처리 함수들 ************************************************/

}


/// <summary>
/// A display entry pairing a stat's label text with its positive value, built by
/// StaffCard.calAddStat.
/// </summary>
public class StaffCardStat
{
    public uint m_Value;
    public string m_Stat =string.Empty;

}
public class StaffCard
{

    private uint m_UniqueID; //!고유함
    private uint m_CardID;  //!카드 아이디
    private uint m_StaffUID; //!스태프 아이디
    /// <summary>
    /// Games left before the card stops being usable; CanIPlayGames unequips the card at 0 or
    /// below.
    /// </summary>
    private int m_LimitNumberOfGames; //!사용 가능 횟수
    /// <summary>
    /// Renewals still available, stored as the table maximum minus the renewals used, as
    /// calRecharterCount computes it.
    /// </summary>
    private int m_RecharterCount; //!재계약 가능 횟수
    private bool IsUnLimitRechart; //!무제한 재계약 여부

    /// <summary>
    /// Indexed by PLAYERCARD_ADD_STAT values. An input array longer than 10 makes Init and
    /// SetStaffCard go out of bounds.
    /// </summary>
    private int[] m_AddStat = new int[10];/* 클라로 받아오고 계산합니다. */
    private STAFFRCARD_SLOT_TYPE eSlotType = STAFFRCARD_SLOT_TYPE.NONE;


	/// <summary>
	/// Derived from m_AddStat by calAddStat and rebuilt whenever the stats change.
	/// </summary>
	private List<StaffCardStat> m_StatEffect = new List<StaffCardStat>();


	public StaffCard()
	{

	}

    public void Init(int nInputUID, int nInputCardID, int nInputSlotType, int nInputLimitNumberOfGames, int nInputRecharterCount, int[] nInputAddStat)
    {
        // m_CardID must be set before calRecharterCount, which looks up the card's table row by
        // m_CardID.
        m_UniqueID = (uint)nInputUID;
        m_CardID = (uint)nInputCardID;
        eSlotType = (STAFFRCARD_SLOT_TYPE)nInputSlotType;

        m_LimitNumberOfGames = nInputLimitNumberOfGames;
        m_RecharterCount = calRecharterCount(nInputRecharterCount);

        // Only entries up to the input's length are overwritten; later entries keep their old
        // values. ChangeCardAddStat zeroes the array first.
        for (int i = 0; i < nInputAddStat.Length; i++)
        {
            m_AddStat[i] = nInputAddStat[i];
        }

        calAddStat();

        // The staff ID comes from the card table, not from the server input.
        m_StaffUID = BStaffCardTBL.GetStaffID(m_CardID);
    }

    public void Clear()
    {
         m_UniqueID = 0;
         m_CardID =0;
         m_StaffUID =0;
         m_LimitNumberOfGames = 0;
         m_RecharterCount =0;


        for (int i = 0; i < m_AddStat.Length; i++)
        {
            m_AddStat[i] = 0;
        }
        eSlotType = STAFFRCARD_SLOT_TYPE.NONE;
            
        m_StatEffect.Clear();
    }

    /// <summary>
    /// Copies each field into this object's own m_AddStat array and rebuilds the stat list, so
    /// source and target share no state afterwards. The remaining renewal count is copied as is,
    /// without being recalculated.
    /// </summary>
    public void SetStaffCard(StaffCard nInputCard)
    {
        this.m_UniqueID=  nInputCard.GetUniqueID();
        this.m_CardID = nInputCard.GetCardID();
        this.m_StaffUID = nInputCard.GetStaffID();
        this.m_LimitNumberOfGames = nInputCard.GetLimitNumberOfGames();
        this.m_RecharterCount = nInputCard.GetRecharterCount(); 


        int []tt= nInputCard.GetAddStatArray();
        for (int i = 0; i < tt.Length; i++)
        {
            m_AddStat[i] = tt[i];
        }

        

        this.eSlotType = nInputCard.GetSlotType();



        calAddStat();

    }

    //! 2017 04 22 최대 계약횟수 체크
    private int calRecharterCount(int nInputRecharterCount)
    {
        // For example, a table maximum of 3 with 1 renewal used stores 2. A missing table row
        // stores 0.
        int tvalue = 0;

        BStaffCardTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard m_BaseInfo = pTable.TryGetValue(m_CardID);
        if(m_BaseInfo == null)
        {
            Debug.LogError("m_BaseInfo NULL");
            return tvalue;
        }

        // A table maximum of 0 means unlimited renewals. The flag is set and the stored count
        // stays at 0.
        if(m_BaseInfo.m_RecharterCount == 0)
        {
            this.IsUnLimitRechart = true;
            tvalue = 0;
        }
        else
        {
            tvalue = m_BaseInfo.m_RecharterCount - nInputRecharterCount;
        }

        return tvalue;
    }

    //! 2017 04 22 최대 계약횟수 체크
    public int GetRealTryCount()
    {
        int tvalue = 0;

        BStaffCardTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard m_BaseInfo = pTable.TryGetValue(m_CardID);


        if (m_BaseInfo.m_RecharterCount == 0)
        {
            tvalue = 0;
        }
        else
        {
            // Turns the stored remaining count back into the number used. For example, a maximum
            // of 3 with 2 remaining gives 1.
            tvalue = m_BaseInfo.m_RecharterCount - m_RecharterCount;
        }

        return tvalue;
    }

    public void ChangeCardAddStat(int[] nInputAddStat)
    {
        // Zeroing first means a shorter input clears the remaining stats. For example, 3 values
        // leave entries 3 to 9 at 0.
        for (int i = 0; i < m_AddStat.Length; i++)
        {
            m_AddStat[i] = 0;
        }


        for (int i = 0; i < nInputAddStat.Length; i++)
        {
            m_AddStat[i] = nInputAddStat[i];
        }

        calAddStat();
    }
    /// <summary>
    /// The argument is the number of renewals used, not the remaining count.
    /// </summary>
    public void ChangeRecharterCount(int nInputRechrtCount) {
        this.m_RecharterCount = calRecharterCount(nInputRechrtCount);

    }
    public void ChangeLimitNumberOfGames(int nInputLimitNumberOfGames) {
        this.m_LimitNumberOfGames = nInputLimitNumberOfGames;

    }
    /////////////////계약 업데이트
    public void UpdateRecharterCount(int nInputDecRechrtCount){ m_RecharterCount = m_RecharterCount - nInputDecRechrtCount; }
    public void UpdateRecharterCount() { m_RecharterCount--; }
    /// <summary>
    /// These updates subtract without any lower bound.
    /// </summary>
    public void UpdateLimitNumberOfGames(int nInputDecLimitNumberOfGames) { m_LimitNumberOfGames = m_LimitNumberOfGames - nInputDecLimitNumberOfGames;  }
    public void UpdateLimitNumberOfGames(){ m_LimitNumberOfGames--; }
    /////////////////계약 업데이트


    public uint GetUniqueID() { return m_UniqueID; }
    public uint GetCardID() { return m_CardID; }
    public uint GetStaffID() { return m_StaffUID; }
    public int GetLimitNumberOfGames() { return m_LimitNumberOfGames;}
    public int GetRecharterCount() { return m_RecharterCount; }
    public int[] GetAddStatArray() { return m_AddStat; }
    public uint GetStatValue(PLAYERCARD_ADD_STAT nInputStat)
    {
        // Only the upper bound of the index is checked. The stored int is returned as uint.
        if ((int)nInputStat >= m_AddStat.Length)
        {
            Debug.LogError("GetStatValue ERROR : " + nInputStat.ToString());
            return 0;
               
           
        }

        return(uint) m_AddStat[(int)nInputStat];
    }
    public List<StaffCardStat> GetAddStatList() { return m_StatEffect; }
    public STAFFRCARD_SLOT_TYPE GetSlotType() { return eSlotType; }
    /// <summary>
    /// Counts only positive entries; zero and negative stats are ignored, as they are in
    /// calAddStat.
    /// </summary>
    public int GetAddStatCount()
    {
        int tcount = 0;
        
        for(int i =0;i<m_AddStat.Length;i++)
        {
            if(m_AddStat[i]>0)
            {
                tcount++;
            }
        }
        return tcount;
    }



    //! 2017 04 13 문자열 출력을 위하여 정수값 처리 단계 추가
    private void calAddStat()
    {
        if (m_StatEffect == null)
        {
            m_StatEffect = new List<StaffCardStat>();
        }

        if (m_StatEffect.Count > 0)
        {
            m_StatEffect.Clear();
        }

        // Each positive stat becomes one display entry. The index is cast to PLAYERCARD_ADD_STAT
        // to pick the label.
        for (int i = 0; i < m_AddStat.Length; i++)
        {
            if (m_AddStat[i] > 0)
            {
                StaffCardStat tStat = new StaffCardStat();
                tStat.m_Stat = getStatString((PLAYERCARD_ADD_STAT)i);
                tStat.m_Value = (uint)m_AddStat[i];
                m_StatEffect.Add(tStat);
            }

        }
    }



    //! 2017 04 13 카드 추가 능력치 
    private string getStatString(PLAYERCARD_ADD_STAT nInputStat)
    {
        string tString = string.Empty;

        // Ten stats have a label from the common string table; any other value gets an empty
        // string.
        switch (nInputStat)
        {
            case PLAYERCARD_ADD_STAT.C_STAMINA:
                {
                    tString = BCommonStringTBL.GetStringG(220010u);

                }
                break;
            case PLAYERCARD_ADD_STAT.C_RECOVERY:
                {
                    tString = BCommonStringTBL.GetStringG(220011u);
                }
                break;
            case PLAYERCARD_ADD_STAT.C_THROW:
                {
                    tString = BCommonStringTBL.GetStringG(220007u);
                }
                break;
            case PLAYERCARD_ADD_STAT.C_SPEED:
                {
                    tString = BCommonStringTBL.GetStringG(220006u);
                }
                break;
            case PLAYERCARD_ADD_STAT.C_SPIRITS:
                {
                    tString = BCommonStringTBL.GetStringG(220012u);
                }
                break;

            case PLAYERCARD_ADD_STAT.B_LCONTACT:
                {
                    tString = BCommonStringTBL.GetStringG(220003u);
                }
                break;
            case PLAYERCARD_ADD_STAT.B_RCONTACT:
                {
                    tString = BCommonStringTBL.GetStringG(220004u);
                }
                break;
            case PLAYERCARD_ADD_STAT.B_POWER:
                {
                    tString = BCommonStringTBL.GetStringG(220005u);
                }
                break;

            case PLAYERCARD_ADD_STAT.P_CONTROL:
                {
                    tString = BCommonStringTBL.GetStringG(220008u);
                }
                break;
            case PLAYERCARD_ADD_STAT.P_SPEED:
                {
                    tString = BCommonStringTBL.GetStringG(220009u);
                }
                break;


            default:
                break;
        }

        return tString;
    }


    //! 2017 04 16 계약확인을 위한 함수
    public bool CanIRecharterThisStaff()
    {
        bool tCheck = false;
        BStaffCardTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard Base = pTable.TryGetValue(m_CardID);

      
            // The unlimited flag wins before the table is read for its limit.
            if (this.IsUnLimitRechart)
            {
                tCheck = true;
            }
            else if(Base != null)
            {

              // A table maximum of -1 means the card can never be renewed.
              if(Base.m_RecharterCount == -1)
              {
                    return false;
              }

               // A remaining count of 0 still counts as renewable; only a negative count returns
               // false.
               if (m_RecharterCount >= 0)
                {
                    tCheck = true;
                }
            }
            else
            {
                Debug.LogError("nope : " + m_CardID.ToString());
                return false;
            }
        

        return tCheck;
       
    }

    //! 2017 04 18 카드의 종류
    public STAFFCARD_KIND GetKind()
    {
        // Reads the card's kind from its row in the staff card table.
        BStaffCardTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFFCARD_TBL) as BStaffCardTBL;
        BStaffCard Base = pTable.TryGetValue(m_CardID);

        return Base.m_Kind;
    }
    //! 2017 04 18 카드의 팀 ID
    public uint GetTeamID()
    {
        // The team comes from the staff table row for m_StaffUID, and a missing row gives 0.
        BStaffTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BSTAFF_TBL) as BStaffTBL;
        BStaff Base = pTable.TryGetValue(m_StaffUID);

        if(Base != null)
            return Base.m_TeamNumber;
        else
        {
            return 0;
        }
    }
}
