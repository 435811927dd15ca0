using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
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

	// Job 40: the optimizer fills each fielder's slot with a batter of that position; on the roster page a card is
	// locked and a bought card takes a lineup card's place.
	[Fact]
	public void RosterOptimizesLocksAndSwapsWithTheInventory()
	{
		m_Game.Home();
		m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3", "click " + TopPanel + "m_BatterBtn", "wait 1",
			"click " + LineUp + "AutoBtn", "wait 1", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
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

	// Job 41: a silver card bought in the shop is trained with a bronze one: the bronze card goes and its experience
	// (GameCommonTBL: 100 for a bronze card) goes to the silver one.
	[Fact]
	public void TrainingFeedsABronzeCardToASilverCard()
	{
		uint silver = BuyCards(SilverCardBox, 1)[0].GetUniqueID();
		uint bronze = BuyCards(CardBox, 1)[0].GetUniqueID();
		bool pitcher = Team.GetPlayerCardtoUID(silver).GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
		// The page opens on the pitchers.
		m_Game.Play("click Anchor/MyTeamMenuPanel/TrainingBtn", "wait 3");
		if (!pitcher)
		{
			m_Game.Play("click " + TopPanel + "m_BatterBtn", "wait 1");
		}
		TeamManagement_EnchantUI training = Scene.m_SceneUI.m_EnchantUI;
		m_Game.Play("click Anchor/CardInvenPanel/InvenBtn", "wait 1");
		training.OnInvenClick(Team.GetPlayerCardtoUID(silver));
		training.OnStartButton();
		// The material may be of the other side: its tab lists it.
		bool pitcherMaterial = Team.GetPlayerCardtoUID(bronze).GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
		m_Game.Play("click " + TopPanel + (pitcherMaterial ? "m_PitcherBtn" : "m_BatterBtn"), "wait 1");
		training.OnMatInvenClick(Team.GetPlayerCardtoUID(bronze));
		m_Game.Play("click Anchor/EnchantPanel(Clone)/matSelect_Btn", "wait 2");
		Assert.Equal(100f, Team.GetPlayerCardtoUID(silver).GetCurrentExp());
		Assert.DoesNotContain(Inventory(), k => k.GetUniqueID() == bronze);
	}

	// Job 43: three cards bought in the shop are traded for one of the four cards offered, which joins the inventory.
	[Fact]
	public void TradeGivesThreeCardsForOneOfTheOffers()
	{
		uint[] uids = BuyCards(CardBox, 3).Select(k => k.GetUniqueID()).ToArray();
		m_Game.Play("click Anchor/MyTeamMenuPanel/TradeBtn", "wait 3");
		TeamManagement_MixUI trade = Scene.m_SceneUI.m_MixUI;
		PlayerCard[] given = uids.Select(uid => Team.GetPlayerCardtoUID(uid)).ToArray();
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		foreach (PlayerCard card in given)
		{
			trade.OnClickPlayerInven(card);
		}
		trade.OnTradeBtn(0);
		m_Game.Play("click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		// BRuleMix: three bronze cards (trade value 9) cost 1000 gold.
		Assert.Equal(gold - 1000, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		Assert.DoesNotContain(Inventory(), k => uids.Contains(k.GetUniqueID()));
		int[] offers = GlobalData.GetLevelManager().m_GameDataStorage.m_TradeData.m_TradePlayer.ToArray();
		int before = Inventory().Length;
		CardMixEffect offered = Scene.m_SceneUI.m_CardMixEffect;
		offered.OnLogo1();
		offered.m_PlayerCardList[0].OnClick();
		offered.SelectBtn();
		m_Game.Play("wait 2");
		Assert.Equal(before + 1, Inventory().Length);
		Assert.Contains(Inventory(), k => k.GetCardID() == offers[0]);
	}

	// Job 42: the rank-up page lists the inventory; a card short of the full enchant of its kind (no master card)
	// can't be picked for a rank-up.
	[Fact]
	public void RankUpRefusesACardThatIsNoMaster()
	{
		uint silver = BuyCards(SilverCardBox, 1)[0].GetUniqueID();
		bool pitcher = Team.GetPlayerCardtoUID(silver).GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER;
		m_Game.Play("click Anchor/MyTeamMenuPanel/RankUpBtn", "wait 3");
		if (!pitcher)
		{
			m_Game.Play("click " + TopPanel + "m_BatterBtn", "wait 1");
		}
		m_Game.Play("click Anchor/CardInvenPanel/InvenBtn", "wait 1");
		Assert.Equal(INVENCARDSTATE.DISABLE, Scene.m_SceneUI.m_UpgradeUI.m_InvenPanel.getState(Team.GetPlayerCardtoUID(silver)));
	}

	// Job 44: the team deck page lists the decks; the starter deck (one bronze card or better) is applied, its name
	// shown, and the server told.
	[Fact]
	public void TeamDeckAppliesTheStarterDeck()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3", "click Anchor/LineUpPanel/TeamDeckBtn", "wait 2");
		Assert.Contains("TeamDeckList_Item_Value \"Starter Deck\"", tree);
		TeamManagement_TeamDeckUI decks = Scene.m_SceneUI.m_LineUpUI.m_TeamDeck;
		decks.onTeamDeckSelect(1);
		decks.OnTeamDeck();
		tree = m_Game.Play("wait 1");
		Assert.Equal(1, Team.m_TeamDeckManager.GetCurAppliedTeamDeck());
		Assert.Matches("TeamDeck_Current \"[^\"]*Starter Deck\"", tree);
	}

	// Job 45: three coach items (coach boxes bought in the shop with stars open as they are bought) are mixed on the
	// trade page's coach tab; the coach item picked from the four offered joins the coach inventory.
	[Fact]
	public void CoachItemsMixIntoOneOfTheOffers()
	{
		int coaches = GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount();
		Buy("ShopSlot_4", 3, false);
		Assert.Equal(coaches + 3, GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount());
		coaches += 3;
		m_Game.Play("click Anchor/MyTeamMenuPanel/TradeBtn", "wait 3");
		TeamManagement_MixUI trade = Scene.m_SceneUI.m_MixUI;
		trade.OnclickCoachButton();
		InvenData[] coachItems;
		GlobalData.GetLevelManager().m_MyItemManager.GetCoachList(out coachItems);
		InvenData[] items = coachItems.Where(i => i != null && i.ItemUID == 6000001).Take(3).ToArray();
		foreach (InvenData item in items)
		{
			trade.OnClickCoachInven(item);
		}
		trade.OnTradeBtn(0);
		m_Game.Play("click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		Assert.Equal(coaches - 3, GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount());
		CardMixEffect offered = Scene.m_SceneUI.m_CardMixEffect;
		offered.OnLogo1();
		offered.m_CoachCardList[0].OnClick();
		offered.SelectBtn();
		m_Game.Play("wait 2");
		Assert.Equal(coaches - 2, GlobalData.GetLevelManager().m_MyItemManager.GetCoachCount());
	}
}
