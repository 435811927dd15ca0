// Stand-in for NGUI's UIScrollView: keeps its panel's position and clip offset. There is no pointer to
// drag with, so Press, Drag and Scroll move nothing and the momentum stays zero.
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public bool disableDragIfFits;
	public Action OnItemListEnd;
	public Vector3 currentMomentum = Vector3.zero;

	UIPanel mPanel;
	bool mStarted;
	Vector3 mStartPosition;
	Vector2 mStartOffset;

	// A scroll view always sits on a panel.
	public UIPanel panel
	{
		get
		{
			if (mPanel == null)
			{
				mPanel = NGUITools.Has<UIPanel>(gameObject);
				if (mPanel == null) mPanel = gameObject.AddComponent<UIPanel>();
			}
			return mPanel;
		}
	}

	void Awake()
	{
		mStarted = false;
		Remember();
	}

	void Remember()
	{
		if (mStarted) return;
		mStarted = true;
		mStartPosition = transform.localPosition;
		mStartOffset = panel.clipOffset;
	}

	// Back to where the view started.
	public void ResetPosition()
	{
		Remember();
		transform.localPosition = mStartPosition;
		panel.clipOffset = mStartOffset;
		currentMomentum = Vector3.zero;
	}

	// Moves the contents: the view moves one way and its clip window the other.
	public void MoveRelative(Vector3 relative)
	{
		Remember();
		transform.localPosition += relative;
		Vector2 offset = panel.clipOffset;
		offset.x -= relative.x;
		offset.y -= relative.y;
		panel.clipOffset = offset;
	}

	public void MoveAbsolute(Vector3 absolute)
	{
		Vector3 a = transform.InverseTransformPoint(absolute);
		Vector3 b = transform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	// There are no content bounds to take a drag amount against.
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
	}

	public void Press(bool pressed)
	{
	}

	public void Drag()
	{
	}

	public void Scroll(float delta)
	{
	}
}
