using System;
using System.Diagnostics;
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
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" DefenderScene")
			{ RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		start.Environment["GAME_DATA_PATH"] = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		start.Environment["GAME_LOG"] = "errors";
		using (Process host = Process.Start(start))
		{
			host.StandardInput.Write("wait 3\ntree\nquit\n");
			string errors = host.StandardError.ReadToEnd();
			string tree = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			// The scene has no UI (the logo's screen would show here), and nothing fails.
			Assert.Equal("", tree);
			Assert.Equal("", errors);
			Assert.Equal(0, host.ExitCode);
		}
	}

	// AnimationTool loads the tables and its default card, 13000001, for its two players (their models are
	// placeholders with no clips, so the first clip's play fails after them).
	[Fact]
	public void AnimationToolLoadsItsDefaultCard()
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" AnimationTool")
			{ RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		start.Environment["GAME_DATA_PATH"] = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		start.Environment["GAME_LOG"] = "errors";
		using (Process host = Process.Start(start))
		{
			host.StandardInput.Write("wait 1\nquit\n");
			host.StandardOutput.ReadToEndAsync();
			string errors = host.StandardError.ReadToEnd();
			host.WaitForExit();
			Assert.DoesNotContain("ID Find Error", errors);
			Assert.DoesNotContain("at GameRule.CreatePlayer", errors);
			Assert.Contains("at AnimationTool.PlayCurrentAnimation", errors);
		}
	}
}
