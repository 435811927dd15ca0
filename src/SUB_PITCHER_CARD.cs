/// <summary>
/// The six relievers of a team.
/// </summary>
public enum SUB_PITCHER_CARD
{
	MAX = 6,
}
