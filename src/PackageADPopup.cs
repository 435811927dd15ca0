/*
 * Popup record: type, day and time bounds, a shop flag, a destination and link numbers.
 */
using UnityEngine;

public class PackageADPopup
{
    public uint UniqueIndex;
    public ADPOPUPTYPE Type;
    public uint StartDay;
    public uint EndDay;
    public uint StartTime;
    public uint EndTime;
    public bool IsShowShop;
    public uint ShowIndex;
    public ADTOGO WhereTogo;
    public uint IOSLink;
    public uint ANDLink;
    /// <summary>
    /// Both arrays are sized by COMMON_CONSTANT values and hold null or zero entries until they are
    /// filled.
    /// </summary>
    public string[] TextureName = new string[(int)COMMON_CONSTANT.ADPOPUPIMAGE_MAX];
    public uint[] DisplayCardID = new uint[(int)COMMON_CONSTANT.CARDDISPLAY_PICKTYPE_MAX];
}
