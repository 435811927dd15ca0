using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

// Does the engine player's part: points the settings at this machine, builds each scene from the scene table
// (what Unity keeps in its scene files), runs frames, and carries out the player's clicks and typing.
public static class Player
{
	// The scene table: host/Scenes/<scene>.txt, one entry a line (what Unity keeps in its scene files):
	//   "path: Script, Script"   an object (made with its parents) holding those scripts
	//   "path (inactive): ..."    an object the scene keeps inactive: its scripts wake when the code first shows it
	//   "path"                    an object the scene's scripts look up by name
	//   "path = Script.field"     the script's field refers to that object (or its component of the field's type); a
	//                             list field gets the component added, an array field gets it at its end (the table's
	//                             order is the array's)
	//   "path: Script.field = V"  the value (an enum's name, a number, true/false) the scene gives the script's field
	//                             ("none": an object field the scene leaves empty)
	//   "path @ x, y, z"          the object's position
	//   "path -> Script.Method"   a button on that object whose click calls the method of the scene's script (through
	//                             the click delegate field of the object's own script, if it has one)
	//   "include Name"            the entries of Name.txt (parts several scenes share)
	// Common.txt lists what every scene holds. Scene objects are placeholders: a child or component the scripts ask
	// for and the table does not name is made on request. LevelManager and NetManager are made once and kept.
	// A prefab's table, host/Prefabs/<resource path>.txt, holds the objects and buttons of that prefab (paths from its
	// root), "path (inactive)" a part it holds hidden, "path: Script, Script" the scripts an object of the prefab holds
	// (a button's label), "path: Script.field = Value" a script of the prefab with the value it gives a field (for a
	// field of an object type the path of the prefab's object it refers to; an array field holds the table's objects in
	// order, and one the table leaves out the children named after it and an index); a prefab button calls the method
	// of the script above it in the copy the code made of the prefab; "path ~ Method" an event at the end of that
	// object's default clip (one its art holds), sent to the object when the clip plays; "path: Animation.clip = seconds"
	// a clip of that length its art holds under that name; "path: GameObject.tag = Tag" the tag it gives that object.
	static string s_SceneFolder;

	static IEnumerable<string> Entries(string name)
	{
		foreach (string raw in File.ReadAllLines(Path.Combine(s_SceneFolder, name + ".txt")))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			if (line.StartsWith("include "))
			{
				foreach (string entry in Entries(line.Substring(8).Trim()))
				{
					yield return entry;
				}
				continue;
			}
			yield return line;
		}
	}

	static readonly string[] s_Kept = { "LevelManager", "NetManager" };

	const string Inactive = " (inactive)";

	// The roots of the scene being built.
	static readonly Dictionary<string, GameObject> s_Roots = new Dictionary<string, GameObject>();

	// Points the settings at this machine (unless set already) and loads the first scene.
	public static void Start(string firstScene = "LogoScene")
	{
		string root = FindRoot();
		Default("GAME_RESOURCES", Path.Combine(root, "Resources"));
		Default("GAME_DATA_PATH", Path.Combine(root, "PersistentData"));
		s_SceneFolder = Path.Combine(root, "host", "Scenes");
		// A game started before this one (a test's) ends as its process would: no finalizer of its network manager runs
		// later (its Disconnect can throw there, on the finalizer thread, which ends a .NET process).
		foreach (s_NetManager net in Object.FindObjectsOfType(typeof(s_NetManager)))
		{
			if (net.m_NetworkManager != null)
			{
				GC.SuppressFinalize(net.m_NetworkManager);
			}
		}
		Engine.Reset();
		Engine.SceneBuilder = Build;
		Engine.PrefabBuilder = BuildPrefab;
		Redirect.Register();
		Application.LoadLevel(firstScene);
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
		s_Roots.Clear();
		if (!File.Exists(Path.Combine(s_SceneFolder, scene + ".txt")))
		{
			Debug.LogError("The host's scene table has no scene " + scene);
			return;
		}
		string[] entries = Entries(scene).ToArray();
		// The kept managers wake first, as the game needs; then what every scene holds, then the scene's own objects.
		IEnumerable<string> objects = entries.Where(e => s_Kept.Contains(e.Split(':')[0]))
			.Concat(Entries("Common")).Concat(entries.Where(e => !s_Kept.Contains(e.Split(':')[0])));
		foreach (string entry in objects.Where(e => !e.Contains("->") && !e.Contains("=") && !e.Contains("@")))
		{
			string[] parts = entry.Split(':');
			string path = parts[0].Trim();
			if (s_Kept.Contains(path) && GameObject.Find(path) != null)
			{
				continue;
			}
			bool inactive = path.EndsWith(Inactive);
			GameObject go = Make(inactive ? path.Substring(0, path.Length - Inactive.Length) : path);
			if (inactive)
			{
				go.SetActive(false);
			}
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
		foreach (string entry in entries.Where(e => e.Contains("@")))
		{
			string[] parts = entry.Split('@');
			float[] xyz = parts[1].Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			Make(parts[0].Trim()).transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
		}
		foreach (string entry in entries.Where(e => e.Contains(":") && e.Contains("=") && !e.Contains("->")))
		{
			SetValue(Make(entry.Split(':')[0].Trim()), entry.Substring(entry.IndexOf(':') + 1));
		}
		foreach (string entry in entries.Where(e => !e.Contains(":") && e.Contains("=") && !e.Contains("->")))
		{
			string[] parts = entry.Split('=');
			string[] target = parts[1].Trim().Split('.');
			Component script = Script(target[0]);
			FieldInfo field = script.GetType().GetField(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			GameObject go = Make(parts[0].Trim());
			if (field.FieldType.IsArray)
			{
				// An array field takes the objects in the order the table lists them.
				Type type = field.FieldType.GetElementType();
				Array items = (Array)field.GetValue(script) ?? Array.CreateInstance(type, 0);
				Array grown = Array.CreateInstance(type, items.Length + 1);
				items.CopyTo(grown, 0);
				grown.SetValue(type == typeof(GameObject) ? (object)go : go.GetComponent(type), items.Length);
				field.SetValue(script, grown);
				continue;
			}
			System.Collections.IList list = field.GetValue(script) as System.Collections.IList;
			if (list != null)
			{
				// A list field (a menu's buttons): the object's component joins it, in the table's order.
				list.Add(go.GetComponent(field.FieldType.GetGenericArguments()[0]));
				continue;
			}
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
			Component script = Object.FindObjectsOfType(typeof(MonoBehaviour)).Any(mb => mb.GetType().Name == target[0]) ? Script(target[0]) : null;
			MethodInfo method = script == null ? null
				: script.GetType().GetMethod(target[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (method == null)
			{
				// A script the code makes later (a prefab's), or a handler given the button: found when the button is clicked.
				ButtonLink.Add(Make(parts[0].Trim()), target[0], target[1]);
				continue;
			}
			GameObject buttonObject = Make(parts[0].Trim());
			EventDelegate call = new EventDelegate((EventDelegate.Callback)Delegate.CreateDelegate(typeof(EventDelegate.Callback), script, method));
			// A script of the button's own with a click delegate field of its own (set in the scene) calls it itself.
			FieldInfo clickField = buttonObject.GetComponents<MonoBehaviour>().SelectMany(mb => mb.GetType().GetFields()
				.Where(f => f.FieldType == typeof(EventDelegate)).Select(f => new { mb, f })).Select(x => { x.f.SetValue(x.mb, call); return x.f; }).FirstOrDefault();
			if (clickField == null)
			{
				buttonObject.GetComponent<UIButton>().onClick.Add(call);
			}
		}
	}

	static void BuildPrefab(string path, GameObject prefab)
	{
		string file = Path.Combine(Path.GetDirectoryName(s_SceneFolder), "Prefabs", path + ".txt");
		if (!File.Exists(file))
		{
			return;
		}
		HashSet<string> arrays = new HashSet<string>();
		foreach (string line in File.ReadAllLines(file).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
		{
			string[] clipEvent = line.Split('~');
			if (clipEvent.Length > 1)
			{
				Animation animation = prefab.transform.Find(clipEvent[0].Trim()).gameObject.GetComponent<Animation>();
				animation.clip.AddEvent(new AnimationEvent { functionName = clipEvent[1].Trim(), time = animation.clip.length });
				continue;
			}
			string[] parts = line.Split(new[] { "->" }, StringSplitOptions.None);
			string[] held = parts[0].Split(':');
			string at = held[0].Trim();
			GameObject go = at.Length == 0 ? prefab : prefab.transform.Find(at.EndsWith(Inactive) ? at.Substring(0, at.Length - Inactive.Length) : at).gameObject;
			if (at.EndsWith(Inactive))
			{
				// "path (inactive)": a part the prefab holds hidden until the code shows it.
				go.SetActive(false);
			}
			if (held.Length > 1 && !held[1].Contains("="))
			{
				// "path: Script, Script": the scripts the prefab holds on that object, as a scene's table names them.
				foreach (string script in held[1].Split(','))
				{
					go.AddComponent(script.Trim());
				}
			}
			else if (held.Length > 1 && held[1].Trim().StartsWith("Animation.") && typeof(Animation).GetField(held[1].Split('=')[0].Trim().Substring("Animation.".Length)) == null)
			{
				// "path: Animation.clip = seconds": a clip of that length the object's art holds under that name (a field
				// of the Animation, as playAutomatically, takes its value as a script's does).
				string[] clip = held[1].Trim().Substring("Animation.".Length).Split('=');
				go.GetComponent<Animation>().AddClip(new AnimationClip { name = clip[0].Trim(),
					length = float.Parse(clip[1].Trim(), System.Globalization.CultureInfo.InvariantCulture) }, clip[0].Trim());
			}
			else if (held.Length > 1 && held[1].Trim().StartsWith("GameObject.tag"))
			{
				// "path: GameObject.tag = Tag": the tag the prefab gives that object.
				go.tag = held[1].Split('=')[1].Trim();
			}
			else if (held.Length > 1 && !SetObject(prefab, go, held[1], arrays))
			{
				// "path: Script.field = Value": the prefab's script on that object (the root for an empty path), with the
				// value the prefab gives its enum field.
				SetValue(go, held[1]);
			}
			if (parts.Length > 1)
			{
				string[] target = parts[1].Trim().Split('.');
				ButtonLink.Add(go, target[0], target[1]);
			}
		}
	}

	// A prefab's "path: Script.field = other/path": a field of an object type refers to the prefab's object at that path
	// (or its component of the field's type); an array field holds the table's objects, in order.
	static bool SetObject(GameObject prefab, GameObject go, string assignment, HashSet<string> arrays)
	{
		string[] value = assignment.Split('=');
		string[] field = value[0].Trim().Split('.');
		Component script = go.GetComponent(field[0]);
		FieldInfo f = script.GetType().GetField(field[1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
		{
			return false;
		}
		GameObject target = prefab.transform.Find(value[1].Trim()).gameObject;
		object item = type == typeof(GameObject) ? (object)target : target.GetComponent(type);
		if (f.FieldType.IsArray)
		{
			Array items = arrays.Add(value[0].Trim() + script.GetHashCode()) ? Array.CreateInstance(type, 0) : (Array)f.GetValue(script);
			Array grown = Array.CreateInstance(type, items.Length + 1);
			items.CopyTo(grown, 0);
			grown.SetValue(item, items.Length);
			item = grown;
		}
		f.SetValue(script, item);
		return true;
	}

	// "Script.field = Value": the value (an enum's name, a number, true/false) that the scene or prefab gives a
	// field of the object's script, as a radio toggle's group; "none" a field of an object type the scene leaves empty
	// (the script makes its object when it needs it), where the engine had made a part for it.
	static void SetValue(GameObject go, string assignment)
	{
		string[] value = assignment.Split('=');
		string[] field = value[0].Trim().Split('.');
		Component script = go.GetComponent(field[0]);
		FieldInfo f = script.GetType().GetField(field[1]);
		if (value[1].Trim() == "none")
		{
			Object.DestroyImmediate(((Component)f.GetValue(script)).gameObject);
			f.SetValue(script, null);
			return;
		}
		f.SetValue(script, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value[1].Trim())
			: Convert.ChangeType(value[1].Trim(), f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
	}

	// The scene's script of that name (on an inactive object of the scene too).
	static Component Script(string name)
	{
		return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>()
			.Concat(s_Roots.Values.SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>(true))).First(mb => mb.GetType().Name == name);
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
		GameObject go = Resolve(path);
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

	// The app sent to the background for that long and brought back, as the OS does: the scripts hear
	// OnApplicationPause(true), no frame runs while the clock goes on, then OnApplicationPause(false), the native side's
	// onGameResume to its listener, and a frame runs.
	public static void Pause(float seconds)
	{
		Engine.ApplicationPause(true);
		System.Threading.Thread.Sleep((int)(seconds * 1000));
		Engine.ApplicationPause(false);
		UnityToApp.Resumed();
		Engine.Frame();
	}

	// A tap on the screen outside the UI (a finger touches its centre and lifts): two frames run.
	public static void Tap()
	{
		Drag(new Vector2(Screen.width / 2, Screen.height / 2), Vector2.zero, 0);
	}

	// A finger put on the screen at a point (a frame), moved by the offset in even steps over that many frames, and
	// lifted there (a frame), as on a stick.
	public static void Drag(Vector2 point, Vector2 offset, int frames)
	{
		Input.Touch(point, TouchPhase.Began);
		Engine.Frame();
		for (int i = 1; i <= frames; i++)
		{
			Input.Touch(new Vector2(point.x + offset.x * i / frames, point.y + offset.y * i / frames), TouchPhase.Moved);
			Engine.Frame();
		}
		Input.Touch(new Vector2(point.x + offset.x, point.y + offset.y), TouchPhase.Ended);
		Engine.Frame();
	}

	// A drag from a point of the screen, "x,y" (pixels from the bottom left), or from the object at a path where the
	// scene's camera shows it, by the offset "dx,dy"; false for no active object there.
	public static bool Drag(string at, string offset, int frames)
	{
		Vector2? point = Point(at);
		GameObject go = point == null ? Resolve(at) : null;
		if (point == null && go == null)
		{
			return false;
		}
		Drag(point ?? GameObject.Find("Camera").GetComponent<Camera>().WorldToScreenPoint(go.transform.position), Point(offset).Value, frames);
		return true;
	}

	// "x,y" as a point; none for other text.
	static Vector2? Point(string text)
	{
		string[] xy = text.Split(',');
		float x, y;
		return xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y) ? new Vector2(x, y) : (Vector2?)null;
	}

	// Typing into the text input on the object at the path, as the on-screen keyboard does: each character goes
	// through the input's check, then one frame runs.
	public static bool Type(string path, string text)
	{
		GameObject go = Resolve(path);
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

	// The active object at a path as `tree` prints it: `name[n]` is the n-th of the active siblings of that name (from
	// 1); a plain name is the first of them that holds the rest of the path.
	static GameObject Resolve(string path)
	{
		GameObject go = Resolve(Roots(), path.TrimStart('/').Split('/'), 0);
		return go != null || path.Contains("[") ? go : GameObject.Find(path);
	}

	static GameObject Resolve(IEnumerable<GameObject> level, string[] names, int step)
	{
		string name = names[step];
		int place = 0;
		int open = name.LastIndexOf('[');
		if (name.EndsWith("]") && open > 0 && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out place))
		{
			name = name.Substring(0, open);
		}
		IEnumerable<GameObject> named = level.Where(g => g.name == name);
		foreach (GameObject go in place > 0 ? named.Skip(place - 1).Take(1) : named)
		{
			GameObject found = step == names.Length - 1 ? go : Resolve(Children(go), names, step + 1);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	static IEnumerable<GameObject> Roots()
	{
		return Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.transform.parent == null);
	}

	static IEnumerable<GameObject> Children(GameObject go)
	{
		return go.transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf);
	}

	// The active objects that hold a label or a button, with their labels' texts, as paths a click can take.
	public static string Tree()
	{
		StringBuilder sb = new StringBuilder();
		Print(Roots().ToArray(), "", sb);
		return sb.ToString();
	}

	// Each object under its name; the second and later of active siblings that share a name as `name[n]`.
	static void Print(GameObject[] level, string parent, StringBuilder sb)
	{
		foreach (GameObject go in level)
		{
			int place = level.Take(Array.IndexOf(level, go)).Count(g => g.name == go.name) + 1;
			Print(go, parent + go.name + (place > 1 ? "[" + place + "]" : ""), sb);
		}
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
		Print(Children(go).ToArray(), path + "/", sb);
	}
}
