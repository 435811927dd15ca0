/*
 * Popup showing the item name, description and bonus image of one monthly gift package, filled
 * through SetData.
 */
using UnityEngine;

public class MonthlyGiftDetailPopup : Mono_UI
{
    public UILabel m_ItemName;
    public UILabel m_ItemName2;
    public UILabel m_ItemDesc;

    public UITexture BonusPhoto;
    public UITexture BonusTexture;
    // Use this for initialization
    public override void Init()
    {

    }

    public void SetData(uint uid)
    {
        // Runs the inherited OnEnter before any field is filled.
        OnEnter();

        BFixPurchase purchase = BFixPurchaseTBL.GetBFixPurchase(uid);

        // The row and item are used without null checks here, so uid must exist in both tables.
        ItemInfo itemdata = BItemTBL.GetItem(purchase.m_UID);
        m_ItemName.text = BCommonStringTBL.GetStringG(itemdata.ItemNameIndex);
        m_ItemName2.text = BCommonStringTBL.GetStringG(purchase.m_AttendanceDesc);
        m_ItemDesc.text = BCommonStringTBL.GetStringG(itemdata.ItemDescIndex);
        // Item-type bonuses go to BonusTexture and all others to BonusPhoto; only one of the two
        // stays active.
        if (purchase.m_AttendanceType == (int)em_MonthlyGiftType.ITEM)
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
    }
}
