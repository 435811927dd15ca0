/*
 * Runs the team-deck panel of team management. It lists the team decks this team can see, marks
 * which ones can be used now, shows the selected deck's description and stat bonuses, and applies
 * or removes a deck through the team deck manager. While the tutorial manager reports active,
 * every query and change goes to the tutorial's card manager instead of the level manager's. The
 * non-tutorial paths also recalculate the team rate and notify the scene manager. Eight pooled
 * list items are recycled by an NGUI UIWrapContent over either the full visible list or the
 * available subset. A click flows into onTeamDeckSelect, which records the selection, recomputes
 * the OK button and fills the detail labels.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TeamManagement_TeamDeckUI : MonoBehaviour
{
    /// <summary>
    /// Scroll view container; its UIScrollView is reset each time the pool is rebound to a list.
    /// </summary>
    public GameObject m_TeamDeckList;
    /// <summary>
    /// Carries the UIGrid and UIWrapContent that lay out and recycle the eight pooled items.
    /// </summary>
    public GameObject m_TeamDeckGrid;

    /// <summary>
    /// Apply-show toggle: switches the pool to the available decks only, through CanUseList; the
    /// All-show toggle switches back to the full list.
    /// </summary>
    public UIToggle m_AplpyShowBtn;
    public UIToggle m_AllShowBtn;

    /// <summary>
    /// Apply button; its enabled state is maintained by ResetTeamDeckData.
    /// </summary>
    public UIButton m_TeamDeckOkBtn;
    /// <summary>
    /// Remove button; it is enabled only while a deck is applied, as set by CheckTeamDeckCancelBtn.
    /// </summary>
    public UIButton m_TeamDeckCancelBtn;

    /// <summary>
    /// Shown together with the current-deck name while a deck is applied, and hidden in the empty
    /// state.
    /// </summary>
    public UISprite m_CheckSprite;

    /// <summary>
    /// Current applied-deck label and its empty-state object, both located by scene name in Awake.
    /// </summary>
    UILabel m_TeamDeck_Current;
    GameObject m_EmptyTeamDeck;
    public GameObject m_TeamDeck_TextGroup;
    UILabel m_TeamDeck_Info_Text;
    /// <summary>
    /// Twelve stat rows. Each pairs a name label with a value label, matched by the 1-based suffix
    /// on their child names.
    /// </summary>
    UILabel[] m_TeamDeckInfo2;
    UILabel[] m_TeamDeckValue;
    /// <summary>
    /// Written from the applied deck in Awake and OnEnter, and from the last available pooled item
    /// in SetTeamDeckList.
    /// </summary>
    uint _UseIndex;
    /// <summary>
    /// Deck index of the current selection; isClick compares against it to draw items as clicked.
    /// </summary>
    uint _CurIndex;
    [HideInInspector]
    public GameObject[] m_teamDeckItem = new GameObject[8] ;
    /// <summary>
    /// Every deck this team may see, shared or its own, in table order; this is the All-show
    /// source.
    /// </summary>
    List<BTeamDeckData> m_teamDeckInfomation = new List<BTeamDeckData>();

    /// <summary>
    /// Visible decks that appear in the deck manager's available list, in the order that list
    /// gives; this is the Apply-show source.
    /// </summary>
    List<BTeamDeckData> _canUseInfo = new List<BTeamDeckData>();

    /// <summary>
    /// Selected item; it can be a detached item when the selected deck has no pooled entry holding
    /// it.
    /// </summary>
    TeamDeckListItem m_CurItem;

    //Awake
    public void Awake()
    {
        // Both arrays hold 12 labels, filled by child name below, e.g. TeamDeck_Info3 paired with
        // TeamDeck_value3.
        m_TeamDeckInfo2 = new UILabel[12];
        m_TeamDeckValue = new UILabel[12];
        // GameObject.Find returns only active objects, so these two must be active in the scene
        // when Awake runs.
        m_TeamDeck_Current = GameObject.Find("TeamDeck_Current").GetComponent<UILabel>();
        m_EmptyTeamDeck = GameObject.Find("EmptyTeamDeck").gameObject;

        m_TeamDeck_Info_Text = m_TeamDeck_TextGroup.transform.FindChild("TeamDeck_Info_Text").GetComponent<UILabel>();

        for (int i = 0; i < 12; i++)
        {

            m_TeamDeckInfo2[i] = m_TeamDeck_TextGroup.transform.FindChild("TeamDeck_Info" + (i + 1).ToString()).GetComponent<UILabel>();
            m_TeamDeckValue[i] = m_TeamDeck_TextGroup.transform.FindChild("TeamDeck_value" + (i + 1).ToString()).GetComponent<UILabel>();
        }

        // The full list must be built first, because initTeamDeckList reads its first eight
        // entries to set up the pooled items. initTeamDeckList also sets the wrap range that
        // onTeamDeckSelect later compares against.
        initAllTeamDeckList();
        initTeamDeckList();

        // Both toggles handle clicks through the UIButton on the same object.
        m_AplpyShowBtn.GetComponent<UIButton>().ClickDelegate = OnApplyShowBtn;
        m_AllShowBtn.GetComponent<UIButton>().ClickDelegate = OnAllShowBtn;

        m_TeamDeck_Current.text = string.Empty;
        m_EmptyTeamDeck.SetActive(true);
        // The panel starts hidden; OnEnter shows it again.
        gameObject.SetActive(false);

        // The same current-deck display logic runs again in OnEnter. A nonzero applied-deck index
        // means a deck is in use, and the table is then asked for its data.
        if (Singlton<TutoManager>.I.GetActive())
        {
            if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

                if (TeamDeckData != null)
                {
                    // The current label reads as the condition string chosen by
                    // getString(BTeamDeckData), three spaces, then the deck name.
                    m_TeamDeck_Current.text = BCommonStringTBL.GetStringG(getString(TeamDeckData)) + "   " + TeamDeckData.GetName();
                    m_EmptyTeamDeck.SetActive(false);
                    m_CheckSprite.gameObject.SetActive(true);
                    // Selecting the applied deck highlights it and fills the detail labels before
                    // _UseIndex records it.
                    onTeamDeckSelect(TeamDeckData.Index);
                    _UseIndex = (uint)TeamDeckData.Index;
                }
            }

            else
            {
                m_TeamDeck_Current.text = string.Empty;
                m_EmptyTeamDeck.SetActive(true);
                m_CheckSprite.gameObject.SetActive(false);
                // With nothing applied, deck index 1 is preselected so the detail area has
                // content; table indices start at 1.
                onTeamDeckSelect(1);
            }
        }

        else if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
        {
            BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
            BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

            if (TeamDeckData != null)
            {
                m_TeamDeck_Current.text = BCommonStringTBL.GetStringG(getString(TeamDeckData)) + "   " + TeamDeckData.GetName();
                m_EmptyTeamDeck.SetActive(false);
                m_CheckSprite.gameObject.SetActive(true);
                onTeamDeckSelect(TeamDeckData.Index);
                _UseIndex = (uint)TeamDeckData.Index;
            }
        }

        else
        {
            m_EmptyTeamDeck.SetActive(true);
            m_TeamDeck_Current.text = string.Empty;
            m_CheckSprite.gameObject.SetActive(false);
            onTeamDeckSelect(1);
        }
    }

    /// <summary>
    /// Only hides the panel; the lists, pooled items and selection are left for the next OnEnter.
    /// </summary>
    public void OnExit()
    {
        gameObject.SetActive(false);
    }


    public void OnEnter()
    {
        gameObject.SetActive(true);

        // Both lists are rebuilt on every entry, so availability changes since the last visit are
        // picked up. initTeamDeckList then destroys and recreates the eight pooled items.
        initAllTeamDeckList();
        initTeamDeckList();


        // The panel reopens in All-show mode. SetTeamDeckList then marks each pooled item as able
        // or not against the current available set.
        m_AllShowBtn.value = true;
        SetTeamDeckList(false);
        CheckTeamDeckCancelBtn();
        if (Singlton<TutoManager>.I.GetActive())
        {
            if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

                if (TeamDeckData != null)
                {
                    m_TeamDeck_Current.text = BCommonStringTBL.GetStringG(getString(TeamDeckData)) + "   " + TeamDeckData.GetName();
                    m_EmptyTeamDeck.SetActive(false);
                    m_CheckSprite.gameObject.SetActive(true);
                    onTeamDeckSelect(TeamDeckData.Index);
                    _UseIndex = (uint)TeamDeckData.Index;
                }
            }

            else
            {
                m_TeamDeck_Current.text = string.Empty;
                m_EmptyTeamDeck.SetActive(true);
                m_CheckSprite.gameObject.SetActive(false);
                onTeamDeckSelect(1);
            }
        }

        else if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
        {
            BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
            BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

            if (TeamDeckData != null)
            {
                m_TeamDeck_Current.text = BCommonStringTBL.GetStringG(getString(TeamDeckData)) + "   " + TeamDeckData.GetName();
                m_EmptyTeamDeck.SetActive(false);
                m_CheckSprite.gameObject.SetActive(true);
                onTeamDeckSelect(TeamDeckData.Index);
                _UseIndex = (uint)TeamDeckData.Index;
            }
        }

        else
        {
            m_TeamDeck_Current.text = string.Empty;
            m_EmptyTeamDeck.SetActive(true);
            m_CheckSprite.gameObject.SetActive(false);
            onTeamDeckSelect(1);
        }

        // Runs after the selection above, so each item's clicked state is computed from the
        // _CurIndex just set.
        UpdateTeamDeckList();

        ( ( TeamManagementSceneManager )GlobalData.GetGameManager() ).m_SceneUI.OnEnterSubScene( TEAMMGR_SUBSCENE.TEAM_DECK );
    }

    void initAllTeamDeckList()
    {
        BTeamDeckTBL TeamDeckTBL =  (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);

        if (m_teamDeckInfomation.Count > 0)
        {
            m_teamDeckInfomation.Clear();
        }
        // Table lookup is 1-based: entries 1 to GetTeamDeckDataTotalCount are read, and only those
        // passing IsMyList are kept, in table order.
        for (int i = 0; i < TeamDeckTBL.GetTeamDeckDataTotalCount(); i++)
        {
            BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(i + 1);

            if (IsMyList(TeamDeckData) == true)
            {
                m_teamDeckInfomation.Add(TeamDeckData);
            }
        }

        // The deck manager reports the decks usable right now as a list of deck indices.
        List<int> AvailableList;
        if (Singlton<TutoManager>.I.GetActive())
        {
            Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager, out AvailableList);
        }

        else
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager, out AvailableList);
        }

        if (_canUseInfo.Count > 0)
        {
            _canUseInfo.Clear();
        }

        // After the clear, this test skips the loop only when the available list is empty. The
        // nested scan keeps AvailableList order, and an available index with no visible deck adds
        // nothing. For example, available [5,2] over visible decks 1 to 8 yields the entry for 5,
        // then the entry for 2.
        if(_canUseInfo.Count < AvailableList.Count)
        {
            for (int j = 0; j < AvailableList.Count; j++)
            {
                for (int i = 0; i < m_teamDeckInfomation.Count; i++)
                {
                    if (m_teamDeckInfomation[i].Index == AvailableList[j])
                    {
                        _canUseInfo.Add(m_teamDeckInfomation[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// A deck is kept when its team number is 0, which is shared by every team, or equals the
    /// player's team UID; any other team's deck is excluded.
    /// </summary>
    bool IsMyList(BTeamDeckData Data)
    {

        if(Data.TeamNumber != 0)
        {
            if(Data.TeamNumber == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
            {
                return true;
            }
            return false;
        }

        return true;
    }

    /// <summary>
    /// Linear search of the available subset by deck index; the full list uses it to mark items as
    /// usable or not.
    /// </summary>
    bool isCanUseTeamdeck(int _index)
    {
        for (int i = 0; i < _canUseInfo.Count; i++)
        {
            if(_canUseInfo[i].Index == _index)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only when a selection exists and the given deck index equals _CurIndex; with no
    /// m_CurItem, every item is drawn unclicked.
    /// </summary>
    bool isClick(int _index)
    {
        if(m_CurItem == null)
        {
            return false;
        }

        if(_index == (int)_CurIndex)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The pool counts as built once its first slot is filled. The teardown destroys pool slot i
    /// for each grid child i, so grid children and pool slots correspond one to one.
    /// </summary>
    void initTeamDeckList()
    {
        if(m_teamDeckItem[0] != null)
        {
            List<UnityEngine.Transform> transformChilds = m_TeamDeckGrid.GetComponent<UIGrid>().GetChildList();

            for (int i = 0; i < transformChilds.Count; i++)
            {
                m_TeamDeckGrid.GetComponent<UIGrid>().RemoveChild(transformChilds[i]);
                NGUITools.Destroy(m_teamDeckItem[i]);
                m_teamDeckItem[i] = null;
            }
        }
        
         
        // Eight items are created from the prefab and bound to the first eight visible decks, so
        // m_teamDeckInfomation must hold at least eight entries here. Each item's click calls
        // onTeamDeckSelect with that item's deck index.
        for (int i = 0; i < 8; i++)
        {
            m_teamDeckItem[i] = NGUITools.AddChild(m_TeamDeckGrid, Resources.Load("UI/MLB/TeamManagement/TeamDeckList_Item") as GameObject);
            
            m_teamDeckItem[i].SetActive(true);


            bool isCanUse = isCanUseTeamdeck(m_teamDeckInfomation[i].Index);
            bool isCliked = isClick(m_teamDeckInfomation[i].Index);

            m_teamDeckItem[i].GetComponent<TeamDeckListItem>().Init(m_teamDeckInfomation[i], m_teamDeckInfomation[i].Index, isCanUse, isCliked);
            m_teamDeckItem[i].GetComponent<TeamDeckListItem>().onClick = new Action<int>(onTeamDeckSelect);
        }

        // UIWrapContent counts realIndex from 0 down to minIndex, so the range is negated. With 20
        // visible decks minIndex is -19, and OnUpdateItem turns realIndex -5 back into list
        // position 5. onTeamDeckSelect also compares this minIndex to tell which list is on show.
        m_TeamDeckGrid.GetComponent<UIWrapContent>().minIndex = -(m_teamDeckInfomation.Count - 1);
        m_TeamDeckGrid.GetComponent<UIWrapContent>().maxIndex = 0;
        m_TeamDeckGrid.GetComponent<UIWrapContent>().onInitializeItem = OnUpdateItem;

        // The scroll position is reset before the grid lays out, so the list starts at its first
        // entry.
        m_TeamDeckList.GetComponent<UIScrollView>().ResetPosition();
        m_TeamDeckGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Restores All-show mode on the existing pool. Every item is rebound to the first eight
    /// visible decks with its usable and clicked flags recomputed, and the wrap range and callback
    /// switch back to the full list.
    /// </summary>
    void UpdateTeamDeckList()
    {
        for (int i = 0; i < m_teamDeckItem.Length; i++)
        {
            m_teamDeckItem[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < m_teamDeckItem.Length; i++)
        {
            m_teamDeckItem[i].gameObject.SetActive(true);
            bool isCanUse = isCanUseTeamdeck(m_teamDeckInfomation[i].Index);
            bool isCliked = isClick(m_teamDeckInfomation[i].Index);
            m_teamDeckItem[i].GetComponent<TeamDeckListItem>().Init(m_teamDeckInfomation[i], m_teamDeckInfomation[i].Index, isCanUse, isCliked);
            m_teamDeckItem[i].GetComponent<TeamDeckListItem>().onClick = new Action<int>(onTeamDeckSelect);
        }

        m_TeamDeckGrid.GetComponent<UIWrapContent>().minIndex = -(m_teamDeckInfomation.Count - 1);
        m_TeamDeckGrid.GetComponent<UIWrapContent>().maxIndex = 0;
        m_TeamDeckGrid.GetComponent<UIWrapContent>().onInitializeItem = OnUpdateItem;
        m_TeamDeckGrid.GetComponent<UIWrapContent>().SortBasedOnScrollMovement();

        m_TeamDeckList.GetComponent<UIScrollView>().ResetPosition();
        m_TeamDeckGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Switches the pool to Apply-show mode. Slots past the available count stay hidden, and the
    /// rest show available decks in _canUseInfo order, all drawn usable. For example, with 3
    /// available decks, slots 0 to 2 show and slots 3 to 7 stay inactive.
    /// </summary>
    void CanUseList()
    {
        for (int i = 0; i < m_teamDeckItem.Length; i++)
        {
            m_teamDeckItem[i].gameObject.SetActive(false);
        }

        m_TeamDeckGrid.GetComponent<UIGrid>().Reposition();

        for (int i = 0; i < m_teamDeckItem.Length; i++)
        {
            if (i < _canUseInfo.Count)
            {
                m_teamDeckItem[i].gameObject.SetActive(true);
                bool isCliked = isClick(_canUseInfo[i].Index);
                m_teamDeckItem[i].GetComponent<TeamDeckListItem>().Init(_canUseInfo[i], _canUseInfo[i].Index, true, isCliked);
                m_teamDeckItem[i].GetComponent<TeamDeckListItem>().onClick = new Action<int>(onTeamDeckSelect);
            }
        }

        // With fewer than eight available decks the list can fit the view, so dragging is turned
        // off whenever it fits.
        if(_canUseInfo.Count < 8)
        {
            m_TeamDeckList.GetComponent<UIScrollView>().disableDragIfFits = true;
        }

        // The wrap range now spans only the available subset; with 3 entries, minIndex is -2.
        // Unless both lists have the same length, this differs from -(visible count - 1), which is
        // how onTeamDeckSelect detects this mode.
        m_TeamDeckGrid.GetComponent<UIWrapContent>().minIndex = -(_canUseInfo.Count - 1);
        m_TeamDeckGrid.GetComponent<UIWrapContent>().maxIndex = 0;
        m_TeamDeckGrid.GetComponent<UIWrapContent>().onInitializeItem = OnUpdateCanUseItem;

        m_TeamDeckList.GetComponent<UIScrollView>().ResetPosition();
        m_TeamDeckGrid.GetComponent<UIGrid>().Reposition();
    }


    /// <summary>
    /// UIWrapContent callback for All-show mode. wrapIndex picks the pooled item, and the negated
    /// realIndex picks the deck in the visible list. UpdateAppliedTeamDeck refreshes the item's
    /// applied marker after rebinding.
    /// </summary>
    public void OnUpdateItem(GameObject go, int wrapIndex, int realIndex)
    {
        int ItemIndex = realIndex;
        // realIndex is 0 or negative because maxIndex is 0, so negating it gives a 0-based list
        // position.
        if (ItemIndex < 0)
        {
            ItemIndex *= -1;
        }

        bool isCanUse = isCanUseTeamdeck(m_teamDeckInfomation[ItemIndex].Index);
        bool isCliked = isClick(m_teamDeckInfomation[ItemIndex].Index);
        m_teamDeckItem[wrapIndex].GetComponent<TeamDeckListItem>().Init(m_teamDeckInfomation[ItemIndex], m_teamDeckInfomation[ItemIndex].Index, isCanUse, isCliked);
        m_teamDeckItem[wrapIndex].GetComponent<TeamDeckListItem>().onClick = new Action<int>(onTeamDeckSelect);
        m_teamDeckItem[wrapIndex].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();
    }

    /// <summary>
    /// Apply-show counterpart of OnUpdateItem: entries come from _canUseInfo, and every rebound
    /// item is marked usable.
    /// </summary>
    public void OnUpdateCanUseItem(GameObject go, int wrapIndex, int realIndex)
    {
        int ItemIndex = realIndex;
        if (ItemIndex < 0)
        {
            ItemIndex *= -1;
        }

        bool isCliked = isClick(_canUseInfo[ItemIndex].Index);
        m_teamDeckItem[wrapIndex].GetComponent<TeamDeckListItem>().Init(_canUseInfo[ItemIndex], _canUseInfo[ItemIndex].Index, true, isCliked);
        m_teamDeckItem[wrapIndex].GetComponent<TeamDeckListItem>().onClick = new Action<int>(onTeamDeckSelect);
        m_teamDeckItem[wrapIndex].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();
    }

    /// <summary>
    /// Marks each pooled item as able only when its deck index is in the available list. _UseIndex
    /// ends as the index of the last available item in pool order; for example, items holding decks
    /// 1, 3 and 4, with 3 and 4 available, leave 4.
    /// </summary>
    void SetTeamDeckList(bool bAble)
    {
        List<int> AvailableList;
        if (Singlton<TutoManager>.I.GetActive())
        {
            Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager, out AvailableList);
        }

        else
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.CheckAvailableTeamDeck(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager, out AvailableList);
        }

        for (int i = 0; i < m_teamDeckItem.Length; i++)
        {
            int Idx = m_teamDeckItem[i].GetComponent<TeamDeckListItem>().m_Index;
            if (AvailableList.Contains( Idx) == true)
            {
                _UseIndex = (uint)Idx;
            }

            m_teamDeckItem[i].GetComponent<TeamDeckListItem>().SetAble(AvailableList.Contains(Idx));
            
        }

        // repositionNow makes the UIGrid lay out again on its next update rather than immediately.
        m_TeamDeckGrid.GetComponent<UIGrid>().repositionNow = true;

        // The available set may have changed, so the OK button is recomputed for the current
        // selection.
        ResetTeamDeckData();
    }

    /// <summary>
    /// Enables the OK button only when a deck is selected, that deck is in the current available
    /// set, and it is not the deck already applied. For example, selecting applied deck 4 leaves OK
    /// disabled, while selecting available deck 5 enables it. _CurIndex follows the selection.
    /// </summary>
    void ResetTeamDeckData()
    {
        if (m_CurItem != null)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(m_CurItem._info.Index))
                {
                    m_TeamDeckOkBtn.isEnabled = true;
                }

                else
                {
                    m_TeamDeckOkBtn.isEnabled = false;
                }
            }

            else if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(m_CurItem._info.Index))
            {
                m_TeamDeckOkBtn.isEnabled = true;
            }

            else
            {
                m_TeamDeckOkBtn.isEnabled = false;
            }
            _CurIndex = (uint)m_CurItem._info.Index;
        }

        else
        {
            m_TeamDeckOkBtn.isEnabled = false;
        }

        // This second pass can only turn an enabled button off: when a deck is applied and the
        // table resolves it, re-applying the same deck is blocked. With no applied deck (index 0),
        // the first pass stands.
        if(m_TeamDeckOkBtn.isEnabled && m_CurItem != null)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
                {
                    BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                    BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

                    if (TeamDeckData != null)
                    {
                        if (TeamDeckData.Index == m_CurItem._info.Index)
                        {
                            m_TeamDeckOkBtn.isEnabled = false;
                        }
                        else
                        {
                            m_TeamDeckOkBtn.isEnabled = true;
                        }
                    }
                    _CurIndex = (uint)m_CurItem._info.Index;
                }
            }
            else if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

                if (TeamDeckData != null)
                {
                    if (TeamDeckData.Index == m_CurItem._info.Index)
                    {
                        m_TeamDeckOkBtn.isEnabled = false;
                    }

                    else
                    {
                        m_TeamDeckOkBtn.isEnabled = true;
                    }
                }
                _CurIndex = (uint)m_CurItem._info.Index;
            }
        }
    }

    /// <summary>
    /// Blanks every stat row and the description, re-applies the selected item's able state from
    /// its enabled flag, then drops the selection so isClick reports false for every deck.
    /// </summary>
    void ClearTeamDeckInfo()
    {
        for (int i = 0; i < 12; i++)
        {
            m_TeamDeckInfo2[i].text = string.Empty;
            m_TeamDeckValue[i].text = string.Empty;
        }

        m_TeamDeck_Info_Text.text = string.Empty;

        if (m_CurItem)
            m_CurItem.SetAble(m_CurItem.enabled);

        m_CurItem = null;
    }

    /// <summary>
    /// Handles item clicks and the preselect in Awake and OnEnter. It sets the pooled item bound to
    /// _index to CLICK and every other pooled item to NORMAL, and records it as m_CurItem and
    /// _CurIndex. It then refreshes the OK button and the detail labels; these must come last
    /// because both read m_CurItem.
    /// </summary>
    public void onTeamDeckSelect(int _index)
    {
        BCommonStringTBL CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);

        BTeamDeckData Data = new BTeamDeckData();
        m_CurItem = null;
        // The wrap range tells which list is showing. It equals -(visible count - 1) after
        // initTeamDeckList or UpdateTeamDeckList, while CanUseList sets it from the available
        // count.
        if (m_TeamDeckGrid.GetComponent<UIWrapContent>().minIndex == -(m_teamDeckInfomation.Count - 1))
        {
            for (int i = 0; i < m_teamDeckInfomation.Count; i++)
            {
                if (_index == m_teamDeckInfomation[i].Index)
                {
                    Data = m_teamDeckInfomation[i];
                }
            }
            // Only eight pooled items exist, so a deck with no pooled item holding its index
            // leaves m_CurItem null here.
            for (int i = 0; i < m_teamDeckItem.Length; i++)
            {
                if (m_teamDeckItem[i].GetComponent<TeamDeckListItem>()._Index == _index)
                {
                    m_CurItem = m_teamDeckItem[i].GetComponent<TeamDeckListItem>();
                    m_teamDeckItem[i].GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.CLICK);
                    _CurIndex = (uint)m_CurItem._info.Index;
                }

                else
                {
                    m_teamDeckItem[i].GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.NORMAL);
                }
            }
        }
        else
        {
            for (int i = 0; i < _canUseInfo.Count; i++)
            {
                if (_index == _canUseInfo[i].Index)
                {
                    Data = _canUseInfo[i];
                }
            }

            TeamDeckListItem Item = new TeamDeckListItem();
            for (int i = 0; i < m_teamDeckItem.Length; i++)
            {
                if(m_teamDeckItem[i].GetComponent<TeamDeckListItem>()._Index == _index)
                {
                    m_CurItem = m_teamDeckItem[i].GetComponent<TeamDeckListItem>();
                    _CurIndex = (uint)m_CurItem._info.Index;
                    m_teamDeckItem[i].GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.CLICK);
                }

                else
                {                   
                    m_teamDeckItem[i].GetComponent<TeamDeckListItem>().SetState(TeamDeckListItem_State.NORMAL);
                }
            }
        }

        // Fallback for a deck with no pooled item: a detached TeamDeckListItem carries the deck's
        // data from the visible list, so ResetTeamDeckData and settingInfoMaition still have an
        // _info to read.
        if(m_CurItem == null)
        {
            TeamDeckListItem Item = new TeamDeckListItem();
            for (int i = 0; i < m_teamDeckInfomation.Count; i++)
            {
                if(m_teamDeckInfomation[i].Index == _index)
                {
                    Item._info = m_teamDeckInfomation[i];
                }
            }
            m_CurItem = Item;
        }

        ResetTeamDeckData();
        settingInfoMaition();
    }

    /// <summary>
    /// Fills the detail area from m_CurItem._info. The description goes through
    /// Utility.GetLinePeedText, then only positive effect slots get a row, packed from the top. For
    /// example, effects [0,3,0,5,…] put the name for slot 1 with "+3" in row 0 and slot 3 with "+5"
    /// in row 1; the other rows stay hidden.
    /// </summary>
    private void settingInfoMaition()
    {
        string TeamDeckInfoString = Utility.GetLinePeedText(m_CurItem._info.GetDesc());

        m_TeamDeck_Info_Text.text = TeamDeckInfoString;

        BTeamDeckData Data = m_CurItem._info;

        // All 24 labels are hidden first, so rows left over from the previous deck do not remain
        // visible.
        for (int i = 0; i < m_TeamDeckInfo2.Length; i++)
        {
            m_TeamDeckInfo2[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < m_TeamDeckValue.Length; i++)
        {
            m_TeamDeckValue[i].gameObject.SetActive(false);
        }

        // StringList holds the name id for each shown row, and index holds the effect slot it came
        // from. The two are kept in step so each value matches its name.
        List<uint> StringList = new List<uint>();
        List<int> index = new List<int>();

        for (int i = 0; i < Data.Effect.Length; i++)
        {
            if (Data.Effect[i] > 0)
            {
                StringList.Add(getString(i));
                index.Add(i);
            }
        }

        for (int i = 0; i < StringList.Count; i++)
        {
            m_TeamDeckInfo2[i].gameObject.SetActive(true);
            m_TeamDeckValue[i].gameObject.SetActive(true);

            m_TeamDeckInfo2[i].text = BCommonStringTBL.GetStringG(StringList[i]);
            m_TeamDeckValue[i].text = "+" + Data.Effect[index[i]].ToString();
        }

    }

    /// <summary>
    /// Maps an effect slot from 0 to 11 to the string-table id of its stat name, for use with
    /// BCommonStringTBL.GetStringG; any other slot gets one fallback id.
    /// </summary>
    uint getString(int x)
    {
        switch (x)
        {
            case (0) : return 220008;
            case (1) : return 220009;
            case (2) : return 220010;
            case (3) : return 220011;
            case (4) : return 220012;
            case (5) : return 220003;
            case (6) : return 220004;
            case (7) : return 220005;
            case (8) : return 220006;
            case (9) : return 220007;
            case (10) : return 220001;
            case (11) : return 220002;
        }
        return 220089;
    }

    /// <summary>
    /// Can only switch the OK button on, when Idx is in the current available set; otherwise it
    /// leaves the button unchanged, unlike ResetTeamDeckData.
    /// </summary>
    void CheckTeamDeckApplyBtn(int Idx)
    {
        if( Singlton<TutoManager>.I.GetActive() )
        {
            if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(Idx))
            {
                m_TeamDeckOkBtn.isEnabled = true;
            }
        }

        else
        {
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(Idx))
            {
                m_TeamDeckOkBtn.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// The remove button is enabled exactly when some deck is applied, that is, when the applied
    /// index is nonzero.
    /// </summary>
    void CheckTeamDeckCancelBtn()
    {
        if( Singlton<TutoManager>.I.GetActive() )
        {
            if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                m_TeamDeckCancelBtn.isEnabled = true;
            }

            else
            {
                m_TeamDeckCancelBtn.isEnabled = false; ;
            }
        }

        else
        {
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                m_TeamDeckCancelBtn.isEnabled = true;
            }

            else
            {
                m_TeamDeckCancelBtn.isEnabled = false; ;
            }
        }
    }

    /// <summary>
    /// Removes the applied deck, if there is one, and resets the current-deck display to its empty
    /// state. The remove button then turns off, the OK button is recomputed for the selection, and
    /// each pooled item refreshes its applied marker. Outside the tutorial, the team rate is
    /// recalculated right after removal and the scene manager is notified last.
    /// </summary>
    void OnTeamDeckRemove()
    {
        if( Singlton<TutoManager>.I.GetActive() )
        {
            if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());
                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager);
                m_TeamDeck_Current.text = string.Empty;
                m_EmptyTeamDeck.SetActive(true);
                m_CheckSprite.gameObject.SetActive(false);

                CheckTeamDeckCancelBtn();
                // ResetTeamDeckData runs only when there is a selection; with the applied deck
                // gone, OK depends only on availability.
                if (m_CurItem)
                {
                    ResetTeamDeckData();
                }

                for (int i = 0; i < m_teamDeckItem.Length; i++)
                {
                    m_teamDeckItem[i].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();
                }
            }
        }

        else
        {
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.RemomveTeamDeck(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager);
                GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();

                m_TeamDeck_Current.text = string.Empty;
                m_EmptyTeamDeck.SetActive(true);
                m_CheckSprite.gameObject.SetActive(false);

                CheckTeamDeckCancelBtn();
                if (m_CurItem)
                {
                    ResetTeamDeckData();
                }

                for(int i = 0; i < m_teamDeckItem.Length; i++)
                {
                    m_teamDeckItem[i].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();
                }
                
                (( TeamManagementSceneManager )GlobalData.GetGameManager()).NOTIFY_TEAMDECK_UPDATE();
            }
        }
    }

    /// <summary>
    /// During the tutorial, the toggle value is set on before the pool switches to the available
    /// decks.
    /// </summary>
    public void OnApplyShowBtn()
    {

        if (Singlton<TutoManager>.I.GetActive())
        {
            m_AplpyShowBtn.value = true;
        }

        CanUseList();
        m_TeamDeckGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// During the tutorial, the toggle value is set on before the pool returns to the full visible
    /// list.
    /// </summary>
    void OnAllShowBtn()
    {

        if (Singlton<TutoManager>.I.GetActive())
        {
            m_AllShowBtn.value = true;
        }

        UpdateTeamDeckList();
        m_TeamDeckGrid.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Removes the applied deck only when the table resolves its index. The empty-state display is
    /// set whenever some deck was applied, even if that lookup returns null.
    /// </summary>
    public void NOTeamDeck()
    {
        if( Singlton<TutoManager>.I.GetActive() )
        {
            if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

                if (TeamDeckData != null)
                {
                    OnTeamDeckRemove();
                }

                m_TeamDeck_Current.text = string.Empty;
                m_EmptyTeamDeck.SetActive(true);
                m_CheckSprite.gameObject.SetActive(false);
            }
        }

        else
        {
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
            {
                BTeamDeckTBL TeamDeckTBL = (BTeamDeckTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL);
                BTeamDeckData TeamDeckData = TeamDeckTBL.GetTeamDeckData(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck());

                if (TeamDeckData != null)
                {
                    OnTeamDeckRemove();
                }

                m_TeamDeck_Current.text = string.Empty;
                m_EmptyTeamDeck.SetActive(true);
                m_CheckSprite.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Applies the selected deck when it is in the available set. An already-applied deck is
    /// removed first through NOTeamDeck, and then OnTeamDeckApplyOk applies the new one. Without a
    /// selection, or for an unavailable deck, nothing happens.
    /// </summary>
    public void OnTeamDeck()
    {
        if (m_CurItem)
        {
            BTeamDeckData TeamDeck = m_CurItem.GetData();
            if (Singlton<TutoManager>.I.GetActive())
            {
                if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(TeamDeck.Index))
                {
                    if (Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
                    {
                        NOTeamDeck();
                    }
                    OnTeamDeckApplyOk();

                }
            }
            else if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.IsInCurAvailableTeamDeck(TeamDeck.Index))
            {
                if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck() != 0)
                {

                    NOTeamDeck();
                }
                OnTeamDeckApplyOk();

            }
        }
    }

    /// <summary>
    /// Expects m_CurItem to be set. After ApplyTeamDeck the selected deck is the applied one, so
    /// the following ResetTeamDeckData disables OK and CheckTeamDeckCancelBtn enables remove. The
    /// non-tutorial path also recalculates the team rate, reports the apply to the mission manager
    /// and notifies the scene manager before refreshing item markers.
    /// </summary>
    void OnTeamDeckApplyOk()
    {
        BTeamDeckData TeamDeck = m_CurItem.GetData();

        if( Singlton<TutoManager>.I.GetActive() )
        {
            Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(Singlton<TutoManager>.I.m_MyTeamPlayerCardManager, TeamDeck.Index, true );
            m_TeamDeck_Current.text = BCommonStringTBL.GetStringG( getString( TeamDeck ) ) + "   " + TeamDeck.GetName();
            m_EmptyTeamDeck.SetActive( false );
            m_CheckSprite.gameObject.SetActive( true );

            ResetTeamDeckData();

            CheckTeamDeckCancelBtn();

            for (int i = 0; i < m_teamDeckItem.Length; i++)
            {
                m_teamDeckItem[i].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();
            }
        }

        else
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.m_TeamDeckManager.ApplyTeamDeck(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager, TeamDeck.Index, true );
            GlobalData.GetLevelManager().m_GameDataStorage.CalcMyTeamRate();
            GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission( eMissionValue.IS_CHECK_TEAMDECK_APPLY , 1 );   //미션 체크 메시지
            m_TeamDeck_Current.text = BCommonStringTBL.GetStringG( getString( TeamDeck ) ) + "   " + TeamDeck.GetName();
            m_EmptyTeamDeck.SetActive( false );
            m_CheckSprite.gameObject.SetActive( true );

            ResetTeamDeckData();

            CheckTeamDeckCancelBtn();


            ( ( TeamManagementSceneManager )GlobalData.GetGameManager() ).NOTIFY_TEAMDECK_UPDATE();
            for (int i = 0; i < m_teamDeckItem.Length; i++)
            {
                m_teamDeckItem[i].GetComponent<TeamDeckListItem>().UpdateAppliedTeamDeck();
            }
        }
    }

    /// <summary>
    /// Chooses the string-table id shown before the deck name in the current label. Shared decks
    /// (team number 0) read Condition[0,1] and team decks read Condition[1,1]. Values 1 to 6 each
    /// map to an id, and any other value falls back to the same id as 1.
    /// </summary>
    uint getString(BTeamDeckData Data)
    {
        if(Data.TeamNumber == 0)
        {
            switch(Data.Condition[0,1])
            {
                case 1: return 1181004;
                case 2: return 1181005;
                case 3: return 1181006;
                case 4: return 1181007;
                case 5: return 1181008;
                case 6: return 7001331;
            }
            return 1181004;
        }

        else
        {
            switch (Data.Condition[1, 1])
            {
                case 1: return 1181004;
                case 2: return 1181005;
                case 3: return 1181006;
                case 4: return 1181007;
                case 5: return 1181008;
                case 6: return 7001331;
            }
            return 1181004;
        }
    }
}
