using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

// Jobs 1 and 3-7: from the logo through the local data load, connect and guest login to the title screen; a new
// account goes on to team creation and then to the main menu, which shows the new team and its currencies.
// (The shared Game drives the way; this checks what each screen showed.)
// Job 2: a device's start, the host as its own process with GAME_DEVICE=1 (the shared game stays the editor's),
// with the patch server stand-in; it connects to the shared game's server but does not log in.
[Collection("Game")]
public class BootTests
{
	readonly Game m_Game;

	public BootTests(Game game)
	{
		m_Game = game;
	}

	[Fact]
	public void NewAccountCreatesItsTeamAndReachesTheMainMenu()
	{
		Assert.Contains("Anchor/Touch [button] \"Touch the screen\"", m_Game.Title);
		Assert.Contains("m_CurTeamName \"City 16 Club 16\"", m_Game.TeamCreation);
		Assert.Contains("GameManager/m_SceneUI/m_NextBtn [button]", m_Game.TeamCreation);
		Assert.Contains("Anchor/MainMenuPanel/PlayBallBtn [button]", m_Game.MainMenu);
		Assert.Contains("Anchor/TopBarGroup/m_TeamName \"Aces\"", m_Game.MainMenu);
		Assert.Contains("CurGold \"30,000\"", m_Game.MainMenu);
		Assert.Contains("CurStar \"100\"", m_Game.MainMenu);
	}

	// Tables whose invitation event table holds two shown events load whole: a new account's start on them reaches the
	// main menu, which hands out the day's gift (the host as its own process on a copy of Resources/).
	[Fact]
	public void TablesWithTwoShownInvitationEventsLoad()
	{
		string root = Game.Root();
		string resources = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		foreach (string file in Directory.GetFiles(Path.Combine(root, "Resources"), "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(resources, Path.GetRelativePath(Path.Combine(root, "Resources"), file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy);
		}
		string events = Path.Combine(resources, "TBL", "BFacebook_EventTBL.txt");
		File.WriteAllLines(events, File.ReadAllLines(events).Append("2,1,20170101,20991231,5,7000001,500,0,0,0,0,0,0"));
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		string shown = Game.RunHost("", ShopTests.Login("Invites").Append("tree").ToArray(), "GAME_RESOURCES=" + resources,
			"GAME_DATA_PATH=" + data, "GAME_LOG=errors").Shown;
		Assert.Contains("Anchor/TopBarGroup/m_TeamName \"Invites\"", shown);
		Assert.Contains("Icon_Frame/Icon_Desc \"You received today's gift.\"", shown);
	}

	// The first start in a new data folder asks before it downloads, loads the table bundle and connects at the
	// address the patch server gives, asked for once a start (no failure popup, the login buttons); the second finds
	// the patch current and downloads no bundle; with the patch server gone the start shows the network failure.
	[Fact]
	public void DeviceStartDownloadsThePatchOnceThenFindsItCurrent()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		string server = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs", "PatchServer", "bin", "Debug", "net10.0", "PatchServer.dll");
		Process patch = Process.Start(new ProcessStartInfo("dotnet", "\"" + server + "\" " + port) { RedirectStandardOutput = true, UseShellExecute = false });
		patch.StandardOutput.ReadLine();
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		string first = Device(data, port, "wait 16\ntree\nclick Anchor/PatchConfirmPopup(Clone)/PatchConfirmPopup_Frame/OK\nwait 8\ntree\n");
		string second = Device(data, port, "wait 16\ntree\n");
		patch.Kill();
		patch.WaitForExit();
		string[] requests = patch.StandardOutput.ReadToEnd().Split('\n');
		string gone = Device(data, port, "wait 16\ntree\n");

		string[] shown = first.Split(new[] { "clicked " }, StringSplitOptions.None);
		Assert.Contains("PatchConfirmPopup_Frame/Title \"Welcome to MLB Perfect Inning!\"", shown[0]);
		Assert.Contains("Anchor/mainPanel/m_LoginGroup/m_GuestLoginBtn [button]", shown[1]);
		Assert.DoesNotContain("PatchDownload", shown[1]);
		Assert.DoesNotContain("CommonDlg_Ok", shown[1]);
		Assert.Contains("Anchor/mainPanel/m_LoginGroup/m_GuestLoginBtn [button]", second);
		Assert.DoesNotContain("PatchConfirmPopup", second);
		Assert.DoesNotContain("PatchDownload", second);
		Assert.Equal(2, requests.Count(r => r.Contains("/NewPatchData.txt ")));
		Assert.Equal(1, requests.Count(r => r.Contains("/AssetBundle_NEW_TBL.zip ")));
		Assert.Equal(2, requests.Count(r => r.Contains("/ServerData.txt ")));
		Assert.Contains("Ok_Desc \"Current network connection is unstable.", gone);
	}

	static string Device(string data, int port, string commands)
	{
		return Game.RunHost("", commands.Split('\n'), "GAME_DATA_PATH=" + data, "GAME_LOG=errors", "GAME_DEVICE=1",
			"GAME_WWW_HOST=http://127.0.0.1:" + port).Shown;
	}
}
