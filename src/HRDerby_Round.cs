using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The matches of one derby round, in bracket order.
/// </summary>
public class HRDerby_Round
{
	private List<HRDerby_Match>	m_MatchList = new List<HRDerby_Match>();

	public int GetMatchCount()
	{
		return m_MatchList.Count;
	}

	/// <summary>
	/// An index past the last match gives null.
	/// </summary>
	public HRDerby_Match GetMatch(int index)
	{
		if (index < 0 || index >= m_MatchList.Count)
			return null;

		return m_MatchList[index];
	}

	public HRDerby_Match AddMatch()
	{
		HRDerby_Match match = new HRDerby_Match();
		m_MatchList.Add(match);
		return match;
	}

	/// <summary>
	/// The match the user's batter plays in this round, or null when he is not in it.
	/// </summary>
	public HRDerby_Match FindUserMatch()
	{
		for (int i = 0; i < m_MatchList.Count; ++i)
		{
			if (m_MatchList[i].IsMyMatch)
				return m_MatchList[i];
		}
		return null;
	}
}
