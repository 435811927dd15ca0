/// <summary>
/// One band of BCommonTeamRateTBL: the text shown for a team rating from m_min to m_max.
/// </summary>
public class BCommonTeamRate
{
	public uint m_UID;
	public string m_Text;
	public int m_min;
	public int m_max;
}
