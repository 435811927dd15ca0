/*
 * Fills an item slot's icon, year, sub-info and count labels from the item table entry for an item
 * id.
 */
using UnityEngine; 

public class ItemClass : MonoBehaviour
{
    public UILabel ItemYear;
    public UILabel ItemCount;
    public UITexture ItemIcon;
    public UILabel ItemSubInfo;
    public void Setting(uint _item, int _count = 0)
    {
        ItemInfo Info = BItemTBL.GetItem(_item);
        ItemIcon.mainTexture = BItemTBL.GetItemIconTexture(Info);

        // A zero year or description index means there is no text, so the label is hidden. Setting
        // never re-enables a label, so a label hidden once stays hidden on later calls.
        if (Info.ItemInfoYear > 0)
        {
            ItemYear.text = BCommonStringTBL.GetStringG(Info.ItemInfoYear);
        }
        else
        {
            ItemYear.gameObject.SetActive(false);
        }

        if (Info.ItemDescIndex2 > 0)
        {
            ItemSubInfo.text = BCommonStringTBL.GetStringG(Info.ItemDescIndex2);
        }
        else
        {
            ItemSubInfo.gameObject.SetActive(false);
        }

        // A count of 0, the default, shows nothing; a count of 3 shows "x3".
        if (_count == 0)
        {
            ItemCount.text = string.Empty;
        }
        else
        {
            ItemCount.text = "x" + _count.ToString();
        }
    }
}
