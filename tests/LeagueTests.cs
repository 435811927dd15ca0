using System.Collections.Generic;
using System.Linq;
using Xunit;

// Jobs 13-20, 23 and 24: the league season, from the main menu as a player reaches it (PlayBall -> League). The
// league is the account's one season: each test takes it from where the last one left it, starting a new one where
// it needs one.
[Collection("Game")]
public class LeagueTests
{
	readonly Game m_Game;

	public LeagueTests(Game game)
	{
		m_Game = game;
	}

	static LeagueInfo Info { get { return LeagueManager.LeagueInfo; } }

	static GameScene Scene { get { return GlobalData.GetLevelManager().GetCurrentScene(); } }

	// Main menu -> PlayBall -> League: the intro without a league, else the league's day.
	string League()
	{
		m_Game.Home();
		return m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/SeaSonBtn", "wait 3");
	}

	// Runs the game until it shows the scene (as far as the seconds given).
	string WaitFor(GameScene scene, int seconds)
	{
		for (int i = 0; i < seconds && Scene != scene; i++)
		{
			m_Game.Play("wait 1");
		}
		Assert.Equal(scene, Scene);
		return m_Game.Play("wait 1");
	}

	// A league that runs no longer: main menu -> Inventory -> the reset items' league slot, confirmed.
	string CancelLeague()
	{
		m_Game.CancelLeague();
		return WaitFor(GameScene.SinglePlayMenuScene, 5);
	}

	// A new league at the level's button: intro -> Next -> the level -> Start -> confirmed.
	string NewLeague(string level = "EasyBtn")
	{
		if (Info.IsLeagueOpen())
		{
			CancelLeague();
		}
		League();
		m_Game.Play("click Anchor/IntroPanel/NextBtn", "wait 2", "click Anchor/MainPanel/" + level, "click Anchor/MainPanel/ProgressBtn",
			"wait 1", "click Anchor/MainPanel/CompletePopup/OnOkBtn");
		return WaitFor(GameScene.LeagueMainScene, 10);
	}

	// The league's day screen on a day the account's team plays (a rest day is skipped; a new league where none runs
	// or the pennant race is over).
	string PlayDay()
	{
		string tree = Info.GetLeagueState() == LEAGUE_STATE.eLS_PENNANTRACE ? League() : NewLeague();
		if (Scene == GameScene.LeagueMatchResultScene)
		{
			tree = RewardAndLeave();
		}
		if (!Info.IsMyTeamMatchRound())
		{
			tree = m_Game.Play("click Anchor/MainPanel/BreakDayGroup/NextDayBtn", "wait 8");
		}
		Assert.True(Info.IsMyTeamMatchRound());
		return tree;
	}

	// A league simulation item (League Simulation, 300 gold) bought in the shop: main menu -> Shop -> Items.
	void BuySimulation()
	{
		m_Game.BuyItem("ShopSlot_6");
	}

	// The league's day played by the day simulation (a League Simulation item bought for it, and used): the day's
	// games are simulated and the account's game ends on the match result screen.
	string SimulatedDay()
	{
		BuySimulation();
		PlayDay();
		int items = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000010);
		m_Game.Play("click Anchor/MainPanel/SimulButton");
		string tree = WaitFor(GameScene.LeagueMatchResultScene, 60);
		Assert.Equal(items - 1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000010));
		return tree;
	}

	// On the match result screen: Next reports the day (the rewards come), a reward card is picked, and Next twice
	// leaves.
	string RewardAndLeave(string card = "Card1")
	{
		m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8",
			"click Anchor/MainPanel/RewardGroup/RewardSelectGroup/" + card, "wait 1",
			"click Anchor/MainPanel/RewardGroup/NextBtn", "click Anchor/MainPanel/RewardGroup/NextBtn");
		return m_Game.Play("wait 4");
	}

	// A new start of the game: another run of the host (the app started again) on the same data folder and server,
	// given the player's commands; what it printed.
	static string NewStart(params string[] commands)
	{
		return Game.RunHost("", commands).Shown;
	}

	// Job 13: with no league, League opens the intro; Next shows each level's top season reward; a level and Start
	// (confirmed) start the league: its schedule (13 days from April to June), the 29 other teams' rosters, and its
	// first day, a rest day for the account's team.
	[Fact]
	public void LeagueStartsAtTheChosenLevel()
	{
		if (Info.IsLeagueOpen())
		{
			CancelLeague();
		}
		string tree = League();
		Assert.Equal(GameScene.LeagueIntroScene, Scene);
		Assert.Contains("Anchor/IntroPanel/NextBtn [button]", tree);
		tree = m_Game.Play("click Anchor/IntroPanel/NextBtn", "wait 2");
		Assert.Contains("Anchor/MainPanel/LevelMaxReward0 \"800\"", tree);
		Assert.Contains("Anchor/MainPanel/RewardGroup/RewardInfo1 \"Gold x25000\"", tree);
		m_Game.Play("click Anchor/MainPanel/HardBtn", "click Anchor/MainPanel/ProgressBtn", "wait 1", "click Anchor/MainPanel/CompletePopup/OnOkBtn");
		tree = WaitFor(GameScene.LeagueMainScene, 10);

		Assert.Equal(LEAGUE_STATE.eLS_PENNANTRACE, Info.GetLeagueState());
		Assert.Equal(LEAGUE_LEVEL.eLL_HARD, Info.GetLeagueLevel());
		Assert.Equal(1, Info.GetLeagueTotalRound());
		Assert.Equal(13, Info.GetPennantraceSchedule().GetScheduleList().Values.Sum(m => m.m_DailyScheduleInfo.Count));
		Assert.Equal(29, Info.GetLeaguePlayer().GetPlayerList().Count);
		Assert.Contains("Anchor/MainPanel/BreakDayGroup/m_DateLabel \"4/3\"", tree);
	}

	// Job 14: the first day is a rest day: Next day settles the other teams' games and the day, and the next day is a
	// match day: the opponent and the league tickets (refilled by the server, five).
	[Fact]
	public void RestDayPassesToTheMatchDay()
	{
		string tree = NewLeague();
		Assert.Contains("BreakDayGroup/NextDayBtn [button]", tree);
		tree = m_Game.Play("click Anchor/MainPanel/BreakDayGroup/NextDayBtn", "wait 8");
		Assert.Equal(2, Info.GetLeagueTotalRound());
		Assert.True(Info.GetDailyMatchList(1).All(m => m.m_result));
		Assert.Contains("Anchor/MainPanel/PlayDayGroup/VSBtn [button]", tree);
		uint ticket;
		int tickets = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_LEAGUE_TICKET, out ticket);
		Assert.Contains("Anchor/MainPanel/PlayDayGroup/m_TicketCount \"" + tickets + "\"", tree);
		Assert.NotEqual(0, GlobalData.g_OtherTeamUID);
	}

	// Job 14: the lineup popup's condition item: a Condition Up bought in the shop, used on a picked batter below top
	// condition (confirmed): the server takes the item and raises the card's condition.
	[Fact]
	public void LineupConditionItemRaisesAPickedBatter()
	{
		m_Game.BuyItem("ShopSlot_1");
		PlayDay();
		int items = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000005);
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/LineUpBtn", "wait 1");
		string slot = Enumerable.Range(1, 9).Select(i => "Anchor/MainPanel/PlayDayGroup/LineupPopup/BatterGroup/BattercardPos" + i)
			.First(path => UnityEngine.GameObject.Find(path).GetComponent<LineUpPlayerBtn>().m_card.m_PlayerCard.GetCondition() < 4);
		PlayerCard card = UnityEngine.GameObject.Find(slot).GetComponent<LineUpPlayerBtn>().m_card.m_PlayerCard;
		int condition = card.GetCondition();
		m_Game.Play("click " + slot, "click Anchor/MainPanel/PlayDayGroup/LineupPopup/m_Condition", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 2");
		Assert.Equal(items - 1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000005));
		Assert.True(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoUID(card.GetUniqueID()).GetCondition() > condition);
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/LineupPopup/CloseBtn");
	}

	// Job 15 (and 24's reset): VS -> 3 innings by hand -> the AI tab (its default kind, the AI broadcast) -> Play ball:
	// the server starts the game and takes a league ticket, and the game loads the match scene with the text broadcast.
	// A game that can't go on is reset: the server drops it and the client rolls its day back, so the day is to play
	// again.
	[Fact]
	public void VsStartsAnAiBroadcastGameForATicket()
	{
		PlayDay();
		byte round = Info.GetLeagueTotalRound();
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/VSBtn", "wait 1");
		int tickets = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000001);
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBtnGroup/3InningToggle",
			"click Anchor/MainPanel/PlayDayGroup/PlaySetting/AIToggle");
		Assert.DoesNotContain("PlayBtnGroup/3InningToggle [button]", m_Game.Play("wait 1"));
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBallBtn", "wait 1");
		// The server's answer can take longer than a second's frames (they run faster than real time).
		for (int i = 0; i < 5 && Info.GetMatchInfo().GetLeagueMatchState() != LEAGUE_MATCH_STATE.eLMS_PLAY; i++)
		{
			m_Game.Play("wait 0.2");
		}
		Assert.Equal(LEAGUE_MATCH_STATE.eLMS_PLAY, Info.GetMatchInfo().GetLeagueMatchState());
		Assert.Equal(LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL, Info.GetMatchInfo().GetLeagueMatchType());
		Assert.Equal(tickets - 1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000001));
		Assert.Equal("HitDefenceLocalScene", GlobalData.GetLevelManager().GetLoadSceneName());
		Assert.True(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_TextBroadCast);

		Singlton<LeagueManager>.I.ReagueReset(GlobalData.GetLevelManager().GetNetManager());
		m_Game.Home();
		Assert.Equal(LEAGUE_MATCH_STATE.eLMS_READY, Info.GetMatchInfo().GetLeagueMatchState());
		Assert.False(Info.GetMatchInfo().IsLeagueMatchReset());
		Assert.Equal(round, Info.GetLeagueTotalRound());
		Assert.Equal(GameScene.LeagueMainScene, Info.GetLeagueGameScene());
	}

	// Job 16: on a new league's first day, Month simulates the days to the month's last: the rest day, the games
	// (each started and reported to the server), and ends on the match result of the day before the last.
	[Fact]
	public void MonthSimulationPlaysToTheMonthsLastDay()
	{
		NewLeague();
		m_Game.Play("click Anchor/MainPanel/MonthSimulButton");
		string tree = WaitFor(GameScene.LeagueMatchResultScene, 120);
		Assert.Equal(3, Info.GetLeagueTotalRound());
		Assert.Equal(eGAME_PLAY_TYPE.eGPT_AUTO, GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type);
		Assert.True(Info.GetDailyMatchList(2).All(m => m.m_result));
		Assert.Contains("GameResultMainGroup/Round \"Regular Season Game 2 (2/162)\"", tree);
		// The game started again on the result screen reads back the day's game, saved with no game on, as it was, and
		// League leads to its result again.
		System.Func<string> score = () =>
			string.Join("-", GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team.Select(t => t.m_Score));
		string before = score();
		m_Game.Restart();
		Assert.Equal(before, score());
		League();
		Assert.Equal(GameScene.LeagueMatchResultScene, Scene);
		tree = RewardAndLeave();
		Assert.Equal(GameScene.LeagueMainScene, Scene);
		Assert.Equal(4, Info.GetLeagueTotalRound());
		Assert.True(Info.GetPennantraceSchedule().GetDailySchedule(4).IsMonthlyLastRound());
	}

	// Job 17 (and 16's day simulation): a day simulated with a League Simulation item ends on the match result;
	// Next reports the day: the server pays the game's gold and league points and draws two
	// rewards, shown among four cards; a picked card shows the first; one more pick costs stars and shows the second,
	// which comes by mail.
	[Fact]
	public void MatchResultPaysTheGameAndThePickedRewards()
	{
		string tree = SimulatedDay();
		Assert.Contains("Anchor/MainPanel/GameResultMainGroup/NextBtn [button]", tree);
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		int stars = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash;
		int points = Info.GetLeaguePoint();
		int mails = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_NewMailCount;
		tree = m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8");
		Assert.Contains("Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card4 [button]", tree);
		Assert.Contains("RewardGroup/RewardSelectGroup/Cost \"5\"", tree);
		Assert.True(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint > gold);
		Assert.True(Info.GetLeaguePoint() >= points + 10);
		tree = m_Game.Play("click Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card2", "wait 1");
		Assert.Contains("RewardGroup/RewardSelectGroup/OneMoreBtn [button]", tree);
		m_Game.Play("click Anchor/MainPanel/RewardGroup/RewardSelectGroup/OneMoreBtn", "wait 2",
			"click Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card3", "wait 1");
		Assert.Equal(stars - 5, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nCash);
		// The rewards that are no gold come by mail, the paid one always.
		Assert.True(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_NewMailCount > mails);
		m_Game.Play("click Anchor/MainPanel/RewardGroup/NextBtn", "wait 4");
		Assert.Equal(GameScene.LeagueMainScene, Scene);
	}

	// Job 17: the account's pitchers rest between games as the other teams' do (their recovery stat times the league's
	// rate): the starter of a simulated day is back to full stamina after the next day's game, so days of play leave a
	// game by hand its relievers.
	[Fact]
	public void StarterIsRestedByTheNextDay()
	{
		NewLeague();
		SimulatedDay();
		TeamRoundInfo game = Info.GetMyTeamRoundInfo();
		PlayerCard starter = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,
			game.m_homeTeam == GlobalData.g_MyTeamUID ? game.m_homeTeamPitcherRot : game.m_awayTeamPitcherRot);
		RewardAndLeave();
		Assert.True(starter.GetLeagueStaminaRate() < 1f);
		SimulatedDay();
		RewardAndLeave();
		Assert.Equal(1f, starter.GetLeagueStaminaRate());
	}

	// Job 18: Schedule shows the month of the league's day: each day's game of the account's team (its opponent)
	// and its record.
	[Fact]
	public void ScheduleShowsTheMonthsGames()
	{
		PlayDay();
		DailyScheduleInfo today = Info.GetPennantraceSchedule().GetDailySchedule(Info.GetLeagueTotalRound());
		int win, lose, rank;
		Info.GetMyTeamResultInfo(out win, out lose, out rank);
		string tree = m_Game.Play("click Anchor/MainPanel/ScheduleBtn", "wait 2");
		Assert.Equal(GameScene.LeagueScheduleScene, Scene);
		Assert.Contains("Anchor/MainPanel/Calender/MonthText \"" + today.m_Month + " / 2016\"", tree);
		Assert.Contains("Anchor/MainPanel/Record \"RECORD : " + win + "-" + lose + "\"", tree);
		Assert.Contains("m_HeightGrid/CalenderListItem(Clone)/m_Date \"" + today.m_Day + "\"", tree);
		Assert.Contains("CalenderListItem(Clone)/m_otherTeamName", tree);
	}

	// Job 19: Record shows the standings and, on the batters' tab, the batters ranked by average from the games
	// played (a day played to its end: a new league's rest day keeps its records for the day after); the sub group's
	// own team button ranks the account's batters among themselves.
	[Fact]
	public void RecordRanksTheBatters()
	{
		SimulatedDay();
		RewardAndLeave();
		string tree = m_Game.Play("click Anchor/MainPanel/RecordBtn", "wait 2");
		Assert.Equal(GameScene.LeagueRankScene, Scene);
		tree = m_Game.Play("click Anchor/MainPanel/ButtonGroup/BatterRankBtn", "wait 1");
		Assert.Contains("PlayerRankListPanel/Grid/PlayerRankListItem2(Clone)/m_Rank \"1\"", tree);
		Assert.Contains("PlayerRankListItem2(Clone)/m_PlayerName \"Player ", tree);
		tree = m_Game.Play("click Anchor/MainPanel/m_SubGroup/MineBtn", "wait 1");
		Assert.Contains("Anchor/MainPanel/m_SubLabel \"My Team's Player Ranking\"", tree);
		Assert.Equal(TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_64x64), UnityEngine.GameObject
			.Find("Anchor/MainPanel/PlayerRankListPanel/Grid/PlayerRankListItem2(Clone)").GetComponent<PlayerRankListItem>().m_TeamLogo.spriteName);
	}

	// Job 20: Weekly record asks the server for the week's achievement tiers and their first clearers, and shows the
	// week's records by name with the tiers' rewards and goals; its info button lists each record's points.
	[Fact]
	public void WeeklyRecordShowsTheWeeksTiers()
	{
		PlayDay();
		string tree = m_Game.Play("click Anchor/MainPanel/WeekRecordBtn", "wait 3");
		Assert.Equal(GameScene.LeagueWeekRecordRank, Scene);
		Assert.Contains("Anchor/MainPanel/RewardGroup/RewardCount/Label \"X100\"", tree);
		Assert.Contains("Anchor/MainPanel/RankInfo/InfoList/InfoGrid/RankInfoSlot_0/Score", tree);
		Assert.Contains("Anchor/MainPanel/RankInfo/InfoList/InfoGrid/RankInfoSlot_15/Label \"Home runs\"", tree);
		Assert.Contains("Anchor/MainPanel/RewardGroup/Focus_1/GoalScore \"100 pts\"", tree);
		// The first tier's first clearer: none yet, or this account once its games by hand reach the tier.
		Assert.Matches("Anchor/MainPanel/RankGroup/Slot_0/(Num \"-\"|Name \"Aces\")", tree);
		tree = m_Game.Play("click Anchor/MainPanel/RankInfo/InfoBtn", "wait 1");
		Assert.Contains("InfoGrid/RankInfoPopUpSlot_37/Record \"Pitches thrown\"", tree);
	}

	// Job 23: the season to its end as a player plays it: past the All-Star break (the derby and the All-Star game
	// played as the game asks), Season simulates to the last day's eve; the last day's game (a simulated day) ends the
	// pennant race: the awards and the postseason go to the server, which mails the reward of the season points'
	// tier. The account's team plays its postseason days as far as it goes; the season result shows the tiers, then
	// the awards (each league's MVP, the Hank Aaron Award's figures as the game sums them, the best players' board)
	// and the league's end, and leads to the intro of a new season.
	[Fact]
	public void SeasonEndsWithItsResultAndAwards()
	{
		if (Info.GetLeagueState() != LEAGUE_STATE.eLS_PENNANTRACE || Info.GetLeagueTotalRound() <= 6)
		{
			new AllStarTests(m_Game).AllStarGameIsPlayedAndPaid();
		}
		PlayDay();
		m_Game.Play("click Anchor/MainPanel/SeasonSimulButton");
		WaitFor(GameScene.LeagueMatchResultScene, 300);
		RewardAndLeave();
		Assert.True(Info.GetPennantraceSchedule().GetDailySchedule(Info.GetLeagueTotalRound()).IsLeagueLastRound());
		SimulatedDay();
		// The other teams' batters' season at-bats and hits, the last day's game with them.
		Dictionary<uint, int[]> season = Info.GetLeaguePlayer().GetPlayerList().Values.SelectMany(t => t.m_StartingBatterList.Concat(t.m_SubBatterList))
			.GroupBy(c => c.GetCardID()).ToDictionary(g => g.Key, g => new[] { g.First().GetTotalRecordValue(PLAYERCARD_RECORD.BATS) + g.First().GetTodayRecordValue(PLAYERCARD_RECORD.BATS),
				g.First().GetTotalRecord().GetHits() + g.First().GetTodayRecord().GetHits() });
		int mails = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_NewMailCount;
		m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8");
		Assert.Equal(LEAGUE_STATE.eLS_PENNANTRACE, Singlton<LeagueManager>.I.LeagueOldEndState);
		Assert.NotEqual(LEAGUE_STATE.eLS_PENNANTRACE, Info.GetLeagueState());
		Assert.True(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_NewMailCount >= mails + 3);
		string tree = m_Game.Play("click Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card1", "wait 1",
			"click Anchor/MainPanel/RewardGroup/NextBtn", "click Anchor/MainPanel/RewardGroup/NextBtn", "wait 4");
		Assert.Equal(GameScene.LeagueResultScene, Scene);
		Assert.Contains("Anchor/DefaultPanel/LeagueResultPopup/RewardItem0/rewardInfo1 \"Gold x1000\"", tree);

		for (int day = 0; day < 30 && Info.IsLeaguePostseason() && Info.GetLeagueState() != LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN; day++)
		{
			if (Scene == GameScene.LeagueResultScene)
			{
				m_Game.Play("click Anchor/DefaultPanel/ProgressBtn", "wait 2");
			}
			BuySimulation();
			League();
			m_Game.Play("click Anchor/MainPanel/SimulButton");
			WaitFor(GameScene.LeagueMatchResultScene, 60);
			RewardAndLeave();
		}
		Assert.Equal(GameScene.LeagueResultScene, Scene);
		m_Game.Play("click Anchor/DefaultPanel/ProgressBtn", "wait 1");
		tree = m_Game.Play("click Anchor/DefaultPanel/LeagueAwardGroup(Clone)/MainGroup/MVPBtn", "wait 1");
		string team = TeamIDTBL.GetFullName(SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_AL_MVP).m_teamUID);
		Assert.Contains("m_AwardPlayerTwo/ALPlayer/TeamName \"" + team + "\"", tree);
		// A Hank Aaron Award of another team's batter shows his season's records with his postseason games' (at most 7
		// at-bats a game); the best players' board shows a league's as it opens, a player at each place but the
		// pitcher's (the account's own players among them, whose team is in this league).
		bool al = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_AL_HANK_AARON).m_teamUID != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
		PlayerAwardRecord aaron = SeasonAwardPlayer.GetAward(al ? SEASON_AWARDS.eSA_AL_HANK_AARON : SEASON_AWARDS.eSA_NL_HANK_AARON);
		int postseason = Enumerable.Range(1, 9).Select(i => Info.GetPostseasonSchedule().GetSeries((POST_SEASON_MATCH)i)).SelectMany(p => p.m_TeamMatchList)
			.Count(m => m.m_result && (m.m_homeTeam == aaron.m_teamUID || m.m_awayTeam == aaron.m_teamUID));
		tree = m_Game.Play("click Anchor/DefaultPanel/BackBtn", "wait 1", "click Anchor/DefaultPanel/LeagueAwardGroup(Clone)/MainGroup/HankAaronBtn", "wait 1");
		Assert.Contains("m_AwardPlayerTwo/" + (al ? "AL" : "NL") + "Player/Record3/Value \"" + aaron.m_hits + "\"", tree);
		Assert.InRange(aaron.m_bat, season[aaron.m_cardID][0], season[aaron.m_cardID][0] + 7 * postseason);
		Assert.InRange(aaron.m_hits, season[aaron.m_cardID][1], aaron.m_bat);
		tree = m_Game.Play("click Anchor/DefaultPanel/BackBtn", "wait 1", "click Anchor/DefaultPanel/LeagueAwardGroup(Clone)/MainGroup/SilverSluggerBtn", "wait 1");
		foreach (int place in new[] { 0, 2, 3, 4, 5, 6, 7, 8, 9 })
		{
			Assert.Contains("m_AwardPlayerBset/AwardPlayer" + place + "/PlayerCard_s(Clone)/m_PlayerName \"Player ", tree);
		}
		m_Game.Play("click Anchor/DefaultPanel/BackBtn", "wait 1", "click Anchor/DefaultPanel/ProgressBtn", "wait 1",
			"click Anchor/DefaultPanel/LeagueEndGroup/OkBtn");
		WaitFor(GameScene.LeagueIntroScene, 5);
		Assert.False(Info.IsLeagueOpen());
		// The ended season's All-Star break left no screen behind the new season's intro: Back leads to the main menu.
		m_Game.Play("click Anchor/TopBarGroup/TopBarGroup(TL)/BackBtn");
		WaitFor(GameScene.SinglePlayMenuScene, 5);
	}

	// Job 24: main menu -> Inventory -> the reset items' league slot, confirmed: the server ends the league and the
	// client clears it; League opens the intro again.
	[Fact]
	public void InventoryCancelsTheLeague()
	{
		if (!Info.IsLeagueOpen())
		{
			NewLeague();
		}
		CancelLeague();
		Assert.False(Info.IsLeagueOpen());
		League();
		Assert.Equal(GameScene.LeagueIntroScene, Scene);
		m_Game.Home();
	}

	// Job 24: a league game under way (3 innings by hand), the league opened on another device (a new data folder, the
	// same account): the game the server keeps is none that device knows, so it resets the game and shows the league's
	// error popup, whose menu button goes to the main menu; the day is to play again.
	[Fact]
	public void OtherDeviceResetsTheGameUnderWay()
	{
		PlayDay();
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/VSBtn", "wait 1", "click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayToggle",
			"click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBtnGroup/3InningToggle", "click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBallBtn", "wait 5");
		Assert.Equal(LEAGUE_MATCH_STATE.eLMS_PLAY, Info.GetMatchInfo().GetLeagueMatchState());
		string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-test-" + System.Guid.NewGuid().ToString("N"));
		System.IO.Directory.CreateDirectory(data);
		System.IO.File.Copy(System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("GAME_DATA_PATH"), "HiveGuestAccount.txt"),
			System.IO.Path.Combine(data, "HiveGuestAccount.txt"));
		string shown = Game.RunHost("", new[] { "wait 20", "click Anchor/Touch", "wait 5", "click Anchor/MainMenuPanel/PlayBallBtn", "wait 1",
			"click Anchor/ModeMenuPanel/SeaSonBtn", "wait 5", "tree", "click Anchor/GameErrorPopup(Clone)/MenuBtn", "wait 3", "tree" }, "GAME_DATA_PATH=" + data).Shown;
		m_Game.Restart();
		Assert.Contains("Anchor/GameErrorPopup(Clone)/MenuBtn [button]", shown);
		Assert.Contains("Anchor/MainMenuPanel/PlayBallBtn [button]", shown.Substring(shown.IndexOf("clicked Anchor/GameErrorPopup(Clone)/MenuBtn")));
		Assert.Contains("Anchor/MainPanel/VsLabel \"Play\"", League());
		Assert.Equal(LEAGUE_MATCH_STATE.eLMS_READY, Info.GetMatchInfo().GetLeagueMatchState());
		m_Game.Home();
	}

	// Jobs 14, 18 and 19 over a new start of the game: the days a month's simulation played (records past one packet
	// of the server's), then the game started again logs in and opens the league at its day, with its standings,
	// schedule and batters' ranking as played. The league is given up at the end.
	[Fact]
	public void NewStartOpensTheLeagueAsPlayed()
	{
		NewLeague();
		m_Game.Play("click Anchor/MainPanel/MonthSimulButton");
		WaitFor(GameScene.LeagueMatchResultScene, 120);
		RewardAndLeave();
		int win, lose, rank;
		Info.GetMyTeamResultInfo(out win, out lose, out rank);
		string ranking = m_Game.Play("click Anchor/MainPanel/RecordBtn", "wait 2", "click Anchor/MainPanel/ButtonGroup/BatterRankBtn", "wait 1");
		string leader = ranking.Split('\n').First(l => l.Contains("PlayerRankListItem2(Clone)/m_PlayerName"));
		m_Game.Home();

		string shown = NewStart("wait 20", "click Anchor/Touch", "wait 5", "click Anchor/MainMenuPanel/PlayBallBtn", "wait 1",
			"click Anchor/ModeMenuPanel/SeaSonBtn", "wait 5", "tree", "click Anchor/MainPanel/ScheduleBtn", "wait 2", "tree",
			"click Anchor/MainPanel/RankBtn", "wait 2", "click Anchor/MainPanel/ButtonGroup/BatterRankBtn", "wait 1", "tree");
		// The new start's login kicked this client: it starts again too. Left on the month's last day, where no longer
		// simulation starts: the next test begins a league of its own.
		m_Game.Restart();
		Assert.Equal(GameScene.SinglePlayMenuScene, Scene);
		CancelLeague();
		Assert.Contains("clicked Anchor/ModeMenuPanel/SeaSonBtn", shown);
		Assert.Contains("Anchor/MainPanel/PlayDayGroup/VSBtn [button]", shown);
		Assert.Contains("Anchor/MainPanel/Record \"RECORD : " + win + "-" + lose + "\"", shown);
		// The leader among the ranked batters (players of equal records may stand in another order).
		Assert.Contains(shown.Split('\n'), l => l.Contains("PlayerRankListItem2(Clone)") && l.EndsWith(leader.Substring(leader.IndexOf(" \""))));
	}

	// Job 25: a career mission completed in a game by hand: a new league's first game, nine innings by hand; the
	// starting pitcher, with no strikeout this season, strikes a batter out by hand (the first strikeout mission), which
	// the game's mission popup lists; the game handed to the AI ends on the result, whose Career tab lists it done; its gold (100 at the easy
	// level) is in the game's pay, as the reward's detail shows.
	[Fact]
	public void CareerMissionCompletedByHandIsListedAndPaid()
	{
		NewLeague();
		m_Game.Play("click Anchor/MainPanel/BreakDayGroup/NextDayBtn", "wait 8", "click Anchor/MainPanel/PlayDayGroup/VSBtn", "wait 1",
			"click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayToggle", "click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBtnGroup/9InningToggle",
			"click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBallBtn", "wait 1");
		List<CAREERINFO> careers = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_CareercompleteList;
		int i = 0;
		for (; i < 5000 && !careers.Any(c => c.MissionUID == 4 && c.eState == CareerMissionState.CURRENTGAMECOMPLETE); i++)
		{
			PlayTests.Bat(i);
		}
		Assert.True(i < 5000, "no strikeout by hand");
		string popup = m_Game.Play("click Anchor/CareerMission(Clone)/MissionBtn", "wait 0.1");
		Assert.Contains("Anchor/CareerMission(Clone)/popup/m_Grid/CareerRecord(Clone)/career \"First strikeout\"", popup);
		m_Game.Play("click Anchor/CareerMission(Clone)/popup/CloseBtn");
		for (; i < 8000 && !(PlayTests.State == 4 && PlayTests.Match.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER); i++)
		{
			PlayTests.Bat(i);
		}
		m_Game.Play("click Anchor/UIMain/UIMenuButton", "wait 0.5", "click PopUp/MainMenuPopUp(Clone)/AIPlay_Btn", "wait 0.5",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
		WaitFor(GameScene.LeagueMatchResultScene, 600);

		string tree = m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/CareerBtn", "wait 1");
		Assert.Contains("CareerGroup/m_Grid/CareerRecordEx(Clone)/career \"First strikeout\"", tree);
		Assert.Contains("CareerGroup/m_Grid/CareerRecordEx(Clone)/result \"Done\"", tree);
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		tree = m_Game.Play("click Anchor/MainPanel/CareerGroup/ExitBtn", "click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8",
			"click Anchor/MainPanel/RewardGroup/DetailBtn", "wait 1");
		Assert.Contains("RewardGroup/DetailPopup/RewardGold9 \"100 Gold\"", tree);
		// The server's pay holds the total the detail shows, the career's gold in it (a drawn gold reward may add to it).
		string total = tree.Split('\n').First(l => l.Contains("DetailPopup/RewardGold6 ")).Split('"')[1];
		Assert.True(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint - gold >= int.Parse(total.Split(' ')[0]));
		m_Game.Play("click Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card1", "wait 1", "click Anchor/MainPanel/RewardGroup/NextBtn",
			"click Anchor/MainPanel/RewardGroup/NextBtn", "wait 4");
		m_Game.Home();
	}
}
