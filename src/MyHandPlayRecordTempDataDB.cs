/// <summary>
/// Saves the 42 entries of LeagueHandsPlayDataManager.m_HandsPlayRecord in row 1 as 42
/// length-prefixed decimal strings, with no count stored in front. WriteData(qr, nRowID) writes
/// them in index order and ReadData(qr) parses them back into the same array. The parameterless
/// methods route through the SQL manager and skip it while the tutorial is active; ReadData also
/// skips repeat loads once m_Read is set.
/// </summary>
public class MyHandPlayRecordTempDataDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public int m_Version;
    public bool m_Read;

    public MyHandPlayRecordTempDataDB()
	{
	}

    public string GetTableName()
    {
        return "MyHandPlayRecordTempDataDB";
    }

    public void SetSchema(out SQLSchema nSQLSchema)
    {
        nSQLSchema = new SQLSchema();
        nSQLSchema.m_TableName = this.GetTableName();
        nSQLSchema.AddColumn("Version", 1);
        nSQLSchema.AddColumn("SaveData", 4);
    }

    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        System.IO.BinaryWriter stream = new System.IO.BinaryWriter(ms);

        qr.Bind(m_Version);

        // The count is fixed rather than stored, so the array must have at least 42 elements and
        // both loops must use the same number.
        for (int i = 0; i < 42; i++)
        {
            stream.Write(Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[i].ToString());  
        }

        qr.Bind(ms.ToArray());
        qr.Bind(nRowID);


        ms.Close();
        stream.Close();
        ms = null;
        stream = null;
    }

    public void ReadData(SQLiteQuery qr)
    {
        qr.GetInteger("Version");

        byte[] querySave = qr.GetBlob("SaveData");
        System.IO.MemoryStream ms = new System.IO.MemoryStream(querySave);
        ms.Seek(0, System.IO.SeekOrigin.Begin);
        System.IO.BinaryReader stream = new System.IO.BinaryReader(ms);

        // A blob with fewer than 42 strings makes ReadString throw EndOfStreamException partway
        // through, leaving earlier entries already overwritten.
        for (int i = 0; i < 42; i++)
        {
            // Entries are overwritten in place by index, so each slot keeps the same meaning
            // between save and load.
            Singlton<LeagueHandsPlayDataManager>.I.m_HandsPlayRecord[i] = int.Parse(stream.ReadString());
        }


        ms.Close();
        stream.Close();
        ms = null;
        stream = null;
    }

    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
        {
            return true;
        }

        bool blResult = true;

        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1) == true)
        {
            m_Read = true;
        }
        else
        {
            blResult = false;
            UnityEngine.Debug.LogError("MyHandPlayRecordTempDataDB :: WriteData Errer Table" + GetTableName());
        }

        return blResult;
    }

    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
        {
            return true;
        }

        if (m_Read)
        {
            return true;
        }

        bool blResult = true;

        if (m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
        {
            m_Read = true;
        }
        else
        {
            blResult = false;
        }

        return blResult;
    }

    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
        {
            return true;
        }

        bool blResult = true;

        if (m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
        {
        }
        else
        {
            blResult = false;
        }

        return blResult;
    }
}
