using System;
using System.IO;
using Xunit;

// Job 56: a developer's test scene that no menu reaches starts as the host's first scene, as the editor plays the
// open scene: DefenderScene wakes on the global objects and runs its frames idle (the host gives no key presses);
// AnimationTool loads its default card.
// The host runs as its own process, so the shared game is left as it is.
[Collection("Game")]
public class DevSceneTests
{
	[Fact]
	public void DefenderSceneStartsAsTheFirstSceneAndRunsIdle()
	{
		var run = Game.RunHost("DefenderScene", new[] { "wait 3", "tree" }, "GAME_DATA_PATH=" + NewData(), "GAME_LOG=errors");
		// The scene has no UI (the logo's screen would show here), and nothing fails.
		Assert.Equal("", run.Shown);
		Assert.Equal("", run.Errors);
		Assert.Equal(0, run.ExitCode);
	}

	// AnimationTool loads the tables and its default card, 13000001, for its two players (their models are
	// placeholders with no clips, so the first clip's play fails after them).
	[Fact]
	public void AnimationToolLoadsItsDefaultCard()
	{
		string errors = Game.RunHost("AnimationTool", new[] { "wait 1" }, "GAME_DATA_PATH=" + NewData(), "GAME_LOG=errors").Errors;
		Assert.DoesNotContain("ID Find Error", errors);
		Assert.DoesNotContain("at GameRule.CreatePlayer", errors);
		Assert.Contains("at AnimationTool.PlayCurrentAnimation", errors);
	}

	static string NewData()
	{
		return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	}
}
