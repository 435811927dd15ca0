// Stand-in for NGUI's UIWidget: keeps the colour, size, depth and pivot the scripts set; nothing is drawn.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		TopRight,
		Center,
	}

	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public int depth;
	public Pivot pivot = Pivot.Center;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public Vector2 localSize
	{
		get { return new Vector2(width, height); }
	}

	// The panel that draws this widget: the nearest one up the tree.
	public UIPanel panel
	{
		get { return NGUITools.FindInParents<UIPanel>(gameObject); }
	}

	// Nothing to redraw.
	public void MarkAsChanged()
	{
	}

	// There is no atlas or font to take a natural pixel size from, so the size stays as set.
	public void MakePixelPerfect()
	{
	}
}
