/*
 * Ranking comparers that order teams, pitcher records and player cards for any sort that accepts
 * an IComparer<T>, such as List<T>.Sort. None of them holds fields, so one instance can be reused
 * across sorts. Most put the larger value first by calling b.CompareTo(a). The ERA, WHIP and
 * opponent-average comparers call a.CompareTo(b), so the lower value comes first. Card values come
 * either from a stored counter read with GetTotalRecordValue, GetTodayRecordValue or
 * GetMonthRecordValue and a PLAYERCARD_RECORD key, or from a rate or count computed by the object
 * GetTotalRecord returns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Orders teams by three keys in turn: higher AVG first, then more wins, then fewer losses.
/// </summary>
public class TeamRankComparer : IComparer<TeamResult> {
	#region IComparer implementation

	public int Compare (TeamResult a, TeamResult b)
	{
		// The next key is consulted only when AVG compares exactly equal, so for floating-point
		// averages even a tiny difference decides the order.
		if (b.AVG.CompareTo(a.AVG) == 0)
		{
			if (b._WIN.CompareTo(a._WIN) == 0)
			{
				// Only losses run ascending. For example, at equal AVG and 6 wins each, a team
				// with 2 losses sorts before one with 3.
				return a._LOSE.CompareTo(b._LOSE);
			}
			// With equal AVG, more wins sort first. For example, 6 wins comes before 5 regardless
			// of losses.
			return b._WIN.CompareTo(a._WIN);
		}
		return b.AVG.CompareTo(a.AVG);
	}
	
	#endregion
}


/// <summary>
/// Works on a PlayerRecord directly rather than on a card, and puts the lower ERA first.
/// </summary>
public class TeamERARankComparer : IComparer<PlayerRecord> {
	#region IComparer implementation
	
	public int Compare (PlayerRecord a, PlayerRecord b)
	{
		// The a-before-b call order makes the sort ascending. For example, ERA 2.50 sorts ahead of
		// 3.10.
		return a.GetERA().CompareTo(b.GetERA());
	}
	
	#endregion
}


/// <summary>
/// Ranks by the total GAMES counter, so the most games played comes first.
/// </summary>
public class PlayerGameRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation

	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES));
	}
	
	#endregion
}

/// <summary>
/// Uses today's GONG_POINT value only, so the ranking reflects the current day rather than
/// accumulated totals.
/// </summary>
public class PlayerGameGPRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTodayRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(a.GetTodayRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
	
	#endregion
}

/// <summary>
/// Uses the month's GONG_POINT value, with the highest first.
/// </summary>
public class PlayerMonthGPRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(a.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
	
	#endregion
}

/// <summary>
/// Reads the same total GONG_POINT value as PlayerTotalGPRankComparer, so the two comparers order
/// any list identically.
/// </summary>
public class PlayerSeasonGPRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
	
	#endregion
}

public class PlayerTotalGPRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));
	}
	
	#endregion
}

/// <summary>
/// AVG is computed by the total record's GetAVG rather than read from a stored counter, and the
/// higher value sorts first.
/// </summary>
public class BatterAVGRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation

	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetAVG().CompareTo(a.GetTotalRecord().GetAVG());
	}
	
	#endregion
}

/// <summary>
/// Like the other counter-based comparers, it reads one stored total and puts the larger first.
/// Swapping a and b in the call would reverse the order.
/// </summary>
public class BatterBatsRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation

	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.BATS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.BATS));
	}
	
	#endregion
}

public class BatterRBIRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.RBI));
	}
	
	#endregion
}

public class BatterRunsRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
	}
	
	#endregion
}

public class BatterHRRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
	}
	
	#endregion
}

public class BatterSBRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS));
	}
	
	#endregion
}

public class Batter1BRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1));
	}
	
	#endregion
}

public class Batter2BRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2));
	}
	
	#endregion
}

public class Batter3BRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3));
	}
	
	#endregion
}

/// <summary>
/// Walks are read through the total record's GetBalls rather than a PLAYERCARD_RECORD key.
/// </summary>
public class BatterBBRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetBalls().CompareTo(a.GetTotalRecord().GetBalls());
	}
	
	#endregion
}

/// <summary>
/// Hits come from the total record's GetHits rather than a stored counter.
/// </summary>
public class BatterHitRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetHits().CompareTo(a.GetTotalRecord().GetHits());
	}
	
	#endregion
}

/// <summary>
/// SLG, OBP and OPS below are computed rates taken from the total record, each ordered highest
/// first.
/// </summary>
public class BatterSLGRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetSLG().CompareTo(a.GetTotalRecord().GetSLG());
	}
	
	#endregion
}

public class BatterOBPRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetOBP().CompareTo(a.GetTotalRecord().GetOBP());
	}
	
	#endregion
}

public class BatterOPSRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetOPS().CompareTo(a.GetTotalRecord().GetOPS());
	}
	
	#endregion
}

/// <summary>
/// At-bats come from the total record's GetAB.
/// </summary>
public class BatterAtBatRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetAB().CompareTo(a.GetTotalRecord().GetAB());
	}
	
	#endregion
}

/// <summary>
/// Orders by failed steals, with the most failures first.
/// </summary>
public class BatterStealFailRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecord().GetSteal_Fail().CompareTo(a.GetTotalRecord().GetSteal_Fail());
	}
	
	#endregion
}

public class BatterHitbyPitchRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HITBYPITCH).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HITBYPITCH));
	}
	
	#endregion
}

/// <summary>
/// The most strikeouts sort first, because the direction is descending like every other counter
/// here.
/// </summary>
public class BatterStrikeOutRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.STRIKEOUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.STRIKEOUTS));
	}
	
	#endregion
}

/// <summary>
/// Ranks by the OUTS counter without converting it to innings. For example, 21 outs sorts above 20.
/// </summary>
public class PitcherInningRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS));
	}
	
	#endregion
}

/// <summary>
/// Ascending, like the team ERA comparer, so the lowest total-record ERA comes first.
/// </summary>
public class PitcherERARankComparer : IComparer<PlayerCard> {
	#region IComparer implementation

	public int Compare (PlayerCard a, PlayerCard b)
	{
		return a.GetTotalRecord().GetERA().CompareTo(b.GetTotalRecord().GetERA());
	}
	
	#endregion
}

public class PitcherWinRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.WIN));
	}
	
	#endregion
}

/// <summary>
/// Puts the most losses first, whereas TeamRankComparer uses losses only as an ascending tiebreak.
/// </summary>
public class PitcherLoseRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
	}
	
	#endregion
}

public class PitcherCGRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.CG).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.CG));
	}
	
	#endregion
}

public class PitcherSHORankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.SHO).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.SHO));
	}
	
	#endregion
}

public class PitcherSaveRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE));
	}
	
	#endregion
}

public class PitcherHoldRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD));
	}
	
	#endregion
}

public class PitcherSORankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS));
	}
	
	#endregion
}

/// <summary>
/// Walks, runs, hits and home runs allowed by a pitcher, in this and the following comparers, are
/// ordered with the highest count first.
/// </summary>
public class PitcherBBRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS));
	}
	
	#endregion
}

public class PitcherRunsRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS));
	}
	
	#endregion
}

public class PitcherQSRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.QS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.QS));
	}
	
	#endregion
}

/// <summary>
/// Ascending, so the lowest WHIP ranks first.
/// </summary>
public class PitcherWHIPRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return a.GetTotalRecord().GetWHIP().CompareTo(b.GetTotalRecord().GetWHIP());
	}
	
	#endregion
}

/// <summary>
/// Ranks by the RELEIF_POINT counter, with the highest first.
/// </summary>
public class PitcherReliefManRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.RELEIF_POINT).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.RELEIF_POINT));
	}
	
	#endregion
}

public class PitcherCompeteInRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.COMPETE_IN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.COMPETE_IN));
	}
	
	#endregion
}

public class PitcherStartingRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.STARTING_COUNT).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.STARTING_COUNT));
	}
	
	#endregion
}

public class PitcherOpponetHitRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_HITS));
	}
	
	#endregion
}

public class PitcherOpponetHomerunRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_HOMERUN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_HOMERUN));
	}
	
	#endregion
}

/// <summary>
/// Ascending, so the pitcher whose opponents hit for the lowest average ranks first.
/// </summary>
public class PitcherOpponetAVGnRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		return a.GetTotalRecord().GetOpponentBattingAverage().CompareTo(b.GetTotalRecord().GetOpponentBattingAverage());
	}
	
	#endregion
}

/// <summary>
/// Home-run ranking with a chain of tiebreaks: home runs, then SLG, then XBH, then card ID, each
/// with the higher value first.
/// </summary>
public class BatterHRDerbyRankComparer : IComparer<PlayerCard> {
	#region IComparer implementation
	
	public int Compare (PlayerCard a, PlayerCard b)
	{
		// Each key is first tested with != and compared only when the values differ. Otherwise
		// control falls through to the next key.
		if (b.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN) != a.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN)) {
			return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
		}
		
		// SLG is a computed rate, so only exact equality moves the comparison on to XBH.
		if (b.GetTotalRecord().GetSLG() != a.GetTotalRecord().GetSLG()) {
			return b.GetTotalRecord().GetSLG().CompareTo(a.GetTotalRecord().GetSLG());
		}
		
		// Checked only when home runs and SLG are both equal. For example, 10 extra-base hits
		// sorts ahead of 8.
		if (b.GetTotalRecord().GetXBH() != a.GetTotalRecord().GetXBH()) {
			return b.GetTotalRecord().GetXBH().CompareTo(a.GetTotalRecord().GetXBH());
		}
		
		// The last tiebreak gives a fixed order whenever the IDs differ. For example, card 205
		// sorts before card 117 when every stat ties.
		return b.GetCardID().CompareTo(a.GetCardID());
	}
	
	#endregion
}
