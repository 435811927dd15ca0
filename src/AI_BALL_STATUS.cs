using UnityEngine;

/// <summary>
/// What the ball in play is: how it was hit, or the pitch-time play it belongs to.
/// </summary>
public enum AI_BALL_STATUS
{
	eABS_NONE,
	eABS_GROUND_STATUS,
	eABS_MIDDLE_FLY_STATUS,
	eABS_FLY_STATUS,
	eABS_FOUL_STATUS,
	eABS_BUNT_OUT_STATUS,
	eABS_BASE_ON_BALLS_STATUS,
	eABS_STEAL_STATUS,
	eABS_RUNNER_HOLD_STATUS,
}
