using UnityEngine;

/// <summary>
/// The batter of the current turn at bat in the hand-play scene and what his ball in play did:
/// runs batted in, whether a fly was caught, and whether a preceding runner was forced out.
/// TeamManager.CreateBatterAndEquip sets it for each new batter.
/// </summary>
public class AIBattingInfo
{
	public AIPlayer		m_Hitter;
	public int			m_RBI;
	public bool			m_FlyCatch;
	public bool			m_PrecedenceRunnerForceOut;
}
