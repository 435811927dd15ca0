/// <summary>
/// Array sizes of the notice popup table's rows: five images and eight displayed cards.
/// </summary>
public enum COMMON_CONSTANT
{
	ADPOPUPIMAGE_MAX = 5,
	CARDDISPLAY_PICKTYPE_MAX = 8,
}
