/*
 * Shows the list of monthly gift packages that can be bought, lets the player pick one, and starts
 * its payment. OnEnter turns the given ids into visible table rows, sorts them, fits a reused pool
 * of slot objects to that count, and selects the first row. Each slot reports clicks back through
 * OnClickCall, which fills the detail panel and stores the chosen purchase row and its charge row
 * in fields. OnBuy reads those two fields, so a selection must have been made first.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MonthlyGiftBuyGroup : MonoBehaviour
{
    public UIGrid m_Grid;
    public UIScrollView m_List;
    public GameObject SelectGroup;

    public UILabel Title;
    public UILabel Desc;
    public UILabel bouns;
    public UILabel ItemName;
    public UITexture photo;
    public UITexture ItemPhoto;
    public UILabel Value;
    public UISprite CostType;
    public UIButton BuyBtn;
    public GameObject buyDesc;
    /// <summary>
    /// Charge row for the current selection, picked by OnClickCall from the Android, star or gold
    /// id; OnBuy uses its id and prices.
    /// </summary>
    BCommonCharge charge;
    BFixPurchase FixPurchase;

    /// <summary>
    /// Slot pool kept across calls to OnEnter; it only grows, and surplus slots are hidden rather
    /// than destroyed.
    /// </summary>
    List<MonthlyGiftBuySlot> ItemList = new List<MonthlyGiftBuySlot>();
    // Use this for initialization
    public void OnEnter(List<int> _uidlist)
    {
        gameObject.SetActive(true);
        SelectGroup.gameObject.SetActive(false);

        List<BFixPurchase> FixPurchaseList = new List<BFixPurchase>();
        for (int i = 0; i < _uidlist.Count; ++i)
        {
            BFixPurchase purchase = BFixPurchaseTBL.GetBFixPurchase((uint)_uidlist[i]);

            // Rows whose bShow is false are dropped here and never get a slot.
            if (purchase.bShow == true)
                FixPurchaseList.Add(purchase);
        }
        // Slot order follows ascending array values, e.g. rows with array 3, 1, 2 fill the slots
        // in the order 1, 2, 3.
        FixPurchaseList.Sort(delegate (BFixPurchase a, BFixPurchase b) { return a.array.CompareTo(b.array); });

        if (FixPurchaseList.Count > ItemList.Count)
        {
            int addcount = FixPurchaseList.Count - ItemList.Count;
            for (int i = 0; i < addcount; ++i)
            {
                MonthlyGiftBuySlot obj = ICreate.Create<MonthlyGiftBuySlot>(m_Grid.gameObject, "UI/FixPurchase/MonthlyGiftBuySlot");
                ItemList.Add(obj);
            }
        }
        else if (ItemList.Count > FixPurchaseList.Count)
        {
            // Hides slots from the end down to index FixPurchaseList.Count, so with 5 slots and 3
            // rows, slots 3 and 4 are hidden.
            for (int i = ItemList.Count - 1; i >= FixPurchaseList.Count; --i)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }

        for(int i=0;i< FixPurchaseList.Count;++i)
        {
            ItemList[i].OnEnter(FixPurchaseList[i].m_UID, OnClickCall);
        }
        // Resets to a blank, unbuyable state; if no row is visible, this state stays because
        // OnClickCall is never reached.
        BuyBtn.isEnabled = false;
        Value.text = string.Empty;
        buyDesc.SetActive(false);
        if (FixPurchaseList.Count > 0)
        {
            OnClickCall(FixPurchaseList[0].m_UID);
        }
        m_Grid.GetComponent<UIGrid>().Reposition();
        m_List.GetComponent<UIScrollView>().ResetPosition();
    }
    void OnClickCall(uint uid)
    {
        SelectGroup.gameObject.SetActive(true);
        BuyBtn.isEnabled = true;
        buyDesc.SetActive(false);
        // A uid already in the player's purchase list counts as owned: buying is blocked and
        // buyDesc is shown.
        for (int i = 0; i < Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList.Count; ++i)
        {
            if (Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList[i].m_UID == uid)
            {
                BuyBtn.isEnabled = false;
                buyDesc.SetActive(true);
                break;
            }
        }

        FixPurchase = BFixPurchaseTBL.GetBFixPurchase(uid);

        if (FixPurchase.m_AttendanceType == (int)em_MonthlyGiftType.ITEM)
        {
            photo.gameObject.SetActive(false);
            ItemPhoto.gameObject.SetActive(true);
            ItemPhoto.mainTexture = BFixPurchaseTBL.GetBonusItemTexture(uid);
        }
        else
        {
            photo.gameObject.SetActive(true);
            ItemPhoto.gameObject.SetActive(false);
            photo.mainTexture = BFixPurchaseTBL.GetBonusItemTexture(uid);
        }

        // Price source by priority: Android id first, then star id, else gold id; only the Android
        // path shows a store-formatted price.
        if (FixPurchase.AndroidID != 0)
        {
            charge = BCommonChargeTBL.GetData((uint)FixPurchase.AndroidID);
            Value.text = HiveManager.GetInAppString(charge.m_PID);
            CostType.spriteName = Utility.GetCurrencyImage(charge.m_PID);
        }
        else if (FixPurchase.StarID != 0)
        {
            charge = BCommonChargeTBL.GetData((uint)FixPurchase.StarID);
            Value.text = charge.m_UseStar.ToString();
            CostType.spriteName = "com_icon02star";
        }
        else
        {
            charge = BCommonChargeTBL.GetData((uint)FixPurchase.GoldID);
            Value.text = charge.m_UseGold.ToString();
            CostType.spriteName = "com_icon01gold";
        }
        ItemName.text = BCommonStringTBL.GetStringG(FixPurchase.m_AttendanceDesc);

        ItemInfo item = BItemTBL.GetItem(FixPurchase.m_UID);
        // Without item info, the description, title, icon sizing and slot highlighting keep their
        // earlier values.
        if (item == null) return;
        Desc.text = BCommonStringTBL.GetStringG(item.ItemDescIndex);
        Title.text = BCommonStringTBL.GetStringG(item.ItemNameIndex);

        CostType.MakePixelPerfect();

        for (int i = 0; i < ItemList.Count; ++i)
        {
            ItemList[i].Select(uid);
        }
    }

    public void OnBtn_Information()
    {
        Application.OpenURL(BCommonStringTBL.GetStringG(7000486));
    }

    public void OnBuy()
    {
        // Holding 5 or more purchases blocks any new one with a popup, before any price check.
        if (Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList.Count >= 5)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001625), false, null, null));
            return;
        }
            
        // Star and gold prices are checked against the player's balance; the Android store path
        // has no local check here.
        if (FixPurchase.StarID != 0)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckCash(charge.m_UseStar) == false)
                return;
        }
        else if(FixPurchase.GoldID != 0)
        {
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.CheckGold(charge.m_UseGold) == false)
                return;
        }

        GlobalUIManager.Instance._REQ_PAY_START((int)charge.m_UID, 0);
    }
}
