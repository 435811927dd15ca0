/*
 * Turns this object to face a point over time. LookAt checks the directions and records a start
 * and an end orientation. When the two differ by more than m_cfTurnAngleLimit, it also records a
 * middle orientation from PhysicsUtil.CalcMidRotPosition, so the turn runs in two legs. It then
 * resets and starts m_Timer, and Update moves the timer forward each frame, blends through the
 * legs and stops the timer at the end.
 */
using UnityEngine;

public class Rotator : MonoBehaviour  {

	/// <summary>
	/// Compared with PhysicsUtil.CalcDgreeDiff of the start and end orientations; a larger
	/// difference splits the turn into two legs.
	/// </summary>
	const float m_cfTurnAngleLimit = 120f;
	
	/// <summary>
	/// Acts as a duration: each leg takes m_fSpeed seconds, so raising it slows the turn, and at
	/// zero a leg finishes on its first frame.
	/// </summary>
	public	float 		m_fSpeed = 0.2f;

	Quaternion 		m_qStart = Quaternion.identity;
	Quaternion 		m_qMiddle = Quaternion.identity;
	Quaternion 		m_qEnd = Quaternion.identity;

	CustomTimer 	m_Timer = new CustomTimer();

	/// <summary>
	/// 1STMODE blends start to end in one leg; HALFMODE goes start to middle and then switches to
	/// ENDMODE for middle to end.
	/// </summary>
	enum	ROT_SEQ
	{
		eRD_1STMODE,
		eRD_HALFMODE,
		eRD_ENDMODE		
	};
	
	ROT_SEQ 	m_RotSequance;

	 public void SetSpeed( float fSpeed )
	{
		m_fSpeed = fSpeed;		
	}
	public void LookAt (Vector3 v3Pos, bool bLeft)
	{
		try
		{
			// A NaN, zero or shortened forward vector is rejected; the throw is caught below,
			// which snaps the rotation instead of animating it.
			if( float.IsNaN( gameObject.transform.forward.x ) 
				|| float.IsNaN( gameObject.transform.forward.y )
				|| float.IsNaN( gameObject.transform.forward.z )
				|| gameObject.transform.forward == Vector3.zero
				|| gameObject.transform.forward.magnitude < 0.9f ) 
			throw new System.InvalidOperationException( "Rotator LookAt vector error!" );
			m_qStart = Quaternion.LookRotation (gameObject.transform.forward);

			// If v3Pos equals this position, normalizing gives a zero vector, which the check
			// below rejects.
			Vector3 a = v3Pos - gameObject.transform.position;
			a.Normalize();
			
			if( float.IsNaN( a.x ) 
				|| float.IsNaN( a.y )
				|| float.IsNaN( a.z )
				|| a == Vector3.zero
				|| a.magnitude < 0.9f ) 
			throw new System.InvalidOperationException( "Rotator LookAt vector error!" );
			m_qEnd = Quaternion.LookRotation (a);

			if(PhysicsUtil.CalcDgreeDiff( m_qStart, m_qEnd ) > m_cfTurnAngleLimit)
			{
				Vector3 A = PhysicsUtil.CalcMidRotPosition(   m_qStart, m_qEnd, 
					bLeft );
				
				if( float.IsNaN( A.x ) 
					|| float.IsNaN( A.y )
					|| float.IsNaN( A.z )
					|| A == Vector3.zero
					|| A.magnitude < 0.9f  )
				throw new System.InvalidOperationException( "Rotator LookAt vector error!" );
				
				m_qMiddle = Quaternion.LookRotation( A );

				m_RotSequance = ROT_SEQ.eRD_HALFMODE;
			}	
			else
			{
				m_RotSequance = ROT_SEQ.eRD_1STMODE;
			}
				
			// set up to rotate
			m_Timer.Time = 0f;
			m_Timer.Active = true;
		}
		catch( System.Exception e )
		{ Debug.LogError( e.ToString() );
			// Fallback: face v3Pos at once with no animation; if that direction is also invalid,
			// only the error is logged and the rotation stays as it was.
			try{
				Vector3 a = v3Pos - gameObject.transform.position;
				a.Normalize();

			if( float.IsNaN( a.x ) 
				|| float.IsNaN( a.y )
				|| float.IsNaN( a.z )
				|| a == Vector3.zero
				|| a.magnitude < 0.9f ) 
			throw new System.InvalidOperationException( "Rotator LookAt vector error!" );
				
			transform.rotation = Quaternion.LookRotation(a);
			}catch( System.Exception ex ){ Debug.LogError( ex.ToString() ); }
		}
	}
	
	/// <summary>
	/// Unlike the other overload, the start orientation faces v3StartPos rather than the current
	/// forward, so the first Update jumps there; an invalid vector only logs an error and nothing
	/// snaps.
	/// </summary>
	public void LookAt (Vector3 v3StartPos, Vector3 v3EndPos, bool bLeft)
	{
		try
		{

			Vector3 a = v3StartPos - transform.position;

			a.Normalize();
			
			if( float.IsNaN( a.x ) 
				|| float.IsNaN( a.y )
				|| float.IsNaN( a.z )
				|| a == Vector3.zero
				|| a.magnitude < 0.9f ) 
			throw new System.InvalidOperationException( "Rotator LookAt vector error!" );
			m_qStart = Quaternion.LookRotation (a);
			a = v3EndPos - transform.position;
			a.Normalize();
			if( float.IsNaN( a.x ) 
				|| float.IsNaN( a.y )
				|| float.IsNaN( a.z )
				|| a == Vector3.zero
				|| a.magnitude < 0.9f ) 
			throw new System.InvalidOperationException( "Rotator LookAt vector error!" );
			m_qEnd = Quaternion.LookRotation (a);

			if(PhysicsUtil.CalcDgreeDiff( m_qStart, m_qEnd ) > m_cfTurnAngleLimit)
			{

				Vector3 A = PhysicsUtil.CalcMidRotPosition(   m_qStart, m_qEnd, 
					bLeft );
				
				if( float.IsNaN( A.x ) 
					|| float.IsNaN( A.y )
					|| float.IsNaN( A.z )
					|| A == Vector3.zero
					|| A.magnitude < 0.9f  )
				throw new System.InvalidOperationException( "Rotator LookAt vector error!" );
				
				m_qMiddle = Quaternion.LookRotation( A );

				m_RotSequance = ROT_SEQ.eRD_HALFMODE;
			}	
			else
			{
				m_RotSequance = ROT_SEQ.eRD_1STMODE;
			}
				
			// set up to rotate
			m_Timer.Time = 0f;
			m_Timer.Active = true;
		}
		catch( System.Exception e )
		{ Debug.LogError( e.ToString() ); }
	}
	
	
	
	public bool GetActive()
	{
		return m_Timer.Active;
	}

	/// <summary>
	/// Setting false pauses a running turn; setting true resumes it from the stored time and leg.
	/// </summary>
	public void SetActive( bool bActive )
	{
		m_Timer.Active = bActive;
	}

	
	// Update is called once per frame
	void Update () 
	{
		if( !m_Timer.Active )
			return;
		
		m_Timer.Time += UnityEngine.Time.deltaTime;

		float t = 1f;

		if( ROT_SEQ.eRD_1STMODE == m_RotSequance )
		{
			if( m_Timer.Time < m_fSpeed)
			{
				// Example: with m_fSpeed 0.2 and 0.05 s elapsed, t is 0.25, a quarter of the way.
				t = m_Timer.Time / m_fSpeed;
				transform.rotation = Quaternion.Lerp( m_qStart, m_qEnd, t );
			}
			else
			{		
				transform.rotation = Quaternion.Lerp( m_qStart, m_qEnd, 1f );
				m_Timer.Active = false;
			}	
		}
		else if( ROT_SEQ.eRD_HALFMODE == m_RotSequance )
		{
			if(m_Timer.Time < m_fSpeed)
			{
				t = m_Timer.Time / m_fSpeed;
				transform.rotation = Quaternion.Lerp( m_qStart, m_qMiddle, t );	
			}
			else
			{
				transform.rotation = m_qMiddle;	
				// Resetting the clock starts the second leg, so a split turn lasts twice m_fSpeed.
				m_Timer.Time = 0f;
				m_Timer.Active = true;
				m_RotSequance = ROT_SEQ.eRD_ENDMODE;
			}
		}
		else
		{
			if(m_Timer.Time < m_fSpeed)
			{
				t = m_Timer.Time / m_fSpeed;
				transform.rotation = Quaternion.Lerp(m_qMiddle, m_qEnd, t );
	
			}else
			{	
				transform.rotation = m_qEnd;
				m_Timer.Active = false;
				m_RotSequance = ROT_SEQ.eRD_ENDMODE;
			}
		}
	}

} // class Rotator
