/*
 * Keeps five parallel float arrays, one per difficulty, indexed by GLOBAL_CONST_TYPE. They are
 * loaded from one CSV where each line holds one constant's values for easy, normal, hard, extreme
 * and muy extreme, in that order. A current level decides which array GetGlobalconstValue reads.
 * The level can be set directly, or derived from a team rate compared against the entry-0 values.
 */
using System;
using System.Text;
using System.Globalization;
using System.IO;
using UnityEngine;


public class BGlobalConstTBL : ClassObject
{
	float[] m_GlobalConstDataNormalList;
	float[] m_GlobalConstDataHardList;
	float[] m_GlobalConstDataEasyList;
	float[] m_GlobalConstDataExtreamList;
	float[] m_GlobalConstDataMuyExtreamList;
	/// <summary>
	/// Normal until either SetLevel overload runs.
	/// </summary>
	GLOBAL_CONST_LEVEL m_Level = GLOBAL_CONST_LEVEL.eGCL_NORMAL;

	public	BGlobalConstTBL()
	{
		m_GlobalConstDataNormalList = new float[(int)GLOBAL_CONST_TYPE.cMax];
		m_GlobalConstDataHardList   = new float[(int)GLOBAL_CONST_TYPE.cMax];
		m_GlobalConstDataEasyList   = new float[(int)GLOBAL_CONST_TYPE.cMax];


		m_GlobalConstDataExtreamList = new float[(int)GLOBAL_CONST_TYPE.cMax];
		m_GlobalConstDataMuyExtreamList = new float[(int)GLOBAL_CONST_TYPE.cMax];
	}
	~BGlobalConstTBL()
	{
		
	}
	public override int GetClassType() { return (int)TBL_NAME.eTN_GLOBAL_CONST_TBL; }
	
	Boolean LoadData(string tblName)
	{
		TextAsset csvFile = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if( csvFile == null )
		{
			Debug.LogError( " BGlobalConstTBL LoadData Resource Error!! : " + tblName );
			return false;
		}
		
		MemoryStream stream = new MemoryStream(csvFile.bytes);
		StreamReader reader = new StreamReader( stream, Encoding.UTF8 );
		
		int nCount = 0;
		
		string strLine = null;
		while (!reader.EndOfStream)
		{
			strLine = reader.ReadLine();
			
			string[] sizeTable = strLine.Split(',');
			
			int localPos = 0;
			
			// Lines beyond cMax are ignored; with fewer lines, the remaining entries stay 0 in all
			// five arrays.
			if(m_GlobalConstDataEasyList.Length <= nCount)
				break;
			
			m_GlobalConstDataEasyList[nCount] = float.Parse(sizeTable[localPos++], CultureInfo.InvariantCulture);
			m_GlobalConstDataNormalList[nCount] = float.Parse(sizeTable[localPos++], CultureInfo.InvariantCulture);
			m_GlobalConstDataHardList[nCount] = float.Parse(sizeTable[localPos++], CultureInfo.InvariantCulture);
			m_GlobalConstDataExtreamList[nCount] = float.Parse(sizeTable[localPos++], CultureInfo.InvariantCulture);
			m_GlobalConstDataMuyExtreamList[nCount] = float.Parse(sizeTable[localPos++], CultureInfo.InvariantCulture);
			
			nCount++;
		}
		
		// The count logged is the array size, not the number of lines read.
		Debug.LogWarning("-Player m_CommonTipStringTBL Data " + m_GlobalConstDataNormalList.Length + " Loaded!!");
		reader.Close(); stream.Close();
		return true;
	}
	
	public	Boolean Initialize( string tblName )
	{
		return LoadData( tblName );
	}
	
	public void SetLevel(GLOBAL_CONST_LEVEL level)
	{
		m_Level = level;
	}
	
	/// <summary>
	/// Entry 0 of each array is an upper bound tested from easy upward. Example: with 0.5, 0.7, 0.9
	/// and 1.1, a rate of 0.8 fails easy and normal and lands on hard, while any rate above 1.1
	/// gives muy extreme.
	/// </summary>
	public void SetLevel(float TeamRate)
	{
		if(m_GlobalConstDataEasyList[0] >= TeamRate)
			m_Level = GLOBAL_CONST_LEVEL.eGCL_EASY;
		else if(m_GlobalConstDataNormalList[0] >= TeamRate)
			m_Level = GLOBAL_CONST_LEVEL.eGCL_NORMAL;
		else if(m_GlobalConstDataHardList[0] >= TeamRate)
			m_Level = GLOBAL_CONST_LEVEL.eGCL_HARD;
		else if(m_GlobalConstDataExtreamList[0] >= TeamRate)
			m_Level = GLOBAL_CONST_LEVEL.eGCL_EXTREME;
		else
			m_Level = GLOBAL_CONST_LEVEL.eGCL_MUY_EXTREME;
	}
	
	/// <summary>
	/// Any level value other than the four named ones reads the muy extreme array.
	/// </summary>
	public	float	GetGlobalconstValue( GLOBAL_CONST_TYPE type )
	{
		if(m_Level == GLOBAL_CONST_LEVEL.eGCL_EASY)
			return m_GlobalConstDataEasyList[(int)type];
		else if(m_Level == GLOBAL_CONST_LEVEL.eGCL_NORMAL)
			return m_GlobalConstDataNormalList[(int)type];
		else if(m_Level == GLOBAL_CONST_LEVEL.eGCL_HARD)
			return m_GlobalConstDataHardList[(int)type];
		else if(m_Level == GLOBAL_CONST_LEVEL.eGCL_EXTREME)
			return m_GlobalConstDataExtreamList[(int)type];
		else
			return m_GlobalConstDataMuyExtreamList[(int)type];
	}
}
