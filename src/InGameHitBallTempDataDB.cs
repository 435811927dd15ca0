/*
 * Keeps the last batted-ball values in a single SQLite row, row 1, so they can be restored later.
 * The public WriteData copies the values into m_InGameHitBallTempData in GameDataStorage and
 * passes this object to the shared SQLManager for the update. The overloads that take qr convert
 * those fields into a blob of text values and back. ReadData clears m_IsExist first and sets it
 * only when the read succeeds. While the tutorial is active, every public call returns true
 * without doing anything.
 */
using UnityEngine;
using System;
using System.IO;

public class InGameHitBallTempDataDB : SQLInterface 
{
	public int m_Version = 0;
	
	public GameDataStorage  m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
	
	//생성자
	public InGameHitBallTempDataDB() {
		
	}
	public string GetTableName()
	{
		return "InGameHitBallTempDataDB";	
	}
	/// <summary>
	/// Two columns: an integer Version and a SaveData blob holding the packed values.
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

		// The three Bind calls go in the order Version, blob, row id, and the query receives its
		// values in that order.
		qr.Bind(m_Version);
		// Each float is stored as its ToString text with a length prefix. For example, HitPos
		// (1.5, 0, -2) becomes "1.5", "0", "-2", and m_Bunt becomes "1" or "0".
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData.m_HitPos.x.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData.m_HitPos.y.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData.m_HitPos.z.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData.m_LHValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData.m_LRValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData.m_HitForce.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData.m_Bunt == true ? "1" : "0");
		
		// ToArray is taken after all writes, so the blob holds all seven values.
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

			// Values are read back in the order they were written. m_Bunt is true only when its
			// text parses to 1.
			m_GameDataStorage.m_InGameHitBallTempData.m_HitPos.x 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData.m_HitPos.y 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData.m_HitPos.z 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData.m_LHValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData.m_LRValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData.m_HitForce	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData.m_Bunt 		= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			
			tMemoryStream.Close();
			tBReader.Close();
			
			tMemoryStream = null;
			tBReader = null;
		}
		catch(Exception)
		{
			// Any failure, such as a missing blob or text that does not parse, deletes the stored
			// row instead of throwing.
			DeleteData();
		}
	}
	
	public bool WriteData(Vector3 nHitPos, float nLHValue, float nLRValue, float nHitForce, bool nBunt)
	{
		if(Singlton<TutoManager>.I.GetActive())
		{ 
			return true;
		}

		m_GameDataStorage.m_InGameHitBallTempData.m_HitPos = nHitPos;
		m_GameDataStorage.m_InGameHitBallTempData.m_LHValue = nLHValue;
		m_GameDataStorage.m_InGameHitBallTempData.m_LRValue = nLRValue;
		m_GameDataStorage.m_InGameHitBallTempData.m_HitForce = nHitForce;
		m_GameDataStorage.m_InGameHitBallTempData.m_Bunt = nBunt;
		
		bool bIsOk = true;
		
		// Row 1 is the only row this table uses, for writing, reading and deleting alike.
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
		
		m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = false;
		
		bool bIsOk = true;
		
		if(false == m_GameDataStorage.m_SQLManager.ReadDB(this,1))
		{
			bIsOk = false;
		}
		else
		{
			m_GameDataStorage.m_InGameHitBallTempData.m_IsExist = true;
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
		
		if(false == m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
		{
			bIsOk = false;
		}
		
		return bIsOk;
	}
}
