using UnityEngine;

/// <summary>
/// What a player reports to the umpires and the AI manager when his play ends.
/// </summary>
public enum AI_REPORT
{
	eAR_HOME_RUN,
	eAR_FLY_CATCH,
	eAR_BASE_CATCH,
	eAR_BASE_REACH,
	eAR_RUNNER_TAG,
	eAR_BASE_RUN,
}
