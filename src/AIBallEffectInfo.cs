/// <summary>
/// Plain data holder of four public integer fields with no logic.
/// </summary>
internal class AIBallEffectInfo
{
	public int uID;
	public int state;
	public int strID;
	public int EffectID;
	public AIBallEffectInfo()
	{
	}
}
