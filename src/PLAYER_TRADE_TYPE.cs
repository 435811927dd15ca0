/// <summary>
/// The kind of a card trade, decided by BRuleMixTBL.GetTradeDetermine from the special edition and
/// PAA cards put in.
/// </summary>
public enum PLAYER_TRADE_TYPE
{
	NORMAL,
	SE,
	PAA,
}
