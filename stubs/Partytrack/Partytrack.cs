// Stand-in for the Partytrack SDK (install and payment tracking for ads). Nothing is tracked here, so both calls
// do nothing.
public static class Partytrack
{
	public static void start(int appID, string appKey)
	{
	}

	public static void sendPayment(string itemName, int itemNum, string currency, int price)
	{
	}
}
