/// <summary>
/// Markers kept in a card's hidden-stat slots beside real hidden stat ids (which start at 1): a
/// slot that is closed, and a slot that is open but empty.
/// </summary>
public enum STATIC_HIDDENSTAT_TYPE_EXPORT
{
	HIDDENSTAT_SLOT_CLOSE = -1,
	HIDDENSTAT_SLOT_OPEN = 0,
}
