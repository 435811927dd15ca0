/// <summary>
/// Saves a single integer, GameDataStorage.m_MailBoxWebPopupDay, in row 1 as one length-prefixed
/// decimal string in the SaveData blob. WriteData(qr, nRowID) writes the field and ReadData(qr)
/// parses it back into the same field. The parameterless WriteData, ReadData and DeleteData route
/// through the SQL manager and return success without touching the database while the tutorial is
/// active.
/// </summary>
public class MailBoxWebPopupDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public int m_Version;
    public bool m_Read;

    public MailBoxWebPopupDB()
	{
	}

    public string GetTableName()
    {
        return "MailBoxWebPopupDB";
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

        // Stored as decimal text, so a day value of 12 is saved as the string "12".
        stream.Write(m_GameDataStorage.m_MailBoxWebPopupDay.ToString());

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

        // int.Parse throws if the stored text is not a valid integer, and nothing here handles
        // that.
        m_GameDataStorage.m_MailBoxWebPopupDay = int.Parse(stream.ReadString());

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
            UnityEngine.Debug.LogError("MailStarPointDB :: WriteData Errer Table" + GetTableName());
        }

        return blResult;
    }

    /// <summary>
    /// Has no m_Read check, so every call reads the row again and overwrites the in-memory value.
    /// </summary>
    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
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

        // Nothing in memory is reset on a successful delete; the current day value stays as it is.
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
