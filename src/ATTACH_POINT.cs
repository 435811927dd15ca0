/*
 * Four attach points numbered 0-3: cap, helmet, right bat, left bat.
 */
using UnityEngine;

public enum ATTACH_POINT
{
	eAP_CAP = 0,
	eAP_HELMET,
	eAP_BAT_R,
	eAP_BAT_L,
}
