/// <summary>
/// How the weekly record rank screen fills its point slider.
/// </summary>
public enum eWeekRank
{
	NONE = 0,
	SLIDER_FULL,
	SLIDER_ZERO,
}
