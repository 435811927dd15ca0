/// <summary>
/// One text of BCommonHelpTBL or BLeagueTextTBL: a title and its description.
/// </summary>
public class BCommonHelp
{
	public uint m_UID;
	public string m_Title;
	public string m_Description;
}
