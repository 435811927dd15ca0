using UnityEngine;

/// <summary>
/// Moves the object along z from the start position with constant acceleration until its speed
/// would reach zero.
/// </summary>
public class PhysicRoll : UnityEngine.MonoBehaviour
{
	//! Data 
	public Vector3 m_v3StartPos = Vector3.zero;
	
	//! 동작 여부
	bool m_bAction = false;
	
	//! 포스
	float m_fForce;
	//!	질량 
	float m_fMass;
	//! 속력 
	float m_fVelocity;
	//! 가속도 
	float m_fAcceleration;
	
	//! 도달할 때까지 시간. 
	float m_fReachTime;
	
	//! 진행 시간
	float m_fActionTime;
	
	//! 포스로 주자
	public void Addforce( float fForce )
	{
		m_fForce		= PhysicsUtil.ConvertForce( fForce ); //	포스 
		// SetMass must come first; a zero mass divides by zero here.
		m_fVelocity		= m_fForce/m_fMass;	//! 속력 
		SetAction(true);
		
		//! 도달 하는 시간 	
		m_fReachTime		= -(m_fVelocity/m_fAcceleration); //! 도달 시간.		
		m_fActionTime	= 0.0f;
		
		Debug.LogWarning(" m_fReachTime : " + m_fReachTime);
	}
	
	public void SetMass( float fMass )
	{
		m_fMass = fMass;
	}

	public void SetAction( bool bAction ) 
	{
		m_bAction = bAction;
	}
	
	public void SetStartPos( Vector3 pos )
	{
		m_v3StartPos = pos;
	}

	public void SetAcceleration( float fAccel ) 
	{
		m_fAcceleration = fAccel;
	}
	
	public Vector3 GetPosition( float fTime )
	{
		// Distance s = v*t + a*t*t/2; with v = 10, a = -2, t = 5 this is 25.
		float fPos = (m_fVelocity*fTime) + (0.5f*m_fAcceleration*(fTime*fTime));
		
		// x and y stay at the start position; only z moves.
		Vector3 v3P			= new Vector3(m_v3StartPos.x, m_v3StartPos.y, m_v3StartPos.z + fPos );
		
		return v3P;
		
	}
	
	void Update()
	{
		if ( m_bAction == true )
		{
			m_fActionTime 			+= Time.deltaTime;
			
			// Stops at the reach time without snapping to the final point, so the last frame can
			// stop short of it.
			if ( m_fActionTime < m_fReachTime )
			{
				Vector3 v3P						= GetPosition( m_fActionTime );
				
				this.gameObject.transform.position 	= v3P;				
			}
			else
			{
				//! 도달 했다. 동작을 중지한다.
				m_bAction = false;
			}			
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
			
		Vector3 p1	= m_v3StartPos;
		// Draws from the start to the end point of the current path; m_fReachTime is zero until
		// Addforce runs.
		Vector3	p2	= GetPosition( m_fReachTime );
		Gizmos.DrawLine(p1, p2);
	}
};
