/// <summary>
/// Reward row with title IDs and three parallel six-slot arrays of record counts, item IDs and item
/// counts.
/// </summary>
public class RecordRewardData
{
	public int m_ID;
	public int m_TitleID;
	public int m_SubTitleID;
	public int[] m_RecordCount = new int[6];
	public int[] m_ItemID = new int[6];
	public int[] m_ItemCount = new int[6];
}
