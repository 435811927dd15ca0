/// <summary>
/// One line of BFAStringTBL: a string id in a negotiation string group.
/// </summary>
public class FAString
{
	public int m_StrGroup;
	public uint m_StrUID;
}
