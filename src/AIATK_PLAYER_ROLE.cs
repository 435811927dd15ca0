using UnityEngine;

/// <summary>
/// Slots of AIBaseRunnerManager: the three base runners 0 to 2, then the hitter. Callers walk
/// slot i as (AIATK_PLAYER_ROLE)i.
/// </summary>
public enum AIATK_PLAYER_ROLE
{
	eAAPR_1ST_RUNNER	= 0,
	eAAPR_2ST_RUNNER	= 1,
	eAAPR_3ST_RUNNER	= 2,
	eAAPR_HITTER		= 3,
	eAAPR_NONE			= 4,
}
