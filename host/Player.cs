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
	// The objects of the top bar that the hub scenes show (the global UI's parts the scripts look up by name).
	static readonly string[] s_GlobalUI = {
		"Anchor/TopBarGroup", "Anchor/TopBarGroup/TopBarGroup(TL)/TeamLogoBtn", "Anchor/TopBarGroup/TopBarGroup(TL)/TeamRate",
		"Anchor/TopBarGroup/TopBarGroup(TL)/PageTitle", "Anchor/TopBarGroup/TopBarGroup(TR)/CurGold",
		"Anchor/TopBarGroup/TopBarGroup(TR)/CurStar", "Anchor/TopBarGroup/BottomBarGroup(B)", "Anchor/PaymentGroup",
		"Anchor/Shortcut_TutorialButton" };

	// Each scene's objects, one entry a line:
	//   "path: Script, Script"   an object (made with its parents) holding those scripts
	//   "path"                    an object the scene's scripts look up by name
	//   "path -> Script.Method"   a button on that object whose click calls the method of the scene's script
	//   "path = Script.field"     the script's field refers to that object (or its component of the field's type)
	// Scene objects are placeholders: a child or component the scripts ask for and the table does not name is made
	// on request. LevelManager and NetManager are made once and kept across scenes.
	static readonly Dictionary<string, string[]> s_Scenes = new Dictionary<string, string[]>
	{
		{ "LogoScene", new[] {
			"LevelManager: s_LevelManager", "NetManager: s_NetManager", "PatchManager: AssetPatchDownloader",
			"Anchor/mainPanel: LogoSceneUI", "Anchor/ConnectionStatus", "Anchor/GameVersion", "Anchor/GoogleBG", "Anchor/LoadingBG",
			"Anchor/LogoBackground", "Anchor/PrivacyBtn", "Anchor/UpdateFileName", "Anchor/UpdateFileNameHeader",
			"Anchor/UpdatePercent", "Anchor/UpdatePercent_", "Anchor/UpdateProgress", "GameManager: LogoSceneManager",
			"Anchor/mainPanel/m_GuestLoginBtn -> LogoSceneUI.OnGuestLogin",
			"Anchor/mainPanel/m_HiveLoginBtn -> LogoSceneUI.OnHiveLogin",
			"Anchor/mainPanel/GuestLoginPopup/OkBtn -> LogoSceneUI.OnGuestLoginOk" } },
		{ "PreLoadingScene", new[] {
			"Anchor/FreeStarButton", "Anchor/PrivacyBtn", "Anchor/Touch", "Anchor/GameVersion",
			"GameManager: PreLoadingSceneManager",
			"Anchor/Touch -> PreLoadingSceneManager.OnGameStart", "Anchor/PrivacyBtn -> PreLoadingSceneManager.OnGamePrivacy",
			"Anchor/FreeStarButton -> PreLoadingSceneManager.OnFreeStar" } },
		{ "TeamCreateScene", new[] {
			"GameManager: TeamCreateSceneManager", "Anchor/Title", "Anchor/AL_SelectBtn",
			"GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid: UIGrid_3D", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item1", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item2", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item3", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item4", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item5", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item6", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item7", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item8", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item9", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item10", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item11", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item12", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item13", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item14", "GameManager/m_SceneUI/m_TeamSelectGroup/TeamList_Grid/HomeList_Item15",
			
			
			"GameManager/m_SceneUI/m_countryGroup/Page2/NA_DragablePanel", "GameManager/m_SceneUI/m_countryGroup/Page2/SA_DragablePanel", "GameManager/m_SceneUI/m_countryGroup/Page2/ASIA_DragablePanel",
			"GameManager/m_SceneUI/m_countryGroup/Page2/AF_DragablePanel", "GameManager/m_SceneUI/m_countryGroup/Page2/EUROPE_DragablePanel", "GameManager/m_SceneUI/m_countryGroup/Page2/OCE_DragablePanel",
			"GameManager/m_SceneUI/m_NextBtn -> TeamCreateSceneUI.OnNextBtn", "GameManager/m_SceneUI/m_BackBtn -> TeamCreateSceneUI.OnBackBtn",
			"GameManager/m_SceneUI/m_TeamCreateCompleteGroup/OkBtn -> TeamCreateSceneUI.OnTeamCreateComplete",
			"GameManager/m_SceneUI/m_TeamSelectGroup/DuplicationBtn -> TeamCreate_TeamSelectGroup.OnDuplicationBtn",
			"Anchor/TeamCreatePopUp = TeamCreate_TeamSelectGroup.m_PopUp", "Anchor/TeamCreatePopUp/OkBtn -> TeamCreatePopUp.OnOk" } },

		{ "SinglePlayMenuScene", With(s_GlobalUI, new[] {
			"Anchor/MainMenuPanel/PlayBallBtn",
			"Anchor/MainMenuPanel/PlayBallEvent",
			"Anchor/MainMenuPanel/PlayBall_EventLabel",
			"Anchor/MainMenuPanel/SocialBtn",
			"Anchor/MainMenuPanel/Roster",
			"Anchor/MainMenuPanel/FaPostingBtn",
			"Anchor/MainMenuPanel/CollectionBtn",
			"Anchor/MainMenuPanel/MyTeamBtn",
			"Anchor/MainMenuPanel/ShopBtn",
			"Anchor/MainMenuPanel/MissionBtn",
			"Anchor/MainMenuPanel/MailBtn",
			"Anchor/MainMenuPanel/InventoryBtn",
			"Anchor/MainMenuPanel/OptionBtn",
			"Anchor/MainMenuPanel/AttandanceBtn",
			"Anchor/MainMenuPanel/FixPurchaseBtn",
			"Anchor/MainMenuPanel/HiveFriendBtn",
			"Anchor/ModeMenuPanel/SeaSonBtn",
			"Anchor/ModeMenuPanel/Head2HeadBtn",
			"Anchor/ModeMenuPanel/MatchDayBtn",
			"Anchor/BannerPanel", "Anchor/BMPopupPanel",
			"Anchor/RewardInfoPopUp",
			"Anchor/RewardBackPopUp",
			"Anchor/TutorialPopUp",
			"GameManager: SinglePlayMenuSceneManager",
			"Anchor/MainMenuPanel/PlayBallBtn -> SinglePlayMenuSceneManager.OnClick_PlayBallButton",
			"Anchor/MainMenuPanel/MyTeamBtn -> SinglePlayMenuSceneManager.OnClick_MyTeamButtonPopup",
			"Anchor/MainMenuPanel/ShopBtn -> SinglePlayMenuSceneManager.OnClick_ShopButton",
			"Anchor/MainMenuPanel/MailBtn -> SinglePlayMenuSceneManager.OnClick_MailButton",
			"Anchor/MainMenuPanel/InventoryBtn -> SinglePlayMenuSceneManager.OnClick_InventoryButton",
			"Anchor/MainMenuPanel/OptionBtn -> SinglePlayMenuSceneManager.OnClick_OptionButton",
			"Anchor/MainMenuPanel/HiveFriendBtn -> SinglePlayMenuSceneManager.OnClick_HiveFriend",
			"Anchor/MainMenuPanel/MissionBtn -> SinglePlayMenuSceneManager.OnClick_MissionPopupButton",
			"Anchor/MainMenuPanel/CollectionBtn -> SinglePlayMenuSceneManager.OnClick_CollectionPopupButton",
			"Anchor/MainMenuPanel/FaPostingBtn -> SinglePlayMenuSceneManager.OnClick_FAPopupButton",
			"Anchor/MainMenuPanel/SocialBtn -> SinglePlayMenuSceneManager.OnClick_SocialButton",
			"Anchor/MainMenuPanel/FixPurchaseBtn -> SinglePlayMenuSceneManager.OnClick_FixPurchase",
			"Anchor/ModeMenuPanel/SeaSonBtn -> SinglePlayMenuSceneManager.OnClick_LeagueButton",
			"Anchor/ModeMenuPanel/Head2HeadBtn -> SinglePlayMenuSceneManager.OnClick_Head2HeadButton",
			"Anchor/ModeMenuPanel/MatchDayBtn -> SinglePlayMenuSceneManager.OnClick_MatchDayButton",
			"Anchor/ModeMenuPanel/CloseBtn -> SinglePlayMenuSceneManager.OnClick_ModeMenuClose" }) },
	};

	static string[] With(string[] shared, string[] own)
	{
		return shared.Concat(own).ToArray();
	}

	// What every scene holds: its camera, the UI root and the sound source.
	static readonly string[] s_Common = { "Camera", "Anchor", "CommonSoundSource: CommonSoundManager" };

	static readonly string[] s_Kept = { "LevelManager", "NetManager" };

	// The roots of the scene being built.
	static readonly Dictionary<string, GameObject> s_Roots = new Dictionary<string, GameObject>();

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
		s_Roots.Clear();
		if (!s_Scenes.TryGetValue(scene, out entries))
		{
			Debug.LogError("The host's scene table has no scene " + scene);
			return;
		}
		// The kept managers wake first, as the game needs; then what every scene holds, then the scene's own objects.
		IEnumerable<string> objects = entries.Where(e => s_Kept.Contains(e.Split(':')[0]))
			.Concat(s_Common).Concat(entries.Where(e => !s_Kept.Contains(e.Split(':')[0])));
		foreach (string entry in objects.Where(e => !e.Contains("->") && !e.Contains("=")))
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
		foreach (string entry in entries.Where(e => e.Contains("=") && !e.Contains("->")))
		{
			string[] parts = entry.Split('=');
			string[] target = parts[1].Trim().Split('.');
			Component script = Script(target[0]);
			FieldInfo field = script.GetType().GetField(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			GameObject go = Make(parts[0].Trim());
			Object old = field.GetValue(script) as Object;
			Object value = field.FieldType == typeof(GameObject) ? (Object)go : go.GetComponent(field.FieldType);
			if (old != null && old != value)
			{
				Object.DestroyImmediate(old is Component ? ((Component)old).gameObject : old);
			}
			field.SetValue(script, value);
		}
		foreach (string entry in entries.Where(e => e.Contains("->")))
		{
			string[] parts = entry.Split(new[] { "->" }, StringSplitOptions.None);
			string[] target = parts[1].Trim().Split('.');
			Component script = Script(target[0]);
			MethodInfo method = script.GetType().GetMethod(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			UIButton button = Make(parts[0].Trim()).GetComponent<UIButton>();
			button.onClick.Add(new EventDelegate((EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback), script, method)));
		}
	}

	// The scene's script of that name.
	static Component Script(string name)
	{
		return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().First(mb => mb.GetType().Name == name);
	}

	// The object at a path from one of this scene's roots, made (as a placeholder) with any missing parent.
	static GameObject Make(string path)
	{
		string[] names = path.Split('/');
		GameObject go;
		if (!s_Roots.TryGetValue(names[0], out go) || go == null)
		{
			go = s_Kept.Contains(names[0]) ? GameObject.Find(names[0]) : null;
			go = go ?? Engine.Placeholder(names[0]);
			s_Roots[names[0]] = go;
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

	// Typing into the text input on the object at the path, as the on-screen keyboard does: each character goes
	// through the input's check, then one frame runs.
	public static bool Type(string path, string text)
	{
		GameObject go = GameObject.Find(path);
		UIInput input = go == null ? null : go.GetComponents<UIInput>().FirstOrDefault();
		if (input == null)
		{
			return false;
		}
		foreach (char c in text)
		{
			char typed = input.onValidate == null ? c : input.onValidate(input.value, input.value.Length, c);
			if (typed != 0)
			{
				input.value += typed;
			}
		}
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
		UIInput input = go.GetComponents<UIInput>().FirstOrDefault();
		if (button || input != null || (label != null && !string.IsNullOrEmpty(label.text)))
		{
			sb.Append(path);
			if (button)
			{
				sb.Append(" [button]");
			}
			if (input != null)
			{
				sb.Append(" [input \"").Append(input.value).Append("\"]");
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
