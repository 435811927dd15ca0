// Stand-in for the Unity engine's Time: a fixed step per frame, scaled by timeScale, so runs repeat exactly.
namespace UnityEngine
{
	public static class Time
	{
		// The real time one frame stands for.
		public const float FrameStep = 1f / 30f;

		static float s_Time;
		static float s_DeltaTime;
		static float s_Realtime;
		static int s_FrameCount;

		public static float timeScale = 1f;

		public static float time
		{
			get { return s_Time; }
		}

		public static float deltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float smoothDeltaTime
		{
			get { return s_DeltaTime; }
		}

		public static float realtimeSinceStartup
		{
			get { return s_Realtime; }
		}

		public static int frameCount
		{
			get { return s_FrameCount; }
		}

		internal static void Advance()
		{
			s_FrameCount++;
			s_Realtime += FrameStep;
			s_DeltaTime = FrameStep * timeScale;
			s_Time += s_DeltaTime;
		}

		internal static void Reset()
		{
			s_Time = s_DeltaTime = s_Realtime = 0f;
			s_FrameCount = 0;
			timeScale = 1f;
		}
	}
}
