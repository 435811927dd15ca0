/// <summary>
/// The hit forms of the plain right- and left-handed batter models, used in low quality instead of
/// a player's own form.
/// </summary>
public enum E_HIT_MOTION_TYPE
{
	eHT_RIGHT = 0,
	eHT_LEFT = 1,
}
