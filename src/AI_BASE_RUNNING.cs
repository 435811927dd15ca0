using UnityEngine;

/// <summary>
/// Where a runner is heading: on to the next base, or back to the base he left.
/// </summary>
public enum AI_BASE_RUNNING
{
	eABR_NONE,
	eABR_TO_1B,
	eABR_TO_2B,
	eABR_TO_3B,
	eABR_TO_HOME,
	eABR_BACK_TO_1B,
	eABR_BACK_TO_2B,
	eABR_BACK_TO_3B,
}
