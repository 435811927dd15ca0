/*
 * Center 0, left 1, right 2; BALL_POS orders these three differently.
 */
using UnityEngine;

public enum BALL_GM_TYPE
{
	eBGT_CENTER,	
	eBGT_LEFT,		
	eBGT_RIGHT
}
