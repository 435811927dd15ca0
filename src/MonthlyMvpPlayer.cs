/*
 * Stores one monthly MVP entry as a player card UID, a team UID and an m_GP value; SetMvpInfo
 * overwrites all three together and Init zeroes them.
 */
using UnityEngine;

public class MonthlyMvpPlayer : object
{
	private uint	m_PlayerCardUID;
	private byte	m_TeamUID;
	private int		m_GP;

	public MonthlyMvpPlayer()
	{
	}

	public void Init()
	{
		m_PlayerCardUID = (uint)0;
		m_TeamUID = 0;
		m_GP = 0;
	}

	public void SetMvpInfo(uint uiPlayerCardUID, byte btTeamUID, int nGP)
	{
		m_PlayerCardUID = uiPlayerCardUID;
		m_TeamUID = btTeamUID;
		m_GP = nGP;
	}

	public uint GetPlayerCardUID()
	{
		return m_PlayerCardUID;
	}

	public byte GetTeamUID()
	{
		return m_TeamUID;
	}

	public int GetGP()
	{
		return m_GP;
	}
}
