/// <summary>
/// The two flag slots of a team deck's twelve effects (slots 0 to 9 are stat bonuses).
/// </summary>
public enum BASE_TEAM_DECK_EFFECT_INDEX
{
	PITCH_TYPE_STATUS_ADD_VALUE = 10,
	POSITION_STATUS_ADD_VALUE = 11,
}
