/*
 * Holds one camera setup as public fields: type, position, rotation, field of view, near and far
 * clip distances, and light intensity and color, each with a default value.
 */
using UnityEngine;

public class BCameraData
{
	public eCameraType m_eCameraType = eCameraType.eCT_NONE;
	public Vector3 m_v3Position = Vector3.zero;
	public Vector3 m_v3Rotation = Vector3.zero;
	public float m_fFOV = 20.0f;
	public float m_fNear = 3f;
	public float m_fFar = 300.0f;
	public float m_LightIntensity = 0.4f;
	public Color m_LightColor = Color.white;
}
