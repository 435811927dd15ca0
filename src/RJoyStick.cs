using UnityEngine;

/// <summary>
/// The right-hand on-screen stick whose press, release and change MonoBehaviourExtend's scene
/// managers are told of.
/// </summary>
public class RJoyStick : MonoBehaviour
{
}
