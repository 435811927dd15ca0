using UnityEngine;

public class GameObjectUtil
{
	public delegate void ChildHandler(GameObject child);
	
	/// <summary>
	/// Calls the handler for every child in order; when recursive, each child is handled before its
	/// own children, depth first.
	/// </summary>
	public static void IterateChildren(GameObject gameObject, ChildHandler childHandler, bool recursive)
	{
		DoIterate(gameObject, childHandler, recursive);
	}
	
	static void DoIterate(GameObject gameObject, ChildHandler childHandler, bool recursive)
	{
		for (int i = 0; i < gameObject.transform.childCount; i++)
		{
			Transform child = gameObject.transform.GetChild(i);
			childHandler(child.gameObject);
			if (recursive) DoIterate(child.gameObject, childHandler, true);
		}
	}
	
	/// <summary>
	/// Depth-first search that also checks the root itself and returns the first match by name, or
	/// null.
	/// </summary>
	public static Transform FindChildByName(Transform rootObj, string findname)
	{
		if (rootObj.name == findname)
		{
			return rootObj.transform;
		}
		foreach (Transform t in rootObj)
		{
			Transform obj = FindChildByName(t, findname);
			if (obj != null) return obj;
		}
		return null;
	}

	/// <summary>
	/// The names from the top of the hierarchy down to the object, joined by separator.
	/// </summary>
	public static string GetHiberarchyPosition(GameObject obj, string separator)
	{
		string path = obj.name;
		for (Transform parent = obj.transform.parent; parent != null; parent = parent.parent)
		{
			path = parent.name + separator + path;
		}
		return path;
	}

	/// <summary>
	/// The descendant of rootObj whose hierarchy path (as GetHiberarchyPosition gives it with "/")
	/// is path, or null.
	/// </summary>
	public static GameObject Find(GameObject rootObj, string path)
	{
		GameObject found = null;
		IterateChildren(rootObj, delegate(GameObject child)
		{
			if (found == null && GetHiberarchyPosition(child, "/") == path)
			{
				found = child;
			}
		}, true);
		return found;
	}

	/// <summary>
	/// Reads a vector written as prefix + Vector3.ToString(), e.g. "position(1.0, 2.0, 3.0)".
	/// </summary>
	public static void AssignValueToVector3(string line, string prefix, ref Vector3 value)
	{
		string[] parts = line.Substring(prefix.Length).TrimEnd(')').Split(',');
		value = new Vector3(float.Parse(parts[0]), float.Parse(parts[1]), float.Parse(parts[2]));
	}
}
