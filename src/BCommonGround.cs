using UnityEngine;

/// <summary>
/// One stadium of BCommonGroundTBL.
/// </summary>
public class BCommonGround
{
	public uint m_UID;
	public string m_Name;
	public string m_Icon;
	public string m_Resource;
	public string m_Image;
	/// <summary>
	/// Five info string ids.
	/// </summary>
	public uint[] m_String = new uint[5];
	public string m_HomeTeam1;
	public string m_HomeTeam2;
	public float m_Length;
	public byte m_Dome;
	public string m_AIBg;
	public string m_scoreBoard;
	public string m_TeamCreateGround;
	/// <summary>
	/// The table sets r, g and b; alpha stays opaque.
	/// </summary>
	public Color m_TeamColor = Color.black;
}
