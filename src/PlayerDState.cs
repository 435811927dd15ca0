/*
 * Tracks a strength value against its maximum, a throw count, and a cached ratio of strength to
 * maximum that the STRENGTH setter and DecStrength refresh.
 */
using UnityEngine;

public class PlayerDState
{
	float 	m_Strength;
	float	m_Strength_Max;
	int 	m_ThrowCount;
	float 	m_CurStrengthRate = 1.0f;
	public	PlayerDState()
	{

	}

	/// <summary>
	/// Set STRENGTH_MAX first: the rate uses the current maximum, and setting the maximum alone
	/// does not refresh it.
	/// </summary>
	public float STRENGTH 
	{
		set {
				m_Strength = value;
				m_CurStrengthRate = m_Strength / m_Strength_Max;
			}
		get { return m_Strength; }
	}		

	public int THROWCOUNT 
	{
		set {
				m_ThrowCount = value;
			}
		get { return m_ThrowCount; }
	}
	public float STRENGTH_MAX 
	{
		set {
			m_Strength_Max = value;
		}
		get { return m_Strength_Max; }
	}

	public float CurStrengthRate() { return m_CurStrengthRate; }

	/// <summary>
	/// Clamps at zero. With max 100, strength 100 and value 30, strength becomes 70 and the rate
	/// 0.7.
	/// </summary>
	public void DecStrength(float value)
	{
		m_Strength -= value;
		if( m_Strength < 0 )
		{
			m_Strength = 0;
		}
		m_CurStrengthRate = m_Strength / m_Strength_Max;
	}
}
