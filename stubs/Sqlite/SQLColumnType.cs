// Stand-in for the SQLite plugin's namespace Sqlite and its column type codes (SQLColumnType), the names one file
// of the game imports; the same codes as SQLiteQuery.TYPE.
namespace Sqlite
{
	public enum SQLColumnType
	{
		INTEGER = 1,
		REAL = 2,
		TEXT = 3,
		BLOB = 4,
	}
}
