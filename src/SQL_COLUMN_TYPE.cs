/// <summary>
/// Column type codes that SQLSchema.AddColumn turns into SQL types.
/// </summary>
public enum SQL_COLUMN_TYPE
{
	INTEGER = 1,
	BLOB = 4,
}
