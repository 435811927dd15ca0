/*
 * Describes one table as parallel lists of column names and SQLite type names. AddColumn maps its
 * byte code 1 to INTEGER, 2 to REAL, 3 to TEXT, 4 to BLOB and anything else to NONETYPE. The order
 * of the AddColumn calls fixes the column order that SQLManager uses in its generated statements,
 * and so the order in which values must be bound.
 */
using UnityEngine;
using System.Collections.Generic;

public class SQLSchema
{
    public string m_TableName;
    public List<string> m_ColumnName = new List<string>();
    public List<string> m_ColumnType = new List<string>();

    public SQLSchema()
    {

    }

    public void AddColumn(string nColumnName, byte nColumnType)
    {
        m_ColumnName.Add(nColumnName);
        m_ColumnType.Add(GetColumnType(nColumnType));
    }

    private string GetColumnType(byte nColumnType)
    {
        switch (nColumnType)
        {
            case 1:
                {
                    return "INTEGER";
                }
            case 2:
                {
                    return "REAL";
                }
            case 4:
                {
                    return "BLOB";
                }
            case 3:
                {
                    return "TEXT";
                }
            default:
                {
                    return "NONETYPE";
                }
        }
    }
}
