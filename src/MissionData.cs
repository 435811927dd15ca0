/*
 * Plain records holding a mission's id, progress count and state.
 */
using UnityEngine;

public class MissionData
{
	public int			m_ID;
	public int			m_Count;
	public eMissionState	m_State;
}

// 일일에만 해당함
public class DailyMissionData
{
	public int			m_ID;
	public eMissionState	m_State;
}
