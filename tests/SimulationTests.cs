using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

// The league simulation (a league day's games): AISimulationManager plays a game between two league teams from
// their rosters and the AI simulation constants, and reports its score.
[Collection("Game")]
public class SimulationTests
{
	readonly Game m_Game;

	public SimulationTests(Game game)
	{
		m_Game = game;
	}

	[Fact]
	public void LeagueGameScoreIsTheRunsOfItsPlayByPlay()
	{
		m_Game.Home();
		int gameMode = GlobalData.g_eGameMode;
		GlobalData.g_eGameMode = (int)GAMEMODE.GAMEMODE_LEAGUE;
		Assert.True(LeagueManager.LeagueInfo.GetLeaguePlayer().GenerateLeaguePlayerData());
		List<byte> teams = new List<byte>(LeagueManager.LeagueInfo.GetLeaguePlayer().GetPlayerList().Keys);
		teams.Remove(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

		UnityEngine.Random.seed = 5;
		AISimulationManager manager = new AISimulationManager();
		int homeScore, awayScore;
		manager.LeagueSimulation(teams[0], teams[1], 0, 0, out homeScore, out awayScore);
		GlobalData.g_eGameMode = gameMode;

		// Every line: inning and half (T away bats, B home bats), batter, play, runs on the play, away-home.
		Regex line = new Regex(@"^(\d+)([TB]) .* runs=(\d+) (\d+)-(\d+)$");
		int[] runs = new int[2];
		int[,] inningRuns = new int[2, 30];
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
