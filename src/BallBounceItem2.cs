using System;
using UnityEngine;

/// <summary>
/// One flight of a ball: from its start point until it next touches the ground or the outfield
/// fence. Gravity pulls it down; air drag slows its run along the ground so that after
/// PhysicsUtil.cfVelocity80PerTime seconds it keeps 80% of its ground speed. With the field
/// checked, it stops at the fence when it meets the wall below the top, and is marked over the
/// fence when it clears it.
/// </summary>
public class BallBounceItem2
{
	public Vector3			m_v3StartPos		= Vector3.zero;

	private float			m_fStartTime		= 0.0f;
	private float			m_fMass				= PhysicsUtil.cfBallMass;
	private float			m_fLHDegree			= 0.0f;
	private float			m_fLRDegree			= 0.0f;
	private Quaternion		m_qRotate			= Quaternion.identity;

	private Vector3			m_v3Dir				= Vector3.forward;	// 수평 진행 방향
	private float			m_fHSpeed			= 0.0f;				// 수평 초속
	private float			m_fVSpeed			= 0.0f;				// 수직 초속

	private float			m_fImpactTime		= 0.0f;				// 출발부터 충돌까지
	private Vector3			m_v3ImpactPos		= Vector3.zero;
	private MESH_ATTRIBUTE	m_ImpactAttribute	= MESH_ATTRIBUTE.eMATTR_NONE;
	private float			m_fMaxY				= 0.0f;

	public bool				m_bFence			= false;			// 담장에 맞았다
	public bool				m_bOverFence		= false;			// 담장을 넘었다

	public static float DragRate
	{
		get { return (float)(-Math.Log(0.8) / PhysicsUtil.cfVelocity80PerTime); }
	}

	public void Initialize()
	{
		m_v3StartPos		= Vector3.zero;
		m_fStartTime		= 0.0f;
		m_fMass				= PhysicsUtil.cfBallMass;
		m_fLHDegree			= 0.0f;
		m_fLRDegree			= 0.0f;
		m_qRotate			= Quaternion.identity;
		m_fHSpeed			= 0.0f;
		m_fVSpeed			= 0.0f;
		m_fImpactTime		= 0.0f;
		m_v3ImpactPos		= Vector3.zero;
		m_ImpactAttribute	= MESH_ATTRIBUTE.eMATTR_NONE;
		m_fMaxY				= 0.0f;
		m_bFence			= false;
		m_bOverFence		= false;
	}

	public void SetMass(float fMass)			{ m_fMass = fMass; }
	public void SetLHDegree(float fDegree)		{ m_fLHDegree = fDegree; }
	public void SetLRDegree(float fDegree)		{ m_fLRDegree = fDegree; }
	public void SetRotate(Quaternion qRotate)	{ m_qRotate = qRotate; }
	public void SetStartPos(Vector3 v3Pos)		{ m_v3StartPos = v3Pos; }
	public void SetStartTime(float fTime)		{ m_fStartTime = fTime; }

	/// <summary>
	/// Launches the ball along the rotation's heading at the LH angle. fForce is the game's force
	/// unit unless bMomentum says it is already a momentum (kg m/s, as PhysicsUtil.CalcForce gives).
	/// bField checks the fence on the way.
	/// </summary>
	public void AddForce(float fForce, bool bMomentum, bool bField)
	{
		float fMomentum = bMomentum ? fForce : PhysicsUtil.ConvertForce(fForce);
		float fSpeed = fMomentum / m_fMass;
		float fRad = m_fLHDegree * PhysicsUtil.cfRadian;

		Vector3 v3Heading = m_qRotate * Vector3.forward;
		v3Heading.y = 0.0f;
		if (v3Heading.magnitude < 0.0001f)
			v3Heading = Vector3.forward;
		v3Heading.Normalize();

		Launch(v3Heading * (fSpeed * Mathf.Cos(fRad)), fSpeed * Mathf.Sin(fRad), bField);
	}

	/// <summary>
	/// Starts this flight from m_v3StartPos at m_fStartTime with the given ground velocity and
	/// upward speed, and works out where it ends.
	/// </summary>
	public void Launch(Vector3 v3Ground, float fUpSpeed, bool bField)
	{
		v3Ground.y = 0.0f;
		m_fHSpeed = v3Ground.magnitude;
		if (m_fHSpeed > 0.0001f)
			m_v3Dir = v3Ground / m_fHSpeed;
		m_fVSpeed = fUpSpeed;

		float y0 = Mathf.Max(m_v3StartPos.y, PhysicsUtil.cfBallImpactY) - PhysicsUtil.cfBallImpactY;
		float g = PhysicsUtil.cfGravity;
		m_fImpactTime = (m_fVSpeed + Mathf.Sqrt(m_fVSpeed * m_fVSpeed + 2.0f * g * y0)) / g;
		m_fMaxY = m_fVSpeed > 0.0f ? m_v3StartPos.y + m_fVSpeed * m_fVSpeed / (2.0f * g) : m_v3StartPos.y;
		m_bFence = false;
		m_bOverFence = false;

		if (bField)
		{
			for (float t = 0.0f; t < m_fImpactTime; t += 0.01f)
			{
				Vector3 p = GetLocalPosition(t);
				if (BallPhysics3.IsBeyondFence(p) == false)
					continue;

				if (p.y <= BallPhysics3.cfFenceHeight)
				{
					m_bFence = true;
					m_fImpactTime = t;
				}
				else
				{
					m_bOverFence = true;
				}
				break;
			}
		}

		m_v3ImpactPos = GetLocalPosition(m_fImpactTime);
		if (m_bFence)
		{
			m_ImpactAttribute = MESH_ATTRIBUTE.eMATTR_FS_FENSE;
		}
		else
		{
			m_v3ImpactPos.y = PhysicsUtil.cfBallImpactY;
			m_ImpactAttribute = m_bOverFence ? MESH_ATTRIBUTE.eMATTR_HD_STAND : BallPhysics3.GetGroundAttribute(m_v3ImpactPos);
		}
	}

	private Vector3 GetLocalPosition(float t)
	{
		float k = DragRate;
		float s = m_fHSpeed * (1.0f - (float)Math.Exp(-k * t)) / k;
		Vector3 p = m_v3StartPos + m_v3Dir * s;
		p.y = m_v3StartPos.y + m_fVSpeed * t - 0.5f * PhysicsUtil.cfGravity * t * t;
		return p;
	}

	/// <summary>
	/// Position at a time counted from the launch of the whole ball, on this flight's curve (also
	/// outside its own time span).
	/// </summary>
	public Vector3 GetPosition(float fTime)
	{
		return GetLocalPosition(fTime - m_fStartTime);
	}

	public Vector3 GetGroundVelocity(float fTime)
	{
		return m_v3Dir * (m_fHSpeed * (float)Math.Exp(-DragRate * (fTime - m_fStartTime)));
	}

	public float GetUpSpeed(float fTime)
	{
		return m_fVSpeed - PhysicsUtil.cfGravity * (fTime - m_fStartTime);
	}

	public float GetStartTime()					{ return m_fStartTime; }
	public float GetImpactTime()				{ return m_fStartTime + m_fImpactTime; }
	public Vector3 GetImpactPos()				{ return m_v3ImpactPos; }
	public float GetMaxY()						{ return m_fMaxY; }
	public MESH_ATTRIBUTE GetImapctMeshAttribute()	{ return m_ImpactAttribute; }
	public float GetLHDegree()					{ return m_fLHDegree; }
	public float GetLRDegree()					{ return m_fLRDegree; }
	public Quaternion GetRotate()				{ return m_qRotate; }
}
