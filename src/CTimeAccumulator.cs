using UnityEngine;

/// <summary>
/// Counts frame time toward an end time and reports when it has passed, optionally firing a
/// callback.
/// </summary>
public class CTimeAccumulator {	
	float	m_fAccumulateTime;
	float   m_fEndTime;
	float   m_fElapsedTime;
	bool    m_bOnce;
	TimerDelegate m_Event;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="CTimeAccumulator"/> class.
	/// </summary>
	public CTimeAccumulator() {
		m_fAccumulateTime = 0.0f;
		m_fEndTime = 0.0f;
		m_fElapsedTime = 0.0f;
		m_bOnce = false;
		m_Event = null;
	}
	
	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init() {
		m_fAccumulateTime = 0.0f;
		m_fElapsedTime = 0.0f;
		m_fEndTime = 0.0f;
		m_Event = null;
	}	
	/// <summary>
	/// Init the specified fEndTime, fAccumulateTime, TimerEvent and bOnce.
	/// </summary>
	/// <param name='fEndTime'>
	/// F end time.
	/// </param>
	/// <param name='fAccumulateTime'>
	/// F accumulate time.
	/// </param>
	/// <param name='TimerEvent'>
	/// Timer event.
	/// </param>
	/// <param name='bOnce'>
	/// If set to <c>true</c> b once.
	/// </param>
	public void Init( float fEndTime, float fAccumulateTime = 0.0f, TimerDelegate TimerEvent = null, bool bOnce = false) {
		m_fAccumulateTime = fAccumulateTime;
		m_fEndTime = fEndTime;
		m_fElapsedTime = 0.0f;
		m_Event = TimerEvent;
		m_bOnce = bOnce;
	}
	/// <summary>
	/// Update this instance.
	/// </summary>
	public bool Update() {
		// An end time of zero or less turns Update into a no-op that always returns false.
		if ( 0.0f < m_fEndTime)
		{
			// This alternates between the frame delta and the difference from the previous value
			// rather than summing; use GetAccumulateTime for total time.
			m_fElapsedTime = Time.deltaTime - m_fElapsedTime;
			m_fAccumulateTime += Time.deltaTime;
			// Strictly greater: with end 1.0, an accumulated 1.0 does not fire yet.
			if (m_fEndTime < m_fAccumulateTime)
			{
				// One-shot timers disarm by zeroing the end time before the callback runs.
				// Repeating timers keep their accumulated time, so they return true and fire on
				// every later frame.
				if( m_bOnce) {
					m_fAccumulateTime = 0.0f;
					m_fElapsedTime = 0.0f;
					m_fEndTime = 0.0f;
				}
				if( m_Event != null ) {
					m_Event(null);
				}	
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Gets the elapsed time.
	/// </summary>
	/// <returns>
	/// The elapsed time.
	/// </returns>
	public float GetElapsedTime() {
		return m_fElapsedTime;
	}
	
	/// <summary>
	/// Gets the accumulate time.
	/// </summary>
	/// <returns>
	/// The accumulate time.
	/// </returns>
	public float GetAccumulateTime() {
		return m_fAccumulateTime;
	}
	
	/// <summary>
	/// Gets the end time.
	/// </summary>
	/// <returns>
	/// The end time.
	/// </returns>
	public float GetEndTime() {
		return m_fEndTime;
	}
}
