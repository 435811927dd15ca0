/*
 * Holds one home run derby session's tallies: outs, home runs, best distance and a list of per-hit
 * distances, which Clear empties and zeroes.
 */
using UnityEngine;
using System.Collections.Generic;



public class HomeRunDerbyRecord_Elem
{
	public float fDist;
}

public class HomeRunDerbyRecord {

	public byte				m_OutCount = 0;
	public byte 			m_HomeRunCount = 0;
	public float 			m_fBestDist = 0.0f;
	
	public List<HomeRunDerbyRecord_Elem> m_RecordList = new List<HomeRunDerbyRecord_Elem>();
	
	public void Clear()
	{
		m_RecordList.Clear();
		
		m_OutCount = 0;
		m_HomeRunCount = 0;
		
		m_fBestDist = 0;
	}
}
