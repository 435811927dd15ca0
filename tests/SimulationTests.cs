using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The league simulation (job: a league day's games): AISimulationManager plays a game between two league
// teams from their rosters and the AI simulation constants, and reports its score.
public class SimulationTests
{
	[Fact]
	public void LeagueGameScoreIsTheRunsOfItsPlayByPlay()
	{
		Engine.Reset();
		for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
		{
			if (Directory.Exists(Path.Combine(d.FullName, "Resources", "TBL")))
			{
				Environment.SetEnvironmentVariable("GAME_RESOURCES", Path.Combine(d.FullName, "Resources"));
				break;
			}
		}

		// The first scene's level manager, with the local data the logo scene loads.
		s_LevelManager levelManager = Engine.Placeholder("LevelManager").AddComponent<s_LevelManager>();
		Assert.True(levelManager.LoadData());
		Singlton<LeagueManager>.I.Initialize(levelManager);
		GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_LEAGUE;
		Assert.True(LeagueManager.LeagueInfo.GetLeaguePlayer().GenerateLeaguePlayerData());

		List<byte> teams = new List<byte>(LeagueManager.LeagueInfo.GetLeaguePlayer().GetPlayerList().Keys);
		UnityEngine.Random.seed = 5;
		AISimulationManager manager = new AISimulationManager();
		int homeScore, awayScore;
		manager.LeagueSimulation(teams[0], teams[1], 0, 0, out homeScore, out awayScore);

		// Every line: inning and half (T away bats, B home bats), batter, play, runs on the play, away-home.
		Regex line = new Regex(@"^(\d+)([TB]) .* runs=(\d+) (\d+)-(\d+)$");
		int[] runs = new int[2];
		int[,] inningRuns = new int[2, 20];
		foreach (string text in manager.m_PlayText)
		{
			Match m = line.Match(text);
			Assert.True(m.Success, text);
			int team = m.Groups[2].Value == "T" ? 0 : 1;
			int run = int.Parse(m.Groups[3].Value);
			runs[team] += run;
			inningRuns[team, int.Parse(m.Groups[1].Value) - 1] += run;
			Assert.Equal(runs[0], int.Parse(m.Groups[4].Value));
			Assert.Equal(runs[1], int.Parse(m.Groups[5].Value));
		}

		Assert.EndsWith(" END runs=0 " + awayScore + "-" + homeScore, manager.m_PlayText[manager.m_PlayText.Count - 1]);
		Assert.Equal(awayScore, runs[0]);
		Assert.Equal(homeScore, runs[1]);
		Assert.NotEqual(homeScore, awayScore);
		Assert.True(manager.m_Inning >= 9);
		for (int i = 0; i < manager.m_Inning; i++)
		{
			Assert.Equal(inningRuns[0, i], manager.m_Team[0].GetInningScore(i));
			Assert.Equal(inningRuns[1, i], manager.m_Team[1].GetInningScore(i));
		}
	}
}
