/// <summary>
/// Plain data record for one team in one year: identity and asset strings, uniform and ground ids,
/// four state values, cheer count and texts, and fixed-size lineup and roster arrays.
/// </summary>
public class BTeam
{
	public byte m_UID;
	public short m_Year;
	public byte m_Team;
	public string m_Name;
	public string m_Gallery;
	public string m_Flag;
	public uint m_HomeUniform;
	public uint m_AwayUniform;
	public uint m_HomeGround;
	public byte m_State_Batting;
	public byte m_State_Pitching;
	public byte m_State_Defence;
	public byte m_State_Running;
	public byte m_TeamCheerCount;

	public int m_StaffID;
	
	/// <summary>
	/// Nine batting slots paired index for index with m_BatterPosition; the NDH arrays below keep a
	/// second lineup of the same shape.
	/// </summary>
	public uint[] m_StartingBatterLineUp = new uint[9];
	public BPLAYER_DEF_POSITION[] m_BatterPosition = new BPLAYER_DEF_POSITION[9];
        
	public uint[] m_NDHStartingBatterLineUp = new uint[9];
	public BPLAYER_DEF_POSITION[] m_NDHBatterPosition = new BPLAYER_DEF_POSITION[9];

	public uint[] m_StartingPitcher = new uint[5];
	public uint[] m_PitcherPosition = new uint[5];

	public uint[] m_SubBatter = new uint[5];
	public uint[] m_NDHSubBatter = new uint[6];
	public uint[] m_SubPitcher = new uint[6];

	public string[] m_TeamCheer = new string[5];
};
