/*
 * Lets a child widget drag the nearest parent scroll view by forwarding its drag and press events,
 * while clicks go to an optional delegate.
 */
using UnityEngine;

/// <summary>
/// 버츄얼 스크롤뷰와 드래그를 연동하기 위해 넣은 스크립트
/// </summary>
internal class SceneDragChild : MonoBehaviour
{
    public UIScrollView draggablePanel;
    public ClickDelegate ClickDelegate;
    public void Start()
    {
        draggablePanel = NGUITools.FindInParents<UIScrollView>(gameObject);
    }

    private void OnDrag()
    {
        draggablePanel.Drag();
    }

    private void OnPress(bool pressed)
    {
        draggablePanel.Press(pressed);
    }

    private void OnClick()
    {
        if (ClickDelegate != null)
            ClickDelegate();
    }
}
