/*
 * Saves and restores the player's team batting lineup for a league game as one SQLite row holding
 * a version number and a blob. The row-level WriteData finds the player's team in the league
 * simulation, sorts its lineup cards by batting order and writes the count and card IDs as
 * strings. The row-level ReadData parses them back and passes the IDs to the match result scene
 * manager. The parameterless WriteData, ReadData and DeleteData go through the SQL manager under
 * one save group, and each returns true without touching the database while the tutorial is
 * active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

/// <summary>
/// Orders cards by GetBattingOrder; used for AL teams.
/// </summary>
public class ALStartingCompareOrder : IComparer<PlayerCard>
{
	//比較オーバーライド
	public int Compare(PlayerCard left, PlayerCard right)
	{
        return left.GetBattingOrder().CompareTo(right.GetBattingOrder());
	}

	
}

/// <summary>
/// Orders cards by GetNDHBattingOrder; used for teams whose league is not AL.
/// </summary>
public class NLStartingCompareOrder : IComparer<PlayerCard>
{

    //比較オーバーライド
    public int Compare(PlayerCard left, PlayerCard right)
    {
        return left.GetNDHBattingOrder().CompareTo(right.GetNDHBattingOrder());
    }


}

public class OnLeagueGameLinupDB : SQLInterface
{
    public int m_Version;
    /// <summary>
    /// Set to true after a successful read or write through the SQL manager.
    /// </summary>
    public bool m_Read;
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	public OnLeagueGameLinupDB()
	{

	}

	public string GetTableName()
	{
		return "OnLeagueGameLinupDB";
	}

	public void SetSchema( out SQLSchema nSQLSchema )
	{
		nSQLSchema = new SQLSchema();

		nSQLSchema.m_TableName = GetTableName();

		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
        nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);

	}

	public void WriteData( SQLiteQuery qr, int nRowID )
	{
        if (LeagueManager.LeagueInfo.IsAllStarGame()) return;

        MemoryStream stream = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(stream);

        // Values are bound in the order SetSchema adds columns (Version, then SaveData), with the
        // row ID bound last.
        qr.Bind(m_Version);
        
        TEAM_TYPE TeamIndex = TEAM_TYPE.eTM_MAX;
        AISimulationManager AiSim = m_GameDataStorage.m_AILeagueSimulationManager;

        // The loop has no break, so if several teams share the UID, the last one found is used.
        for (int i = 0; i < (int)TEAM_TYPE.eTM_MAX; ++i)
        {
            if (AiSim.m_Team[i].m_UID == m_GameDataStorage.m_MyTeamData.m_teamUID)
            {
                TeamIndex = (TEAM_TYPE)i;
            }
        }


        List<PlayerCard> StartingList = new List<PlayerCard>();
        for (int i = 0; i < (int)BATTER_LINEUP.eBL_MAX; ++i)
        {
            PlayerCard Card = AiSim.m_Team[(int)TeamIndex].m_BatterLineup[i].GetPlayerCardInfo();
            StartingList.Add(Card);
           
        }
        // The sort comparer depends on the league, so the saved order follows the batting order
        // that applies there.
        if (AiSim.m_eLeague == TEAM_LEAGUE.AL)
        {
            StartingList.Sort(new ALStartingCompareOrder());
        }
        else
        {
            StartingList.Sort(new NLStartingCompareOrder());
        }

        // Each value is written as a length-prefixed string, and ReadData reads it back with
        // ReadString and int.Parse. For example, a nine-card lineup is stored as "9" followed by
        // nine ID strings.
        bw.Write(StartingList.Count.ToString());
        for (int i = 0; i < StartingList.Count;++i )
        {
            bw.Write(StartingList[i].GetCardID().ToString());
        }
      
        qr.Bind(stream.ToArray());
        qr.Bind(nRowID);

        bw.Close();
        stream.Close();
        bw = null;
        stream = null;
	}

	public void ReadData( SQLiteQuery qr )
	{
		try {
			int version		= qr.GetInteger("Version");
            byte[] Data = qr.GetBlob("SaveData");

            //ここでデータ分解
            MemoryStream mem = new MemoryStream(Data);
            mem.Seek(0, SeekOrigin.Begin);			//	ストリーム位置の設定
            BinaryReader br = new BinaryReader(mem);	//	ストリームに積まれているものをバイナリで読み込む

            // A count of zero or less is treated as corrupt: the error is logged and the row is
            // deleted.
            int LineCount = int.Parse(br.ReadString());
            if (LineCount > 0)
            {
                List<int> StartingList = new List<int>();

                for (int i = 0; i < LineCount; ++i)
                {
                    StartingList.Add(int.Parse(br.ReadString()));
                }

                // If the current game manager is not this type, the cast throws, and the catch
                // deletes the saved row.
                LeagueMatchResultSceneManager manager = (LeagueMatchResultSceneManager)GlobalData.GetGameManager();
                manager.SettingStartBatterList(StartingList);
            }
            else
            {
                Debug.LogError("OnLeagueGameLinupDB Error!!!! " );
                DeleteData();
            }


            mem.Close();
            br.Close();
            mem = null;
            br = null;
           


        }
        catch (Exception ex)
        {
            Debug.LogError(ex.ToString());

            // Any parse or read failure removes the saved lineup instead of leaving bad data for
            // the next load.
            DeleteData();
        }

	}

	public bool WriteData()
	{
        if (Singlton<TutoManager>.I.GetActive()) return true;

        bool bRes = true;

		// UpdateDB calls back into WriteData(qr, row) to fill the query.
		if( m_GameDataStorage.m_SQLManager.UpdateDB( this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA ) ) {
			m_Read	= true;
		} else {	
			bRes = false;
			Debug.LogError( "OnLeagueGameLinupDB :: WriteData Errer Table" + GetTableName() );
		}
		return bRes;
	}

	public bool ReadData()
	{
        if (Singlton<TutoManager>.I.GetActive()) return true;

        bool bRes = true;

		if( m_GameDataStorage.m_SQLManager.ReadDB( this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA ) ) {
			m_Read = true;
		} else {	
			bRes = false;
			Debug.LogError( "OnLeagueGameLinupDB :: ReadData Errer Table" + GetTableName() );
		}
		return bRes;
	}

	public bool DeleteData()
	{
        if (Singlton<TutoManager>.I.GetActive()) return true;

        bool bRes = true;
		
		if( m_GameDataStorage.m_SQLManager.DeleteDB( this, (int)SAVE_GROUP_ID.eSQ_SAVEDATA_1_DATA ) ) {
		} else {	
			bRes = false;
			Debug.LogError( "OnLeagueGameLinupDB :: DeleteData Errer Table" + GetTableName() );
		} 
		return bRes;
	}
}
