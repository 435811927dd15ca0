/// <summary>
/// What a monthly gift gives (FixPurchaseData.m_AttendanceType): 0 is an item.
/// </summary>
public enum em_MonthlyGiftType
{
	ITEM = 0,
}
