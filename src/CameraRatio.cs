/*
 * Sets this camera's viewport to the left or right 400 by 480 pixel area.
 */
using UnityEngine;

public class CameraRatio : MonoBehaviour {

    public bool bleft = false;

	// Use this for initialization
	void Start () 
    {
        if (bleft)
            this.camera.pixelRect = new Rect(0, 0, 400, 480);
        else
            this.camera.pixelRect = new Rect(400, 0, 400, 480);
	}
}
