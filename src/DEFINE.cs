/// <summary>
/// The range of a player's stat values.
/// </summary>
public class DEFINE
{
	public const float PLAYER_POWER_MIN_VALUE = 40.0f;
	public const float PLAYER_POWER_MAX_VALUE = 100.0f;
}
