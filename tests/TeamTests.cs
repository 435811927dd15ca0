using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

// Jobs 39-45: the team management screen from the main menu's My Team buttons, its pages driven as a player drives
// them (taps on the scene's buttons, taps on cards through the page's own card handlers), checked on what the page
// shows and on the team the client keeps.
[Collection("Game")]
public class TeamTests
{
	const string LineUp = "Anchor/LineUpPanel/LineUpGroup/";
	const string TopPanel = "Anchor(Top)/TopPanel(Clone)/";

	readonly Game m_Game;

	public TeamTests(Game game)
	{
		m_Game = game;
	}

	static TeamManagementSceneManager Scene
	{
		get { return (TeamManagementSceneManager)GlobalData.GetGameManager(); }
	}

	static MyTeamPlayerCardManager Team
	{
		get { return GlobalData.GetLevelManager().m_MyTeamPlayerCardManager; }
	}

	// The name the card on that lineup slot shows.
	static string CardName(string tree, string slot)
	{
		Match m = Regex.Match(tree, Regex.Escape(LineUp + slot) + "/PlayerCard_s\\(Clone\\)/m_PlayerName \"([^\"]*)\"");
		Assert.True(m.Success, "no card on " + slot);
		return m.Groups[1].Value;
	}

	// The path of an active object, as `tree` prints it.
	static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	// The slot of the card inventory panel that shows the card.
	static string Slot(uint uid)
	{
		return PathOf(Object.FindObjectsOfType(typeof(CardInvenItem)).Cast<CardInvenItem>()
			.First(i => i.card != null && i.card.GetUniqueID() == uid && i.gameObject.activeInHierarchy).transform);
	}

	static bool IsPitcher(uint uid)
	{
		return Team.GetPlayerCardtoUID(uid).GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
	}

	// Job 39: two starting pitchers trade rotation slots, two fielders trade positions.
	[Fact]
	public void LineupSwapsTwoPitchersAndTwoFieldersPositions()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3");
		string first = CardName(tree, "PitcherGroup/PitchercardPos1"), second = CardName(tree, "PitcherGroup/PitchercardPos2");
		tree = m_Game.Play("click " + LineUp + "PitcherGroup/PitchercardPos1", "click " + LineUp + "PitcherGroup/PitchercardPos2",
			"click " + LineUp + "ChangeBtn", "wait 2");
		Assert.Equal(second, CardName(tree, "PitcherGroup/PitchercardPos1"));
		Assert.Equal(first, CardName(tree, "PitcherGroup/PitchercardPos2"));

		tree = m_Game.Play("click " + TopPanel + "m_BatterBtn", "wait 1");
		string catcher = CardName(tree, "BatterGroup/BattercardPos2"), firstBase = CardName(tree, "BatterGroup/BattercardPos3");
		tree = m_Game.Play("click " + LineUp + "BatterGroup/BattercardPos2", "click " + LineUp + "BatterGroup/BattercardPos3",
			"click " + LineUp + "ChangeBtn", "wait 2");
		Assert.Equal(firstBase, CardName(tree, "BatterGroup/BattercardPos2"));
		Assert.Equal(catcher, CardName(tree, "BatterGroup/BattercardPos3"));
	}

	// Job 40: after the DH trades places with the shortstop, the optimizer fills each fielder's slot with a batter of
	// that position, in both lineups (with the DH: slots 1-14; without: 2-15); on the roster page a card is locked and
	// a bought card takes a lineup card's place.
	[Fact]
	public void RosterOptimizesLocksAndSwapsWithTheInventory()
	{
		m_Game.Home();
		m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3", "click " + TopPanel + "m_BatterBtn", "wait 1",
			"click " + TopPanel + "m_DH_Btn", "wait 1", "click " + LineUp + "BatterGroup/BattercardPos1", "click " + LineUp + "BatterGroup/BattercardPos6",
			"click " + LineUp + "ChangeBtn", "wait 2");
		string withDH = m_Game.Play("click " + LineUp + "AutoBtn", "wait 1", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		string noDH = m_Game.Play("click " + TopPanel + "m_DHOut_Btn", "wait 1");
		for (int slot = 1; slot <= 14; slot++)
		{
			CardName(withDH, "BatterGroup/BattercardPos" + slot);
			CardName(noDH, "BatterGroup/BattercardPos" + (slot + 1));
		}
		PlayerCard[] batters;
		Team.GetEquipBatterCardList(out batters);
		PlayerCard catcher = batters.Take(14).Single(k => k.GetDefensePosition() == (int)BPLAYER_DEF_POSITION.eBPDP_CATCHER);
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize(catcher.GetCardID());
		Assert.Equal(BPLAYER_DEF_POSITION.eBPDP_CATCHER, info.GetMainPosition());

		m_Game.Play("click Anchor/BottomPanel/EntryBtn", "wait 2");
		TeamManagement_EntryUI entry = Scene.m_SceneUI.m_EntryUI;
		entry.OnEntryClick(catcher);
		string tree = m_Game.Play("click Anchor/EntryPanel(Clone)/LockBtn", "wait 2");
		Assert.Equal(1, catcher.GetPlayerCardLock());
		Assert.Contains("The card is locked.", tree);

		// A bought card takes the place of a lineup card of its side (the same player's card, if the team has one).
		PlayerCard bought = BuyCards(CardBox, 1)[0];
		uint boughtUid = bought.GetUniqueID();
		bool pitcher = bought.GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
		m_Game.Play("click Anchor/MyTeamMenuPanel/RosterBtn", "wait 3");
		if (!pitcher)
		{
			m_Game.Play("click " + TopPanel + "m_BatterBtn", "wait 1");
		}
		PlayerCard[] lineup;
		Team.GetEquipPlayerList(out lineup);
		PlayerCard leaving = lineup.FirstOrDefault(k => k.GetDuplicateID() == bought.GetDuplicateID())
			?? lineup.Last(k => k.GetCardType() == (pitcher ? 1 : 0) && k.GetDefensePosition() >= 100);
		uint leavingUid = leaving.GetUniqueID();
		entry = Scene.m_SceneUI.m_EntryUI;
		entry.OnEntryClick(Team.GetPlayerCardtoUID(boughtUid));
		entry.OnEntryClick(leaving);
		m_Game.Play("click Anchor/EntryPanel(Clone)/EntryChangeBtn", "wait 1", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		Assert.Equal(pitcher ? 1 : 0, Team.GetPlayerCardtoUID(boughtUid).GetCardType());
		Assert.Contains(Inventory(), k => k.GetUniqueID() == leavingUid);
	}

	// Job 40: the full inventory (the roster page's all-cards button) opens on its player cards' tab, also once the
	// lineup page's manager page (with tabs of its own) has been open.
	[Fact]
	public void FullInventoryOpensAfterTheManagerPage()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3", "click " + LineUp + "TeamManagerBtn", "wait 2",
			"click Anchor/BottomPanel/EntryBtn", "wait 2", "click Anchor/EntryPanel(Clone)/InvenAllBtn", "wait 2");
		Assert.Matches("InvenAllUI\\(Clone\\)/m_InventoryCount \"Cards \\( \\d+  / \\d+ \\)\"", tree);
	}

	const int CardBox = 3000007, SilverCardBox = 3000008;

	// Buys that many of the shop item page's product in that slot, one at a time (a coach box opens as it is bought,
	// with no notice to close).
	void Buy(string slot, int count, bool notice = true)
	{
		m_Game.Home();
		m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/ItemBtn", "wait 2");
		for (int i = 0; i < count; i++)
		{
			m_Game.Play("click Anchor/MainPanel/ShopList/Grid/" + slot + "/SelectBtn", "wait 1", "click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2");
			if (notice)
			{
				m_Game.Play("click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2");
			}
		}
		m_Game.Home();
	}

	// Cards as a player gets them: card boxes bought in the shop's item page (the box's slot; 1000 gold each), then
	// opened in the inventory. Returns the new inventory cards.
	PlayerCard[] BuyCards(int box, int count)
	{
		uint[] before = Inventory().Select(k => k.GetUniqueID()).ToArray();
		BuyAndOpen(box, count);
		return Inventory().Where(k => !before.Contains(k.GetUniqueID())).ToArray();
	}

	// Buys card boxes in the shop's item page and opens them in the inventory (main menu -> Inventory).
	void BuyAndOpen(int box, int count)
	{
		Buy(box == CardBox ? "ShopSlot_2" : "ShopSlot_3", count);
		m_Game.Play("click Anchor/MainMenuPanel/InventoryBtn", "wait 2");
		for (int i = 0; i < count; i++)
		{
			// The box's use button (the slots share one name), then open one.
			UICamera.Notify(System.Array.Find(GameObject.Find("InventoryItemList_Grid").GetComponentsInChildren<ItemInvenListItem>(),
				item => item.m_Item.ItemUID == box).m_UseBtn.gameObject, "OnClick", null);
			m_Game.Play("wait 1", "click Anchor/InventoryPanel/lessTenPopup/m_OneButton", "wait 2");
		}
		m_Game.Home();
	}

	static PlayerCard[] Inventory()
	{
		PlayerCard[] pitchers;
		Team.GetInvenPitcherCardList(out pitchers, true);
		return InventoryBatters().Concat(pitchers).ToArray();
	}

	static PlayerCard[] InventoryBatters()
	{
		PlayerCard[] cards;
		Team.GetInvenBatterCardList(out cards, true);
		return cards;
	}

	const string Enchant = "Anchor/EnchantPanel(Clone)/", Upgrade = "Anchor/UpgradePanel(Clone)/";

	// A page from the main menu's My Team buttons on that side's tab, its card panel showing the inventory (the panel's
	// sort bar: the roster list's choice).
	void InventoryPage(string button, string side)
	{
		const string Sort = "Anchor/CardInvenPanel/m_SortGroup/";
		m_Game.Play("click Anchor/MyTeamMenuPanel/" + button, "wait 3", "click " + side, "wait 1",
			"click " + Sort + "m_RosterButton", "click " + Sort + "m_RosterGroup/InvenBtn", "wait 1");
	}

	// Jobs 41 and 42: a silver card bought in the shop is trained with two bronze ones (GameCommonTBL: 100 experience
	// each, a silver gauge of 200): the materials go and the full gauge gives a training point, which the enchant popup
	// puts into a stat. The card is then a master (one point for silver): the rank-up page, which refused it before,
	// takes it, and a rank-up paid in gold and stars (BRuleMixUp: 1000 and 5, one time in two) makes it the player's
	// gold card, its training kept, or fails, counted.
	[Fact]
	public void TrainingRaisesAStatAndTheMasterCardRanksUp()
	{
		uint silver = BuyCards(SilverCardBox, 1)[0].GetUniqueID();
		uint[] bronze = BuyCards(CardBox, 2).Select(k => k.GetUniqueID()).ToArray();
		string side = TopPanel + (IsPitcher(silver) ? "m_PitcherBtn" : "m_BatterBtn");
		InventoryPage("RankUpBtn", side);
		Assert.Equal(INVENCARDSTATE.DISABLE, Scene.m_SceneUI.m_UpgradeUI.m_InvenPanel.getState(Team.GetPlayerCardtoUID(silver)));

		m_Game.Home();
		InventoryPage("TrainingBtn", side);
		m_Game.Play("click " + Slot(silver), "wait 1", "click " + Enchant + "EnchantStartButton", "wait 1");
		foreach (uint uid in bronze)
		{
			// A material may be of the other side: its tab lists it.
			m_Game.Play("click " + TopPanel + (IsPitcher(uid) ? "m_PitcherBtn" : "m_BatterBtn"), "wait 1");
			m_Game.Play("click " + Slot(uid), "wait 1");
		}
		m_Game.Play("click " + Enchant + "matSelect_Btn", "wait 2");
		Assert.DoesNotContain(Inventory(), k => bronze.Contains(k.GetUniqueID()));
		Assert.Equal(1, Team.GetPlayerCardtoUID(silver).GetCurrentStatPoint());
		m_Game.Play("click " + Enchant + "Enchant_Btn", "wait 1", "click " + Enchant + "m_PopUp/BtnGroup1/ability_Btn",
			"click " + Enchant + "m_PopUp/Enchant_PopUp_OkBtn", "wait 2");
		Assert.Equal(1, Team.GetPlayerCardtoUID(silver).GetCurrentEnchant());
		Assert.Equal(0, Team.GetPlayerCardtoUID(silver).GetCurrentStatPoint());

		m_Game.Home();
		InventoryPage("RankUpBtn", side);
		m_Game.Play("click " + Slot(silver), "wait 1", "click " + Upgrade + "m_UpgradeStartBtn", "wait 1");
		// One try (gold is short in the tests' one account): a success or a failure, each paid.
		int gold = Gold;
		m_Game.Play("click " + Upgrade + "UpgradeMaterial_Group/Upgrade_Fill_Btn", "wait 1", "click " + Upgrade + "Upgrade_Gold_Btn", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 3");
		Assert.Equal(gold - 1000, Gold);
		PlayerCard card = Team.GetPlayerCardtoUID(silver);
		Assert.True(card.GetKind() == PLAYERCARD_KIND.GOLDEN || card.GetKind() == PLAYERCARD_KIND.SILVER && card.GetRankupAttemptsCount() == 1);
		Assert.Equal(1, card.GetCurrentEnchant());
		// The first try since the page opened shows its result: the text and the card.
		string result = m_Game.Play("wait 1");
		Assert.Matches("CardLevelUpEffect\\(Clone\\)/m_Label \"Rank up (failed\\.|successful!)\"", result);
		Assert.Contains("CardLevelUpEffect(Clone)/CardPos/PlayerCard_L(Clone)/m_PlayerName", result);
		// The result is closed; then the home button leaves the screen (after a failure, its first press
		// leaves the rank-up's sub-page).
		string tree = m_Game.Play("wait 3", "click Anchor/CardLevelUpEffect(Clone)/m_BtnGroup/CloseBtn",
			"wait 1", "click Anchor/BottomPanel/HomeBtn", "wait 3");
		if (card.GetKind() == PLAYERCARD_KIND.SILVER)
		{
			tree = m_Game.Play("click Anchor/BottomPanel/HomeBtn", "wait 3");
		}
		Assert.Contains("PageTitle \"Main Menu\"", tree);
	}

	const string Mix = "Anchor/MixPanel(Clone)/", Offers = "Anchor/CardMixEffect(Clone)/";

	static int Gold
	{
		get { return GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint; }
	}

	// Job 43: three cards bought in the shop are traded (the trade button, the option popup's OK, the confirmation) for
	// one of the four cards offered, which joins the inventory; with two cards picked the trade button opens nothing.
	[Fact]
	public void TradeGivesThreeCardsForOneOfTheOffers()
	{
		uint[] uids = BuyCards(CardBox, 3).Select(k => k.GetUniqueID()).ToArray();
		m_Game.Play("click Anchor/MyTeamMenuPanel/TradeBtn", "wait 3");
		int gold = Gold;
		foreach (uint uid in uids)
		{
			if (uid == uids[2])
			{
				Assert.DoesNotContain("MixOptionPopUp(Clone)/OkBtn", m_Game.Play("click " + Mix + "m_TradeBtn", "wait 1"));
			}
			m_Game.Play("click " + Mix + (IsPitcher(uid) ? "TopToggle0" : "TopToggle1"), "wait 1");
			m_Game.Play("click " + Slot(uid), "wait 1");
		}
		m_Game.Play("click " + Mix + "m_TradeBtn", "wait 1", "click " + Mix + "MixOptionPopUp(Clone)/OkBtn", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		// BRuleMix: three bronze cards (trade value 9) cost 1000 gold.
		Assert.Equal(gold - 1000, Gold);
		Assert.DoesNotContain(Inventory(), k => uids.Contains(k.GetUniqueID()));
		int[] offers = GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_TradePlayer.ToArray();
		int before = Inventory().Length;
		m_Game.Play("click " + Offers + "AllOkButton", "wait 1", "click " + Offers + "m_CardPos0/PlayerCard_L(Clone)",
			"click " + Offers + "SelecButton", "wait 2", "click " + Offers + "OkButton");
		Assert.Equal(before + 1, Inventory().Length);
		Assert.Contains(Inventory(), k => k.GetCardID() == offers[0]);
	}

	// Job 44: the team deck page lists the decks; the starter deck (one bronze card or better), the list's first row, is
	// picked and applied: its name and its bonuses (BTeamDeckTBL: control and velocity +5) shown, the server told.
	[Fact]
	public void TeamDeckAppliesTheStarterDeck()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3", "click Anchor/LineUpPanel/TeamDeckBtn", "wait 2");
		Assert.Contains("TeamDeckList_Item_Value \"Starter Deck\"", tree);
		const string Deck = "Anchor/LineUpPanel/TeamDeckUI(Clone)/";
		tree = m_Game.Play("click " + Deck + "m_TeamDeckGrid/TeamDeckList_Item(Clone)", "wait 1", "click " + Deck + "m_TeamDeckOkBtn", "wait 1");
		Assert.Equal(1, Team.m_TeamDeckManager.GetCurAppliedTeamDeck());
		Assert.Matches("TeamDeck_Current \"[^\"]*Starter Deck\"", tree);
		Assert.Contains("TeamDeck_Info1 \"Control\"", tree);
		Assert.Contains("TeamDeck_value1 \"+5\"", tree);
	}

	// Job 45: three coach items (coach boxes bought in the shop with stars open as they are bought) are mixed on the
	// trade page's coach tab (the trade button, the coach option popup's OK, the confirmation); the coach item picked
	// from the four offered joins the coach inventory.
	[Fact]
	public void CoachItemsMixIntoOneOfTheOffers()
	{
		int coaches = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();
		Buy("ShopSlot_4", 3, false);
		Assert.Equal(coaches + 3, GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount());
		coaches += 3;
		m_Game.Play("click Anchor/MyTeamMenuPanel/TradeBtn", "wait 3", "click " + Mix + "TopToggle2", "wait 1");
		string[] slots = Object.FindObjectsOfType(typeof(CoachInvenItem)).Cast<CoachInvenItem>()
			.Where(i => i.mInvenData != null && i.mInvenData.ItemUID == 6000001 && i.gameObject.activeInHierarchy).Take(3).Select(i => PathOf(i.transform)).ToArray();
		foreach (string slot in slots)
		{
			m_Game.Play("click " + slot);
		}
		m_Game.Play("click " + Mix + "m_TradeBtn", "wait 1", "click " + Mix + "CoachMixOptionPopup(Clone)/OkBtn", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		Assert.Equal(coaches - 3, GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount());
		m_Game.Play("click " + Offers + "AllOkButton", "wait 1", "click " + Offers + "m_CardPos0/CoachCard_L(Clone)",
			"click " + Offers + "SelecButton", "wait 2", "click " + Offers + "OkButton");
		Assert.Equal(coaches - 2, GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount());
	}
}
