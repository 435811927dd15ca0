/*
 * Wraps each render of the camera: before it renders, the parent ShadowLinker switches to its WB
 * shader, and afterwards it switches back to diffuse.
 */
using UnityEngine;

public class CameraCallBack : MonoBehaviour {

    private ShadowLinker m_ShadowLinker = null;

	void Start () 
    {
        m_ShadowLinker = this.transform.parent.GetComponent<ShadowLinker>();
	}

    private void OnPreRender()
    {
        m_ShadowLinker.ChangeWBShader();
    }

    private void OnPostRender()
    {
        m_ShadowLinker.ChangeDiffuseShader();
    }
}
