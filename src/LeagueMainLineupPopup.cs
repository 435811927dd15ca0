/*
 * Runs the league lineup popup, which shows either the pitching staff or the batting order and
 * lets the player apply condition or stamina items to several selected cards. Awake binds 11
 * pitcher slots and 15 batter slots found by name and gives each slot its own small card display.
 * RefreshData clears the selection, redraws whichever group the pitcher toggle selects, and
 * updates the two item counters, and every tab handler goes through it. OnCondition and OnStamina
 * check the selection, then either offer the shop when items run short or ask for confirmation.
 * The confirm handlers send one use-item request for the whole selection through the league main
 * scene manager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LeagueMainLineupPopup : Mono_UI 
{
	public GameObject m_PitcherGroup;
	public GameObject m_BatterGroup;

	public UIToggle m_DHBtn;
	public UIToggle m_PitcherBtn;

    public UIButton m_Condition;
    public UIButton m_Stamina;

    public UILabel m_ConditionCount;
    public UILabel m_StaminaCount;

    /// <summary>
    /// The cards the player has toggled on, in click order, which the item buttons apply to and
    /// RefreshData empties.
    /// </summary>
    LineUpPlayerBtn SelectCard1 = null;
	/// <summary>
	/// The slot arrays and the display arrays share their sizes, 11 and 15, because Awake pairs
	/// them index by index.
	/// </summary>
	LineUpPlayerBtn[] m_PitcherCard		= new LineUpPlayerBtn[11];
	LineUpPlayerBtn[] m_BatterCard		= new LineUpPlayerBtn[15];
	
	PlayerCardDisPlay_s[] m_PitcherCardDisplay  = new PlayerCardDisPlay_s[11];
	PlayerCardDisPlay_s[] m_BatterCardDisplay   = new PlayerCardDisPlay_s[15];

    List<LineUpPlayerBtn> SelectCardList = new List<LineUpPlayerBtn>();

    void Awake()
    {
		for (int i=0; i<11; ++i)
		{
			// Slot objects must exist in the scene as PitchercardPos1 to PitchercardPos11 and
			// BattercardPos1 to BattercardPos15, since the names are built from the one-based
			// index.
			m_PitcherCard[i] = GameObject.Find("PitchercardPos" + (i+1)).GetComponent< LineUpPlayerBtn >();
            m_PitcherCard[i].onClick = CardClick;
		}

		for (int i=0; i<15; ++i)
		{
			m_BatterCard[i] = GameObject.Find("BattercardPos" + (i+1)).GetComponent< LineUpPlayerBtn >();
            m_BatterCard[i].onClick = CardClick;
		}

		GameObject cardPrefab1 = Resources.Load("UI/MLB/TeamManagement/PlayerCard_s") as GameObject;
		for(int i=0; i<m_PitcherCardDisplay.Length; ++i)
		{
			// Each slot gets its own instance of the small card prefab, created once here and then
			// redrawn on every refresh.
			m_PitcherCardDisplay[i] = (GameObject.Instantiate(cardPrefab1) as GameObject).GetComponent<PlayerCardDisPlay_s>();
			m_PitcherCardDisplay[i].Initialize();
			m_PitcherCard[i].Set( m_PitcherCardDisplay[i] , -1 );
		}

		for(int i=0; i<m_BatterCardDisplay.Length; ++i)
		{
			m_BatterCardDisplay[i] = (GameObject.Instantiate(cardPrefab1) as GameObject).GetComponent<PlayerCardDisPlay_s>();
			m_BatterCardDisplay[i].Initialize();
			m_BatterCard[i].Set( m_BatterCardDisplay[i] , -1 );
		}

    }
    public override void Init()
    {
        RefreshData();
    }

    public void CardClick(LineUpPlayerBtn go)
    {
        // The click toggles the slot: a selected slot goes back to NORMAL and leaves the list, and
        // any other slot becomes SELECT and is appended. Returning right after Remove stops the
        // loop from running on the changed list.
        for(int i=0;i< SelectCardList.Count ; ++i)
        {
            if(SelectCardList[i] == go)
            {
                go.SetState(LineUpBtn_State.NORMAL);
                SelectCardList.Remove(go);
                return;
            }
        }

        go.SetState(LineUpBtn_State.SELECT);
        SelectCardList.Add(go);
    }

    public void RefreshData()
    {
        // Each selected slot is set back to NORMAL before the list is cleared, so no slot stays
        // highlighted after a tab switch.
        for(int i=0;i< SelectCardList.Count; ++i)
        {
            SelectCardList[i].SetState(LineUpBtn_State.NORMAL);
        }
        SelectCardList.Clear();

        // The pitcher toggle alone picks the group, and the DH toggle matters only on the batter
        // side.
        if (m_PitcherBtn.value == true)
        {
            RefreshLineUpPitcher();
            m_PitcherGroup.gameObject.SetActive(true);
            m_BatterGroup.gameObject.SetActive(false);
        }
        else
        {
            RefreshLineUpBatter(m_DHBtn.value);
            m_BatterGroup.gameObject.SetActive(true);
            m_PitcherGroup.gameObject.SetActive(false);
        }
        // The item UID is returned through the out parameter but only the counts are shown here,
        // for example "x3".
        uint itemUid = 0;
        int nCount = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, out itemUid);
        m_ConditionCount.text = "x" + nCount;

        int nCountStamina =  GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, out itemUid);
        m_StaminaCount.text = "x" + nCountStamina;
    }

    void RefreshLineUpPitcher()
    {
        PlayerCard[] cardList = null;
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out cardList);

		TeamRoundInfo ri = LeagueManager.LeagueInfo.GetMyTeamRoundInfo();

        // The loop follows the equipped list's length and indexes the 11-slot arrays, so that list
        // must not have more than 11 entries.
        for ( int i=0; i < cardList.Length; ++i)
        {
			m_PitcherCardDisplay[i].DisplayPlayerCard( cardList[i], true, false, true );

            // Slots 0 to 4 form the rotation and are labelled "1 " to "5 " plus one string. Slots
            // 5 to 7 share a second label, and slots 8, 9 and 10 each have their own.
            if( i < 5 )
            {
                m_PitcherCard[i].SetPosName( (i+1) + " " + BCommonStringTBL.GetStringG(220022));
				// The rotation index is read from the home or away side depending on which side
				// the local team is on in this round, and only the slot with that index is marked.
				if( GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == ri.m_homeTeam )
				{
					if( i == ri.m_homeTeamPitcherRot)	m_PitcherCard[i].SetRot(i);
				}
				else
				{
					if( i == ri.m_awayTeamPitcherRot)	m_PitcherCard[i].SetRot(i);
				}
            }
            else if( i < 8 )
			{
                m_PitcherCard[i].SetPosName(BCommonStringTBL.GetStringG(220023));
			}
            else if(i == 8)
                m_PitcherCard[i].SetPosName(BCommonStringTBL.GetStringG(1015101));
            else if(i == 9)
                m_PitcherCard[i].SetPosName(BCommonStringTBL.GetStringG(1015102));
            else if(i == 10)
                m_PitcherCard[i].SetPosName(BCommonStringTBL.GetStringG(1015103));
        }
    }

    void RefreshLineUpBatter(bool DH)
    {        
        PlayerCard[] cardList = null;
        if (DH == true)
        {
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out cardList, BATTER_TYPE.DH);
			m_BatterCard[m_BatterCard.Length-1].gameObject.SetActive(false);
        }
        else
        {
            GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out cardList, BATTER_TYPE.NONEDH);
			m_BatterCard[m_BatterCard.Length-1].gameObject.SetActive(true);
        }
        
        for (int i = 0; i < cardList.Length; ++i)
        {
            int nDefensePosition = 0;
            
            // The position comes from the card's DH or non-DH defensive position, to match the
            // list that was loaded.
            if (DH == true)
                nDefensePosition = cardList[i].GetDefensePosition();
            else
                nDefensePosition = cardList[i].GetNDHDefensePosition();

            // Without DH the ninth batting slot, index 8, shows the pitcher at this round's
            // rotation index for the local team's side, not cardList[8]. Its position label still
            // comes from cardList[8].
            if(i == 8 && DH == false)
            {
                PlayerCard[] pitcherList = null;
                PlayerCard pitcher;

                TeamRoundInfo ri = LeagueManager.LeagueInfo.GetMyTeamRoundInfo();

                if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == ri.m_homeTeam)
                {
                    GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out pitcherList);
                    pitcher = pitcherList[ri.m_homeTeamPitcherRot];
                }
                else
                {
                    GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out pitcherList);
                    pitcher = pitcherList[ri.m_awayTeamPitcherRot];
                }
				m_BatterCardDisplay[i].DisplayPlayerCard( pitcher , true , DH, true );
            }
            else
            {
				m_BatterCardDisplay[i].DisplayPlayerCard(cardList[i], true, DH, true);
            }
            

            // Slots 0 to 8 are the batting order, labelled with the one-based order and position,
            // for example "1 (position)". Later slots all share one label from the string table.
            if (i < 9)
			{
				m_BatterCard[i].SetPosName((i+1) + " (" + Utility.GetCardPositionName(nDefensePosition) + ")");
			}
            else
            {
                BCommonStringTBL stringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
                m_BatterCard[i].SetPosName(stringTBL.GetString(220024));
            }
        }
    }

    public void OnTeamManagement()
    {
        // The jump page is set before pushing so the team management scene opens on the roster.
        GlobalData.GetLevelManager().m_TeamManagementJumpPage = TEAMMGR_SCENE.TEAMMGR_ROSTER;
        GlobalData.GetLevelManager().PushScene(GameScene.TeamManagementScene, false);
    }

    /// <summary>
    /// The four tab handlers only refresh, because RefreshData reads the toggle states itself and
    /// also clears the selection.
    /// </summary>
    public void OnBatter()
    {
        RefreshData();
    }

    public void OnPitcher()
    {
        RefreshData();
    }

    public void OnDH()
    {
        RefreshData();
    }
    public void OnNoneDH()
    {
        RefreshData();
    }

    public void OnCondition()
    {
        // A league match in progress blocks the condition item, and this check comes before the
        // empty-selection check.
        if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220314), false));
            return;
        }

        if (SelectCardList.Count == 0)
            return;

        for (int i = 0; i < SelectCardList.Count; ++i)
        {
            PlayerCard card = SelectCardList[i].m_card.m_PlayerCard;
            BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
            info.initialize(card.GetCardID());
            // The whole request stops at the first selected card that is wounded or already has
            // condition 4, so no card gets the item.
            if (info.IsWound())
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567) , BCommonStringTBL.GetStringG(7000752), false));
                return;
            }
            if (card.GetCondition() == 4)     // 선수 컨디션이 좋음일때는 사용 못함
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220464), false));
                return;
            }
        }

        uint itemUid = 0;
        int cnt = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, out itemUid);

        // With fewer items than selected cards the shortage popup opens, for example 2 items for 3
        // cards. Its buy and third button both go to the shop, and otherwise a confirm popup leads
        // to OnConditionOk.
        if (cnt < SelectCardList.Count)
        {
            BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
            uint BuyitemUid = itemTbl.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP);

            GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG((uint)ProductCommon_Ment_ProductRepresentative.eME_ITEM_SHORTAGE), BuyitemUid, (uint)cnt, OnUseItem_BuyButton, null, OnUseItem_BuyButton));
       }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(220221), false, OnConditionOk));
        }
    }

    private void OnConditionOk(GameObject go)
    {
        // The selection may have changed while the confirm popup was open, so it is checked again
        // and the item UID is looked up fresh.
        if (SelectCardList.Count == 0)
            return;

        uint itemUid = 0;
        int cnt = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, out itemUid);

		// The cast requires the current game manager to be a LeagueMainSceneManager, or it throws
		// InvalidCastException.
		LeagueMainSceneManager sceneManager = (LeagueMainSceneManager)GlobalData.GetGameManager();
        sceneManager.REQ_USEITEM(SelectCardList, (int)itemUid);
    }

    public void OnStamina()
    {
        // Unlike OnCondition, an empty selection returns here before the match-in-progress check,
        // so no popup appears.
        if (SelectCardList.Count == 0)
            return;

        if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220314), false));
            return;
        }
        
        for (int i = 0; i < SelectCardList.Count; ++i)
        {
            PlayerCard card = SelectCardList[i].m_card.m_PlayerCard;

            // A stamina rate of 1.0 or more stops the request at the first such card, and the item
            // count check follows the same rule as for condition.
            if(card.GetLeagueStaminaRate() >= 1.0f)             // 스태미나 가득차 있을때는 사용 못함
            {
                GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220463), false));
                return;
            }
        }

        uint itemUid = 0;
        int cnt = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, out itemUid);

        if (cnt < SelectCardList.Count)
        {
            BItemTBL itemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
            uint BuyitemUid = itemTbl.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH);

            GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG((uint)ProductCommon_Ment_ProductRepresentative.eME_ITEM_SHORTAGE), BuyitemUid, (uint)cnt, OnUseItem_BuyButton, null, OnUseItem_BuyButton));
        }
        else
        {
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(220222), false, OnStaminaOk));
        }
    }

    private void OnStaminaOk(GameObject go)
    {
        if (SelectCardList.Count == 0)
            return;

        uint itemUid = 0;
        int cnt = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, out itemUid);

		LeagueMainSceneManager sceneManager = (LeagueMainSceneManager)GlobalData.GetGameManager();
		sceneManager.REQ_USEITEM(SelectCardList, (int)itemUid);
    }

    #region PopupEvent
    void OnUseItem_BuyButton(GameObject go)
    {
        // The shop category is set before the scene push so the shop opens on items.
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
    }
    #endregion
}
