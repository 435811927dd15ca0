/// <summary>
/// The division picked in the card trade options; the values index the option toggles.
/// </summary>
public enum Region
{
	Non = 0,
	East,
	Center,
	West,
	Max,
}
