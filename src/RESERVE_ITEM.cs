/// <summary>
/// Item UIDs of the two coins, which rewards show as an amount and a currency word.
/// </summary>
public enum RESERVE_ITEM : uint
{
	PLAYERCOIN = 7000001,
	TEAMCOIN = 7000002,
}
