/// <summary>
/// Which coaches a coach card mix may give: both kinds, batting or pitching. It is the trade type
/// of the coach mix cost table.
/// </summary>
public class BDefinePowerMixType
{
	public const uint PowerMixType_Both = 0;
	public const uint PowerMixType_Batting = 1;
	public const uint PowerMixType_Pitching = 2;
}
