/*
 * Builds the trade result list once, with one row prefab per BTradeResultTBL entry. Later calls
 * only lay the grid out again and reset the scroll position.
 */
using System.Collections.Generic;
using UnityEngine;

public class DetermineInfoPopup : MonoBehaviour
{
    private bool init = false;
    public UIGrid grid;
    public UIScrollView List;
    public void Initialize()
    {
        // Once the rows exist, rebuilding them would duplicate every row, so later calls only
        // re-layout.
        if(init)
        {
            grid.Reposition();
            List.ResetPosition();

            return;
        }

        int count = BTradeResultTBL.GetCount();

        for(int i = 0; i < count; ++i)
        {
            GameObject obj = Instantiate(Resources.Load("UI/TeamManagement/DetermainInfoPopupListItem")) as GameObject;
            // Each row is parented to the grid with its scale reset, so that Reposition can lay it
            // out.
            obj.transform.parent = grid.transform;
            obj.transform.localScale = Vector3.one;

            // The table is read from 1 (entry i + 1), while the 0-based i is passed as the row
            // index that drives the striping.
            TradeResultInfo tradeInfo = BTradeResultTBL.GetInfo(i + 1);

            obj.GetComponent<DetermainInfoPopupListItem>().Setting((uint)i, tradeInfo.Legend, tradeInfo.SE, tradeInfo.Normal, tradeInfo.Result);
        }

        grid.Reposition();
        List.ResetPosition();

        init = true;
    }
}
