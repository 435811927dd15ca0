/// <summary>
/// A team's pitching order: the starting pitcher, then the six relievers.
/// </summary>
public enum PITCHER_ORDER
{
	ePT_STARTING_PITCHER = 0,
	ePT_SUB_PITCHER_1,
	MAX = 7,
}
