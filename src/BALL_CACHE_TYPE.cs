/*
 * Cache kinds run 0-3, NONE is -1, and eBCT_MAX (4) equals the number of kinds.
 */
using UnityEngine;

public enum BALL_CACHE_TYPE
{
	eBCT_NONE = -1,

	eBCT_PITCHER_THROWBALL,
	eBCT_HIT_BALL,
	eBCT_ATTACH_BALL,
	eBCT_THROW_BALL,

	eBCT_MAX,
}
