using UnityEngine;

/// <summary>
/// The ball rolling along the ground after its last bounce: it slows down evenly, by gravity
/// times the part of the speed the surface does not let it keep (1 - rolling coefficient), until
/// it stops, or until it reaches the outfield fence, where it stops against the wall.
/// </summary>
public class BallRollItem2
{
	private Vector3		m_v3StartPos	= Vector3.zero;
	private Vector3		m_v3Dir			= Vector3.forward;
	private float		m_fStartTime	= 0.0f;
	private float		m_fSpeed		= 0.0f;
	private float		m_fDecel		= 1.0f;
	private float		m_fEndTime		= 0.0f;		// 출발부터 멈출 때까지
	private Vector3		m_v3EndPos		= Vector3.zero;

	public bool			m_bFence		= false;	// 담장까지 굴러갔다
	public float		m_fFenceSpeed	= 0.0f;		// 담장에 닿을 때의 속도

	public void Roll(Vector3 v3StartPos, Vector3 v3Ground, float fStartTime, float fRollingCoef)
	{
		v3Ground.y = 0.0f;
		m_v3StartPos = v3StartPos;
		m_v3StartPos.y = PhysicsUtil.cfBallImpactY;
		m_fSpeed = v3Ground.magnitude;
		if (m_fSpeed > 0.0001f)
			m_v3Dir = v3Ground / m_fSpeed;
		m_fStartTime = fStartTime;
		m_fDecel = PhysicsUtil.cfGravity * (1.0f - fRollingCoef);
		m_fEndTime = m_fSpeed / m_fDecel;
		m_bFence = false;
		m_fFenceSpeed = 0.0f;

		for (float t = 0.0f; t < m_fEndTime; t += 0.01f)
		{
			if (BallPhysics3.IsBeyondFence(GetLocalPosition(t)))
			{
				m_bFence = true;
				m_fEndTime = t;
				m_fFenceSpeed = m_fSpeed - m_fDecel * t;
				break;
			}
		}
		m_v3EndPos = GetLocalPosition(m_fEndTime);
	}

	private Vector3 GetLocalPosition(float t)
	{
		t = Mathf.Min(Mathf.Max(t, 0.0f), m_fSpeed / m_fDecel);
		return m_v3StartPos + m_v3Dir * (m_fSpeed * t - 0.5f * m_fDecel * t * t);
	}

	public Vector3 GetPosition(float fTime)
	{
		return GetLocalPosition(Mathf.Min(fTime - m_fStartTime, m_fEndTime));
	}

	public Vector3 GetDirection()	{ return m_v3Dir; }
	public float GetStartTime()		{ return m_fStartTime; }
	public float GetEndTime()		{ return m_fStartTime + m_fEndTime; }
	public Vector3 GetEndPos()		{ return m_v3EndPos; }
}
