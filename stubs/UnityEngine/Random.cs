// Stand-in for the Unity engine's Random: Unity's API over one System.Random, so a given seed repeats a run exactly.
namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed;
		static System.Random s_Random = new System.Random(0);

		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Random = new System.Random(value);
			}
		}

		// min inclusive, max exclusive; min when the range is empty. With min above max the
		// result lies in (max, min].
		public static int Range(int min, int max)
		{
			if (min < max)
			{
				return (int)(min + s_Random.NextInt64((long)max - min));
			}
			return min == max ? min : (int)(max + 1 + s_Random.NextInt64((long)min - max));
		}

		// A value between min and max, in either order.
		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)s_Random.NextDouble();
		}
	}
}
