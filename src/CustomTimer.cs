using UnityEngine;

/// <summary>
/// A stopwatch the owner advances itself (Time += Time.deltaTime). Setting Active, on or off,
/// starts the count again from zero.
/// </summary>
public class CustomTimer : ClassObject
{
	private bool	m_bActive	= false;

	public float	Time		= 0.0f;

	public bool Active
	{
		get { return m_bActive; }
		set
		{
			m_bActive	= value;
			Time		= 0.0f;
		}
	}

	public override int GetClassType()
	{
		return 0;
	}
}
