// Stand-in for the Unity engine's colliders and physics queries: nothing is simulated and a raycast hits nothing.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class Collider2D : Behaviour
	{
		public bool OverlapPoint(Vector2 point)
		{
			return false;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}
}
