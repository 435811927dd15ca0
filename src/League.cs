/// <summary>
/// The league picked in the card trade options; the values index the option toggles.
/// </summary>
public enum League
{
	Non = 0,
	AL,
	NL,
	Max,
}
