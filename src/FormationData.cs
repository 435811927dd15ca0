using UnityEngine;

/// <summary>
/// One defensive alignment: where each of the nine fielders stands, indexed by AIDEF_PLAYER_ROLE2.
/// </summary>
public class FormationData
{
	public uint			m_ID;
	public Vector3[]	m_Position = new Vector3[9];

	public Vector3 GetPosition(AIDEF_PLAYER_ROLE2 role)
	{
		return m_Position[(int)role];
	}
}
