// Stand-in for NGUI's NGUITools: the static helpers the game's UI scripts call.
using UnityEngine;

public static class NGUITools
{
	// A copy of the prefab under the parent, at the parent's origin, with its scale and layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	// Both ends are included: callers pick from 0 to Count - 1 with (0, Count - 1).
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}

	// The object leaves its parent at once, so a grid laid out in the same frame no longer counts it.
	public static void Destroy(Object obj)
	{
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		if (obj != null) Object.Destroy(obj);
	}

	// The first T on the object or on one of its parents; only components that are there.
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = Has<T>(t.gameObject);
			if (comp != null) return comp;
		}
		return null;
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	internal static float Clamp01(float value)
	{
		return value < 0f ? 0f : value > 1f ? 1f : value;
	}

	// GetComponent without adding: blank placeholders add a missing component on GetComponent.
	internal static T Has<T>(GameObject go) where T : Component
	{
		T[] comps = go.GetComponents<T>();
		return comps.Length > 0 ? comps[0] : null;
	}
}
