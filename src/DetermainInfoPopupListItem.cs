/*
 * Fills one row of the trade result table. Setting picks the row's background sprite from whether
 * the index is even or odd, then sets four labels from string-table ids.
 */
using UnityEngine;

public class DetermainInfoPopupListItem : UIDragScrollView
{
    public UILabel Legend;
    public UILabel SE;
    public UILabel Normal;
    public UILabel Result;

    public void Setting(uint index , uint LegendST, uint SEST,uint NormalST, uint ReultST)
    {
        // Even rows (0, 2, …) use com_list01 and odd rows use com_list02, which gives alternating
        // stripes.
        if ((index % 2) == 0)
        {
            GetComponent<UISprite>().spriteName = "com_list01";
        }
        else
        {
            GetComponent<UISprite>().spriteName = "com_list02";
        }

        // An id of 0 means the cell has no entry, and it shows "-" instead of a table lookup. The
        // same applies to the three labels below.
        if (LegendST == 0)
        {
            Legend.text = "-";
        }
        else
        {
            Legend.text = BCommonStringTBL.GetStringG(LegendST);
        }

        if (SEST == 0)
        {
            SE.text = "-";
        }
        else
        {
            SE.text = BCommonStringTBL.GetStringG(SEST);
        }

        if (NormalST == 0)
        {
            Normal.text = "-";
        }
        else
        {
            Normal.text = BCommonStringTBL.GetStringG(NormalST);
        }

        if (ReultST == 0)
        {
            Result.text = "-";
        }
        else
        {
            Result.text = BCommonStringTBL.GetStringG(ReultST);
        }

    }
}
