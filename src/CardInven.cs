/*
 * Keeps the player-card inventory shown in a wrapping, scrolling grid of card groups. RefreshInven
 * stores the filter settings and rebuilds CardList from the tutorial or level card manager. Sort
 * then narrows it by position, stat points or upgrade eligibility into ShowCardList, orders the
 * first CardCount entries with a comparer and pushes them into the groups. As rows scroll, the
 * wrap content calls OnInitializeItem, which maps each row to a slice of ShowCardList.
 * ShowCardList holds the same InvenPlayerCard objects taken from CardList, so states set through
 * SetState, CheckUPgrade or CheckUpgradeMat apply to both.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardInven : MonoBehaviour
{
    /// <summary>
    /// Card groups used as the wrapped rows; each holds up to GetMaxCount cards, and that count is
    /// always read from the first group.
    /// </summary>
    public CardInvenItemGroup[] CardGroupList = new CardInvenItemGroup[5];
    /// <summary>
    /// All cards from the last defaultInven call, each wrapped with its display state; Awake fills
    /// it with 150 empty wrappers, which defaultInven clears and replaces.
    /// </summary>
    private List<InvenPlayerCard> CardList = new List<InvenPlayerCard>();
    /// <summary>
    /// The filtered and sorted view the rows draw from; only its first CardCount entries are sorted
    /// and shown.
    /// </summary>
    private List<InvenPlayerCard> ShowCardList = new List<InvenPlayerCard>();

    public UIWrapContent content;
    public UIGrid grid;
    public UIScrollView scroll;

    /// <summary>
    /// Slot count used to size the scroll: the stored inventory count for the batter and pitcher
    /// inventories, or the number of cards for the lineups.
    /// </summary>
    private int ncount;
    /// <summary>
    /// Passed through to each group's Show call; set by RefreshInven.
    /// </summary>
    public bool bcondition = false;
    /// <summary>
    /// Kind a card must have to pass the upgrade-material check; set by RefreshInven.
    /// </summary>
    private PLAYERCARD_KIND kind;
    /// <summary>
    /// Number of entries the last Sort put in ShowCardList; bounds the sort range and row filling.
    /// </summary>
    private int CardCount = 0;

    public TEAMMGR_INVEN_CHECK eCheck;
    public TEAMMGR_INVENTYPE eType;

    // Use this for initialization
    void Awake()
    {
        content = GetComponent<UIWrapContent>();
        content.onInitializeItem = new UIWrapContent.OnInitializeItem(OnInitializeItem);
        grid = GetComponent<UIGrid>();

        // The scroll view sits on the parent object, so it is looked up there.
        scroll = transform.parent.GetComponent<UIScrollView>();

        for (int i = 0; i < 150; ++i )
        {
            CardList.Add(new InvenPlayerCard());
        }
    }

    /// <summary>
    /// Rows are addressed with zero or negative indices, so the range runs from -ncount to 0, and
    /// OnInitializeItem negates realIndex to get the row number. RefreshInven passes slots divided
    /// by cards per group: 23 slots with 5 per group gives 4, so minIndex is -4.
    /// </summary>
    private void SetContent(int ncount)
    {
        //콘텐츠의 최대 사이즈를 줄 보여지는 사이즈로 정한다.
        content.minIndex = -ncount;
        content.maxIndex = 0;
    }

    /// <summary>
    /// Compares by reference, not unique ID. Null gives -1. A match in ShowCardList returns its
    /// index there; otherwise the index comes from CardList, and the return value does not say
    /// which list it refers to.
    /// </summary>
    public int FindInvenCard(PlayerCard card)
    {
        //NULL체크
        if (card == null)
        {
            return -1;
        }

        //인벤리스트 소트된 카드리스트와 일치하는 카드의 Index를 반환한다
        for (int j = 0; j < ShowCardList.Count; ++j )
        {
            if (ShowCardList[j].card == card)
            {
                return j;
            }
        }

        //인벤리스트에 없을경우 전체 리스트와 비교하여 일치하는 카드의 index를 반환한다
        return FindAllInvenCard(card);
    }

    public int FindAllInvenCard(PlayerCard card)
    {
        for (int j = 0; j < CardList.Count; ++j)
        {
            if (CardList[j].card == card)
            {
                return j;
            }
        }
        return -1;
    }

    /// <summary>
    /// Updates the first group widget that currently holds the card, then every CardList and
    /// ShowCardList entry with the same unique ID, so the state is kept when rows are redrawn by
    /// OnInitializeItem or UpdateInven.
    /// </summary>
    public void SetState(PlayerCard card, INVENCARDSTATE m_State, bool _IsMat = false)
    {
        InvenPlayerCard Temp = new InvenPlayerCard();
        
        //전체 InvenCardList 돌면서 카드 비교 후 상태 변경
        for(int i = 0; i < CardGroupList.Length ; ++i)
        {
            //인벤 카드를 찾아서 상태 변경
            CardInvenItem _ci = CardGroupList[i].FindInvenCard(card);
            if(_ci != null)
            {
                _ci.SetState(m_State, _IsMat);                
                break;
            }
        }

        for (int j = 0; j < CardList.Count; ++j)
        {
            if (CardList[j].card.GetUniqueID() == card.GetUniqueID())
            {
                CardList[j].SetState(m_State);
                CardList[j].SetMat(_IsMat);
            }
        }

        for (int j = 0; j < ShowCardList.Count; ++j)
        {
            if (ShowCardList[j].card.GetUniqueID() == card.GetUniqueID())
            {
                ShowCardList[j].SetState(m_State);
                ShowCardList[j].SetMat(_IsMat);
            }
        }
    }

    /// <summary>
    /// Checks only the first CardList entry with a matching unique ID; a card not in the list gives
    /// false.
    /// </summary>
    public bool IsState(PlayerCard card, INVENCARDSTATE eState)
    {
        for (int j = 0; j < CardList.Count; ++j)
        {
            if (card.GetUniqueID() == CardList[j].card.GetUniqueID())
            {
                return (CardList[j].GetState() == eState) ? true : false;
            }
        }

        return false;
    }

    public void InvenClickDelegate(System.Action<PlayerCard> action)
    {
        for (int i = 0; i < CardGroupList.Length; ++i)
        {
            CardGroupList[i].InvenClickDelegate(action);
        }
    }

    /// <summary>
    /// The filter values are stored before defaultInven because it reads eType, eCheck and kind;
    /// Sort then needs the rebuilt CardList. Always returns true, even when Sort finds no cards.
    /// </summary>
    public bool RefreshInven(TEAMMGR_INVENTYPE _eType
                , TEAMMGR_INVEN_CHECK _eCheck = TEAMMGR_INVEN_CHECK.NONE
                , INVEN_SORT eSort = INVEN_SORT.DEFAULT
                , INVEN_SORT_POSITION ePositionSort = INVEN_SORT_POSITION.DEFAULT
                , bool _bcondition = false
                , PLAYERCARD_KIND _Kind = PLAYERCARD_KIND.BRONZE)
    {
        bcondition = _bcondition;
        kind = _Kind;
        eCheck = _eCheck;
        eType = _eType;
        defaultInven();

        Sort(eSort, ePositionSort);


        // In the team management scene, the training and rank-up screens are re-initialized after
        // the list changes.
        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.TeamManagementScene)
        {
            TeamManagementSceneManager _mgr = (TeamManagementSceneManager)GlobalData.GetGameManager();
            if (_mgr.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_TRAINING)
            {
                _mgr.m_SceneUI.InitializeEnchant();
            }

            if (_mgr.m_SceneUI.GetCurrentScene() == TEAMMGR_SCENE.TEAMMGR_RANKUP)
            {
                _mgr.m_SceneUI.InitUpgrade();
            }
        }

        SetContent(ncount / CardGroupList[0].GetMaxCount());

        return true;
    }

    /// <summary>
    /// Fills the groups straight from ShowCardList: every group is cleared, at most groups times
    /// cards-per-group entries are walked, unique ID 0 entries are skipped, and a false return from
    /// Show moves filling to the next group. Example: 5 groups of 5 with length 40 walks 25
    /// entries.
    /// </summary>
    private void UpdateInven(int length)
    {
        for (int i = 0; i < CardGroupList.Length; ++i)
        {
            CardGroupList[i].HideAll();
        }

        int nCount = CardGroupList.Length * CardGroupList[0].GetMaxCount();

        if (nCount > length)
            nCount = length;

        int nIndex = 0;

        for (int i = 0; i < nCount; ++i)
        {
            if (ShowCardList[i].card.GetUniqueID() == 0)
            {
                continue;
            }

            if (i < ShowCardList.Count)
            {
                if (!CardGroupList[nIndex].Show(ShowCardList[i].card, bcondition, ShowCardList[i].GetState(), ShowCardList[i].GetIsMat()))
                {
                    ++nIndex;
                }
            }
        }

        // Re-attaches the row callback so later scrolling keeps drawing from ShowCardList.
        content.onInitializeItem = new UIWrapContent.OnInitializeItem(OnInitializeItem);
    }

    /// <summary>
    /// Builds ShowCardList in two steps. First the source: with a position filter, cards of that
    /// position, narrowed further to cards with stat points (CLASS_POINT) or upgradable cards
    /// (CLASS_RANKUP); without one, those same filters on all of CardList, or CardList as is. Then
    /// the first CardCount entries are sorted with the comparer for _sort. Returns false when
    /// nothing is left.
    /// </summary>
    public bool Sort(INVEN_SORT _sort, INVEN_SORT_POSITION _positionSort)
    {
        #region POSITION관련
        if (_positionSort != INVEN_SORT_POSITION.DEFAULT)
        {
            // A position value with no case below leaves this list empty, so nothing is shown.
            List<InvenPlayerCard> TempPosition = new List<InvenPlayerCard>();

            switch (_positionSort)
            {
                case INVEN_SORT_POSITION.PITCHER_SP:
                    // Pitchers are matched by sub position; the batter cases match by main
                    // position.
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_SUB_POSITION.eBPP_SPITCHER);
                    break;
                case INVEN_SORT_POSITION.PITCHER_RP:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_SUB_POSITION.eBPP_RPITCHER);
                    break;
                case INVEN_SORT_POSITION.PITCHER_LR:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_SUB_POSITION.eBPP_LRPITCHER);
                    break;
                case INVEN_SORT_POSITION.PITCHER_SU:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_SUB_POSITION.eBPP_SUPITCHER);
                    break;
                case INVEN_SORT_POSITION.PITCHER_CP:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_PITCHER, BPLAYER_SUB_POSITION.eBPP_CPITCHER);
                    break;

                case INVEN_SORT_POSITION.BATTER_LF:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_LFMAN);
                    break;
                case INVEN_SORT_POSITION.BATTER_CF:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_CFMAN);
                    break;
                case INVEN_SORT_POSITION.BATTER_RF:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_RFMAN);
                    break;
                case INVEN_SORT_POSITION.BATTER_SS:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_SSMAN);
                    break;
                case INVEN_SORT_POSITION.BATTER_3B:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_3STBASE);
                    break;
                case INVEN_SORT_POSITION.BATTER_2B:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_2STBASE);
                    break;
                case INVEN_SORT_POSITION.BATTER_1B:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_1STBASE);
                    break;
                case INVEN_SORT_POSITION.BATTER_C:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_CATCHER);
                    break;
                case INVEN_SORT_POSITION.BATTER_DH:
                    TempPosition = InvenPositionSort(BPLAYER_DEF_POSITION.eBPDP_DH);
                    break;

            }

            if (_sort == INVEN_SORT.CLASS_POINT)
            {
                List<InvenPlayerCard> TempStat = new List<InvenPlayerCard>();
                TempStat = InvenStatPointSort(TempPosition);
                CardCount = TempStat.Count;

                if (ShowCardList.Count != 0)
                {
                    ShowCardList.Clear();
                }

                for (int i = 0; i < TempStat.Count; ++i)
                {
                    ShowCardList.Add(TempStat[i]);
                }
            }
            else if (_sort == INVEN_SORT.CLASS_RANKUP)
            {
                List<InvenPlayerCard> TempPosition2 = new List<InvenPlayerCard>();
                TempPosition2 = InvenRankupSort(TempPosition);
                CardCount = TempPosition2.Count;

                if (ShowCardList.Count != 0)
                {
                    ShowCardList.Clear();
                }

                for (int i = 0; i < TempPosition2.Count; ++i)
                {
                    ShowCardList.Add(TempPosition2[i]);
                }

            }
            else //Position만
            {
                CardCount = TempPosition.Count;

                if (ShowCardList.Count != 0)
                {
                    ShowCardList.Clear();
                }

                for (int i = 0; i < TempPosition.Count; ++i)
                {
                    ShowCardList.Add(TempPosition[i]);
                }
            }
        }    
        #endregion
        #region POSITION기능없이
        else
        {
            if (_sort == INVEN_SORT.CLASS_POINT)
            {
                List<InvenPlayerCard> TempStat = new List<InvenPlayerCard>();
                TempStat = InvenStatPointSort();
                CardCount = TempStat.Count;

                if (ShowCardList.Count != 0)
                {
                    ShowCardList.Clear();
                }

                for (int i = 0; i < TempStat.Count; ++i)
                {
                    ShowCardList.Add(TempStat[i]);
                }
            }
            else if (_sort == INVEN_SORT.CLASS_RANKUP)
            {
                List<InvenPlayerCard> TempRankup = new List<InvenPlayerCard>();
                TempRankup = InvenRankupSort();
                CardCount = TempRankup.Count;

                if (ShowCardList.Count != 0)
                {
                    ShowCardList.Clear();
                }

                for (int i = 0; i < TempRankup.Count; ++i)
                {
                    ShowCardList.Add(TempRankup[i]);
                }
            }
            else
            {
                CardCount = CardList.Count;

                if (ShowCardList.Count != 0)
                {
                    ShowCardList.Clear();
                }

                for (int i = 0; i < CardList.Count; ++i)
                {
                    ShowCardList.Add(CardList[i]);
                }
            }
        }            
        #endregion
      
        // Ordering is applied after filtering; a _sort value with no branch here keeps the
        // filtered order.
        if(_sort == INVEN_SORT.CLASS_HIGH)
        {
            ShowCardList.Sort(0, CardCount, new InvenCardCompareHigh());
            
        }
        else if(_sort == INVEN_SORT.CLASS_LOW)
        {
            ShowCardList.Sort(0, CardCount, new InvenCardCompareLow());
        }
        else if(_sort == INVEN_SORT.DEFAULT)
        {
            ShowCardList.Sort(0, CardCount, new InvenCardDefault());
        }
        else if(_sort == INVEN_SORT.LATELY)
        {
            ShowCardList.Sort(0, CardCount, new InvenCardLately());
        }
        else if (_sort == INVEN_SORT.CLASS_POINT)
        {
            ShowCardList.Sort(0, CardCount, new InvenCardCompareTraningPoint());
        }
        else if (_sort == INVEN_SORT.CLASS_RANKUP)
        {
            ShowCardList.Sort(0, CardCount, new InvenCardCompareRankup());
        }
        
        // After the groups are refilled, the grid is laid out, the scroll goes back to its start
        // and the wrap content re-sorts its rows, in that order.
        UpdateInven(CardCount);
        grid.Reposition();
        scroll.ResetPosition();
        content.SortBasedOnScrollMovement();

        if (CardCount == 0)
            return false;

        return true;
    }

    /// <summary>
    /// Disables every entry of the card in both lists if it fails the upgrade check; an eligible
    /// card keeps its state.
    /// </summary>
    public void CheckUPgrade(PlayerCard card)
    {
        for (int j = 0; j < CardList.Count; ++j)
        {
            if (CardList[j].card.GetUniqueID() == card.GetUniqueID() && !IsAbleUpgradeCard(CardList[j].card))
            {                
                CardList[j].SetState(INVENCARDSTATE.DISABLE);
            }
        }

        for (int j = 0; j < ShowCardList.Count; ++j)
        {
            if (ShowCardList[j].card.GetUniqueID() == card.GetUniqueID() && !IsAbleUpgradeCard(ShowCardList[j].card))
	        {		 
            		ShowCardList[j].SetState(INVENCARDSTATE.DISABLE);
	        }
        }
    }

    /// <summary>
    /// Like CheckUPgrade but tests the stored material kind. In CardList only the first failing
    /// match is disabled; in ShowCardList the first failing match is disabled and false is
    /// returned. True means no ShowCardList match failed, including when the card is absent.
    /// </summary>
    public bool CheckUpgradeMat(PlayerCard card)
    {
        for (int j = 0; j < CardList.Count; ++j)
        {
            if (CardList[j].card.GetUniqueID() == card.GetUniqueID() && !IsAbleUpgradeMatCard(CardList[j].card, kind))
            {                
                CardList[j].SetState(INVENCARDSTATE.DISABLE);
                break;
            }
        }

        for (int j = 0; j < ShowCardList.Count; ++j)
        {
            if (ShowCardList[j].card.GetUniqueID() == card.GetUniqueID() && !IsAbleUpgradeMatCard(ShowCardList[j].card, kind))
            {                
                ShowCardList[j].SetState(INVENCARDSTATE.DISABLE);
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Row callback from the wrap content: wrapIndex picks the group object and realIndex is 0 or
    /// negative. With 5 cards per group, realIndex -3 maps to ShowCardList indices 15 to 19, each
    /// drawn only if below CardCount.
    /// </summary>
    public void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        CardGroupList[wrapIndex].HideAll();   

        if (ShowCardList == null)
        {
            return;
        }

        for (int j = 0; j < CardGroupList[0].GetMaxCount(); ++j )
        {
            int index = ( -realIndex * CardGroupList[0].GetMaxCount() ) + j;

            if (index < CardCount && index >= 0)
            {
                CardGroupList[wrapIndex].Show(ShowCardList[index].card, bcondition, ShowCardList[index].GetState(), ShowCardList[index].GetIsMat());
            }
        }
    }

    /// <summary>
    /// Enchantable means the card's base data loads and its kind is not bronze.
    /// </summary>
    public bool IsAbleEnchantCard(PlayerCard playerCard)
    {
        BPlayerCardBaseInfo _bpBaseInfo = new BPlayerCardBaseInfo();
        if (!_bpBaseInfo.initialize(playerCard.GetCardID()))
        {
            return false;
        }
               

        if (_bpBaseInfo.GetKind() == PLAYERCARD_KIND.BRONZE)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Upgradable means a master card whose base data loads and whose GetMaxMix is not 0.
    /// </summary>
    private bool IsAbleUpgradeCard(PlayerCard playerCard)
    {
        if (!playerCard.IsMasterCard())
        {
            return false;
        }

        BPlayerCardBaseInfo _bpBaseInfo = new BPlayerCardBaseInfo();
        if (!_bpBaseInfo.initialize(playerCard.GetCardID()))
        {
            return false;
        }

        if(_bpBaseInfo.GetMaxMix() == 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A material must be a master card whose base data loads and whose kind equals the kind
    /// argument.
    /// </summary>
    private bool IsAbleUpgradeMatCard(PlayerCard playerCard, PLAYERCARD_KIND kind)
    {
        if (!playerCard.IsMasterCard())
        {
            return false;
        }
        
        BPlayerCardBaseInfo _bpBaseInfo = new BPlayerCardBaseInfo();
        if (!_bpBaseInfo.initialize(playerCard.GetCardID()))
        {
            return false;
        }
               

        if (_bpBaseInfo.GetKind() == kind)
        {
            return true;
        }

        return false;
        
    }

    /// <summary>
    /// Rebuilds CardList from the source for eType, using the tutorial manager's card manager while
    /// the tutorial is active and the level manager's otherwise, and sets ncount. Each card starts
    /// NORMAL and is set to DISABLE if it fails the check chosen by eCheck.
    /// </summary>
    private void defaultInven()
    {
        PlayerCard[] listPlayerCard = null;

        if (eType == TEAMMGR_INVENTYPE.INVENTYPE_BATTER)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetInvenBatterCardList(out listPlayerCard, true);
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterCardList(out listPlayerCard, true);
            }
            
            ncount = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btBatterInvenCount;
        }
        else if (eType == TEAMMGR_INVENTYPE.INVENTYPE_PITCHER)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out listPlayerCard, true);
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out listPlayerCard, true);
            }

            ncount = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_btPitcherInvenCount;
        }
        else if (eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out listPlayerCard);
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out listPlayerCard);
            }

            ncount = listPlayerCard.Length;
        }
        else if (eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
        {
            if (Singlton<TutoManager>.I.GetActive())
            {
                Singlton<TutoManager>.I.m_MyTeamPlayerCardManager.GetEquipBatterCardList(out listPlayerCard, BATTER_TYPE.DH);
            }
            else
            {
                GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out listPlayerCard, BATTER_TYPE.DH);
            }

            ncount = listPlayerCard.Length;
        }

        if (CardList.Count != 0)
        {
            CardList.Clear();
        }
        for (int i = 0; i < listPlayerCard.Length; ++i)
        {
            InvenPlayerCard _card = new InvenPlayerCard();
            _card.card = listPlayerCard[i];
            _card.SetState(INVENCARDSTATE.NORMAL);
            // mDefaultIndex is the position in the source array, counted before empty cards are
            // skipped, so gaps can appear.
            _card.mDefaultIndex = i;

            // Cards with unique ID 0 are left out of CardList.
            if (listPlayerCard[i].GetUniqueID() == 0)
            {
                continue;
            }

            if (eCheck == TEAMMGR_INVEN_CHECK.ENCHANT)
            {
                if (!IsAbleEnchantCard(listPlayerCard[i]))
                {
                    _card.SetState(INVENCARDSTATE.DISABLE);
                }
            }
            else if (eCheck == TEAMMGR_INVEN_CHECK.UPGRADE)
            {
                if (!IsAbleUpgradeCard(listPlayerCard[i]))
                {
                    _card.SetState(INVENCARDSTATE.DISABLE);
                }
            }
            else if (eCheck == TEAMMGR_INVEN_CHECK.UPGRADE_MAT)
            {
                if (!IsAbleUpgradeMatCard(listPlayerCard[i], kind))
                {
                    _card.SetState(INVENCARDSTATE.DISABLE);
                }
            }

            CardList.Add(_card);
        }
    }

    /// <summary>
    /// Returns the CardList entries at one position in their current order and renumbers
    /// mDefaultIndex to the new position. Cards whose base data fails to load are dropped.
    /// </summary>
    private List<InvenPlayerCard> InvenPositionSort(BPLAYER_DEF_POSITION _DefType, BPLAYER_SUB_POSITION _SubType = BPLAYER_SUB_POSITION.eBPDP_NONE)
    {
        List<InvenPlayerCard> TempPosition = new List<InvenPlayerCard>();

        if (_DefType == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
        {
            for (int i = 0; i < CardList.Count; ++i)
            {
                BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
                if (BaseInfo.initialize(CardList[i].card.GetCardID()))
                {
                    if (BaseInfo.GetSubPosition() == _SubType)
                    {                        
                        CardList[i].mDefaultIndex = TempPosition.Count;
                        TempPosition.Add(CardList[i]);                       
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < CardList.Count; ++i)
            {
                BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
                if (BaseInfo.initialize(CardList[i].card.GetCardID()))
                {
                    if (BaseInfo.GetMainPosition() == _DefType)
                    {                        
                        CardList[i].mDefaultIndex = TempPosition.Count;
                        TempPosition.Add(CardList[i]); 
                    }
                }
            }
        }
        return TempPosition;
    }

    /// <summary>
    /// Keeps cards with more than 0 current stat points and renumbers mDefaultIndex; the overload
    /// below does the same on a given list.
    /// </summary>
    private List<InvenPlayerCard> InvenStatPointSort()
    {
        List<InvenPlayerCard> TempStat = new List<InvenPlayerCard>();

        for (int i = 0; i < CardList.Count; ++i)
        {
            BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
            if (CardList[i].card.GetCurrentStatPoint() > 0)
            {                
                CardList[i].mDefaultIndex = TempStat.Count;
                TempStat.Add(CardList[i]);
            }
        }

        return TempStat;
    }

    private List<InvenPlayerCard> InvenStatPointSort(List<InvenPlayerCard> _sort)
    {
        List<InvenPlayerCard> TempStat = new List<InvenPlayerCard>();

        for (int i = 0; i < _sort.Count; ++i)
        {
            BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
            if (_sort[i].card.GetCurrentStatPoint() > 0)
            {                
                _sort[i].mDefaultIndex = TempStat.Count;
                TempStat.Add(_sort[i]);
            }
        }
        return TempStat;
    }

    /// <summary>
    /// Keeps cards that pass IsAbleUpgradeCard and renumbers mDefaultIndex; the overload below
    /// filters a given list.
    /// </summary>
    private List<InvenPlayerCard> InvenRankupSort()
    {
        List<InvenPlayerCard> TempRankup = new List<InvenPlayerCard>();

        for (int i = 0; i < CardList.Count; ++i)
        {
            BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
            if (IsAbleUpgradeCard(CardList[i].card))
            {                
                CardList[i].mDefaultIndex = TempRankup.Count;
                TempRankup.Add(CardList[i]);
            }
        }

        return TempRankup;
    }

    private List<InvenPlayerCard> InvenRankupSort(List<InvenPlayerCard> _sort)
    {
        List<InvenPlayerCard> TempRankup = new List<InvenPlayerCard>();

        for (int i = 0; i < _sort.Count; ++i)
        {
            BPlayerCardBaseInfo BaseInfo = new BPlayerCardBaseInfo();
            if (IsAbleUpgradeCard(_sort[i].card))
            {                
                _sort[i].mDefaultIndex = TempRankup.Count;
                TempRankup.Add(_sort[i]);
            }
        }
        return TempRankup;
    }
}
