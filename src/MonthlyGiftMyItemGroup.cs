/*
 * Shows the player's owned monthly gift packages in a fixed set of slots and routes each slot's
 * detail and extra-attendance requests to the matching popup. Awake builds the slots once and
 * wires their callbacks, and OnEnter refills them from a data list.
 */
using UnityEngine;
using System;

public class MonthlyGiftMyItemGroup : MonoBehaviour
{
    public GameObject m_List;
    public GameObject m_Grid;

    public MonthlyGiftDetailPopup DetailPopup;
    public MonthlyGiftAddAttendancePopup AddAttendancePopup;

    System.Collections.Generic.List<FixPurchaseListItem> ItemList = new System.Collections.Generic.List<FixPurchaseListItem>();

    private void Awake()
    {
        // Slot count is fixed at em_MonthlyGiftCount.MAX and does not change later.
        for (int i = 0; i < (int)em_MonthlyGiftCount.MAX; ++i)
        {
            FixPurchaseListItem obj = ICreate.Create<FixPurchaseListItem>(m_Grid, "UI/FixPurchase/ActiveFixPurchaseSlot");
            obj.DetailCall = OnDetail;
            obj.AddAttendanceCall = OnAddAttendance;
            ItemList.Add(obj);
        }
        m_Grid.GetComponent<UIGrid>().Reposition();
        m_List.GetComponent<UIScrollView>().ResetPosition();
    }
    // Use this for initialization
    public void OnEnter(System.Collections.Generic.List<FixPurchaseData> datalist)
    {
        gameObject.SetActive(true);
        for (int i = 0; i < ItemList.Count; ++i)
        {
            // Slots past the end of datalist get null, and entries beyond the slot count are not
            // shown.
            if (i < datalist.Count)
            {
                FixPurchaseData data = datalist[i];
                ItemList[i].OnEnter(data, i);
            }
            else
                ItemList[i].OnEnter(null, i);
        }
    }

    public void OnDetail(uint uid)
    {
        DetailPopup.SetData(uid);
    }

    public void OnAddAttendance(FixPurchaseData data, int cost, int count)
    {
        AddAttendancePopup.SetData(data, cost, count);
    }
}
