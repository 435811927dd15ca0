using UnityEngine;

/// <summary>
/// 수비 포지션 위치값
/// </summary>
public class DefenceFormation
{
	public AIPlayer m_Batter;
	
	public DefenceFormation()
	{
		
	}
	
}
