/*
 * Persists the batted-ball values for the home run derby mode in row 1 of a dedicated SQLite
 * table, using m_InGameHitBallTempData_HomerunDerby in GameDataStorage as the working copy. The
 * public WriteData sets that copy and asks SQLManager to update row 1 with this object.
 * WriteData(qr, rowID) then turns the copy into a blob of length-prefixed text values, and
 * ReadData(qr) parses such a blob back into it. Each public method first checks the tutorial and,
 * if it is active, returns true with no change.
 */
using UnityEngine;
using System;
using System.IO;

public class InGameHitBallTempDataDB_HomerunDerby : SQLInterface 
{
	
	public int m_Version = 0;
	
	public GameDataStorage  m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
	
	//생성자
	public InGameHitBallTempDataDB_HomerunDerby() {
		
	}
	public string GetTableName()
	{
		return "InGameHitBallTempDataDB_HomerunDerby";	
	}
	/// <summary>
	/// Defines the table with an integer Version column and a blob SaveData column.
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

		// Binding order is Version, then the blob, then the row id.
		qr.Bind(m_Version);
		// Numbers are stored as text, so HitForce 12.5 is written as the string "12.5"; the bunt
		// flag is written as "1" or "0".
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos.x.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos.y.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos.z.ToString());
		
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LHValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LRValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitForce.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_Bunt == true ? "1" : "0");
		
		// The blob is copied out only after all seven values are written.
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
	
			// The fields are filled in the same order the writer used: x, y, z, LH, LR, force,
			// bunt.
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos.x 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos.y 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos.z 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LHValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LRValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitForce	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_Bunt 		= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			
			tMemoryStream.Close();
			tBReader.Close();
			
			tMemoryStream = null;
			tBReader = null;
		}
		catch(Exception)
		{
			// If parsing fails anywhere, row 1 is deleted, and the fields set before the failure
			// keep their new values.
			DeleteData();
		}
	}
	
	public bool WriteData(Vector3 nHitPos, float nLHValue, float nLRValue, float nHitForce, bool nBunt)
	{
		if(Singlton<TutoManager>.I.GetActive())
		{ 
			return true;
		}

		m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitPos = nHitPos;
		m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LHValue = nLHValue;
		m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_LRValue = nLRValue;
		m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_HitForce = nHitForce;
		m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_Bunt = nBunt;
		
		bool bIsOk = true;
		
		// Row 1 holds the only saved record for this mode.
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
		
		// m_IsExist becomes true only after ReadDB succeeds, so a failed read leaves it false.
		m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_IsExist = false;
		
		bool bIsOk = true;
		
		if(false == m_GameDataStorage.m_SQLManager.ReadDB(this,1))
		{
			bIsOk = false;
		}
		else
		{
			m_GameDataStorage.m_InGameHitBallTempData_HomerunDerby.m_IsExist = true;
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
		
		// Deletion status comes straight from SQLManager.DeleteDB for row 1.
		if(false == m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
		{
			bIsOk = false;
		}
		
		return bIsOk;
	}
}
