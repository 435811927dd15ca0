using UnityEngine;

/// <summary>
/// The stadium lighting of the match scene: one light set per DAY_LIGHT_STATE (noon, sunset,
/// night), of which only the current one is on. A dome has no daylight: it is lit as at night.
/// </summary>
public class DayLightManager : MonoBehaviour
{
	public GameObject[]		m_LightSet		= new GameObject[3];

	private DAY_LIGHT_STATE	m_DayLight		= DAY_LIGHT_STATE.eDLS_NONE;
	private bool			m_bDome			= false;

	public void SetDayLight(DAY_LIGHT_STATE dayLight)
	{
		m_DayLight = dayLight;
		ApplyLight();
	}

	public void SetDome(bool bDome)
	{
		m_bDome = bDome;
		ApplyLight();
	}

	private void ApplyLight()
	{
		DAY_LIGHT_STATE state = m_bDome ? DAY_LIGHT_STATE.eDLS_NIGHT : m_DayLight;
		for (int i = 0; i < m_LightSet.Length; i++)
		{
			if (m_LightSet[i] != null)
			{
				m_LightSet[i].SetActive(i == (int)state);
			}
		}
	}
}
