/*
 * Holds four ability totals for one team; AddValue adds into the slot indexed by TEAM_ABLITY, and
 * GetAvg averages all four.
 */
using UnityEngine;

public class TeamRate
{
	public byte m_teamUID;	
	public float[] m_TeamAbility = new float[4];

	public float GetAvg()
	{
		return (m_TeamAbility[0] + m_TeamAbility[1] + m_TeamAbility[2] + m_TeamAbility[3]) / 4;
	}
	public void Init()
	{
		for (int i = 0; i < 4; i++)
			m_TeamAbility[i] = 0;
	}
	public void AddValue(TEAM_ABLITY nType, float nValue)
	{
		m_TeamAbility[(int)nType] += nValue;
	}
}
