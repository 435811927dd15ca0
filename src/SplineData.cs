using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Weight tables for Spline. SPPosition0..3 hold the four uniform cubic B-spline basis weights at
/// 257 steps of a segment (the last step is the segment end); SPPosition3 weighs the first of the
/// four control points and SPPosition0 the last. GetRapGTable gives the matrix that turns n points
/// into control points whose curve passes through those points.
/// </summary>
public class SplineData
{
	private const int SPL_WEIGHT = 256;

	public float[] SPPosition0;
	public float[] SPPosition1;
	public float[] SPPosition2;
	public float[] SPPosition3;

	private Dictionary<int, float[]> m_RapGTable = new Dictionary<int, float[]>();

	public bool Initialize()
	{
		SPPosition0 = new float[SPL_WEIGHT + 1];
		SPPosition1 = new float[SPL_WEIGHT + 1];
		SPPosition2 = new float[SPL_WEIGHT + 1];
		SPPosition3 = new float[SPL_WEIGHT + 1];

		for (int i = 0; i <= SPL_WEIGHT; i++)
		{
			float t = (float)i / SPL_WEIGHT;
			float t2 = t * t;
			float t3 = t2 * t;

			SPPosition3[i] = (1f - t) * (1f - t) * (1f - t) / 6f;
			SPPosition2[i] = (3f * t3 - 6f * t2 + 4f) / 6f;
			SPPosition1[i] = (-3f * t3 + 3f * t2 + 3f * t + 1f) / 6f;
			SPPosition0[i] = t3 / 6f;
		}

		m_RapGTable.Clear();
		return true;
	}

	/// <summary>
	/// Row j, column k (index j * numPoints + k) is the weight of input point k in control point j.
	/// The curve meets point j at the start of segment j: (C[j-1] + 4 C[j] + C[j+1]) / 6, with the
	/// end pads mirrored as Spline does (C[-1] = C[1], C[n] = C[n-2]). The table is the inverse of
	/// that system.
	/// </summary>
	public float[] GetRapGTable(int numPoints)
	{
		float[] table;
		if (m_RapGTable.TryGetValue(numPoints, out table))
			return table;

		int n = numPoints;
		double[,] m = new double[n, 2 * n];
		for (int j = 0; j < n; j++)
		{
			m[j, n + j] = 1.0;
			if (n == 1)
			{
				m[j, j] = 1.0;
				continue;
			}
			m[j, j] = 4.0 / 6.0;
			if (j == 0)					m[j, 1] = 2.0 / 6.0;
			else if (j == n - 1)		m[j, n - 2] = 2.0 / 6.0;
			else
			{
				m[j, j - 1] = 1.0 / 6.0;
				m[j, j + 1] = 1.0 / 6.0;
			}
		}

		// Gauss-Jordan; the system is diagonally dominant, so no pivoting is needed.
		for (int c = 0; c < n; c++)
		{
			double p = m[c, c];
			for (int k = 0; k < 2 * n; k++) m[c, k] /= p;
			for (int r = 0; r < n; r++)
			{
				if (r == c || m[r, c] == 0.0) continue;
				double f = m[r, c];
				for (int k = 0; k < 2 * n; k++) m[r, k] -= f * m[c, k];
			}
		}

		table = new float[n * n];
		for (int j = 0; j < n; j++)
			for (int k = 0; k < n; k++)
				table[j * n + k] = (float)m[j, n + k];

		m_RapGTable.Add(numPoints, table);
		return table;
	}
}
