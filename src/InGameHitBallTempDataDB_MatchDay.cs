/*
 * Saves and restores the batted-ball values for the match day mode, kept in
 * m_InGameHitBallTempData_MatchDay in GameDataStorage, through row 1 of its own SQLite table.
 * Callers use the public WriteData, ReadData and DeleteData, which route through the shared
 * SQLManager with this object. SQLManager in turn uses the overloads taking qr to bind or parse
 * the SaveData blob of seven length-prefixed strings. During the tutorial, none of the public
 * methods touch storage; they simply return true.
 */
using UnityEngine;
using System;
using System.IO;

public class InGameHitBallTempDataDB_MatchDay : SQLInterface 
{
	
	public int m_Version = 0;
	
	public GameDataStorage  m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
	
	//생성자
	public InGameHitBallTempDataDB_MatchDay() {
		
	}
	public string GetTableName()
	{
		return "InGameHitBallTempDataDB_MatchDay";	
	}
	/// <summary>
	/// Two columns are declared: Version as INTEGER and SaveData as BLOB.
	/// </summary>
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();
		nSQLSchema.m_TableName = GetTableName();
		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
	}
	
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		MemoryStream tMemoryStream = new MemoryStream();
		BinaryWriter tBWriter = new BinaryWriter(tMemoryStream);

		// The values go to the query in the order Version, blob, row id, so the binding order must
		// stay as it is.
		qr.Bind(m_Version);
		// Each value is written as a length-prefixed string, so hit position (0, 1, 2) becomes
		// "0", "1", "2"; the bunt flag becomes "1" or "0".
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos.x.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos.y.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos.z.ToString());
		
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LHValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LRValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitForce.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_Bunt == true ? "1" : "0");
		
		// The array is taken after every write, so it contains the full record.
		byte[] tSaveData = tMemoryStream.ToArray();
			
		qr.Bind(tSaveData);
		qr.Bind(nRowID);
		
		tMemoryStream.Close();
		tBWriter.Close();
		
		tMemoryStream = null;
		tBWriter = null;
	}
	
	public void ReadData(SQLiteQuery qr)
	{
		try
		{
			int nVersion = qr.GetInteger("Version");
			
			byte[] tReadData = qr.GetBlob("SaveData");
			MemoryStream tMemoryStream = new MemoryStream(tReadData);
			tMemoryStream.Seek(0, SeekOrigin.Begin);
			BinaryReader	tBReader = new BinaryReader(tMemoryStream);
	
			// Reads the seven strings in write order; m_Bunt is true only for the text "1".
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos.x 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos.y 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos.z 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LHValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LRValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitForce	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_Bunt 		= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			
			tMemoryStream.Close();
			tBReader.Close();
			
			tMemoryStream = null;
			tBReader = null;
		}
		catch(Exception)
		{
			// On any exception, such as a null blob or bad number text, the row is deleted instead
			// of the error reaching the caller.
			DeleteData();
		}
	}
	
	public bool WriteData(Vector3 nHitPos, float nLHValue, float nLRValue, float nHitForce, bool nBunt)
	{
		if(Singlton<TutoManager>.I.GetActive())
		{ 
			return true;
		}

		m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitPos = nHitPos;
		m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LHValue = nLHValue;
		m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_LRValue = nLRValue;
		m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_HitForce = nHitForce;
		m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_Bunt = nBunt;
		
		bool bIsOk = true;
		
		// Updates row 1, the single row kept for this mode, and logs the table name on failure.
		if(false == m_GameDataStorage.m_SQLManager.UpdateDB(this,1))
		{
			bIsOk = false;
			Debug.LogError ("InGameHitBallTempDataDB :: WriteData Errer Table" + GetTableName());
		}
		
		return bIsOk;
	}
	
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive())
		{ 
			return true;
		}
		
		// m_IsExist starts false and turns true only after a successful ReadDB.
		m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_IsExist = false;
		
		bool bIsOk = true;
		
		if(false == m_GameDataStorage.m_SQLManager.ReadDB(this,1))
		{
			bIsOk = false;
		}
		else
		{
			m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_IsExist = true;
		}
		
		return bIsOk;
	}
	
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive())
		{ 
			return true;
		}
		
		bool bIsOk = true;
		
		// Returns false only when SQLManager reports that deleting row 1 failed.
		if(false == m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
		{
			bIsOk = false;
		}
		
		return bIsOk;
	}
}
