/// <summary>
/// Where an ad popup's link leads (PackageADPopup.WhereTogo, a column of the notice popup table).
/// </summary>
public enum ADTOGO
{
	NONE = 0,
	PREMIUMPOPUP,
	SHOP,
	STARTPACKAGEPOPUP,
}
