// Stand-in for the Unity engine's Plane: GlobalData keeps the camera's frustum planes in an array of these; nothing reads them.
namespace UnityEngine
{
	public struct Plane
	{
	}
}
