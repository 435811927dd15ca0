/// <summary>
/// Saves the player's team in row 1 as two length-prefixed decimal strings taken from
/// GameDataStorage.m_MyTeamData: the team UID, then the server team rate. ReadData(qr) restores
/// only the rate. DeleteData sets the team UID to 0 once the row is removed, and the parameterless
/// methods skip the database while the tutorial is active.
/// </summary>
public class MyTeamDataDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public int m_Version;
    public bool m_Read;

    public MyTeamDataDB()
	{
	}

    public string GetTableName()
    {
        return "MyTeamDataDB"; 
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

        // The UID is written first and must stay first, because the reader consumes it before the
        // rate.
        stream.Write (m_GameDataStorage.m_MyTeamData.m_teamUID.ToString());
        stream.Write (m_GameDataStorage.m_MyTeamData.m_sServerTeamRate.ToString());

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

        // Parsing the UID advances the reader to the rate string. The parsed value is not stored,
        // so m_teamUID keeps its in-memory value, but this still throws if the saved UID exceeds
        // 255.
        byte.Parse (stream.ReadString());
        // short.Parse throws for a rate outside -32768 to 32767.
        m_GameDataStorage.m_MyTeamData.m_sServerTeamRate = short.Parse (stream.ReadString());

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
            UnityEngine.Debug.LogError("MyTeamDataDB :: WriteData Errer Table" + GetTableName());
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
            // The team UID is reset only after a successful delete; the rate is left unchanged.
            m_GameDataStorage.m_MyTeamData.m_teamUID = 0;
        }
        else
        {
            blResult = false;
        }

        return blResult;
    }
}
