/// <summary>
/// One rank range with up to three item IDs and their counts.
/// </summary>
public class RankRewardData
{
	public int m_MinRank;
	public int m_MaxRank;
	public int[] m_ItemID = new int[3];
	public int[] m_ItemCount = new int[3];
	public RankRewardData()
	{
	}
}
