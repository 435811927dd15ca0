/// <summary>
/// Saves the current league's UID and play round in row 1 as two length-prefixed decimal strings.
/// WriteData(qr, nRowID) reads both values from LeagueManager.LeagueInfo. ReadData(qr) parses them
/// back, pushes the UID into LeagueInfo and keeps both in the static fields leagueuid and round.
/// The parameterless methods drive the SQL manager, and ReadData skips repeat loads once m_Read is
/// set.
/// </summary>
public class LeagueDataDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    /// <summary>
    /// Static, so the last loaded values are shared by every instance; round is only kept here and
    /// is not pushed back into LeagueInfo.
    /// </summary>
    public static int leagueuid = 0;
    public static int round = 0;

    public int m_Version;
	public bool m_Read;

	public LeagueDataDB()
	{
	}

    public string GetTableName()
    {
        return "LeagueDataDB";
    }

	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();
        nSQLSchema.m_TableName=this.GetTableName();
		nSQLSchema.AddColumn( "Version", 1);
        nSQLSchema.AddColumn("SaveData", 4);
    }

    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        System.IO.BinaryWriter stream = new System.IO.BinaryWriter(ms);

        // Version, blob and row ID must be bound in this order.
        qr.Bind(m_Version);

        // UID is written before round, and ReadData(qr) parses them in the same order.
        stream.Write(LeagueManager.LeagueInfo.GetLeagueUID().ToString());
        stream.Write(LeagueManager.LeagueInfo.GetLeaguePlayRound().ToString());

        qr.Bind(ms.ToArray());
        qr.Bind(nRowID);


        ms.Close();
        stream.Close();
        ms = null;
        stream = null;
    }

    public void ReadData(SQLiteQuery qr)
    {
        // Stores the saved Version back into m_Version.
        m_Version = qr.GetInteger("Version");

        byte[] querySave = qr.GetBlob("SaveData");
        System.IO.MemoryStream ms = new System.IO.MemoryStream(querySave);
        ms.Seek(0, System.IO.SeekOrigin.Begin);
        System.IO.BinaryReader stream = new System.IO.BinaryReader(ms);

        leagueuid = int.Parse(stream.ReadString());
        LeagueManager.LeagueInfo.SetLeagueUID(leagueuid);

        round = int.Parse(stream.ReadString());

        ms.Close();
        stream.Close();
        ms = null;
        stream = null;
    }

    public bool WriteData()
    {
        // Has no tutorial check, so unlike ReadData and DeleteData it writes even while the
        // tutorial is active.
        bool blResult = true;

        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1) == true)
        {
            m_Read = true;
        }
        else
        {
            blResult = false;
            UnityEngine.Debug.LogError("m_LeagueDataDB :: WriteData Errer Table" + GetTableName());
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
