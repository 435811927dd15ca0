/// <summary>
/// Plain record pairing a count with an item ID and item quantity.
/// </summary>
public class BStarpackageChargeBonusData
{
	public uint m_UID;
	public int m_Count;
	public uint m_ItemID;
	public int m_ItemCount;
}
