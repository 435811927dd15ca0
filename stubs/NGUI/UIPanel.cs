// Stand-in for NGUI's UIPanel: keeps depth, alpha and the clip region; nothing is drawn or clipped.
using UnityEngine;

public class UIPanel : UIRect
{
	public int depth;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;

	float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = value; }
	}

	// The clip region moved by the scroll offset.
	public Vector4 clipRange
	{
		get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
		set { baseClipRegion = new Vector4(value.x - clipOffset.x, value.y - clipOffset.y, value.z, value.w); }
	}

	// Nothing is cached for drawing, so there is nothing to rebuild.
	public void Invalidate(bool includeChildren)
	{
	}
}
