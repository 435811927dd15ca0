using System;
using UnityEngine;
using Xunit;

// Jobs 26-33: the match scene (HitDefenceLocalScene) after the loading scene, played as a player plays it: the
// tutorials from the options' help (batting, pitching), and a league game by hand (batting, pitching, fielding and
// running) handed to the AI from the pause menu (the text broadcast, the result handed to the league's match result).
// The player at the match taps the tutorial's steps, picks a pitch, throws on the gauge, swings when the pitch nears the
// plate, changes a spent pitcher, and taps to go on.
[Collection("Game")]
public class PlayTests
{
	readonly Game m_Game;

	public PlayTests(Game game)
	{
		m_Game = game;
	}

	internal static HDLSceneManager Match { get { return GlobalData.GetGameManager() as HDLSceneManager; } }

	internal static int State { get { return Match.m_HDLHitScene.m_SceneState.GetSceneState(); } }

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

	// The player at the match: changes a spent pitcher for the first reliever when the game asks, swings at a pitch a
	// few metres short of the plate (unless he lets every pitch go by), starts the AI's pitch, picks the first pitch type,
	// throws on the gauge, and taps the right stick to go on after a play.
	internal static void Bat(int i, bool swing = true)
	{
		HDLSceneManager match = Match;
		if (match == null)
		{
			Frame(i);
			return;
		}
		bool batter = match.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER;
		GameObject ball = GlobalData.GetPitcherThrowBall();
		if (match.m_pause && (Player.Click("Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2") || (Player.Click("PopUp/ChangePlayerPopUp(Clone)/ChangePlayer_Grid/ChangeSubCard1")
			&& Player.Click("PopUp/ChangePlayerPopUp(Clone)/ChangePlayerButton"))))
		{
			return;
		}
		if (swing && batter && State == 10 && ball != null && Mathf.Abs(ball.transform.position.z - 17.44f) >= 11.5f && Player.Click("Anchor/RStick"))
		{
			return;
		}
		if (i % 20 == 10 && !batter && State == 4 && Player.Click("Anchor/PredictGroup/4FBButton"))
		{
			return;
		}
		if (i % 20 == 10 && ((batter && State == 5) || (!batter && State == 7)) && Player.Click("Anchor/RStick"))
		{
			return;
		}
		GoOn(i);
	}

	// A tap on the screen to skip a player's walk-on or a replay, the right stick to go on after a pitch or a dead ball.
	static void GoOn(int i)
	{
		if (i % 20 == 10 && (State == 3 || State == 17 || State == 24) && !Singlton<TutoManager>.I.GetActive())
		{
			Player.Tap();
		}
		else if (i % 20 == 10 && (State == 18 || State == 25) && Player.Click("Anchor/RStick"))
		{
			return;
		}
		Frame(i);
	}

	// A tutorial's player: taps the step shown (a swing step when the pitch nears the plate) until the step does what it
	// shows; plays only where the step shown waits for the play (a tap does not move its balloon on; a batter swings only
	// at the swing steps), else only goes on after a pitch. One who waits taps a touch step only once the batter has
	// walked on.
	static Action<int> Tutorial(string group, bool waits = false)
	{
		int held = -1;
		return i =>
		{
			GameObject shown = null;
			foreach (Transform step in GameObject.Find("Anchor/" + group).transform)
			{
				shown = step.gameObject.activeSelf ? step.gameObject : shown;
			}
			bool touch = shown != null && shown.name.Contains("Touch");
			GameObject ball = GlobalData.GetPitcherThrowBall();
			bool swing = group == "Tutorial_Attack" && (Step == 12 || Step == 32 || Step == 40);
			if (shown != null && (held != Step || touch) && (swing ? State == 10 && ball != null && ball.transform.position.z <= 2.2f : i % 15 == 0 && !(touch && State == 3 && waits)))
			{
				int step = Step;
				Player.Click("Anchor/" + group + "/" + shown.name);
				held = Step == step ? step : -1;
				return;
			}
			if (held == Step && !touch && !(group == "Tutorial_Attack" && State == 10))
			{
				Bat(i);
				return;
			}
			GoOn(i);
		};
	}

	// Main menu -> Options -> Help -> the tutorials' page -> the tutorial's button, confirmed: the loading scene, then
	// the match scene with the tutorial's first steps.
	string StartTutorial(string button, string group)
	{
		m_Game.Home();
		string tree = m_Game.Play("click Anchor/MainMenuPanel/OptionBtn", "wait 2", "click Anchor/Anchor(BL)/HelpBtn", "wait 1",
			"click Anchor/MainPanel/m_HelpGroup/StateToggle3", "click Anchor/MainPanel/m_HelpGroup/" + button + "/Button", "wait 1",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
		Assert.Equal(GameScene.LoadingScene, Scene);
		Assert.Contains("Anchor/ProgressLabel \"LOADING", tree);
		Until(() => Match != null && GameObject.Find("Anchor/" + group + "/04_Tutorial_BalloonTC") != null, 2000, Frame);
		return Player.Tree();
	}

	// The back key during a tutorial asks whether to leave it; OK leaves it for the options it was started from.
	void LeaveTutorial()
	{
		Assert.True(Match.OnBackButton());
		string tree = m_Game.Play("wait 0.1");
		Assert.Contains("Anchor/RewardBackPopUp/OkBtn [button]", tree);
		Assert.Contains("Anchor/RewardBackPopUp/Desc_0 \"Leave the tutorial? You can replay it later.\"", tree);
		m_Game.Play("click Anchor/RewardBackPopUp/OkBtn", "wait 3");
		Assert.Equal(GameScene.OptionScene, Scene);
		Assert.False(Singlton<TutoManager>.I.GetActive());
	}

	// A tutorial test that stopped inside the tutorial leaves it as the back key's OK does, so the next test starts
	// from the main menu with no tutorial active.
	void Leave()
	{
		if (Match != null && Singlton<TutoManager>.I.GetActive())
		{
			Match.OnClick_BackOk();
			m_Game.Play("wait 3");
		}
		m_Game.Home();
	}

	// Main menu -> PlayBall -> League (a new league where none runs, the rest day passed), VS, and the game's kind:
	// 3 innings by hand, or the AI's with chances.
	void StartLeagueGame(bool chance = false)
	{
		m_Game.Home();
		m_Game.Play("click Anchor/MainMenuPanel/PlayBallBtn", "wait 1", "click Anchor/ModeMenuPanel/SeaSonBtn", "wait 3");
		if (Scene == GameScene.LeagueMatchResultScene)
		{
			ClaimResult();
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
		m_Game.Play("click Anchor/MainPanel/PlayDayGroup/PlaySetting/" + (chance ? "AIToggle" : "PlayToggle"),
			"click Anchor/MainPanel/PlayDayGroup/PlaySetting/" + (chance ? "AIPlayBtnGroup/ChanceToggle" : "PlayBtnGroup/3InningToggle"),
			"click Anchor/MainPanel/PlayDayGroup/PlaySetting/PlayBallBtn", "wait 1");
		Until(() => Match != null, 1000, Frame);
	}

	// The match result's next button, a reward card picked and taken: back to the league.
	void ClaimResult()
	{
		m_Game.Play("click Anchor/MainPanel/GameResultMainGroup/NextBtn", "wait 8", "click Anchor/MainPanel/RewardGroup/RewardSelectGroup/Card1",
			"wait 1", "click Anchor/MainPanel/RewardGroup/NextBtn", "click Anchor/MainPanel/RewardGroup/NextBtn", "wait 4");
	}

	// The tutorial's last step shows its reward and claims it from the server (its reward flag set from the answer; the
	// reward comes by mail); OK leaves for the options it was started from.
	void TakeReward(int tutorial)
	{
		Assert.Contains("Anchor/RewardInfoPopUp/OkBtn [button]", m_Game.Play("wait 1"));
		m_Game.Play("click Anchor/RewardInfoPopUp/OkBtn", "wait 3");
		Assert.True(Singlton<TutoManager>.I.m_Reward[tutorial]);
		Assert.Equal(GameScene.OptionScene, Scene);
		Assert.False(Singlton<TutoManager>.I.GetActive());
	}

	// Jobs 26, 27, 29 and 33: the attack tutorial (the ninth, 3-2 down, two out) played to its reward: the AI pitches, a
	// swing as the pitch nears the plate puts a single into play; the next batter's double to the corner is held at
	// its step, AllRun sends the runners on a base each (second and third), and the last batter's walk-off home run
	// ends the game. The tutorial's auto contact step applies the button's state, which starts off: the player turns
	// it on with the button.
	[Fact]
	public void AttackTutorialPlaysToItsReward()
	{
		try
		{
			string tree = StartTutorial("m_TutoBtn0", "Tutorial_Attack");
			Assert.False(Singlton<TutoManager>.I.m_Reward[0]);
			Assert.Equal(PLAY_SCENE_TYPE.ePST_BATTER, Match.m_PlayType);
			Assert.True(Match.GetInning() == 9 && Match.GetOutCount() == 2);
			Assert.Contains("Anchor/DefencePositionGroup/PositionPCard/m_PlayerName \"Player 210\"", tree);

			bool inPlay = false, allRun = false;
			Action<int> player = Tutorial("Tutorial_Attack");
			Until(() => GameObject.Find("Anchor/RewardInfoPopUp") != null, 6000, i =>
			{
				inPlay |= State == 14 && GlobalData.GetSMHitBall() != null;
				allRun |= Step == 37 && State == 3 && Runner(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER) == null
					&& Runner(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER) != null && Runner(AIATK_PLAYER_ROLE.eAAPR_3ST_RUNNER) != null;
				if (Step > 25 && State == 5 && !Singlton<TutoManager>.I.GetAutoTracking())
				{
					Player.Click("Anchor/UILayerGamePlay/GuessButton");
				}
				player(i);
			});
			Assert.True(inPlay && allRun);
			Assert.True(Match.m_HomeTeamPoint > Match.m_AwayTeamPoint);
			TakeReward(0);
		}
		finally
		{
			Leave();
		}
	}

	static AIPlayer Runner(AIATK_PLAYER_ROLE role)
	{
		return Match.GetAIPlayerManager().m_BaseRunnerManager.GetPlayer(role);
	}

	// Job 29, a steal by hand: in the attack tutorial the player waits for the batter to be set (the base buttons shown)
	// before the second-base step; the runner on first is marked to steal and breaks for second on the pitch, the catcher
	// throws there, and the runner, off with the pitcher's delivery, is safe: on second for the next pitch, still two out.
	// The back key leaves the tutorial.
	[Fact]
	public void RunnerStealsOnTheClick()
	{
		try
		{
			StartTutorial("m_TutoBtn0", "Tutorial_Attack");
			Action<int> player = Tutorial("Tutorial_Attack", true);
			Until(() => Step == 21, 3000, player);
			AIPlayer runner = Runner(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER);
			Assert.True(runner.m_bSelectSteal);
			Until(() => State == 14, 300, player);
			Assert.Equal(AI_BALL_STATUS.eABS_STEAL_STATUS, Match.GetAIBallStatus());
			Until(() => State == 5, 600, player);
			Assert.Same(runner, Runner(AIATK_PLAYER_ROLE.eAAPR_2ST_RUNNER));
			Assert.Equal(2, Match.GetOutCount());
			LeaveTutorial();
		}
		finally
		{
			Leave();
		}
	}

	// Jobs 28, 29 and 33: the defence tutorial (the bottom of the ninth, 3-2 up) played to its reward: a pitch type
	// picked starts the release gauge, the right stick throws; the AI's single, the pick-off at first, the grounder
	// held at its step and thrown to first, then three strikes end the game.
	[Fact]
	public void DefenceTutorialPlaysToItsReward()
	{
		try
		{
			StartTutorial("m_TutoBtn1", "Tutorial_Defence");
			Assert.False(Singlton<TutoManager>.I.m_Reward[1]);
			Assert.Equal(PLAY_SCENE_TYPE.ePST_PITCHER, Match.m_PlayType);
			Assert.Equal(INNING_TYPE.eIT_BOTTOM, Match.m_InningType);

			int timing = 0, inPlay = 0;
			Action<int> player = Tutorial("Tutorial_Defence");
			Until(() => GameObject.Find("Anchor/RewardInfoPopUp") != null, 6000, i => { player(i); timing += State == 7 ? 1 : 0; inPlay += State == 14 ? 1 : 0; });
			Assert.True(timing > 0, "no release gauge");
			Assert.True(inPlay > 0, "no play");
			Assert.True(Match.m_AwayTeamPoint > Match.m_HomeTeamPoint);
			TakeReward(1);
		}
		finally
		{
			Leave();
		}
	}

	// Jobs 27-32 and 12: a league game of three innings by hand (the first six are simulated): the user pitches the away
	// team's halves and bats the home team's. Two pitches are aimed with the left stick, dragged up and left as the
	// release gauge runs, the right stick touched (then a tap elsewhere), and thrown when it shows perfect, then down and
	// right: with the dice fixed as each is thrown (the release's random miss alike), the first lands high and left of
	// the zone's centre, the second low and right. Batting, a tap of the auto contact button turns it over at once (its
	// toggle with it), and the next back; the left stick shows to swing only while it is off.
	// At the user's next pitch (a spent pitcher changed first, as the game asks), the app paused and back (its pause
	// popup touched); then the pause menu: its
	// options, the player change (the pitcher on the mound), and the AI's play: for a league ticket the rest of the game
	// is a text broadcast (its play-by-play shown), which ends on the match result. In the broadcast the career toggle
	// turns the career missions off (and on again), and the fast mode's button asks for the league's cost, which OK buys
	// from the server (the gold paid, the button gone, the fast speed).
	[Fact]
	public void LeagueGameByHandIsHandedToTheBroadcast()
	{
		StartLeagueGame();
		Assert.Equal(LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3, LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchType());
		Assert.Equal(7, Match.GetInning());
		bool pitched = false, batted = false, aimed = false, set = false, swing = false;
		int taps = 0;
		GameConfigData config = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData;
		System.Collections.Generic.List<Vector2> landed = new System.Collections.Generic.List<Vector2>();
		Until(() => pitched && batted && taps == 2 && landed.Count > 1 && State == 4 && Match.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER && !Match.m_pause, 20000, i =>
		{
			pitched |= Match.m_PlayType == PLAY_SCENE_TYPE.ePST_PITCHER && State == 9;
			batted |= Match.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && State == 10;
			bool batter = Match.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER;
			// As the pitch comes (a walk or a hit hides the stick later in it).
			if (batter && State == 10 && !swing)
			{
				Assert.Equal(!config.m_AutoTracking, GameObject.Find("LStick") != null);
			}
			swing = batter && State == 10;
			if (batter && State == 5 && !set && taps < 2)
			{
				bool auto = config.m_AutoTracking;
				m_Game.Play("click Anchor/UILayerGamePlay/GuessButton");
				Assert.True(config.m_AutoTracking != auto && GameObject.Find("GuessButton").GetComponent<UIToggle>().value != auto);
				taps++;
			}
			set = batter && State == 5;
			if (landed.Count > 1 || Match.m_PlayType != PLAY_SCENE_TYPE.ePST_PITCHER || State != 7)
			{
				Bat(i);
			}
			else if (!aimed)
			{
				m_Game.Play("drag Anchor/LStick " + (landed.Count == 0 ? "-60,60" : "60,-60") + " 5", "drag Anchor/RStick 0,0 1", "tap");
				aimed = true;
			}
			else if (Match.m_HDLHitScene.GetCurPitchRelease() == BPLAYER_PITCH_RELEASE.eBPP_RELEASE_PERFECT)
			{
				UnityEngine.Random.seed = 5;
				m_Game.Play("click Anchor/RStick");
				landed.Add((Vector2)Match.m_HDLHitScene.m_PitchFinalPos - GameRule.GetStrikeZoneCenter());
				aimed = false;
			}
			else
			{
				Frame(i);
			}
		});
		Assert.True(landed[0].x < 0 && landed[0].y > 0 && landed[1].x > 0 && landed[1].y < 0, landed[0].x + "," + landed[0].y + " " + landed[1].x + "," + landed[1].y);
		// The app sent to the background and back: the pause popup stops the clock until it is touched.
		Player.Pause(0.1f);
		Assert.Equal(0f, Time.timeScale);
		m_Game.Play("click Anchor/GamePausePrefab(Clone)/ResumeBtn");
		Assert.True(Time.timeScale > 0f);
		string tree = m_Game.Play("click Anchor/UIMain/UIMenuButton", "wait 0.5");
		Assert.DoesNotContain("GamePausePrefab", tree);
		Assert.True(Match.m_pause);
		Assert.Contains("PopUp/MainMenuPopUp(Clone)/AIPlay_Btn [button]", tree);
		tree = m_Game.Play("click PopUp/MainMenuPopUp(Clone)/Option_Btn", "wait 0.5");
		bool mute = GlobalData.GetLevelManager().m_GameDataStorage.m_GameConfigData.m_BGMMute;
		Assert.Contains("PopUp/OptionPopUp(Clone)/m_BGM/State \"" + (mute ? "OFF" : "ON") + "\"", tree);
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
		Until(() => GameObject.Find("MainBroadCast").GetComponent<UILabel>().text.Length > 0, 3000, Frame);
		bool career = Singlton<LeagueManager>.I.bCareerOn;
		Assert.Contains("CareerToggle/Label \"Career missions: " + (career ? "OFF" : "ON") + "\"", m_Game.Play("click TextBroadCastGroup/CareerToggle"));
		Assert.NotEqual(career, Singlton<LeagueManager>.I.bCareerOn);
		m_Game.Play("click TextBroadCastGroup/CareerToggle");
		int gold = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint, cost, discount;
		((BLeagueCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_COMMON_TBL)).GetDoubleSpeedPlayCost(out cost, out discount);
		Assert.Contains("Double speed costs " + cost + " gold.", m_Game.Play("click TextBroadCastGroup/FastModeActiveBtn", "wait 0.1"));
		tree = m_Game.Play("click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK", "wait 0.5");
		Assert.Equal(gold - cost, GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalData.m_nPoint);
		Assert.DoesNotContain("FastModeActiveBtn", tree);
		Assert.Equal(TextBroadCastSceneManager.INTERVARSPEED_FAST, TextBroadCastSceneManager.INTERVARSPEED);
		Until(() => Scene == GameScene.LeagueMatchResultScene, 20000, Frame);
		Assert.Contains("Anchor/MainPanel/GameResultMainGroup/NextBtn [button]", m_Game.Play("wait 1"));
		ClaimResult();
		m_Game.Home();
	}

	// Job 27, ball four taken: in a league game by hand the batter lets every pitch go by, the dice fixed as he starts
	// each of the AI's pitches so that it misses the zone; the fourth ball puts him on first and the next batter comes
	// up. The rest of the game is the AI's.
	[Fact]
	public void BatterTakingBallFourWalksToFirst()
	{
		StartLeagueGame();
		AIPlayer walked = null;
		Until(() => walked != null && Match.GetAIPlayerManager().GetHitter() != walked && State == 5, 20000, i =>
		{
			bool batter = Match.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER;
			walked = walked ?? (batter && Match.GetBallCount() == 4 ? Match.GetAIPlayerManager().GetHitter() : null);
			if (batter && State == 5)
			{
				UnityEngine.Random.seed = 103;
			}
			Bat(i, false);
		});
		Assert.Same(walked, Runner(AIATK_PLAYER_ROLE.eAAPR_1ST_RUNNER));
		HandToTheAI();
	}

	// Job 30, the auto play toggle: on, the next pitch hands the user's side to the AI (witness mode), and the game goes
	// on with no input, pitch after pitch, over a change of sides; off, the next pitch at the plate is the user's again:
	// the right stick starts it. On again, the game plays itself to its result.
	[Fact]
	public void AutoPlayToggleWitnessesTheGameAndHandsItBack()
	{
		StartLeagueGame();
		m_Game.Play("click Anchor/UILayerGamePlay/AutoPlayToggle");
		Until(() => Match.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS, 3000, i => Bat(i));
		INNING_TYPE half = Match.m_InningType;
		Until(() => Match.m_InningType != half && Match.m_InningType == (GlobalData.g_bMyHomeGround ? INNING_TYPE.eIT_BOTTOM : INNING_TYPE.eIT_TOP), 20000, Frame);
		m_Game.Play("click Anchor/UILayerGamePlay/AutoPlayToggle");
		Until(() => Match.m_PlayType == PLAY_SCENE_TYPE.ePST_BATTER && State == 5, 3000, Frame);
		Until(() => State == 10, 300, i => { if (State != 5 || !Player.Click("Anchor/RStick")) Frame(i); });
		m_Game.Play("click Anchor/UILayerGamePlay/AutoPlayToggle");
		Until(() => Scene == GameScene.LeagueMatchResultScene, 40000, Frame);
		m_Game.Play("wait 1");
		ClaimResult();
		m_Game.Home();
	}

	// The pause menu's AI play, confirmed: the rest of the game is the AI's, to the match result, which is claimed.
	void HandToTheAI()
	{
		m_Game.Play("click Anchor/UIMain/UIMenuButton", "wait 0.5", "click PopUp/MainMenuPopUp(Clone)/AIPlay_Btn", "wait 0.5",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
		Until(() => Scene == GameScene.LeagueMatchResultScene, 20000, Frame);
		m_Game.Play("wait 1");
		ClaimResult();
		m_Game.Home();
	}

	// Job 31, chance play: in a league game the AI plays with chances, a runner in scoring position brings up the chance
	// popup; its OK hands the chance to the player, by hand, and the broadcast takes the game back after it; the later
	// chances are turned down (the popup's cancel), and the game goes on to its result. The league is then given up
	// (the inventory's Season Reset), and the league ticket the game took is bought back in the shop (5 stars), as the
	// other tests' leagues count their days and tickets.
	[Fact]
	public void ChancePopupsOkPlaysTheChanceByHand()
	{
		StartLeagueGame(true);
		Until(() => GameObject.Find("PopUp/ChancePlayPopUp(Clone)/InterventionOKButton") != null, 20000, Frame);
		Assert.Contains("PopUp/ChancePlayPopUp(Clone)/InterventionPopUp_Text \"Your team ", Player.Tree());
		m_Game.Play("click PopUp/ChancePlayPopUp(Clone)/InterventionOKButton", "wait 0.5");
		Assert.False(Match.m_CurSimulationManager.m_TextBroadCast);
		Until(() => Match == null || Match.m_CurSimulationManager.m_TextBroadCast, 40000, i => Bat(i));
		Until(() => Scene == GameScene.LeagueMatchResultScene, 40000, i => { if (!Player.Click("PopUp/ChancePlayPopUp(Clone)/InterventionCancelButton")) Frame(i); });
		m_Game.Play("wait 1");
		ClaimResult();
		m_Game.CancelLeague();
		m_Game.Play("wait 5");
		m_Game.BuyItem("ShopSlot_0");
	}
}
