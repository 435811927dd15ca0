/// <summary>
/// The month MVP award sent with a league game's end; none is 0.
/// </summary>
public enum LeagueMVP_AWARD_RESULT
{
	eLMAR_NONE = 0,
}
