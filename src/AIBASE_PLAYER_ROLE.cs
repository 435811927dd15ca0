using UnityEngine;

/// <summary>
/// The base a fielder covers: the index into AIPlayerManager.m_BasePlayerList (first, second,
/// third, home) and into the base buttons. eABPR_PLAYER_CATCHER is compared with a player's
/// AIPLAYER_ROLE as a number, so it carries the catcher's role value.
/// </summary>
public enum AIBASE_PLAYER_ROLE
{
	eABPR_1STBASE		= 0,
	eABPR_2STBASE		= 1,
	eABPR_3STBASE		= 2,
	eABPR_HOME			= 3,
	eABPR_NONE			= 4,
	eABPR_PLAYER_CATCHER	= (int)AIPLAYER_ROLE.eAPR_CATCHER,
}
