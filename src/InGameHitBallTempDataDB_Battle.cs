/*
 * Stores the batted-ball values for the battle mode in row 1 of its own SQLite table, backed by
 * m_InGameHitBallTempData_Battle in GameDataStorage. The values are first copied into that shared
 * entry. SQLManager then writes them through this object's WriteData(qr, rowID) as a blob of
 * length-prefixed strings, and ReadData(qr) parses them back into the same entry. While the
 * tutorial is active, writing, reading and deleting are skipped and each reports success.
 */
using UnityEngine;
using System;
using System.IO;

public class InGameHitBallTempDataDB_Battle : SQLInterface 
{
	
	public int m_Version = 0;
	
	public GameDataStorage  m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
	
	//생성자
	public InGameHitBallTempDataDB_Battle() {
		
	}
	public string GetTableName()
	{
		return "InGameHitBallTempDataDB_Battle";	
	}
	/// <summary>
	/// The table has an INTEGER Version column and a BLOB SaveData column.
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

		// Version is bound first, then the serialized blob, then the row id; the query takes its
		// values in that binding order.
		qr.Bind(m_Version);
		// Seven values are packed in order: hit position x, y and z, then m_LHValue, m_LRValue,
		// m_HitForce, and the bunt flag as "1" or "0".
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos.x.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos.y.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos.z.ToString());
		
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LHValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LRValue.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitForce.ToString());
		tBWriter.Write(m_GameDataStorage.m_InGameHitBallTempData_Battle.m_Bunt == true ? "1" : "0");
		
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
	
			// Parsing follows the write order exactly; reading in any other order would put each
			// value into the wrong field.
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos.x 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos.y 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos.z 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LHValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LRValue 	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitForce	= float.Parse(tBReader.ReadString());
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_Bunt 		= (int.Parse(tBReader.ReadString()) == 1 ? true : false);
			
			tMemoryStream.Close();
			tBReader.Close();
			
			tMemoryStream = null;
			tBReader = null;
		}
		catch(Exception)
		{
			// A blob that cannot be read or parsed causes row 1 to be deleted rather than left in
			// place.
			DeleteData();
		}
	}
	
	public bool WriteData(Vector3 nHitPos, float nLHValue, float nLRValue, float nHitForce, bool nBunt)
	{
		if(Singlton<TutoManager>.I.GetActive())
		{ 
			return true;
		}

		m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitPos = nHitPos;
		m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LHValue = nLHValue;
		m_GameDataStorage.m_InGameHitBallTempData_Battle.m_LRValue = nLRValue;
		m_GameDataStorage.m_InGameHitBallTempData_Battle.m_HitForce = nHitForce;
		m_GameDataStorage.m_InGameHitBallTempData_Battle.m_Bunt = nBunt;
		
		bool bIsOk = true;
		
		// The new values already sit in GameDataStorage before the update, so they stay there even
		// when the database write fails.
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
		
		// m_IsExist is cleared before the read, so it ends true only when ReadDB reports success.
		m_GameDataStorage.m_InGameHitBallTempData_Battle.m_IsExist = false;
		
		bool bIsOk = true;
		
		if(false == m_GameDataStorage.m_SQLManager.ReadDB(this,1))
		{
			bIsOk = false;
		}
		else
		{
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_IsExist = true;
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
		
		// Removes row 1 through SQLManager and returns whether that call succeeded.
		if(false == m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
		{
			bIsOk = false;
		}
		
		return bIsOk;
	}
}
