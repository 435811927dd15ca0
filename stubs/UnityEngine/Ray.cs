// Stand-in for the Unity engine's Ray: an origin and a unit direction.
namespace UnityEngine
{
	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 origin { get; set; }
		public Vector3 direction { get; set; }
	}
}
