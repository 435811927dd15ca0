/*
 * Manages the battle-mode lobby ranking list as a scrollable grid of slot rows.
 * Control_ApplyInfoList replaces the displayed data: it removes old rows, spawns one slot prefab
 * per record, wires each slot's button back through this class, and shows an empty-list notice
 * when there are no records. Control_TopListPhotoRefresh later asks each slot to fetch its missing
 * photo, and line-up clicks from any slot reach dg_LineUpBtn here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleModeLobbyTopUI : MonoBehaviour
{
    public BattleModeLobbyTopSlotUI.dgClick dg_LineUpBtn;

    GameObject m_List;
    UIScrollView m_ScrollView;
    UIGrid m_Grid;
    UIWrapContent m_WrapContent;

    GameObject m_EmptyList;

    List<BattleUserInfo> m_UserInfoList;
    BattleUserInfo m_MyInfo;

    void Awake()
    {
        m_List = transform.Find("List").gameObject;
        m_ScrollView = m_List.GetComponent<UIScrollView>();
        m_Grid = m_List.transform.Find("Grid").GetComponent<UIGrid>();
        m_WrapContent = m_Grid.GetComponent<UIWrapContent>();

        m_EmptyList = transform.Find("EmptyList").gameObject;

        m_UserInfoList = new List<BattleUserInfo>();
        m_MyInfo = new BattleUserInfo();
    }

    public void Initialize()
    {

    }

    public void Control_ActiveUI(bool nActive)
    {
        gameObject.SetActive(nActive);
    }

    void Control_EmptyList()
    {
        // The notice is hidden first so that a filled list clears a notice left from an earlier
        // empty one.
        m_EmptyList.SetActive(false);

        if (m_UserInfoList.Count <= 0)
        {
            m_EmptyList.transform.Find("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(7000829);
            m_EmptyList.SetActive(true);
        }
    }

    public void Control_ApplyInfoList(List<BattleUserInfo> nUserInfoList, BattleUserInfo nMyInfo)
    {
        // Clearing comes first so that rows from the previous list never stay next to the new
        // ones; the list is kept by reference, not copied.
        Control_ClearList();

        m_UserInfoList = nUserInfoList;
        m_MyInfo = nMyInfo;

        if (m_UserInfoList.Count > 0)
            Control_CreateList();

        Control_EmptyList();
    }

    void Control_ClearList()
    {
        // Destroy only takes effect later in the frame, so the children are also detached at once
        // to keep Reposition and later loops from seeing them.
        foreach (Transform child in m_Grid.transform)
            Destroy(child.gameObject);

        m_Grid.transform.DetachChildren();
    }

    void Control_CreateList()
    {
        int index = 0;

        GameObject creatego = null;

        foreach (BattleUserInfo info in m_UserInfoList)
        {
            creatego = null;

            // Each row comes from a prefab under Resources; the scale is reset after parenting
            // because attaching keeps the world transform, which can change the local scale.
            creatego = Instantiate(Resources.Load("UI/BattleMode/BattleLobbyTopSlot")) as GameObject;
            (creatego.transform).parent = m_Grid.transform;
            creatego.transform.localScale = Vector3.one;
            creatego.name = "TopSlot_" + index.ToString();

            creatego.GetComponent<BattleModeLobbyTopSlotUI>().Initialize(info, index, m_MyInfo.m_GameID);
            // Each slot reports clicks to this class, which passes them on to its own listener.
            creatego.GetComponent<BattleModeLobbyTopSlotUI>().dg_LineUpBtn = Key_LineUpButton;

            index += 1;

            // Runs once for each spawned row, so the last call lays out the complete list.
            Control_SortList();
        }
    }

    void Control_SortList()
    {
        m_ScrollView.disableDragIfFits = false;

        // With 8 or fewer rows, dragging is turned off when the content already fits the view.
        if (m_UserInfoList.Count <= 8)
            m_ScrollView.disableDragIfFits = true;


        m_WrapContent.minIndex = m_UserInfoList.Count;
        m_WrapContent.maxIndex = 0;
        m_WrapContent.SortBasedOnScrollMovement();


        m_Grid.Reposition();
        m_ScrollView.ResetPosition();
    }

    public void Control_TopListPhotoRefresh()
    {
        foreach (Transform t in m_Grid.transform)
        {
            // Every grid child is expected to carry a slot component, since any other child would
            // make this call throw.
            t.GetComponent<BattleModeLobbyTopSlotUI>().Control_PhotoRefresh();
        }
    }

    public void Key_LineUpButton(BattleUserInfo nUserInfo)
    {
        if (dg_LineUpBtn != null)
            dg_LineUpBtn(nUserInfo);
    }
}
