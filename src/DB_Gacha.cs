/// <summary>
/// Three field-only record classes for coaches, coach trades and hidden stats, with no methods or
/// shared state.
/// </summary>
public class BCoachCard
{	public uint		CoachUID;
	public uint		Year;
	public uint		TeamNumber;
	public uint		FirstNameString;
	public uint		LastNameString;
	public uint		NameString;
	public COACHPOSITON	Position;
	/// <summary>
	/// Starts as an empty string rather than null, so reading it before assignment gives empty
	/// text.
	/// </summary>
	public string Photo = string.Empty;
}

public class CoachTrade
{
	public uint		TradeType;
	public uint		RoulUID;
	public uint		ReTryGoldCost;
	public uint		SelectTypeCost;
}

public class BHiddenStat
{
	public int HiddenStatUID;
	public uint HiddenStatNameString;
	public uint HIddenStatInfomationString;
	public uint CoachUID;
	public int HiddenStatCondition;
	public int HiddenStatStaminaDecreaseValue;
	public int HiddenStatDefense;

	/// <summary>
	/// Always allocated with ten slots, each zero until filled.
	/// </summary>
	public int[] HiddensStatAddStatValue = new int[10];
	/// <summary>
	/// Eight slots, each zero by default.
	/// </summary>
	public int[] HiddenStatHallTypeValue = new int[8];
}
