using UnityEngine;

/// <summary>
/// The bases a dead ball awards the runners: none, two bases, or a home run.
/// </summary>
public enum AI_BALL_DEAD_ADVANCE_TYPE
{
	eABDAT_NONE,
	eABDAT_TWO_BASE,
	eABDAT_HOMERUN,
}
