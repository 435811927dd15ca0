/*
 * Static ballistics and geometry helpers for the ball simulation, together with bounce, rolling,
 * attenuation and timing coefficients. The coefficients are held as public static fields, which,
 * unlike the const values, can be reassigned at run time. The force and angle functions apply
 * flat-ground projectile relations with cfGravity, take degrees and convert with cfRadian and
 * cfRad2Angle. The angle solvers can yield NaN for unreachable inputs. GetNearestPosition projects
 * a player onto a BallPhysics3 flight line; MakeLayer builds Unity layer masks, and the XZ helpers
 * turn positions and yaw angles into ground-plane directions.
 */
using UnityEngine;

public class PhysicsUtil
{
	// ball image origin..
	public static int cfBallImpactCount  = 4;
	// ball image bound till ..
	public static int cfBallRollCount   = 2;

	/// <summary>
	/// cfRadian and cfRad2Angle are π/180 and 180/π; every angle parameter in this class is in
	/// degrees.
	/// </summary>
	public const float cfGravity = 9.81f;
	public const float cfRadian  = 0.017453292f;
	public const float cfRad2Angle = 57.295776f;
	public const float cfBallMass = 0.149f;

	private const float cfUnitForce = 160.0f;
	private const float cfUnitConvertForce = 2.71f;
	public const float cfBallImpactY = 0.02f;
	public static float meter2feet = 3.28084f;
	
	// bound coefficient
	public static float cfBoundNormal = 0.77f;
	public static float cfBoundWire = 0.3f;
	public static float cfBoundCement = 0.1f;
	public static float cfBoundStand = 0.1f;
	public static float cfBoundFense = 0.25f;
	public static float cfBoundWeb = 0.1f;
	public static float cfBoundMound = 0.5f;
	
	// rolling coefficient
	public static float cfRollingNormal = 0.65f;
	public static float cfRollingFense = 0.2f;
	
	// bound attenuation
	public static float cfBoundAtten1 = 1.04f;
	public static float cfBoundAtten2 = 0.82f;
	public static float cfBoundAtten3 = 0.5f;
	public static float cfBoundAtten4 = 0.15f;
	
	public static float cfVelocity80PerTime = 3.0f;
	public static float cfVelocity0PerTime = 0.7f;
	public static float cfTimeAdjustValue = 0.6f;
	
	/// <summary>
	/// Speed comes from the range formula v² = g·d / sin(2θ) and is returned as mass × speed. For
	/// example, 40 m at 45° gives v² = 392.4 and v ≈ 19.8, which with cfBallMass gives about 2.95.
	/// At 0° the divisor is zero and the result is infinite.
	/// </summary>
	public static float CalcForce(Vector3 srcPos, Vector3 dstPos, float fDegree, 
													float fMass)
	{
		// 물체의 질량은 default로 해둠..??
		float fDist = Vector3.Distance(srcPos, dstPos);
		float fRad = fDegree * cfRadian;
		float fAcc = (cfGravity * fDist) / Mathf.Sin(fRad * 2.0f);
		float fVel = Mathf.Sqrt(fAcc);
		float fForce = fVel * fMass;
	
		return fForce;
	}
	
	/// <summary>
	/// Inverts flight time t = 2·v·sinθ / g with v = force / cfBallMass. A force of 2.98 (v = 20)
	/// and 2 s give asin(0.49) ≈ 29.3°. When t·g/2 exceeds v, the asin argument leaves [−1, 1] and
	/// the result is NaN.
	/// </summary>
	public static float CalcAngle(float fForce, float fTime)
	{
		float fVel = fForce / cfBallMass;
		float fAngle = Mathf.Asin(fTime * cfGravity * 0.5f / fVel) * cfRad2Angle;
		
		return fAngle;
	}

	/*!
	 * \brief
	 * v0^2 * sin(2*alpha) = 2 * s * g / cos(alpha) 를 
	 * 알파값으로 정리했습니다.
	 * 
	 * \param fForce
	 * \param fTime
	 * \param fdist
	 * \returns
	 * float
	 */
	public static float CalcAngle2(float fForce, float fTime, float fdist)
	{
		// As in CalcAngle, the force is divided by cfBallMass; the result is NaN when fdist
		// exceeds fTime × speed.
		float fVel = fForce / cfBallMass;
		
		float fAngle = Mathf.Asin(fdist/(fTime * fVel)) * cfRad2Angle;
		
		return fAngle;
	}

	// 입력 힘 단위를 N -> kgm/s로 변환
	public static float ConvertForce(float fForce)
	{
		// Scales linearly: a force of 160 becomes 2.71, and 0 stays 0.
		return cfUnitConvertForce * fForce / cfUnitForce;
	}
	
	public static Vector3  GetNearestPosition(BallPhysics3 ball, 
											BALL_PHYSICS_STATUS BPStatus,
											Vector3 playerPos, out float fballTime)
	{
		// Projects the player onto the ball's flight direction. The angle between the player and
		// the impact point, both seen from the origin in the XZ plane, shortens the player's
		// distance by its cosine. A player 30 units out and 60° off the line gives 15.
		Vector3 ballDestPos = ball.GetImpactPosition(BPStatus);
		Vector2 playerDir = new Vector2(playerPos.x, playerPos.z);
		Vector2 ballDir = new Vector2(ballDestPos.x, ballDestPos.z);
		
		float fPlayerAngle = Utility.Vector2Angle(Vector2.zero, playerDir);
		float fBallAngle = Utility.Vector2Angle(Vector2.zero, ballDir);
		
		float fAngle = Utility.FABS(fPlayerAngle - fBallAngle);
		
		float fDist = Vector2.Distance(Vector2.zero, playerDir);
		float fNearestDist = Utility.FABS(fDist * Mathf.Cos(fAngle * PhysicsUtil.cfRadian));
		Vector3 dstPosition = new Vector3(0, 0, fNearestDist);
		
		// fballTime is the ball's time to reach that distance, as GetZPosTime computes it for this
		// status.
		fballTime = ball.GetZPosTime(BPStatus, fNearestDist);
		
		// The point is built on the +z axis and then turned by the ball's rotation, so it lies
		// along the flight line.
		dstPosition = ball.GetRotation() * dstPosition;
		
		return dstPosition;
	}

	/*!
	 * \param eGO1Layer
	 * \returns
	 * int
	 */
	public static int MakeLayer(GAMEOBJECT_LAYER eGO1Layer)
	{
		// Single-bit mask for one layer; layer 8 gives 256.
		int iGO1Layer = 1 << (int)eGO1Layer;
		return iGO1Layer;
	}

	/*!
	 * \param eGO1Layer
	 * \param eGO2Layer
	 * \returns
	 * int
	 */
	public static int MakeLayer(GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer)
	{
		int iGO1Layer = 1 << (int)eGO1Layer;
		int iGO2Layer = 1 << (int)eGO2Layer;
		// OR of the bits, so layers 8 and 9 give 768 and the same layer passed twice gives one
		// bit.
		int iLayerMask = (iGO1Layer | iGO2Layer);
		return iLayerMask;
	}

	public static int MakeLayer(GAMEOBJECT_LAYER eGO1Layer, GAMEOBJECT_LAYER eGO2Layer, GAMEOBJECT_LAYER eGO3Layer)
	{
		int iGO1Layer = 1 << (int)eGO1Layer;
		int iGO2Layer = 1 << (int)eGO2Layer;
		int iGO3Layer = 1 << (int)eGO3Layer;
		int iLayerMask = (iGO1Layer | iGO2Layer | iGO3Layer);
		return iLayerMask;
	}
	
	/// <summary>
	/// Lowest launch angle in degrees from sin(2θ) = g·d/v², so θ = asin(g·d/v²) / 2. Unreachable
	/// targets give NaN, which is clamped to the AI throw-angle limit, as are angles above that
	/// limit.
	/// </summary>
	static public float	CalcThrowAngle(Vector3 srcPos, Vector3 dstPos, float fForce, float fMass)
	{
		float fRelValue = 0.0f;
		float fDist = Vector3.Distance(srcPos, dstPos);
		
		float fVel = fForce / fMass;
		float fPowVel = fVel * fVel;

		// For a speed of 30 and 45 m this is 441.45 / 900 ≈ 0.49, giving asin ≈ 29.4° and a launch
		// angle of about 14.7° before the limit check.
		float fAccel = (cfGravity * fDist) / fPowVel;
		
		float fAsin = fAccel;
		
		float fcAsin = Mathf.Asin(fAsin);
		
		fRelValue = fcAsin * 0.5f / cfRadian;
		
		// Reads the limit through the level manager, which must be set before this is called.
		AIConstantsDataReader AIConsts = GlobalData.GetLevelManager().m_AIConstantsData;
		if( float.IsNaN(fRelValue) || (AIConsts.GetData(AI_CONSTATNTS.eAIC_THROWANGLELIMIT) < fRelValue))
		{
			fRelValue = AIConsts.GetData( AI_CONSTATNTS.eAIC_THROWANGLELIMIT);
		}
		
		return fRelValue;
	}
	
	// 두 사람 사이 각도.. 방향벡터를 구한다(Y변화는 없음)
	static public float XZNormalAngle(Vector3 v3Pos1, Vector3 v3Pos2)
	{
		// Atan2(dx, dz) measures from +z toward +x, giving −180 to 180 degrees: a target due +x is
		// 90, and one due −z is 180.
		float fValue = Mathf.Atan2(v3Pos2.x - v3Pos1.x, v3Pos2.z - v3Pos1.z);
		return fValue * cfRad2Angle;
	}
	
	static public Vector3  AngleToXZNormal(float fAngle)
	{
		// Inverse of XZNormalAngle: 90 gives (1, 0, 0) and 0 gives (0, 0, 1).
		float x = Mathf.Sin(fAngle * cfRadian);
		float z = Mathf.Cos(fAngle * cfRadian);
		
		return new Vector3(x, 0.0f, z);
	}
		
	
	
	static public float		CalcDgreeDiff(Quaternion qStart, Quaternion qEnd)
	{
		float fStart = qStart.eulerAngles.y;
		float fEnd = qEnd.eulerAngles.y;
		
		// The yaw values lie in [0, 360) and the difference is not wrapped, so 350 and 10 give 340
		// rather than 20.
		float fDiff = Utility.FABS(fStart - fEnd);
		
		return fDiff;
	}

	static public Vector3	CalcMidRotPosition(Quaternion qStart, Quaternion qEnd, bool bLeft)
	{
		float fStart = qStart.eulerAngles.y;
		float fEnd = qEnd.eulerAngles.y;
		
		float fStartBase = 0.0f;
		float fEndBase = 0.0f;
		
		// Adding 360 to an end that is not above the start makes the sweep always run upward from
		// the start. Start 350 and end 10 give a sweep of 20 and a midpoint yaw of 360, and equal
		// yaws give a full 360 sweep.
		if (fStart < fEnd)
		{
			fStartBase = fStart;
			fEndBase = fEnd;
		}
		else
		{
			fStartBase = fStart;
			fEndBase = fEnd + 360.0f;
		}
		
		float fMidPos = ((fEndBase - fStartBase) * 0.5f);
		
		if (bLeft)
		{
			fEnd = fStartBase + fMidPos;
		}
		else
		{
			float fDiff = Utility.FABS(fStartBase - fEndBase);
			// When bLeft is false, a sweep of 120 degrees or more is flipped by 180: start 10 and
			// end 200 give a midpoint of 105, which becomes 285.
			if (fDiff < 120.0f)
				fEnd = fStartBase + fMidPos;
			else
				fEnd = fStartBase + fMidPos + 180.0f;
		}
		
		Vector3 v3Start = new Vector3(0.0f, 0.0f, 1.0f);
		
		// Returns the unit ground-plane direction for the chosen yaw by rotating +z.
		Vector3 v3MidDegree = Quaternion.Euler(0.0f, fEnd, 0.0f) * v3Start;
		return v3MidDegree;
	}
}
