/*
 * Holds one positive-hit entry: a HOG_POSITIVE_TYPE, two float values and a hit force, all set
 * through the constructor.
 */
using UnityEngine;

public struct HOG_POSITIVE_DATA
{
	public HOG_POSITIVE_TYPE type;
	
	public float fLHValue;
	public float fLRValue;
	
	public float fHitForce;
	
	public HOG_POSITIVE_DATA(
		HOG_POSITIVE_TYPE pType,
		float pfLHValue,
		float pfLRValue,
		float pfHitForce
		)
	{
		type  = pType;
		fLHValue = pfLHValue;
		fLRValue = pfLRValue;
		fHitForce = pfHitForce;
	}
}
