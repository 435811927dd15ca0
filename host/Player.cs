using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

// Does the engine player's part: points the settings at this machine, builds each scene from the scene table
// (what Unity keeps in its scene files), runs frames, and carries out the player's clicks.
public static class Player
{
	// Each scene's objects, one entry a line:
	//   "path: Script, Script"   an object (made with its parents) holding those scripts
	//   "path"                    an object the scene's scripts look up by name
	//   "path -> Script.Method"   a button on that object whose click calls the method of the scene's script
	// Scene objects are placeholders: a child or component the scripts ask for and the table does not name is made
	// on request. LevelManager and NetManager are made once and kept across scenes.
	static readonly Dictionary<string, string[]> s_Scenes = new Dictionary<string, string[]>
	{
		{ "LogoScene", new[] {
			"LevelManager: s_LevelManager", "NetManager: s_NetManager", "PatchManager: AssetPatchDownloader",
			"Camera", "Anchor/mainPanel: LogoSceneUI", "GameManager: LogoSceneManager" } },
		{ "PreLoadingScene", new[] {
			"Camera", "Anchor/FreeStarButton", "Anchor/PrivacyBtn", "Anchor/Touch", "Anchor/GameVersion",
			"GameManager: PreLoadingSceneManager",
			"Anchor/Touch -> PreLoadingSceneManager.OnGameStart", "Anchor/PrivacyBtn -> PreLoadingSceneManager.OnGamePrivacy",
			"Anchor/FreeStarButton -> PreLoadingSceneManager.OnFreeStar" } },
	};

	static readonly string[] s_Kept = { "LevelManager", "NetManager" };

	// Points the settings at this machine (unless set already) and loads the first scene.
	public static void Start()
	{
		string root = FindRoot();
		Default("GAME_RESOURCES", Path.Combine(root, "Resources"));
		Default("GAME_DATA_PATH", Path.Combine(root, "PersistentData"));
		Engine.Reset();
		Engine.SceneBuilder = Build;
		Application.LoadLevel("LogoScene");
		Engine.Frame();
	}

	static void Default(string name, string value)
	{
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name)))
		{
			Environment.SetEnvironmentVariable(name, value);
		}
	}

	static string FindRoot()
	{
		foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
		{
			for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
			{
				if (Directory.Exists(Path.Combine(d.FullName, "Resources", "TBL")))
				{
					return d.FullName;
				}
			}
		}
		return Directory.GetCurrentDirectory();
	}

	static void Build(string scene)
	{
		string[] entries;
		if (!s_Scenes.TryGetValue(scene, out entries))
		{
			Debug.LogError("The host's scene table has no scene " + scene);
			return;
		}
		foreach (string entry in entries.Where(e => !e.Contains("->")))
		{
			string[] parts = entry.Split(':');
			string path = parts[0].Trim();
			if (s_Kept.Contains(path) && GameObject.Find(path) != null)
			{
				continue;
			}
			GameObject go = Make(path);
			if (s_Kept.Contains(path))
			{
				Object.DontDestroyOnLoad(go);
			}
			if (parts.Length > 1)
			{
				foreach (string script in parts[1].Split(','))
				{
					go.AddComponent(script.Trim());
				}
			}
		}
		foreach (string entry in entries.Where(e => e.Contains("->")))
		{
			string[] parts = entry.Split(new[] { "->" }, StringSplitOptions.None);
			string[] target = parts[1].Trim().Split('.');
			GameObject owner = Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().First(mb => mb.GetType().Name == target[0]).gameObject;
			Component script = owner.GetComponent(target[0]);
			MethodInfo method = script.GetType().GetMethod(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			UIButton button = Make(parts[0].Trim()).GetComponent<UIButton>();
			button.onClick.Add(new EventDelegate((EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback), script, method)));
		}
	}

	// The object at a path from a root, made (as a placeholder) with any missing parent.
	static GameObject Make(string path)
	{
		string[] names = path.Split('/');
		GameObject go = GameObject.Find(names[0]);
		if (go == null || go.transform.parent != null)
		{
			go = Engine.Placeholder(names[0]);
		}
		return names.Length == 1 ? go : go.transform.Find(string.Join("/", names.Skip(1))).gameObject;
	}

	// Runs the game for that long (unscaled game time). Frames run faster than real time, but each gives the
	// network a millisecond, so the server's answers arrive within the game's waits.
	public static void Wait(float seconds)
	{
		float end = Time.realtimeSinceStartup + seconds;
		while (Time.realtimeSinceStartup < end && !Engine.QuitRequested)
		{
			Engine.Frame();
			System.Threading.Thread.Sleep(1);
		}
	}

	// A tap on the object at the path, as NGUI delivers it: press, release, click; then one frame runs.
	public static bool Click(string path)
	{
		GameObject go = GameObject.Find(path);
		if (go == null)
		{
			return false;
		}
		UICamera.Notify(go, "OnPress", true);
		UICamera.Notify(go, "OnPress", false);
		UICamera.Notify(go, "OnClick", null);
		Engine.Frame();
		return true;
	}

	// The active objects that hold a label or a button, with their labels' texts, as paths a click can take.
	public static string Tree()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject root in Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.transform.parent == null))
		{
			Print(root, root.name, sb);
		}
		return sb.ToString();
	}

	static void Print(GameObject go, string path, StringBuilder sb)
	{
		UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
		bool button = go.GetComponents<UIButton>().Length > 0 || go.GetComponents<UIToggle>().Length > 0;
		if (button || (label != null && !string.IsNullOrEmpty(label.text)))
		{
			sb.Append(path);
			if (button)
			{
				sb.Append(" [button]");
			}
			if (label != null && !string.IsNullOrEmpty(label.text))
			{
				sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
			}
			sb.Append('\n');
		}
		foreach (Transform child in go.transform)
		{
			if (child.gameObject.activeSelf)
			{
				Print(child.gameObject, path + "/" + child.name, sb);
			}
		}
	}
}
