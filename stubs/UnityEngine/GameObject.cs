// Stand-in for the Unity engine's GameObject: a named node holding components, active or not, found by name or path.
// Placeholders for scenes and prefabs are "lenient" (see Engine): a missing child or component is made on request.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_Lenient;
		internal bool m_IsAsset;
		internal bool m_DontDestroy;
		internal bool m_Part;
		readonly Transform m_Transform;

		/// <summary>
		/// Any string is accepted as a tag, while Unity throws when a tag is not defined in its tag
		/// manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asAsset)
		{
			this.name = name;
			m_IsAsset = asAsset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asAsset)
			{
				Engine.AddRoot(this);
			}
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_ActiveSelf)
				{
					return false;
				}
				Transform parent = m_Transform.parent;
				return parent == null ? !m_IsAsset : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			if (before != activeInHierarchy)
			{
				Engine.ActiveChanged(this, !before);
			}
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(req.m_Type) == null)
				{
					AddComponent(req.m_Type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (m_Lenient)
			{
				Engine.FillFields(c);
			}
			Engine.ComponentAdded(c);
			return c;
		}

		public Component AddComponent(string className)
		{
			Type type = Engine.FindType(className);
			if (type == null)
			{
				Debug.LogError("Can't add script behaviour " + className + ": no such script");
				return null;
			}
			return AddComponent(type);
		}

		Component Find(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			if (m_Lenient && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
			{
				return AddComponent(type);
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)Find(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return Find(type);
		}

		public Component GetComponent(string type)
		{
			Type t = Engine.FindType(type);
			return t == null ? null : Find(t);
		}

		public T[] GetComponents<T>()
		{
			return m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy)
			{
				return;
			}
			found.AddRange(go.m_Components.Where(c => !c.m_Destroyed).OfType<T>());
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				Collect(child.gameObject, includeInactive, found);
			}
		}

		public T GetComponentInChildren<T>()
		{
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.m_Components.Where(c => !c.m_Destroyed).OfType<T>().FirstOrDefault();
				if (found != null && t.gameObject.activeInHierarchy)
				{
					return found;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray())
				{
					received |= Engine.Call(mb, methodName, value);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject root in Engine.Roots())
				{
					if (root.name != rootName || !root.activeInHierarchy)
					{
						continue;
					}
					Transform t = slash < 0 ? root.transform : root.transform.FindStrict(path.Substring(slash + 1));
					if (t != null && t.gameObject.activeInHierarchy)
					{
						return t.gameObject;
					}
				}
				return null;
			}
			return Engine.SceneObjects().FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// An undefined tag simply matches nothing here, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.SceneObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}
}
