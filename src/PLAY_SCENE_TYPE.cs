using UnityEngine;

/// <summary>
/// Which side the user plays in a match scene: batting, pitching (defence), or only watching.
/// </summary>
public enum PLAY_SCENE_TYPE
{
	ePST_BATTER,
	ePST_PITCHER,
	ePST_WITNESS,
}
