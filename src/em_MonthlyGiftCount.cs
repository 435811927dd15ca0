/// <summary>
/// How many monthly gifts can run at once, one slot each in the gift list.
/// </summary>
public enum em_MonthlyGiftCount
{
	MAX = 5,
}
