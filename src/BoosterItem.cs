/// <summary>
/// An experience booster slot of the enchant screen: the item, how many are used and its bonus.
/// </summary>
public class BoosterItem
{
	public InvenData m_InvenData;
	public int m_UseCount;
	public int m_Percent;
}
