/// <summary>
/// Two field-only classes with no methods: one holds a product reference, a display value and image
/// names; the other holds day, attendance and per-platform identifier values.
/// </summary>
public class BFixPurchasePopUp
{	public uint m_UID;
	public int m_ProductUID;
	public int m_DisPlay;
	/// <summary>
	/// Always allocated with five slots, each null until assigned.
	/// </summary>
	public string[] m_ImgName = new string[5];
}
public class BFixPurchase
{	public uint m_UID;
	public int array;
	public uint m_DayItemID;
	public int m_DayItemCount;
	public int m_Day;
	public int m_AttendanceType;
	public uint m_AttendItemID;
	public int m_AttendItemCount;
	public uint m_AttendanceDesc;
	public int AddAttendanceCount;
	public int AddAttendanceCost;
	public int AddAttendanceCostIncrease;
	public int IosID;
	public int AndroidID;
	public int StarID;
	public int GoldID;
	/// <summary>
	/// New instances start with this set to true; every other field starts at zero.
	/// </summary>
	public bool bShow = true;
}
