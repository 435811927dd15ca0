// Stand-in for the Unity Standard Assets image effect DepthOfFieldScatter, which the in-game camera requires.
// Nothing is rendered here, so it is an empty script.
using UnityEngine;

public class DepthOfFieldScatter : MonoBehaviour
{
}
