/// <summary>
/// Scenario steps of the defence tutorial in which the computer batter always swings (the steps the
/// scene state lists by number: 14, 26, 40, 44, 47), in their order.
/// </summary>
public static class eTutorial_Defence
{
	public const int GAUGE_2 = 14;
	public const int CPU_BALL_CODE1 = 26;
	public const int CPU_BALL_CODE2 = 40;
	public const int MISS_GAUGE = 44;
	public const int IS_MISS_GAUGE2 = 47;
}
