	
	/// <summary>
	/// Coach profile row; name and career fields are string-table IDs, not text.
	/// </summary>
	public class BStaff
{
	public uint 	m_StaffUID;
	public uint		m_UniqueID; // 코치 UID	ex) bok_001_year
	public uint		m_Year;   // 연도
	public uint		m_TeamNumber; // 팀 코드
	public uint     m_FirstNameString;
	public uint     m_LastNameString;
	public uint     m_NameString; // 이름
	public uint     m_CareerString; // 소개
	public int      m_CanTake;
	
}
