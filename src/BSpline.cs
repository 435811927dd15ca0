/*
 * Wraps a Spline built from the world positions of the assigned control points and lets other
 * scripts sample it at a 0..1 fraction. Initialize copies those positions into a new Spline and
 * carries the previous rotation settings over to it. FindPosition returns Vector3.zero until a
 * spline exists. OnDrawGizmos rebuilds the spline on every editor draw, so moved control points
 * show at once, and traces it as a red polyline.
 */
using UnityEngine;

public class BSpline : MonoBehaviour
{
	public BSplineControlPoint[] m_controlPoints;

	private Spline m_Spline;

	public float fSplineTime;

	public Color gizmoColor = Color.red;

	private void Start()
	{
		Initialize();
	}

	public void SetSplineColor(Color color)
	{
		gizmoColor = color;
	}

	/// <summary>
	/// Needs at least four control points. If Spline.Initialize fails, m_Spline stays an
	/// uninitialized Spline, and every sample from it is Vector3.zero.
	/// </summary>
	public bool Initialize()
	{
		if (m_controlPoints == null)
		{
			Debug.LogWarning("BSpline, No Control Point...");
			return false;
		}
		if (m_controlPoints.Length <= 3)
		{
			Debug.LogWarning("BSpline, Control Point Length <= 3");
			return false;
		}
		Vector3[] array = new Vector3[m_controlPoints.Length];
		for (int i = 0; i < m_controlPoints.Length; i++)
		{
			array[i] = m_controlPoints[i].transform.position;
		}
		Quaternion rot = Quaternion.identity;
		bool bApply = false;
		// The old spline's rotation and apply flag are read before it is replaced, so a rebuild
		// does not reset them.
		if (m_Spline != null)
		{
			rot = m_Spline.GetRotation();
			bApply = m_Spline.GetApplyRotate();
		}
		m_Spline = null;
		m_Spline = new Spline();
		if (!m_Spline.Initialize(m_controlPoints.Length, array))
		{
			return false;
		}
		m_Spline.SetRotation(rot);
		m_Spline.SetApplyRotate(bApply);
		return true;
	}

	private void Clean()
	{
		m_Spline = null;
	}

	public Vector3 FindPosition(float fDelta)
	{
		if (m_Spline == null)
		{
			return Vector3.zero;
		}
		return m_Spline.FindPosition(fDelta);
	}

	public void SetApplyRotation(bool bApply)
	{
		m_Spline.SetApplyRotate(bApply);
	}

	public void SetRotation(Quaternion rot)
	{
		if (m_Spline != null)
		{
			m_Spline.SetRotation(rot);
		}
	}

	private void OnDrawGizmos()
	{
		Initialize();
		Gizmos.color = gizmoColor;
		Vector3 vector = FindPosition(0f);
		Vector3 zero = Vector3.zero;
		// The loop draws about 100 segments between samples 0.01 apart, and float accumulation can
		// stop it just short of 1.
		for (float num = 0f; num < 1f; num += 0.01f)
		{
			zero = FindPosition(num);
			Gizmos.DrawLine(vector, zero);
			vector = zero;
		}
	}
}
