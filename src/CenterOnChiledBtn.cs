/*
 * Cycles an NGUI UICenterOnChild list one child at a time and notifies whichever child becomes
 * centered. Awake caches the component on this object and hooks its onCenter callback. OnLevelNext
 * and OnLevelPrev find the centered child's index among the transform's children and re-center on
 * its neighbour, wrapping around at either end.
 */
using UnityEngine;

public class CenterOnChiledBtn : MonoBehaviour {
	private UICenterOnChild levelList_grid;
	// Use this for initialization
	void Awake () {
		levelList_grid = GetComponent<UICenterOnChild>();
		// Replaces any earlier onCenter handler, so each newly centered child gets the OnSelect
		// message.
		levelList_grid.onCenter = OnLevelSelect;
	}
	
	void OnLevelSelect(GameObject go)
	{		
		go.SendMessage("OnSelect");
	}
    public void OnLevelNext()
    {
        // Finds the centered child by scanning the children; if centeredObject matches none of
        // them (for example while it is null), the loop ends and nothing moves.
        for (int i = 0; i < this.levelList_grid.transform.childCount; i++)
        {
            if (this.levelList_grid.centeredObject == this.levelList_grid.transform.GetChild(i).gameObject)
            {
                // Wraps at the end: with 5 children and index 4 centered, i + 1 = 5 >= 5, so child
                // 0 is centered.
                if (i + 1 >= this.levelList_grid.transform.childCount)
                {
                    this.levelList_grid.CenterOn(this.levelList_grid.transform.GetChild(0));
                    break;
                }
                else
                {
                    this.levelList_grid.CenterOn(this.levelList_grid.transform.GetChild(i + 1));
                    break;
                }
            }
        }
    }
    public void OnLevelPrev()
    {
        for (int i = 0; i < this.levelList_grid.transform.childCount; i++)
        {
            if (this.levelList_grid.centeredObject == this.levelList_grid.transform.GetChild(i).gameObject)
            {
                // Wraps at the start: with 5 children and index 0 centered, child 4 (childCount -
                // 1) is centered.
                if (i <= 0)
                {
                    this.levelList_grid.CenterOn(this.levelList_grid.transform.GetChild(this.levelList_grid.transform.childCount - 1));
                    break;
                }
                else
                {
                    this.levelList_grid.CenterOn(this.levelList_grid.transform.GetChild(i - 1));
                    break;
                }
            }
        }
    }
}
