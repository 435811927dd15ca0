/// <summary>
/// Charge product record holding star and gold amounts, costs and bonuses. The use type defaults to
/// 1, and the record ends with market and prize codes, a product ID and a product name.
/// </summary>
public class BCommonCharge
{
	public uint m_UID;
	public uint m_Name;
	public byte m_Type;

	public int m_StarCost;
	public int m_Star;
	public int m_StarBonus;
	public int m_MileageBonus;
	public int m_ItemBonusUID;
	public int m_ItemBonusCount;

	public byte m_UseType = 1;
	public int m_UseStar;
	public int m_UseGold;
	public int m_Gold;
	public int m_GoldBonus;
	
	public uint m_FixPurchaseUID;
	public byte m_Market;
	public byte m_Prize;
	public string m_PID;
	public string m_ProductName;
}
