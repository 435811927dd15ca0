/// <summary>
/// Plain data holder for an int sell count and a double remaining time.
/// </summary>
public class ShopProductPremium
{
    public int m_SellCount;
    public double m_RemainTime;
}
