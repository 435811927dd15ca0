/*
 * Holds a single member, eAHT_NONE, which takes the value 0.
 */
using UnityEngine;

public enum AI_HUSTLE_TYPE
{
	eAHT_NONE,
}
