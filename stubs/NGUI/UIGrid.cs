// Stand-in for NGUI's UIGrid: lays its children out in cells, in their order under the grid, maxPerLine
// to a line (0: one line). Setting repositionNow lays them out in the next Update.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool animateSmoothly;
	public bool keepWithinPanel;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public bool repositionNow;

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	// The children the grid lays out: inactive ones are left out when hideInactive is set.
	public List<Transform> GetChildList()
	{
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) children.Add(child);
		}
		return children;
	}

	public Transform GetChild(int index)
	{
		List<Transform> children = GetChildList();
		return index >= 0 && index < children.Count ? children[index] : null;
	}

	// Takes the child out of the grid at once.
	public bool RemoveChild(Transform t)
	{
		if (t == null || t.parent != transform) return false;
		t.parent = null;
		return true;
	}

	public virtual void Reposition()
	{
		List<Transform> children = GetChildList();
		int x = 0;
		int y = 0;
		for (int i = 0; i < children.Count; i++)
		{
			Transform t = children[i];
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ?
				new Vector3(cellWidth * x, -cellHeight * y, depth) :
				new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
