/*
 * Runs the inventory screen. It builds slot grids for normal items, uniforms, coupons and fixed
 * reset items from the item manager's inventory list and the item table. Each grid is padded with
 * empty buy slots up to that category's capacity. Slot clicks come back through
 * ItemInvenSlotDelegate, which sends an equip request, opens the use popup after a card-space
 * check, or shows a detail popup. Server results arrive via UniformEquipResult, ItemUseResult and
 * ItemDeleteResult, which either rebuild a grid or update one slot's count. m_position carries the
 * scroll position saved before the use popup opens to the next non-fresh rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;

public class InventorySceneUI : MonoBehaviour
{
    /// <summary>
    /// Found by name in Awake. It is shown only while the normal item tab is selected, and Start
    /// and the tab buttons toggle it.
    /// </summary>
    GameObject m_InventoryItemGroup;
    /// <summary>
    /// Entered and exited through OnEnter and OnExit. Its active state decides whether OnBuyBtn
    /// opens the uniform shop or the item shop.
    /// </summary>
    public InventoryScene_Uniform m_InventoryUniformGroup;
    /// <summary>
    /// Shows the "( used / max )" text for the normal item tab only; every other tab clears it.
    /// </summary>
    public UILabel m_InvenCount;
    public GameObject m_ExpendInvenMaxButton;

    /// <summary>
    /// Grid for normal items, and for any category other than uniform or coupon (see GetInvenList).
    /// ExitPopup shows it again after the use popup hides it.
    /// </summary>
    GameObject m_InvenItemList;
    GameObject m_InvenUniformList;
    /// <summary>
    /// Item tab toggle. UniformEquipResult reads its value to decide whether the uniform grid needs
    /// a rebuild after unequipping.
    /// </summary>
    UIToggle m_ItemBtn;

    //대기실 연출
    CardOpenEffect m_CardOpenEffect = null;

    //팩구매
    RandomBoxPopUp m_RandomBoxPopUp;

    //아이템 상세 정보
    ItemDetailPopup m_ItemDetailpopUp = null;

    //고정 아이템
    GameObject m_FixItemGroup;
    GameObject m_FixItemList;

    //쿠폰
    GameObject m_CouponGroup;
    GameObject m_CouponList;

    //체력 팝업
    GameObject m_UsePopup;

    /// <summary>
    /// Set only by init. InitLeague and InitTeam call through it.
    /// </summary>
    InventorySceneManager m_Manager = null;

	float _off;

    /// <summary>
    /// Index 0 holds the panel's local X and index 1 holds the clip offset X. SaveInvenPosition
    /// writes both, and the non-fresh branch of SetInventory reads them.
    /// </summary>
    private float[] m_position = new float[2];

    /// <summary>
    /// Moves to the single-play menu scene.
    /// </summary>
    public void OnHomeBtn()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
    }

    /// <summary>
    /// Moves to the mailbox scene.
    /// </summary>
    public void OnClick_MailButton()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.MailBoxScene, true);
    }

    // Use this for initialization
    void Awake()
    {
        // GameObject.Find only returns active objects, so every named object, including the use
        // popup hidden later in Start, must be active in the scene when Awake runs.
        m_InventoryItemGroup = GameObject.Find("InventoryItemGroup");
        m_InvenItemList = GameObject.Find("InventoryItemList_Grid");
        m_InvenUniformList = GameObject.Find("InventoryUniformList_Grid");
        m_ItemBtn = GameObject.Find("InventoryItem_Btn").GetComponent<UIToggle>();
        m_FixItemGroup = GameObject.Find("InventoryFixItemGroup");
        m_FixItemList = GameObject.Find("InventoryFixItemList_Grid");
        m_CouponGroup = GameObject.Find("InventoryCouponGroup");
        m_CouponList = GameObject.Find("InventoryCoupon_Grid");
        m_UsePopup = GameObject.Find("lessTenPopup");
    }

    void Start()
    {
        // Opens on the item tab with the uniform group closed. Fresh=true makes SetInventory reset
        // the scroll view instead of restoring a saved position.
        m_InventoryUniformGroup.OnExit();
        m_InventoryItemGroup.SetActive(true);

        m_UsePopup.gameObject.SetActive(false);

        SetInventory(ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM, true);
    }

    public void init(MonoBehaviourExtend manager)
    {
        // The "as" cast yields null for any other manager type, leaving InitLeague and InitTeam
        // without a target.
        m_Manager = manager as InventorySceneManager;
    }

    public void UniformEquipResult(byte btEquiped, InvenData InvenItem, ItemInfo itemInfo)
    {
        // A value of 1 means the uniform was equipped. The uniform grid is rebuilt; for the
        // uniform category SetInventory always takes the reset-scroll branch, whatever Fresh is.
        if (btEquiped == 1)
        {
            m_InventoryUniformGroup.EquipUniform(InvenItem, itemInfo);
            SetInventory(ItemInfo.E_ITEM_CATEGORY.E_UNIFORM);
        }
        else
        {
            // On unequip the group reverts to the default uniform. The uniform grid is rebuilt
            // only when the item toggle is off, meaning the item tab is not the one selected.
            m_InventoryUniformGroup.SetDefaultUniform();
            if (false == m_ItemBtn.value)
                SetInventory(ItemInfo.E_ITEM_CATEGORY.E_UNIFORM);
        }
    }

    public void PlayCardOpenEffect(List<PlayerCard> CardList)
    {
        // The effect is created under "Anchor" once and then reused by all three card-open
        // methods, which share this field.
        if (m_CardOpenEffect == null)
            m_CardOpenEffect = ICreate.Create<CardOpenEffect>("Anchor", "UI/TeamManagement/CardOpenEffect");

        m_CardOpenEffect.PlayEffect(CardList, -1, null);
    }
    public void CoachCardOpenEffect(List<int> nInputItemIDList)
    {
        // Each ID is looked up in the item table in order and added as returned, so the effect
        // gets one entry per input ID, in the input order.
        List<ItemInfo> LHIDList = new List<ItemInfo>();
        for (int i = 0; i < nInputItemIDList.Count; ++i)
        {
            ItemInfo lHID = BItemTBL.GetItem((uint)nInputItemIDList[i]);
            LHIDList.Add(lHID);
        }
        if (m_CardOpenEffect == null)
            m_CardOpenEffect = ICreate.Create<CardOpenEffect>("Anchor", "UI/TeamManagement/CardOpenEffect");

        m_CardOpenEffect.PlayEffect(LHIDList, -1, null);
    }

    public void CommanderCardOpenEffect(List<StaffCard> nInputCommaderList)
    {
        if (m_CardOpenEffect == null)
            m_CardOpenEffect = ICreate.Create<CardOpenEffect>("Anchor", "UI/TeamManagement/CardOpenEffect");

        m_CardOpenEffect.PlayEffect(nInputCommaderList, -1, null);
    }

    public void ShowRandomBox(List<int> UIDList, List<int> CountList, uint nInvenUID)
    {
        // Created on first use and then reused. Each call re-enters the same popup with the new
        // reward lists and inventory UID.
        if (null == m_RandomBoxPopUp)
            m_RandomBoxPopUp = (RandomBoxPopUp)ICreate.Create<RandomBoxPopUp>("Anchor", "UI/Effect/Randombox");

        m_RandomBoxPopUp.OnEnter(UIDList, CountList, nInvenUID, true, 0);
    }

    public void ShowItemDetailPopUp(InvenData Item, ItemInfo itemInfo)
    {
        // Created lazily and kept, so later calls only re-enter it with the new item.
        if (null == m_ItemDetailpopUp)
        {
            m_ItemDetailpopUp = ICreate.Create<ItemDetailPopup>("Anchor", "UI/Inventory/ItemDetailPopUp");
        }

        m_ItemDetailpopUp.OnEnter(Item, itemInfo);
    }

    private GameObject GetInvenList(ItemInfo.E_ITEM_CATEGORY ItemCategory)
    {
        // Any category other than uniform and coupon, coach included, shares the normal item grid.
        if (ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
            return m_InvenUniformList;
        else if (ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPONITEM)
            return m_CouponList;
        else
            return m_InvenItemList;
    }

    private int GetTeamItemSlotCount(ItemInfo.E_ITEM_CATEGORY eCategory)
    {
        // Capacity comes from the player's personal data per category. A category not listed gives
        // 0, so SetInventory adds no empty slots for it.
        switch (eCategory)
        {
            case ItemInfo.E_ITEM_CATEGORY.E_UNIFORM:
                return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btUniformInvenCount;
            case ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM:
                return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btNormalInvenCount;
            case ItemInfo.E_ITEM_CATEGORY.E_COUPONITEM:
                return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btCouponInvenCount;
            case ItemInfo.E_ITEM_CATEGORY.E_COACHITEM:
                return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btCoachInvenCount;
        }

        return 0;
    }

    public void SetInventory(ItemInfo.E_ITEM_CATEGORY eCategory, bool Fresh = false)
    {
        GameObject lInvenList = GetInvenList(eCategory);

        List<InvenData> ItemList = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM);
        int nInvenItemCount = 0;

        foreach (InvenData Iven in ItemList)
        {
            try
            {
                ItemInfo itemInfo = BItemTBL.GetItem(Iven.ItemUID);

                if (null != itemInfo && itemInfo.ItemCategory == eCategory && false == itemInfo.IsInitItem)
                    ++nInvenItemCount;
            }
            catch (Exception)
            {
            }
        }

        // Destroy is deferred until the end of the frame. DetachChildren unparents the old slots
        // right away so that Reposition below lays out only the new ones.
        for (int i = 0; i < lInvenList.transform.childCount; ++i)
        {
            Destroy(lInvenList.transform.GetChild(i).gameObject);
        }
        lInvenList.transform.DetachChildren();

        int listCnt = 0;

        //아이템 & 유니폼 넣기 
        listCnt = 0;
        // Only items of the requested category that are not init items get a slot; init items
        // appear in the fixed tab instead. Each slot reports clicks to ItemInvenSlotDelegate.
        for (int i = 0; i < ItemList.Count; ++i)
        {
            ItemInfo itemInfo = BItemTBL.GetItem(ItemList[i].ItemUID);

            if (null != itemInfo && itemInfo.ItemCategory == eCategory && false == itemInfo.IsInitItem)
            {
                GameObject item = NGUITools.AddChild(lInvenList, Resources.Load("UI/Inventory/ItemInvenSlotA") as GameObject);

                ItemInvenListItem itemInven = item.GetComponent<ItemInvenListItem>();
                itemInven.Init(ItemList[i], itemInfo, ItemInvenSlotDelegate);

                ++listCnt;
            }
        }

        // Pads to capacity. For example, capacity 30 with 12 matching items adds 18 empty slots,
        // each with a Buy button. If items exceed capacity, the count is negative and no empty
        // slots are added.
        int emptyCount = GetTeamItemSlotCount(eCategory) - listCnt;
        for (int i = 0; i < emptyCount; ++i)
        {
            GameObject item = NGUITools.AddChild(lInvenList, Resources.Load("UI/Inventory/ItemInvenSlotEmpty") as GameObject);
            EventDelegate.Add(item.transform.Find("BuyBtn").GetComponent<UIButton>().onClick, OnBuyBtn);
        }

        // A non-fresh rebuild of a non-uniform grid, such as after using an item, keeps the user's
        // place. Grid animation, hiding and panel clamping are switched off so Reposition lays
        // slots out at once, before the saved scroll is applied.
        if (false == Fresh && ItemInfo.E_ITEM_CATEGORY.E_UNIFORM != eCategory)
        {
            if (false == lInvenList.activeSelf)
            {
                lInvenList.SetActive(true);
            }

            lInvenList.GetComponent<UIGrid>().animateSmoothly = false;
            lInvenList.GetComponent<UIGrid>().hideInactive = false;
            lInvenList.GetComponent<UIGrid>().keepWithinPanel = false;
            lInvenList.GetComponent<UIGrid>().Reposition();

            UIPanel uiPanel = NGUITools.FindInParents<UIPanel>(lInvenList.gameObject);

            if (false == uiPanel.gameObject.activeSelf)
            {
                uiPanel.gameObject.SetActive(true);
            }

            // Only X is restored: panel local X from m_position[0] and clip offset X from
            // m_position[1]. The panel's current Y is kept.
            float Yposition = uiPanel.transform.localPosition.y;
            uiPanel.transform.localPosition = new Vector3(m_position[0], Yposition, 0.0f);
            uiPanel.clipOffset = new Vector2(m_position[1], 0.0f);

            // Defaults are written only after applying. If nothing was saved, the first restore
            // uses 0 and 0, and later restores use -307.9939 and 307.9939 until SaveInvenPosition
            // overwrites them.
            if (0.0f == m_position[0])
                m_position[0] = -307.9939f;
            if (0.0f == m_position[1])
                m_position[1] = 307.9939f;
        }
        else
        {
            // Fresh and uniform rebuilds scroll back to the start. Grid animation, hiding and
            // clamping are turned back on afterwards for later layouts.
            lInvenList.GetComponent<UIGrid>().Reposition();
            UIScrollView uiscroll = NGUITools.FindInParents<UIScrollView>(lInvenList.gameObject);
            uiscroll.ResetPosition();
            if (false == lInvenList.activeSelf)
            {
                lInvenList.SetActive(true);
            }
            lInvenList.GetComponent<UIGrid>().animateSmoothly = true;
            lInvenList.GetComponent<UIGrid>().hideInactive = true;
            lInvenList.GetComponent<UIGrid>().keepWithinPanel = true;
        }

        if (ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM == eCategory)
        {
            // The label counts placed slots, not capacity used by init items. For example, 12
            // items with capacity 30 shows "( 12 / 30 )".
            int maxCount = GetTeamItemSlotCount(eCategory);
            int currentCount = listCnt;

			m_InvenCount.text = "( " + currentCount.ToString() + " / " + maxCount.ToString() + " )";
            m_ExpendInvenMaxButton.SetActive(true);
        }
        else
        {
            m_InvenCount.text = string.Empty;
            m_ExpendInvenMaxButton.SetActive(false);
        }
    }

    public void OnBuyBtn()
    {
        // Empty-slot Buy buttons in every tab lead here. The shop opens on uniforms only while the
        // uniform group is active.
        if (m_InventoryUniformGroup.gameObject.activeSelf)
        {
            GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.UNIFORM;
        }
        else
        {
            GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
        }
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
    }

    /// <summary>
    /// 빈 슬롯 BUY
    /// </summary>
    /// <param name="go"></param>
    public void OnBuyItemBtn(GameObject go)
    {
        // Always opens the item category of the shop, regardless of which tab is showing.
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
    }

    public void ItemUseResult(ItemInfo.E_ITEM_CATEGORY ItemCategory, ITEMRESULT eResult, uint uiUniqueID)
    {
        // REFRESH rebuilds with Fresh=false, so non-uniform grids return to the position saved
        // when the use popup opened.
        if (ITEMRESULT.REFRESH == eResult)
        {
            SetInventory(ItemCategory);
        }
        else if (ITEMRESULT.CHANGECOUNT == eResult)
        {
            // CHANGECOUNT finds the slot whose item has the given unique ID and updates its count
            // from the item manager. When that slot is found, the method returns before the popup
            // check below, so the use popup stays as it is.
            GameObject npInvenList = GetInvenList(ItemCategory);

            for (int i = 0; i < npInvenList.transform.childCount; ++i)
            {
                ItemInvenListItem Item = npInvenList.transform.GetChild(i).GetComponent<ItemInvenListItem>();

                if (null != Item && Item.m_Item.ItemUniqueID == uiUniqueID)
                {
                    Item.SetCount(GlobalData.GetLevelManager().m_MyItemManager.GetItemCount(uiUniqueID));
                    return;
                }
            }
        }

        // Reached after REFRESH, after any other result, or when no slot matched. Closes the use
        // popup if it is open.
        if (m_UsePopup.activeSelf)
            m_UsePopup.gameObject.SetActive(false);
    }

    public void ItemDeleteResult(ItemInfo.E_ITEM_CATEGORY ItemCategory)
    {
        // Rebuilds the grid first so the deleted item's slot is gone before the confirmation popup
        // shows text from the common string table.
        SetInventory(ItemCategory);

        GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220398), false, null, null, string.Empty));
    }

    public void SaveInvenPosition()
    {
        // Reads the panel that encloses the normal item grid. It is called before the use popup
        // hides that grid, so the next non-fresh SetInventory can return to the same spot.
        GameObject temp = NGUITools.FindInParents<UIPanel>(m_InvenItemList).gameObject;
        m_position[0] = temp.transform.localPosition.x;
        m_position[1] = temp.GetComponent<UIPanel>().clipOffset.x;
    }

    ////탭 아이템 사용버튼
    public void ItemInvenSlotDelegate(USEITEM_TYPE type, InvenData Item, ItemInfo itemInfo)
    {
        // Slot buttons route here. EQUIP sends the item's unique ID to the scene manager, USE
        // opens the use popup, DETAIL shows the item's details, and BUY opens the uniform shop.
        switch (type)
        {
            case USEITEM_TYPE.EQUIP:
                ((InventorySceneManager)GlobalData.GetGameManager()).REQ_TEAMITEM_EQUIP(1, (int)Item.ItemUniqueID, 1, 1);
                break;
            case USEITEM_TYPE.USE:
                // When card inventory has room, the scroll position is saved, the popup receives
                // the remaining-space array from canUseCount, and the item grid is hidden;
                // ExitPopup reverses this. Otherwise an OK popup reports the lack of space.
                if (canIUse(itemInfo))
                {
                    SaveInvenPosition();
                    m_UsePopup.gameObject.SetActive(true);
                    m_UsePopup.GetComponent<InventoryUsePopup>().SetItem(itemInfo, Item, canUseCount(itemInfo));
                    m_InvenItemList.gameObject.SetActive(false);
                }
                else
                {
                    GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220532), false, null, null, string.Empty)); //인벤토리 공간 부족
                }
                // Runs after either branch, so a common loading UI left active by the slot click
                // is closed.
                if (GameUI.IsActive_CommonLoadingUI())
                    GameUI.ActiveLoadingUI(false);
                break;
            case USEITEM_TYPE.DETAIL:
                ShowItemDetailPopUp(Item, itemInfo);
                break;
            case USEITEM_TYPE.BUY:
                GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.UNIFORM;
                GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
                break;
        }
    }

    public void OnItemBtn()
    {
        // Each tab button shows its own group, hides the others, and rebuilds with Fresh=true so
        // the scroll view starts at the top.
        m_InventoryUniformGroup.OnExit();
        m_InventoryItemGroup.SetActive(true);
        m_FixItemGroup.gameObject.SetActive(false);
        m_CouponGroup.gameObject.SetActive(false);
        SetInventory(ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM, true);
    }

    public void OnUniformBtn()
    {
        m_InventoryUniformGroup.OnEnter();
        m_InventoryItemGroup.SetActive(false);
        m_FixItemGroup.gameObject.SetActive(false);
        m_CouponGroup.gameObject.SetActive(false);
        SetInventory(ItemInfo.E_ITEM_CATEGORY.E_UNIFORM, true);
    }

    public void OnCouponBtn()
    {
        m_InventoryUniformGroup.OnExit();
        m_InventoryItemGroup.SetActive(false);
        m_FixItemGroup.gameObject.SetActive(false);
        m_CouponGroup.gameObject.SetActive(true);
        SetInventory(ItemInfo.E_ITEM_CATEGORY.E_COUPONITEM, true);
    }

    public void OnFixItemBtn()
    {
        // Builds the fixed-item tab directly instead of through SetInventory, with a fixed total
        // of 10 counted slots.
        m_InventoryUniformGroup.OnExit();
        m_InventoryItemGroup.SetActive(false);
        m_CouponGroup.gameObject.SetActive(false);
        m_FixItemGroup.gameObject.SetActive(true);

        for (int i = 0; i < m_FixItemList.transform.childCount; ++i)
        {
            Destroy(m_FixItemList.transform.GetChild(i).gameObject);
        }
        m_FixItemList.transform.DetachChildren();

        int listCnt = 0;

        ItemInfo LeagueItemInfo = BItemTBL.GetItem(3000004);
        // The first slot is always the league reset entry, initialised without inventory data.
        // Clicking it calls InitLeague.
        GameObject LeagueItem = NGUITools.AddChild(m_FixItemList, Resources.Load("UI/Inventory/ItemInvenSlotB") as GameObject);
        LeagueItem.GetComponent<InitItemInvenItem>().Init(null, null, true);
        LeagueItem.GetComponent<InitItemInvenItem>().GetButton().onClickEx = InitLeague;

        listCnt++;



        List<InvenData> ItemList = GlobalData.GetLevelManager().m_MyItemManager.GetList(E_ITEM.E_INVEN_ITEM);


        foreach (InvenData Iven in ItemList)
        {
            ItemInfo itemInfo = BItemTBL.GetItem(Iven.ItemUID);

            // Only normal-category init items own a slot here. An enabled button resets the team
            // through InitTeam; a disabled one sends the user to the shop via OnBuyBtn.
            if (null != itemInfo && itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_NORMALITEM && itemInfo.IsInitItem)
            {
                GameObject item = NGUITools.AddChild(m_FixItemList, Resources.Load("UI/Inventory/ItemInvenSlotB") as GameObject);
                item.GetComponent<InitItemInvenItem>().Init(Iven, itemInfo, false);

                if (item.GetComponent<InitItemInvenItem>().GetButton().isEnabled)
                {
                    item.GetComponent<InitItemInvenItem>().GetButton().onClickEx = InitTeam;
                }
                else
                {
                    EventDelegate.Add(item.transform.Find("UseBtn").GetComponent<UIButton>().onClick, OnBuyBtn);
                }
                listCnt++;
            }
        }

        // With only the league slot placed, listCnt is 1 and emptyCnt is 9.
        int emptyCnt = 10 - listCnt;

        // In that case a placeholder team-reset slot for item 3000004, with no inventory data, is
        // added with a Buy button. emptyCnt was taken before it, so the loop still adds nine empty
        // slots, eleven in total.
        if (emptyCnt == 9)
        {
            ItemInfo teampItemInfo = BItemTBL.GetItem(3000004);
            GameObject teamItem = NGUITools.AddChild(m_FixItemList, Resources.Load("UI/Inventory/ItemInvenSlotB") as GameObject);
            teamItem.GetComponent<InitItemInvenItem>().Init(null, teampItemInfo, false);
            EventDelegate.Add(teamItem.transform.Find("UseBtn").GetComponent<UIButton>().onClick, OnBuyBtn);
            listCnt++;
        }

        for (int i = 0; i < emptyCnt; ++i)
        {
            GameObject item = NGUITools.AddChild(m_FixItemList, Resources.Load("UI/Inventory/ItemInvenSlotEmpty") as GameObject);
            EventDelegate.Add(item.transform.Find("BuyBtn").GetComponent<UIButton>().onClick, OnBuyBtn);
        }

        // Lays out the new slots and scrolls to the start. Count label and expand button are
        // hidden, as for every tab except normal items.
        m_FixItemList.GetComponent<UIGrid>().Reposition();
        UIScrollView uiscroll = NGUITools.FindInParents<UIScrollView>(m_FixItemList.gameObject);
        uiscroll.ResetPosition();

        m_InvenCount.text = string.Empty;
        m_ExpendInvenMaxButton.SetActive(false);
    }

    public void ExitPopup()
    {
        // Undoes the USE branch of ItemInvenSlotDelegate: hides the use popup and shows the item
        // grid again.
        if (m_UsePopup.gameObject.activeSelf)
        {
            m_UsePopup.gameObject.SetActive(false);
        }
        if (!m_InvenItemList.gameObject.activeSelf)
            m_InvenItemList.gameObject.SetActive(true);

    }


    /// <summary>
    /// 선수 교체권 사용 시 UID 교체 필요 
    /// </summary>
    /// <param name="go"></param>
    public void InitLeague(GameObject go)
    {
        // Forwards to the scene manager, so init must have run first.
        m_Manager.InitLeague();
    }


    public void InitTeam(GameObject go)
    {
        // Passes the clicked slot object on to the scene manager's reset-team handler.
        m_Manager.onClickResetTeam(go);
    }

    bool canIUse(ItemInfo itemInfo)
    {
        // A card inventory counts as full when its last-slot index equals its slot count. The
        // all-inventory check needs both the batter and pitcher inventories to have room. Staff
        // space uses a fixed limit of 40. Coach, coupon and item checks always pass, and unlisted
        // types return false.
        switch (itemInfo.InvenCheckType)
        {
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_ALL_INVEN_CHECK:
                int BatterMaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetBatterInvenSlotCount();
                int BatterNowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
                int PitcherMaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
                int PitcherNowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
                if (BatterMaxCount != BatterNowIndex && PitcherMaxCount != PitcherNowIndex)
                {
                    return true;
                }
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_BATTER_INVEN_CHECK:
                int MaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetBatterInvenSlotCount();
                int NowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
                if (MaxCount != NowIndex)
                {
                    return true;
                }
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_PITCHER_INVEN_CHECK:
                int PMaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
                int PNowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
                if (PMaxCount != PNowIndex)
                {
                    return true;
                }
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_STAFF_INVEN_CHECK:
                int MaxSCount = 40;
                int NowSCount = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetInvenCount();
                if (MaxSCount > NowSCount)
                {
                    return true;
                }
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_COACH_INVEN_CHECK:
                return true;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_COUPON_INVEN_CHECK:
                return true;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_ITEM_INVEN_CHECK:
                return true;
        }
        return false;
    }

    int[] canUseCount(ItemInfo itemInfo)
    {
        // Builds a positional array: index 0 batter space, 1 pitcher space, 2 staff space, 3 coach
        // space, with zeros before the relevant entry. Its length varies (2, 2, 2, 3 or 4), and
        // unlisted types give an empty array.
        List<int> result = new List<int>();
        switch (itemInfo.InvenCheckType)
        {
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_ALL_INVEN_CHECK:
                int BatterMaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetBatterInvenSlotCount();
                int BatterNowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
                int PitcherMaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
                int PitcherNowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
                // For example, a batter count of 50 with last index 45 gives 5 free batter slots.
                int Player1 = BatterMaxCount - BatterNowIndex;
                int Player2 = PitcherMaxCount - PitcherNowIndex;
                result.Add(Player1);
                result.Add(Player2);
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_BATTER_INVEN_CHECK:
                int MaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetBatterInvenSlotCount();
                int NowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
                int Ba = MaxCount - NowIndex;
                result.Add(Ba);
                result.Add(0);
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_PITCHER_INVEN_CHECK:
                int PMaxCount = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPitcherInvenSlotCount();
                int PNowIndex = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
                int Pit = PMaxCount - PNowIndex;
                result.Add(0);
                result.Add(Pit);
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_STAFF_INVEN_CHECK:
                int MaxSCount = 40;
                int NowSCount = GlobalData.GetLevelManager().m_MyTeamStaffCardManager.GetInvenCount();
                int Staff = MaxSCount - NowSCount;
                result.Add(0);
                result.Add(0);
                result.Add(Staff);
                break;
            case ItemInfo.E_INVEN_CHECK_TYPE.eICT_COACH_INVEN_CHECK:
                int MaxCCount = 40;
                // Coach space is the fixed limit of 40 minus the coach count from the item
                // manager.
                int NowCCount = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();
                int Coach = MaxCCount - NowCCount;
                result.Add(0);
                result.Add(0);
                result.Add(0);
                result.Add(Coach);
                break;
        }
        return result.ToArray();
    }

    public void TryExpandInvenMax()
    {
		Debug.LogError("인벤 확장");

        uint UseItemUID = 0;
        // The normal inventory capacity is capped at 50. At or above it, only a notice popup
        // opens.
        int InvenExtendItemCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btNormalInvenCount;

        if (50 <= InvenExtendItemCount)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(7001490), false, null, null, string.Empty));
            return;
        }

        // Counts owned inventory-extend items and outputs the UID of one to use, with 0 when none
        // is owned. The table gives the UID offered for purchase.
        int itemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND, out UseItemUID);
        BItemTBL itemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
        uint BuyItemUID = itemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND);

        // The two popups differ only in their message. Both confirm through NormalInvenExtend and
        // buy through OnUseItem_BuyButton.
        if (UseItemUID == 0)
        {
            GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(7001491),
                                                                BuyItemUID,
                                                                (uint)itemCount,
                                                                NormalInvenExtend,
                                                                null,
                                                                OnUseItem_BuyButton));
        }
        else
        {
            GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(7001480),
                                                                BuyItemUID,
                                                                (uint)itemCount,
                                                                NormalInvenExtend,
                                                                null,
                                                                OnUseItem_BuyButton));
        }
    }

    void OnUseItem_BuyButton(GameObject go)
    {
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
        // Opens the item category of the shop. Unlike the other shop jumps, it passes false to
        // PushScene.
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
    }

    public void NormalInvenExtend(GameObject go)
    {
        uint UseItemUID = 0;
        // The UID is looked up again at click time, so the request sent to the scene manager uses
        // an extend item still owned then.
        int itemCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_NORMAL_INVEN_EXTEND, out UseItemUID);

        ((InventorySceneManager)GlobalData.GetGameManager()).R_TEAMITEM_USEITEM((int)UseItemUID);
    }
}
