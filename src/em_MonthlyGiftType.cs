/// <summary>
/// Kind of a monthly gift's attendance bonus (BFixPurchase.m_AttendanceType): 0 is an item; 1, a
/// player card, and 2, a staff card, are the other kinds the table names.
/// </summary>
public enum em_MonthlyGiftType
{
	ITEM = 0,
}
