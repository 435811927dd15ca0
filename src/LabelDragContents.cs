/*
 * Makes a label draggable inside an enclosing scroll view. Start sizes the label's box collider to
 * the panel width and the label height, and press, drag and scroll events are forwarded to that
 * view.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/LabelDrag")]
class LabelDragContents : MonoBehaviour
{
    public UIScrollView draggablePanel;

    public void Start()
    {
        draggablePanel = NGUITools.FindInParents<UIScrollView>(gameObject);
		
		UILabel label = GetComponent<UILabel>();
		
		BoxCollider box = GetComponent<BoxCollider>();
		
		// Example: a label 40 units tall gets a collider 45 tall centered at y -20, so it hangs
		// below a top-anchored label.
		box.size = new Vector3(draggablePanel.panel.clipRange.z, label.localSize.y + 5, 0);
		box.center = new Vector3(0, -label.localSize.y / 2, 0);
		
		if(label.pivot == UIWidget.Pivot.TopLeft)
		{
			box.center = new Vector3(-transform.localPosition.x, -label.localSize.y / 2, 0);
		}
    }

    void OnPress (bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
			draggablePanel.Press(pressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null) draggablePanel.Drag();
	}

	void OnScroll (float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null) draggablePanel.Scroll(delta);
	}
}
