/// <summary>
/// The kind of another user's feat that the server broadcasts.
/// </summary>
public enum eUSER_BROADCAST_TYPE
{
	eUBT_OBTAIN = 0,
	eUBT_RANKUP,
	eUBT_FA,
	eUBT_TRADE,
}
