using UnityEngine;

/// <summary>
/// A ball in play: its flight, up to PhysicsUtil.cfBallImpactCount bounces and its roll, worked
/// out in full when it is launched (AddForce) and then played on the game clock, moving the
/// ball object. Segments are numbered as BALL_PHYSICS_STATUS: eBPS_ZERO_IMPACT is the flight
/// before the first touch, eBPS_n_IMPACT the flight after the n-th, eBPS_1/2_ROLLING the roll and
/// the roll back from the fence. The report object hears eORT_BALL_IMPACT at the first touch,
/// eORT_BALL_DEAD when the ball lands out of play (over the fence, in the stands) and
/// eORT_BALL_END when it comes to rest.
///
/// The field is home plate at the origin, +z to centre field, foul lines at 45 degrees, the
/// mound, the outfield fence (99.06 m at the lines to 121.92 m at centre, cfFenceHeight high) and
/// the stands 18.29 m beyond the foul lines, the minimum distances of the official rules.
/// </summary>
public class BallPhysics3 : MonoBehaviour
{
	public const float cfFenceHeight	= 3.0f;
	private const float cfFenceLine		= 99.06f;
	private const float cfFenceCenter	= 121.92f;
	private const float cfFoulStand		= 18.29f;
	private const float cfMoundRadius	= 2.74f;
	private const float cfMinBounceSpeed = 0.5f;

	private Vector3				m_v3StartPos	= Vector3.zero;
	private float				m_fMass			= PhysicsUtil.cfBallMass;
	private float				m_fLHDegree		= 0.0f;
	private float				m_fLRDegree		= 0.0f;
	private Quaternion			m_qRotation		= Quaternion.identity;
	private MonoBehaviourExtend	m_ReportObject	= null;

	private BallBounceItem2[]	m_BounceItem	= new BallBounceItem2[PhysicsUtil.cfBallImpactCount + 1];
	private BallRollItem2[]		m_RollItem		= new BallRollItem2[PhysicsUtil.cfBallRollCount];
	private int					m_nBounceCount	= 0;
	private int					m_nRollCount	= 0;
	private float				m_fLiveTime		= 0.0f;
	private bool				m_bDead			= false;

	private bool				m_bAction		= false;
	private float				m_fActionTime	= 0.0f;
	private bool				m_bImpactReport	= false;

	#region Field
	/// <summary>
	/// Fair ball ground beyond the outfield fence.
	/// </summary>
	public static bool IsBeyondFence(Vector3 p)
	{
		if (p.z <= 0.0f || Mathf.Abs(p.x) > p.z)
			return false;

		float fAngle = Mathf.Atan2(p.x, p.z) * PhysicsUtil.cfRad2Angle / 45.0f;
		float fFence = cfFenceCenter - (cfFenceCenter - cfFenceLine) * fAngle * fAngle;
		return Mathf.Sqrt(p.x * p.x + p.z * p.z) >= fFence;
	}

	public static MESH_ATTRIBUTE GetGroundAttribute(Vector3 p)
	{
		if (IsBeyondFence(p))
			return MESH_ATTRIBUTE.eMATTR_HD_STAND;

		// 파울 지역: 가까운 파울 라인(또는 홈)에서의 거리
		if (p.z <= 0.0f || Mathf.Abs(p.x) > p.z)
		{
			float fSide = Mathf.Abs(p.x);
			float fDist = (fSide + p.z > 0.0f) ? Mathf.Abs(fSide - p.z) * 0.70710678f : Mathf.Sqrt(p.x * p.x + p.z * p.z);
			if (fDist > cfFoulStand)
				return MESH_ATTRIBUTE.eMATTR_HD_STAND;
		}

		float dx = p.x, dz = p.z - 18.44f;
		if (dx * dx + dz * dz <= cfMoundRadius * cfMoundRadius)
			return MESH_ATTRIBUTE.eMATTR_MD_MOUND;

		return MESH_ATTRIBUTE.eMATTR_NN_NORMAL;
	}

	private static float GetBoundValue(MESH_ATTRIBUTE eAttr)
	{
		switch (eAttr)
		{
		case MESH_ATTRIBUTE.eMATTR_IR_WIREMESH:	return PhysicsUtil.cfBoundWire;
		case MESH_ATTRIBUTE.eMATTR_HD_CEMENT:	return PhysicsUtil.cfBoundCement;
		case MESH_ATTRIBUTE.eMATTR_HD_STAND:	return PhysicsUtil.cfBoundStand;
		case MESH_ATTRIBUTE.eMATTR_FS_FENSE:	return PhysicsUtil.cfBoundFense;
		case MESH_ATTRIBUTE.eMATTR_WB_WEB:		return PhysicsUtil.cfBoundWeb;
		case MESH_ATTRIBUTE.eMATTR_MD_MOUND:	return PhysicsUtil.cfBoundMound;
		default:								return PhysicsUtil.cfBoundNormal;
		}
	}

	private static float GetBoundAtten(int nImpact)
	{
		switch (nImpact)
		{
		case 0:		return PhysicsUtil.cfBoundAtten1;
		case 1:		return PhysicsUtil.cfBoundAtten2;
		case 2:		return PhysicsUtil.cfBoundAtten3;
		default:	return PhysicsUtil.cfBoundAtten4;
		}
	}

	private static bool IsOutOfPlay(MESH_ATTRIBUTE eAttr)
	{
		return eAttr == MESH_ATTRIBUTE.eMATTR_HD_STAND || eAttr == MESH_ATTRIBUTE.eMATTR_HD_CEMENT ||
			eAttr == MESH_ATTRIBUTE.eMATTR_WB_WEB || eAttr == MESH_ATTRIBUTE.eMATTR_OT_STADIUM ||
			eAttr == MESH_ATTRIBUTE.eMATTR_HR_HOMERUN_CHECKER;
	}

	// 담장(원의 법선)에 대해 수평 속도를 반사한다.
	private static Vector3 ReflectOnFence(Vector3 v3Ground, Vector3 v3Pos)
	{
		Vector3 n = new Vector3(v3Pos.x, 0.0f, v3Pos.z).normalized;
		float fDot = v3Ground.x * n.x + v3Ground.z * n.z;
		return v3Ground - n * (2.0f * fDot);
	}
	#endregion

	public void Initialize()
	{
		m_v3StartPos	= Vector3.zero;
		m_fMass			= PhysicsUtil.cfBallMass;
		m_fLHDegree		= 0.0f;
		m_fLRDegree		= 0.0f;
		m_qRotation		= Quaternion.identity;
		m_ReportObject	= null;
		m_nBounceCount	= 0;
		m_nRollCount	= 0;
		m_fLiveTime		= 0.0f;
		m_bDead			= false;
		m_bAction		= false;
		m_fActionTime	= 0.0f;
		m_bImpactReport	= false;
	}

	public void SetStartPos(Vector3 v3Pos)				{ m_v3StartPos = v3Pos; }
	public Vector3 GetStartPos()						{ return m_v3StartPos; }
	public void SetMass(float fMass)					{ m_fMass = fMass; }
	public void SetLHDegree(float fDegree)				{ m_fLHDegree = fDegree; }
	public float GetLHDegree()							{ return m_fLHDegree; }
	public void SetLRDegree(float fDegree)				{ m_fLRDegree = fDegree; }
	public float GetLRDegree()							{ return m_fLRDegree; }
	public void SetRotation(Quaternion qRotation)		{ m_qRotation = qRotation; }
	public Quaternion GetRotation()						{ return m_qRotation; }
	public void SetReportObject(MonoBehaviourExtend rObj)	{ m_ReportObject = rObj; }

	/// <summary>
	/// Launches the ball with the set start, angles and mass. fForce is the game's force unit, or a
	/// momentum (kg m/s) when bMomentum is set. A launch that would not leave the ground is
	/// refused (false); the caller raises the angle and tries again.
	/// </summary>
	public bool AddForce(float fForce, bool bMomentum = false)
	{
		BallBounceItem2 item = new BallBounceItem2();
		item.SetMass(m_fMass);
		item.SetLHDegree(m_fLHDegree);
		item.SetLRDegree(m_fLRDegree);
		item.SetRotate(m_qRotation);
		item.SetStartPos(m_v3StartPos);
		item.SetStartTime(0.0f);
		item.AddForce(fForce, bMomentum, true);
		if (item.GetImpactTime() <= 0.0001f)
		{
			return false;
		}

		m_BounceItem[0]	= item;
		m_nBounceCount	= 1;
		m_nRollCount	= 0;
		m_bDead			= false;
		BuildBounce();

		m_fActionTime	= 0.0f;
		m_bImpactReport	= false;
		m_bAction		= true;
		transform.position = m_v3StartPos;
		return true;
	}

	private void BuildBounce()
	{
		for (int n = 0; ; n++)
		{
			BallBounceItem2 item = m_BounceItem[n];
			float fTime = item.GetImpactTime();
			Vector3 v3Pos = item.GetImpactPos();

			if (item.m_bOverFence || IsOutOfPlay(item.GetImapctMeshAttribute()))
			{
				m_bDead = true;
				m_fLiveTime = fTime;
				return;
			}

			float fBound = GetBoundValue(item.GetImapctMeshAttribute());
			Vector3 v3Ground = item.GetGroundVelocity(fTime) * fBound;
			float fUp = item.GetUpSpeed(fTime);
			if (item.m_bFence)
			{
				v3Ground = ReflectOnFence(v3Ground, v3Pos);
				// 담장 바로 안쪽에서 다시 출발
				v3Pos = v3Pos - new Vector3(v3Pos.x, 0.0f, v3Pos.z).normalized * 0.05f;
			}
			else
			{
				fUp = -fUp * fBound * GetBoundAtten(n);
			}

			if (n + 1 >= m_BounceItem.Length || (item.m_bFence == false && fUp < cfMinBounceSpeed))
			{
				BuildRoll(v3Pos, v3Ground, fTime);
				return;
			}

			BallBounceItem2 next = new BallBounceItem2();
			next.SetMass(m_fMass);
			next.SetLHDegree(m_fLHDegree);
			next.SetLRDegree(m_fLRDegree);
			next.SetRotate(m_qRotation);
			next.SetStartPos(v3Pos);
			next.SetStartTime(fTime);
			next.Launch(v3Ground, fUp, true);
			m_BounceItem[n + 1] = next;
			m_nBounceCount = n + 2;
		}
	}

	private void BuildRoll(Vector3 v3Pos, Vector3 v3Ground, float fTime)
	{
		BallRollItem2 roll = new BallRollItem2();
		roll.Roll(v3Pos, v3Ground, fTime, PhysicsUtil.cfRollingNormal);
		m_RollItem[0] = roll;
		m_nRollCount = 1;
		m_fLiveTime = roll.GetEndTime();

		if (roll.m_bFence)
		{
			Vector3 v3End = roll.GetEndPos();
			Vector3 v3Back = ReflectOnFence(roll.GetDirection() * (roll.m_fFenceSpeed * PhysicsUtil.cfBoundFense), v3End);
			v3End = v3End - new Vector3(v3End.x, 0.0f, v3End.z).normalized * 0.05f;

			BallRollItem2 back = new BallRollItem2();
			back.Roll(v3End, v3Back, roll.GetEndTime(), PhysicsUtil.cfRollingFense);
			m_RollItem[1] = back;
			m_nRollCount = 2;
			m_fLiveTime = back.GetEndTime();
		}
	}

	void Update()
	{
		if (m_bAction == false)
			return;

		m_fActionTime += Time.deltaTime;
		transform.position = GetPosition(m_fActionTime);

		if (m_bImpactReport == false && IsImpacted())
		{
			m_bImpactReport = true;
			Report(OBJECT_REPORT_TYPE.eORT_BALL_IMPACT);
		}

		if (m_fActionTime >= m_fLiveTime)
		{
			m_bAction = false;
			Report(m_bDead ? OBJECT_REPORT_TYPE.eORT_BALL_DEAD : OBJECT_REPORT_TYPE.eORT_BALL_END);
		}
	}

	private void Report(OBJECT_REPORT_TYPE eType)
	{
		if (m_ReportObject != null)
		{
			m_ReportObject.OnReport(eType, gameObject);
		}
	}

	public float GetActionTime()
	{
		return m_fActionTime;
	}

	/// <summary>
	/// Time from the launch until the ball stops (or lands out of play).
	/// </summary>
	public float GetLiveTime()
	{
		return m_fLiveTime;
	}

	public bool IsImpacted()
	{
		return m_nBounceCount > 0 && m_fActionTime >= m_BounceItem[0].GetImpactTime();
	}

	public Vector3 GetPosition()
	{
		return GetPosition(m_fActionTime);
	}

	public Vector3 GetPosition(float fTime)
	{
		if (m_nBounceCount == 0 || fTime <= 0.0f)
			return m_v3StartPos;

		for (int i = 0; i < m_nBounceCount; i++)
		{
			if (fTime <= m_BounceItem[i].GetImpactTime())
				return m_BounceItem[i].GetPosition(fTime);
		}
		for (int i = 0; i < m_nRollCount; i++)
		{
			if (fTime <= m_RollItem[i].GetEndTime() || i == m_nRollCount - 1)
				return m_RollItem[i].GetPosition(fTime);
		}
		return m_BounceItem[m_nBounceCount - 1].GetImpactPos();
	}

	/// <summary>
	/// Position at fTime on the curve of one segment, even outside that segment's time.
	/// </summary>
	public Vector3 GetPosition(BALL_PHYSICS_STATUS eStatus, float fTime)
	{
		BallBounceItem2 item = GetBallBounceItem(eStatus);
		if (item != null)
			return item.GetPosition(fTime);

		BallRollItem2 roll = GetRollItem(eStatus);
		if (roll != null)
			return roll.GetPosition(fTime);

		return GetPosition(fTime);
	}

	public Vector3 GetImpactPosition(BALL_PHYSICS_STATUS eStatus)
	{
		BallBounceItem2 item = GetBallBounceItem(eStatus);
		if (item != null)
			return item.GetImpactPos();

		BallRollItem2 roll = GetRollItem(eStatus);
		if (roll != null)
			return roll.GetEndPos();

		return GetPosition(m_fLiveTime);
	}

	public float GetImpactTime(BALL_PHYSICS_STATUS eStatus)
	{
		BallBounceItem2 item = GetBallBounceItem(eStatus);
		if (item != null)
			return item.GetImpactTime();

		BallRollItem2 roll = GetRollItem(eStatus);
		if (roll != null)
			return roll.GetEndTime();

		return m_fLiveTime;
	}

	/// <summary>
	/// When, on the given segment, the ball is first fDist (on the ground plane) from home plate;
	/// the segment's end when it never gets that far.
	/// </summary>
	public float GetZPosTime(BALL_PHYSICS_STATUS eStatus, float fDist)
	{
		float fStart = 0.0f;
		float fEnd = m_fLiveTime;

		BallBounceItem2 item = GetBallBounceItem(eStatus);
		BallRollItem2 roll = GetRollItem(eStatus);
		if (item != null)
		{
			fStart = item.GetStartTime();
			fEnd = item.GetImpactTime();
		}
		else if (roll != null)
		{
			fStart = roll.GetStartTime();
			fEnd = roll.GetEndTime();
		}

		for (float t = fStart; t < fEnd; t += 0.01f)
		{
			Vector3 p = GetPosition(eStatus, t);
			if (Mathf.Sqrt(p.x * p.x + p.z * p.z) >= fDist)
				return t;
		}
		return fEnd;
	}

	public BallBounceItem2 GetBallBounceItem(BALL_PHYSICS_STATUS eStatus)
	{
		int n = (int)eStatus - (int)BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT;
		if (n >= 0 && n < m_nBounceCount && n < m_BounceItem.Length)
			return m_BounceItem[n];
		return null;
	}

	private BallRollItem2 GetRollItem(BALL_PHYSICS_STATUS eStatus)
	{
		int n = (int)eStatus - (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING;
		if (n >= 0 && n < m_nRollCount)
			return m_RollItem[n];
		return null;
	}

	/// <summary>
	/// Whether the ball clears the outfield fence, and on which segment (eBPS_ZERO_IMPACT: on the
	/// fly, a home run).
	/// </summary>
	public bool IsOverFence(out BALL_PHYSICS_STATUS eStatus)
	{
		for (int i = 0; i < m_nBounceCount; i++)
		{
			if (m_BounceItem[i].m_bOverFence)
			{
				eStatus = (BALL_PHYSICS_STATUS)((int)BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT + i);
				return true;
			}
		}
		eStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
		return false;
	}

	/// <summary>
	/// Whether the ball hits the outfield fence, where, and on which segment.
	/// </summary>
	public bool IsCollision(out Vector3 v3Pos, out BALL_PHYSICS_STATUS eStatus)
	{
		for (int i = 0; i < m_nBounceCount; i++)
		{
			if (m_BounceItem[i].m_bFence)
			{
				v3Pos = m_BounceItem[i].GetImpactPos();
				eStatus = (BALL_PHYSICS_STATUS)((int)BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT + i);
				return true;
			}
		}
		for (int i = 0; i < m_nRollCount; i++)
		{
			if (m_RollItem[i].m_bFence)
			{
				v3Pos = m_RollItem[i].GetEndPos();
				eStatus = (BALL_PHYSICS_STATUS)((int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING + i);
				return true;
			}
		}
		v3Pos = Vector3.zero;
		eStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
		return false;
	}

	/// <summary>
	/// The flight the ball is on now (after the bounces, the last one).
	/// </summary>
	public void CheckBallisBound(out BallBounceItem2 item)
	{
		item = null;
		for (int i = 0; i < m_nBounceCount; i++)
		{
			item = m_BounceItem[i];
			if (m_fActionTime <= item.GetImpactTime())
				return;
		}
	}

	/// <summary>
	/// Whether the ball is rolling now, and on which roll.
	/// </summary>
	public bool CheckBallisRoll(out BallRollItem2 roll)
	{
		roll = null;
		if (m_nBounceCount == 0 || m_fActionTime <= m_BounceItem[m_nBounceCount - 1].GetImpactTime())
			return false;

		for (int i = 0; i < m_nRollCount; i++)
		{
			roll = m_RollItem[i];
			if (m_fActionTime <= roll.GetEndTime())
				break;
		}
		return roll != null;
	}
}
