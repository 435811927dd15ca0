//////////////////////////////////////////////////////////////////////////////////
// 팀아이디
//////////////////////////////////////////////////////////////////////////////////
using UnityEngine;

using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// m_Icon holds one path per TEAM_ICON value, read in enum order from the last columns; ICON_MAX
/// sets both the icon array size and the number of icon columns per row.
/// </summary>
public class TeamID
{
	public byte		m_UID;
	public string	m_Initial;
	public string	m_Name;
	public string	m_NickName;
	public string	m_FullName;
	public byte		m_Division;
	public byte		m_League;
	public string[]	m_Icon = new string[(int)TEAM_ICON.ICON_MAX];
}

public class TeamIDTBL :  ClassObject
{
	Dictionary<byte, TeamID>	m_List;

	public TeamIDTBL()
	{
		m_List	= new Dictionary<byte, TeamID>();
	}

	~TeamIDTBL()
	{
		m_List	= null;
	}

	public override int GetClassType()
	{
		return (int)(TBL_NAME.eTN_TEAM_ID_TBL);
	}

	public bool Initialize( string tblName )
	{
		return LoadRuleData( tblName );
	}

	private bool LoadRuleData( string tblName )
	{		

		TextAsset newAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if(newAsset == null) { Debug.LogError(" TeamIDTBL LoadData Resource Error!! : "+tblName); return false; }
		
		MemoryStream ms = new MemoryStream(newAsset.bytes);
		StreamReader reader = new StreamReader (ms, System.Text.Encoding.UTF8);
		
		string lineData = null;
		while ( reader.EndOfStream == false ) {
			lineData = reader.ReadLine();
			// Columns are UID, initial, name, nickname, full name, division and league, then one
			// icon path per TEAM_ICON value up to ICON_MAX; no text field may contain a comma.
			string[] linedata = lineData.Split(',');
			int nOffSet = 0;
			TeamID data = new TeamID();
			
			// UID, division and league parse as byte, so values outside 0 to 255 throw.
			data.m_UID			= byte.Parse(linedata[nOffSet++]);
			data.m_Initial		= linedata[nOffSet++];
			data.m_Name			= linedata[nOffSet++];
			data.m_NickName		= linedata[nOffSet++];
			data.m_FullName		= linedata[nOffSet++];
			data.m_Division		= byte.Parse(linedata[nOffSet++]);
			data.m_League		= byte.Parse(linedata[nOffSet++]);
			for( int i=0; i<(int)TEAM_ICON.ICON_MAX; ++i )
			{
				data.m_Icon[i]	= linedata[nOffSet++];
			}
			// A repeated UID makes Dictionary.Add throw and stops the load.
			m_List.Add(data.m_UID, data);
		}
		Debug.LogWarning( "-TeamIDTBL "+tblName+" Loaded!!" );
		
		reader.Close();
		ms.Close();
		
		return true;
	}

	/// <summary>
	/// On a miss TryGetValue leaves pData null, which the static helpers below check for.
	/// </summary>
	public bool FindFromTBL(byte uid, out TeamID pData)
	{
		if (m_List.TryGetValue(uid, out pData) == true) {
			return true;
		}

		return false;
	}

	public Dictionary<byte, TeamID> GetTBL()
	{
		return m_List;
	}	



	/// <summary>
	/// Each static helper below fetches the registered instance through the level manager's table
	/// manager, so the table must be loaded first; here an unknown UID gives string.Empty.
	/// </summary>
	public static string GetFullName(byte uid)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData;
		pTable.FindFromTBL(uid, out pData);
 
		if (pData == null) 
			return string.Empty;
		
		return pData.m_FullName;
	}
	
	public static string GetIcon(byte uid, TEAM_ICON etype)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData;
		pTable.FindFromTBL(uid, out pData);
		
		if (pData == null) 
			return string.Empty;
		
		// etype indexes m_Icon directly, so passing ICON_MAX itself is out of range and throws.
		return pData.m_Icon[(int)etype];
	}

	/// <summary>
	/// Index 3 is TEAM_ICON.SIZE_256x256.
	/// </summary>
	public static string GetIconL(byte uid)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData;
		pTable.FindFromTBL(uid, out pData);
		
		if (pData == null) 
			return string.Empty;
		
		return pData.m_Icon[3];
	}

	/// <summary>
	/// Index 0 is TEAM_ICON.SIZE_32x32.
	/// </summary>
	public static string GetIconM(byte uid)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData;
		pTable.FindFromTBL(uid, out pData);
		
		if (pData == null) 
			return string.Empty;
		
		return pData.m_Icon[0];
	}

	public static string GetInitial(byte uid)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData;
		pTable.FindFromTBL(uid, out pData);
		
		if (pData == null) 
			return string.Empty;
		
		return pData.m_Initial;
	}

	/// <summary>
	/// Returns null for an unknown UID.
	/// </summary>
	public static TeamID GetDataByID( byte uid )
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData = null;
		pTable.FindFromTBL(uid, out pData);
		
		return pData;
	}

	public static int GetTeamCount()
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

		// Counts every loaded team, whatever its UID.
		return pTable.m_List.Count;
	}

	public static List<int> GetTeamFromLeague(int nInputLeague)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;

		List<int> returnList = new List<int>();

		// Only UIDs 1 to 30 are checked, in ascending order, so the result comes out sorted and
		// never includes UID 0 or anything above 30.
		for (int i = 1; i < 31; i++)
		{
			TeamID pData = null;
			if (pTable.FindFromTBL((byte)i, out pData) == true && pData.m_League == nInputLeague)
				returnList.Add((int)pData.m_UID);
		}

		return returnList;
	}

	public static string GetNickName(int nInputTeamNumber)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData = null;
		// The int is cast to byte unchecked, so 257 wraps to 1 and looks up team 1.
		if (pTable.FindFromTBL((byte)nInputTeamNumber, out pData) == true)
			return pData.m_NickName;

		return string.Empty;
	}

	public static bool IsALLeague(int TeamNumber)
	{
		TeamIDTBL pTable	= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
		TeamID pData = null;
		if (pTable.FindFromTBL((byte)TeamNumber, out pData) == true)
		{
			// League 0 gives true; an unknown team also returns false, the same as a team in
			// another league.
			return pData.m_League == 0 ? true : false;
		}

		return false;
	}
}
