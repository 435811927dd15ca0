// Stand-in for the SQLite plugin's database handle (SQLiteDB): it opens the file through Microsoft.Data.Sqlite,
// so the per-account database is a real SQLite file. The game names it without importing a namespace.
using Microsoft.Data.Sqlite;

public class SQLiteDB
{
	internal SqliteConnection m_Connection;

	public void Open(string path)
	{
		// No pooling, so Close really lets go of the file (SQLManager.CleanDB deletes it right after).
		SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
		builder.DataSource = path;
		builder.Pooling = false;
		m_Connection = new SqliteConnection(builder.ToString());
		m_Connection.Open();
	}

	public void Close()
	{
		if (m_Connection != null)
		{
			m_Connection.Dispose();
			m_Connection = null;
		}
	}
}
