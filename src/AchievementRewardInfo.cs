/// <summary>
/// Plain data holder for one entry: IDs, a limit and an item amount.
/// </summary>
public class AchievementRewardInfo
{
	public uint _uID;
	public uint _NameStringID;
	public int _limit;
	public uint _itemID;
	public int _itemValue;
	public AchievementRewardInfo()
	{
	}
}
