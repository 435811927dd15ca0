// Stand-in for NGUI's UIWrapContent: a list that reuses a few child rows for many data rows. Sorting hands
// each child, in its order under the list, to onInitializeItem with its row index: 0, -1, -2 ... down a
// list whose index range lies below 0, 0, 1, 2 ... along one whose range lies above it. Rows outside
// minIndex..maxIndex are not handed on (minIndex == maxIndex: no limit).
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;

	public void SortBasedOnScrollMovement()
	{
		int step = maxIndex > 0 ? 1 : -1;
		for (int i = 0; i < transform.childCount; i++)
		{
			int realIndex = i * step;
			if (minIndex != maxIndex && (realIndex < minIndex || realIndex > maxIndex)) continue;
			if (onInitializeItem != null) onInitializeItem(transform.GetChild(i).gameObject, i, realIndex);
		}
	}
}
