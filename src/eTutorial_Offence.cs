/// <summary>
/// Scenario steps of the attack tutorial whose hit is scripted: the same values as the steps the
/// older swing code names by number (13, and 33).
/// </summary>
public static class eTutorial_Offence
{
	public const int HIT_CODE = 13;
	public const int HIT_CODE2 = 33;
}
