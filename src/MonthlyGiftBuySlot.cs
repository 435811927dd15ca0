/*
 * Shows one monthly gift package in the buy list and passes clicks on it back to the owner through
 * the callback given to OnEnter. OnEnter marks the slot as bought when its uid is already in the
 * player's purchase list, then fills its labels and bonus image from the tables.
 */
using UnityEngine;
using System;

public class MonthlyGiftBuySlot : MonoBehaviour
{
    public UILabel title;
    public UILabel ItemName;
    public UILabel Info;
    public UITexture BonusTexture;
    public UITexture BonusPhoto;
    public UISprite SelectSprite;
    public GameObject Buy;

    Action<uint> ClickCall;
    uint uid;

    // Use this for initialization
    public void OnEnter(uint _uid, Action<uint> call)
    {
        Buy.SetActive(false);
        for (int i = 0; i < Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList.Count; ++i)
        {
            if (Singlton<FixPurchaseSingleton>.I.m_FixPurchaseDataList[i].m_UID == _uid)
            {
                Buy.SetActive(true);
            }
        }


        uid = _uid;
        BFixPurchase data = BFixPurchaseTBL.GetBFixPurchase(uid);
        // When the table has no row for the uid, OnEnter stops here and ClickCall keeps whatever
        // it held before.
        if (data == null) return;

        title.text = string.Format(BCommonStringTBL.GetStringG(7001571), data.m_Day.ToString());
        ClickCall = call;

        if (data.m_AttendanceType == (int)em_MonthlyGiftType.ITEM)
        {
            BonusPhoto.gameObject.SetActive(false);
            BonusTexture.gameObject.SetActive(true);
            BonusTexture.mainTexture = BFixPurchaseTBL.GetBonusItemTexture(uid);
        }
        else
        {
            BonusPhoto.gameObject.SetActive(true);
            BonusTexture.gameObject.SetActive(false);
            BonusPhoto.mainTexture = BFixPurchaseTBL.GetBonusItemTexture(uid);
        }
        
        Info.text = "x"+data.m_DayItemCount.ToString();

        ItemInfo item = BItemTBL.GetItem(data.m_UID);
        if (item == null) return;

        ItemName.text = BCommonStringTBL.GetStringG(item.ItemNameIndex);
        // Clears the highlight; the owner highlights a slot afterwards by calling Select on every
        // slot.
        Select(0);
    }

    public void OnClick()
    {
        ClickCall(uid);
    }

    public void  Select(uint _uid)
    {
        // Only the slot whose uid matches gets the highlighted sprite, so passing 0 unhighlights
        // every slot with a nonzero uid.
        if (uid == _uid)
        {
            SelectSprite.spriteName = "main_bm06_over";
        }
        else
        {
            SelectSprite.spriteName = "main_bm06_non";
        }
    }
}
