/*
 * When enabled, applies the intensity and color to the light. Unity runs OnEnable before Start, so
 * the light found in Start is updated only on later enables.
 */
using UnityEngine;

public class CameraLight : MonoBehaviour
{

    public Light m_LightObject = null;
    public float fLightIntensity = 0.4f;
    public Color cLightColor = Color.white;

    void Start()
    {
        m_LightObject = GameObject.Find("Light_sajik").GetComponent<Light>();
    }

    void OnEnable()
    {
        if (m_LightObject != null)
        {
            m_LightObject.intensity = fLightIntensity;
            m_LightObject.color = cLightColor;
        }
    }
}
