/*
 * Tests whether this object's position projects inside the LOD camera's screen. The test needs a
 * strictly inside screen point and a point in front of the camera.
 */
using UnityEngine;

public class CameraView : MonoBehaviour {

    private bool CheckInView()
    {
        Camera pLODCamera = GlobalData.g_LODObject.camera;

        Vector3 playerPosition = gameObject.transform.position;

        Vector3 v3InverseTranslate = pLODCamera.transform.InverseTransformPoint(playerPosition);
        Vector3 v3ScreenPos = pLODCamera.WorldToScreenPoint(playerPosition);
        // The camera-space z check is needed because WorldToScreenPoint also gives screen
        // coordinates for points behind the camera.
        if (v3ScreenPos.x > 0.0f && v3ScreenPos.x < Screen.width
            && v3ScreenPos.y > 0.0f && v3ScreenPos.y < Screen.height
            && v3InverseTranslate.z > 0.0f)
        {
            return true;
        }

        return false;
    }
	// Update is called once per frame
	void Update () {
	}
}
