// Stand-in for the Unity engine's Resources: assets are files under a Resources folder (setting GAME_RESOURCES,
// else the nearest ./Resources found from the working directory or the program's folder upward).
// A text file gives a TextAsset, an image a Texture2D. A missing asset gives null when its folder holds text assets
// (a missing table), a blank texture when its folder holds images (missing art), else a blank placeholder prefab:
// an empty GameObject that makes missing children and components, with what the host's table for it holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();
		static string s_Root;

		public static string Root
		{
			get
			{
				if (s_Root == null)
				{
					s_Root = Environment.GetEnvironmentVariable("GAME_RESOURCES");
					if (string.IsNullOrEmpty(s_Root))
					{
						s_Root = FindUp(Directory.GetCurrentDirectory()) ?? FindUp(AppContext.BaseDirectory) ?? "Resources";
					}
				}
				return s_Root;
			}
		}

		static string FindUp(string dir)
		{
			for (DirectoryInfo d = new DirectoryInfo(dir); d != null; d = d.Parent)
			{
				string candidate = Path.Combine(d.FullName, "Resources");
				if (Directory.Exists(Path.Combine(candidate, "TBL")))
				{
					return candidate;
				}
			}
			return null;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Root, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir))
			{
				return null;
			}
			string name = Path.GetFileName(full);
			return Directory.GetFiles(dir, name + ".*").OrderBy(f => f).FirstOrDefault();
		}

		static bool IsText(string file)
		{
			string ext = Path.GetExtension(file).ToLowerInvariant();
			return ext != ".png" && ext != ".jpg" && ext != ".jpeg" && ext != ".tga";
		}

		public static Object Load(string path)
		{
			return Load(path, null);
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type type)
		{
			string key = path + "|" + (type == null ? "" : type.Name);
			Object found;
			if (s_Loaded.TryGetValue(key, out found) && found)
			{
				return found;
			}
			found = LoadNew(path, type);
			s_Loaded[key] = found;
			return found;
		}

		static Object LoadNew(string path, Type type)
		{
			string file = FindFile(path);
			if (file != null)
			{
				Object asset = IsText(file) ? (Object)new TextAsset(File.ReadAllBytes(file)) : new Texture2D(File.ReadAllBytes(file));
				asset.name = Path.GetFileName(path);
				return type == null || type.IsInstanceOfType(asset) ? asset : null;
			}
			if (type == null)
			{
				string dir = Path.GetDirectoryName(Path.Combine(Root, path));
				if (Directory.Exists(dir) && Directory.GetFiles(dir).Any(IsText))
				{
					return null;
				}
				if (Directory.Exists(dir) && Directory.GetFiles(dir).Length > 0)
				{
					return new Texture2D(2, 2) { name = Path.GetFileName(path) };
				}
			}
			else if (type == typeof(TextAsset))
			{
				return null;
			}
			else if (typeof(Texture).IsAssignableFrom(type))
			{
				return new Texture2D(2, 2) { name = Path.GetFileName(path) };
			}
			GameObject prefab = Engine.NewAsset(Path.GetFileName(path));
			if (Engine.PrefabBuilder != null)
			{
				Engine.PrefabBuilder(path, prefab);
			}
			if (type != null && typeof(Component).IsAssignableFrom(type))
			{
				return prefab.GetComponent(type);
			}
			return prefab;
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			return (Object[])Object.AllOfType(type, o => true);
		}

		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			return new AsyncOperation { m_Done = true };
		}
	}
}
