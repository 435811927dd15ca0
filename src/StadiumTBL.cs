//////////////////////////////////////////////////////////////////////////////////
// 구장
//////////////////////////////////////////////////////////////////////////////////
using UnityEngine;

using System;
using System.Collections.Generic;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

public class Stadium
{
	public int		m_ID;
	public string	m_Name;
}

public class StadiumTBL :  ClassObject
{
	/// <summary>
	/// Keyed by 1-based row number, not by m_ID.
	/// </summary>
	Dictionary<int, Stadium>	m_List;

	public StadiumTBL()
	{
		m_List	= new Dictionary<int, Stadium>();
	}

	~StadiumTBL()
	{
		m_List	= null;
	}

	public override int GetClassType()
	{
		return (int)(TBL_NAME.eTN_STADIUM_TBL);
	}

	public bool Initialize( string tblName )
	{
		return LoadRuleData( tblName );
	}

	private bool LoadRuleData( string tblName )
	{

		TextAsset newAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if(newAsset == null) { Debug.LogError(" StadiumTBL LoadData Resource Error!! : "+tblName); return false; }
		
		MemoryStream ms = new MemoryStream(newAsset.bytes);
		StreamReader reader = new StreamReader (ms, System.Text.Encoding.UTF8);

		int index = 0;
		string lineData = null;
		while ( reader.EndOfStream == false ) {
			lineData = reader.ReadLine();
			// Columns are ID, then name; the name can't contain a comma, and anything after the
			// second column is ignored.
			string[] linedata = lineData.Split(',');
			int nOffSet = 0;
			Stadium data = new Stadium();
			// index counts rows from 1, so the first row is stored under key 1 whatever its m_ID
			// is, and FindFromTBL therefore takes a row position.
			index ++;
			data.m_ID		= int.Parse(linedata[nOffSet++]);
			data.m_Name		= linedata[nOffSet++];
			
			m_List.Add(index, data);
		}

		Debug.LogWarning( "-Schedule62TBL "+tblName+" Loaded!!" );
		
		reader.Close();
		ms.Close();

		return true;
	}

	/// <summary>
	/// Returns false and sets pData to null when no row has that position.
	/// </summary>
	public bool FindFromTBL(int uid, out Stadium pData)
	{
		if (m_List.TryGetValue(uid, out pData) == true) {
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Returns the live dictionary, so caller changes affect the table itself.
	/// </summary>
	public Dictionary<int, Stadium> GetTBL()
	{
		return m_List;
	}
}
