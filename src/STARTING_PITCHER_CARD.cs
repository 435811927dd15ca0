/// <summary>
/// The five starting pitchers of a team's rotation.
/// </summary>
public enum STARTING_PITCHER_CARD
{
	MAX = 5,
}
