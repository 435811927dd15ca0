/// <summary>
/// How an ad popup is shown (PackageADPopup.Type, a column of the notice popup table). 4 shows it
/// within its time range; the new-user and returning-user notices follow the table's documented
/// values; any other value is always shown.
/// </summary>
public enum ADPOPUPTYPE
{
	TIME_NOTICE = 4,
	NEWFACE_NOTICE = 5,
	OLDFRIEND_NOTICE = 6,
}
