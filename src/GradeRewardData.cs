/// <summary>
/// One grade's percent value with up to three item IDs and counts.
/// </summary>
public class GradeRewardData
{
	public int m_Grade;
	public int m_Percent;
	public int[] m_ItemID = new int[3];
	public int[] m_ItemCount = new int[3];
	public GradeRewardData()
	{
	}
}
