/// <summary>
/// The store the client was built for, as UnityToApp.getVersion answers it.
/// </summary>
public enum eMarketType
{
	E_MARKET_TSTORE = 2,
}
