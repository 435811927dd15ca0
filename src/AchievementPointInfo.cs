/// <summary>
/// Keeps one entry's point values for each difficulty, and GetPoint returns the one that matches a
/// LEAGUE_LEVEL. It checks easy, normal, hard and extreme in turn, and any other level value falls
/// through to _muyextreamPoint.
/// </summary>
public class AchievementPointInfo
{
	public uint _uID;
	public uint _NameStringID;
	public int _SortNumber;
	public int _easyPoint;
	public int _normalPoint;
	public int _hardPoint;
	public int _extreamPoint;
	public int _muyextreamPoint;
	public AchievementPointInfo()
	{
	}
	public int GetPoint(LEAGUE_LEVEL _inputLevel)
	{
		int result = 0;
		if (_inputLevel == LEAGUE_LEVEL.eLL_EASY)
		{
			result = this._easyPoint;
		}
		else if (_inputLevel == LEAGUE_LEVEL.eLL_NORMAL)
		{
			result = this._normalPoint;
		}
		else if (_inputLevel == LEAGUE_LEVEL.eLL_HARD)
		{
			result = this._hardPoint;
		}
		else if (_inputLevel == LEAGUE_LEVEL.eLL_EXTREME)
		{
			result = this._extreamPoint;
		}
		else
		{
			result = this._muyextreamPoint;
		}
		return result;
	}
}
