/*
 * Two SQLite table adapters that save game state into one row of a table with an integer Version
 * column and a blob SaveData column. Each blob is built by writing every value as a
 * length-prefixed string with BinaryWriter. It is read back by parsing those strings in exactly
 * the same order, so each class's write and read methods form one format that must change
 * together. MyTeamPlayerCardDataDB stores record values and recent-record lists for the equipped
 * batter and pitcher cards; OnAllStarLeagueGameDataDB stores a running all-star league simulation
 * with its flags, count, inning, decision players, base runners and both teams' rosters. The
 * parameterless WriteData, ReadData and DeleteData hand this object to the SQL manager for row 1;
 * all three return true without touching the database while the tutorial is active, and m_Read
 * lets ReadData skip the database once data has been read or written.
 */
using UnityEngine;


public class MyTeamPlayerCardDataDB : SQLInterface
{
	/// <summary>
	/// Bound as-is into the Version column by WriteData(SQLiteQuery, int).
	/// </summary>
	public int m_Version;
	/// <summary>
	/// Set after a successful UpdateDB or ReadDB; while it is true, ReadData() returns true without
	/// querying the database again.
	/// </summary>
	public bool m_Read;
	/// <summary>
	/// Taken from the level manager when the object is constructed, so the level manager must
	/// already exist at that point.
	/// </summary>
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	// ---------------------------------------------------------------------------------

	public string GetTableName()
	{
		return "MyTeamPlayerCardDataDB";
	}

	/// <summary>
	/// Searches the equipped batter slots first and then the equipped pitcher slots, returning the
	/// first card whose unique ID matches, or null when none does; ReadData(SQLiteQuery) uses a
	/// null result to choose between applying and skipping a stored entry.
	/// </summary>
	private PlayerCard FindPlayerCard(uint nUniqueID)
	{
		for (int j = 0; j < 2; j++) {
			PLAYERCARD_SLOT_TYPE type = (j == 0) ? PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER : PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER;
			int count = GlobalData.GetLevelManager ().m_MyTeamPlayerCardManager.GetPlayerCardCount (type);
			for (int i = 0; i < count; i++) {
				PlayerCard pCard = GlobalData.GetLevelManager ().m_MyTeamPlayerCardManager.GetPlayerCard (type, i);
				if (pCard.GetUniqueID () == nUniqueID)
					return pCard;
			}
		}
		return null;
	}

	/// <summary>
	/// Declares Version as INTEGER and SaveData as BLOB; OnAllStarLeagueGameDataDB declares the
	/// same pair under its own table name.
	/// </summary>
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema           = new SQLSchema ();
		nSQLSchema.m_TableName = GetTableName ();		
		
		nSQLSchema.AddColumn ("Version"     , (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn ("SaveData"    , (int)SQLiteQuery.TYPE.BLOB);
	}


	/// <summary>
	/// Binds Version, then the blob, then the row ID, so the query must take its parameters in that
	/// order. The blob holds one entry per equipped batter card followed by one per equipped
	/// pitcher card, with no entry count in front, so the reader finds the end by stream position.
	/// </summary>
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream ();
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter (ms);

		qr.Bind (m_Version);		

		PlayerCard pCard;
		int count;
		PLAYERCARD_SLOT_TYPE type;

		for (int j = 0; j < 2; j++) {
			if (j == 0)
				type = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER;
			else
				type = PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER;

			count = GlobalData.GetLevelManager ().m_MyTeamPlayerCardManager.GetPlayerCardCount (type);

			for (int i = 0; i < count; i++) {
				pCard = GlobalData.GetLevelManager ().m_MyTeamPlayerCardManager.GetPlayerCard (type, i);
				// Each entry starts with the card's unique ID, which the reader uses to find the
				// matching owned card.
				bw.Write (pCard.GetUniqueID ().ToString ());

				// For each of the 42 record kinds the total, month and today values are written in
				// that order, 126 strings per card; both branches of ReadData(SQLiteQuery) consume
				// exactly this many.
				for (int k = 0; k < 42; k++)
				{
					bw.Write (pCard.GetTotalRecordValue ((PLAYERCARD_RECORD)k).ToString ());
					bw.Write (pCard.GetMonthRecordValue ((PLAYERCARD_RECORD)k).ToString ());
					bw.Write (pCard.GetTodayRecordValue ((PLAYERCARD_RECORD)k).ToString ());
				}


				//최근 10경기 기록 

				bw.Write (pCard.m_LastHitterRecord.Count.ToString ());
				// Each list is stored as its count followed by its items, so an empty list costs a
				// single "0" string.
				for (int k = 0; k < pCard.m_LastHitterRecord.Count; k++) {
					bw.Write (pCard.m_LastHitterRecord[k].ToString ());
				}

				// Ex lists write two strings per item, bat then record, which the reader passes to
				// the LastHItterRecord constructor in that order.
				bw.Write (pCard.m_LastHitterRecordEx.Count.ToString ());
				for (int k = 0; k < pCard.m_LastHitterRecordEx.Count; k++) {
					bw.Write (pCard.m_LastHitterRecordEx[k].bat.ToString ());
					bw.Write (pCard.m_LastHitterRecordEx[k].record.ToString ());
				}


				//경기중 최근 10타석 기록
				bw.Write (pCard.m_LastHitterRecordMatch.Count.ToString ());
				for (int k = 0; k < pCard.m_LastHitterRecordMatch.Count; k++) {
					bw.Write (pCard.m_LastHitterRecordMatch[k].ToString ());
				}

				bw.Write (pCard.m_LastHitterRecordMatchEx.Count.ToString ());
				for (int k = 0; k < pCard.m_LastHitterRecordMatchEx.Count; k++) {
					bw.Write (pCard.m_LastHitterRecordMatchEx[k].bat.ToString ());
					bw.Write (pCard.m_LastHitterRecordMatchEx[k].record.ToString ());
				}

				//타격시점 최근 성적
				bw.Write (pCard.m_LastHitterRecordBattle.Count.ToString ());
				for (int k = 0; k < pCard.m_LastHitterRecordBattle.Count; k++) {
					bw.Write (pCard.m_LastHitterRecordBattle[k].ToString ());
				}

				bw.Write (pCard.m_LastHitterRecordBattleEx.Count.ToString ());
				for (int k = 0; k < pCard.m_LastHitterRecordBattleEx.Count; k++) {
					bw.Write (pCard.m_LastHitterRecordBattleEx[k].bat.ToString ());
					bw.Write (pCard.m_LastHitterRecordBattleEx[k].record.ToString ());
				}
			}
		}

		// The blob is bound only after every card is written, and the row ID is bound last to
		// match the parameter order.
		qr.Bind (ms.ToArray());
		qr.Bind (nRowID);

		ms.Close ();
		bw.Close ();

		ms = null;
		bw = null;
	}

	/// <summary>
	/// Stored entries are read until the blob ends and looked up by unique ID. A stored entry is
	/// applied only when an owned card has that unique ID.
	/// </summary>
	public void ReadData(SQLiteQuery qr)
	{
		int nVersion = qr.GetInteger ("Version");
		byte[] data = qr.GetBlob ("SaveData");

		System.IO.MemoryStream ms = new System.IO.MemoryStream(data);
		// Starts the stream at offset 0 so the Position < Length test below covers the whole blob.
		ms.Seek (0, System.IO.SeekOrigin.Begin);
		System.IO.BinaryReader br = new System.IO.BinaryReader(ms);

		PlayerCard pCard;
		uint UniqueID;

		while (ms.Position < ms.Length)
		{
			
			// Each stored entry is matched to an owned card by its unique ID, and the loop runs
			// until the blob is used up.
			{
				// Parsed as uint, so a string that is not a non-negative number in uint range
				// throws here and stops the whole read.
				UniqueID = uint.Parse (br.ReadString ());
				pCard = FindPlayerCard (UniqueID);

				if (pCard != null)
				{
					for (int k = 0; k < 42; k++)
					{
						pCard.SetTotalRecordValue((PLAYERCARD_RECORD)k, int.Parse (br.ReadString ()));
						pCard.SetMonthRecordValue((PLAYERCARD_RECORD)k, int.Parse (br.ReadString ()));
						pCard.SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse (br.ReadString ()), false);
					}

					//최근 10경기 기록 
					int ListCount;
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						// Items are appended without clearing the list first, so anything the card
						// already holds stays ahead of the loaded items.
						pCard.m_LastHitterRecord.Add ((uint)int.Parse (br.ReadString ()));
					}

					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						// Arguments are evaluated left to right, so the first string becomes the
						// bat value and the second the record value, matching the write order.
						pCard.m_LastHitterRecordEx.Add (new LastHItterRecord(int.Parse (br.ReadString ()),int.Parse (br.ReadString ())));
					}


					//경기중 최근 10타석 기록
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						pCard.m_LastHitterRecordMatch.Add ((uint)int.Parse (br.ReadString ()));
					}

					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						pCard.m_LastHitterRecordMatchEx.Add (new LastHItterRecord(int.Parse (br.ReadString ()),int.Parse (br.ReadString ())));
					}

					//타격시점 최근 성적
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						pCard.m_LastHitterRecordBattle.Add ((uint)int.Parse (br.ReadString ()));
					}
					
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						pCard.m_LastHitterRecordBattleEx.Add (new LastHItterRecord(int.Parse (br.ReadString ()),int.Parse (br.ReadString ())));
					}
				}
				else
				{
					// When no owned card has the ID, the entry's strings are still consumed. The skip must
					// read exactly as many strings as the write produced, or every later card
					// reads from the wrong position.
					for (int k = 0; k < 42; k++)
					{
						// Three strings per record kind for 42 kinds, matching the total, month
						// and today values written per card.
						br.ReadString ();
						br.ReadString ();
						br.ReadString ();
					}

					//최근 10경기 기록 
					int ListCount;
					// Counts are still parsed here because they tell how many item strings follow.
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						br.ReadString ();
					}

					ListCount = int.Parse (br.ReadString ());
					// Ex items were written as two strings each, so each item takes two reads.
					for (int k = 0; k < ListCount; k++) {
						br.ReadString ();
						br.ReadString ();
					}


					//경기중 최근 10타석 기록
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						br.ReadString ();
					}

					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						br.ReadString ();
						br.ReadString ();
					}

					//타격시점 최근 성적
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						br.ReadString ();
					}
					
					ListCount = int.Parse (br.ReadString ());
					for (int k = 0; k < ListCount; k++) {
						br.ReadString ();
						br.ReadString ();
					}				
				}
			}
		}

		ms.Close ();
		br.Close ();
		ms = null;
		br = null;
	}

	/// <summary>
	/// Saves through UpdateDB on row 1; on success m_Read is set so a later ReadData() does not
	/// reload the stored row over the in-memory cards. A failure is logged and returned as false.
	/// </summary>
	public bool WriteData()
	{
		// While the tutorial is active nothing is saved and true is returned, so callers see a
		// success.
		if(Singlton<TutoManager>.I.GetActive())
			return true;						
		bool bRtVal = true;

		if (m_GameDataStorage.m_SQLManager.UpdateDB (this, 1)) {
			m_Read = true;
		}
		else
		{
			bRtVal = false;
			Debug.LogError ("MyTeamPlayerCardData :: WriteData Errer Table" + GetTableName());
		}

		return bRtVal;
	}

	/// <summary>
	/// Returns true at once when the tutorial is active or m_Read is set; otherwise reads row 1 and
	/// sets m_Read only on success, so a failed read is tried again on the next call.
	/// </summary>
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive())
			return true;	

		if (m_Read) {
			return true;
		}
		bool bRtVal = true;

		if (m_GameDataStorage.m_SQLManager.ReadDB (this, 1)) {
			m_Read = true;
		}
		else
		{
			bRtVal = false;
		}					

		return bRtVal;
	}

	/// <summary>
	/// Deletes row 1 and returns whether DeleteDB succeeded.
	/// </summary>
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive())
			return true;						
		bool bRtVal = true;

		if (m_GameDataStorage.m_SQLManager.DeleteDB (this, 1)) {
		}
		else
		{
			bRtVal = false;
		}
		
		return bRtVal;
	}
}

/// <summary>
/// Saves and restores the simulation held in m_GameDataStorage.m_AILeagueSimulationManager,
/// together with the league match UID and the global home and away rotation values.
/// </summary>
public class OnAllStarLeagueGameDataDB : SQLInterface
{
	/// <summary>
	/// Set after a successful UpdateDB or ReadDB; while it is true, ReadData() skips the database.
	/// </summary>
	public bool m_Read;
	/// <summary>
	/// Taken from the level manager at construction, so the level manager must already exist then.
	/// </summary>
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	// ---------------------------------------------------------------------------------

	public int m_Version = 1;	

	public OnAllStarLeagueGameDataDB()
		{}

	public string GetTableName()
	{
		return "OnAllStarLeagueGameDataDB";
	}

	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema           = new SQLSchema ();
		nSQLSchema.m_TableName = GetTableName ();		

		nSQLSchema.AddColumn ("Version"     , (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn ("SaveData"    , (int)SQLiteQuery.TYPE.BLOB);
	}


	/// <summary>
	/// Writes a header of match UID, play type, flags, league, lineup flags, ground, hand play,
	/// inning state and decision players, then hold pitchers, three base slots and two team blocks.
	/// All of it is always written; ReadData(SQLiteQuery) reads past the league value only when the
	/// stored game-on flag is "1".
	/// </summary>
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream ();
		System.IO.BinaryWriter bw = new System.IO.BinaryWriter (ms);
		qr.Bind (m_Version);
		//ongamemanager의 simul manager 직접 접근 (비동기 문제 회피)
		AISimulationManager SimulManager = m_GameDataStorage.m_AILeagueSimulationManager;

		// The league match UID is the first string; the reader restores it before anything else.
		bw.Write (LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchUID().ToString());

		bw.Write ( ( (int)SimulManager.m_Type ).ToString () );
		// Booleans are stored as "1" or "0", and the reader treats only "1" as true.
		bw.Write ( ( SimulManager.m_TextBroadCast?1:0 ).ToString () );
		bw.Write ( ( SimulManager.m_ChancePlayCancel?1:0 ).ToString () );
		bw.Write ( ( SimulManager.m_IsGameOn?1:0 ).ToString () );
	
		bw.Write ( ((int)SimulManager.m_eLeague).ToString());

		bw.Write ((SimulManager.m_homeTeamLineUp?1:0).ToString ());
		bw.Write ((SimulManager.m_awayTeamLineUp?1:0).ToString ());
	
		bw.Write ((SimulManager.m_IsMyHomeGround?1:0).ToString ());				
		bw.Write (SimulManager.m_Ground.ToString ());

		//이후 경기에 필요한 데이터 저장
		bw.Write (SimulManager.m_nHandPlayCount.ToString ());
		bw.Write (((SimulManager.m_bHandPlay?1:0).ToString ()));
	

		bw.Write (SimulManager.m_Inning.ToString ());
		bw.Write (SimulManager.m_OutCount.ToString ());
		bw.Write (SimulManager.m_StrikeCount.ToString ());
		bw.Write (SimulManager.m_BallCount.ToString ());

		bw.Write ((((int)SimulManager.m_InningType)).ToString ());
	


		// Win, lose and winning-hit players are each stored as player UID followed by team UID.
		bw.Write (SimulManager.m_winPitcher.m_PlayerUID.ToString());
		bw.Write (SimulManager.m_winPitcher.m_TeamUID.ToString());
		bw.Write (SimulManager.m_losePitcher.m_PlayerUID.ToString());
		bw.Write (SimulManager.m_losePitcher.m_TeamUID.ToString());
		bw.Write (SimulManager.m_winningHitBatter.m_PlayerUID.ToString());
		bw.Write (SimulManager.m_winningHitBatter.m_TeamUID.ToString());
		// The rotation values live in GlobalData rather than the simulation manager, so they are
		// saved alongside it here.
		bw.Write (GlobalData.g_HomeRotation.ToString());
		bw.Write (GlobalData.g_AwayRotation.ToString());

		// Hold pitchers are stored as a count followed by player UID and team UID pairs; the
		// reader rebuilds each as a new SimulPlayerInfo.
		bw.Write (SimulManager.m_holdPitcher.Count.ToString());
		for (int i=0; i<SimulManager.m_holdPitcher.Count; i++) {
			bw.Write (SimulManager.m_holdPitcher [i].m_PlayerUID.ToString());
			bw.Write (SimulManager.m_holdPitcher [i].m_TeamUID.ToString());
		}

	    // For each of three base slots the runner's card ID and the on-base pitcher's card ID are
	    // written, or "0" twice when the slot has no runner. The reader keeps these IDs and
	    // reattaches runners and pitchers by card ID while it rebuilds the teams.
	    for(int i=0; i<3; i++)
	    {	
			if (SimulManager.m_BaseRunner [i].m_Runner == null) {
				bw.Write (0.ToString ());
				bw.Write (0.ToString ());
			} else {
				bw.Write (SimulManager.m_BaseRunner [i].m_Runner.GetPlayerCardInfo ().GetCardID ().ToString ());
				bw.Write (SimulManager.m_BaseRunner [i].m_OnBasePitcher.GetPlayerCardInfo ().GetCardID ().ToString ());
			}           
	    }


		for (int t=0; t<2; t++) {
			// The reader parses this with byte.Parse, so the team UID must be between 0 and 255
			// for the load to succeed.
			bw.Write (SimulManager.m_Team[t].m_UID.ToString());
			

			//이닝별 스코어
		    bw.Write (SimulManager.m_Inning.ToString()); 
		    // The inning count is written ahead of the scores: with m_Inning at 3, the strings are
		    // "3" then the scores for innings 0, 1 and 2, and the reader loops on that stored
		    // count.
		    for(int i=0; i<SimulManager.m_Inning; i++)
		    { 
		    	bw.Write (SimulManager.m_Team[t].GetInningScore(i).ToString());
		    }
		   
		    bw.Write (SimulManager.m_Team[t].m_Score.ToString ());
		    bw.Write (SimulManager.m_Team[t].m_HCount.ToString ());
		    bw.Write (SimulManager.m_Team[t].m_BBCount.ToString ());

			// m_StartPitcher is later compared with the current pitcher's card ID to decide
			// whether that pitcher gets the starter slot.
			bw.Write (SimulManager.m_Team[t].m_CurrBatterLineUp.ToString ());
			bw.Write (SimulManager.m_Team[t].m_StartPitcher.ToString ());

			// Each of the nine lineup entries is unique ID, card ID, defensive position, 42 today
			// record values and play order, 46 strings in all.
			for (int i=0; i<9; i++) {
				PlayerCard pPlayerCard = SimulManager.m_Team [t].m_BatterLineup [i].GetPlayerCardInfo ();

				bw.Write (pPlayerCard.GetUniqueID ().ToString ());
				bw.Write (pPlayerCard.GetCardID ().ToString ());
				bw.Write (pPlayerCard.GetCurrGameDefensePosition ().ToString ());

				for (int k = 0; k < 42; k++) {
					bw.Write (pPlayerCard.GetTodayRecordValue ((PLAYERCARD_RECORD)k).ToString ());
				}
				bw.Write (pPlayerCard.GetTodayRecord ().m_PlayOrder.ToString ());
		
				// CheckDuplicate is called with each card ID in the same order
				// ReadData(SQLiteQuery) calls it while rebuilding.
				SimulManager.m_Team [t].CheckDuplicate (pPlayerCard.GetCardID ());
			}

			// Substitute batters are all or nothing: 5 when the first substitute slot has base
			// info, otherwise 0. The count is written so the reader loops the same number of
			// times.
			int nBSCount = 5;
			if( SimulManager.m_Team [t].m_BatterSub[0].GetPlayerCardBaseInfo () == null )
				nBSCount = 0;
			bw.Write (nBSCount.ToString ());
			for (int i=0; i<nBSCount; i++) {
				PlayerCard pPlayerCard = SimulManager.m_Team [t].m_BatterSub [i].GetPlayerCardInfo ();

				bw.Write (pPlayerCard.GetUniqueID ().ToString ());
				bw.Write (pPlayerCard.GetCardID ().ToString ());
				bw.Write (pPlayerCard.GetCurrGameDefensePosition ().ToString ());

				for (int k = 0; k < 42; k++) {
					bw.Write (pPlayerCard.GetTodayRecordValue ((PLAYERCARD_RECORD)k).ToString ());
				}
				bw.Write (pPlayerCard.GetTodayRecord ().m_PlayOrder.ToString ());

				SimulManager.m_Team [t].CheckDuplicate (pPlayerCard.GetCardID ());
			}

			// The current pitcher's entry puts relief slot and hold-condition out count where
			// batters have a defensive position; the reader sets position 1 itself.
			PlayerCard pitchPlayerCard = SimulManager.m_Team [t].m_Pitcher.GetPlayerCardInfo ();

			bw.Write (pitchPlayerCard.GetUniqueID ().ToString ());
			bw.Write (pitchPlayerCard.GetCardID ().ToString ());
			bw.Write (((int)SimulManager.m_Team [t].m_Pitcher.m_ReliefSlot).ToString ());		
			bw.Write (SimulManager.m_Team [t].m_Pitcher.m_HoldConditionOutCount.ToString ());
			for (int k = 0; k < 42; k++) {
				bw.Write (pitchPlayerCard.GetTodayRecordValue ((PLAYERCARD_RECORD)k).ToString ());
			}
			bw.Write (pitchPlayerCard.GetTodayRecord ().m_PlayOrder.ToString ());

			SimulManager.m_Team [t].CheckDuplicate (pitchPlayerCard.GetCardID ());

			// Six relief pitcher entries follow with the same layout as the current pitcher.
			for (int i=0; i< 6; i++) {
				PlayerCard pPlayerCard = SimulManager.m_Team [t].m_PitcherSub [i].GetPlayerCardInfo ();

				bw.Write (pPlayerCard.GetUniqueID ().ToString ());
				bw.Write (pPlayerCard.GetCardID ().ToString ());
				bw.Write (((int)SimulManager.m_Team [t].m_PitcherSub [i].m_ReliefSlot).ToString ());		
				bw.Write (SimulManager.m_Team [t].m_PitcherSub [i].m_HoldConditionOutCount.ToString ());

				for (int k = 0; k < 42; k++) {
					bw.Write (pPlayerCard.GetTodayRecordValue ((PLAYERCARD_RECORD)k).ToString ());
				}
				bw.Write (pPlayerCard.GetTodayRecord ().m_PlayOrder.ToString ());

				SimulManager.m_Team [t].CheckDuplicate (pPlayerCard.GetCardID ());
			}			
		}
	

		// Version, blob, row ID: the same binding order as the other table.
		qr.Bind (ms.ToArray());
		qr.Bind (nRowID);

		ms.Close ();
		bw.Close ();

		ms = null;
		bw = null;
	}

	/// <summary>
	/// Resets AllStarManager and then the simulation manager before parsing, so any field not
	/// restored below keeps its Init value. Player cards are looked up through AllStarManager by
	/// team index and card ID.
	/// </summary>
	public void ReadData(SQLiteQuery qr)
	{
		AllStarManager.Init ();
		int nVersion = qr.GetInteger ("Version");
		byte[] data = qr.GetBlob ("SaveData");

		System.IO.MemoryStream ms = new System.IO.MemoryStream(data);
		ms.Seek (0, System.IO.SeekOrigin.Begin);
		System.IO.BinaryReader br = new System.IO.BinaryReader(ms);

		AISimulationManager SimulManager = m_GameDataStorage.m_AILeagueSimulationManager;

		SimulManager.Init ();

		LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchUID(int.Parse(br.ReadString ()));


		SimulManager.m_Type = ( eGAME_PLAY_TYPE )(int.Parse (br.ReadString ()));
		SimulManager.m_TextBroadCast = ( int.Parse (br.ReadString ()) == 1 ) ? true : false;
		SimulManager.m_ChancePlayCancel = ( int.Parse (br.ReadString ()) == 1 ) ? true : false;

		SimulManager.m_IsGameOn = ( int.Parse (br.ReadString ()) == 1 ) ? true : false;

		SimulManager.m_eLeague = ( TEAM_LEAGUE ) ( int.Parse (br.ReadString ()) );

		// When the stored game is not on, nothing after the league value is read and the
		// simulation keeps its Init state.
		if (SimulManager.m_IsGameOn) {
			SimulManager.m_homeTeamLineUp = ( int.Parse (br.ReadString ()) == 1 ) ? true : false;
			SimulManager.m_awayTeamLineUp = ( int.Parse (br.ReadString ()) == 1 ) ? true : false;

			SimulManager.m_IsMyHomeGround = ( int.Parse (br.ReadString ()) == 1 ) ? true : false;
			SimulManager.m_Ground = uint.Parse (br.ReadString ());

			SimulManager.m_nHandPlayCount = int.Parse (br.ReadString ());
			SimulManager.m_bHandPlay = ( int.Parse (br.ReadString ()) == 1 ) ? true : false;


			SimulManager.m_Inning = int.Parse (br.ReadString ());
			SimulManager.m_OutCount = int.Parse (br.ReadString ());
			SimulManager.m_StrikeCount = int.Parse (br.ReadString ());
			SimulManager.m_BallCount = int.Parse (br.ReadString ());

			SimulManager.m_InningType = ( INNING_TYPE ) ( int.Parse (br.ReadString ()) );

			SimulManager.m_winPitcher.m_PlayerUID = uint.Parse (br.ReadString ());
			SimulManager.m_winPitcher.m_TeamUID = uint.Parse (br.ReadString ());
			SimulManager.m_losePitcher.m_PlayerUID = uint.Parse (br.ReadString ());
			SimulManager.m_losePitcher.m_TeamUID = uint.Parse (br.ReadString ());
			SimulManager.m_winningHitBatter.m_PlayerUID = uint.Parse (br.ReadString ());
			SimulManager.m_winningHitBatter.m_TeamUID = uint.Parse (br.ReadString ());

			GlobalData.g_HomeRotation = uint.Parse (br.ReadString ());
			GlobalData.g_AwayRotation = uint.Parse (br.ReadString ());

			int nHoldCount = int.Parse (br.ReadString ());
			for (int i = 0; i < nHoldCount; i++) {
				SimulPlayerInfo info = new SimulPlayerInfo ();
				info.m_PlayerUID = uint.Parse (br.ReadString ());
				info.m_TeamUID = uint.Parse (br.ReadString ());
				SimulManager.m_holdPitcher.Add (info);
			}



			// Base-slot card IDs are read before the team blocks so they are on hand as each
			// player is rebuilt.
			uint[] arBaseRunner = new uint[3];
			uint[] arOnBasePitcher = new uint[3];


			uint InningUID = 0;
			uint cardID = 0;
	
			for (int i = 0; i < 3; i++) {
				arBaseRunner [i] = uint.Parse (br.ReadString());
				arOnBasePitcher [i] = uint.Parse (br.ReadString());
			}

		
			for (int t=0; t<2; t++) 
			{
				//이닝별 스코어
				SimulManager.m_Team[t].m_UID = byte.Parse(br.ReadString());
				// The team league is copied from the simulation league read from the header.
				SimulManager.m_Team[t].m_eLeague = SimulManager.m_eLeague;

				int nInningTempCount = int.Parse(br.ReadString ());
				for(int i=0; i<nInningTempCount; i++)
				{
					// Scores are appended after Init, and their number comes from the blob rather
					// than from m_Inning.
					SimulManager.m_Team[t].m_InningScore.Add( int.Parse (br.ReadString ()) );
				}

				SimulManager.m_Team[t].m_Score = int.Parse (br.ReadString ());
				SimulManager.m_Team[t].m_HCount = int.Parse (br.ReadString ());
				SimulManager.m_Team[t].m_BBCount = int.Parse (br.ReadString ());

				SimulManager.m_Team[t].m_CurrBatterLineUp = int.Parse (br.ReadString ());
				SimulManager.m_Team[t].m_StartPitcher = uint.Parse (br.ReadString ());

				PlayerCard playerCard = null;
				for (int i=0; i<9; i++) 
				{
					// InningUID receives the stored unique ID so the stream stays aligned; the
					// player is resolved by the card ID that follows.
					InningUID = uint.Parse (br.ReadString ());
					cardID = uint.Parse (br.ReadString ());

					playerCard = AllStarManager.GetPlayerCardByCardID(t,cardID);
					// Lineup players pass true here and substitutes pass false; DefenseSetting
					// runs only for lineup batters and the current pitcher.
					AISimulationTeam.PlayerSetting(playerCard, SimulManager.m_Team[t].m_BatterLineup[i],true);	
					SimulManager.m_Team[t].m_BatterLineup[i].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse (br.ReadString ()));	
					AISimulationTeam.DefenseSetting(SimulManager.m_Team[t].m_BatterLineup[i]);

					for (int k = 0; k < 42; k++) {
						SimulManager.m_Team[t].m_BatterLineup[i].GetPlayerCardInfo().SetTodayRecordValue ( (PLAYERCARD_RECORD)k, int.Parse (br.ReadString ()),false );
					}
				
					// Play order is read only when the stored Version is at least 1; WriteData
					// binds m_Version, which starts at 1, so blobs written by this class include
					// it.
					if (nVersion >= 1) {
						SimulManager.m_Team [t].m_BatterLineup [i].GetPlayerCardInfo ().GetTodayRecord ().m_PlayOrder = int.Parse (br.ReadString ());
					}

					// A runner is attached when a stored slot ID equals this batter's card ID;
					// empty slots hold 0.
					for (int k = 0; k < 3; k++) {
						if (arBaseRunner [k] == cardID) {
							SimulManager.m_BaseRunner [k].m_Runner = SimulManager.m_Team [t].m_BatterLineup [i];											
						} 
					}

					SimulManager.m_Team[t].CheckDuplicate(playerCard.GetCardID());
				}

				// nBSCount comes from the blob, 0 or 5 as written, and indexes m_BatterSub
				// directly.
				int nBSCount = int.Parse(br.ReadString ());
				for (int i=0; i < nBSCount; i++) 
				{
					InningUID = uint.Parse (br.ReadString ());
					cardID = uint.Parse (br.ReadString ());

					playerCard = AllStarManager.GetPlayerCardByCardID(t,cardID);
					AISimulationTeam.PlayerSetting(playerCard, SimulManager.m_Team[t].m_BatterSub[i],false);	
					SimulManager.m_Team[t].m_BatterSub[i].GetPlayerCardInfo().SetCurrGameDefensePosition(int.Parse (br.ReadString ()));				

					for (int k = 0; k < 42; k++) {
						SimulManager.m_Team[t].m_BatterSub[i].GetPlayerCardInfo().SetTodayRecordValue ( (PLAYERCARD_RECORD)k, int.Parse (br.ReadString ()),false);
					}
				
					if (nVersion >= 1) {
						SimulManager.m_Team [t].m_BatterSub [i].GetPlayerCardInfo ().GetTodayRecord ().m_PlayOrder = int.Parse (br.ReadString ());
					}

					for (int k = 0; k < 3; k++) {
						if (arBaseRunner [k] == cardID) {
							SimulManager.m_BaseRunner [k].m_Runner = SimulManager.m_Team [t].m_BatterSub [i];											
						} 
					}
					SimulManager.m_Team[t].CheckDuplicate(playerCard.GetCardID());
				}

				InningUID = uint.Parse (br.ReadString ());
				cardID = uint.Parse (br.ReadString ());	

				playerCard = AllStarManager.GetPlayerCardByCardID(t,cardID);

				AISimulationTeam.PlayerSetting(playerCard, SimulManager.m_Team[t].m_Pitcher, true);	
				// Position 1 is set here because the blob stores the relief slot in the place of a
				// defensive position for pitchers.
				SimulManager.m_Team[t].m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(1);
				AISimulationTeam.DefenseSetting(SimulManager.m_Team[t].m_Pitcher);

				SimulManager.m_Team[t].m_Pitcher.m_ReliefSlot = ( BPLAYER_RP_SLOT )(int.Parse(br.ReadString()));				
				SimulManager.m_Team[t].m_Pitcher.m_HoldConditionOutCount = int.Parse(br.ReadString());
				// With m_StartPitcher 1234 and a current pitcher of card 1234 the starter slot is
				// set; for any other card the slot is derived from the restored relief slot, which
				// must therefore be assigned first.
				if (SimulManager.m_Team [t].m_StartPitcher == cardID) {
					SimulManager.m_Team [t].m_Pitcher.GetPlayerCardInfo ().SetPitcherSlot (BPLAYER_SUB_POSITION.eBPP_SPITCHER);
				} else {
					SimulManager.m_Team [t].m_Pitcher.GetPlayerCardInfo ().SetPitcherSlot (Utility.ConvertSubPitcherPosition (SimulManager.m_Team [t].m_Pitcher.m_ReliefSlot));
				}

				for (int k = 0; k < 42; k++) {
					SimulManager.m_Team[t].m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue ((PLAYERCARD_RECORD)k, int.Parse (br.ReadString ()),false);
				}
				SimulManager.m_Team [t].m_Pitcher.GetPlayerCardInfo ().GetTodayRecord ().m_PlayOrder = int.Parse (br.ReadString ());

				// Pitchers are matched against the on-base pitcher IDs, not the runner IDs.
				for (int k = 0; k < 3; k++) {
					if (arOnBasePitcher [k] == cardID) {
						SimulManager.m_BaseRunner [k].m_OnBasePitcher = SimulManager.m_Team [t].m_Pitcher;
					}
				}
				SimulManager.m_Team[t].CheckDuplicate(playerCard.GetCardID());

				for (int i=0; i < 6; i++) 
				{
					InningUID = uint.Parse (br.ReadString ());
					cardID = uint.Parse (br.ReadString ());	

					playerCard = AllStarManager.GetPlayerCardByCardID(t,cardID);

					AISimulationTeam.PlayerSetting(playerCard, SimulManager.m_Team[t].m_PitcherSub[i],false);	

					SimulManager.m_Team[t].m_PitcherSub[i].m_ReliefSlot = ( BPLAYER_RP_SLOT )(int.Parse(br.ReadString()));				
					SimulManager.m_Team[t].m_PitcherSub[i].m_HoldConditionOutCount = int.Parse(br.ReadString());	
					// Relief pitchers always take their slot from the relief slot and never get
					// the starter slot.
					SimulManager.m_Team[t].m_PitcherSub[i].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition( SimulManager.m_Team[t].m_PitcherSub[i].m_ReliefSlot));				

					for (int k = 0; k < 42; k++) {
						SimulManager.m_Team[t].m_PitcherSub[i].GetPlayerCardInfo().SetTodayRecordValue ( (PLAYERCARD_RECORD)k, int.Parse (br.ReadString ()),false);
					}					
					SimulManager.m_Team [t].m_PitcherSub [i].GetPlayerCardInfo ().GetTodayRecord ().m_PlayOrder = int.Parse (br.ReadString ());

					for (int k = 0; k < 3; k++) {
						if (arOnBasePitcher [k] == cardID) {
							SimulManager.m_BaseRunner [k].m_OnBasePitcher = SimulManager.m_Team [t].m_PitcherSub [i];							
						}
					}
					SimulManager.m_Team[t].CheckDuplicate(playerCard.GetCardID());
				}
			}			
		}

		ms.Close ();
		br.Close ();
		ms = null;
		br = null;
	}

	/// <summary>
	/// Saves through UpdateDB on row 1; on success m_Read is set so a later ReadData() will not
	/// reload the row over the live simulation. A failure is logged and returned as false.
	/// </summary>
	public bool WriteData()
	{
		if(Singlton<TutoManager>.I.GetActive())
			return true;						
		bool bRtVal = true;

		if (m_GameDataStorage.m_SQLManager.UpdateDB (this, 1)) {
			m_Read = true;
		}
		else
		{
			bRtVal = false;
		    Debug.LogError ("OnLeagueGameDataDB :: WriteData Errer Table" + GetTableName());
		}

		return bRtVal;
	}

	/// <summary>
	/// Returns true at once when the tutorial is active or m_Read is set; otherwise reads row 1 and
	/// sets m_Read only on success.
	/// </summary>
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive())
			return true;	

		if (m_Read) {
			return true;
		}
		bool bRtVal = true;

		if (m_GameDataStorage.m_SQLManager.ReadDB (this, 1)) {
			m_Read = true;
		}
		else
		{
			bRtVal = false;
		}					

		return bRtVal;
	}

	/// <summary>
	/// On a successful delete it also resets the simulation manager and calls DeleteData on
	/// m_InGameHitBallTempDataDB, so both are cleared along with the saved row.
	/// </summary>
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive())
			return true;						
		bool bRtVal = true;

		if (m_GameDataStorage.m_SQLManager.DeleteDB (this, 1)) {

			m_GameDataStorage.m_AILeagueSimulationManager.Init ();
			m_GameDataStorage.m_InGameHitBallTempDataDB.DeleteData ();
		}
		else
		{
			bRtVal = false;
		}
		
		return bRtVal;
	}
}
