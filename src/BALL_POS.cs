/*
 * Left 0, center 1, right 2, so a raw cast to or from BALL_GM_TYPE changes the side.
 */
using UnityEngine;

public enum BALL_POS
{
	eBP_LEFT = 0,
	eBP_CENTER,
	eBP_RIGHT
}
