using UnityEngine;


using System;

/// <summary>
/// Serializable so that fields of this type show and save in the inspector.
/// </summary>
[System.Serializable]
public class NonAffectedJoints
{
	/// <summary>
	/// Joint that won't be affected
	/// </summary>
	public Transform joint;

	/// <summary>
	/// Effect multiplier of joint rotations
	/// </summary>
	public float effect;
}
