/// <summary>
/// Plain data holder for an int shop UID and an int buy count.
/// </summary>
public class ShopProductPremiumUser
{
    public int m_ShopUID;
    public int m_BuyCount;
}
