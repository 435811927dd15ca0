using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pitching decisions of the game being played by hand: both starters, the pitchers in line
/// for the win and the loss, those who earned a hold, and the runner and batter of the last run
/// (which decide the losing pitcher and the winning hit).
/// </summary>
public class GamePitcherInfo
{
	public AIPlayer						m_HomeStartPitcher;
	public AIPlayer						m_AwayStartPitcher;

	public AISimulationPlayer			m_WinPitcher;
	public AISimulationPlayer			m_LosePitcher;
	public List<AISimulationPlayer>		m_HoldPitcher = new List<AISimulationPlayer>();

	public AIPlayer						m_currRBIBatter;
	public AIPlayer						m_currRunRunner;

	public void Init()
	{
		m_HomeStartPitcher	= null;
		m_AwayStartPitcher	= null;
		m_WinPitcher		= null;
		m_LosePitcher		= null;
		m_HoldPitcher.Clear();
		m_currRBIBatter		= null;
		m_currRunRunner		= null;
	}
}
