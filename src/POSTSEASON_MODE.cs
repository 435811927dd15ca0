/// <summary>
/// The mode column of the postseason result table: a normal postseason or one played by the CPU.
/// </summary>
public enum POSTSEASON_MODE
{
	NORMAL = 0,
	CPU = 1,
}
