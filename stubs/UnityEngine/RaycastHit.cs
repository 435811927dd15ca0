// Stand-in for the Unity engine's RaycastHit: where a ray met a collider (the stand-in's raycasts hit nothing).
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point { get; set; }
	}
}
