/// <summary>
/// The shop UID sent with a charge that comes from no shop promotion.
/// </summary>
public class PROMOTION_CASH_PID
{
	public const int BONUS_NONE = 0;
}
