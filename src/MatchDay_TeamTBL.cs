/*
 * Parses team lineup rows from a comma-separated text asset into MAtchDay_TeamInfo records keyed
 * by UID. Each record holds two setups, one in the unprefixed arrays and one in the NDH-prefixed
 * arrays, and the array sizes fix how many columns each row must have. Initialize must be called
 * before lookups; the static GetMatchDayTeam reaches the loaded instance through the level
 * manager's table manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class MAtchDay_TeamInfo {
	public int UID;
	public string Name;

	/// <summary>
	/// These array lengths set the column counts read in LoadData, so changing one changes the
	/// required table file layout too.
	/// </summary>
	public BPLAYER_DEF_POSITION[] m_BatterPosition = new BPLAYER_DEF_POSITION[9];
	public uint[] m_StartingBatterLineUp = new uint[9];
	public uint[] m_StartingPitcher = new uint[5];
	public uint[] m_SubBatter = new uint[5];
	public uint[] m_SubPitcher = new uint[6];
	
	public uint[] m_NDHStartingBatterLineUp = new uint[9];
	public BPLAYER_DEF_POSITION[] m_NDHBatterPosition = new BPLAYER_DEF_POSITION[9];
	public uint[] m_NDHSubBatter = new uint[6];
};

public class MatchDay_TeamTBL : ClassObject {
	private Dictionary<int, MAtchDay_TeamInfo> m_TBL = new Dictionary<int, MAtchDay_TeamInfo>();

	public MatchDay_TeamTBL() {
	} // end of constructor
	
	public override int GetClassType() {
		return ( int )( TBL_NAME.eTN_MATCHDAY_TEAM_TBL );
	} // end of GetClassType

	public bool Initialize( string tblName ) {
		return LoadData( tblName );
	} // end of Initialize

	private bool LoadData( string tblName ) {
		TextAsset newAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if(newAsset == null) { Debug.LogError(" MatchDay_TeamTBL LoadData Resource Error!! : "+tblName); return false; }
		
		MemoryStream ms = new MemoryStream(newAsset.bytes);
		StreamReader reader = new StreamReader (ms, System.Text.Encoding.UTF8);
		
		string lineData = null;
		while ( reader.EndOfStream == false ) {
			lineData = reader.ReadLine();
			// Row layout is UID, Name, 9 positions, 9 lineup IDs, 5 starting pitchers, 5 sub
			// batters, 6 sub pitchers, 9 NDH positions, 9 NDH lineup IDs and 6 NDH sub batters, so
			// 2 + 34 + 24 = 60 columns; Name can't contain a comma.
			string[] linedata = lineData.Split(',');
			int nOffSet = 0;
			MAtchDay_TeamInfo newData = new MAtchDay_TeamInfo();
			newData.UID = int.Parse(linedata[nOffSet++]);
			newData.Name = linedata[nOffSet++];
			for(int i=0;i<9;i++)
				newData.m_BatterPosition[i] = (BPLAYER_DEF_POSITION)(int.Parse(linedata[nOffSet++]));

			for(int i=0;i<9;i++)
				newData.m_StartingBatterLineUp[i] = uint.Parse(linedata[nOffSet++]);

			for(int i=0;i<5;i++)
				newData.m_StartingPitcher[i] = uint.Parse(linedata[nOffSet++]);
			
			for(int i=0;i<5;i++)
				newData.m_SubBatter[i] = uint.Parse(linedata[nOffSet++]);
			
			for(int i=0;i<6;i++)
				newData.m_SubPitcher[i] = uint.Parse(linedata[nOffSet++]);
			
			// In the row, NDH positions come before the NDH lineup, the reverse of the field
			// declaration order.
			for(int i=0;i<9;i++)
				newData.m_NDHBatterPosition[i] = (BPLAYER_DEF_POSITION)(int.Parse(linedata[nOffSet++]));
			
			for(int i=0;i<9;i++)
				newData.m_NDHStartingBatterLineUp[i] = uint.Parse(linedata[nOffSet++]);
			
			for(int i=0;i<6;i++)
				newData.m_NDHSubBatter[i] = uint.Parse(linedata[nOffSet++]);
			
			// A duplicate UID makes Dictionary.Add throw, which aborts the rest of the load.
			m_TBL.Add( newData.UID, newData );
		} // end while
		
		reader.Close();
		ms.Close();
		
		return true;
	} // end of LoadData

	/// <summary>
	/// Returns null for an unknown UID.
	/// </summary>
	private MAtchDay_TeamInfo _GetMatchDayTeam( int UID ) {
		MAtchDay_TeamInfo pInfo = null;
		if (m_TBL.TryGetValue(UID, out pInfo)) {
			return pInfo;
		} // end if
		return null;
	} // end of _GetMatchDayTeam

	public static MAtchDay_TeamInfo GetMatchDayTeam( int UID ) {
		MatchDay_TeamTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MATCHDAY_TEAM_TBL ) as MatchDay_TeamTBL;
		return tbl._GetMatchDayTeam(UID);
	} // end of GetMatchDayTeam
} // end of MatchDay_TeamTBL
