// Stand-in for the Unity player loop (no renderer): it keeps the scene's objects, calls the scripts' messages
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy), runs coroutines and Invoke,
// destroys objects at the end of the frame and loads scenes through the host's scene table.
// The host calls Frame() once per frame; time advances by a fixed step, so runs repeat exactly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Builds the named scene's objects (the host's scene table). Called by Application.LoadLevel(Async).
		public static Action<string> SceneBuilder;
		// Adds to a placeholder prefab, given its resource path, what the prefab holds (the host's table for it).
		public static Action<string, GameObject> PrefabBuilder;
		// Set by Application.Quit.
		public static bool QuitRequested;
		// Every error and exception the scripts logged, in order.
		public static readonly List<string> Errors = new List<string>();

		static readonly List<GameObject> s_Roots = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>> s_Invokes = new List<KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly Dictionary<string, MethodInfo[]> s_Methods = new Dictionary<string, MethodInfo[]>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static List<MonoBehaviour> s_Deferred;
		static string s_PendingScene;
		static AsyncOperation s_PendingOperation;

		// Clears the scene, the clock and the queues (a fresh player, as at process start).
		public static void Reset()
		{
			foreach (GameObject root in s_Roots.ToArray())
			{
				DestroyNow(root);
			}
			s_Roots.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Invokes.Clear();
			s_DestroyQueue.Clear();
			s_PendingScene = null;
			s_PendingOperation = null;
			QuitRequested = false;
			Errors.Clear();
			Time.Reset();
		}

		public static void Frame()
		{
			Time.Advance();
			if (s_PendingScene != null)
			{
				string scene = s_PendingScene;
				AsyncOperation op = s_PendingOperation;
				s_PendingScene = null;
				s_PendingOperation = null;
				LoadScene(scene);
				if (op != null)
				{
					op.m_Done = true;
				}
			}
			MonoBehaviour[] all = s_Behaviours.ToArray();
			foreach (MonoBehaviour mb in all)
			{
				if (Runs(mb) && !mb.m_Started)
				{
					mb.m_Started = true;
					IEnumerator routine = Invoke(mb, "Start", null) as IEnumerator;
					if (routine != null)
					{
						StartCoroutine(mb, routine, "Start");
					}
				}
			}
			CallAll(all, "FixedUpdate");
			CallAll(all, "Update");
			Animation.Tick();
			RunInvokes();
			RunCoroutines();
			CallAll(all, "LateUpdate");
			Input.EndFrame();
			FlushDestroy();
			s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
		}

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (Runs(mb))
				{
					Call(mb, "OnApplicationPause", paused);
				}
			}
		}

		// A placeholder object for a scene object that is not written: missing children and components are made on request.
		public static GameObject Placeholder(string name)
		{
			GameObject go = new GameObject(name);
			go.m_Lenient = true;
			return go;
		}

		internal static GameObject NewLenient(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.m_Lenient = true;
			if (parent != null)
			{
				go.transform.SetParent(parent, false);
				go.m_Lenient = true;
			}
			return go;
		}

		internal static GameObject NewAsset(string name)
		{
			GameObject go = new GameObject(name, true);
			go.m_Lenient = true;
			return go;
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Awoken && mb.m_Enabled && mb.gameObject.activeInHierarchy;
		}

		static void CallAll(MonoBehaviour[] all, string message)
		{
			foreach (MonoBehaviour mb in all)
			{
				if (Runs(mb) && mb.m_Started)
				{
					Call(mb, message, null);
				}
			}
		}

		// ---- scene objects ----

		internal static void AddRoot(GameObject go)
		{
			if (!go.m_IsAsset && !s_Roots.Contains(go))
			{
				s_Roots.Add(go);
			}
		}

		internal static void RemoveRoot(GameObject go)
		{
			s_Roots.Remove(go);
		}

		internal static IEnumerable<GameObject> Roots()
		{
			return s_Roots.Where(go => !go.m_Destroyed).ToArray();
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject root in Roots())
			{
				foreach (GameObject go in Tree(root))
				{
					yield return go;
				}
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				foreach (GameObject sub in Tree(child.gameObject))
				{
					yield return sub;
				}
			}
		}

		// ---- scenes ----

		internal static AsyncOperation RequestScene(string name)
		{
			s_PendingScene = name;
			s_PendingOperation = new AsyncOperation();
			return s_PendingOperation;
		}

		static void LoadScene(string name)
		{
			foreach (GameObject root in Roots())
			{
				if (!root.m_DontDestroy)
				{
					DestroyNow(root);
				}
			}
			Application.s_LoadedLevelName = name;
			BeginDeferAwake();
			try
			{
				if (SceneBuilder != null)
				{
					SceneBuilder(name);
				}
			}
			finally
			{
				EndDeferAwake();
			}
		}

		internal static void BeginDeferAwake()
		{
			if (s_Deferred == null)
			{
				s_Deferred = new List<MonoBehaviour>();
			}
		}

		internal static void EndDeferAwake()
		{
			List<MonoBehaviour> deferred = s_Deferred;
			s_Deferred = null;
			foreach (MonoBehaviour mb in deferred)
			{
				if (!mb.m_Destroyed && !mb.m_Awoken && mb.gameObject.activeInHierarchy)
				{
					Awaken(mb);
				}
			}
		}

		// ---- script life ----

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null)
			{
				return;
			}
			s_Behaviours.Add(mb);
			if (!c.gameObject.activeInHierarchy)
			{
				return;
			}
			if (s_Deferred != null)
			{
				s_Deferred.Add(mb);
			}
			else
			{
				Awaken(mb);
			}
		}

		static void Awaken(MonoBehaviour mb)
		{
			mb.m_Awoken = true;
			Call(mb, "Awake", null);
			DropReplacedParts(mb);
			if (mb.m_Enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
			{
				Call(mb, "OnEnable", null);
			}
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!nowActive)
			{
				// Its animations play their default clip again when it is back, though that be in the same frame.
				foreach (Animation a in go.GetComponentsInChildren<Animation>(true))
				{
					a.m_AutoPlay = true;
				}
			}
			List<MonoBehaviour> affected = new List<MonoBehaviour>();
			Gather(go, affected, true);
			foreach (MonoBehaviour mb in affected)
			{
				if (mb.m_Destroyed)
				{
					continue;
				}
				if (nowActive)
				{
					if (!mb.m_Awoken)
					{
						if (s_Deferred != null)
						{
							s_Deferred.Add(mb);
						}
						else
						{
							Awaken(mb);
						}
					}
					else if (mb.m_Enabled)
					{
						Call(mb, "OnEnable", null);
					}
				}
				else
				{
					StopCoroutines(mb, c => true);
					if (mb.m_Awoken && mb.m_Enabled)
					{
						Call(mb, "OnDisable", null);
					}
				}
			}
		}

		static void Gather(GameObject go, List<MonoBehaviour> into, bool top)
		{
			if (!top && !go.m_ActiveSelf)
			{
				return;
			}
			into.AddRange(go.m_Components.OfType<MonoBehaviour>());
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				Gather(child.gameObject, into, false);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.m_Awoken || mb.m_Destroyed || !mb.gameObject.activeInHierarchy)
			{
				return;
			}
			Call(mb, mb.m_Enabled ? "OnEnable" : "OnDisable", null);
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj)
		{
			if (!s_DestroyQueue.Contains(obj))
			{
				s_DestroyQueue.Add(obj);
			}
		}

		static void FlushDestroy()
		{
			while (s_DestroyQueue.Count > 0)
			{
				Object[] queue = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (Object obj in queue)
				{
					DestroyNow(obj);
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
			{
				return;
			}
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<GameObject> tree = Tree(go).ToList();
				bool active = go.activeInHierarchy;
				foreach (GameObject g in tree)
				{
					foreach (MonoBehaviour mb in g.m_Components.OfType<MonoBehaviour>())
					{
						if (active && g.activeInHierarchy && mb.m_Awoken && mb.m_Enabled)
						{
							Call(mb, "OnDisable", null);
						}
					}
				}
				foreach (GameObject g in tree)
				{
					foreach (MonoBehaviour mb in g.m_Components.OfType<MonoBehaviour>().ToArray())
					{
						if (mb.m_Awoken)
						{
							Call(mb, "OnDestroy", null);
						}
						Forget(mb);
					}
				}
				Transform parent = go.transform.parent;
				if (parent != null)
				{
					parent.m_Children.Remove(go.transform);
				}
				s_Roots.Remove(go);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.m_Components)
					{
						c.m_Destroyed = true;
					}
					g.m_Destroyed = true;
				}
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform)
			{
				return;
			}
			MonoBehaviour script = comp as MonoBehaviour;
			if (script != null)
			{
				if (script.m_Awoken && script.m_Enabled && script.gameObject.activeInHierarchy)
				{
					Call(script, "OnDisable", null);
				}
				if (script.m_Awoken)
				{
					Call(script, "OnDestroy", null);
				}
				Forget(script);
			}
			if (comp != null)
			{
				comp.gameObject.m_Components.Remove(comp);
			}
			obj.m_Destroyed = true;
		}

		static void Forget(MonoBehaviour mb)
		{
			StopCoroutines(mb, c => true);
			CancelInvoke(mb);
		}

		// ---- messages ----

		static MethodInfo[] Methods(Type type, string name)
		{
			string key = type.FullName + "::" + name;
			MethodInfo[] found;
			if (!s_Methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						{
							list.Add(m);
						}
					}
					if (list.Count > 0)
					{
						break;
					}
				}
				found = list.ToArray();
				s_Methods[key] = found;
			}
			return found;
		}

		// Calls the named method of a script, with the value when it takes one. False when it has no such method.
		internal static bool Call(MonoBehaviour mb, string name, object value)
		{
			MethodInfo[] methods = Methods(mb.GetType(), name);
			if (methods.Length == 0)
			{
				return false;
			}
			Invoke(mb, methods, value);
			return true;
		}

		internal static object Invoke(MonoBehaviour mb, string name, object value)
		{
			return Invoke(mb, Methods(mb.GetType(), name), value);
		}

		static object Invoke(MonoBehaviour mb, MethodInfo[] methods, object value)
		{
			if (methods.Length == 0)
			{
				return null;
			}
			MethodInfo m = methods.FirstOrDefault(x => x.GetParameters().Length == (value == null ? 0 : 1)) ?? methods[0];
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				LogException(e);
			}
			return null;
		}

		internal static void LogException(Exception e)
		{
			Debug.LogException(e);
		}

		internal static Type FindType(string name)
		{
			Type found;
			if (!s_Types.TryGetValue(name, out found))
			{
				found = Search(name);
				if (found == null)
				{
					// The game's scripts may not be loaded yet: load what the loaded assemblies reference.
					foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
					{
						foreach (AssemblyName reference in asm.GetReferencedAssemblies())
						{
							try
							{
								Assembly.Load(reference);
							}
							catch (Exception)
							{
							}
						}
					}
					found = Search(name);
				}
				s_Types[name] = found;
			}
			return found;
		}

		// A script by its name, or an engine component by its own (Camera), as Unity finds them.
		static Type Search(string name)
		{
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(name, false) ?? asm.GetType("UnityEngine." + name, false);
				if (t != null)
				{
					return t;
				}
			}
			return null;
		}

		// ---- placeholders ----

		// Fills a game script's empty serialized fields of a GameObject or Component type (and the empty elements of
		// such arrays) with a new placeholder child named after the field, as a scene would have; a field of a game
		// script's type takes the nearest ancestor's script of that type first (a screen part's link to its screen),
		// then the one the scene or the code made elsewhere (a link to a manager); where there are several, none.
		internal static void FillFields(Component c)
		{
			if (c.GetType().Assembly == typeof(Engine).Assembly)
			{
				return;
			}
			int depth = 0;
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				depth++;
			}
			if (depth > 16)
			{
				return;
			}
			for (Type type = c.GetType(); type != null && type.Assembly != typeof(Engine).Assembly; type = type.BaseType)
			{
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f))
					{
						continue;
					}
					Type ft = f.FieldType;
					if (ft.IsArray && f.GetValue(c) == null)
					{
						// Unity deserializes an array as the scene holds it, never null: here one element for each child named
						// after the field and an index (field0, field1, ...), none if there is no such child.
						int count = 0;
						while (c.transform.m_Children.Any(t => t.name == f.Name + count && !t.gameObject.m_Destroyed))
						{
							count++;
						}
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), count));
					}
					Array array = f.GetValue(c) as Array;
					if (array == null && ft.IsArray)
					{
						// Unity's serializer never leaves an array field null: an empty one, as a scene or prefab holds.
						f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
						continue;
					}
					if (array != null && ft.GetElementType() != null)
					{
						for (int i = 0; i < array.Length; i++)
						{
							if (array.GetValue(i) == null)
							{
								array.SetValue(Placeholder(ft.GetElementType(), f.Name + i, c), i);
							}
						}
						continue;
					}
					if (f.GetValue(c) != null)
					{
						continue;
					}
					object value = Placeholder(ft, f.Name, c);
					if (value != null)
					{
						f.SetValue(c, value);
					}
				}
			}
		}

		static object Placeholder(Type type, string name, Component c)
		{
			if (type == typeof(GameObject))
			{
				return Part(name, c);
			}
			if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
			{
				return null;
			}
			// A script's Animation is the one beside it where there is one (a script that reports its object's clips).
			Component own = type == typeof(Animation) ? c.gameObject.m_Components.FirstOrDefault(x => x is Animation && !x.m_Destroyed) : null;
			if (own != null)
			{
				return own;
			}
			if (type.Assembly != typeof(Engine).Assembly)
			{
				// The child of that name the scene or prefab holds (an array's element: the field's name and an index).
				Transform held = c.transform.m_Children.FirstOrDefault(t => t.name == name && !t.gameObject.m_Destroyed);
				if (held != null)
				{
					return held.gameObject.GetComponent(type);
				}
				for (Transform t = c.transform; t != null; t = t.parent)
				{
					Component found = t.gameObject.m_Components.FirstOrDefault(x => type.IsInstanceOfType(x) && !x.m_Destroyed);
					if (found != null)
					{
						return found;
					}
				}
				// The one script of that type the scene or the code made elsewhere (not a part made for another field): a
				// link to a manager. Where there are several (cards, rows), none is the one the field means, and sharing one
				// would give every copy of the script the same object: the field stays empty, for the script's own code to
				// fill (a slot makes its own card).
				Component[] others = SceneObjects().Where(go => !go.m_Part).SelectMany(go => go.m_Components)
					.Where(x => type.IsInstanceOfType(x) && !x.m_Destroyed).Take(2).ToArray();
				if (others.Length > 0)
				{
					return others.Length == 1 ? others[0] : null;
				}
			}
			return Part(name, c).GetComponent(type);
		}

		// A part made for a field that Awake then pointed elsewhere (e.g. at a component of the script's own object) is
		// dropped: the prefab it stands for holds no such child.
		static void DropReplacedParts(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || !mb.gameObject.m_Lenient)
			{
				return;
			}
			foreach (Transform child in mb.transform)
			{
				if (!child.gameObject.m_Part)
				{
					continue;
				}
				FieldInfo f = mb.GetType().GetField(child.name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				object value = f == null || !Serialized(f) ? null : f.GetValue(mb);
				GameObject held = value is Component ? ((Component)value).gameObject : value as GameObject;
				if (value != null && held != child.gameObject)
				{
					Object.DestroyImmediate(child.gameObject);
				}
			}
		}

		// The child of that name, as the scene or prefab holds it, else a new one.
		static GameObject Part(string name, Component c)
		{
			Transform existing = c.transform.m_Children.FirstOrDefault(t => t.name == name && !t.gameObject.m_Destroyed);
			if (existing != null)
			{
				return existing.gameObject;
			}
			GameObject go = NewLenient(name, c.transform);
			go.m_Part = true;
			return go;
		}

		// Unity serializes no array of more than one dimension.
		internal static bool Serialized(FieldInfo f)
		{
			return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized && !(f.FieldType.IsArray && f.FieldType.GetArrayRank() > 1)
				&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine();
			c.m_Owner = owner;
			c.m_Routine = routine;
			c.m_MethodName = methodName;
			c.m_Stack.Push(routine);
			Step(c);
			if (!c.m_Done)
			{
				s_Coroutines.Add(c);
			}
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in s_Coroutines)
			{
				if (c.m_Owner == (object)owner && which(c))
				{
					c.m_Done = true;
				}
			}
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (!c.m_Done)
				{
					Step(c);
				}
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		static bool Ready(object wait)
		{
			if (wait is Coroutine)
			{
				return ((Coroutine)wait).m_Done;
			}
			if (wait is AsyncOperation)
			{
				return ((AsyncOperation)wait).isDone;
			}
			if (wait is CustomYieldInstruction)
			{
				return !((CustomYieldInstruction)wait).keepWaiting;
			}
			return true;
		}

		static void Step(Coroutine c)
		{
			while (!c.m_Done)
			{
				if (c.m_ResumeFrame > Time.frameCount || !Ready(c.m_Wait))
				{
					return;
				}
				c.m_Wait = null;
				IEnumerator top = c.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					LogException(e);
					c.m_Done = true;
					return;
				}
				if (!moved)
				{
					c.m_Stack.Pop();
					if (c.m_Stack.Count == 0)
					{
						c.m_Done = true;
					}
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					c.m_Stack.Push((IEnumerator)y);
					continue;
				}
				c.m_Wait = y;
				c.m_ResumeFrame = Time.frameCount + 1;
			}
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour mb, string methodName, float delay)
		{
			s_Invokes.Add(new KeyValuePair<MonoBehaviour, KeyValuePair<string, float>>(mb, new KeyValuePair<string, float>(methodName, Time.time + delay)));
		}

		internal static void CancelInvoke(MonoBehaviour mb)
		{
			s_Invokes.RemoveAll(i => i.Key == (object)mb);
		}

		static void RunInvokes()
		{
			var due = s_Invokes.Where(i => i.Value.Value <= Time.time).OrderBy(i => i.Value.Value).ToList();
			foreach (var i in due)
			{
				if (!s_Invokes.Remove(i))
				{
					continue;
				}
				MonoBehaviour mb = i.Key;
				if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy)
				{
					Call(mb, i.Value.Key, null);
				}
			}
		}
	}
}
