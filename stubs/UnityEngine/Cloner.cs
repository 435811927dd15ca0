// Stand-in for the Unity engine's Instantiate: copies an object tree, its components and their serialized fields,
// with references inside the tree pointed at the copies; the copy's scripts then wake as new scene objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	static class Cloner
	{
		internal static Object Clone(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null)
			{
				// Other objects get a shallow MemberwiseClone: reference fields are shared with
				// the original, no constructor runs, so the copy keeps the original's instance ID
				// and is not listed in s_All, while Unity makes a separate object with its own ID.
				return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
			}
			GameObject source = go ?? comp.gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
				}
			}
			Engine.BeginDeferAwake();
			try
			{
				foreach (GameObject g in Engine.Tree(copy))
				{
					foreach (Component c in g.m_Components.ToArray())
					{
						if (!(c is Transform))
						{
							Engine.ComponentAdded(c);
						}
					}
				}
			}
			finally
			{
				Engine.EndDeferAwake();
			}
			return go != null ? (Object)copy : map[comp];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.m_Lenient = source.m_Lenient;
			copy.m_Part = source.m_Part;
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null)
			{
				copy.transform.SetParent(parent, false);
			}
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = copy;
				copy.m_Components.Add(nc);
				map[c] = nc;
			}
			foreach (Transform child in source.transform.m_Children.ToArray())
			{
				CopyTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// Engine and stand-in components keep all their state but delegates; game scripts keep their serialized fields, as Unity does.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
			{
				bool engineType = type.Assembly == typeof(Cloner).Assembly;
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.Name == "m_Awoken" || f.Name == "m_Started" || typeof(Delegate).IsAssignableFrom(f.FieldType)
						|| !(engineType || Engine.Serialized(f)))
					{
						continue;
					}
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			if (obj != null)
			{
				Object mapped;
				return map.TryGetValue(obj, out mapped) ? mapped : value;
			}
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			return value;
		}
	}
}
