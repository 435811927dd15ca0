using System;
using System.Globalization;
using UnityEngine;

// Usage: Host [first scene]: the scene the player starts in (default LogoScene); a developer's test scene that no
// menu reaches (DefenderScene, AnimationTool, LeagueHistoryScene) starts as Unity's editor plays the open scene.
// The player's input, one command a line on standard input:
//   click <object path>   an NGUI click on that object (paths as `tree` prints them)
//   type <object path> <text>  types the text into the input on that object
//   tap                   a tap on the screen outside the UI
//   drag <object path | x,y> <dx,dy> <frames>  a finger put on the object (or that point of the screen), moved by
//                         the offset over that many frames and lifted, as on a stick
//   wait <seconds>        runs the game for that long (game time)
//   pause <seconds>       the app sent to the background for that long (real time), then back
//   tree                  prints the active objects with their labels' texts (the host's display)
//   quit
public static class Program
{
	public static int Main(string[] args)
	{
		Player.Start(args.Length > 0 ? args[0] : "LogoScene");
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
			switch (command)
			{
			case "click":
				Console.WriteLine(Player.Click(argument) ? "clicked " + argument : "no active object " + argument);
				break;
			case "type":
				int cut = argument.IndexOf(' ');
				string path = cut < 0 ? argument : argument.Substring(0, cut);
				Console.WriteLine(Player.Type(path, cut < 0 ? "" : argument.Substring(cut + 1)) ? "typed into " + path : "no active input " + path);
				break;
			case "tap":
				Player.Tap();
				break;
			case "drag":
				string[] drag = argument.Split(' ');
				Console.WriteLine(drag.Length == 3 && Player.Drag(drag[0], drag[1], int.Parse(drag[2], CultureInfo.InvariantCulture))
					? "dragged " + argument : "no active object " + argument);
				break;
			case "wait":
				Player.Wait(float.Parse(argument, CultureInfo.InvariantCulture));
				break;
			case "pause":
				Player.Pause(float.Parse(argument, CultureInfo.InvariantCulture));
				Console.WriteLine("paused " + argument + " s, resumed");
				break;
			case "tree":
				Console.Write(Player.Tree());
				break;
			case "quit":
				return 0;
			case "":
				break;
			default:
				Console.WriteLine("commands: click <object path> | type <object path> <text> | tap | drag <object path | x,y> <dx,dy> <frames> | wait <seconds> | pause <seconds> | tree | quit");
				break;
			}
		}
		return 0;
	}
}
