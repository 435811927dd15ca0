/*
 * Caps the frame rate near m_GoalFPS by sleeping each frame. The sleep changes by one millisecond
 * per frame and is clamped between 0 and one frame's length.
 */
using UnityEngine;

public class TargetFPS : MonoBehaviour
{
	private int m_MillisecondsToWait;
	
	public float m_GoalFPS = 30;
	
	
	void Update()
	{
		var secondsToWait = 1f / m_GoalFPS - Time.deltaTime;
		
		if (secondsToWait > 0)
		{
			m_MillisecondsToWait++;
		}
		else
		{
			m_MillisecondsToWait--;
		}
		
		System.Threading.Thread.Sleep(Mathf.Clamp(m_MillisecondsToWait, 0, (int)(1f / m_GoalFPS * 1000)));
	}
}
