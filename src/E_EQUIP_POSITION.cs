/// <summary>
/// Equipment slots of the team's items; 0 means not equipped, the home uniform is slot 1.
/// </summary>
public enum E_EQUIP_POSITION
{
	eEP_HOME = 1,
}
