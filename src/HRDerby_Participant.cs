using UnityEngine;

/// <summary>
/// One seed of the derby bracket: the batter's card, and whether it is the user's own batter.
/// </summary>
public class HRDerby_Participant
{
	public PlayerCard	Card		= null;
	public bool			IsMyPlayer	= false;
}
