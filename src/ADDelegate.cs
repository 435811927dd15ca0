/// <summary>
/// What an ad popup's link button calls with the popup's destination (BMPopupManager.GOtoWhere).
/// </summary>
public delegate void ADDelegate(ADTOGO go);
