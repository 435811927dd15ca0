using UnityEngine;

/// <summary>
/// How a plate appearance ended, as recorded for the hitter.
/// </summary>
public enum AI_HIT_RESULT
{
	eAHR_NONE,
	eAHR_OUT,
	eAHR_SINGLE,
	eAHR_DOUBLE,
	eAHR_TRIPLE,
	eAHR_HOMERUN,
	eAHR_GRANDSLAM,
	eAHR_BALLS,
	eAHR_HITBYPITCH,
	eAHR_STRIKEOUT,
	eAHR_SACRIFICE_FLY,
	eAHR_SACRIFICE_BUNT,
}
