/*
 * Wraps one SQLite database file and a registry of table schemas keyed by table name. InitializeDB
 * sets the file path and opens the database. Each SQLInterface then calls CreateDB once to
 * register its schema and create its table. Only registered tables can be read, written, deleted
 * or dropped; for unknown names those entry points return false. UpdateDB checks whether the row
 * id exists and then runs an UPDATE or an INSERT built from the schema's columns, with the
 * interface binding the values in column order followed by the id. ReadDB selects the row and
 * hands the query to the interface to decode.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SQLManager
{
    /// <summary>
    /// This is the open connection, null while closed; the methods that run queries check it and
    /// return false when it is null.
    /// </summary>
    public SQLiteDB m_DB;
    /// <summary>
    /// The path is static, so it is shared by every SQLManager instance.
    /// </summary>
    public static string m_RootPath = null;
    public static string m_FilePath;
    /// <summary>
    /// Holds the schemas registered through CreateDB, keyed by table name; Update, Read, Delete and
    /// Drop all look tables up here.
    /// </summary>
    public Dictionary<string, SQLSchema> m_Schema = new Dictionary<string, SQLSchema>();

    public SQLManager()
    {

    }

    /// <summary>
    /// The finalizer closes any open connection when the manager is collected.
    /// </summary>
    ~SQLManager()
    {
        CloseDB();

        m_Schema = null;
        
    }

    public bool OpenDB()
    {
        // Any previous connection is closed first, so calling OpenDB again does not leave the
        // earlier handle open.
        CloseDB();

        m_DB = new SQLiteDB();
        try
        {
            m_DB.Open(m_RootPath + "/" + m_FilePath);
            return true;
        }
        catch (System.Exception ex)
        {
            // On failure the error goes both to the game's log file and to the Unity console, and
            // false is returned.
            GlobalData.GetLevelManager().ReportLogFile("SQLManager :: OpenDB Error :: " + ex.ToString());
            Debug.LogError("SQLManager :: OpenDB Error :: " + ex.ToString() );
            return false;
        }
    }

    public void CloseDB()
    {
        if (m_DB != null)
        {
            m_DB.Close();
            m_DB = null;
        }
    }

    public bool InitializeDB(int nUniqueKey)
    {
        // The registered schemas are cleared, so every table must be registered again with
        // CreateDB after initialisation.
        m_Schema.Clear();

        // The database lives in a fixed subdirectory of Unity's persistent data path, which is
        // created if it does not exist.
        m_RootPath = string.Format("{0}/garlania/mlb2016", Application.persistentDataPath);

        if (!System.IO.Directory.Exists(m_RootPath))
        {
            System.IO.Directory.CreateDirectory(m_RootPath);
        }

        // The file name embeds nUniqueKey, so each key value gets its own database file.
        m_FilePath = string.Format("$4836{0}123", nUniqueKey.ToString());

        return OpenDB();
    }
    
    public void CleanDB()
    {
        // The connection is closed first and then the database file itself is deleted; a missing
        // file or a failed delete is only logged.
        CloseDB();

        // DataBase
        string tempString2 = m_RootPath;
        tempString2 += "/" + m_FilePath;
        System.IO.FileInfo File2 = new System.IO.FileInfo(tempString2);

        try
        {
            if (File2.Exists)
                File2.Delete();
            else
                Debug.LogError("errer " + tempString2);
        }
        catch (System.Exception)
        {
            Debug.LogError("errer " + tempString2);
        }
    }

    public bool CreateDB(SQLInterface nInterface)
    {
        bool bResult = false;

        SQLSchema tempSchema = null;
        // A name that is already registered returns true without creating anything. A new name is
        // registered and its table created; if creation fails, the name is removed again so that a
        // later call can retry.
        if (FindFromSchema(nInterface.GetTableName(), out tempSchema))
        {
            bResult = true;
        }
        else
        {
            nInterface.SetSchema(out tempSchema);
            m_Schema.Add(tempSchema.m_TableName, tempSchema);
            bResult = CreateTable(tempSchema);
            if (!bResult)
            {
                m_Schema.Remove(tempSchema.m_TableName);
            }
        }
        return bResult;
    }

    public bool CreateTable(SQLSchema nSQLSchema)
    {
        bool bResult = false;
        if (m_DB != null)
        {
            SQLiteQuery sqlCreateTable = null;

            // Example: with the columns Version INTEGER and SaveData BLOB, the loop produces
            // CREATE TABLE IF NOT EXISTS T (id INTEGER PRIMARY KEY, Version INTEGER, SaveData
            // BLOB); where T is the table name. Every table gets the id primary key ahead of its
            // schema columns.
            string sqlQuery = string.Format("CREATE TABLE IF NOT EXISTS {0} (id INTEGER PRIMARY KEY, ", nSQLSchema.m_TableName);
            for (int i = 0; i < nSQLSchema.m_ColumnName.Count; i++)
            {
                sqlQuery += nSQLSchema.m_ColumnName[i] + " " + nSQLSchema.m_ColumnType[i];
                if ((i + 1) >= nSQLSchema.m_ColumnName.Count)
                {
                    sqlQuery += ");";
                }
                else
                {
                    sqlQuery += ", ";
                }
            }

            try
            {
                sqlCreateTable = new SQLiteQuery(m_DB, sqlQuery);
                bResult = sqlCreateTable.Step();
                // The Step result is overwritten, so true here only means the statement ran
                // without an exception.
                bResult = true;
            }
            catch (System.Exception ex)
            {
                GlobalData.GetLevelManager().ReportLogFile("SQLManager :: CreateTable Error, TableName = " + nSQLSchema.m_TableName + " :: " + ex.ToString());
                Debug.LogError("SQLManager :: CreateTable Error, TableName = " + nSQLSchema.m_TableName + " :: " + ex.ToString());
            }
            // If the query constructor threw, sqlCreateTable is still null and there is nothing to
            // release. The same is true in the other methods that follow this pattern.
            if (sqlCreateTable != null)
                sqlCreateTable.Release();
            sqlCreateTable = null;
        }
        return bResult;
    }

    /// <summary>
    /// nRowID defaults to 1, the row that every table class in this code uses.
    /// </summary>
    public bool DeleteDB(SQLInterface nInterface, int nRowID = 1)
    {
        bool bResult = false;
        SQLSchema tempSchema = null;
        if (FindFromSchema(nInterface.GetTableName(), out tempSchema))
        {
            bResult = DeleteTable(tempSchema, nRowID);
        }
        return bResult;
    }

    public bool DeleteTable(SQLSchema nSQLSchema, int nRowID)
    {
        bool bResult = false;
        if (m_DB != null)
        {
            SQLiteQuery sqlDeleteTable = null;
            string sqlQuery = string.Format("DELETE FROM {0} WHERE id=?", nSQLSchema.m_TableName);
            try
            {
                sqlDeleteTable = new SQLiteQuery(m_DB, sqlQuery);
                sqlDeleteTable.Bind(nRowID);
                bResult = sqlDeleteTable.Step();
                // The result is true even when no row had that id, because DELETE counts as a
                // success whenever it executes.
                bResult = true;
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SQLManager :: DeleteTable Error, TableName = " + nSQLSchema.m_TableName + " / nRowID = " + nRowID + " :: " + ex.ToString());
            }
            if (sqlDeleteTable != null)
                sqlDeleteTable.Release();
            sqlDeleteTable = null;
        }
        return bResult;
    }

    /// <summary>
    /// DROP removes the whole table, unlike DeleteDB, which removes one row; the schema stays
    /// registered.
    /// </summary>
    public bool DropDB(SQLInterface nInterface)
    {
        bool bResult = false;
        SQLSchema tempSchema = null;
        if (FindFromSchema(nInterface.GetTableName(), out tempSchema))
        {
            bResult = DropTable(tempSchema);
        }
        return bResult;
    }

    public bool DropTable(SQLSchema nSQLSchema)
    {
        bool bResult = false;
        if (m_DB != null)
        {
            SQLiteQuery sqlDeleteTable = null;
            string sqlQuery = string.Format("DROP TABLE IF EXISTS {0}", nSQLSchema.m_TableName);
            try
            {
                sqlDeleteTable = new SQLiteQuery(m_DB, sqlQuery);
                bResult = sqlDeleteTable.Step();
                bResult = true;
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SQLManager :: DropTable Error, TableName = " + nSQLSchema.m_TableName + " :: " + ex.ToString());
            }
            if (sqlDeleteTable != null)
                sqlDeleteTable.Release();
            sqlDeleteTable = null;
        }
        return bResult;
    }

    /// <summary>
    /// An existing row is rewritten in place, a missing row is inserted with the given id, and an
    /// unregistered table returns false.
    /// </summary>
    public bool UpdateDB(SQLInterface nInterface, int nRowID = 1)
    {
        bool bResult = false;

        SQLSchema tempSchema = null;
        if (FindFromSchema(nInterface.GetTableName(), out tempSchema))
        {
            if (CheckExistRowId(tempSchema.m_TableName, nRowID))
            {
                bResult = UpdateData(nInterface, nRowID);
            }
            else
            {
                bResult = InsertData(nInterface, nRowID);
            }
        }
        return bResult;
    }

    public bool UpdateData(SQLInterface nInterface, int nRowID)
    {
        bool bResult = false;

        SQLSchema tempSchema = null;
        // The lookup result is ignored here; UpdateDB calls this only after it has found the
        // schema.
        FindFromSchema(nInterface.GetTableName(), out tempSchema);

        if (m_DB != null)
        {
            SQLiteQuery sqlUpdateIntoTable = null;
            // UPDATE subscribers SET name=?, email=? WHERE id=?;
            string sqlQuery = string.Format("UPDATE {0} SET ", tempSchema.m_TableName);
            for (int i = 0; i < tempSchema.m_ColumnName.Count; i++)
            {
                // With the two-column schema the statement becomes UPDATE T SET Version=?,
                // SaveData=? WHERE id=?; and the interface binds Version, then SaveData, then the
                // id.
                sqlQuery += tempSchema.m_ColumnName[i] + "=?";
                if ((i + 1) >= tempSchema.m_ColumnName.Count)
                {
                    sqlQuery += " WHERE id=?;";
                }
                else
                {
                    sqlQuery += ", ";
                }
            }
            try
            {
                sqlUpdateIntoTable = new SQLiteQuery(m_DB, sqlQuery);
                // The interface binds the column values and the row id onto the prepared statement
                // before it is stepped.
                nInterface.WriteData(sqlUpdateIntoTable, nRowID);
                bResult = sqlUpdateIntoTable.Step();
                bResult = true;
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SQLManager :: UpdateData Error, TableName = " + tempSchema.m_TableName + " / nRowID = " + nRowID + " :: " + ex.ToString());
            }
            if (sqlUpdateIntoTable != null)
                sqlUpdateIntoTable.Release();
            sqlUpdateIntoTable = null;
        }
        return bResult;
    }

    public bool InsertData(SQLInterface nInterface, int nRowID)
    {
        bool bResult = false;
        
        SQLSchema tempSchema = null;
        FindFromSchema(nInterface.GetTableName(), out tempSchema);

        if (m_DB != null)
        {
            SQLiteQuery sqlInsertIntoTable = null;
            // INSERT INTO subscribers (name, email, id) VALUES (?, ?, ?);
            string sqlQuery = string.Format("INSERT INTO {0} (", tempSchema.m_TableName);
            for (int i = 0; i < tempSchema.m_ColumnName.Count; i++)
            {
                sqlQuery += tempSchema.m_ColumnName[i];
                if ((i + 1) >= tempSchema.m_ColumnName.Count)
                {
                    // The id column is appended after the schema columns, as in INSERT INTO T
                    // (Version, SaveData, id) VALUES(?, ?, ?); so the row id is the last bound
                    // value in both statements and the same WriteData serves both insert and
                    // update.
                    sqlQuery += ", id) VALUES(";
                }
                else
                {
                    sqlQuery += ", ";
                }
            }
            for (int i = 0; i < tempSchema.m_ColumnName.Count; i++)
            {
                sqlQuery += "?";
                if ((i + 1) >= tempSchema.m_ColumnName.Count)
                {
                    sqlQuery += ", ?);";
                }
                else
                {
                    sqlQuery += ", ";
                }
            }
            try
            {
                sqlInsertIntoTable = new SQLiteQuery(m_DB, sqlQuery);
                nInterface.WriteData(sqlInsertIntoTable, nRowID);
                bResult = sqlInsertIntoTable.Step();
                bResult = true;
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SQLManager :: InsertData Error, TableName = " + tempSchema.m_TableName + " / nRowID = " + nRowID + " :: " + ex.ToString());
            }
            if (sqlInsertIntoTable != null)
                sqlInsertIntoTable.Release();
            sqlInsertIntoTable = null;
        }
        return bResult;
    }

    /// <summary>
    /// Returns false without calling the interface when the table is unregistered or the row id
    /// does not exist.
    /// </summary>
    public bool ReadDB(SQLInterface nInterface, int nRowID = 1)
    {
        bool bResult = false;

        SQLSchema tempSchema = null;
        if (FindFromSchema(nInterface.GetTableName(), out tempSchema))
        {
            if (CheckExistRowId(tempSchema.m_TableName, nRowID))
            {
                bResult = ReadData(nInterface, nRowID);
            }
        }
        return bResult;
    }

    public bool ReadData(SQLInterface nInterface, int nRowID)
    {
        bool bResult = false;

        SQLSchema tempSchema = null;
        FindFromSchema(nInterface.GetTableName(), out tempSchema);

        if (m_DB != null)
        {
            SQLiteQuery sqlSelectFromTable = null;
            string sqlQuery = string.Format("SELECT * FROM {0} WHERE id={1};", tempSchema.m_TableName, nRowID.ToString());
            try
            {
                sqlSelectFromTable = new SQLiteQuery(m_DB, sqlQuery);
                // Step moves onto the selected row so that the interface can read its columns by
                // name.
                bResult = sqlSelectFromTable.Step();
                nInterface.ReadData(sqlSelectFromTable);
                // Exceptions, including those thrown by the interface's decoder, are swallowed
                // without logging, and the result then keeps the value that Step returned.
                bResult = true;
            }
            catch (System.Exception)
            {
            }
            if (sqlSelectFromTable != null)
                sqlSelectFromTable.Release();
            sqlSelectFromTable = null;
        }
        return bResult;
    }

    /// <summary>
    /// Returns whether a schema is registered for the name, without retrieving it.
    /// </summary>
    public bool FindFromSchema(string nTableName)
    {
        if (m_Schema.ContainsKey(nTableName))
        {
            return true;
        }
        return false;
    }
    public bool FindFromSchema(string nTableName, out SQLSchema nSQLSchema)
    {
        if (m_Schema.TryGetValue(nTableName, out nSQLSchema))
        {
            return true;
        }
        return false;
    }

    public bool CheckExistRowId(string nTableName, int nRowID)
    {
        bool bResult = false;
        if (m_DB != null)
        {
            SQLiteQuery sqlSelectFromTable = null;
            // The id is formatted into the SQL text rather than bound. Step returns true when a
            // row comes back and false when none matches.
            string sqlQuery = string.Format("SELECT * FROM {0} WHERE id={1};", nTableName, nRowID.ToString());
            try
            {
                sqlSelectFromTable = new SQLiteQuery(m_DB, sqlQuery);
                bResult = sqlSelectFromTable.Step();
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SQLManager :: CheckExistRowId Error, TableName = " + nTableName + " / nRowID " + nRowID + " :: " + ex.ToString());
            }
            if (sqlSelectFromTable != null)
                sqlSelectFromTable.Release();
            sqlSelectFromTable = null;
        }
        
        return bResult;
    }
    public bool CheckExistTable(string nTableName)
    {
        bool bResult = false;
        if (m_DB != null)
        {
            SQLiteQuery sqlSelectFromTable = null;
            // The result is true whenever the SELECT prepares and steps without throwing, so an
            // existing empty table also counts. A missing table throws and is logged.
            string sqlQuery = string.Format("SELECT * FROM {0};", nTableName);
            try
            {
                sqlSelectFromTable = new SQLiteQuery(m_DB, sqlQuery);
                sqlSelectFromTable.Step();
                bResult = true;
            }
            catch (System.Exception ex)
            {
                Debug.LogError("SQLManager :: CheckExistTable Error, TableName = " + nTableName + " :: " + ex.ToString());
            }
            if (sqlSelectFromTable != null)
                sqlSelectFromTable.Release();
            sqlSelectFromTable = null;
        }

        return bResult;
    }

}
