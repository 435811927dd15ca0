/*
 * Saves season award players and the AL and NL slugger lists into a single SQLite row holding a
 * version integer and a binary blob. The public parameterless WriteData, ReadData and DeleteData
 * hand this object to the shared SQL manager with row 1, while the overloads taking a query bind
 * or read that row's columns. Writing walks the league award data in a fixed order and stores
 * every value as a length-prefixed string. Reading walks the same order and parses each string
 * back into the existing objects in place.
 */
using UnityEngine;
using System;
using System.IO;

public class SeasonAwardPlayerDB : SQLInterface
{
	public int m_Version = 0;
	/// <summary>
	/// Set after a successful read or write; while true, ReadData returns at once, so in-memory
	/// data is not replaced from the database.
	/// </summary>
	public bool m_Read = false;
	/// <summary>
	/// Resolved when the object is constructed, so the level manager and its storage must already
	/// exist by then.
	/// </summary>
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	public SeasonAwardPlayerDB()
	{
	}
	
	public string GetTableName()
	{
		return "SeasonAwardPlayerDB";
	}
	
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();
		nSQLSchema.m_TableName = GetTableName();
		
		// Column order here is Version then SaveData; the row-level bind order below follows it.
		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
	}
	
	public void WriteData(SQLiteQuery qr, int nRowID)
    {
		MemoryStream nMemoryStream = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(nMemoryStream);
		
		// Binds Version first, then the blob, then the row id last.
		qr.Bind(m_Version);

		PlayerAwardRecord rec;
		// Pass 0 covers award players, pass 1 AL sluggers, pass 2 NL sluggers; ReadData must use
		// the identical order and field sequence.
		for (int j = 0; j < 3; j++)
		{
			BPLAYER_CARD_TYPE type;
			if (j == 0)
				type = BPLAYER_CARD_TYPE.ePT_AWARDPLAYER;
			else if (j == 1)
				type = BPLAYER_CARD_TYPE.ePT_ALSLUGGER;
			else
				type = BPLAYER_CARD_TYPE.ePT_NLSLUGGER;

			int playerCount = LeagueManager.LeagueInfo.m_AwardPlayer.GetPlayerCount(type);
			for (int i=0; i<playerCount; i++) {
				PlayerBaseInfo player;
				if (j == 0)
				{
					// Award records add 17 strings each and sluggers add 3, so with counts 2, 3
					// and 3 the blob holds 2*17 + 3*3 + 3*3 = 52 strings.
					rec = LeagueManager.LeagueInfo.m_AwardPlayer.m_AwardPlayer[i];
					
					writer.Write(rec.m_outs.ToString());
					writer.Write(rec.m_win.ToString());
					writer.Write(rec.m_lose.ToString());
					writer.Write(rec.m_era.ToString());
					writer.Write(rec.m_save.ToString());
					writer.Write(rec.m_so.ToString());
					writer.Write(rec.m_whip.ToString());
					writer.Write(rec.m_bat.ToString());
					writer.Write(rec.m_avg.ToString());
					writer.Write(rec.m_hits.ToString());
					writer.Write(rec.m_ops.ToString());
					writer.Write(rec.m_hr.ToString());
					writer.Write(rec.m_rbi.ToString());
					writer.Write(rec.m_sb.ToString());
					writer.Write(rec.m_uniqueID.ToString());
					writer.Write(rec.m_cardID.ToString());
					writer.Write(rec.m_teamUID.ToString());
				}
				else
				{
					player = LeagueManager.LeagueInfo.m_AwardPlayer.GetPlayer(type, i);
					
					writer.Write(player.m_uniqueID.ToString());
					writer.Write(player.m_cardID.ToString());
					writer.Write(player.m_teamUID.ToString());
				}
			}
		}
		
		qr.Bind(nMemoryStream.ToArray());
		qr.Bind(nRowID);
		
		nMemoryStream.Close();
		writer.Close();
		nMemoryStream = null;
		writer = null;
    }

    public void ReadData(SQLiteQuery qr)
    {
		int nVersion = qr.GetInteger("Version");
		
		byte[] nData = qr.GetBlob("SaveData");
		MemoryStream nMemoryStream = new MemoryStream(nData);
        nMemoryStream.Seek(0, System.IO.SeekOrigin.Begin);
        BinaryReader reader = new BinaryReader(nMemoryStream);
		
		PlayerAwardRecord rec;
		// The blob stores no counts, so GetPlayerCount must return the same numbers as at write
		// time or strings land in the wrong fields.
		for (int j = 0; j < 3; j++)
		{
			BPLAYER_CARD_TYPE type;
			if (j == 0)
				type = BPLAYER_CARD_TYPE.ePT_AWARDPLAYER;
			else if (j == 1)
				type = BPLAYER_CARD_TYPE.ePT_ALSLUGGER;
			else
				type = BPLAYER_CARD_TYPE.ePT_NLSLUGGER;

			int playerCount = LeagueManager.LeagueInfo.m_AwardPlayer.GetPlayerCount(type);
			for (int i=0; i<playerCount; i++)
			{
				PlayerBaseInfo player;
				if (j == 0)
				{
					rec = LeagueManager.LeagueInfo.m_AwardPlayer.m_AwardPlayer[i];

					// Each Parse type mirrors the value written: integers for counting stats,
					// floats for era, whip, avg and ops, unsigned ids, and a byte team id.
					rec.m_outs = Int32.Parse(reader.ReadString());
					rec.m_win = Int32.Parse(reader.ReadString());
					rec.m_lose = Int32.Parse(reader.ReadString());
					rec.m_era = Single.Parse(reader.ReadString());
					rec.m_save = Int32.Parse(reader.ReadString());
					rec.m_so = Int32.Parse(reader.ReadString());
					rec.m_whip = Single.Parse(reader.ReadString());
					rec.m_bat = Int32.Parse(reader.ReadString());
					rec.m_avg = Single.Parse(reader.ReadString());
					rec.m_hits = Int32.Parse(reader.ReadString());
					rec.m_ops = Single.Parse(reader.ReadString());
					rec.m_hr = Int32.Parse(reader.ReadString());
					rec.m_rbi = Int32.Parse(reader.ReadString());
					rec.m_sb = Int32.Parse(reader.ReadString());
					rec.m_uniqueID = UInt32.Parse(reader.ReadString());
					rec.m_cardID = UInt32.Parse(reader.ReadString());
					rec.m_teamUID = Byte.Parse(reader.ReadString());
				}
				else
				{
					player = LeagueManager.LeagueInfo.m_AwardPlayer.GetPlayer(type, i);
					
					player.m_uniqueID = UInt32.Parse(reader.ReadString());
					player.m_cardID = UInt32.Parse(reader.ReadString());
					player.m_teamUID = Byte.Parse(reader.ReadString());
				}
			}
		}
		
		nMemoryStream.Close();
		reader.Close();
		nMemoryStream = null;
		reader = null;
    }
	
	/****************
	public API
	*****************/
	public bool WriteData()
	{
		// While the tutorial is active, all three operations report success without touching the
		// database.
		if( Singlton<TutoManager>.I.GetActive() == true )
			return true;
	    
		bool bResult = true;
		// On success m_Read is set, so a later ReadData keeps the values just saved instead of
		// reloading them.
		if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
		{
			m_Read = true;
		}
		else
		{ 
			bResult = false;
			Debug.LogError("SeasonAwardPlayerDB :: WriteData Errer Table" + GetTableName());
		}
		
		return bResult;
	}
	
	public bool ReadData()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
			return true;

		// Only the first successful read or any successful write loads state; later calls return
		// true at once.
		if (m_Read)
			return true;

		bool bResult = true;
		if (m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
		{
			m_Read = true;
		}
		else
		{
			bResult = false;
		}
		
		return bResult;
	}
	
	public bool DeleteData()
	{
		if( Singlton<TutoManager>.I.GetActive() == true )
			return true;

		bool bResult = true;
		// Deletes the same single row 1 that the read and write methods use.
		if (m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
		{
			
		}
		else
		{
			bResult = false;
		}
		
		return bResult;
	}
}
