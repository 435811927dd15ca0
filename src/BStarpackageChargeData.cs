/// <summary>
/// Plain record for one star package: its type, order and item, one price per language suffix, two
/// purchase values and a sale percent.
/// </summary>
public class BStarpackageChargeData
{
	public uint m_UID;
	public PACKAGE_TYPE	m_PackageType;
	public int m_Type;
    public int m_Order;
	public uint m_ItemID;
	public uint m_PriceKOR;
	public uint m_PriceENG;
	public uint m_PriceJAP;
	public uint m_PriceCHI;
	public uint m_PurchasIOS;
	public uint m_PurchasAND;
	public int m_SalePercent;
}
