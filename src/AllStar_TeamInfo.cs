/// <summary>
/// Team roster of nine starting batters with matching positions, one starting pitcher, five
/// substitute batters and six substitute pitchers.
/// </summary>
public class AllStar_TeamInfo
{
	public int UID;
	public string Name;
	public int Level;
	public uint[] m_StartingBatterLineUp = new uint[9];
	public uint[] m_SubBatter = new uint[5];
	public uint m_StartingPitcher;
	public uint[] m_SubPitcher = new uint[6];
	public BPLAYER_DEF_POSITION[] m_BatterPosition = new BPLAYER_DEF_POSITION[9];
	public AllStar_TeamInfo()
	{
	}
}
