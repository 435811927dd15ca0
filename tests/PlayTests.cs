using System;
using UnityEngine;
using Xunit;

// Jobs 26-33: the match scene (HitDefenceLocalScene) after the loading scene, played as a player plays it: the
// tutorials from the options' help (batting, pitching), and league games by hand (batting, pitching, fielding and
// running, the result handed to the league's match result) and handed to the AI from the pause menu (the text
// broadcast). The player at the match taps the tutorial's steps, picks a pitch, throws on the gauge, swings when the
// pitch nears the plate and taps the right stick to go on.
[Collection("Game")]
public class PlayTests
{
	readonly Game m_Game;

	public PlayTests(Game game)
	{
		m_Game = game;
	}

	static HDLSceneManager Match { get { return GlobalData.GetGameManager() as HDLSceneManager; } }

	static int State { get { return Match.m_HDLHitScene.m_SceneState.GetSceneState(); } }

	static int Step { get { return Singlton<TutoManager>.I.GetSenarioIdx(); } }

	static GameScene Scene { get { return GlobalData.GetLevelManager().GetCurrentScene(); } }

	// Runs frames until the condition holds, a frame of play each (the player's part of it included).
	static void Until(Func<bool> done, int frames, Action<int> play)
	{
		for (int i = 0; i < frames && !done(); i++)
		{
			play(i);
		}
		Assert.True(done(), "the game did not get there in " + frames + " frames: " + Scene
			+ (Match == null ? "" : " state " + State + " inning " + Match.GetInning() + " step " + Step) + "\n" + Player.Tree());
	}

	static void Frame(int i)
	{
		Player.Wait(0.001f);
	}

	// The player at the match: swings at a pitch a few metres short of the plate, starts the AI's pitch, picks the
	// first pitch type, throws on the gauge, sends the runners back to their bases after a hit, and taps the right stick
	// to go on after a play.
	static void Bat(int i)
	{
		HDLSceneManager match = Match;
		if (match == null)
		{
			Frame(i);
			return;
		}
		bool batter = match.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER;
		GameObject ball = GlobalData.GetPitcherThrowBall();
		if (batter && State == 10 && ball != null && Mathf.Abs(ball.transform.position.z - 17.44f) >= 11.5f && Player.Click("Anchor/RStick"))
		{
			return;
		}
		if (i % 20 == 10 && !batter && State == 4 && Player.Click("Anchor/PredictGroup/4FBButton"))
		{
			return;
		}
		if (i % 20 == 5 && batter && State == 14 && Player.Click("Anchor/AllBtnGroup/AllBackButton"))
		{
			return;
		}
		if (i % 20 == 10 && ((batter && State == 5) || (!batter && State == 7) || State == 14 || State == 18 || State == 25)
			&& Player.Click("Anchor/RStick"))
		{
			return;
		}
		Frame(i);
	}

	// A tutorial's player: taps the step shown (a swing step when the pitch nears the plate), and plays.
	static Action<int> Tutorial(string group)
	{
		return i =>
		{
			GameObject steps = GameObject.Find("Anchor/" + group);
			GameObject shown = null;
			foreach (Transform step in steps.transform)
			{
				shown = step.gameObject.activeSelf ? step.gameObject : shown;
			}
			GameObject ball = GlobalData.GetPitcherThrowBall();
			bool swing = group == "Tutorial_Attack" && (Step == 12 || Step == 32 || Step == 40);
			if (shown != null && (swing ? State == 10 && ball != null && Mathf.Abs(ball.transform.position.z - 17.44f) >= 11.5f : i % 15 == 0))
			{
				Player.Click("Anchor/" + group + "/" + shown.name);
				return;
			}
			Bat(i);
		};
	}

	// Main menu -> Options -> Help -> the tutorials' page -> the tutorial's button, confirmed: the loading scene, then
	// the match scene with the tutorial's first steps.
	string StartTutorial(string button)
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/OptionBtn", "wait 2", "click Anchor/Anchor(BL)/HelpBtn", "wait 1",
			"click Anchor/MainPanel/m_HelpGroup/StateToggle3", "click Anchor/MainPanel/m_HelpGroup/" + button + "/Button", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
		Assert.Equal(GameScene.LoadingScene, Scene);
		Assert.Contains("Anchor/ProgressLabel \"LOADING", tree);
		Until(() => Match != null && Step >= 4, 2000, Frame);
		return Player.Tree();
	}

	// The back key during a tutorial asks whether to leave it; OK leaves it for the options it was started from.
	void LeaveTutorial()
	{
		Assert.True(Match.OnBackButton());
		string tree = m_Game.Play("wait 0.1");
		Assert.Contains("Anchor/RewardBackPopUp/OkBtn [button]", tree);
		m_Game.Play("click Anchor/RewardBackPopUp/OkBtn", "wait 3");
		Assert.Equal(GameScene.OptionScene, Scene);
		Assert.False(Singlton<TutoManager>.I.GetActive());
		m_Game.Home();
	}

	// Main menu -> PlayBall -> League (a new league where none runs, the rest day passed), VS, and the game's kind:
	// 3 innings by hand, or the AI's.
	void StartLeagueGame(bool byHand)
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
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/VSBtn", "wait 1");
		m_Game.Play(byHand ? "click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayToggle" : "wait 0",
			byHand ? "click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBtnGroup/3InningToggle"
				: "click Anchor/MainPanel/PlayDayGroup/PlaySetting/AIPlayBtnGroup/DefaultToggle",
			"click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBallBtn", "wait 1");
		Until(() => Match != null, 1000, Frame);
	}

	// Jobs 26, 27 and 33: the attack tutorial loads its teams (the ninth, 3-2 down, two out) and shows its steps;
	// tapped on, the AI pitches, a swing as the pitch nears the plate hits it into play, and the tutorial goes on
	// to the next batter. The back key leaves it.
	[Fact]
	public void AttackTutorialPitchesToTheUserWhoHitsTheBall()
	{
		string tree = StartTutorial("m_TutoBtn0");
		Assert.Equal(PLAY_SCENE_TYPE.ePST_BATTER, Match.m_PlayType);
		Assert.Contains("Anchor/UIMain/InningText \"9\"", tree);
		Assert.Contains("Anchor/UIMain/BTeamText \"Team 1\"", tree);
		Assert.Contains("Anchor/UIMain/OutCount \"2 OUT\"", tree);

		bool inPlay = false;
		Action<int> player = Tutorial("Tutorial_Attack");
		Until(() => Step >= 14, 3000, i => { player(i); inPlay |= State == 14 && GlobalData.GetSMHitBall() != null; });
		Assert.True(inPlay);
		tree = Player.Tree();
		Assert.Contains("Anchor/UILayerGamePlay/UIPlayerInfo/BatterInfo_Card/m_PlayerName \"Player 107\"", tree);
		Assert.Contains("Anchor/Tutorial_Attack/14_Tutorial_BalloonTC [button]", tree);
		LeaveTutorial();
	}

	// Jobs 28 and 29: the defence tutorial (the bottom of the ninth, 3-2 up): a pitch type picked starts the release
	// gauge, the right stick throws, the AI's batter hits, the fielders field the ball and the next batter comes up.
	[Fact]
	public void DefenceTutorialLetsTheUserPitchAndField()
	{
		StartTutorial("m_TutoBtn1");
		Assert.Equal(PLAY_SCENE_TYPE.ePST_PITCHER, Match.m_PlayType);
		Assert.Equal(INNING_TYPE.eIT_BOTTOM, Match.m_InningType);

		int timing = 0, inPlay = 0;
		Action<int> player = Tutorial("Tutorial_Defence");
		Until(() => Step >= 15, 3000, i => { player(i); timing += State == 7 ? 1 : 0; inPlay += State == 14 ? 1 : 0; });
		Assert.True(timing > 0 && inPlay > 0);
		Assert.True(Match.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.PITCHCOUNT) >= 2);
		LeaveTutorial();
	}

	// Jobs 27-29 and 32: a league game of three innings by hand: the first six are simulated, the user pitches the
	// away team's halves and bats the home team's, and the game's end hands the score to the league's match result.
	[Fact]
	public void LeagueGameByHandEndsOnTheMatchResult()
	{
		StartLeagueGame(true);
		Assert.Equal(LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3, LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchType());
		Assert.Equal(7, Match.GetInning());
		bool pitched = false, batted = false;
		Until(() => Scene == GameScene.LeagueMatchResultScene, 20000, i =>
		{
			pitched |= Match != null && Match.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER && State == 9;
			batted |= Match != null && Match.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && State == 10;
			Bat(i);
		});
		Assert.True(pitched && batted);
		string tree = m_Game.Play("wait 1");
		Assert.Contains("GameResultMainGroup/InningScoreGroup/InningScorePanel/Grid/InningScoreItem(Clone)9/Title \"9\"", tree);
		Assert.Contains("Anchor/MainPanel/GameResultMainGroup/NextBtn [button]", tree);
		m_Game.Home();
	}

	// Jobs 30-32: the pause menu of a league game by hand: its options, the player change (the pitcher on the mound),
	// and the AI's play: for a league ticket the rest of the game is a text broadcast, which ends on the match result.
	[Fact]
	public void PauseMenuHandsALeagueGameToTheBroadcast()
	{
		StartLeagueGame(true);
		Until(() => State == 4 || State == 5, 2000, Bat);
		string tree = m_Game.Play("click Anchor/UIMain/UIMenuButton", "wait 0.5");
		Assert.True(Match.m_pause);
		Assert.Contains("PopUp/MainMenuPopUp(Clone)/AIPlay_Btn [button]", tree);
		tree = m_Game.Play("click PopUp/MainMenuPopUp(Clone)/Option_Btn", "wait 0.5");
		Assert.Contains("PopUp/OptionPopUp(Clone)/m_BGM/State \"ON\"", tree);
		m_Game.Play("click PopUp/OptionPopUp(Clone)/CloseBtn", "click Anchor/UIMain/UIMenuButton", "wait 0.5");
		tree = m_Game.Play("click PopUp/MainMenuPopUp(Clone)/PlayerChange_Btn", "wait 0.5");
		string pitcher = Match.GetAIPlayerManager().GetPitcher().m_AIPlayerData.GetPlayerCardBaseInfo().GetName();
		Assert.Contains("PlayerLCard1/PlayerCard_L(Clone)/m_PlayerName \"" + pitcher + "\"", tree);

		int tickets = GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000001);
		m_Game.Play("click PopUp/ChangePlayerPopUp(Clone)/ChangePlayerCloseButton", "click Anchor/UIMain/UIMenuButton", "wait 0.5",
			"click PopUp/MainMenuPopUp(Clone)/AIPlay_Btn", "wait 0.5", "click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
		Until(() => Match.m_CurSimulationManager.m_TextBroadCast, 300, Frame);
		Assert.Equal(tickets - 1, GlobalData.GetLevelManager().m_MyItemManager.GetItemCount2(3000001));
		Assert.Equal(LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL, LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchType());
		Assert.Contains("TextBroadCastGroup/LineUp/HomeBatter1/BatterName", m_Game.Play("wait 1"));
		Until(() => Scene == GameScene.LeagueMatchResultScene, 20000, Frame);
		m_Game.Home();
	}
}
