/// <summary>
/// The five detail texts of a loading screen row.
/// </summary>
public enum eLOADING_LEVEL
{
	MAX = 5,
}
