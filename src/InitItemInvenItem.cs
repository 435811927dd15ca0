/*
 * Fills one inventory row: it picks the item to show and writes its name, icon, year, sub-info,
 * stack multiplier and use-button caption. In season mode it shows a fixed table entry; otherwise
 * it shows the item passed in. All text comes from the common string table by index. Init must run
 * before the row is shown, and it reads the global item manager for the count shown beside the
 * icon. GetButton returns the use button to callers.
 */
using UnityEngine;

public class InitItemInvenItem : MonoBehaviour {

    public UITexture _ItemIcon;
    public UILabel _ItemName;
    public UILabel _ItemYear;
    public UILabel _ItemSubInfo;
    public UILabel _MultiplyLabel;
    public UISprite _LimitSprite;
    ItemInfo _ItemInfo;

    InvenData _Invenitem;

    public UIButton _UseBtn;

    bool _season = false;

    // Use this for initialization
    public void Init(InvenData Invenitem, ItemInfo itemInfo, bool _Season = false)
    {
        _season = _Season;

        if (_season)
        {
            // Season mode ignores both arguments and reads a fixed entry from the item table; the
            // name, icon and button caption below are fixed as well.
            _ItemInfo = BItemTBL.GetItem(3000004);

            // The limit sprite is shown only in season mode; the other branch hides it again, so a
            // reused row switches correctly.
            _LimitSprite.gameObject.SetActive(true);

            _ItemName.text = BCommonStringTBL.GetStringG(220342);
            // The stack multiplier is hidden in season mode, and only this branch deactivates it.
            _MultiplyLabel.gameObject.SetActive(false);

            _ItemIcon.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/ItemIcon/item_ResetSeason", false) as Texture;

            // A zero or negative index means no year text. This branch only deactivates the label
            // and never reactivates it, so a reused row keeps it hidden.
            if (_ItemInfo.ItemInfoYear > 0)
            {
                _ItemYear.text = BCommonStringTBL.GetStringG(_ItemInfo.ItemInfoYear);
            }
            else
            {
                _ItemYear.gameObject.SetActive(false);
            }

            if (_ItemInfo.ItemDescIndex2 > 0)
            {
                _ItemSubInfo.text = BCommonStringTBL.GetStringG(_ItemInfo.ItemDescIndex2);
            }
            else
            {
                _ItemSubInfo.gameObject.SetActive(false);
            }

            // The season caption uses the same string index as the non-season path when the player
            // holds matching items.
            _UseBtn.Text = BCommonStringTBL.GetStringG(1170029);
        }
        else
        {
            _LimitSprite.gameObject.SetActive(false);

            // A null argument keeps the earlier value, so _ItemInfo must come from this call or an
            // earlier Init, because the lines below read it unconditionally.
            if (itemInfo != null)
            {
                _ItemInfo = itemInfo;
            }

            if (Invenitem != null)
            {
                _Invenitem = Invenitem;
            }

            _ItemName.text = BCommonStringTBL.GetStringG(_ItemInfo.ItemNameIndex);

            _ItemIcon.mainTexture = BItemTBL.GetItemIconTexture(_ItemInfo);

            if (_ItemInfo.ItemInfoYear > 0)
            {
                _ItemYear.text = BCommonStringTBL.GetStringG(_ItemInfo.ItemInfoYear);
            }
            else
            {
                _ItemYear.gameObject.SetActive(false);
            }

            if (_ItemInfo.ItemDescIndex2 > 0)
            {
                _ItemSubInfo.text = BCommonStringTBL.GetStringG(_ItemInfo.ItemDescIndex2);
            }
            else
            {
                _ItemSubInfo.gameObject.SetActive(false);
            }

            uint dummy;
            // Sums all normal-category inventory stacks whose effect is E_DELETE_TEAM, so stacks
            // of 2 and 3 show "x 5". The unique ID output is not needed here.
            int nCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_DELETE_TEAM, out dummy);
            // Both branches set the same label and enable the button; only the caption differs, so
            // with zero items the button stays clickable under the other caption.
            if (nCount > 0)
            {
                _MultiplyLabel.text = "x " + nCount.ToString();

                _UseBtn.Text = BCommonStringTBL.GetStringG(1170029);
                _UseBtn.isEnabled = true;
            }
            else
            {
                _MultiplyLabel.text = "x " + nCount.ToString();
                _UseBtn.Text = BCommonStringTBL.GetStringG(220338);
                _UseBtn.isEnabled = true;
            }
        }
    }

    public UIButton GetButton()
    {
        return _UseBtn;
    }
}
