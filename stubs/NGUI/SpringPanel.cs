// Stand-in for NGUI's SpringPanel: moves a panel to its target over time, its clip window with it.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = NGUITools.Has<SpringPanel>(go);
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 before = transform.localPosition;
		float t = NGUITools.Clamp01(strength * Time.deltaTime);
		// Each frame moves a plain fraction strength × deltaTime of the remaining distance,
		// clamped to 1; NGUI's SpringPanel uses its NGUIMath.SpringLerp helper instead.
		Vector3 after = before + (target - before) * t;
		Vector3 left = target - after;
		if (left.x * left.x + left.y * left.y + left.z * left.z < 0.0001f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
		UIPanel panel = NGUITools.Has<UIPanel>(gameObject);
		if (panel != null)
		{
			Vector2 offset = panel.clipOffset;
			offset.x -= after.x - before.x;
			offset.y -= after.y - before.y;
			panel.clipOffset = offset;
		}
	}
}
