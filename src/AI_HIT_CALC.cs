/*
 * Declares an enum of four cases, eAHC_CASE1 to eAHC_CASE4, valued 0 to 3.
 */
using UnityEngine;

public enum AI_HIT_CALC
{
	eAHC_CASE1,
	eAHC_CASE2,
	eAHC_CASE3,
	eAHC_CASE4,
}
