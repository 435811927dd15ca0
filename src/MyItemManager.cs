/*
 * Keeps the player's items in three in-memory lists: unequipped inventory items, equipped items
 * and coach items. Each entry is an InvenData with a per-entry unique ID (ItemUniqueID) and a
 * table item ID (ItemUID). Initialize must run first, because every method except Clear reads the
 * lists without null checks. Add methods fill the lists, the increase, decrease and delete methods
 * change stacks and remove entries, and TakeOnOff moves entries between the inventory and equip
 * lists while updating their slot and flag. The query helpers join entries with the level
 * manager's item table to filter by category and effect.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MyItemManager
{
   
    /// <summary>
    /// Holds the unequipped items; the TakeOn and TakeOff methods and ResetEquipData move entries
    /// between this list and m_EquipList.
    /// </summary>
    private List<InvenData> m_MyItemList = null;
    private List<InvenData> m_EquipList = null;
    private List<InvenData> m_CoachList = null;

    public Int32 m_NewInvenItemCount;

    /// <summary>
    /// Creates empty lists, replacing any earlier ones; always returns true.
    /// </summary>
    public bool Initialize()
    {
        m_MyItemList = new List<InvenData>();
        m_EquipList = new List<InvenData>();
        m_CoachList = new List<InvenData>();

        return true;
    }

    /// <summary>
    /// Empties the lists but keeps them, so the manager stays usable; before Initialize the null
    /// checks turn this into a no-op.
    /// </summary>
    public void Clear()
    {
        if (m_MyItemList != null)
            m_MyItemList.Clear();
        if (m_EquipList != null)
            m_EquipList.Clear();
        if (m_CoachList != null)
            m_CoachList.Clear();
    }

    public bool IncreaseItemData(UInt32 uiUniqueID,Int16 nIncreaseValue)
    {
        InvenData item = null;
        if (FindInven(uiUniqueID, out item))
        {
            // Adds in int and casts back to UInt16, so in C#'s default unchecked context a result
            // outside 0..65535 wraps (65535 + 1 gives 0). A negative value lowers the stack, and
            // no entry is removed here even at zero.
            item.StackCount = (UInt16)(item.StackCount + nIncreaseValue);
            return true;
        }
        else
        {
            Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
        }

        return false;
    }

    public bool IncreaseCoachData(UInt32 uiUniqueID, Int16 nIncreaseValue)
    {
        InvenData item = null;
        if (FindCoach(uiUniqueID, out item))
        {
            // Applies the same arithmetic as IncreaseItemData, but to the coach list.
            item.StackCount = (UInt16)(item.StackCount + nIncreaseValue);
            return true;
        }
        else
        {
            Debug.LogError("Can't find Emblum uniqueid : " + uiUniqueID);
        }

        return false;
    }

    public bool DecreaseItemData(UInt32 uiUniqueID, Int16 nDecreaseValue,out bool bDelete)
    {
        InvenData item = null;
        if (FindInven(uiUniqueID, out item))
        {
            // Rejects a decrease larger than the stack and leaves the stack unchanged: stack 3
            // with decrease 5 logs and returns false, with bDelete false.
            if(item.StackCount < nDecreaseValue)
            {
                Debug.LogError("stackedItem.StackCount < nDecreaseValue" + item.StackCount + "," + nDecreaseValue);
                bDelete = false;
                return false;
            }

            item.StackCount = (UInt16)(item.StackCount - nDecreaseValue);

            // Reaching exactly zero removes the entry and reports bDelete true, so stack 3 with
            // decrease 3 deletes it.
            if (item.StackCount == 0)
            {
                bDelete = true;
                m_MyItemList.Remove(item);
            }
            else
                bDelete = false;

            return true;
        }
        else
        {
            Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
        }

        bDelete = false;
        return false;
    }

    public bool DecreaseCoachItem(UInt32 uiUniqueID, Int16 nDecreaseValue, out bool bDelete)
    {
        InvenData item = null;
        if (FindCoach(uiUniqueID, out item))
        {
            // Follows the same rule as DecreaseItemData, applied to the coach list.
            if (item.StackCount < nDecreaseValue)
            {
                Debug.LogError("stackedItem.StackCount < nDecreaseValue" + item.StackCount + "," + nDecreaseValue);
                bDelete = false;
                return false;
            }

            item.StackCount = (UInt16)(item.StackCount - nDecreaseValue);

            if (item.StackCount == 0)
            {
                bDelete = true;
                m_CoachList.Remove(item);
            }
            else
                bDelete = false;

            return true;
        }
        else
        {
            Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
        }

        bDelete = false;
        return false;
    }

    /// <summary>
    /// IsEquip is a byte flag: 0 sends the new entry to the inventory list and any other value
    /// sends it to the equip list. Existing unique IDs are not checked, so a repeated add creates a
    /// second entry, and the Find methods then return the first one.
    /// </summary>
    public bool AddInventoryItem(Int32 nInvenUID, Int32 nItemUID,byte btEquipSlot, double dtExpireTime, byte IsEquip, UInt16 usStockCount)
    {
        InvenData invenData = new InvenData();

        invenData.ItemUniqueID = (UInt32)nInvenUID;
        invenData.ItemUID = (UInt32)nItemUID;
        invenData.ItemEquipSlot = btEquipSlot;
        invenData.ItemExpire = dtExpireTime;
        invenData.StackCount = usStockCount;
        invenData.bEquip = (IsEquip == 0 ? false : true);

        if (invenData.bEquip == false)
        {
            m_MyItemList.Add(invenData);
        }
        else
        {
            m_EquipList.Add(invenData);
        }

        return true;
    }

    /// <summary>
    /// Coach entries always get slot 0, no expiry and the unequipped flag; the slot, expiry and
    /// equip arguments are ignored.
    /// </summary>
    public bool AddCoachItem(Int32 nInvenUID, Int32 nItemUID, byte btEquipSlot, double dtExpireTime, byte IsEquip, UInt16 usStockCount)
    {
        InvenData invenData = new InvenData();

        invenData.ItemUniqueID = (UInt32)nInvenUID;
        invenData.ItemUID = (UInt32)nItemUID;
        invenData.ItemEquipSlot = 0;
        invenData.ItemExpire = 0;
        
        invenData.StackCount = usStockCount;
        invenData.bEquip = false;

        m_CoachList.Add(invenData);
   

        return true;
    }

    /// <summary>
    /// Sums stacks of normal-category inventory items whose table effect matches and skips items
    /// missing from the table. uiUniqueID ends as the last matching entry's unique ID, or 0:
    /// matches with stacks 2 and 3 return 5 and the second entry's ID.
    /// </summary>
    public Int32 GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY eEffectCategory,out uint uiUniqueID)
    {
        BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        uiUniqueID = 0;
        Int32 stackCount = 0;
        foreach (InvenData invenItem in m_MyItemList)
        {
            ItemInfo itemInfo;

            if (itemTBL.FindFromTBL(invenItem.ItemUID,out itemInfo))
            {
                if(itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM)
                {
                    if(itemInfo.EffectCategory == eEffectCategory)
                    {
                        uiUniqueID = invenItem.ItemUniqueID;
                        stackCount += invenItem.StackCount;
                    }
                }
            }
        }

        return stackCount;
    }

    /// <summary>
    /// Works as the overload above, but the table EffectValue must also equal effectValue.
    /// </summary>
    public Int32 GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, out uint uiUniqueID, int effectValue)
    {
        BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        uiUniqueID = 0;
        Int32 stackCount = 0;
        foreach (InvenData invenItem in m_MyItemList)
        {
            ItemInfo itemInfo;

            if (itemTBL.FindFromTBL(invenItem.ItemUID, out itemInfo))
            {
                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM)
                {
                    if (itemInfo.EffectCategory == eEffectCategory && itemInfo.EffectValue == effectValue)
                    {
                        uiUniqueID = invenItem.ItemUniqueID;
                        stackCount += invenItem.StackCount;
                    }
                }
            }
        }

        return stackCount;
    }

    /// <summary>
    /// Scans twice so that entries with EffectValue 0 win: the reported ID is the first match with
    /// value 0, and only when none exists the first match with value 1. The count sums both passes,
    /// so a value-1 stack of 4 listed before a value-0 stack of 2 returns 6 with the value-0
    /// entry's ID.
    /// </summary>
    public int GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, BItemTBL itemTBL, out uint uiUniqueID)
    {
        uiUniqueID = 0;
        Int32 stackCount = 0;
        foreach (InvenData invenItem in m_MyItemList)
        {
            ItemInfo itemInfo;

            if (itemTBL.FindFromTBL(invenItem.ItemUID, out itemInfo))
            {
                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM)
                {
                    if (itemInfo.EffectCategory == eEffectCategory && itemInfo.EffectValue == 0)
                    {
                        if(uiUniqueID == 0)
                            uiUniqueID = invenItem.ItemUniqueID;
                        stackCount += invenItem.StackCount;
                    }
                }
            }
        }

        foreach (InvenData invenItem in m_MyItemList)
        {
            ItemInfo itemInfo;

            if (itemTBL.FindFromTBL(invenItem.ItemUID, out itemInfo))
            {
                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM)
                {
                    if (itemInfo.EffectCategory == eEffectCategory && itemInfo.EffectValue == 1)
                    {
                        if (uiUniqueID == 0)
                            uiUniqueID = invenItem.ItemUniqueID;
                        stackCount += invenItem.StackCount;
                    }
                }
            }
        }

        return stackCount;
    }

    /// <summary>
    /// Matches by unique ID, not table ID, so it counts only entries sharing that ID; GetItemCount2
    /// matches by table ID.
    /// </summary>
    public int GetItemCount(UInt32 uiItmUID)
    {
        int nCount = 0;
        foreach (InvenData invenItem in m_MyItemList)
        {
            if (invenItem.ItemUniqueID == uiItmUID)
            {
                nCount += invenItem.StackCount;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Matches by table ID and sums every inventory stack of that item type.
    /// </summary>
    public int GetItemCount2(UInt32 uiItmID)
    {
        int nCount = 0;
        foreach (InvenData invenItem in m_MyItemList)
        {
            if (invenItem.ItemUID == uiItmID)
            {
                nCount += invenItem.StackCount;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Returns the unique ID of the last inventory entry with this table ID, or -100 when nothing
    /// matches.
    /// </summary>
    public int FindUniqueID(UInt32 uiItmID)
    {
        int nItemUID = -100;
        foreach (InvenData invenItem in m_MyItemList)
        {
            if (invenItem.ItemUID == uiItmID)
            {
                nItemUID = (int)invenItem.ItemUniqueID;
            }
        }
        return nItemUID;
    }

    public bool HasCoachItem()
    {
        if (m_CoachList.Count > 0)
            return true;
        return false;
    }

    public int GetCoachCount(UInt32 uiItmUID)
    {
        int nCount = 0;
        foreach (InvenData invenItem in m_CoachList)
        {
            if (invenItem.ItemUID == uiItmUID)
            {
                nCount += invenItem.StackCount;
            }
        }
        return nCount;
    }

    /// <summary>
    /// Returns the first coach entry with the unique ID; on a miss pData is null.
    /// </summary>
    public bool FindCoach(UInt32 uID, out InvenData pData)
    {
        foreach (InvenData data in m_CoachList)
        {
            if (data.ItemUniqueID == uID)
            {
                pData = data;
                return true;
            }
        }
        pData = null;
        return false;
    }

    public int GetCoachCount()
    {
        return m_CoachList.Count;
    }

    /// <summary>
    /// Performs a linear first-match search by unique ID; FindEquip below does the same on
    /// m_EquipList.
    /// </summary>
    public bool FindInven(UInt32 uID, out InvenData pData)
    {
        foreach (InvenData data in m_MyItemList)
        {
            if(data.ItemUniqueID == uID)
            {
                pData = data;
                return true;
            }
        }
        pData = null;
        return false;
    }

    public bool FindEquip(UInt32 uID, out InvenData pData)
    {
        foreach(InvenData data in m_EquipList)
        {
            if (data.ItemUniqueID == uID)
            {
                pData = data;
                return true;
            }
        }
        pData = null;
        return false;
    }

    /// <summary>
    /// Returns the live list rather than a copy, so callers' changes affect the manager; unknown
    /// types give null.
    /// </summary>
    public List<InvenData> GetList(E_ITEM eType)
    {
        switch(eType)
        {
            case E_ITEM.E_EQUIP_ITEM:
                return m_EquipList;
            case E_ITEM.E_INVEN_ITEM:
                return m_MyItemList;
            case E_ITEM.E_COACH_ITEM:
                return m_CoachList;
        }
        return null;
    }

    /// <summary>
    /// Unknown types give 0.
    /// </summary>
    public int GetInvenItemCount(E_ITEM eType)
    {
        switch (eType)
        {
            case E_ITEM.E_EQUIP_ITEM:
                return m_EquipList.Count;
            case E_ITEM.E_INVEN_ITEM:
                return m_MyItemList.Count;
            case E_ITEM.E_COACH_ITEM:
                return m_CoachList.Count;
        }
        return 0;
    }

    /// <summary>
    /// Removing inside the foreach is valid only because the loop breaks right after; continuing
    /// would throw on the changed list. Only the first entry with the ID is removed.
    /// </summary>
    public bool DeleteMyItemData(UInt32 uiItemUniqueID)
    {
        bool bDel = false;
        foreach(InvenData data in m_MyItemList)
        {
            if (data.ItemUniqueID == uiItemUniqueID)
            {
                m_MyItemList.Remove(data);
                bDel = true;
                break;
            }
        }
        return bDel;
    }

    public bool DeleteMyCoachItem(UInt32 uiItemUniqueID)
    {
        bool bDel = false;
        foreach(InvenData data in m_CoachList)
        {
            if (data.ItemUniqueID == uiItemUniqueID)
            {
                m_CoachList.Remove(data);
                bDel = true;
                break;
            }
        }
        return bDel;
    }

    /// <summary>
    /// Moves the first equipped entry in the slot back to the inventory, clearing its slot and flag
    /// and reporting its unique ID, or 0 on a miss.
    /// </summary>
    bool TakeOffEquipSlot(byte btSlot, out UInt32 outToInven)
    {
        foreach(InvenData data in m_EquipList)
        {
            if (data.ItemEquipSlot == btSlot)
            {
                data.bEquip = false;
                data.ItemEquipSlot = 0;
                outToInven = data.ItemUniqueID;
                // Adds before removing and then returns at once, because the foreach must not
                // continue after the list changes.
                m_MyItemList.Add(data);
                m_EquipList.Remove(data);
                return true;
            }
        }
        outToInven = 0;
        return false;
    }

    bool TakeOffEquipSlot(UInt32 uiItemUniqueID)
    {
        foreach (InvenData data in m_EquipList)
        {
            if (data.ItemUniqueID == uiItemUniqueID)
            {
                data.bEquip = false;
                data.ItemEquipSlot = 0;
                m_MyItemList.Add(data);
                m_EquipList.Remove(data);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Marks the inventory entry as equipped in btSlot and moves it to the equip list; other
    /// entries are not checked for the same slot.
    /// </summary>
    bool TakeOnEquipSlot(UInt32 uiItemUniqueID, byte btSlot)
    {
        foreach(InvenData data in m_MyItemList)
        {
            if(data.ItemUniqueID == uiItemUniqueID)
            {
                data.bEquip = true;
                data.ItemEquipSlot = btSlot;
                m_EquipList.Add(data);
                m_MyItemList.Remove(data);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Equipping uses btSlot, while unequipping finds the entry by unique ID and ignores btSlot.
    /// Returns false when the entry is not in the source list.
    /// </summary>
    public bool TakeOnOff(UInt32 uiItemUniqueID, byte btSlot, bool bTakeOn)
    {
        bool bRet = false;

        if(bTakeOn)
        {
            bRet = TakeOnEquipSlot(uiItemUniqueID, btSlot);
        }
        else
        {
            bRet = TakeOffEquipSlot(uiItemUniqueID);
        }
        Debug.Log(bTakeOn);
        Debug.Log("TakeOnOff:" + uiItemUniqueID + ", bTakeOn:" + bTakeOn + ", btSlot:" + btSlot);

        return bRet;
    }

    /// <summary>
    /// Moves every equipped entry to the inventory with slot 0; the list is cleared after the loop
    /// because removing inside it would throw.
    /// </summary>
    public void ResetEquipData()
    {
        foreach(InvenData data in m_EquipList)
        {
            data.ItemEquipSlot = 0;
            data.bEquip = false;
            m_MyItemList.Add(data);
        }

        m_EquipList.Clear();       
    }

    /// <summary>
    /// Returns the unique ID of the first equipped uniform-category entry in the slot, or 0.
    /// </summary>
    public UInt32 GetEquipUniform(byte Equipslot)
    {
        BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        foreach (InvenData invenItem in m_EquipList)
        {
            ItemInfo itemInfo = null;
            if (itemTBL.FindFromTBL(invenItem.ItemUID, out itemInfo))
            {
                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
                {
                    if(invenItem.ItemEquipSlot == Equipslot)
                    {
                        return invenItem.ItemUniqueID;
                    }
                }
            }
        }

        return 0;
    }

    /// <summary>
    /// Runs the same search but returns the entry and its table info. On a miss item is null, while
    /// itemInfo can still hold the row of a non-matching entry, so callers should test the return
    /// value.
    /// </summary>
    public bool GetEquipUniform(out InvenData item, out ItemInfo itemInfo, byte Equipslot)
    {
        BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        itemInfo = null;
        item = null;

        foreach (InvenData invenItem in m_EquipList)
        {
            if (itemTBL.FindFromTBL(invenItem.ItemUID, out itemInfo))
            {
                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
                {
                    if (invenItem.ItemEquipSlot == Equipslot)
                    {
                        item = invenItem;
                        return true;
                    }
                }
            }
        }

        return false;
    }

    #region ================ INVEN

    /// <summary>
    /// Time-limited items show their remaining time; other items show "x" plus the stack count. The
    /// expiry is an OLE Automation date, converted to DateTime and compared with local now. Coupon
    /// and uniform items share one format rule, and other time-limited items return an empty
    /// string.
    /// </summary>
    public string GetRemainString( InvenData itemData, ItemInfo itemInfo )
    {
        if( itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_TIMELIMIT )
        {
            TimeSpan timespan = System.DateTime.FromOADate( itemData.ItemExpire ) - DateTime.Now;

            string strExTime = string.Empty;
            if( itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COUPON )
            {
                // Adds one hour before integer division: 23.5 hours left gives hour 24, day 1 and
                // the day format, 22.5 hours gives day 0 and the hour/minute format with Hours 22,
                // and under one hour falls to minutes and seconds.
                int hour = (int)(timespan.TotalHours + 1f);
                int day = hour / 24;
                if( day < 1 )
                {
                    if( timespan.Hours < 1 )
                    {
                        strExTime = string.Format( BCommonStringTBL.GetStringG( 7000008 ), timespan.Minutes, timespan.Seconds );
                    }
                    else
                    {
                        strExTime = string.Format( BCommonStringTBL.GetStringG( 1170011 ), timespan.Hours, timespan.Minutes );
                    }
                }
                else
                {
                    strExTime = string.Format("{0} {1}",day, BCommonStringTBL.GetStringG(220055));
                }
            }
            else if( itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM )
            {
                // Applies the same day rule as the coupon branch.
                int hour = (int)(timespan.TotalHours + 1f);
                int day = hour / 24;
                if (day < 1)
                {
                    if (timespan.Hours < 1)
                    {
                        strExTime = string.Format(BCommonStringTBL.GetStringG(7000008), timespan.Minutes, timespan.Seconds);
                    }
                    else
                    {
                        strExTime = string.Format(BCommonStringTBL.GetStringG(1170011), timespan.Hours, timespan.Minutes);
                    }
                }
                else
                {
                    strExTime = string.Format("{0} {1}", day, BCommonStringTBL.GetStringG(220055));
                }
            }
            else
            {
                strExTime = string.Empty;
            }

            return strExTime;
        }
        else
        {
            return "x" + itemData.StackCount.ToString();
        }
    }

    /// <summary>
    /// Returns the first inventory entry with the table ID, or null.
    /// </summary>
    public InvenData GetInvenData( uint nItemUID )
    {
        BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        foreach ( InvenData invenItem in m_MyItemList )
        {
            if( invenItem.ItemUID == nItemUID )
            {
                return invenItem;
            }
        }
        return null;
    }

    /// <summary>
    /// Only coupon and uniform items can expire here; every other category returns true whatever
    /// the time.
    /// </summary>
    public bool IsCanUse( InvenData itemData, ItemInfo itemInfo )
    {
        TimeSpan timespan = System.DateTime.FromOADate( itemData.ItemExpire ) - DateTime.Now;
        if( itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COUPON || itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM )
        {
            // An expired entry is removed from the global manager's inventory list under a loading
            // overlay, and the current scene's view is refreshed. The result is false whether or
            // not the removal succeeded.
            if( timespan.TotalSeconds < 0 )
            {
                GameUI.ActiveLoadingUI( true, string.Empty );

                if( GlobalData.GetLevelManager().m_MyItemManager.DeleteMyItemData( itemData.ItemUniqueID ) )
                {
                    Debug.LogError( "TotalSeconds ���� �ߴ�" );

                    if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.InventoryScene )
                    {
                        // Maps the effect to the inventory tab to refresh; the outer test admits
                        // only coupon or uniform, so one branch always replaces E_CASH.
                        ItemInfo.E_ITEM_CATEGORY category = ItemInfo.E_ITEM_CATEGORY.E_CASH;
                        if( itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_UNIFORM )
                        {
                            category = ItemInfo.E_ITEM_CATEGORY.E_UNIFORM;
                        }
                        else if( itemInfo.EffectCategory == ItemInfo.E_EFFECT_CATEGORY.E_COUPON )
                        {
                            category = ItemInfo.E_ITEM_CATEGORY.E_COUPONITEM;
                        }

                        // The cast yields null when the current game manager is another type, and
                        // the refresh is then skipped.
                        InventorySceneManager manager = GlobalData.GetGameManager() as InventorySceneManager;
                        if( manager != null )
                        {
                            manager.RefreshInven( category, false );
                        }
                    }
                    else if( GlobalData.GetLevelManager().GetCurrentScene() == GameScene.ShopScene )
                    {
                        Debug.LogError(" ���� �� ");
                        ShopSceneManager manager = GlobalData.GetGameManager() as ShopSceneManager;
                        if( manager != null )
                        {
                            manager.ReFreshCoupon();
                        }
                    }
                }
                else
                {
                    Debug.LogError( "TotalSeconds ���� ����" );
                }

                GameUI.ActiveLoadingUI( false, string.Empty );

                return false;
            }
        }

        return true;
    }
    /// <summary>
    /// Returns a new array, but its entries are the same objects held in m_CoachList.
    /// </summary>
    public void GetCoachList(out InvenData[] nData)
    {
        nData = m_CoachList.ToArray();
    }
    #endregion

    /// <summary>
    /// Returns true only when all three limits leave room. The normal and coupon counts come from
    /// the inventory list via the item table, and the uniform count is the size of the equip list.
    /// Each limit comes from personal data, and reaching it exactly already fails, so 20 normal
    /// items with a limit of 20 return false.
    /// </summary>
    public bool CheckInven4RandomBox()
    {
        BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

        int normalItemCount = 0;
        int couponItemCount = 0;
        foreach (InvenData invenItem in m_MyItemList)
        {
            ItemInfo itemInfo;

            if (itemTBL.FindFromTBL(invenItem.ItemUID, out itemInfo))
            {
                if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM)
                {
                    normalItemCount++;
                }
                else if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPONITEM)
                {
                    couponItemCount++;
                }
            }
        }

        int NormalInvenMax = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btNormalInvenCount;
        if (normalItemCount >= NormalInvenMax)
        {
            return false;
        }

        int CouponInvenMax = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btCouponInvenCount;
        if (couponItemCount >= CouponInvenMax)
        {
            return false;
        }

        int NorformInvenMax = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btUniformInvenCount;
        // Counts every equipped entry, whatever its category, as a uniform.
        int NorformItemCount = GetInvenItemCount(E_ITEM.E_EQUIP_ITEM);
        if (NorformItemCount >= NorformInvenMax)
        {
            return false;
        }
        return true;
    }
}
