/*
 * Loads the team-table list and picks which team table the current game uses. LoadList reads a
 * header line "minimum,current", then one "fileName,version" line per table, and builds a BTeamTBL
 * for each, keyed by version. GetTeamTable uses the league data's version in league mode, raised
 * to at least the minimum. When that key is absent, it falls back to the current version's table.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

public class TeamTBLVersionManager
{
	private bool bInit;		//! 초기화 여부.

	private int m_Min_Version;
	private int m_Cur_Version;
	private Dictionary<int, BTeamTBL> m_TeamTBLDictionary = new Dictionary<int, BTeamTBL>();
	
	public TeamTBLVersionManager() {}
	~TeamTBLVersionManager() { Destroy(); }
	
	private void Destroy()
	{
		m_TeamTBLDictionary.Clear();
	}
	
	//! 초기화 하기(실질적으로 이곳에서 한다.)
	public bool Initilaize()
	{
		// Initialisation runs once; later calls return false without reloading.
		if ( bInit ) return false;
		
		Destroy();
		
		LoadList();
		
		bInit = true;
		
		return true;
	}
	
	public bool LoadList()
	{
		TextAsset t 	= Singlton<AssetBundleManager>.I.LoadTBL("TBL/BTeamTBL_List") as TextAsset;
		if ( t == null ) { Debug.LogError("ERROR"); return false; }

		MemoryStream mem= new MemoryStream(t.bytes);
		StreamReader r 	= new StreamReader( mem, Encoding.UTF8 );

		string line = null;
		
		line = r.ReadLine();
		string [] split = line.Split(','); 
		m_Min_Version = int.Parse( split[ 0 ] );
		m_Cur_Version = int.Parse( split[ 1 ] );
		
		while (!r.EndOfStream)
		{
			line = r.ReadLine(); 
			// Each remaining line needs a file name and an integer version; a repeated version
			// throws from Dictionary.Add.
			string [] split1 = line.Split(','); 
			int nIndex = 0;
			string file_name  = split1[nIndex++];
			int version = int.Parse( split1[nIndex++] );
			BTeamTBL tbl = new BTeamTBL();
			tbl.Initialize( file_name );
			
			m_TeamTBLDictionary.Add( version, tbl );
		}
		r.Close();
		mem.Close();
		return true;
	}
	
	public BTeamTBL GetTeamTable()
	{
		BTeamTBL Team_Tbl = null;
		if( (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)  && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB != null && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Read )
		{
			int nGame_Version = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Version;
			// Example: minimum 3 and current 5; league version 1 becomes 3, while version 4 with
			// no table falls back to version 5's. Versions above the minimum are not capped.
			if ( nGame_Version < m_Min_Version ) nGame_Version = m_Min_Version;
			
			m_TeamTBLDictionary.TryGetValue( nGame_Version, out Team_Tbl );
		}
		
		if ( Team_Tbl == null ) m_TeamTBLDictionary.TryGetValue( m_Cur_Version, out Team_Tbl);
		
		return Team_Tbl;
	}
	
	public int GetNowVersion()
	{
		int nGame_Version = GetCurVersion();
		if( (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)  && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB != null && GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Read )
		{
			nGame_Version = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueDataDB.m_Version;
			// Same clamping as GetTeamTable but without looking up the dictionary, so this can
			// report a version that has no table while GetTeamTable returns the current one.
			if ( nGame_Version < m_Min_Version ) nGame_Version = m_Min_Version;
		}
		return nGame_Version;
	}

	public int GetCurVersion()
	{
		return m_Cur_Version;
	}
};
