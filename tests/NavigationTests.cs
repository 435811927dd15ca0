using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Every scene change goes through the game's back stack (SceneManager): only hub scenes become places to go back to.
// (In the shared game: the tutorial state it asks for needs the loaded tables.) By clicks: the rows of a list by their
// place among their namesakes, the top bar's back button from the hub scenes, and a bench slot of the match's player
// change.
[Collection("Game")]
public class NavigationTests
{
	readonly Game m_Game;

	public NavigationTests(Game game)
	{
		m_Game = game;
	}

	static GameScene Scene { get { return GlobalData.GetLevelManager().GetCurrentScene(); } }

	static HDLSceneManager Playing { get { return GlobalData.GetGameManager() as HDLSceneManager; } }

	// The roster page prints its rows apart (the second and later as name[n]); a click on the second row's path picks
	// the second card.
	[Fact]
	public void RowsOfAListAreReachedByTheirPlace()
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MyTeamMenuPanel/PositionBtn", "wait 3", "click Anchor/BottomPanel/EntryBtn", "wait 2");
		const string Rows = "Anchor/EntryPanel(Clone)/m_EntryLineUpPanel/EntryCardItem(Clone)";
		Match second = Regex.Match(tree, Regex.Escape(Rows + "[2]/PlayerCard_s(Clone)/m_PlayerName") + " \"([^\"]*)\"");
		Assert.True(second.Success, tree);
		Assert.DoesNotContain(Rows + "[1]/", tree);
		tree = m_Game.Play("click " + Rows + "[2]", "wait 1");
		Assert.Contains("EntryGroup/EntrySelectCard1/PlayerCard_L(Clone)/m_PlayerName \"" + second.Groups[1].Value + "\"", tree);
		m_Game.Home();
	}

	// The top bar's back button leaves the mail box, the missions and the shop for the main menu.
	[Fact]
	public void TopBarBackButtonReturnsToTheMainMenu()
	{
		foreach (string button in new[] { "MailBtn", "MissionBtn", "ShopBtn" })
		{
			m_Game.Home();
			m_Game.Play("click Anchor/MainMenuPanel/" + button, "wait 3");
			Assert.NotEqual(GameScene.SinglePlayMenuScene, Scene);
			string tree = m_Game.Play("click Anchor/TopBarGroup/TopBarGroup(TL)/BackBtn", "wait 3");
			Assert.Equal(GameScene.SinglePlayMenuScene, Scene);
			Assert.Contains("Anchor/MainMenuPanel/" + button + " [button]", tree);
		}
	}

	// In a league game by hand, the pause menu's player change shows each bench player on his own slot (pitchers when
	// the user's team fields, batters when it bats); the second picked and changed walks on (a game of nine innings: none
	// is simulated, so no reliever has pitched yet).
	[Fact]
	public void PlayerChangeBringsInThePickedPlayer()
	{
		StartLeagueGameByHand();
		try
		{
			for (int i = 0; i < 120 && !UsersTurn(); i++)
			{
				m_Game.Play("wait 0.5");
			}
			string tree = m_Game.Play("click Anchor/UIMain/UIMenuButton", "wait 0.5", "click PopUp/MainMenuPopUp(Clone)/PlayerChange_Btn", "wait 0.5");
			string[] bench = Regex.Matches(tree, "ChangePlayer_Grid/ChangeSubCard\\d/PlayerCard_s\\(Clone\\)/m_PlayerName \"([^\"]*)\"")
				.Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
			Assert.True(bench.Length >= 2, tree);
			Assert.Equal(bench.Length, bench.Distinct().Count());
			tree = m_Game.Play("click PopUp/ChangePlayerPopUp(Clone)/ChangePlayer_Grid/ChangeSubCard2",
				"click PopUp/ChangePlayerPopUp(Clone)/ChangePlayerButton", "wait 0.2");
			Assert.Matches("Admission_(Pitcher|Batter)Name \"[^\"]*" + bench[1].ToUpper() + "\"", tree);
		}
		finally
		{
			// The game is dropped as a game that can't go on: the day is to play again.
			Singlton<LeagueManager>.I.ReagueReset(GlobalData.GetLevelManager().GetNetManager());
			m_Game.Home();
		}
	}

	// The user picks a pitch on the mound, or starts the AI's pitch at the plate.
	static bool UsersTurn()
	{
		int state = Playing.m_HDLHitScene.m_SceneState.GetSceneState();
		return Playing.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER ? state == 4 : Playing.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && state == 5;
	}

	// Main menu -> PlayBall -> League -> VS -> a game of nine innings by hand, as the league and match tests reach it:
	// past a result still to claim, a new league where none runs, the rest day.
	void StartLeagueGameByHand()
	{
		m_Game.Home();
		m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/SeaSonBtn", "wait 3");
		if (Scene == GameScene.LeagueMatchResultScene)
		{
			m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8", "click Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card1",
				"wait 1", "click Anchor/MainPanel/RewardGroup/NextBtn", "click Anchor/MainPanel/RewardGroup/NextBtn", "wait 4");
		}
		if (!LeagueManager.LeagueInfo.IsLeagueOpen() || LeagueManager.LeagueInfo.GetLeagueState() != LEAGUE_STATE.eLS_PENNANTRACE)
		{
			m_Game.Play("click Anchor/IntroPanel/NextBtn", "wait 2", "click Anchor/MainPanel/EasyBtn", "click Anchor/MainPanel/ProgressBtn",
				"wait 1", "click Anchor/MainPanel/CompletePopup/OnOkBtn", "wait 10");
		}
		if (!LeagueManager.LeagueInfo.IsMyTeamMatchRound())
		{
			m_Game.Play("click Anchor/MainPanel/BreakDayGroup/NextDayBtn", "wait 8");
		}
		const string Setting = "Anchor/MainPanel/PlayDayGroup/PlaySetting/";
		string tree = m_Game.Play("click Anchor/MainPanel/PlayDayGroup/VSBtn", "wait 1");
		for (int i = 0; i < 2 && !tree.Contains(Setting + "PlayBtnGroup/3InningToggle [button]"); i++)
		{
			// The play-by-hand toggle, as the last game's kind left it.
			tree = m_Game.Play("click " + Setting + "PlayToggle");
		}
		m_Game.Play("click " + Setting + "PlayBtnGroup/9InningToggle", "click " + Setting + "PlayBallBtn");
		for (int i = 0; i < 60 && Playing == null; i++)
		{
			m_Game.Play("wait 0.5");
		}
		Assert.NotNull(Playing);
	}
	[Fact]
	public void BackStackKeepsOnlyHubScenesAndSkipsAResultUnderTheShop()
	{
		SceneManager scenes = new SceneManager();
		scenes.Initialize();
		scenes.CurrentScene = GameScene.SinglePlayMenuScene;
		scenes.PushScene(GameScene.LeagueMainScene);
		scenes.PushScene(GameScene.LoadingScene);
		scenes.PushScene(GameScene.LeagueMatchResultScene);
		scenes.PushScene(GameScene.ShopScene);

		// The loading scene was no hub, so it was never kept; back from the shop passes over the match result.
		Assert.Equal(GameScene.LeagueMainScene, scenes.PopScene(false));
		Assert.Equal(GameScene.SinglePlayMenuScene, scenes.PopScene(false));
		Assert.Equal(GameScene.None, scenes.PopScene(false));
	}

	[Fact]
	public void PushingTheCurrentSceneAgainIsIgnoredUnlessForced()
	{
		SceneManager scenes = new SceneManager();
		scenes.Initialize();
		scenes.CurrentScene = GameScene.ShopScene;
		Assert.Equal(GameScene.None, scenes.PushScene(GameScene.ShopScene));
		Assert.Equal(GameScene.ShopScene, scenes.PushScene(GameScene.ShopScene, true));
	}
}
