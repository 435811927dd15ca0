/*
 * Each frame, turns the object to face the same way as the assigned camera, using that camera's up
 * direction; without a camera it does nothing.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour {
	
	public Camera m_Camera;
	
	public void SetCamera( Camera cam )
	{
		m_Camera = cam;
	}
	
	// Update is called once per frame
	void Update () {
		if( m_Camera != null )
		{
			transform.LookAt ( transform.position +
				m_Camera.transform.rotation * Vector3.forward,
				m_Camera.transform.rotation * Vector3.up );
		}
	}
}
