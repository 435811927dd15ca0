/// <summary>
/// The postseason series, numbered from 1 in bracket order; POST_MAX is one past the last. Saves and
/// the bracket screen index by these values.
/// </summary>
public enum POST_SEASON_MATCH
{
	ePSM_NONE = 0,
	ePSM_AL_WC,
	ePSM_NL_WC,
	ePSM_AL_DS1,
	ePSM_AL_DS2,
	ePSM_NL_DS1,
	ePSM_NL_DS2,
	ePSM_AL_CS,
	ePSM_NL_CS,
	ePSM_WS,
	POST_MAX,
}
