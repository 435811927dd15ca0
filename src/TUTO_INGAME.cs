/// <summary>
/// Indexes of the in-game tutorial table: the user's team and the AI team.
/// </summary>
public enum TUTO_INGAME
{
	USERTEAM = 0,
	AITEAM = 1,
}
