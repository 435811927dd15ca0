/// <summary>
/// One reward row, filled column by column by BAllStarGame_RewardTBL; type, Level and result are
/// its lookup keys.
/// </summary>
public class AllStar_RewardInfo
{
	public int type;
	public int Level;
	public int result;
	public int defaultreward;
	public int defaultrewardcount;
	public int levelrewardcount;
	public int AllstarMvpReward;
	public int winloseRewardGold;
	public int winloseRewardItem;
	public int winloseRewardItemCount;
	public AllStar_RewardInfo()
	{
	}
}
