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
}
