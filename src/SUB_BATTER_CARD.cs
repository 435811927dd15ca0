/// <summary>
/// The five substitute batters of a team.
/// </summary>
public enum SUB_BATTER_CARD
{
	MAX = 5,
}
