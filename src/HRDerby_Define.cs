using UnityEngine;

/// <summary>
/// Size of the derby bracket: eight seeds play a knockout of three rounds (4, 2 and 1 matches).
/// </summary>
public class HRDerby_Define
{
	public const int Participant_Count	= 8;
	public const int Total_Round_Count	= 3;
}
