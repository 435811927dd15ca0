using UnityEngine;

/// <summary>
/// The side of the plate an AI pitch aims at, as seen from the batter. TTPT_INSIDE is the name
/// GameRule uses for the inside course.
/// </summary>
public enum AI_PITCHER_THROWPOS_TYPE
{
	eAPTT_INSIDE,
	eAPTT_OUTSIDE,
	TTPT_INSIDE = eAPTT_INSIDE,
}
