/*
 * Stretches a UI object, once in Start, from a 800x480 layout to the actual screen's aspect ratio.
 * The type field picks what gets stretched: height, width, or a clipped panel's range. Only the
 * axis where the screen is relatively larger than the reference is changed.
 */
using UnityEngine;


public class FullScreenSize : MonoBehaviour {

	public FCS_TYPE eType;
	
	
	// Use this for initialization
	void	Start () {
		float Temp = 1.0f;
		// Temp = 480·W / (800·H): for 1280x720 it is 614400 / 576000 ≈ 1.067, and for 1024x768 it
		// is 0.8.
		Temp = (480.0f / Screen.height) / (800.0f / Screen.width);
        if (Temp < 1.0f)
        {
            if (eType == FCS_TYPE.ALL || eType == FCS_TYPE.HEIGHT)
            {
                // A relatively taller screen divides y by Temp: at Temp 0.8, y grows by 1.25×.
                this.transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.y / Temp, this.transform.localScale.z);
            }
        }
        else
        {
            if (eType == FCS_TYPE.ALL || eType == FCS_TYPE.WIDTH)
            {
                this.transform.localScale = new Vector3(this.transform.localScale.x * Temp, this.transform.localScale.y, this.transform.localScale.z);
            }
            else if (eType == FCS_TYPE.DRAG_WIDTH)
            {
                UIPanel panel = transform.GetComponent<UIPanel>();
                if (panel)
                {
                    // Scales both the clip centre x and the clip width by Temp, then widens the
                    // first child's UIGrid cells by the same factor so items stay aligned.
                    panel.clipRange = new Vector4(panel.clipRange.x * Temp, panel.clipRange.y, panel.clipRange.z * Temp, panel.clipRange.w);
                    
                    UIGrid grid = panel.transform.GetChild(0).GetComponent<UIGrid>();

                    if (grid != null)
                    {
                        grid.cellWidth = grid.cellWidth * Temp;
                    }
                }
            }
            else if (eType == FCS_TYPE.DRAG_WIDTH_EX)
            {
                UIPanel panel = transform.GetComponent<UIPanel>();
                if (panel)
                {
                    // Works out to z + 800·(Temp − 1), so the clip width gains the full stretch of
                    // the 800 reference: at z = 600 and Temp ≈ 1.067, diff = 200 and z becomes
                    // about 653.3.
                    float diff = 800.0f - panel.clipRange.z;
                    diff = diff * Temp - diff;
                    panel.clipRange = new Vector4(panel.clipRange.x * Temp, panel.clipRange.y, panel.clipRange.z * Temp + diff, panel.clipRange.w);
                }
            }
        }
	}

    void Awake()
    {

    }

}
