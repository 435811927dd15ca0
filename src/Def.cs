/// <summary>
/// Highest indexes of a team's lists: batting order 0 to 8, substitute pitchers 0 to 4;
/// substitute batters are five under AL rules and six otherwise.
/// </summary>
public class Def
{
	public const int BATTER_LINE_UP = 8;
	public const int USED_PITCHER_SUBSTITUTION = 4;
	public const int USED_BATTER_SUBSTITUTION = 5;
}
