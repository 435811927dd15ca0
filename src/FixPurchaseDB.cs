
/// <summary>
/// Persists the single integer m_FixPurchaseDay of the shared GameDataStorage as row 1 of the table
/// "FixPurchaseDayDB", with an integer Version column and a SaveData blob. WriteData(qr, nRowID)
/// writes the day as one length-prefixed decimal string and binds version, blob and row ID in that
/// order; ReadData(qr) parses that string back into storage. The parameterless WriteData, ReadData
/// and DeleteData route through m_SQLManager. While Singlton&lt;TutoManager&gt;.I.GetActive() is
/// true, they skip the database and return true.
/// </summary>
public class FixPurchaseDB : SQLInterface
{
	public int m_Version;
    /// <summary>
    /// Set to true after a successful read or write; never reset here.
    /// </summary>
    public bool m_Read;
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    //==================================================================================
    public string GetTableName() { return "FixPurchaseDayDB"; }

    //==================================================================================
    public void SetSchema(out SQLSchema nSQLSchema)
    {
        //	스키마
        nSQLSchema = new SQLSchema();
        // The table name differs from the class name; ReadData looks up the same literal column
        // names defined here.
        nSQLSchema.m_TableName = GetTableName();
        //	Version
        nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
        // SaveData
        nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
    }

    //==================================================================================
    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        System.IO.MemoryStream nMemstream = new System.IO.MemoryStream();
        System.IO.BinaryWriter nWriter = new System.IO.BinaryWriter(nMemstream);

    	// Bind calls are positional: version, then blob, then row ID.
    	qr.Bind(m_Version);

        //------------------------------------------------------------
        nWriter.Write(m_GameDataStorage.m_FixPurchaseDay.ToString());

        //------------------------------------------------------------
        qr.Bind(nMemstream.ToArray());
        qr.Bind(nRowID);

        nMemstream.Close();
        nWriter.Close();

        nMemstream = null;
        nWriter = null;
    }

    //==================================================================================
    public void ReadData(SQLiteQuery qr)
    {
        // Kept in a local; the parse below does not depend on it.
        int nVersion = qr.GetInteger("Version");
        byte[] nBlob = qr.GetBlob("SaveData");
        // An empty or truncated blob makes ReadString throw EndOfStreamException, and non-numeric
        // text makes int.Parse throw FormatException, in both cases before m_FixPurchaseDay is
        // assigned.
        System.IO.MemoryStream nMemstream = new System.IO.MemoryStream(nBlob);
		nMemstream.Seek(0, System.IO.SeekOrigin.Begin);
        System.IO.BinaryReader nReader = new System.IO.BinaryReader(nMemstream);

        //------------------------------------------------------------
		m_GameDataStorage.m_FixPurchaseDay = int.Parse(nReader.ReadString());

        //------------------------------------------------------------
        nMemstream.Close();
        nReader.Close();

        nMemstream = null;
        nReader = null;
    }

    //==================================================================================
    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;
        
        bool nResult = true;
        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, (int)1))
        {
            m_Read = true;
        }
        else
        {
            nResult = false;
            UnityEngine.Debug.LogError("FixPurchaseDB :: WriteData Errer Table" + GetTableName());
        }

        return nResult;
    }

    //==================================================================================
    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;
        
        bool nResult = true;
        // Unlike WriteData, a failed read logs nothing and leaves m_Read unchanged.
        if (m_GameDataStorage.m_SQLManager.ReadDB(this, (int)1))
        {
            m_Read = true;
        }
        else
        {
            nResult = false;
        }
        return nResult;
    }

    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;
        
        bool nResult = true;
        // Deleting row 1 does not change m_FixPurchaseDay or m_Read.
        if (m_GameDataStorage.m_SQLManager.DeleteDB(this, (int)1))
        {
        }
        else
        {
            nResult = false;
        }
        return nResult;
    }

}
