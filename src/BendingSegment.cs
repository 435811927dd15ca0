using UnityEngine;


using System;

/// <summary>
/// Bending Segment contains parameters for each body segment when using bending tentacles
/// (BendingSegment component need to be attached to the "base" of a bending tentacle)
/// </summary>
[System.Serializable]
public class BendingSegment
{
	/// <summary>
	/// First transform of bending segment (common with IK chain segment)
	/// </summary>
	public Transform firstTransform;

	/// <summary>
	/// Last transform of bending segment (common with IK chain segment)
	/// </summary>
	public Transform lastTransform;

	public float thresholdAngleDifference;

	/// <summary>
	/// Bending multiplier, the higher value it has the more the segment will bend over target
	/// </summary>
	public float bendingMultiplier = 0.6f;

	/// <summary>
	/// The higher value it has the less the segment will bend over target
	/// </summary>
	public float maxAngleDifference = 30.0f;

	/// <summary>
	/// The higher value it has the more the segment will bend
	/// </summary>
	public float maxBendingAngle = 80.0f;

	/// <summary>
	/// The higher value it has the faster the bending segment will bend back to normal pose after losing target
	/// </summary>
	public float responsiveness = 5.0f;


	// used internally
	internal float angleH;
	/// <summary>
	/// angleH and the fields below are internal, so Unity does not serialize them; they start at
	/// default values and must be filled at runtime.
	/// </summary>
	internal float angleV;
	internal Vector3 dirUp;
	internal Vector3 referenceLookDir;
	internal Vector3 referenceUpDir;
	internal int chainLength;
	internal Quaternion[] origRotations;
}
