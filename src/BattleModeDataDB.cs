
/// <summary>
/// Saves and restores the battle-mode state held in the shared GameDataStorage as one SQLite row
/// with an integer Version and a SaveData blob. SetSchema names the table and both columns.
/// WriteData(qr, nRowID) serializes every field into the blob as a sequence of length-prefixed
/// strings. ReadData(qr) parses them back in exactly the same order: match header, own team and
/// supervision, own batter and pitcher slots, then the opponent's matching fields and slots. The
/// parameterless WriteData, ReadData and DeleteData pass this object to m_SQLManager with row ID 1.
/// While Singlton&lt;TutoManager&gt;.I.GetActive() is true, they skip the database and return true.
/// </summary>
public class BattleModeDataDB : SQLInterface
{
	/// <summary>
	/// Bound as the Version column on every write; ReadData reads the stored value into a local and
	/// never copies it back into this field.
	/// </summary>
	public int m_Version;
	/// <summary>
	/// Set to true after a successful ReadDB and also after a successful UpdateDB; nothing in this
	/// class sets it back to false.
	/// </summary>
	public bool m_Read;
	/// <summary>
	/// Captured once when the object is constructed, so GlobalData.GetLevelManager() must already
	/// return a level manager with its storage at that point; every read and write below goes
	/// through m_BattleModeData of this storage.
	/// </summary>
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	//==================================================================================
	public string GetTableName() { return "BattleModeDataDB"; }

	//==================================================================================
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		//	스키마
		nSQLSchema = new SQLSchema();
		// ReadData looks the columns up by the literal names "Version" and "SaveData", so renaming
		// a column here must be mirrored there.
		nSQLSchema.m_TableName = GetTableName();
		// Version
		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
		// SaveData
		nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
	}

	//==================================================================================
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		// A fresh in-memory stream per call holds the blob; BinaryWriter.Write(string) prefixes
		// each string with its UTF-8 byte count as a 7-bit encoded length, which
		// BinaryReader.ReadString in ReadData relies on.
		System.IO.MemoryStream nMemstream = new System.IO.MemoryStream();
		System.IO.BinaryWriter nWriter = new System.IO.BinaryWriter(nMemstream);

		// Bind calls are positional: version first, then the finished blob, then the row ID, so
		// the blob is bound only after every field has been written.
		qr.Bind(m_Version);

		//------------------------------------------------------------
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_SeasonCount.ToString());
		// Each integer is stored as decimal text; for example m_MatchID 1234 becomes the length
		// byte 4 followed by the four characters "1234".
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MatchID.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_DailyCount.ToString());
		// The flag is stored as "1" or "0"; ReadData treats only "1" as true.
		nWriter.Write((m_GameDataStorage.m_BattleModeData.m_HomeGround == true? 1 : 0).ToString());

		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyTeamDeck.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyUniform.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyUniformItem.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyTeamID.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyTeamRate.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyRank.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MySupervisionID.ToString());
		// No array length is written, so the number of strings here equals the array's current
		// Length; with 3 entries, exactly 3 strings follow the supervision ID, and ReadData must
		// see arrays of the same size to stay aligned.
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState.Length; ++i)
		{
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState[i].ToString());
		}
		// Each batter slot writes six scalar fields, then its m_AddState and m_HiddenStat arrays,
		// so a slot takes 6 + AddState.Length + HiddenStat.Length strings; with 5 and 4 entries
		// that is 15 strings per slot.
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp.Length; ++i)
		{
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_CardType.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_PlayerCardID.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_SlotIndex.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_SlotIndex2.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_Position.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_Position2.ToString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_AddState.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_AddState[j].ToString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_HiddenStat.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_HiddenStat[j].ToString());
			}
		}
		// Pitcher slots use the same per-slot layout and come after every batter slot.
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp.Length; ++i)
		{
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_CardType.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_PlayerCardID.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_SlotIndex.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_SlotIndex2.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_Position.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_Position2.ToString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_AddState.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_AddState[j].ToString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_HiddenStat.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_HiddenStat[j].ToString());
			}
		}
		
		// The opponent section starts here and repeats the own-team layout, adding score fields,
		// the team name and the country.
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserGameID.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserTeamDeck.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserUniform.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserUniformItem.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserTeamID.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserTeamRate.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserRank.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserScore.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserGetWinScore.ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserGetLoseScore.ToString());
		// The team name is the one value written as raw text rather than a number;
		// BinaryWriter.Write(string) throws ArgumentNullException on null, so the name must be set
		// before saving.
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserTeamName);
		// The enum is cast to int first so the stored text is its numeric value, not its member
		// name; ReadData casts the parsed int back.
		nWriter.Write(((int)(m_GameDataStorage.m_BattleModeData.m_UserCountry)).ToString());
		nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserSupervisionID.ToString());
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState.Length; ++i)
		{
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState[i].ToString());
		}
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp.Length; ++i)
		{
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_CardType.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_PlayerCardID.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_SlotIndex.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_SlotIndex2.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_Position.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_Position2.ToString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_AddState.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_AddState[j].ToString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_HiddenStat.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_HiddenStat[j].ToString());
			}
		}
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp.Length; ++i)
		{
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_CardType.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_PlayerCardID.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_SlotIndex.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_SlotIndex2.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_Position.ToString());
			nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_Position2.ToString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_AddState.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_AddState[j].ToString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_HiddenStat.Length; ++j)
			{
				nWriter.Write(m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_HiddenStat[j].ToString());
			}
		}
		//------------------------------------------------------------
		qr.Bind(nMemstream.ToArray());
		// The row ID is bound last, after the blob.
		qr.Bind(nRowID);

		// ToArray has already returned a copy of the bytes for the bound blob before the streams
		// are closed.
		nMemstream.Close();
		nWriter.Close();
		
		nMemstream = null;
		nWriter = null;
	}
	
	//==================================================================================
	public void ReadData(SQLiteQuery qr)
	{
		// Kept in a local; the layout parsed below does not depend on this value.
		int nVersion = qr.GetInteger("Version");
		byte[] nBlob = qr.GetBlob("SaveData");
		System.IO.MemoryStream nMemstream = new System.IO.MemoryStream(nBlob);
		// Reading starts at the first length-prefixed string of the blob.
		nMemstream.Seek(0, System.IO.SeekOrigin.Begin);
		System.IO.BinaryReader nReader = new System.IO.BinaryReader(nMemstream);
		
		//------------------------------------------------------------
		m_GameDataStorage.m_BattleModeData.m_SeasonCount = int.Parse(nReader.ReadString());
		// Fields are assigned as they are parsed, so if int.Parse meets non-numeric text
		// (FormatException) or the blob ends early (EndOfStreamException), the fields already read
		// keep their new values and the rest keep their old ones.
		m_GameDataStorage.m_BattleModeData.m_MatchID = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_DailyCount = int.Parse(nReader.ReadString());
		// Any stored value other than 1, including 0, yields false.
		m_GameDataStorage.m_BattleModeData.m_HomeGround = int.Parse(nReader.ReadString()) == 1 ? true : false;

		m_GameDataStorage.m_BattleModeData.m_MyTeamDeck = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_MyUniform = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_MyUniformItem = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_MyTeamID = int.Parse(nReader.ReadString());

		m_GameDataStorage.m_BattleModeData.m_MyTeamRate = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_MyRank = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_MySupervisionID = int.Parse(nReader.ReadString());
		// Loop bounds come from the arrays already in memory, so they must exist with the same
		// lengths they had when written; a shorter array here shifts every later field onto the
		// wrong string.
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState.Length; ++i)
		{
			m_GameDataStorage.m_BattleModeData.m_MySupervisionAddState[i] = int.Parse(nReader.ReadString());
		}
		// Fields are read in the writer's order: the six scalars, then AddState, then HiddenStat;
		// since all are ints, reordering them here without reordering WriteData swaps values
		// without any error.
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp.Length; ++i)
		{
			m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_CardType = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_PlayerCardID = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_SlotIndex = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_SlotIndex2 = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_Position = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_Position2 = int.Parse(nReader.ReadString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_AddState.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_AddState[j] = int.Parse(nReader.ReadString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_HiddenStat.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_MyBatterLineUp[i].m_HiddenStat[j] = int.Parse(nReader.ReadString());
			}
		}
		// Pitcher slots are read only after every batter slot, matching the writer.
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp.Length; ++i)
		{
			m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_CardType = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_PlayerCardID = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_SlotIndex = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_SlotIndex2 = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_Position = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_Position2 = int.Parse(nReader.ReadString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_AddState.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_AddState[j] = int.Parse(nReader.ReadString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_HiddenStat.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_MyPictherLineUp[i].m_HiddenStat[j] = int.Parse(nReader.ReadString());
			}
		}
		
		// The opponent section starts right after the last own pitcher slot.
		m_GameDataStorage.m_BattleModeData.m_UserGameID = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserTeamDeck = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserUniform = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserUniformItem = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserTeamID = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserTeamRate = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserRank = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserScore = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserGetWinScore = int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserGetLoseScore = int.Parse(nReader.ReadString());
		// Read as-is, not parsed, matching the raw string written for it.
		m_GameDataStorage.m_BattleModeData.m_UserTeamName = nReader.ReadString();
		// The cast accepts any integer, so a stored number with no matching E_COUNTRY_CODE member
		// still loads without error.
		m_GameDataStorage.m_BattleModeData.m_UserCountry = (E_COUNTRY_CODE)int.Parse(nReader.ReadString());
		m_GameDataStorage.m_BattleModeData.m_UserSupervisionID = int.Parse(nReader.ReadString());
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState.Length; ++i)
		{
			m_GameDataStorage.m_BattleModeData.m_UserSupervisionAddState[i] = int.Parse(nReader.ReadString());
		}
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp.Length; ++i)
		{
			m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_CardType = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_PlayerCardID = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_SlotIndex = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_SlotIndex2 = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_Position = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_Position2 = int.Parse(nReader.ReadString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_AddState.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_AddState[j] = int.Parse(nReader.ReadString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_HiddenStat.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_UserBatterLineUp[i].m_HiddenStat[j] = int.Parse(nReader.ReadString());
			}
		}
		for(int i = 0; i < m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp.Length; ++i)
		{
			m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_CardType = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_PlayerCardID = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_SlotIndex = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_SlotIndex2 = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_Position = int.Parse(nReader.ReadString());
			m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_Position2 = int.Parse(nReader.ReadString());
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_AddState.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_AddState[j] = int.Parse(nReader.ReadString());
			}
			for(int j = 0; j < m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_HiddenStat.Length; ++j)
			{
				m_GameDataStorage.m_BattleModeData.m_UserPictherLineUp[i].m_HiddenStat[j] = int.Parse(nReader.ReadString());
			}
		}
		//------------------------------------------------------------
		
		nMemstream.Close();
		nReader.Close();
		
		nMemstream = null;
		nReader = null;
	}

	//==================================================================================
	public bool WriteData()
	{
		// While the tutorial manager reports active, nothing is written and the call still returns
		// true, so callers cannot tell a skipped save from a successful one.
		if(Singlton<TutoManager>.I.GetActive())
			return true;

		bool nResult = true;
		// All three database calls use row ID 1, so the table holds a single battle-mode record.
		if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
		{
			m_Read = true;
		}
		else
		{
			nResult = false;
			// Only the write path logs a failure; ReadData and DeleteData just return false.
			UnityEngine.Debug.LogError("BattleModeDataDB :: WriteData Errer Table" + GetTableName());
		}
		
		return nResult;
	}
	
	//==================================================================================
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive())
			return true;

		bool nResult = true;
		// On failure m_Read is left unchanged.
		if(m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
		{
			m_Read = true;
		}
		else
		{
			nResult = false;
		}
		return nResult;
	}

	/// <summary>
	/// Removes row 1; the in-memory battle-mode data and m_Read are not touched.
	/// </summary>
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive())
			return true;
		
		bool nResult = true;
		// The success branch is empty; nResult simply stays true.
		if(m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
		{
		}
		else
		{
			nResult = false;
		}
		return nResult;
	}
}
