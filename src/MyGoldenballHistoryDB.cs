/// <summary>
/// Saves the golden-ball UI history, a string array taken from the current game manager, in row 1.
/// The blob holds a length count followed by each entry as a raw length-prefixed string.
/// WriteData(qr, nRowID) takes the history from GoldenBallSceneManager.m_UI, and ReadData(qr)
/// restores it there. Reading is wrapped so that any failure logs the exception and deletes the
/// stored row. The parameterless methods log database failures and skip the database entirely while
/// the tutorial is active.
/// </summary>
public class MyGoldenballHistoryDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public int m_Version;
    public bool m_Read;

    public MyGoldenballHistoryDB()
	{
	}
    
    public string GetTableName()
    {
        return "MyGoldenballHistoryDB";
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

        // The cast requires GlobalData.GetGameManager() to return a GoldenBallSceneManager; any
        // other manager type throws InvalidCastException.
        GoldenBallSceneManager gameManager = (GoldenBallSceneManager)GlobalData.GetGameManager();
        string[] savehistory = gameManager.m_UI.GetHistory();
		stream.Write(savehistory.Length.ToString());
        for (int i = 0; i < savehistory.Length; ++i)
        {
            // History entries are written as strings without conversion, so they are read back
            // with ReadString and no parsing.
            stream.Write(savehistory[i]);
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
		try
		{
	        qr.GetInteger("Version");

	        byte[] querySave = qr.GetBlob("SaveData");
	        System.IO.MemoryStream ms = new System.IO.MemoryStream(querySave);
	        ms.Seek(0, System.IO.SeekOrigin.Begin);
	        System.IO.BinaryReader stream = new System.IO.BinaryReader(ms);

			int nLength = int.Parse(stream.ReadString());
            // An empty saved history leaves the UI's current history unchanged instead of clearing
            // it.
            if (nLength > 0)
            {
                string[] loadhistory = new string[nLength];
                for (int i = 0; i < loadhistory.Length; ++i)
                {
                    loadhistory[i] = stream.ReadString();
                }
                GoldenBallSceneManager gameManager = (GoldenBallSceneManager)GlobalData.GetGameManager();
                gameManager.m_UI.SetHistory(loadhistory);
            }

	        ms.Close();
	        stream.Close();
	        ms = null;
	        stream = null;
		}
		catch (System.Exception ex)
		{
			// Any failure, such as a truncated blob, a bad count or the wrong game manager type,
			// is logged and row 1 is deleted, so a later read finds no row to parse.
			UnityEngine.Debug.LogError(ex.ToString());
			DeleteData();
		}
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
            UnityEngine.Debug.LogError("MyGoldenballHistoryDB :: WriteData Errer Table" + GetTableName());
        }

        return blResult;
    }

    /// <summary>
    /// Has no m_Read guard, so each call reloads the history from the database.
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
            UnityEngine.Debug.LogError("MyGoldenballHistoryDB :: ReadData Errer Table" + GetTableName());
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
            UnityEngine.Debug.LogError("MyGoldenballHistoryDB :: DeleteData Errer Table" + GetTableName());
        }

        return blResult;
    }
}
