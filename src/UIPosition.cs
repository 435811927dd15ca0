using UnityEngine;

/// <summary>
/// Moves its object to one of the local positions the prefab lists for it, by index. A blank
/// placeholder lists none, so it stays where it is.
/// </summary>
public class UIPosition : MonoBehaviour
{
	public Vector3[] m_Position;

	public void SetChangePosition(int nIndex)
	{
		if (m_Position == null || nIndex < 0 || nIndex >= m_Position.Length)
			return;

		transform.localPosition = m_Position[nIndex];
	}
}
