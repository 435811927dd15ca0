/// <summary>
/// One free-agent schedule of BFAScheduleTBL: eight players and their prices, matched by index.
/// </summary>
public class FASchedule
{
	public uint m_UID;
	public uint[] m_Player = new uint[8];
	public int[] m_Price = new int[8];
}
