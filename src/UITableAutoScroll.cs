/*
 * Scrolls an enclosing scroll view from top to bottom over EndTime seconds, and stacks its child
 * widgets downward on Start. Reset returns the view to the top and restarts the timer.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Table/Table Auto Scroll")]
class UITableAutoScroll : MonoBehaviour
{
	UIScrollView	DragPanel;
	float			CurrentTime;

	public UIPanel Panel { get { return DragPanel.panel; } }
	public float EndTime = 60f;

	void Awake ()
	{
		DragPanel = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void Update ()
	{
		if (transform.childCount == 0)
			return;

		if (DragPanel == null)
			return;
		
		if (EndTime < CurrentTime)
			return;
					
		CurrentTime += RealTime.deltaTime;

		// Example: with EndTime at 60, the vertical drag amount is 0.5 after 30 seconds, and it is
		// clamped at 1.
		DragPanel.SetDragAmount(0f, Mathf.Min(1f, CurrentTime/EndTime), false);
	}

	public void Reset()
	{
		DragPanel.SetDragAmount(0f, 0f, false);
		CurrentTime = 0f;
	}

	void LateUpdate ()
	{
	}

	void Start()
	{
		Reposition();
	}

	public void Reposition ()
	{
		float	fHeight = 0.0f;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform	TrObj = transform.GetChild(i);
			TrObj.localPosition = new Vector3(TrObj.localPosition.x, fHeight, 0f);

			UILabel		Lbl = TrObj.GetComponent<UILabel>();

			if (Lbl != null)
			{
				// A label adds its height only if its text contains a CRLF; otherwise the next
				// child is placed at the same y.
				if (Lbl.text.IndexOf("\r\n") != -1)
					fHeight -= Lbl.localSize.y;
			}
			else
			{
				UIWidget		IWidget = TrObj.GetComponent<UIWidget>();
				fHeight -= IWidget.localSize.y;
			}
		}
	}
}
