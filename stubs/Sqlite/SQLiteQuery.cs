// Stand-in for the SQLite plugin's prepared statement (SQLiteQuery): Bind fills the statement's "?" placeholders
// in order, Step runs it and moves to the next result row, GetInteger and GetBlob read the current row's columns
// by name. Every call is handed on to Microsoft.Data.Sqlite.
using System.Text;
using Microsoft.Data.Sqlite;

public class SQLiteQuery
{
	// Column type codes, as SQLSchema.AddColumn takes them.
	public enum TYPE
	{
		INTEGER = 1,
		REAL = 2,
		TEXT = 3,
		BLOB = 4,
	}

	private SqliteCommand m_Command;
	private SqliteDataReader m_Reader;
	private int m_BindCount = 0;

	public SQLiteQuery(SQLiteDB db, string query)
	{
		m_Command = db.m_Connection.CreateCommand();
		m_Command.CommandText = NumberPlaceholders(query);
	}

	// Microsoft.Data.Sqlite binds parameters by name only, so each bare "?" becomes "?1", "?2", ... which SQLite
	// reads as the same positions. A "?" inside a quoted literal is left alone.
	private static string NumberPlaceholders(string query)
	{
		StringBuilder result = new StringBuilder();
		bool bQuoted = false;
		int nCount = 0;
		foreach (char c in query)
		{
			result.Append(c);
			if (c == '\'')
			{
				bQuoted = !bQuoted;
			}
			else if (c == '?' && !bQuoted)
			{
				result.Append(++nCount);
			}
		}
		return result.ToString();
	}

	public void Bind(object value)
	{
		m_Command.Parameters.AddWithValue("?" + (++m_BindCount), value);
	}

	// The first call runs the statement; it returns true while a result row is there to read.
	public bool Step()
	{
		if (m_Reader == null)
		{
			m_Reader = m_Command.ExecuteReader();
		}
		return m_Reader.Read();
	}

	public int GetInteger(string column)
	{
		return m_Reader.GetInt32(m_Reader.GetOrdinal(column));
	}

	public byte[] GetBlob(string column)
	{
		int nOrdinal = m_Reader.GetOrdinal(column);
		return m_Reader.IsDBNull(nOrdinal) ? null : (byte[])m_Reader.GetValue(nOrdinal);
	}

	public void Release()
	{
		if (m_Reader != null)
		{
			m_Reader.Dispose();
			m_Reader = null;
		}
		m_Command.Dispose();
	}
}
