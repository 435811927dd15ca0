using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 21-22: the All-Star break, reached as a player reaches it: a league simulated from its first day stops at the
// All-Star game's day (round 6, BLeagueModeCommon), where the server begins the break with the home run derby; the
// derby's matches are batted in the derby's scene; the All-Star game follows it.
[Collection("Game")]
public class AllStarTests
{
	readonly Game m_Game;

	public AllStarTests(Game game)
	{
		m_Game = game;
	}

	static LeagueInfo Info { get { return LeagueManager.LeagueInfo; } }

	// The screen shown: the derby's scenes, which the loading scene loads without the level manager's scene stack,
	// by their managers; the others as the level manager keeps them.
	static GameScene Scene
	{
		get
		{
			MonoBehaviourExtend manager = GlobalData.GetGameManager();
			return manager is HRDerby_IntroSceneManager ? GameScene.HRDerby_Intro : manager is HRDerby_LobbySceneManager ? GameScene.HRDerby_Lobby
				: manager is HRDerby_IngameSceneManager ? GameScene.HRDerby_InGame : manager is HRDerby_ResultSceneManager ? GameScene.HRDerby_Result
				: GlobalData.GetLevelManager().GetCurrentScene();
		}
	}

	static HRDerbyManager Derby { get { return Singlton<HRDerbyManager>.I; } }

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

	// Main menu -> PlayBall -> League: the scene of the league's state.
	string League()
	{
		m_Game.Home();
		return m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/SeaSonBtn", "wait 3");
	}

	// The All-Star break: a league that has not passed it goes on to it, else a new league (the running one is given
	// up from the inventory's league reset item); the season simulation stops at the break and loads the derby.
	string ToTheBreak()
	{
		if (Info.IsHRDerbyGame())
		{
			return League();
		}
		if (Info.IsLeagueOpen() && (Info.GetLeagueState() != LEAGUE_STATE.eLS_PENNANTRACE || Info.GetLeagueTotalRound() > 5))
		{
			m_Game.CancelLeague();
			WaitFor(GameScene.SinglePlayMenuScene, 5);
		}
		League();
		if (Scene == GameScene.LeagueIntroScene)
		{
			m_Game.Play("click Anchor/IntroPanel/NextBtn", "wait 2", "click Anchor/MainPanel/EasyBtn", "click Anchor/MainPanel/ProgressBtn",
				"wait 1", "click Anchor/MainPanel/CompletePopup/OnOkBtn");
		}
		if (Scene == GameScene.LeagueMatchResultScene)
		{
			m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8", "click Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card1",
				"wait 1", "click Anchor/MainPanel/RewardGroup/NextBtn", "click Anchor/MainPanel/RewardGroup/NextBtn");
		}
		WaitFor(GameScene.LeagueMainScene, 10);
		m_Game.Play("click Anchor/MainPanel/SeasonSimulButton");
		return WaitFor(GameScene.HRDerby_Intro, 300);
	}

	// A derby match in the derby's scene, played as a player does: a tap past the introductions and results, the
	// swing button let go to start batting, a swing at the first pitches of a turn as they reach the plate (the
	// others let go by), the rematch popup closed; the match ends back in the lobby.
	void PlayDerbyMatch()
	{
		WaitFor(GameScene.HRDerby_InGame, 10);
		float lastZ = float.MaxValue;
		bool swung = false;
		int swings = 0;
		for (int i = 0; i < 30 * 600 && Scene == GameScene.HRDerby_InGame; i++)
		{
			HRDerby_IngameSceneManager game = GlobalData.GetGameManager() as HRDerby_IngameSceneManager;
			switch (game == null ? HRDerby_Ingame_Step.None : game.m_IngameStep)
			{
			case HRDerby_Ingame_Step.Introduce:
			case HRDerby_Ingame_Step.FinalIntroduce:
			case HRDerby_Ingame_Step.Result:
				m_Game.Play("wait 1", "tap");
				break;
			case HRDerby_Ingame_Step.UserPlayReady:
			case HRDerby_Ingame_Step.RematchUserPlayReady:
				m_Game.Play("click GameManager/RightStick");
				swings = 0;
				break;
			case HRDerby_Ingame_Step.RematchPopup:
				m_Game.Play("wait 1", "click GameManager/InfoUIGroup/RematchPanel/CloseBtn");
				break;
			case HRDerby_Ingame_Step.UserPlay:
			case HRDerby_Ingame_Step.RematchUserPlay:
				GameObject ball = GlobalData.GetPitcherThrowBall();
				float z = ball == null ? float.MaxValue : ball.transform.position.z;
				swung &= z <= lastZ;
				lastZ = z;
				if (!swung && z < 1.6f && swings < 3)
				{
					swung = true;
					swings++;
					m_Game.Play("click GameManager/RightStick");
				}
				m_Game.Play("wait 0.01");
				break;
			default:
				m_Game.Play("wait 1");
				break;
			}
		}
		WaitFor(GameScene.HRDerby_Lobby, 10);
		m_Game.Play("wait 3");
	}

	// Job 22: at the break the League button opens the derby: the intro, then the eight participants, the home run
	// leaders of both leagues with the user's best batter. The lobby's bracket pairs seed i with seed 7 - i and has the
	// AI matches of the round batted; the user's match is batted in the derby's scene, and the bracket goes on from
	// its result (after a restart the lobby shows the bracket the game saved). The derby's end reports the result to
	// the server, which moves the break on to the All-Star game (the game is left on the derby's result, before the
	// All-Star rosters are made).
	[Fact]
	public void HomeRunDerbyRunsItsBracketToTheAllStarGame()
	{
		if (!Info.IsHRDerbyGame())
		{
			ToTheBreak();
		}
		else
		{
			League();
		}
		if (Scene == GameScene.HRDerby_Intro)
		{
			Assert.Equal(6, Info.GetLeagueTotalRound());
			string participants = m_Game.Play("click GameManager/IntroPanel/NextBtn", "wait 1");
			Assert.Equal(8, participants.Split('\n').Count(l => l.Contains("HRDerby_CardListItem(Clone)") && l.Contains("/PlayerCard_L(Clone)/m_PlayerName")));
			string lobby = m_Game.Play("click GameManager/ParticipantPanel/NextBtn", "wait 5");
			Assert.Contains("GameManager/LineAni/Round \"Quarterfinal\"", lobby);
			Assert.Contains("GameManager/PlayBallBtn/Label \"Play Ball\"", lobby);
			HRDerby_Match first = Derby.GetRound(0).FindUserMatch();
			Assert.Equal(7 - first.Seed_A, first.Seed_B);
			Assert.Equal(3, Enumerable.Range(0, 4).Count(i => Derby.GetRound(0).GetMatch(i).IsWinnerDecide));
		}
		Assert.Equal(GameScene.HRDerby_Lobby, Scene);
		int user = Derby.GetUserSeed();
		Assert.True(GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(Derby.GetParticipant(user).Card.GetUniqueID()));

		while (Derby.GetStep() != HRDerby_Basic_Step.END)
		{
			int round = Derby.m_CurRound;
			HRDerby_Match match = Derby.GetRound(round).FindUserMatch();
			m_Game.Play("click GameManager/PlayBallBtn");
			PlayDerbyMatch();
			Assert.True(match.IsWinnerDecide);
			int record = match.Seed_A == user ? match.Record_A : match.Record_B;
			Assert.True(record >= 0);
			int index = Enumerable.Range(0, Derby.GetRound(round).GetMatchCount()).First(i => Derby.GetRound(round).GetMatch(i) == match);

			// After a restart (the derby's memory gone) the main menu reads the derby's save, and League opens the
			// lobby with the same bracket.
			int[] records = Records();
			Derby.Initialize();
			League();
			Assert.Equal(GameScene.HRDerby_Lobby, Scene);
			Assert.Equal(records, Records());
			Assert.Equal(user, Derby.GetUserSeed());
			string lobby = m_Game.Play("wait 3");
			if (round < 2)
			{
				Assert.Contains(string.Format("ScoreRound{0}Game{1}_{2} \"{3}\"", round + 1, index + 1, match.Seed_A == user ? 1 : 2, record), lobby);
			}
		}

		int homeruns = Derby.m_UserTotalHomerunCount;
		Assert.Contains("GameManager/PlayBallBtn/Label \"Result\"", m_Game.Play("wait 1"));
		string tree = m_Game.Play("click GameManager/PlayBallBtn", "wait 3");
		Assert.Equal(GameScene.HRDerby_Result, Scene);
		Assert.Contains("Anchor/MainPanel/m_HomerunCount \"Home runs: " + homeruns + "\"", tree);
		Assert.Equal(LEAGUE_STATE.eLS_ALLSTAR_MATCH, Info.GetLeagueState());
	}

	// Job 21: after the derby the League button opens the All-Star break: the user's league's All-Star roster (nine
	// batters, the starting pitcher and six relievers from the season's rankings, with one of the user's own cards at
	// least), shown face down until OK turns them. Play ball starts the All-Star game with the server: the match scene
	// has both All-Star teams (team 17 on both sides), the user's league at home as the rosters decided. The line-ups
	// list each team's batter after its eight fielders as the DH: the batting order, and the fielding screen that
	// follows it, with his card and the pitcher's. Past them, the match's menu hands the game to the AI for a league
	// ticket; at its end the result names the winning league and reports it to the server, which pays the All-Star
	// reward (its gold at once, its item by mail: kept, it gives back the ticket) and takes the season on past the break.
	[Fact]
	public void AllStarGameIsPlayedAndPaid()
	{
		if (!Info.IsAllStarGame())
		{
			HomeRunDerbyRunsItsBracketToTheAllStarGame();
		}
		League();
		Assert.Equal(GameScene.AllStarScene, Scene);
		AllStarManager rosters = Singlton<AllStarManager>.I;
		int myCamp = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID) == TEAM_LEAGUE.AL ? 0 : 1;
		PlayerCard[] camp = Enumerable.Range(0, 9).Select(i => rosters.m_StartingBatterList[myCamp, i])
			.Concat(new[] { rosters.m_StartingPitcherList[myCamp] }).Concat(Enumerable.Range(0, 6).Select(i => rosters.m_SubPitcherList[myCamp, i])).ToArray();
		Assert.All(camp, card => Assert.True(card.GetCardID() > 0));
		Assert.Contains(camp, card => GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsPlayerCardoUID(card.GetUniqueID()));
		Assert.DoesNotContain("PlayerCard_L(Clone)/m_PlayerName", m_Game.Play("wait 1"));
		// The screen lists the user's league's camp: each card shown is one of its batters or pitchers.
		string[] names = camp.Select(card => { BPlayerCardBaseInfo info = new BPlayerCardBaseInfo(); info.initialize(card.GetCardID()); return "\"" + info.GetName() + "\""; }).ToArray();
		string tree = m_Game.Play("click AllStar_Select/AllOkBtn", "wait 1");
		string[] shown = tree.Split('\n').Where(l => l.StartsWith("AllStar_Select/BatterGrid/") && l.Contains("m_PlayerName")).ToArray();
		Assert.Equal(9, shown.Length);
		Assert.All(shown, l => Assert.Contains(names.Take(9), n => l.EndsWith(n)));
		tree = m_Game.Play("click AllStar_Select/PitcherToggle", "wait 1");
		shown = tree.Split('\n').Where(l => l.StartsWith("AllStar_Select/PitcherGrid/") && l.Contains("m_PlayerName")).ToArray();
		Assert.Equal(7, shown.Length);
		Assert.All(shown, l => Assert.Contains(names.Skip(9), n => l.EndsWith(n)));

		tree = m_Game.Play("click AllStar_Select/PlayBallBtn", "wait 10");
		Assert.Single(tree.Split('\n'), l => l.StartsWith("Anchor/LineUpGroup/AttackLineUp") && l.EndsWith("/Position \"DH\""));
		Assert.True(GlobalData.GetGameManager() is HDLSceneManager);
		Assert.Equal(LEAGUE_MATCH_STATE.eLMS_PLAY, Info.GetMatchInfo().GetLeagueMatchState());
		Assert.Equal(17, GlobalData.g_MyTeamUID);
		Assert.Equal(17, GlobalData.g_OtherTeamUID);
		Assert.Equal(myCamp == 1, GlobalData.IsMyHomeGround());
		AISimulationManager game = GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager;
		Assert.Equal(rosters.m_StartingPitcherList[1].GetCardID(), game.m_Team[(int)TEAM_TYPE.eTM_HOME].m_StartPitcher);
		Assert.Equal(rosters.m_StartingPitcherList[0].GetCardID(), game.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_StartPitcher);

		for (int i = 0; i < 20 && GameObject.Find("Anchor/DefencePositionGroup") == null; i++)
		{
			tree = m_Game.Play("wait 0.5");
		}
		Assert.Contains("Anchor/DefencePositionGroup/PositionDHCard/m_PlayerName \"Player ", tree);
		Assert.Contains("Anchor/DefencePositionGroup/PositionPCard/m_PlayerName \"Player ", tree);
		for (int i = 0; i < 10 && GameObject.Find("Anchor/UIMain/UIMenuButton") == null; i++)
		{
			m_Game.Play("tap", "wait 2");
		}
		int tickets = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000001);
		m_Game.Play("click Anchor/UIMain/UIMenuButton", "wait 1", "click PopUp/MainMenuPopUp(Clone)/AIPlay_Btn", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
		tree = WaitFor(GameScene.LeagueMatchResultScene, 600);
		Assert.Equal(tickets - 1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000001));
		Assert.Contains("Anchor/MainPanel/GameResultMainGroup/Round \"All-Star Game\"", tree);
		int home = game.m_Team[(int)TEAM_TYPE.eTM_HOME].m_Score, away = game.m_Team[(int)TEAM_TYPE.eTM_AWAY].m_Score;
		Assert.Contains("Anchor/MainPanel/GameResultMainGroup/HomeMatchInfo/Score \"" + home + "\"", tree);
		Assert.Contains("GameResultMainGroup/AllStarDesc \"The " + (rosters.bALHome == home > away ? "American" : "National") + " League All-Stars win", tree);

		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint;
		tree = m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8");
		Assert.Equal(LEAGUE_STATE.eLS_PENNANTRACE, Info.GetLeagueState());
		Assert.Equal(7, Info.GetLeagueTotalRound());
		Assert.Equal(rosters.bALHome == home > away ? LEAGUE_ALLSTAR_GAME.eLAG_AL_WIN : LEAGUE_ALLSTAR_GAME.eLAG_NL_WIN, Info.GetLeagueAllStarGame());
		int paid = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint - gold;
		Assert.True(paid > 0);
		Assert.Contains("Anchor/MainPanel/AllStarRewardGroup/RewardGold3 \"" + paid, tree);
		m_Game.Play("click Anchor/MainPanel/AllStarRewardGroup/NextBtn");
		WaitFor(GameScene.LeagueMainScene, 5);

		// The reward's item comes by mail; keeping it gives back the ticket the AI's game took.
		m_Game.Home();
		tree = m_Game.Play("click Anchor/MainMenuPanel/MailBtn", "wait 2");
		string mail = tree.Split('\n').First(l => l.EndsWith("/Message \"All-Star Game reward\""));
		mail = mail.Substring(0, mail.LastIndexOf("/Message"));
		Assert.Contains(mail + "/ItemInfo \"League Ticket(1)\"", tree);
		m_Game.Play("click " + mail + "/KeepBtn/ActiveBtn", "wait 2");
		Assert.Equal(tickets, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000001));
		m_Game.Home();
	}

	// Job 21 over a new start: the game quit on the derby's result and started again (another run of the host on the
	// same data folder and server) makes the All-Star rosters from the season's rankings as it reads them from its save:
	// OK shows the nine batters, Play ball starts the All-Star game, the AI plays it to its result, and Next pays the
	// All-Star reward; the season goes on past the break.
	[Fact]
	public void AllStarGameIsPlayedAfterANewStart()
	{
		if (!Info.IsAllStarGame())
		{
			HomeRunDerbyRunsItsBracketToTheAllStarGame();
		}
		m_Game.Home();
		string shown = Game.RunHost("", new[] { "wait 20", "click Anchor/Touch", "wait 5", "click Anchor/MainMenuPanel/PlayBallBtn", "wait 1",
			"click Anchor/ModeMenuPanel/SeaSonBtn", "wait 5", "click AllStar_Select/AllOkBtn", "wait 1", "tree", "click AllStar_Select/PlayBallBtn", "wait 10",
			"tap", "wait 2", "tap", "wait 2", "tap", "wait 2", "tap", "wait 2", "tap", "wait 2", "tap", "wait 2", "click Anchor/UIMain/UIMenuButton", "wait 1",
			"click PopUp/MainMenuPopUp(Clone)/AIPlay_Btn", "wait 1", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 300",
			"tree", "click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8", "tree" }).Shown;
		m_Game.Restart();
		Assert.Equal(9, shown.Split('\n').Count(l => l.StartsWith("AllStar_Select/BatterGrid/") && l.Contains("m_PlayerName")));
		Assert.Contains("Anchor/MainPanel/GameResultMainGroup/Round \"All-Star Game\"", shown);
		Assert.Contains("Anchor/MainPanel/AllStarRewardGroup/RewardGold3 \"", shown);
		League();
		Assert.Equal(LEAGUE_STATE.eLS_PENNANTRACE, Info.GetLeagueState());
		Assert.Equal(7, Info.GetLeagueTotalRound());
		m_Game.Home();
	}

	// Each match's home runs, round by round (-1 where a side has not batted).
	static int[] Records()
	{
		return Derby.RoundInfo.SelectMany(r => Enumerable.Range(0, r.GetMatchCount()).Select(i => r.GetMatch(i)))
			.SelectMany(m => new[] { m.Record_A, m.Record_B }).ToArray();
	}
}
