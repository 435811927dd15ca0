using Xunit;

// Jobs 34-38, the other game modes, each from the main menu as a player reaches it: the battle lobby and match, match
// day, the FA market and the golden ball roulette.
[Collection("Game")]
public class ModesTests
{
	readonly Game m_Game;

	public ModesTests(Game game)
	{
		m_Game = game;
	}

	// Runs the game until it reaches the scene (a match's broadcast plays to its end), at most that long.
	string WaitFor(GameScene scene, int seconds)
	{
		string tree = "";
		for (int i = 0; i < seconds && GlobalData.GetLevelManager().GetCurrentScene() != scene; i++)
		{
			tree = m_Game.Play("wait 1");
		}
		Assert.Equal(scene, GlobalData.GetLevelManager().GetCurrentScene());
		// The scene is named current as its load begins: a moment more lets it show.
		return m_Game.Play("wait 1");
	}

	// Past an intro a scene shows on the first visit only, if it shows.
	string PastIntro(string tree, string nextButton)
	{
		return tree.Contains(nextButton + " [button]") ? m_Game.Play("click " + nextButton, "wait 3") : tree;
	}

	// Job 34: PlayBall, Head2Head: the lobby shows the account's record, its battle tickets (a full stock the first
	// time) and four opponents (AI teams of the client's tables, or the server's other accounts); a new search uses one of the day's free searches; the rank tab ranks it.
	[Fact]
	public void BattleLobbyListsOpponentsAndSearchesAgain()
	{
		m_Game.Home();
		string lobby = PastIntro(m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/Head2HeadBtn", "wait 5"),
			"MainUI/Intro/NextBtn");
		Assert.Matches("MainUI/BattleModeLobbyUI/MyInfo/Record \"\\d+ - \\d+\"", lobby);
		int tickets = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000002);
		Assert.True(tickets > 0);
		Assert.Contains("MainUI/BattleModeLobbyUI/LeagueInfo/Ticket \"Tickets : [e76c00]" + tickets, lobby);
		Assert.Matches("BattleTeamList/Grid/BattleTeamSlot_3/Name \"(?!Aces\")[^\"]+\"", lobby);
		Assert.Contains("MyInfo/SerchCount/Free \"Free searches 3/3\"", lobby);

		string searched = m_Game.Play("click MainUI/BattleModeLobbyUI/MyInfo/SerchBtn/Active", "wait 2");
		Assert.Contains("MyInfo/SerchCount/Free \"Free searches 2/3\"", searched);
		Assert.Matches("BattleTeamList/Grid/BattleTeamSlot_3/Name \"(?!Aces\")[^\"]+\"", searched);

		string rank = m_Game.Play("click MainUI/BattleModeLobbyUI/TopMenu/Rank", "wait 2");
		Assert.Contains("MainUI/BattleModeLobbyUI/RankList/Grid/RankSlot_0/Name \"Aces\"", rank);
		m_Game.Play("click BottomMenuPanel/BottomMenu/HomeBtn", "wait 3");
	}

	// Job 35: an opponent's Match, the ready screen with both lineups, Play Ball: the server starts the match for a
	// battle ticket, and the match scene plays it as the text broadcast to its end; the result scene shows the score,
	// and OK returns to the lobby, where the record and the history hold the game as it was played. Job 46: once the
	// stock is played out, Play Ball offers the shop, whose item page sells a battle ticket for 500 gold, and the match
	// is played with it.
	[Fact]
	public void BattleMatchPlaysToItsResultAndIsRecorded()
	{
		m_Game.Home();
		PastIntro(m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/Head2HeadBtn", "wait 5"), "MainUI/Intro/NextBtn");
		while (GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000002) > 0)
		{
			m_Game.Play("click MainUI/BattleModeLobbyUI/BattleTeamList/Grid/BattleTeamSlot_0/MatchBtn", "wait 3", "click MainUI/BattleModeReady/PlayBallBtn", "wait 5");
			WaitFor(GameScene.BattleMode_ResultScene, 180);
			m_Game.Play("click ResultPanel/OkBtn", "wait 5");
		}
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		string none = m_Game.Play("click MainUI/BattleModeLobbyUI/BattleTeamList/Grid/BattleTeamSlot_0/MatchBtn", "wait 3", "click MainUI/BattleModeReady/PlayBallBtn", "wait 1");
		Assert.Contains("OkCancel_Frame/OkCancel_Desc \"You have no ticket. Go to the shop?\"", none);
		m_Game.Play("click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 3", "click Anchor/MainPanel/ShopList/Grid/ShopSlot_8/SelectBtn", "wait 1",
			"click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2", "click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2");
		Assert.Equal(gold - 500, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		string lobby = m_Game.Play("click Anchor/TopBarGroup/TopBarGroup(TL)/BackBtn", "wait 5");
		Assert.Contains("MainUI/BattleModeLobbyUI/LeagueInfo/Ticket \"Tickets : [e76c00]1(", lobby);
		int[] record = System.Array.ConvertAll(Label(lobby, "MainUI/BattleModeLobbyUI/MyInfo/Record").Split(" - "), int.Parse);
		int tickets = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000002);
		string ready = m_Game.Play("click MainUI/BattleModeLobbyUI/BattleTeamList/Grid/BattleTeamSlot_0/MatchBtn", "wait 3");
		Assert.Contains("MainUI/BattleModeReady/HomeTeam/Name \"Aces\"", ready);
		// The opponent: one of the client's AI teams or another account of the server's.
		Assert.Matches("MainUI/BattleModeReady/AwayTeam/Name \"(?!Aces\")[^\"]+\"", ready);

		string match = m_Game.Play("click MainUI/BattleModeReady/PlayBallBtn", "wait 5");
		Assert.Equal(tickets - 1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000002));
		Assert.Matches("TextBroadCastGroup/(Home|Away)LineUp_bg_Battlemode/BattleModeTeamName \"Aces\"", match);
		Assert.True(GlobalData.GetLevelManager().m_GameDataStorage.m_AINetworkModeSimulationManager.m_TextBroadCast);

		string result = WaitFor(GameScene.BattleMode_ResultScene, 180);
		bool home = Label(result, "ResultPanel/HomeTeamName") == "Aces";
		int mine = int.Parse(Label(result, home ? "ResultPanel/HomeTeamScore" : "ResultPanel/AwayTeamScore"));
		int theirs = int.Parse(Label(result, home ? "ResultPanel/AwayTeamScore" : "ResultPanel/HomeTeamScore"));
		Assert.Equal(mine >= theirs ? "Win" : "Loss", Label(result, "ResultPanel/GameResult"));

		string back = m_Game.Play("click ResultPanel/OkBtn", "wait 5");
		Assert.Equal(GameScene.BattleMode_LobbyScene, GlobalData.GetLevelManager().GetCurrentScene());
		Assert.Equal((mine >= theirs ? record[0] + 1 : record[0]) + " - " + (mine >= theirs ? record[1] : record[1] + 1),
			Label(back, "MainUI/BattleModeLobbyUI/MyInfo/Record"));
		Assert.Contains("BattleTeamList/Grid/BattleTeamSlot_0/MatchBtn/Label \"Match\"", back);
		string history = m_Game.Play("click MainUI/BattleModeLobbyUI/TopMenu/Record", "wait 2");
		Assert.Equal(mine + ":" + theirs, Label(history, "MainUI/BattleModeLobbyUI/RecordList/Grid/RecordSlot_0/Score/OutCome/Point"));
		m_Game.Play("click BottomMenuPanel/BottomMenu/HomeBtn", "wait 3");
	}

	// The text of the label at that path in a tree.
	static string Label(string tree, string path)
	{
		string line = System.Array.Find(tree.Split('\n'), l => l.StartsWith(path + " \""));
		Assert.NotNull(line);
		return line.Substring(path.Length + 2, line.Length - path.Length - 3);
	}

	// Job 36: PlayBall, Match Day: the lobby shows the day's AI opponent (the schedule's) and the account's row with no
	// game yet; Play Ball starts the free game, which the match scene plays as the AI's text broadcast; the result
	// scores the records and reports the game (its players' records: the batters' tab lists them), and the lobby then
	// ranks the account by its points.
	[Fact]
	public void MatchDayGameScoresPointsAndRanksTheTeam()
	{
		m_Game.Home();
		string lobby = PastIntro(m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/MatchDayBtn", "wait 5"),
			"Anchor/MatchIntro(Clone)/NextBtn");
		Assert.Contains("MatchDayPanel/MainGroup/RankingGroup/MyTeam/Name \"Aces\"", lobby);
		Assert.Contains("MatchDayPanel/MainGroup/RankingGroup/MyTeam/Point \"-\"", lobby);
		Assert.Contains("TodayMatchGroup/AwayTeamLogo/TeamRate \"70\"", lobby);
		Assert.Equal(2, Singlton<MatchDayManager>.I.AITeam);

		m_Game.Play("click MatchDayPanel/MainGroup/PlayBallBtn", "wait 5");
		Assert.True(GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_TextBroadCast);
		string result = WaitFor(GameScene.MatchDay_ResultScene, 180);
		Assert.Contains("InningRecordGroup/Info0/Title \"Runs\"", result);
		int points = Singlton<MatchDayManager>.I.point;
		Assert.Contains("Completepoint/Point \"" + points + " POINT\"", result);
		string batters = m_Game.Play("click ResultPanel/GameResultMainGroup/PlayerStatusBtn", "wait 1", "click ResultPanel/PlayerRecordGroup/ToggleBatter",
			"wait 1");
		Assert.Contains("BatterListGroup/BatterListPanel/Grid/PlayerRecordListItem(Clone)/Name", batters);
		m_Game.Play("click ResultPanel/PlayerRecordGroup/ExitBtn", "wait 1");

		string ranked = m_Game.Play("click ResultPanel/GameResultMainGroup/OkBtn", "wait 5");
		Assert.Contains("RankingGroup/List/Grid/Rank_1/Name \"Aces\"", ranked);
		Assert.Contains("RankingGroup/List/Grid/Rank_1/Point \"" + points.ToString("N0") + "\"", ranked);
		Assert.Contains("RankingGroup/MyTeam/Rank \"1\"", ranked);
		m_Game.Play("click MatchDayPanel/BackBtn", "wait 3");
	}

	// Job 36: the match day lobby's own row opens the team's lineup (ranked or not): its batter tab lists the batters,
	// and its team button opens team management.
	[Fact]
	public void MatchDayOwnRowShowsTheLineup()
	{
		m_Game.Home();
		PastIntro(m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/MatchDayBtn", "wait 5"),
			"Anchor/MatchIntro(Clone)/NextBtn");
		string lineup = m_Game.Play("click MatchDayPanel/MainGroup/RankingGroup/MyTeam", "wait 2", "click MatchDayPanel/LineUpPopup/Batter_Btn", "wait 1");
		Assert.Contains("MatchDayPanel/LineUpPopup/LineupTeamName \"Aces\"", lineup);
		Assert.Contains("MatchDayPanel/LineUpPopup/BatterGroup/BattercardPos2/PlayerCard_s(Clone)/m_PlayerName", lineup);
		m_Game.Play("click MatchDayPanel/LineUpPopup/TeamManagerBtn", "wait 3");
		Assert.Equal(GameScene.TeamManagementScene, GlobalData.GetLevelManager().GetCurrentScene());
	}

	// Job 37: FA: the market's eight players with their prices; the bid popup shows the player's height in feet and
	// inches; a bid above the current price makes the account the top bidder and pays its stars.
	[Fact]
	public void FaBidMakesTheTopBidAndPaysStars()
	{
		m_Game.Home();
		int stars = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash;
		string market = m_Game.Play("click Anchor/MainMenuPanel/FaPostingBtn", "wait 3");
		Assert.Contains("MainPanel/CardList/CardList_Grid/Card_7/NowPrice/Price \"45\"", market);
		Assert.Contains("MainPanel/RemainTime \"Closes in ", market);

		string popup = m_Game.Play("click MainPanel/CardList/CardList_Grid/Card_1/BidButton", "wait 2");
		Assert.Matches("MainPanel/BidPopUp/Detail_Val/PersonVal_5 \"[56]`([0-9]|1[01])\"\"", popup);
		string bid = m_Game.Play("click MainPanel/BidPopUp/Frame/OkButton", "wait 1", "click MainPanel/BidCalcPopUp/Frame/Calc2",
			"click MainPanel/BidCalcPopUp/Frame/Calc0", "click MainPanel/BidCalcPopUp/Frame/OkButton", "wait 2");
		Assert.Contains("MainPanel/OkPopUpTitle/Frame/Title \"Bid placed\"", bid);
		Assert.Equal(stars - 20, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash);

		string card = m_Game.Play("click MainPanel/OkPopUpTitle/Frame/OkButton", "wait 2");
		Assert.Contains("Card_1/BidSuccess/Label \"Top bidder\"", card);
		Assert.Contains("Card_1/NowPrice/Price \"20\"", card);
		m_Game.Play("click MainPanel/HomeButton", "wait 3");
	}

	// Job 37: a top bid on a card, then the market's day moved on by the server's console ("fa next"): back in the
	// FA market the won card's negotiation opens; each renegotiation uses one of four tries and asks a fee again, and
	// with none left the player is given up, for no gold (signing spends gold that later tests use).
	[Fact]
	public void FaWonBidIsNegotiatedAndGivenUp()
	{
		m_Game.Home();
		// The account's top bid of the FA bid test, if it ran; else a new one (the stars are the other tests' as well).
		if (!m_Game.Play("click Anchor/MainMenuPanel/FaPostingBtn", "wait 3").Contains("/BidSuccess/Label \"Top bidder\""))
		{
			m_Game.Play("click MainPanel/CardList/CardList_Grid/Card_0/BidButton", "wait 2", "click MainPanel/BidPopUp/Frame/OkButton", "wait 1",
				"click MainPanel/BidCalcPopUp/Frame/Calc1", "click MainPanel/BidCalcPopUp/Frame/Calc1", "click MainPanel/BidCalcPopUp/Frame/OkButton", "wait 2",
				"click MainPanel/OkPopUpTitle/Frame/OkButton", "wait 2");
		}
		m_Game.Play("click MainPanel/HomeButton", "wait 3");
		m_Game.ServerConsole("fa next");
		System.Threading.Thread.Sleep(1000);
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;

		string market = m_Game.Play("click Anchor/MainMenuPanel/FaPostingBtn", "wait 3");
		Assert.Contains("MainPanel/NegotiateFirstPopUp/Frame/Desc1 \"You won the bid!\"", market);
		int negotiations = 0;
		while (market.Contains("MainPanel/NegotiateFirstPopUp/Frame/OkButton [button]"))
		{
			string talk = m_Game.Play("click MainPanel/NegotiateFirstPopUp/Frame/OkButton", "wait 1");
			Assert.Equal("Tries left: 4", Label(talk, "MainPanel/NegotiateTalkPopUp/Frame/Count"));
			for (int left = 3; left >= 0; left--)
			{
				talk = m_Game.Play("click MainPanel/NegotiateTalkPopUp/Frame/SelectButton_0", "wait 1", "click MainPanel/SelectPopUpTitle/Frame/OkButton", "wait 2");
				Assert.Matches("^[1-5],[0-9]{3}$", Label(talk, "MainPanel/NegotiateTalkPopUp/Frame/NowPrice/Price"));
				Assert.Equal(left > 0, talk.Contains("MainPanel/NegotiateTalkPopUp/Frame/Count \"Tries left: " + left + "\""));
			}
			Assert.Equal("Give up", Label(talk, "MainPanel/NegotiateTalkPopUp/Frame/SelectButton_1/Label"));
			market = m_Game.Play("click MainPanel/NegotiateTalkPopUp/Frame/SelectButton_1", "wait 1", "click MainPanel/SelectPopUpTitle/Frame/OkButton", "wait 3");
			negotiations++;
		}
		Assert.InRange(negotiations, 1, 2);
		Assert.DoesNotContain("MainPanel/NegotiateTalkPopUp/", market);
		Assert.Equal(gold, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		m_Game.Play("click MainPanel/HomeButton", "wait 3");
	}

	// Job 38: golden balls bought in the shop's item page, then Golden Ball: the day's board with its items and costs;
	// a spin spends a ball, shows the win when the wheel stops, and the win goes into the roulette's history; the
	// win's OK lets the board spin again. The board is another after each win, so of the four shown one comes back into
	// view: each spin is sent there too, and a result shows only for a spin made (a "one more" win's free spin too).
	[Fact]
	public void GoldenBallSpinSpendsABallAndRecordsTheWin()
	{
		for (int i = 0; i < 4; i++)
		{
			m_Game.BuyItem("ShopSlot_5");
		}
		m_Game.Play("click Anchor/MainPanel/HomeBtn", "wait 3");
		string board = m_Game.Play("click Anchor/MainMenuPanel/GoldenBallBtn", "wait 3");
		Assert.Contains("GoldenBall/RoulettePoint \"4\"", board);
		Assert.Contains("GoldenBall/TryBall \" x1\"", board);
		Assert.Matches("GoldenBall/m_ModeLabel \"(2-Ball Chance|4-Ball Chance|10-Ball Roulette)\"", board);
		Assert.Matches("GoldenBall/RouletteBoard_\\d+\\(Clone\\)/m_Animation1/1/ItemName \"", board);

		GoldenBallSceneUI ui = ((GoldenBallSceneManager)GlobalData.GetGameManager()).m_UI;
		int results = 0;
		for (int balls = 3; balls >= 0; balls--)
		{
			string spun = m_Game.Play("click GoldenBall/m_SpinButton", "wait 2");
			Assert.Contains("GoldenBall/RoulettePoint \"" + balls + "\"", spun);
			Assert.Equal(balls, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000012));
			Assert.Matches("RouletteBoard_\\d+\\(Clone\\)/ResultItemName \".+ x\\d+\"", spun);
			for (string ok; (ok = System.Array.Find(spun.Split('\n'), l => l.EndsWith("/ResultGroup/OkBtn [button]"))) != null; results++)
			{
				spun = m_Game.Play("click " + ok.Substring(0, ok.Length - " [button]".Length), "wait 2");
			}
			Assert.Equal(results, ui.GetHistory().Length);
		}
		Assert.Matches(" x\\d+$", ui.GetHistory()[0]);
		Assert.True(ui.m_SpinButton.isEnabled);
		m_Game.Play("click GoldenBall/m_HomeButton", "wait 3");
	}
}
