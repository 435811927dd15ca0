using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 46-54: the shop, purchases, inventory, mail box, missions, collection, friends, options and the menu
// tutorials, each from the main menu as a player reaches it.
[Collection("Game")]
public class ShopTests
{
	readonly Game m_Game;

	public ShopTests(Game game)
	{
		m_Game = game;
	}

	// Job 46: main menu -> Shop -> the item page lists the products on sale; buying one with gold takes its price
	// and puts the item in the inventory.
	[Fact]
	public void BuyingAnItemWithGoldPutsItInTheInventory()
	{
		m_Game.Home();
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/ItemBtn", "wait 2");
		Assert.Contains("ShopSlot_1/Pay/Normal/Price \"500\"", tree);
		tree = m_Game.Play("click Anchor/MainPanel/ShopList/Grid/ShopSlot_1/SelectBtn", "wait 1",
			"click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2");
		Assert.Contains("The purchase is complete.", tree);
		Assert.Equal(gold - 500, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		Assert.Equal(1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000005));
		m_Game.Play("click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2", "click Anchor/MainPanel/HomeBtn", "wait 2");
	}

	// Jobs 50 and 49: main menu -> Mission lists the day's missions with the progress counted so far; the visit
	// mission is done, and claiming it sends its reward to the mail box; main menu -> Mail lists that mail, and
	// keeping it adds the gold.
	[Fact]
	public void MissionRewardComesByMail()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/MissionBtn", "wait 2");
		Assert.Contains("Slot_0/Title \"Daily visit\"", tree);
		Assert.Contains("Slot_0/Count \"1 / 1\"", tree);
		Assert.Contains("Slot_1/Count \"0 / 1\"", tree);
		int mails = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_NewMailCount;
		tree = m_Game.Play("click Anchor/MainUI/List/Grid/Slot_0/RewardBtn/ActiveBtn", "wait 2");
		Assert.Contains("ReceivePopup/Frame/ItemInfo/Title \"300 Gold\"", tree);
		Assert.Equal(mails + 1, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_NewMailCount);

		m_Game.Home();
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		tree = m_Game.Play("click Anchor/MainMenuPanel/MailBtn", "wait 2");
		string message = System.Array.Find(tree.Split('\n'), l => l.EndsWith("/Message \"Daily mission reward: Daily visit\""));
		Assert.NotNull(message);
		tree = m_Game.Play("click " + message.Substring(0, message.LastIndexOf("/Message")) + "/KeepBtn/ActiveBtn", "wait 2");
		Assert.Contains("ReceivePopup/Frame/ItemInfo/Title \"You received 300 Gold ", tree);
		Assert.Equal(gold + 300, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		Assert.Contains("CurGold \"" + (gold + 300).ToString("N0") + "\"", tree);
		m_Game.Home();
	}

	// Job 48: a card box bought in the shop waits in the inventory (main menu -> Inventory); using it opens it
	// into a new player card in the batter or pitcher inventory.
	[Fact]
	public void CardBoxOpensIntoAPlayerCard()
	{
		m_Game.Home();
		m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/ItemBtn", "wait 2");
		m_Game.Play("click Anchor/MainPanel/ShopList/Grid/ShopSlot_2/SelectBtn", "wait 1",
			"click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2", "click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2");
		int cards = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex()
			+ GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();

		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/InventoryBtn", "wait 2");
		Assert.Matches("ItemInvenSlotA\\(Clone\\)(\\[\\d+\\])?/m_ItemName \"Player Card Box\"", tree);
		// The box's use button (the slots share one name).
		UICamera.Notify(System.Array.Find(GameObject.Find("InventoryItemList_Grid").GetComponentsInChildren<ItemInvenListItem>(),
			i => i.m_Item.ItemUID == 3000007).m_UseBtn.gameObject, "OnClick", null);
		tree = m_Game.Play("wait 1", "click Anchor/InventoryPanel/lessTenPopup/m_OneButton", "wait 2");
		Assert.DoesNotContain("Player Card Box", tree);
		Assert.Equal(0, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000007));
		Assert.Equal(cards + 1, GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex()
			+ GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex());
		m_Game.Home();
	}

	// Job 51: the main menu's collection list records the team's cards that fill a collection; main menu ->
	// Collection shows that set full, and tapping it takes its reward (gold and stars; its item comes by mail).
	[Fact]
	public void FullCollectionGivesItsReward()
	{
		m_Game.Home();
		PersonalData account = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData;
		int gold = account.m_nPoint, stars = account.m_nCash;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/CollectionBtn", "wait 2");
		Assert.Contains("CollectionButton(Clone)/m_CollectionInfomationLabel \"City 16 stars\"", tree);
		Assert.Contains("CollectionButton(Clone)/m_PercentLabel \"100%\"", tree);
		tree = m_Game.Play("click Anchor/CollectionScene/m_collectionUI/m_List/m_Grid/CollectionButton(Clone)", "wait 2");
		Assert.Contains("m_RewardPopup/m_GoldValue \"1000\"", tree);
		Assert.Contains("m_RewardPopup/m_StarValue \"10\"", tree);
		Assert.Equal(gold + 1000, account.m_nPoint);
		Assert.Equal(stars + 10, account.m_nCash);
		m_Game.Home();
	}

	// Job 53: main menu -> Option -> Settings: turning the music off shows it off; leaving the options saves the
	// settings (GameConfigData.bin) and returns to the main menu.
	[Fact]
	public void MusicSettingIsSavedOnLeavingTheOptions()
	{
		m_Game.Home();
		GameConfigDataDB config = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigDataDB;
		bool muted = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/OptionBtn", "wait 2", "click Anchor/Anchor(BL)/EnvironmentBtn",
			"click Anchor/MainPanel/m_EnvironmentGroup/Toggle0", "wait 1");
		Assert.Contains("m_EnvironmentGroup/ToggleState0 \"" + (muted ? "On" : "Off") + "\"", tree);
		tree = m_Game.Play("click Anchor/MainPanel/HomeBtn", "wait 2");
		Assert.Contains("Anchor/MainMenuPanel/OptionBtn [button]", tree);
		GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute = muted;
		config.ReadData();
		Assert.Equal(!muted, GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute);
	}

	// Job 47: Shop -> Gold page: gold bought with stars (R_PAYMENT_GOLD) is added at once; Shop -> Star page: stars
	// bought with money go to the store, which answers unpaid, so nothing is added.
	[Fact]
	public void GoldIsBoughtWithStarsAndTheStoreAnswersUnpaid()
	{
		m_Game.Home();
		PersonalData account = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData;
		int gold = account.m_nPoint, stars = account.m_nCash;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/GoldBtn", "wait 2",
			"click Anchor/MainPanel/ShopList/Grid/ShopSlot_0/SelectBtn", "wait 1");
		Assert.Contains("PopUp/MoneyPresent/Label \"10 stars for 1,000 gold\"", tree);
		tree = m_Game.Play("click Anchor/MainPanel/PopUp/MoneyPresent/OkBtn", "wait 2");
		Assert.Contains("\"You received 1000 points.\"", tree);
		Assert.Equal(gold + 1000, account.m_nPoint);
		Assert.Equal(stars - 10, account.m_nCash);
		tree = m_Game.Play("click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2", "click Anchor/MainPanel/MenuGroup/StarBtn", "wait 2");
		tree = m_Game.Play("click Anchor/MainPanel/ShopList/Grid/ShopSlot_0/SelectBtn", "wait 1",
			"click Anchor/MainPanel/PopUp/MoneyPresent/OkBtn", "wait 4");
		Assert.Contains("\"The purchase could not be completed.\"", tree);
		Assert.Equal(stars - 10, account.m_nCash);
		m_Game.Home();
	}

	// Job 54: the main menu shows the tutorial hall (each tutorial with its reward) once a day; its recruit tutorial
	// walks through the shop's card pack, its card reveal (the tutorial goes on when the reveal's animation ends) and
	// its reward, back to the hall; closing the hall with "not today" ticked keeps it closed on the next visits
	// (TutorialDB keeps the day).
	[Fact]
	public void TutorialHallTickedOffStaysClosedToday()
	{
		m_Game.Home();
		string tree = m_Game.Play("wait 1");
		Assert.Contains("Anchor/TutorialPopUp/TutorialGroup/Tutorial_Recruit/Button [button]", tree);
		Assert.Contains("Anchor/TutorialPopUp/RewardGroup/0_Reward/Item/Label \"1,000 Gold\"", tree);
		// The reward the hall shows next: the row for the tutorials finished before (another test may have finished one).
		string next = "Anchor/TutorialPopUp/RewardGroup/" + Singlton<TutoManager>.I.m_RewardCount + "_Reward/Item/Label ";
		next = tree.Substring(tree.IndexOf(next) + next.Length).Split('\n')[0];
		if (tree.Contains("CommonDlg_Icon(Clone)/Icon_Frame/Icon_ConfirmBtn [button]"))
		{
			m_Game.Play("click Anchor/CommonDlg_Icon(Clone)/Icon_Frame/Icon_ConfirmBtn");
		}
		tree = m_Game.Play("click Anchor/TutorialPopUp/TutorialGroup/Tutorial_Recruit/Button", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 3", "click Anchor/Tutorial/00_Tutorial_BalloonBC",
			"click Anchor/Tutorial/01_Tutorial_BalloonBC", "click Anchor/Tutorial/02_Tutorial_BalloonBC", "click Anchor/Tutorial/03_Tutorial_Touch",
			"wait 3", "click Anchor/Tutorial/04_Tutorial_BalloonTL", "click Anchor/Tutorial/05_Tutorial_BalloonTL",
			"click Anchor/Tutorial/06_Tutorial_Touch", "wait 1", "click Anchor/Tutorial/07_Tutorial_Touch", "wait 3");
		Assert.Contains("Anchor/Tutorial/09_Tutorial_Touch [button]", tree);
		tree = m_Game.Play("click Anchor/Tutorial/09_Tutorial_Touch", "wait 3");
		Assert.Contains("m_CardOpenEffect/CardEffectItem(Clone)/AnimResult/PlayerCard_L(Clone)/m_PlayerName", tree);
		tree = m_Game.Play("click Anchor/Tutorial/10_Tutorial_BalloonBC", "wait 2");
		Assert.Contains("Anchor/RewardInfoPopUp/Desc_1 " + next, tree);
		tree = m_Game.Play("click Anchor/RewardInfoPopUp/OkBtn", "wait 3");
		Assert.False(Singlton<TutoManager>.I.GetActive());
		Assert.Contains("Anchor/TutorialPopUp/TutorialGroup/Tutorial_Recruit/Button [button]", tree);
		tree = m_Game.Play("click Anchor/TutorialPopUp/CheckBox", "click Anchor/TutorialPopUp/CloseBtn",
			"click Anchor/MainMenuPanel/OptionBtn", "wait 2");
		tree = m_Game.Home();
		Assert.Contains("Anchor/MainMenuPanel/ShopBtn [button]", tree);
		Assert.DoesNotContain("Anchor/TutorialPopUp/", tree);
	}

	// Job 52: main menu -> Friends lists the friends (of the most the table allows) and the friendship
	// points; the add tab searches teams by name: a name no other team has is not found.
	[Fact]
	public void FriendSearchFindsNoOtherTeamOfThatName()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/HiveFriendBtn", "wait 2");
		Assert.Matches("Anchor/HiveFriendPanel/m_FCount \"\\[8c8c8c\\]Friends   \\[ffab00\\]\\d+ / 50\"", tree);
		tree = m_Game.Play("click Anchor/HiveFriendPanel/m_DefGroup/AddTab", "wait 1",
			"type Anchor/HiveFriendPanel/m_SearchFriendGroup/m_Input Nobody", "click Anchor/HiveFriendPanel/m_SearchFriendGroup/SearchBtn",
			"wait 2");
		Assert.Contains("Ok_Desc \"No team of that name was found.\"", tree);
		m_Game.Play("click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2", "click Anchor/HiveFriendPanel/m_HomeButton", "wait 2");
	}

	// Job 46: Shop -> Player page: a card pack bought shows its card face down; "open all" turns it over; "one more"
	// buys the pack again at its one-more price (it was free); close takes the reveal away, back to the shop's list.
	[Fact]
	public void CardRevealOpensAllAndCloses()
	{
		m_Game.Home();
		PersonalData account = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/PlayerBtn", "wait 2",
			"click Anchor/MainPanel/ShopList/Grid/ShopSlot_0/SelectBtn", "wait 1", "click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 3");
		Assert.Contains("m_CardOpenEffect/m_AllOpenBtn [button]", tree);
		tree = m_Game.Play("click Anchor/MainPanel/m_CardOpenEffect/m_AllOpenBtn", "wait 3");
		Assert.Contains("m_CardOpenEffect/CardEffectItem(Clone)/AnimResult/PlayerCard_L(Clone)/m_PlayerName", tree);
		// A pack bought again is paid again; with too little gold (or room for its cards) a popup says so instead.
		int gold = account.m_nPoint;
		tree = m_Game.Play("click Anchor/MainPanel/m_CardOpenEffect/m_ShopOneMoreBuy/ButtonInfo/OneMore", "wait 3");
		if (tree.Contains("m_CardOpenEffect/m_AllOpenBtn [button]"))
		{
			m_Game.Play("click Anchor/MainPanel/m_CardOpenEffect/m_AllOpenBtn", "wait 3");
			Assert.Equal(gold - 1000, account.m_nPoint);
		}
		else
		{
			Assert.Equal(gold, account.m_nPoint);
			m_Game.Play("click Anchor/" + (tree.Contains("CommonDlg_OkCancel(Clone)") ? "CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_Cancel"
				: "CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2"));
		}
		tree = m_Game.Play("click Anchor/MainPanel/m_CardOpenEffect/m_CloseBtn", "wait 1");
		Assert.DoesNotContain("m_CardOpenEffect", tree);
		Assert.Contains("ShopList/Grid/ShopSlot_0/SelectBtn [button]", tree);
		m_Game.Play("click Anchor/MainPanel/HomeBtn", "wait 2");
	}

	// Job 46: Shop -> Premium page -> the lucky pull: its refresh, paid in gold, keeps the fixed first card and draws
	// the others anew. (Its pick, paid in stars, is left to a player by hand: the tests' stars go to other jobs.)
	[Fact]
	public void LuckyPullRefreshRedrawsTheCardsNotFixed()
	{
		const string Pull = "Anchor/LuckyPullEffect(Clone)/m_LuckyPullEffectItemParent", Name = "/LuckyPullItem(Clone)/AniResult/PlayerCard_L(Clone)/m_PlayerName ";
		m_Game.Home();
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/ShopList/Grid/LuckyPull/Free/OkBtn", "wait 2");
		Func<string, int, string> card = (t, i) => t.Split('\n').First(l => l.StartsWith(Pull + i + Name));
		string fixedCard = card(tree, 0), other = card(tree, 1);
		tree = m_Game.Play("click Anchor/LuckyPullEffect(Clone)/RefreshBtn", "wait 1");
		Assert.Contains("LuckyPull_ChangePopup(Clone)/GoldLabel \"1,000\"", tree);
		tree = m_Game.Play("click Anchor/LuckyPull_ChangePopup(Clone)/OkBtn", "wait 2");
		Assert.Equal(gold - 1000, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		Assert.Equal(fixedCard, card(tree, 0));
		Assert.NotEqual(other, card(tree, 1));
		m_Game.Play("click Anchor/LuckyPullEffect(Clone)/m_closeBtn", "click Anchor/MainPanel/HomeBtn", "wait 2");
	}

	// Jobs 46 and 48: Shop -> Uniform page lists the team uniform; bought, it waits in the inventory's uniform tab,
	// and equipping it there makes it the team's uniform.
	[Fact]
	public void UniformIsBoughtAndEquipped()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/UniformBtn", "wait 2");
		Assert.Contains("ShopList/Grid/ShopSlot_0/Pay/Normal/Price \"1,000\"", tree);
		m_Game.Play("click Anchor/MainPanel/ShopList/Grid/ShopSlot_0/SelectBtn", "wait 1", "click Anchor/MainPanel/PopUp/ItemPresent/1_Btn",
			"wait 2", "click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2", "click Anchor/MainPanel/HomeBtn", "wait 2");
		tree = m_Game.Play("click Anchor/MainMenuPanel/InventoryBtn", "wait 2", "click Anchor/InventoryPanel/InventoryUniform_Btn", "wait 1");
		Assert.Contains("ItemInvenSlotA(Clone)/m_ItemName \"Team Uniform\"", tree);
		Assert.Contains("ItemInvenSlotA(Clone)/m_UnifromTimeLabel \"30 days left\"", tree);
		tree = m_Game.Play("click Anchor/InventoryPanel/m_InventoryUniformGroup/InventoryUniformList/InventoryUniformList_Grid/ItemInvenSlotA(Clone)/m_EquipBtn",
			"wait 2");
		Assert.Contains("m_InventoryUniformGroup/m_UniformName \"Team Uniform\"", tree);
		Assert.NotEqual(0u, GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform((byte)ItemInfo.E_ITEM_CATEGORY.E_UNIFORM));
		m_Game.Home();
	}

	// Job 48: with a uniform equipped (two bought, one equipped) the inventory's uniform tab opens again with the
	// equipped one's stats, lists the spares, deletes one and takes the equipped one off.
	[Fact]
	public void UniformTabDeletesASpareAndTakesTheUniformOff()
	{
		const string Group = "Anchor/InventoryPanel/m_InventoryUniformGroup/", Row = Group + "InventoryUniformList/InventoryUniformList_Grid/ItemInvenSlotA(Clone)/";
		string[] buy = { "click Anchor/MainPanel/ShopList/Grid/ShopSlot_0/SelectBtn", "wait 1", "click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2",
			"click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2" };
		string[] tab = { "click Anchor/MainMenuPanel/InventoryBtn", "wait 2", "click Anchor/InventoryPanel/InventoryUniform_Btn", "wait 1" };
		m_Game.Home();
		m_Game.Play(new[] { "click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/UniformBtn", "wait 2" }.Concat(buy).Concat(buy)
			.Concat(new[] { "click Anchor/MainPanel/HomeBtn", "wait 2" }).Concat(tab).Concat(new[] { "click " + Row + "m_EquipBtn", "wait 2" }).ToArray());
		m_Game.Home();
		string tree = m_Game.Play(tab);
		Assert.Contains(Group + "m_UniformAbility0 \"Power\"", tree);
		Func<string, int> spares = t => t.Split('\n').Count(l => l.EndsWith("/m_ItemName \"Team Uniform\""));
		int before = spares(tree);
		tree = m_Game.Play("click " + Row + "m_DeleteButtom", "wait 1", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		Assert.Equal(before - 1, spares(tree));
		m_Game.Play("click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2", "click " + Group + "m_UniformReleaseBtn", "wait 2");
		Assert.Equal(0u, GlobalData.GetLevelManager().m_MyItemManager.GetEquipUniform((byte)ItemInfo.E_ITEM_CATEGORY.E_UNIFORM));
		m_Game.Home();
	}

	// Jobs 48 and 24: a second player (its own account) with a league set up buys the team reset on the shop's item
	// page and uses it from the inventory's reset tab: team creation keeps the name and takes a club, and League
	// opens the intro again, as the league ended with the team; a new league is set up.
	[Fact]
	public void TeamResetBoughtInTheShopEndsTheLeague()
	{
		const string Slot = "Anchor/InventoryPanel/InventoryFixItemGroup/InventoryFixItemList/InventoryFixItemList_Grid/ItemInvenSlotB(Clone)[2]/";
		string[] league = { "click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/SeaSonBtn", "wait 3", "tree",
			"click Anchor/IntroPanel/NextBtn", "wait 2", "click Anchor/MainPanel/EasyBtn", "click Anchor/MainPanel/ProgressBtn", "wait 1",
			"click Anchor/MainPanel/CompletePopup/OnOkBtn", "wait 10", "tree" };
		string shown = Game.RunHost("", Login("Delta").Concat(league).Concat(new[] { "click Anchor/HomeBtn", "wait 3",
			"click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/ItemBtn", "wait 2",
			"click Anchor/MainPanel/ShopList/Grid/ShopSlot_7/SelectBtn", "wait 1", "click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2",
			"click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2", "click Anchor/MainPanel/HomeBtn", "wait 2", "click Anchor/MainMenuPanel/InventoryBtn",
			"wait 2", "click Anchor/InventoryPanel/InventoryFixItem_Btn", "wait 1", "tree", "click " + Slot + "_UseBtn", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 5", "click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"click GameManager/m_SceneUI/m_NextBtn", "wait 1", "click Anchor/TeamCreatePopUp/OkBtn", "wait 3",
			"click GameManager/m_SceneUI/m_TeamCreateCompleteGroup/OkBtn", "wait 5" }).Concat(league).ToArray(),
			"GAME_DATA_PATH=" + Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"))).Shown;
		Assert.Contains(Slot + "_ItemName \"Team Reset\"", shown);
		Assert.Contains(Slot + "_MultiplyLabel \"x 1\"", shown);
		string again = shown.Substring(shown.LastIndexOf("clicked Anchor/TeamCreatePopUp/OkBtn"));
		Assert.Contains("Anchor/IntroPanel/NextBtn [button]", again);
		Assert.Contains("Anchor/MainPanel/VsLabel \"Play\"", again.Substring(again.LastIndexOf("clicked Anchor/MainPanel/CompletePopup/OnOkBtn")));
	}

	// A second player's client: the host with its own data folder, against the same server, runs the commands and quits.
	internal static void SecondClient(string data, params string[] commands)
	{
		Game.RunHost("", commands, "GAME_DATA_PATH=" + data);
	}

	// The README's way from the logo to the main menu, for a new account of that team name (none for one that has a team).
	internal static string[] Login(string teamName)
	{
		string[] login = { "wait 20", "click Anchor/mainPanel/m_LoginGroup/m_GuestLoginBtn", "wait 1", "click Anchor/mainPanel/GuestLoginPopup/OkBtn", "wait 10",
			"click Anchor/Touch", "wait 5" };
		return teamName == null ? login : login.Concat(new[] { "click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"type GameManager/m_SceneUI/m_TeamSelectGroup/m_TeamName " + teamName, "click GameManager/m_SceneUI/m_TeamSelectGroup/DuplicationBtn",
			"wait 2", "click GameManager/m_SceneUI/m_NextBtn", "wait 1", "click GameManager/m_SceneUI/m_countryGroup/Btn_NA",
			"click GameManager/m_SceneUI/m_NextBtn", "wait 1", "click GameManager/m_SceneUI/m_countryGroup/Page2/NA_DragablePanel/grid/Item1/Btn_1",
			"click GameManager/m_SceneUI/m_NextBtn", "wait 1", "click Anchor/TeamCreatePopUp/OkBtn", "wait 3",
			"click GameManager/m_SceneUI/m_TeamCreateCompleteGroup/OkBtn", "wait 5" }).ToArray();
	}

	// Job 52: a second player (a second client) finds the team by its name and asks to be friends; the request waits in
	// the Requests tab, and accepting it there makes a friend row, whose send button gives that friend a friend point gift
	// (the sender's points go up) and whose receive button takes the gift the friend sent back.
	[Fact]
	public void FriendRowSendsAndReceivesFriendPoints()
	{
		const string Panel = "Anchor/HiveFriendPanel/", Row = Panel + "m_GameFriendGroup/m_Grid/GameFriendListItem(Clone)/";
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		SecondClient(data, Login("Bravo").Concat(new[] { "click Anchor/MainMenuPanel/HiveFriendBtn", "wait 2", "click " + Panel + "m_DefGroup/AddTab",
			"wait 1", "type " + Panel + "m_SearchFriendGroup/m_Input Aces", "click " + Panel + "m_SearchFriendGroup/SearchBtn", "wait 2",
			"click " + Panel + "m_SearchFriendGroup/m_Grid/RecommedFriendListItem(Clone)", "wait 2", "click " + Panel + "m_DetailGroup/RequestBtn",
			"wait 1", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2" }).ToArray());
		m_Game.Home();
		PersonalData account = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData;
		string tree = m_Game.Play("click Anchor/MainMenuPanel/HiveFriendBtn", "wait 2", "click " + Panel + "m_DefGroup/RequestTab", "wait 2");
		Assert.Contains("ReceiveInvitationListItem(Clone)/Name \"Bravo\"", tree);
		tree = m_Game.Play("click " + Panel + "m_ReceiveInvitationGroup/m_Grid/ReceiveInvitationListItem(Clone)", "wait 2");
		Assert.Contains(Panel + "m_DetailGroup/YesBtn [button]", tree);
		Assert.DoesNotContain(Panel + "m_DetailGroup/RequestBtn", tree);
		tree = m_Game.Play("click " + Panel + "m_DetailGroup/YesBtn", "wait 2", "click " + Panel + "m_DefGroup/FriendListTab", "wait 2");
		Assert.Contains(Row + "m_TeamName \"Bravo\"", tree);
		int points = account.m_FriendPoint;
		tree = m_Game.Play("click " + Row + "m_SendButton", "wait 2");
		Assert.True(account.m_FriendPoint > points);
		Assert.Contains(Panel + "m_FPLabel \"" + account.m_FriendPoint + "\"", tree);

		SecondClient(data, Login(null).Concat(new[] { "click Anchor/MainMenuPanel/HiveFriendBtn", "wait 2", "click " + Row + "m_SendButton", "wait 2" }).ToArray());
		points = account.m_FriendPoint;
		tree = m_Game.Play("click " + Panel + "m_HomeButton", "wait 2", "click Anchor/MainMenuPanel/HiveFriendBtn", "wait 2", "click " + Row + "m_ReciveButton", "wait 2");
		Assert.True(account.m_FriendPoint > points);
		Assert.Contains(Panel + "m_FPLabel \"" + account.m_FriendPoint + "\"", tree);
		m_Game.Home();
	}
}
