/*
 * NONE is -1, impact counts zero to four take 0-4, and the two rolling states take 5 and 6.
 */
using UnityEngine;

public enum BALL_PHYSICS_STATUS
{
	eBPS_NONE = -1,

	eBPS_ZERO_IMPACT = 0,
	eBPS_1_IMPACT,
	eBPS_2_IMPACT,
	eBPS_3_IMPACT,
	eBPS_4_IMPACT,
	eBPS_1_ROLLING,
	eBPS_2_ROLLING,
}
