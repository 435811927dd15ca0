// Stand-in for NGUI's RealTime: the frame time that timeScale does not slow.
using UnityEngine;

public class RealTime : MonoBehaviour
{
	public static float deltaTime
	{
		get { return Time.FrameStep; }
	}
}
