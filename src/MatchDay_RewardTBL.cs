/*
 * Loads reward rows from a comma-separated text asset into a list and looks them up by ID.
 * Initialize must run first; it parses each line into a MatchDay_RewardInfo with a rank range and
 * three item/count pairs. The static GetRewardInfo fetches the registered table instance from the
 * level manager's table manager and runs a linear search on it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class MatchDay_RewardTBL : ClassObject {
	private List<MatchDay_RewardInfo> m_TBL = new List<MatchDay_RewardInfo>();

	public MatchDay_RewardTBL() {
	} // end of constructor

	public override int GetClassType() {
		return ( int )( TBL_NAME.eTN_MATCHDAY_REWARD_TBL );
	} // end of GetClassType

	public bool Initialize( string tblName ) {
		return LoadData( tblName );
	} // end of Initialize

	/// <summary>
	/// Returns false only when the asset can't be loaded; a short or non-numeric row throws from
	/// int.Parse or the array index instead.
	/// </summary>
	private bool LoadData( string tblName ) {
		TextAsset newAsset = Singlton<AssetBundleManager>.I.LoadTBL(tblName) as TextAsset;
		if(newAsset == null) { Debug.LogError(" MatchDay_TeamTBL LoadData Resource Error!! : "+tblName); return false; }
		
		MemoryStream ms = new MemoryStream(newAsset.bytes);
		StreamReader reader = new StreamReader (ms, System.Text.Encoding.UTF8);

		string lineData = null;
		while ( reader.EndOfStream == false ) {
			lineData = reader.ReadLine();
			// Expected columns are ID, minrank, maxrank, then three pairs of item index and item
			// count, nine in all; extra columns are ignored.
			string[] linedata = lineData.Split(',');
			int nOffSet = 0;

			MatchDay_RewardInfo newData = new MatchDay_RewardInfo();
			newData.ID = int.Parse(linedata[nOffSet++]);
			newData.minrank = int.Parse(linedata[nOffSet++]);
			newData.maxrank = int.Parse(linedata[nOffSet++]);
			newData.itemindex[0] = int.Parse(linedata[nOffSet++]);
			newData.Itemnum[0] = int.Parse(linedata[nOffSet++]);
			newData.itemindex[1] = int.Parse(linedata[nOffSet++]);
			newData.Itemnum[1] = int.Parse(linedata[nOffSet++]);
			newData.itemindex[2] = int.Parse(linedata[nOffSet++]);
			newData.Itemnum[2] = int.Parse(linedata[nOffSet++]);

			m_TBL.Add( newData );
		} // end while
		
		reader.Close();
		ms.Close();

		return true;
	} // end of LoadData

	/// <summary>
	/// Linear search returning the first row with a matching ID, so a later row with a duplicate ID
	/// is never reached; returns null when none match.
	/// </summary>
	private MatchDay_RewardInfo _GetRewardInfo( int ID ) {
		for(int i=0;i<m_TBL.Count;i++) {
			if(m_TBL[i].ID == ID)
				return m_TBL[i];
		} // end for
		return null;
	} // end of _GetRewardInfo

	/// <summary>
	/// Works only after this table has been loaded and registered under eTN_MATCHDAY_REWARD_TBL.
	/// </summary>
	public static MatchDay_RewardInfo GetRewardInfo( int ID ) {
		MatchDay_RewardTBL tbl = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_MATCHDAY_REWARD_TBL ) as MatchDay_RewardTBL;
		return tbl._GetRewardInfo(ID);
	} // end of GetRewardInfo
} // end of MatchDay_RewardTBL
