/*
 * Runs the team line-up screen. Initialize finds the panels, the 11 pitcher slots and the 15
 * batter slots by name, hooks their handlers, and leaves the panel hidden until OnEnter. Clicks on
 * cards fill two selection fields, SelectCard1 and SelectCard2, and the selection decides whether
 * the Detail and Change buttons are enabled. Change sends the scene manager either a slot-index
 * request or a defence-position request. The team deck and manager page sub-views are created the
 * first time they are opened and then reused, and leaving either one restores the pitcher line-up,
 * the top panel and the team-point mode. The condition, stamina and training-point handlers take
 * the first selected card and send an item-use request for it.
 */
using System;
using UnityEngine;

public class TeamManagementLineUpUI
{
	/// <summary>
	/// Root "LineUpPanel" object. OnEnter shows it and OnExit hides it.
	/// </summary>
	private GameObject m_Top;

	private GameObject m_PitcherGroup;

	private GameObject m_BatterGroup;

	private GameObject m_LineUpGroup;

	private UIButton m_DetailBtn;

	private UIButton m_ChangeBtn;

	private UIButton m_TeamManagerBtn;

	private GameObject m_TeamDeckBtn;

	/// <summary>
	/// Slot objects bound in Initialize from "PitchercardPos1" to "PitchercardPos11". Each one
	/// forwards its clicks to CardClick.
	/// </summary>
	private GameObject[] m_PitcherPos = new GameObject[11];

	[HideInInspector]
	public GameObject[] m_BatterPos = new GameObject[15];

	/// <summary>
	/// First selection slot. CardClick sets it and CancelSelectCard resets it. When both slots are
	/// filled, SelectCard1 stays and later clicks replace only SelectCard2.
	/// </summary>
	private LineUpPlayerBtn SelectCard1;

	private LineUpPlayerBtn SelectCard2;

	/// <summary>
	/// Tells which group is shown. ShowLineUpPitcher and ShowLineUpBatter set it. It decides the
	/// optimizer's batter flag and whether the DH handlers refresh.
	/// </summary>
	public TEAMMGR_LINEUPUI m_eScene;

	private TeamManagementCardDlsplayMgr m_CardDisplayMgr = new TeamManagementCardDlsplayMgr();

	[HideInInspector]
	public TeamManagement_TeamDeckUI m_TeamDeck;

	[HideInInspector]
	public TeamManagement_TeamManagerPage m_ManagerPage;

	private TeamManagementSceneUI m_Parent;

	private GameObject ManagerGroup;

	private StaffCardDisplay_s m_StaffCardDisplay;

	/// <summary>
	/// Must run before any other member is used, because every field it assigns is dereferenced
	/// elsewhere without a null check.
	/// </summary>
	public void Initialize(TeamManagementSceneUI parent)
	{
		m_CardDisplayMgr.Init();
		m_Parent = parent;
		m_Top = GameObject.Find("LineUpPanel");
		m_PitcherGroup = GameObject.Find("PitcherGroup");
		m_BatterGroup = GameObject.Find("BatterGroup");
		m_LineUpGroup = GameObject.Find("LineUpGroup");
		m_TeamDeckBtn = GameObject.Find("TeamDeckBtn");
		m_TeamDeckBtn.GetComponent<UIButton>().onClickEx = OnTeamDeckBtn;
		// Slot names are 1-based, so index 0 binds "PitchercardPos1".
		for (int i = 0; i < 11; i++)
		{
			m_PitcherPos[i] = GameObject.Find("PitchercardPos" + (i + 1));
			m_PitcherPos[i].GetComponent<LineUpPlayerBtn>().onClick = CardClick;
		}
		for (int j = 0; j < 15; j++)
		{
			m_BatterPos[j] = GameObject.Find("BattercardPos" + (j + 1));
			m_BatterPos[j].GetComponent<LineUpPlayerBtn>().onClick = CardClick;
		}
		m_DetailBtn = GameObject.Find("DetailBtn").GetComponent<UIButton>();
		m_TeamManagerBtn = GameObject.Find("TeamManagerBtn").GetComponent<UIButton>();
		m_ChangeBtn = GameObject.Find("ChangeBtn").GetComponent<UIButton>();
		m_DetailBtn.onClickEx = OnDetailPopup;
		m_ChangeBtn.onClickEx = OnChangePosition;
		m_TeamManagerBtn.onClickEx = OnManagerpageBtn;
		GameObject.Find("AutoBtn").GetComponent<UIButton>().onClickEx = OnAuto;
		ManagerGroup = GameObject.Find("ManagerGroup");
		settingStaffCard();
		// The batter group and the top panel are hidden only after every lookup. Unity's
		// GameObject.Find returns only active objects, so hiding them earlier would make the
		// lookups of their children fail.
		m_BatterGroup.SetActive(false);
		m_Top.SetActive(false);
	}

	public void OnExit()
	{
		CancelSelectCard();
		m_Top.SetActive(false);
		if (m_TeamDeck != null)
		{
			m_TeamDeck.OnExit();
		}
	}

	/// <summary>
	/// Re-reads both the pitcher and the batter slots (batters always in DH form), opens on the
	/// pitcher group with no selection, and then releases unused assets and bundles.
	/// </summary>
	public void OnEnter()
	{
		m_Top.SetActive(true);
		m_CardDisplayMgr.RefreshLineUpPitcher(m_PitcherPos);
		m_CardDisplayMgr.RefreshLineUpBatter(m_BatterPos, BATTER_TYPE.DH);
		ShowBtnGroup(false);
		ShowLineUpPitcher();
		settingStaffCard();
		Resources.UnloadUnusedAssets();
		GC.Collect();
		Singlton<AssetBundleManager>.I.UnLoad_Stacked_Bundle();
	}

	/// <summary>
	/// The deck view is created under "LineUpPanel" the first time and reused after that. The
	/// line-up group, the top panel, the deck button and team points are hidden until ExitTeamDeck
	/// turns them back on.
	/// </summary>
	public void OnTeamDeckBtn(GameObject go)
	{
		if (m_TeamDeck == null)
		{
			m_TeamDeck = ICreate.Create<TeamManagement_TeamDeckUI>("LineUpPanel", "UI/MLB/TeamManagement/TeamDeckUI");
		}
		m_TeamDeck.OnEnter();
		m_LineUpGroup.SetActive(value: false);
		m_Parent.SetTopPanel(TOP_PANEL.TYPE_NONE, false);
		m_TeamDeckBtn.SetActive(value: false);
		m_Parent.SettingTeamPoint(TEAMPOINTTYPE.NONE);
	}

	/// <summary>
	/// Always goes back to the pitcher group, whatever group was shown before, and clears any
	/// selection through ShowLineUpPitcher.
	/// </summary>
	public void ExitTeamDeck()
	{
		if (m_TeamDeck != null)
		{
			m_TeamDeck.OnExit();
		}
		ShowLineUpPitcher();
		m_LineUpGroup.SetActive(value: true);
		m_Parent.SetTopPanel(TOP_PANEL.TYPE1, false);
		m_TeamDeckBtn.SetActive(value: true);
		m_Parent.SettingTeamPoint(TEAMPOINTTYPE.POSITION);
	}

	public void OnManagerpageBtn(GameObject go)
	{
		if (m_ManagerPage == null)
		{
			m_ManagerPage = ICreate.Create<TeamManagement_TeamManagerPage>("LineUpPanel", "UI/MLB/TeamManagement/TeamManagerPage");
		}
		m_ManagerPage.OnEnter();
		m_LineUpGroup.SetActive(value: false);
		m_Parent.SetTopPanel(TOP_PANEL.TYPE_NONE, false);
		m_TeamDeckBtn.SetActive(value: false);
		m_Parent.SettingTeamPoint(TEAMPOINTTYPE.NONE);
	}

	/// <summary>
	/// Unlike ExitTeamDeck, this also redraws the staff card and re-reads the pitcher slots before
	/// it shows the line-up again.
	/// </summary>
	public void ExitManagerpageBtn()
	{
		if (m_ManagerPage != null)
		{
			m_ManagerPage.OnExit();
		}
		ShowLineUpPitcher();
		settingStaffCard();
		m_CardDisplayMgr.RefreshLineUpPitcher(m_PitcherPos);
		m_LineUpGroup.SetActive(value: true);
		m_Parent.SetTopPanel(TOP_PANEL.TYPE1, false);
		m_TeamDeckBtn.SetActive(value: true);
		m_Parent.SettingTeamPoint(TEAMPOINTTYPE.POSITION);
	}

	/// <summary>
	/// Detail follows bShow: enabled with a white label, or disabled with a gray (0.5) label.
	/// Change follows twoSelect in the same way. For example, (false, true) disables Detail and
	/// enables Change.
	/// </summary>
	public void ShowBtnGroup(bool bShow, bool twoSelect = false)
	{
		Color color;
		if (bShow)
		{
			color = new Color(1f, 1f, 1f);
		}
		else
		{
			color = new Color(0.5f, 0.5f, 0.5f);
		}
		m_DetailBtn.isEnabled = bShow;
		m_DetailBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color;
		Color color3;
		Color color4;
		if (twoSelect)
		{
			color3 = new Color(1f, 1f, 1f);
			m_ChangeBtn.isEnabled = twoSelect;
			m_ChangeBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color3;
			return;
		}
		color4 = new Color(0.5f, 0.5f, 0.5f);
		m_ChangeBtn.isEnabled = twoSelect;
		m_ChangeBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color4;
	}

	public void OnBatterBtn()
	{
		RefreshLineUp();
	}

	public void OnPitcherBtn()
	{
		RefreshLineUp();
	}

	public void OnChangePosition(GameObject go)
	{
		ChangePosition();
	}

	/// <summary>
	/// The two branches differ only in the popup's string id: one when the player has no reset
	/// item, another when they have some. Either way, confirming calls OnTryTraningPoint and the
	/// buy option opens the item shop.
	/// </summary>
	public void OnInitTraningPoint()
	{
		uint outUseFree = 0u;
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_INITTRANINGPOINT, out outUseFree);
		BItemTBL bItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		uint itemUIDbyEffectCategory = bItemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_INITTRANINGPOINT);
		if (itemCountEffectCategory == 0)
		{
			CPopupInfo_UseItem data = new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1019211u), itemUIDbyEffectCategory, (uint)itemCountEffectCategory, OnTryTraningPoint, null, OnUseItem_BuyButton);
			GamePopupUI.OpenPopup_UseItem(data);
		}
		else
		{
			CPopupInfo_UseItem data2 = new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(7000385u), itemUIDbyEffectCategory, (uint)itemCountEffectCategory, OnTryTraningPoint, null, OnUseItem_BuyButton);
			GamePopupUI.OpenPopup_UseItem(data2);
		}
	}

	/// <summary>
	/// Shows details only when exactly one card is selected. With two cards selected it does
	/// nothing.
	/// </summary>
	public void OnDetailPopup(GameObject go)
	{
		if (!(SelectCard1 == null) && SelectCard1.IsState(LineUpBtn_State.SELECT) && !(SelectCard2 == null) && SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			return;
		}
		if (SelectCard1 != null && SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			m_Parent.ShowDetailPopUp(SelectCard1.m_card.m_PlayerCard);
			return;
		}
		if (SelectCard2 != null && SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			m_Parent.ShowDetailPopUp(SelectCard2.m_card.m_PlayerCard);
		}
	}

	public void OnShop(GameObject go)
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PLAYER;
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	/// <summary>
	/// While a game is in progress, two more strings are put in front of the confirmation text, one
	/// per line. Confirming runs onLineupOptimizer in both cases.
	/// </summary>
	public void OnAuto(GameObject go)
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.IsGamePlaying() > 0)
		{
			string stringG = BCommonStringTBL.GetStringG(1019179u);
			stringG += "\n";
			stringG += BCommonStringTBL.GetStringG(7000831u);
			stringG += "\n";
			stringG += BCommonStringTBL.GetStringG(1015133u);
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), stringG, false, onLineupOptimizer));
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(1015133u), false, onLineupOptimizer));
		}
	}

	/// <summary>
	/// Asks the server to optimize the batters when the batter group is shown, and the pitchers
	/// otherwise.
	/// </summary>
	public void onLineupOptimizer(GameObject go)
	{
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		teamManagementSceneManager.REQ_TEAMCARD_OPTIMIZER(m_eScene == TEAMMGR_LINEUPUI.BATTER);
	}

	/// <summary>
	/// DH toggles change only the batter layout, so the pitcher view is not redrawn.
	/// </summary>
	public void OnDHBtn()
	{
		if (m_eScene == TEAMMGR_LINEUPUI.BATTER)
		{
			RefreshLineUp();
		}
	}

	public void OnDHOutBtn()
	{
		if (m_eScene == TEAMMGR_LINEUPUI.BATTER)
		{
			RefreshLineUp();
		}
	}

	private void ShowLineUpPitcher()
	{
		m_eScene = TEAMMGR_LINEUPUI.PITCHER;
		CancelSelectCard();
		m_LineUpGroup.SetActive(value: true);
		m_PitcherGroup.SetActive(value: true);
		m_BatterGroup.SetActive(value: false);
	}

	private void ShowLineUpBatter()
	{
		m_eScene = TEAMMGR_LINEUPUI.BATTER;
		CancelSelectCard();
		m_LineUpGroup.SetActive(value: true);
		m_PitcherGroup.SetActive(value: false);
		m_BatterGroup.SetActive(value: true);
	}

	public void UseItemResult()
	{
		RefreshLineUp();
	}

	/// <summary>
	/// The parent's pitcher button decides which group is redrawn, and its DH button picks the DH
	/// or non-DH batter layout. Both Show methods clear the selection.
	/// </summary>
	private void RefreshLineUp()
	{
		if (m_Parent.IsPitcherBtn())
		{
			m_CardDisplayMgr.RefreshLineUpPitcher(m_PitcherPos);
			ShowLineUpPitcher();
			return;
		}
		if (m_Parent.IsDHBtn())
		{
			m_CardDisplayMgr.RefreshLineUpBatter(m_BatterPos, BATTER_TYPE.DH);
		}
		else
		{
			m_CardDisplayMgr.RefreshLineUpBatter(m_BatterPos, BATTER_TYPE.NONEDH);
		}
		ShowLineUpBatter();
	}

	public void PositionChangeResult()
	{
		CancelSelectCard();
		RefreshLineUp();
	}

	/// <summary>
	/// Expects both selections to be set. Only CardClick enables the Change button, and it does so
	/// only after both selections are filled.
	/// </summary>
	private void ChangePosition()
	{
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		// Swapping a card with itself, or with a slot whose unique id is not positive, gets an
		// error popup and sends no request.
		if (SelectCard1.m_card.m_PlayerCard.GetUniqueID() == SelectCard2.m_card.m_PlayerCard.GetUniqueID() || SelectCard1.m_card.m_PlayerCard.GetUniqueID() <= 0 || SelectCard2.m_card.m_PlayerCard.GetUniqueID() <= 0)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000769u), false, null));
			return;
		}
		// Pitchers are always swapped by slot index, in the order they were selected.
		if (m_Parent.IsPitcherBtn())
		{
			teamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX(m_Parent.IsDHBtn(), PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, SelectCard1.m_card.m_PlayerCard, SelectCard2.m_card.m_PlayerCard, true);
			return;
		}
		PlayerCard playerCard = SelectCard1.m_card.m_PlayerCard;
		PlayerCard playerCard2 = SelectCard2.m_card.m_PlayerCard;
		// In non-DH mode the positions come from the non-DH assignment instead.
		BPLAYER_DEF_POSITION bPLAYER_DEF_POSITION = (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition();
		BPLAYER_DEF_POSITION bPLAYER_DEF_POSITION2 = (BPLAYER_DEF_POSITION)playerCard2.GetDefensePosition();
		if (!m_Parent.IsDHBtn())
		{
			bPLAYER_DEF_POSITION = (BPLAYER_DEF_POSITION)playerCard.GetNDHDefensePosition();
			bPLAYER_DEF_POSITION2 = (BPLAYER_DEF_POSITION)playerCard2.GetNDHDefensePosition();
		}
		// If the first card is a sub batter (or has no position in non-DH mode), the two cards are
		// swapped for the slot request so that playerCard is the second selection. The positions
		// read above are not swapped.
		if (bPLAYER_DEF_POSITION == BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER || (!m_Parent.IsDHBtn() && bPLAYER_DEF_POSITION == BPLAYER_DEF_POSITION.eBPDP_NONE))
		{
			playerCard = SelectCard2.m_card.m_PlayerCard;
			playerCard2 = SelectCard1.m_card.m_PlayerCard;
		}
		// Goes by slot index when the second card (after the swap) has non-DH position 0, or when
		// either card is a sub batter. Otherwise it sends a defence-position swap in the original
		// selection order, with 1 for DH and 0 for non-DH.
		if (!m_Parent.IsDHBtn() && playerCard2.GetNDHDefensePosition() == 0)
		{
			teamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX(m_Parent.IsDHBtn(), PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, playerCard, playerCard2, true);
		}
		else if (bPLAYER_DEF_POSITION2 == BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER || bPLAYER_DEF_POSITION == BPLAYER_DEF_POSITION.eBPDP_SUB_BATTER)
		{
			teamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX(m_Parent.IsDHBtn(), PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, playerCard, playerCard2, true);
		}
		else
		{
			teamManagementSceneManager.REQ_TEAMCARD_UPDATE_DEFECNCE_POSITION(SelectCard1.m_card.m_PlayerCard, SelectCard2.m_card.m_PlayerCard, m_Parent.IsDHBtn() ? 1 : 0);
		}
	}

	/// <summary>
	/// Puts both selected buttons back to NORMAL and disables Detail and Change, so no button is
	/// left pointing at a stale selection.
	/// </summary>
	private void CancelSelectCard()
	{
		if (SelectCard1 != null)
		{
			SelectCard1.SetState(LineUpBtn_State.NORMAL);
			SelectCard1 = null;
		}
		if (SelectCard2 != null)
		{
			SelectCard2.SetState(LineUpBtn_State.NORMAL);
			SelectCard2 = null;
		}
		ShowBtnGroup(bShow: false);
	}

	/// <summary>
	/// Clicking a card that is already selected deselects it. Otherwise the card fills the empty
	/// slot: SelectCard1 when both are empty or only it is empty, and SelectCard2 when only it is
	/// empty. The branches below are exclusive, so each click fills at most one slot.
	/// </summary>
	public void CardClick(LineUpPlayerBtn go)
	{
		if (SelectCard1 == go || SelectCard2 == go)
		{
			if (SelectCard1 == go)
			{
				go.SetState(LineUpBtn_State.NORMAL);
				SelectCard1 = null;
			}
			else
			{
				go.SetState(LineUpBtn_State.NORMAL);
				SelectCard2 = null;
			}
		}
		else if (SelectCard1 == null || SelectCard2 == null)
		{
			if (SelectCard1 == null && SelectCard2 != null)
			{
				go.SetState(LineUpBtn_State.SELECT);
				SelectCard1 = go;
			}
			if (SelectCard2 == null && SelectCard1 != null)
			{
				go.SetState(LineUpBtn_State.SELECT);
				SelectCard2 = go;
			}
			if (SelectCard2 == null && SelectCard1 == null)
			{
				go.SetState(LineUpBtn_State.SELECT);
				SelectCard1 = go;
			}
		}
		else
		{
			// With both slots full, a third card replaces SelectCard2 and SelectCard1 stays
			// selected.
			SelectCard2.SetState(LineUpBtn_State.NORMAL);
			go.SetState(LineUpBtn_State.SELECT);
			SelectCard2 = go;
		}
		// One selection enables Detail. No selection disables it. Two selections fall through to
		// the Change check below, which disables Detail.
		if (SelectCard1 == null || SelectCard2 == null)
		{
			ShowBtnGroup(bShow: true);
		}
		if (SelectCard1 == null && SelectCard2 == null)
		{
			ShowBtnGroup(bShow: false);
		}
		if (!(SelectCard1 != null) || !(SelectCard2 != null))
		{
			return;
		}
		bool twoSelect = true;
		// If either card's main position is pitcher, Change is allowed with no further checks. For
		// two non-pitchers, Change is refused when their positions in the current mode are equal.
		if (SelectCard1.m_card.m_PlayerCard_BaseInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER && SelectCard2.m_card.m_PlayerCard_BaseInfo.GetMainPosition() != BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			PlayerCard playerCard = SelectCard1.m_card.m_PlayerCard;
			PlayerCard playerCard2 = SelectCard2.m_card.m_PlayerCard;
			BPLAYER_DEF_POSITION bPLAYER_DEF_POSITION = (BPLAYER_DEF_POSITION)playerCard.GetDefensePosition();
			BPLAYER_DEF_POSITION bPLAYER_DEF_POSITION2 = (BPLAYER_DEF_POSITION)playerCard2.GetDefensePosition();
			if (!m_Parent.IsDHBtn())
			{
				bPLAYER_DEF_POSITION = (BPLAYER_DEF_POSITION)playerCard.GetNDHDefensePosition();
				bPLAYER_DEF_POSITION2 = (BPLAYER_DEF_POSITION)playerCard2.GetNDHDefensePosition();
			}
			if (bPLAYER_DEF_POSITION == bPLAYER_DEF_POSITION2)
			{
				twoSelect = false;
			}
			if (!m_Parent.IsDHBtn())
			{
				// In non-DH mode, a pair whose non-DH positions are 0 and 100, in either order,
				// also leaves Change disabled.
				if (playerCard.GetNDHDefensePosition() == 0 && playerCard2.GetNDHDefensePosition() == 100)
				{
					twoSelect = false;
				}
				else if (playerCard2.GetNDHDefensePosition() == 0 && playerCard.GetNDHDefensePosition() == 100)
				{
					twoSelect = false;
				}
			}
		}
		if (twoSelect)
		{
			ShowBtnGroup(bShow: false, twoSelect: true);
		}
		else
		{
			ShowBtnGroup(bShow: false);
		}
	}

	/// <summary>
	/// Refuses during a league match, and for a wounded card or a card whose condition value is 4.
	/// Each refusal shows its own popup.
	/// </summary>
	private void OnConditionUpBtn(GameObject go)
	{
		if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220314u), false, null));
			return;
		}
		PlayerCard playerCard = null;
		if (SelectCard1 != null && SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard1.m_card.m_PlayerCard;
		}
		else if (SelectCard2 != null && SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard2.m_card.m_PlayerCard;
		}
		if (playerCard == null)
		{
			return;
		}
		BPlayerCardBaseInfo bPlayerCardBaseInfo = new BPlayerCardBaseInfo();
		bPlayerCardBaseInfo.initialize(playerCard.GetCardID());
		if (bPlayerCardBaseInfo.IsWound())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(7000752u), false, null));
			return;
		}
		if (playerCard.GetCondition() == 4)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220464u), false, null));
			return;
		}
		uint outUseFree = 0u;
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, out outUseFree);
		// With no item left, the popup offers a purchase through OnUseItem_BuyButton. Otherwise
		// the player only confirms. Both paths end in OnConditionOk.
		if (itemCountEffectCategory <= 0)
		{
			BItemTBL bItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			uint itemUIDbyEffectCategory = bItemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP);
			GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1019211u), itemUIDbyEffectCategory, (uint)itemCountEffectCategory, OnConditionOk, null, OnUseItem_BuyButton));
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(220221u), false, OnConditionOk));
		}
	}

	private void OnUseItem_BuyButton(GameObject go)
	{
		GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.ITEM;
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	/// <summary>
	/// Takes the first selected card again at confirm time. Only the free-use count from the item
	/// query is passed on, together with the card's type and unique id.
	/// </summary>
	private void OnConditionOk(GameObject go)
	{
		uint outUseFree = 0u;
		PlayerCard playerCard = null;
		if (SelectCard1 != null && SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard1.m_card.m_PlayerCard;
		}
		else if (SelectCard2 != null && SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard2.m_card.m_PlayerCard;
		}
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, out outUseFree);
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		teamManagementSceneManager.REQ_TEAMITEM_USECARD((byte)playerCard.GetCardType(), (int)playerCard.GetUniqueID(), (int)outUseFree);
	}

	/// <summary>
	/// Same request as OnConditionOk, but the free-use count is read for the fill-health category.
	/// </summary>
	private void OnStaminaOk(GameObject go)
	{
		PlayerCard playerCard = null;
		if (SelectCard1 != null && SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard1.m_card.m_PlayerCard;
		}
		else if (SelectCard2 != null && SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard2.m_card.m_PlayerCard;
		}
		uint outUseFree = 0u;
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, out outUseFree);
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		teamManagementSceneManager.REQ_TEAMITEM_USECARD((byte)playerCard.GetCardType(), (int)playerCard.GetUniqueID(), (int)outUseFree);
	}

	private void OnStaminaUpBtn(GameObject go)
	{
		if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220314u), false, null));
			return;
		}
		PlayerCard playerCard = null;
		if (SelectCard1 != null && SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard1.m_card.m_PlayerCard;
		}
		else if (SelectCard2 != null && SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard2.m_card.m_PlayerCard;
		}
		if (playerCard == null)
		{
			return;
		}
		// A stamina rate of 1 or more counts as full, and no item is offered.
		if (playerCard.GetLeagueStaminaRate() >= 1f)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567u), BCommonStringTBL.GetStringG(220463u), false, null));
			return;
		}
		uint outUseFree = 0u;
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, out outUseFree);
		if (itemCountEffectCategory <= 0)
		{
			BItemTBL bItemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			uint itemUIDbyEffectCategory = bItemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH);
			GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1019211u), itemUIDbyEffectCategory, (uint)itemCountEffectCategory, OnStaminaOk, null, OnUseItem_BuyButton));
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(220222u), false, OnStaminaOk));
		}
	}

	/// <summary>
	/// Sends the item-use request with the free count for the training-point reset category, for
	/// the first selected card.
	/// </summary>
	public void OnTryTraningPoint(GameObject go)
	{
		Debug.LogError("스텟 초기화 시도");
		PlayerCard playerCard = null;
		if (SelectCard1 != null && SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard1.m_card.m_PlayerCard;
		}
		else if (SelectCard2 != null && SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = SelectCard2.m_card.m_PlayerCard;
		}
		uint outUseFree = 0u;
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_INITTRANINGPOINT, out outUseFree);
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		teamManagementSceneManager.REQ_TEAMITEM_USECARD((byte)playerCard.GetCardType(), (int)playerCard.GetUniqueID(), (int)outUseFree);
	}

	/// <summary>
	/// A null card is only logged. Both cards are still passed to the effect and to the enchant
	/// popup.
	/// </summary>
	public void InitTraningPointEffect(PlayerCard before, PlayerCard _after)
	{
		if (before == null || _after == null)
		{
			Debug.LogError("card null");
		}
		m_Parent.ShowInitPointEffect(before, _after);
		m_Parent.ShowEnchantPopUp(_after);
	}

	/// <summary>
	/// When a staff member is appointed, the staff slot is shown, the fallback label is hidden, and
	/// the display is created under "StaffPosition" the first time. Otherwise only the label is
	/// shown.
	/// </summary>
	private void settingStaffCard()
	{
		GameObject gameObject = ManagerGroup.transform.FindChild("StaffPosition").gameObject;
		GameObject gameObject2 = ManagerGroup.transform.FindChild("Label").gameObject;
		if (GlobalData.GetLevelManager().m_MyTeamStaffCardManager.AmiAppointmentStaff())
		{
			gameObject.SetActive(value: true);
			gameObject2.SetActive(value: false);
			if (m_StaffCardDisplay == null)
			{
				m_StaffCardDisplay = ICreate.Create<StaffCardDisplay_s>(gameObject, "UI/MLB/TeamManagement/StaffCard_s");
				m_StaffCardDisplay.Initialize();
			}
			m_StaffCardDisplay.gameObject.SetActive(value: true);
			m_StaffCardDisplay.SettingMyStaff();
		}
		else
		{
			gameObject.SetActive(value: false);
			gameObject2.SetActive(value: true);
		}
	}

	/// <summary>
	/// This method and the ones below forward to m_ManagerPage, which exists only after
	/// OnManagerpageBtn has created it.
	/// </summary>
	public void ManagerPageRefreshInven(bool nInit = false)
	{
		if (nInit)
		{
			m_ManagerPage.selectCardClear();
		}
		m_ManagerPage.RefreshInven();
	}

	public GameObject GetCommanderPopup()
	{
		return m_ManagerPage.GetCommanderPopup();
	}

	public void ResultChageStat(StaffCard nStaffCard)
	{
		m_ManagerPage.ResultChageStat(nStaffCard);
	}

	public bool IsCommanderMixup()
	{
		return m_ManagerPage.IsMixup();
	}
}
