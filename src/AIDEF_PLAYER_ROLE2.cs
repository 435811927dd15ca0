using UnityEngine;

/// <summary>
/// The nine fielders, numbered as the first nine AIPLAYER_ROLE values (a role is cast to this
/// type). 2 to 8 are the seven fielders who are neither catcher nor pitcher.
/// </summary>
public enum AIDEF_PLAYER_ROLE2
{
	eADPR_CATCHER	= 0,
	eADPR_PITCHER	= 1,
	eADPR_FBMAN		= 2,
	eADPR_SBMAN,
	eADPR_TBMAN,
	eADPR_SSMAN,
	eADPR_LFMAN,
	eADPR_CFMAN,
	eADPR_RFMAN,
}
