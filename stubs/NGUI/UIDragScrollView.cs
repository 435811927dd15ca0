// Stand-in for NGUI's UIDragScrollView: a list entry that drags its scroll view. There is no dragging
// here; it keeps the game's own m_Index, the id of the entry.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public int m_Index;

	// NGUI looks up the scroll view here; with no dragging there is nothing to look up. The game's
	// list items call it from their own Awake.
	protected void Start()
	{
	}
}
