// Stand-in for the Unity engine's UnityEngine.Object: names, Instantiate, Destroy and Unity's null rule
// (a destroyed object compares equal to null and is false as a bool).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextID;
		static readonly List<WeakReference<Object>> s_All = new List<WeakReference<Object>>();
		readonly int m_InstanceID = ++s_NextID;
		string m_Name = "";
		internal bool m_Destroyed;

		public Object()
		{
			lock (s_All)
			{
				s_All.Add(new WeakReference<Object>(this));
			}
		}

		internal static Array AllOfType(Type type, Func<Object, bool> where)
		{
			List<Object> found = new List<Object>();
			lock (s_All)
			{
				s_All.RemoveAll(w => !w.TryGetTarget(out Object o) || o.m_Destroyed);
				foreach (WeakReference<Object> w in s_All)
				{
					if (w.TryGetTarget(out Object o) && type.IsInstanceOfType(o) && where(o))
					{
						found.Add(o);
					}
				}
			}
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				array.SetValue(found[i], i);
			}
			return array;
		}

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID()
		{
			return m_InstanceID;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null)
			{
				return false;
			}
			return this == o;
		}

		public override int GetHashCode()
		{
			return m_InstanceID;
		}

		static bool IsNull(Object o)
		{
			return (object)o == null || o.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
			{
				return an && bn;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Cloner.Clone(original);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original);
		}

		public static void Destroy(Object obj)
		{
			if (obj)
			{
				Engine.QueueDestroy(obj);
			}
		}

		/// <summary>
		/// The flag is ignored and assets are destroyed as well; Unity refuses to destroy an asset
		/// unless allowDestroyingAssets is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
		{
			if (obj)
			{
				Engine.DestroyNow(obj);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go)
			{
				go.transform.root.gameObject.m_DontDestroy = true;
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return (Object[])AllOfType(type, o => o is Component && ((Component)o).gameObject != null && ((Component)o).gameObject.activeInHierarchy || o is GameObject && ((GameObject)o).activeInHierarchy);
		}
	}
}
