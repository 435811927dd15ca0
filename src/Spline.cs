/*
 * Turns a list of points into a curve sampled at a 0..1 fraction. Initialize finds the
 * LevelManager scene object and reweights the input points through a table from its SplineData. It
 * then pads both ends. FindSplinePoint blends four consecutive padded points with weights read
 * from that SplineData's tables. FindPosition can rotate the result and offset it. Sampling before
 * a successful Initialize returns Vector3.zero.
 */
using UnityEngine;

public class Spline
{
	private const int SPL_WEIGHT = 256;

	private int m_ctrlPoints;

	private int m_OrigNumPoints;

	private Vector3[] m_Points;

	private Vector3[] m_OrigPoints;

	private Quaternion m_Rotation = Quaternion.identity;

	private float m_fRatio;

	private s_LevelManager levelManager;

	private bool bInitialize;

	private bool m_bApplyRotate;

	private Vector3 m_StartPos = Vector3.zero;

	public Spline()
	{
		m_ctrlPoints = 0;
		m_Points = null;
		m_OrigPoints = null;
		levelManager = null;
		m_Rotation = Quaternion.identity;
	}

	~Spline()
	{
		m_Points = null;
		m_OrigPoints = null;
	}

	public void SetRatio(float fRatio)
	{
		m_fRatio = fRatio;
	}

	public float GetRatio()
	{
		return m_fRatio;
	}

	private bool BindLevelManager()
	{
		GameObject gameObject = GameObject.Find("LevelManager");
		if ((bool)gameObject)
		{
			levelManager = gameObject.GetComponent<s_LevelManager>();
			return true;
		}
		return false;
	}

	public bool Initialize(int numPoints, Vector3[] Points)
	{
		if (!BindLevelManager())
		{
			return false;
		}
		// The two extra slots are end padding, and m_Points[1..numPoints] hold the reweighted
		// inputs.
		m_ctrlPoints = numPoints + 2;
		m_OrigNumPoints = numPoints;
		m_Points = new Vector3[m_ctrlPoints];
		m_OrigPoints = new Vector3[numPoints];
		for (int i = 0; i < numPoints; i++)
		{
			m_OrigPoints[i] = Points[i];
		}
		if (levelManager.SPLINE_DATA == null)
		{
			levelManager.BuildSplineData();
		}
		SplineData sPLINE_DATA = levelManager.SPLINE_DATA;
		float[] rapGTable = sPLINE_DATA.GetRapGTable(numPoints);
		int num = numPoints;
		int num2 = numPoints;
		for (int j = 0; j < numPoints; j++)
		{
			int num3;
			Vector3 zero;
			zero.x = 0f;
			zero.y = 0f;
			zero.z = 0f;
			// Because num and num2 both equal numPoints, all three branches reduce to one sum:
			// output j is every input point weighted by row j of rapGTable. For 5 points, j = 2
			// takes the middle branch, reading Points[num3] and row 2. j = 3 takes the last
			// branch, with offset 5 - 5 = 0 and row 5 - (5 - 3) = 3.
			if (j < num / 2)
			{
				for (num3 = 0; num3 < num; num3++)
				{
					zero.x += Points[num3].x * rapGTable[j * num + num3];
					zero.y += Points[num3].y * rapGTable[j * num + num3];
					zero.z += Points[num3].z * rapGTable[j * num + num3];
				}
			}
			else if (j < num2 - num / 2)
			{
				for (num3 = 0; num3 < num; num3++)
				{
					zero.x += Points[j - num / 2 + num3].x * rapGTable[num * (num / 2) + num3];
					zero.y += Points[j - num / 2 + num3].y * rapGTable[num * (num / 2) + num3];
					zero.z += Points[j - num / 2 + num3].z * rapGTable[num * (num / 2) + num3];
				}
			}
			else
			{
				for (num3 = 0; num3 < num; num3++)
				{
					zero.x += Points[num2 - num + num3].x * rapGTable[num * (num - (num2 - j)) + num3];
					zero.y += Points[num2 - num + num3].y * rapGTable[num * (num - (num2 - j)) + num3];
					zero.z += Points[num2 - num + num3].z * rapGTable[num * (num - (num2 - j)) + num3];
				}
			}
			m_Points[j + 1] = zero;
		}
		// Each end gets a copy of its second-nearest point, so the first and last segments have
		// the four neighbours FindSplinePoint reads.
		m_Points[0] = m_Points[2];
		m_Points[num2 + 1] = m_Points[num2 - 1];
		bInitialize = true;
		return true;
	}

	public void SetRotation(Quaternion rot)
	{
		m_Rotation = rot;
	}

	public Quaternion GetRotation()
	{
		return m_Rotation;
	}

	public void SetApplyRotate(bool bApply)
	{
		m_bApplyRotate = bApply;
	}

	public bool GetApplyRotate()
	{
		return m_bApplyRotate;
	}

	public void SetStartPos(Vector3 Pos)
	{
		m_StartPos = Pos;
	}

	private Vector3 FindSplinePoint(float fDelta)
	{
		if (!bInitialize)
		{
			return Vector3.zero;
		}
		int num;
		int num2;
		float num3;
		// The curve has m_ctrlPoints - 3 segments. At fDelta 1 or more, the last segment is used
		// at index 255 with blend 1, which reads entry 256, so each weight table must hold at
		// least 257 values.
		if (fDelta >= 1f)
		{
			fDelta = 1f;
			num = m_ctrlPoints - 4;
			num2 = 255;
			num3 = 1f;
		}
		else
		{
			// With 5 inputs (7 padded), fDelta 0.3 gives 4 * 0.3 = 1.2. That is segment 1, using
			// m_Points[1..4], with fraction 0.2, table position 51.2, index 51, and blend 0.2
			// between entries 51 and 52.
			float num4 = (float)(m_ctrlPoints - 3) * fDelta;
			num = (int)num4;
			float num5 = num4 - (float)num;
			num4 = num5 * 256f;
			num2 = (int)num4;
			num3 = num4 - (float)num2;
		}
		Vector3 vector = m_Points[num];
		Vector3 vector2 = m_Points[num + 1];
		Vector3 vector3 = m_Points[num + 2];
		Vector3 vector4 = m_Points[num + 3];
		if (levelManager.SPLINE_DATA == null)
		{
			return Vector3.zero;
		}
		SplineData sPLINE_DATA = levelManager.SPLINE_DATA;
		// Each weight is interpolated between neighbouring entries. SPPosition3 weights the first
		// of the four points, and SPPosition0 weights the last.
		Vector4 zero = Vector4.zero;
		float a = sPLINE_DATA.SPPosition3[num2];
		float b = sPLINE_DATA.SPPosition3[num2 + 1];
		zero.z = a + num3 * (b - a);
		a = sPLINE_DATA.SPPosition2[num2];
		b = sPLINE_DATA.SPPosition2[num2 + 1];
		zero.y = a + num3 * (b - a);
		a = sPLINE_DATA.SPPosition1[num2];
		b = sPLINE_DATA.SPPosition1[num2 + 1];
		zero.x = a + num3 * (b - a);
		a = sPLINE_DATA.SPPosition0[num2];
		b = sPLINE_DATA.SPPosition0[num2 + 1];
		zero.w = a + num3 * (b - a);
		Vector3 result = default(Vector3);
		result.x = vector.x * zero.z;
		result.y = vector.y * zero.z;
		result.z = vector.z * zero.z;
		result.x += vector2.x * zero.y;
		result.y += vector2.y * zero.y;
		result.z += vector2.z * zero.y;
		result.x += vector3.x * zero.x;
		result.y += vector3.y * zero.x;
		result.z += vector3.z * zero.x;
		result.x += vector4.x * zero.w;
		result.y += vector4.y * zero.w;
		result.z += vector4.z * zero.w;
		return result;
	}

	/// <summary>
	/// Always rotates about the origin and then offsets, ignoring the stored rotation, start
	/// position and apply flag.
	/// </summary>
	public Vector3 FindPosition(Quaternion rot, Vector3 startPos, float fDelta)
	{
		Vector3 vector = FindSplinePoint(fDelta);
		vector = rot * vector;
		return vector + startPos;
	}

	/// <summary>
	/// Rotation and m_StartPos apply only when m_bApplyRotate is set; otherwise this returns the
	/// same point as FindABSPosition.
	/// </summary>
	public Vector3 FindPosition(float fDelta)
	{
		Vector3 vector = FindSplinePoint(fDelta);
		if (m_bApplyRotate)
		{
			vector = m_Rotation * vector;
			vector += m_StartPos;
		}
		return vector;
	}

	public Vector3 FindABSPosition(float fDelta)
	{
		Vector3 result = FindSplinePoint(fDelta);
		return result;
	}

	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Vector3 vector = FindPosition(0f);
		Vector3 zero = Vector3.zero;
		float num = 0f;
		float num2 = 1f;
		for (float num3 = num; num3 < num2; num3 += 0.01f)
		{
			zero = FindPosition(num3);
			Gizmos.DrawLine(vector, zero);
			vector = zero;
		}
		for (int i = 0; i < m_OrigNumPoints; i++)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawSphere(m_OrigPoints[i], 0.1f);
		}
	}
}
