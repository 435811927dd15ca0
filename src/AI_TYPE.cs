/*
 * Holds a single member, eAT_DEFENDER, which takes the value 0.
 */
using UnityEngine;

public enum AI_TYPE
{
	eAT_DEFENDER,
}
