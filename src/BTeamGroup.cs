	
	
/// <summary>
/// Plain record tying one group UID to an array of team UIDs.
/// </summary>
public class BTeamGroup
{
	public int	m_UID;
	public uint[] m_TeamUID;
}
