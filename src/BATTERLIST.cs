/// <summary>
/// Batters a team carries: nine starters and five substitutes in the AL, six in the NL.
/// </summary>
public enum BATTERLIST
{
	AL_MAX = 14,
	NL_MAX = 15,
}
