using UnityEngine;

/// <summary>
/// How a player goes to a spot that is not a play: at a slow run or at a walk.
/// </summary>
public enum AI_RUN_TYPE
{
	eART_SLOW_RUN,
	eART_WALK,
}
