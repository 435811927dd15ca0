using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game as a player starts it: the server stand-in on the port Resources/ServerData names, a fresh data folder,
// the host's start, and a new account's way from the logo through team creation to the main menu (what each screen
// showed on the way is kept for the boot test). Shared by the job tests, which run one after another from the main
// menu (Home).
public sealed class Game : IDisposable
{
	readonly Process m_Server;

	public Game()
	{
		string root = Root();
		string port = File.ReadAllText(Path.Combine(root, "Resources", "ServerData.txt")).Trim().Split(',')[2];
		string server = Path.Combine(root, "stubs", "GameServer", "bin", "Debug", "net10.0", "GameServer.dll");
		m_Server = Process.Start(new ProcessStartInfo("dotnet", "\"" + server + "\" " + port) { RedirectStandardOutput = true, RedirectStandardInput = true, UseShellExecute = false });
		m_Server.StandardOutput.ReadLine();
		// The server's console is read on, or a full pipe would stop the server at its next line.
		System.Threading.Tasks.Task.Run(() => m_Server.StandardOutput.ReadToEnd());
		string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
		Environment.SetEnvironmentVariable("GAME_LOG", "errors");
		try
		{
			Boot();
		}
		catch
		{
			Dispose();
			throw;
		}
	}

	// The checkout's root: the nearest folder up from the tests' build with a Resources/TBL folder.
	public static string Root()
	{
		string root = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(root, "Resources", "TBL")))
		{
			root = Path.GetDirectoryName(root.TrimEnd('/'));
		}
		return root;
	}

	void Boot()
	{
		Player.Start();
		Title = Play("wait 20", "click Anchor/mainPanel/m_LoginGroup/m_GuestLoginBtn", "wait 1",
			"click Anchor/mainPanel/GuestLoginPopup/OkBtn", "wait 10");
		TeamCreation = Play("click Anchor/Touch", "wait 5", "click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"type GameManager/m_SceneUI/m_TeamSelectGroup/m_TeamName Aces",
			"click GameManager/m_SceneUI/m_TeamSelectGroup/DuplicationBtn", "wait 2");
		MainMenu = Play("click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"click GameManager/m_SceneUI/m_countryGroup/Btn_NA", "click GameManager/m_SceneUI/m_NextBtn", "wait 1",
			"click GameManager/m_SceneUI/m_countryGroup/Page2/NA_DragablePanel/grid/Item1/Btn_1",
			"click GameManager/m_SceneUI/m_NextBtn", "wait 1", "click Anchor/TeamCreatePopUp/OkBtn", "wait 3",
			"click GameManager/m_SceneUI/m_TeamCreateCompleteGroup/OkBtn", "wait 5");
	}

	// What the title screen, the team creation screen after the name check, and the main menu showed.
	public string Title;
	public string TeamCreation;
	public string MainMenu;

	// Back to the main menu, as its home button does, from wherever the last test left the game.
	public string Home()
	{
		if (GlobalData.GetLevelManager().GetCurrentScene() != GameScene.SinglePlayMenuScene)
		{
			GlobalData.GetLevelManager().PushScene(GameScene.SinglePlayMenuScene, true);
		}
		return Play("wait 3");
	}

	// Main menu -> Shop -> Items: the item at that slot bought once (for gold or stars), its notice closed.
	public void BuyItem(string slot)
	{
		Home();
		Play("click Anchor/MainMenuPanel/ShopBtn", "wait 2", "click Anchor/MainPanel/MenuGroup/ItemBtn", "wait 2",
			"click Anchor/MainPanel/ShopList/Grid/" + slot + "/SelectBtn", "wait 1", "click Anchor/MainPanel/PopUp/ItemPresent/1_Btn", "wait 2",
			"click Anchor/CommonDlg_Ok(Clone)/Ok_Frame/Ok_OK2");
	}

	// Main menu -> Inventory -> the reset items: the league slot (Season Reset), confirmed: the league is given up.
	public string CancelLeague()
	{
		Home();
		return Play("click Anchor/MainMenuPanel/InventoryBtn", "wait 2", "click Anchor/InventoryPanel/InventoryFixItem_Btn", "wait 1",
			"click Anchor/InventoryPanel/InventoryFixItemGroup/InventoryFixItemList/InventoryFixItemList_Grid/ItemInvenSlotB(Clone)/_UseBtn",
			"click Anchor/CommonDlg_OkCancel(Clone)/OkCancel_Frame/OkCancel_OK");
	}

	// The game started again on the same data folder and server, as after a quit (another client's login to the
	// account kicks this one): a later start's title, then the main menu.
	public string Restart()
	{
		Player.Start();
		Player.Wait(20);
		Player.Click("Anchor/Touch");
		return Play("wait 5");
	}

	// Runs the player's commands (as the host reads them) and returns what `tree` showed last.
	public string Play(params string[] commands)
	{
		string tree = "";
		foreach (string command in commands)
		{
			string[] parts = command.Split(new[] { ' ' }, 3);
			switch (parts[0])
			{
			case "wait":
				Player.Wait(float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "click":
				Assert.True(Player.Click(parts[1]), "no active object " + parts[1]);
				break;
			case "type":
				Assert.True(Player.Type(parts[1], parts[2]), "no active input " + parts[1]);
				break;
			case "tap":
				Player.Tap();
				break;
			case "drag":
				string[] drag = parts[2].Split(' ');
				Assert.True(Player.Drag(parts[1], drag[0], int.Parse(drag[1])), "no active object " + parts[1]);
				break;
			}
			tree = Player.Tree();
		}
		return tree;
	}

	// Another run of the host as its own process (the game started again, another player's client, a developer's
	// scene), on this run's server and settings but those given (NAME=value): the arguments after its name, the
	// player's commands, then quit. What it printed, what it logged as errors, and its exit code.
	public static (string Shown, string Errors, int ExitCode) RunHost(string arguments, string[] commands, params string[] settings)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" " + arguments)
			{ RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
		foreach (string setting in settings)
		{
			start.Environment[setting.Substring(0, setting.IndexOf('='))] = setting.Substring(setting.IndexOf('=') + 1);
		}
		using (Process host = Process.Start(start))
		{
			System.Threading.Tasks.Task<string> shown = host.StandardOutput.ReadToEndAsync();
			System.Threading.Tasks.Task<string> errors = host.StandardError.ReadToEndAsync();
			host.StandardInput.WriteLine(string.Join("\n", commands) + "\nquit");
			host.StandardInput.Close();
			Assert.True(host.WaitForExit(120000), "the host did not quit");
			return (shown.Result, errors.Result, host.ExitCode);
		}
	}

	// A line typed into the server stand-in's console.
	public void ServerConsole(string line)
	{
		m_Server.StandardInput.WriteLine(line);
		m_Server.StandardInput.Flush();
	}

	public void Dispose()
	{
		m_Server.Kill();
		m_Server.WaitForExit();
	}
}

[CollectionDefinition("Game")]
public class GameCollection : ICollectionFixture<Game>
{
}
