/// <summary>
/// Result codes of A_LEAGUE_GAME_PLAYER_MANAGEMENT (use of a condition or stamina item in the
/// league): 0 is success, then the errors in the order the handler tests them.
/// </summary>
public enum A3TO9_RESULT
{
	SUCCESS = 0,
	ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_NOT_ENOUGH_COUNT,
	ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_INVALID_ITEM_UID,
	ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_INVALID_ITEM_AMOUNT,
	ERROR_LEAGUE_GAME_PLAYER_MANAGEMENT_INVALID_PLAYER_INFO,
}
