/*
 * Holds a steal icon object and its own timer, created with each instance.
 */
using UnityEngine;

public class StealSign
{
	public GameObject		m_StealIcon;
	public CustomTimer		m_StealSignTime;
	
	public StealSign()
	{
		m_StealSignTime = new CustomTimer();
	}
}
