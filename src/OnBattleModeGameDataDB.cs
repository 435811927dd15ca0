/*
 * Saves the in-progress battle-mode simulation to a single SQLite row and restores it from that
 * row. The write path turns every field of the simulation manager into decimal text with a
 * BinaryWriter and stores it as one blob. The read path parses the strings back in exactly the
 * same order. Any parse or stream error during restore is logged, after which the saved row is
 * deleted and the simulation is reset. The parameterless WriteData, ReadData and DeleteData always
 * target row 1 and do nothing while the tutorial is active.
 */
using UnityEngine;

public class OnBattleModeGameDataDB : SQLInterface
{
	/// <summary>
	/// Bound into the Version column on every write; restore reads that column back but leaves this
	/// field unchanged.
	/// </summary>
	public int m_Version;
	/// <summary>
	/// Set to true after a successful write or read through the parameterless methods; delete never
	/// clears it.
	/// </summary>
	public bool m_Read = false;
	
	/// <summary>
	/// Evaluated when the object is constructed, so the level manager and its storage must already
	/// exist at that point.
	/// </summary>
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
	
	//=================================================
	// Interface
	//=================================================
	public OnBattleModeGameDataDB()
	{
	}
	
	/// <summary>
	/// The same name is used as the schema's table name and in the write-failure log message.
	/// </summary>
	public string GetTableName()
	{
		return "OnBattleModeGameDataDB";
	}
	
	/// <summary>
	/// Two columns: an integer version and one blob that holds the whole serialized game state.
	/// </summary>
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();
		nSQLSchema.m_TableName = GetTableName();
		
		nSQLSchema.AddColumn("Version", 	(int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn("SaveData", 	(int)SQLiteQuery.TYPE.BLOB);		// SaveData
		
	}
	
	/// <summary>
	/// Fills the prepared query's parameters for a row update: version first, then the blob built
	/// below, then the row id. The blob is a flat sequence of length-prefixed strings.
	/// ReadData(SQLiteQuery) must consume them in exactly this order and count.
	/// </summary>
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		// BinaryWriter.Write(string) stores each value as a length prefix followed by UTF-8 text,
		// so every number takes a few bytes of text rather than a fixed binary width.
		System.IO.MemoryStream ms = new System.IO.MemoryStream();
		
		System.IO.BinaryWriter br = new System.IO.BinaryWriter(ms);
		
		// The first bound parameter. The blob and the row id are bound at the end, and that order
		// must match the query the caller prepared.
		qr.Bind(m_Version);
		AISimulationManager ai = m_GameDataStorage.m_AINetworkModeSimulationManager;
		// Enums are written as their integer value and bools as "1" or "0". For example,
		// m_TextBroadCast true becomes "1", and the reader treats only 1 as true.
		br.Write(((int)ai.m_Type).ToString());
		br.Write((ai.m_TextBroadCast == true ? 1 : 0).ToString());
		br.Write((ai.m_ChancePlayCancel == true ? 1 : 0).ToString());
		br.Write((ai.m_IsGameOn == true ? 1 : 0).ToString());
		br.Write(((int)ai.m_eLeague).ToString());
		br.Write((ai.m_homeTeamLineUp == true ? 1 : 0).ToString());
		br.Write((ai.m_awayTeamLineUp == true ? 1 : 0).ToString());
		br.Write((ai.m_IsMyHomeGround == true ? 1 : 0).ToString());
		// Everything from here to the level info is written unconditionally. The reader consumes
		// it only when m_IsGameOn was stored as 1; otherwise it stops after the league.
		br.Write(ai.m_Ground.ToString());
		br.Write(ai.m_nHandPlayCount.ToString());
		br.Write((ai.m_bHandPlay == true ? 1 : 0).ToString());
		br.Write(ai.m_Inning.ToString());
		br.Write(ai.m_OutCount.ToString());
		br.Write(ai.m_StrikeCount.ToString());
		br.Write(ai.m_BallCount.ToString());
		br.Write(((int)ai.m_InningType).ToString());
		// Only the player and team UIDs of the win and lose pitchers and the winning batter are
		// stored. These are restored directly into the same fields.
		br.Write(ai.m_winPitcher.m_PlayerUID.ToString());
		br.Write(ai.m_winPitcher.m_TeamUID.ToString());
		br.Write(ai.m_losePitcher.m_PlayerUID.ToString());
		br.Write(ai.m_losePitcher.m_TeamUID.ToString());
		br.Write(ai.m_winningHitBatter.m_PlayerUID.ToString());
		br.Write(ai.m_winningHitBatter.m_TeamUID.ToString());
		// Two global rotation values travel with the save and are restored into GlobalData on
		// read.
		br.Write(GlobalData.g_HomeRotation.ToString());
		br.Write(GlobalData.g_AwayRotation.ToString());
		
		// Count-prefixed list. With two hold pitchers the stream holds "2" and then two
		// UID/team-UID pairs.
		br.Write(ai.m_holdPitcher.Count.ToString());
		for(int i = 0; i < ai.m_holdPitcher.Count; ++i)
		{
			br.Write(ai.m_holdPitcher[i].m_PlayerUID.ToString());
			br.Write(ai.m_holdPitcher[i].m_TeamUID.ToString());
		}
		
		// Three bases, two strings each: the runner's card ID and the card ID of the pitcher
		// stored with that runner. An empty base is written as "0","0". On read, runners are
		// re-linked by matching these card IDs against the restored players.
		for(int i = 0; i < 3; ++i)
		{
			if(ai.m_BaseRunner[i].m_Runner == null)
			{
				br.Write(0.ToString());
				br.Write(0.ToString());
			}
			else
			{
				// When a runner is present, m_OnBasePitcher is dereferenced as well, so a runner
				// needs an on-base pitcher set.
				br.Write(ai.m_BaseRunner[i].m_Runner.GetPlayerCardInfo().GetCardID().ToString());
				br.Write(ai.m_BaseRunner[i].m_OnBasePitcher.GetPlayerCardInfo().GetCardID().ToString());
			}
		}
		
		// The number of bench batters depends on the league: 5 for AL, 6 otherwise. The reader
		// recomputes it from the stored league, so both sides agree.
		int nSubMemberCount = 0;
		if(ai.m_eLeague == TEAM_LEAGUE.AL)
			nSubMemberCount = 5;
		else
			nSubMemberCount = 6;
		//-------------------------
		// TEAM
		//-------------------------
		for (int j = 0; j < 2; ++j)
		{
			// True for team 1 when g_bMyHomeGround is set and for team 0 otherwise. The reader
			// uses the same test to decide whether to read the last-hitter lists. If
			// g_bMyHomeGround differs between save and restore, the stream falls out of alignment.
			bool bCheckDuplicate = false;

			{
				if((GlobalData.g_bMyHomeGround == true && j == 1) ||
					(GlobalData.g_bMyHomeGround == false && j == 0))
				{
					bCheckDuplicate = true;
				}
			}
			//-------------------------
			// Team Info
			//-------------------------
			br.Write(ai.m_Team[j].m_UID.ToString());

			// The inning number doubles as the count of per-inning scores that follow. With
			// m_Inning = 3, the stream holds "3" and then the scores for innings 0, 1 and 2.
			br.Write(ai.m_Inning.ToString());
			
			for(int k = 0; k < ai.m_Inning; ++k)
			{
				br.Write(ai.m_Team[j].GetInningScore(k).ToString());
			}

			br.Write(ai.m_Team[j].m_Score.ToString());
			br.Write(ai.m_Team[j].m_HCount.ToString());
			br.Write(ai.m_Team[j].m_BBCount.ToString());
			br.Write(ai.m_Team[j].m_CurrBatterLineUp.ToString());
			br.Write(ai.m_Team[j].m_StartPitcher.ToString());
				
			//-------------------------
			// Staff
			//-------------------------
			br.Write(ai.m_Team[j].m_Staff.GetUniqueID().ToString());
			// Staff record: unique ID, card ID, game limit, the recharter count and exactly 10
			// added stats. The reader expects the same fixed 10.
			br.Write(ai.m_Team[j].m_Staff.GetCardID().ToString());
			br.Write(ai.m_Team[j].m_Staff.GetLimitNumberOfGames().ToString());
			br.Write(ai.m_Team[j].m_Staff.GetRecharterCount().ToString());
			int[] arrAddStat = ai.m_Team[j].m_Staff.GetAddStatArray();
			for(int k = 0; k < 10; ++k)
			{
				br.Write(arrAddStat[k].ToString());
			}
			
			//-------------------------
			// Batter
			//-------------------------
			for(int k = 0; k < 9; ++k)
			{
				// Per-batter layout: UID, card ID, current and NDH defense positions, batting and
				// NDH batting order, added status, hidden stats, 42 record values, optional
				// last-hitter lists, stamina and the ex condition.
				PlayerCard playerCard = ai.m_Team[j].m_BatterLineup[k].GetPlayerCardInfo();
				br.Write(playerCard.GetUniqueID().ToString());
				br.Write(playerCard.GetCardID().ToString());
				br.Write(playerCard.GetCurrGameDefensePosition().ToString());
				br.Write(playerCard.GetNDHDefensePosition().ToString());
				br.Write(playerCard.GetBattingOrder().ToString());
				br.Write(playerCard.GetNDHBattingOrder().ToString());
				
				// Written with the array's own length, but the reader always reads 5 values. The
				// array must therefore hold 5 entries for the stream to stay aligned.
				int[] arrAddStatus = playerCard.GetAddStatus(false);
				for(int l = 0; l < arrAddStatus.Length; ++l)
				{
					br.Write(arrAddStatus[l].ToString());
				}

				// The reader reads exactly 3 hidden stats back.
				int[] arrHeddenStat = playerCard.GetHiddenStatArray();
				for(int l = 0; l < arrHeddenStat.Length; ++l)
				{
					br.Write(arrHeddenStat[l].ToString());
				}

				// Record values are written for indices 0 to 41, cast to PLAYERCARD_RECORD, and
				// restored in the same index order.
				for(int l = 0; l < 42; ++l)
				{
					br.Write(playerCard.GetTodayRecordValue((PLAYERCARD_RECORD)l).ToString());
				}
				
				// The two last-hitter lists are count-prefixed and written only for the team
				// selected above. Each extended entry is a bat value followed by a record value.
				if(bCheckDuplicate)
				{
					br.Write(playerCard.m_LastHitterRecordBattle.Count.ToString());
					for(int l = 0; l < playerCard.m_LastHitterRecordBattle.Count; ++l)
					{
						br.Write(playerCard.m_LastHitterRecordBattle[l].ToString());
					}
					
					br.Write(playerCard.m_LastHitterRecordBattleEx.Count.ToString());
					for(int l = 0; l < playerCard.m_LastHitterRecordBattleEx.Count; ++l)
					{
						br.Write(playerCard.m_LastHitterRecordBattleEx[l].bat.ToString());
						br.Write(playerCard.m_LastHitterRecordBattleEx[l].record.ToString());
					}
				}
				
				br.Write(playerCard.GetCurrentStamina().ToString());
				br.Write(playerCard.GetExCondition().ToString());
				
				// Called after each card of both teams is written, for the lineup, the bench and
				// both kinds of pitcher.
				ai.m_Team[j].CheckDuplicate(playerCard.GetCardID());
			}
			//-------------------------
			// Batter Sub
			//-------------------------
			for(int k = 0; k < nSubMemberCount; ++k)
			{
				PlayerCard playerCard = ai.m_Team[j].m_BatterSub[k].GetPlayerCardInfo();
				br.Write(playerCard.GetUniqueID().ToString());
				br.Write(playerCard.GetCardID().ToString());
				br.Write(playerCard.GetCurrGameDefensePosition().ToString());
				br.Write(playerCard.GetNDHDefensePosition().ToString());
				br.Write(playerCard.GetBattingOrder().ToString());
				br.Write(playerCard.GetNDHBattingOrder().ToString());
				
				int[] arrAddStatus = playerCard.GetAddStatus(false);
				for(int l = 0; l < arrAddStatus.Length; ++l)
				{
					br.Write(arrAddStatus[l].ToString());
				}

				int[] arrHeddenStat = playerCard.GetHiddenStatArray();
				for(int l = 0; l < arrHeddenStat.Length; ++l)
				{
					br.Write(arrHeddenStat[l].ToString());
				}

				for(int l = 0; l < 42; ++l)
				{
					br.Write(playerCard.GetTodayRecordValue((PLAYERCARD_RECORD)l).ToString());
				}
				
				if(bCheckDuplicate)
				{
					br.Write(playerCard.m_LastHitterRecordBattle.Count.ToString());
					for(int l = 0; l < playerCard.m_LastHitterRecordBattle.Count; ++l)
					{
						br.Write(playerCard.m_LastHitterRecordBattle[l].ToString());
					}
					
					br.Write(playerCard.m_LastHitterRecordBattleEx.Count.ToString());
					for(int l = 0; l < playerCard.m_LastHitterRecordBattleEx.Count; ++l)
					{
						br.Write(playerCard.m_LastHitterRecordBattleEx[l].bat.ToString());
						br.Write(playerCard.m_LastHitterRecordBattleEx[l].record.ToString());
					}
				}
				
				br.Write(playerCard.GetCurrentStamina().ToString());
				br.Write(playerCard.GetExCondition().ToString());
				
				ai.m_Team[j].CheckDuplicate(playerCard.GetCardID());
			}
			
			//-------------------------
			// Pitcher
			//-------------------------
			PlayerCard playerPitcherCard = ai.m_Team[j].m_Pitcher.GetPlayerCardInfo();
			br.Write(playerPitcherCard.GetUniqueID().ToString());
			br.Write(playerPitcherCard.GetCardID().ToString());
			br.Write(playerPitcherCard.GetBattingOrder().ToString());
			br.Write(((int)ai.m_Team[j].m_Pitcher.m_ReliefSlot).ToString());
			br.Write(ai.m_Team[j].m_Pitcher.m_HoldConditionOutCount.ToString());
			// Pitchers fetch added status with true, batters with false. The reader passes the
			// same flag back to SetAddStatus.
			int[] nAddStat = playerPitcherCard.GetAddStatus(true);
			for(int l = 0; l < nAddStat.Length; ++l)
			{
				br.Write(nAddStat[l].ToString());
			}
			
			int[] nHiddenStat = playerPitcherCard.GetHiddenStatArray();
			for(int l = 0; l < nHiddenStat.Length; ++l)
			{
				br.Write(nHiddenStat[l].ToString());
			}
			
			for(int l = 0; l < 42; ++l)
			{
				br.Write(playerPitcherCard.GetTodayRecordValue((PLAYERCARD_RECORD)l).ToString());
			}
			
			if(bCheckDuplicate)
			{
				br.Write(playerPitcherCard.m_LastHitterRecordBattle.Count.ToString());
				for(int l = 0; l < playerPitcherCard.m_LastHitterRecordBattle.Count; ++l)
				{
					br.Write(playerPitcherCard.m_LastHitterRecordBattle[l].ToString());
				}
				
				br.Write(playerPitcherCard.m_LastHitterRecordBattleEx.Count.ToString());
				for(int l = 0; l < playerPitcherCard.m_LastHitterRecordBattleEx.Count; ++l)
				{
					br.Write(playerPitcherCard.m_LastHitterRecordBattleEx[l].bat.ToString());
					br.Write(playerPitcherCard.m_LastHitterRecordBattleEx[l].record.ToString());
				}
			}
			// The play order is read back into the restored card's today record.
			br.Write(playerPitcherCard.GetTodayRecord().m_PlayOrder.ToString());
			br.Write(playerPitcherCard.GetCurrentStamina().ToString());
			br.Write(playerPitcherCard.GetExCondition().ToString());
			
			ai.m_Team[j].CheckDuplicate(playerPitcherCard.GetCardID());
			//-------------------------
			// Sub Pitcher
			//-------------------------
			
			for(int k = 0; k < 6; ++k)
			{
				PlayerCard playerCard = ai.m_Team[j].m_PitcherSub[k].GetPlayerCardInfo();
				br.Write(playerCard.GetUniqueID().ToString());
				br.Write(playerCard.GetCardID().ToString());
				br.Write(playerCard.GetBattingOrder().ToString());
				br.Write(((int)ai.m_Team[j].m_PitcherSub[k].m_ReliefSlot).ToString());
				br.Write(ai.m_Team[j].m_PitcherSub[k].m_HoldConditionOutCount.ToString());
				
				int[] arrAddStatus = playerCard.GetAddStatus(true);
				for(int l = 0; l < arrAddStatus.Length; ++l)
				{
					br.Write(arrAddStatus[l].ToString());
				}

				int[] arrHeddenStat = playerCard.GetHiddenStatArray();
				for(int l = 0; l < arrHeddenStat.Length; ++l)
				{
					br.Write(arrHeddenStat[l].ToString());
				}
				
				for(int l = 0; l < 42; ++l)
				{
					br.Write(playerCard.GetTodayRecordValue((PLAYERCARD_RECORD)l).ToString());
				}

				if(bCheckDuplicate)
				{
					br.Write(playerCard.m_LastHitterRecordBattle.Count.ToString());
					for(int l = 0; l < playerCard.m_LastHitterRecordBattle.Count; ++l)
					{
						br.Write(playerCard.m_LastHitterRecordBattle[l].ToString());
					}
					
					br.Write(playerCard.m_LastHitterRecordBattleEx.Count.ToString());
					for(int l = 0; l < playerCard.m_LastHitterRecordBattleEx.Count; ++l)
					{
						br.Write(playerCard.m_LastHitterRecordBattleEx[l].bat.ToString());
						br.Write(playerCard.m_LastHitterRecordBattleEx[l].record.ToString());
					}
				}
				br.Write(playerCard.GetTodayRecord().m_PlayOrder.ToString());
				br.Write(playerCard.GetCurrentStamina().ToString());
				br.Write(playerCard.GetExCondition().ToString());
				
				ai.m_Team[j].CheckDuplicate(playerCard.GetCardID());
			}
		}
		
		// bool.ToString gives "True" or "False", so this value is read back with bool.Parse rather
		// than compared with 1.
		br.Write(ai.m_FastMode.ToString());
		//-------------------------
		// Level Info
		//-------------------------
		br.Write(GlobalData.GetLevelManager().m_BattleModeInGameCount.ToString());
		br.Write(GlobalData.GetLevelManager().m_BattleModeInGameCost.ToString());
		//-------------------------
		// End
		//-------------------------
		qr.Bind(ms.ToArray());
		qr.Bind(nRowID);
		
		// Runs after the bytes are copied out with ToArray, so closing the stream cannot affect
		// the bound blob.
		ms.Close();
		br.Close();
		
		ms = null;
		br = null;
	}
	
	/// <summary>
	/// Rebuilds the simulation manager from the row: it parses the strings in the order
	/// WriteData(SQLiteQuery, int) wrote them and reconstructs player cards for both teams. Any
	/// exception jumps to the catch below.
	/// </summary>
	public void ReadData(SQLiteQuery qr)
	{
		try
		{
			// Read but not used further in this method.
			int nVersion = qr.GetInteger("Version");
			
			byte[] data = qr.GetBlob("SaveData");
			
			System.IO.MemoryStream ms = new System.IO.MemoryStream(data);
			
			// A MemoryStream built from an array already starts at position 0; the seek makes the
			// start explicit.
			ms.Seek(0, System.IO.SeekOrigin.Begin);
			
			System.IO.BinaryReader sr = new System.IO.BinaryReader(ms);
			
			AISimulationManager ai = m_GameDataStorage.m_AINetworkModeSimulationManager;
			// Resets the manager first, because later steps append to lists such as m_holdPitcher
			// and each team's m_InningScore.
			ai.Init();
			
			ai.m_Type 				= (eGAME_PLAY_TYPE)System.Int32.Parse(sr.ReadString());
			// Only the value 1 gives true; "0" or any other integer gives false.
			ai.m_TextBroadCast 		= System.Int32.Parse(sr.ReadString()) == 1 ? true : false;		
			ai.m_ChancePlayCancel 	= System.Int32.Parse(sr.ReadString()) == 1 ? true : false;		
			ai.m_IsGameOn 			= System.Int32.Parse(sr.ReadString()) == 1 ? true : false; 		
			ai.m_eLeague 			= (TEAM_LEAGUE)System.Int32.Parse(sr.ReadString());		
			// The first five values are always read. The rest of the blob is read only when the
			// game was saved as in progress; otherwise the remaining bytes are ignored.
			if(ai.m_IsGameOn)
			{
				ai.m_homeTeamLineUp 	= System.Int32.Parse(sr.ReadString()) == 1 ? true : false;	
				ai.m_awayTeamLineUp 	= System.Int32.Parse(sr.ReadString()) == 1 ? true : false;	
				ai.m_IsMyHomeGround 	= System.Int32.Parse(sr.ReadString()) == 1 ? true : false;	
				// Unsigned parse, so a negative value here throws and the save is discarded
				// through the catch.
				ai.m_Ground 			= System.UInt32.Parse(sr.ReadString());		
				ai.m_nHandPlayCount		= System.Int32.Parse(sr.ReadString());		
				ai.m_bHandPlay 			= System.Int32.Parse(sr.ReadString()) == 1 ? true : false;	
				ai.m_Inning 			= System.Int32.Parse(sr.ReadString());		
				ai.m_OutCount 			= System.Int32.Parse(sr.ReadString());		
				ai.m_StrikeCount 		= System.Int32.Parse(sr.ReadString());		
				ai.m_BallCount 			= System.Int32.Parse(sr.ReadString());		
				ai.m_InningType 		= (INNING_TYPE)System.Int32.Parse(sr.ReadString());		
				ai.m_winPitcher.m_PlayerUID	= System.UInt32.Parse(sr.ReadString());		
				ai.m_winPitcher.m_TeamUID			= System.UInt32.Parse(sr.ReadString());		
				ai.m_losePitcher.m_PlayerUID		= System.UInt32.Parse(sr.ReadString());		
				ai.m_losePitcher.m_TeamUID	= System.UInt32.Parse(sr.ReadString());		
				ai.m_winningHitBatter.m_PlayerUID = System.UInt32.Parse(sr.ReadString());
				ai.m_winningHitBatter.m_TeamUID	= System.UInt32.Parse(sr.ReadString());		
				GlobalData.g_HomeRotation 		= System.UInt32.Parse(sr.ReadString());		
				GlobalData.g_AwayRotation 		= System.UInt32.Parse(sr.ReadString());		
				
				
				
				// Matches the count-prefixed list written by WriteData, appending one
				// SimulPlayerInfo per pair.
				int nCount = System.Int32.Parse(sr.ReadString());
				for(int i = 0; i < nCount; ++i)
				{
					SimulPlayerInfo info = new SimulPlayerInfo();
					info.m_PlayerUID = System.UInt32.Parse(sr.ReadString());	
					info.m_TeamUID	= System.UInt32.Parse(sr.ReadString());		
					ai.m_holdPitcher.Add(info);
				}
				
				uint[] arrRunnerUID = new uint[3];
				uint[] arrRunnerPitcherUID = new uint[3];
				uint nPlayerUID = 0;
				uint nCardID = 0;
				int nBattingOrder = 0;
				int nNDHBattingOrder = 0;
				int nCurrGameDefensePosition = 0;
				int nNDHDefensePosition = 0;
				
				// Runner card IDs are read before the teams, because each restored player is
				// compared against them as it is created.
				for(int i = 0; i < 3; ++i)
				{
					arrRunnerUID[i] = System.UInt32.Parse(sr.ReadString());
					arrRunnerPitcherUID[i] = System.UInt32.Parse(sr.ReadString());
				}
				
				for(int i = 0; i < 2; ++i)
				{
					// The team UID is parsed as a Byte. A stored value outside 0 to 255 throws,
					// which discards the save.
					ai.m_Team[i].m_UID 				= System.Byte.Parse(sr.ReadString());
					// Each team takes the league read at the top, which also fixes the bench size
					// below.
					ai.m_Team[i].m_eLeague			= ai.m_eLeague;
					
					// The count is the inning number that WriteData wrote before the scores.
					int nInningScoreCount = System.Int32.Parse(sr.ReadString());
					for(int k = 0; k < nInningScoreCount; ++k)
					{
						ai.m_Team[i].m_InningScore.Add(System.Int32.Parse(sr.ReadString()));
					}
					
					ai.m_Team[i].m_Score 			= System.Int32.Parse(sr.ReadString());
					ai.m_Team[i].m_HCount 			= System.Int32.Parse(sr.ReadString());
					ai.m_Team[i].m_BBCount 			= System.Int32.Parse(sr.ReadString());
					ai.m_Team[i].m_CurrBatterLineUp = System.Int32.Parse(sr.ReadString());
					ai.m_Team[i].m_StartPitcher		= System.UInt32.Parse(sr.ReadString());	
					
					AISimulationTeam aiTeam = ai.m_Team[i];
					
					MyTeamPlayerCardManager myTeamPlayerCardManager = null;
					
					// Uses the same home-ground test as the writer's bCheckDuplicate, so the
					// optional last-hitter lists are read for exactly the team they were written
					// for.
					bool bMyTeam = false;
					{
						if((GlobalData.g_bMyHomeGround == true && i == 1) ||
							(GlobalData.g_bMyHomeGround == false && i == 0))
						{
							bMyTeam = true;
						}
						else
						{
							// Only set for the team that is not bMyTeam. Its cards are looked up
							// in the level manager's battle-mode user card manager instead of
							// being built from base data.
							myTeamPlayerCardManager = GlobalData.GetLevelManager().m_BattleModeUserTeamPlayerCardManager;
						}
					}
					
					//
					//Staff
					//
					StaffCard staffCard = new StaffCard();
					uint nStaffUID 	= System.UInt32.Parse(sr.ReadString());	
					uint nStaffCardID = System.UInt32.Parse(sr.ReadString());	
					int nLimit 		= System.Int32.Parse(sr.ReadString());		
					int nRecharterCount = System.Int32.Parse(sr.ReadString());		
				
					int[] nAddStat = new int[10];
					for(int k = 0; k < 10; ++k)
					{
						nAddStat[k] = System.Int32.Parse(sr.ReadString());		
					}		
			
					// Builds a new staff card from the stored fields, passing 1 for the third
					// argument, and attaches it to the team.
					staffCard.Init((int)nStaffUID, (int)nStaffCardID, 1, nLimit, nRecharterCount, nAddStat);
					AISimulationTeam.StaffSetting(staffCard, aiTeam);
					//
					//Batter
					//
					int nSubMemberCount = 0;
					if(ai.m_eLeague == TEAM_LEAGUE.AL)
						nSubMemberCount = 5;
					else
						nSubMemberCount = 6;
					// Declared outside the loop; it is used only as the lineup index.
					int j;
					for(j = 0; j < 9; ++j)
					{
						PlayerCard playerCard = new PlayerCard();
						
						BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();
						
						nPlayerUID = System.UInt32.Parse(sr.ReadString());	
						nCardID		= System.UInt32.Parse(sr.ReadString());	
						nCurrGameDefensePosition = System.Int32.Parse(sr.ReadString());		
						nNDHDefensePosition = System.Int32.Parse(sr.ReadString());		
						nBattingOrder = System.Int32.Parse(sr.ReadString());		
						nNDHBattingOrder = System.Int32.Parse(sr.ReadString());		
						// For this team each card is rebuilt from base info looked up by card ID,
						// with the UID, orders and positions taken from the stream. The other team
						// reuses existing cards found by card ID.
						if(bMyTeam == true)
						{
							card.initialize(nCardID);
							playerCard.Init(nPlayerUID, nCardID, card.GetPlayerID(), aiTeam.m_UID, 0, nBattingOrder, nNDHBattingOrder, nCurrGameDefensePosition,
								card.GetRandomCondition(), card.GetCommonStrength(), card.GetMaxExp(), card.GetDuplicateID(), nNDHDefensePosition, 0);
						}
						else
						{
							// The UID, batting orders and NDH position read above are not passed
							// to this existing card. Only the current defense position is applied
							// to it below.
							playerCard = myTeamPlayerCardManager.GetPlayerCardtoCardID(nCardID);
						}
						AISimulationTeam.PlayerSetting(playerCard, aiTeam.m_BatterLineup[j], true);
						// Applied after PlayerSetting, so the stored position is what remains on
						// the slot's card.
						aiTeam.m_BatterLineup[j].GetPlayerCardInfo().SetCurrGameDefensePosition(nCurrGameDefensePosition);
						
						// Lineup batters and the active pitcher get DefenseSetting; bench batters
						// and sub pitchers do not.
						AISimulationTeam.DefenseSetting(aiTeam.m_BatterLineup[j]);
						
						// Fixed at 5 values, matching the added status array the writer is
						// expected to emit.
						int[] arrAddStatus = new int[5];
						for(int k = 0; k < 5; ++k)
						{
							arrAddStatus[k] = System.Int32.Parse(sr.ReadString());		
						}	
						aiTeam.m_BatterLineup[j].GetPlayerCardInfo().SetAddStatus(false, arrAddStatus);
						
						int[] arrHiddenStat = new int[3];
						for(int k = 0; k < arrHiddenStat.Length; ++k)
						{
							arrHiddenStat[k] = System.Int32.Parse(sr.ReadString());		
						}
						aiTeam.m_BatterLineup[j].GetPlayerCardInfo().SetHiddenStat(arrHiddenStat);
						
						for(int k = 0; k < 42; ++k)
						{
							aiTeam.m_BatterLineup[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, System.Int32.Parse(sr.ReadString()), false);
						}
						
						if(bMyTeam == true)
						{
							int lastCount = System.Int32.Parse(sr.ReadString());		
							for(int k = 0; k < lastCount; ++k)
							{
								// Written as uint ToString and parsed back as Int32 before the
								// cast, so values above Int32.MaxValue would throw.
								aiTeam.m_BatterLineup[j].GetPlayerCardInfo().m_LastHitterRecordBattle.Add((uint)System.Int32.Parse(sr.ReadString()));
							}
							
							lastCount 		= System.Int32.Parse(sr.ReadString());		
							for(int k = 0; k < lastCount; ++k)
							{
								// C# evaluates arguments left to right, so the first string read
								// is the bat value and the second is the record value, the same
								// order the writer used.
								aiTeam.m_BatterLineup[j].GetPlayerCardInfo().m_LastHitterRecordBattleEx.Add(new LastHItterRecord(System.Int32.Parse(sr.ReadString()), System.Int32.Parse(sr.ReadString())));
							}
						}
						
						// Stamina was written with float ToString and is parsed with float.Parse.
						aiTeam.m_BatterLineup[j].GetPlayerCardInfo().SetStamina(float.Parse(sr.ReadString()));
						aiTeam.m_BatterLineup[j].GetPlayerCardInfo().SetExCondition(System.Int32.Parse(sr.ReadString()));

						// Any base whose stored runner card ID equals this card's ID points at
						// this slot. Teams are processed 0 then 1, so if both teams hold the same
						// card ID, team 1's slot is the one kept.
						for(int k = 0; k < 3; ++k)
						{
							if(arrRunnerUID[k] == nCardID)
							{
								ai.m_BaseRunner[k].m_Runner = aiTeam.m_BatterLineup[j];
							}
						}
						
						// On read, lineup batters, bench batters and the active pitcher are passed
						// to CheckDuplicate only for bMyTeam, while the writer called it for every
						// card.
						if(bMyTeam == true)
						{
							ai.m_Team[i].CheckDuplicate(playerCard.GetCardID());
						}
						
					}
					//
					//Batter Sub
					//

					for(int k = 0; k < nSubMemberCount; ++k)
					{
						PlayerCard playerCard = new PlayerCard();
						
						BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();

						nPlayerUID = System.UInt32.Parse(sr.ReadString());	
						nCardID		= System.UInt32.Parse(sr.ReadString());	
						nCurrGameDefensePosition = System.Int32.Parse(sr.ReadString());		
						nNDHDefensePosition = System.Int32.Parse(sr.ReadString());		
						nBattingOrder = System.Int32.Parse(sr.ReadString());		
						nNDHBattingOrder = System.Int32.Parse(sr.ReadString());		
						if(bMyTeam == true)
						{
							card.initialize(nCardID);
							playerCard.Init(nPlayerUID, nCardID, card.GetPlayerID(), aiTeam.m_UID, 0, nBattingOrder, nNDHBattingOrder, nCurrGameDefensePosition,
								card.GetRandomCondition(), card.GetCommonStrength(), card.GetMaxExp(), card.GetDuplicateID(), nNDHDefensePosition, 0);
						}
						else
						{
							playerCard = myTeamPlayerCardManager.GetPlayerCardtoCardID(nCardID);
						}
						// Bench slots pass false to PlayerSetting, where the lineup and the active
						// pitcher pass true.
						AISimulationTeam.PlayerSetting(playerCard, aiTeam.m_BatterSub[k], false);
						aiTeam.m_BatterSub[k].GetPlayerCardInfo().SetCurrGameDefensePosition(nCurrGameDefensePosition);
						
						int[] arrAddStatus = new int[5];
						for(int l = 0; l < 5; ++l)
						{
							arrAddStatus[l] = System.Int32.Parse(sr.ReadString());		
						}	
						aiTeam.m_BatterSub[k].GetPlayerCardInfo().SetAddStatus(false, arrAddStatus);
						
						int[] arrHiddenStat = new int[3];
						for(int l = 0; l < arrHiddenStat.Length; ++l)
						{
							arrHiddenStat[l] = System.Int32.Parse(sr.ReadString());		
						}
						aiTeam.m_BatterSub[k].GetPlayerCardInfo().SetHiddenStat(arrHiddenStat);
								
						for(int l = 0; l < 42; ++l)
						{
							aiTeam.m_BatterSub[k].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)l, System.Int32.Parse(sr.ReadString()), false);
						}
						
						if(bMyTeam == true)
						{
							int lastCount = System.Int32.Parse(sr.ReadString());		
							for(int l = 0; l < lastCount; ++l)
							{
								aiTeam.m_BatterSub[k].GetPlayerCardInfo().m_LastHitterRecordBattle.Add((uint)System.Int32.Parse(sr.ReadString()));
							}
							
							lastCount 		= System.Int32.Parse(sr.ReadString());		
							for(int l = 0; l < lastCount; ++l)
							{
								aiTeam.m_BatterSub[k].GetPlayerCardInfo().m_LastHitterRecordBattleEx.Add(new LastHItterRecord(System.Int32.Parse(sr.ReadString()), System.Int32.Parse(sr.ReadString())));
							}
						}
						
						aiTeam.m_BatterSub[k].GetPlayerCardInfo().SetStamina(float.Parse(sr.ReadString()));
						aiTeam.m_BatterSub[k].GetPlayerCardInfo().SetExCondition(System.Int32.Parse(sr.ReadString()));
						
						for(int l = 0; l < 3; ++l)
						{
							if(arrRunnerUID[l] == nCardID)
							{
								ai.m_BaseRunner[l].m_Runner = aiTeam.m_BatterSub[k];
							}
						}

						if(bMyTeam == true)
						{
							ai.m_Team[i].CheckDuplicate(playerCard.GetCardID());
						}	
					}
					//
					//Pitcher
					//
					PlayerCard playerPitcherCard = new PlayerCard();
					
					BPlayerCardBaseInfo pitcherCard = new BPlayerCardBaseInfo();
					
					nPlayerUID = System.UInt32.Parse(sr.ReadString());	
					nCardID		= System.UInt32.Parse(sr.ReadString());	
					// The pitcher record has no defense positions, so the batting order comes
					// directly after the card ID.
					nBattingOrder = System.Int32.Parse(sr.ReadString());	

					if(bMyTeam == true)
					{
						pitcherCard.initialize(nCardID);
						// The rebuilt pitcher card takes 1 as the fifth argument and -1 for both
						// position arguments; the defense position is then set to 1 for either
						// branch.
						playerPitcherCard.Init(nPlayerUID, nCardID, pitcherCard.GetPlayerID(), aiTeam.m_UID, 1, nBattingOrder, 0, -1, 
							pitcherCard.GetRandomCondition(), pitcherCard.GetCommonStrength(), pitcherCard.GetMaxExp(), pitcherCard.GetDuplicateID(), -1, 0);
					}
					else
					{
						playerPitcherCard = myTeamPlayerCardManager.GetPlayerCardtoCardID(nCardID);
					}
					AISimulationTeam.PlayerSetting(playerPitcherCard, aiTeam.m_Pitcher, true);
					aiTeam.m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(1);
					AISimulationTeam.DefenseSetting(aiTeam.m_Pitcher);
					// Relief slot and hold-condition out count come after the batting order in the
					// stream, so they are read only after the card is placed.
					aiTeam.m_Pitcher.m_ReliefSlot = (BPLAYER_RP_SLOT)System.Int32.Parse(sr.ReadString());	
					aiTeam.m_Pitcher.m_HoldConditionOutCount = System.Int32.Parse(sr.ReadString());	
					
					// A pitcher whose card ID equals the team's stored m_StartPitcher gets the
					// starting-pitcher slot. Any other pitcher gets the slot converted from its
					// relief slot.
					if(aiTeam.m_StartPitcher == nCardID)
					{
						aiTeam.m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
					}
					else
					{
						aiTeam.m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(aiTeam.m_Pitcher.m_ReliefSlot));
					}
					
					int[] nAddStatus = new int[5];
					for(int l = 0; l < 5; ++l)
					{
						nAddStatus[l] = System.Int32.Parse(sr.ReadString());		
					}	
					aiTeam.m_Pitcher.GetPlayerCardInfo().SetAddStatus(true, nAddStatus);
					
					int[] arrPitcherHiddenStat = new int[3];
					for(int l = 0; l < arrPitcherHiddenStat.Length; ++l)
					{
						arrPitcherHiddenStat[l] = System.Int32.Parse(sr.ReadString());		
					}
					aiTeam.m_Pitcher.GetPlayerCardInfo().SetHiddenStat(arrPitcherHiddenStat);
							
					for(int l = 0; l < 42; ++l)
					{
						aiTeam.m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)l, System.Int32.Parse(sr.ReadString()), false);
					}
					
					if(bMyTeam == true)
					{
						int lastCount = System.Int32.Parse(sr.ReadString());		
						for(int l = 0; l < lastCount; ++l)
						{
							aiTeam.m_Pitcher.GetPlayerCardInfo().m_LastHitterRecordBattle.Add((uint)System.Int32.Parse(sr.ReadString()));
						}
						
						lastCount 		= System.Int32.Parse(sr.ReadString());		
						for(int l = 0; l < lastCount; ++l)
						{
							aiTeam.m_Pitcher.GetPlayerCardInfo().m_LastHitterRecordBattleEx.Add(new LastHItterRecord(System.Int32.Parse(sr.ReadString()), System.Int32.Parse(sr.ReadString())));
						}
					}
					
					// Restores the play order written just before stamina for pitchers only.
					aiTeam.m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = System.Int32.Parse(sr.ReadString());
					aiTeam.m_Pitcher.GetPlayerCardInfo().SetStamina(float.Parse(sr.ReadString()));
					aiTeam.m_Pitcher.GetPlayerCardInfo().SetExCondition(System.Int32.Parse(sr.ReadString()));
					
					// Re-links the pitcher stored with each base runner by card ID, the same way
					// runners are matched.
					for(int l = 0; l < 3; ++l)
					{
						if(arrRunnerPitcherUID[l] == nCardID)
						{
							ai.m_BaseRunner[l].m_OnBasePitcher = aiTeam.m_Pitcher;
						}
					}
					
					if(bMyTeam == true)
					{
						ai.m_Team[i].CheckDuplicate(playerPitcherCard.GetCardID());
					}
					//
					//Pitcher Sub
					//
					for(int k = 0; k < 6; ++k)
					{
						PlayerCard playerCard = new PlayerCard();
						
						BPlayerCardBaseInfo pitcherSubBaseCard = new BPlayerCardBaseInfo();
						
						nPlayerUID = System.UInt32.Parse(sr.ReadString());	
						nCardID		= System.UInt32.Parse(sr.ReadString());	
						nBattingOrder 			= System.Int32.Parse(sr.ReadString());		
	
						if(bMyTeam == true)
						{
							pitcherSubBaseCard.initialize(nCardID);
							// Rebuilt sub pitcher cards take 101 for both position arguments. No
							// defense position is applied afterwards.
							playerCard.Init(nPlayerUID, nCardID, pitcherSubBaseCard.GetPlayerID(), aiTeam.m_UID, 1, nBattingOrder, 0, 101, 
								pitcherSubBaseCard.GetRandomCondition(), pitcherSubBaseCard.GetCommonStrength(), pitcherSubBaseCard.GetMaxExp(), pitcherSubBaseCard.GetDuplicateID(), 101, 0);
						}
						else
						{
							playerCard = myTeamPlayerCardManager.GetPlayerCardtoCardID(nCardID);
						}
						AISimulationTeam.PlayerSetting(playerCard, aiTeam.m_PitcherSub[k], false);
						aiTeam.m_PitcherSub[k].m_ReliefSlot = (BPLAYER_RP_SLOT)System.Int32.Parse(sr.ReadString());	
						aiTeam.m_PitcherSub[k].m_HoldConditionOutCount = System.Int32.Parse(sr.ReadString());	
						// Sub pitchers always get their slot from the relief slot; the
						// start-pitcher comparison applies only to the active pitcher.
						aiTeam.m_PitcherSub[k].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(aiTeam.m_PitcherSub[k].m_ReliefSlot));
						int[] arrAddStatus = new int[5];
						for(int l = 0; l < 5; ++l)
						{
							arrAddStatus[l] = System.Int32.Parse(sr.ReadString());		
						}	
						aiTeam.m_PitcherSub[k].GetPlayerCardInfo().SetAddStatus(true, arrAddStatus);
						
						int[] arrHiddenStat = new int[3];
						for(int l = 0; l < arrHiddenStat.Length; ++l)
						{
							arrHiddenStat[l] = System.Int32.Parse(sr.ReadString());		
						}
						aiTeam.m_PitcherSub[k].GetPlayerCardInfo().SetHiddenStat(arrHiddenStat);
								
						for(int l = 0; l < 42; ++l)
						{
							aiTeam.m_PitcherSub[k].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)l, System.Int32.Parse(sr.ReadString()), false);
						}
						
						if(bMyTeam == true)
						{
							int lastCount = System.Int32.Parse(sr.ReadString());		
							for(int l = 0; l < lastCount; ++l)
							{
								aiTeam.m_PitcherSub[k].GetPlayerCardInfo().m_LastHitterRecordBattle.Add((uint)System.Int32.Parse(sr.ReadString()));
							}
							
							lastCount 		= System.Int32.Parse(sr.ReadString());		
							for(int l = 0; l < lastCount; ++l)
							{
								aiTeam.m_PitcherSub[k].GetPlayerCardInfo().m_LastHitterRecordBattleEx.Add(new LastHItterRecord(System.Int32.Parse(sr.ReadString()), System.Int32.Parse(sr.ReadString())));
							}
						}
						
						aiTeam.m_PitcherSub[k].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = System.Int32.Parse(sr.ReadString());
						aiTeam.m_PitcherSub[k].GetPlayerCardInfo().SetStamina(float.Parse(sr.ReadString()));
						aiTeam.m_PitcherSub[k].GetPlayerCardInfo().SetExCondition(System.Int32.Parse(sr.ReadString()));
						
						for(int l = 0; l < 3; ++l)
						{
							if(arrRunnerPitcherUID[l] == nCardID)
							{
								ai.m_BaseRunner[l].m_OnBasePitcher = aiTeam.m_PitcherSub[k];
							}
						}
						// Unlike the other player groups on read, sub pitchers are passed to
						// CheckDuplicate for both teams.
						ai.m_Team[i].CheckDuplicate(playerCard.GetCardID());
					}					
				}
		
				// Parses the "True" or "False" text written by bool.ToString; "1" or "0" would
				// throw here.
				ai.m_FastMode = bool.Parse(sr.ReadString());
				
				//-------------------------
				// Level Info
				//-------------------------
				GlobalData.GetLevelManager().m_BattleModeInGameCount = System.Int32.Parse(sr.ReadString());
				GlobalData.GetLevelManager().m_BattleModeInGameCost 	= System.Int32.Parse(sr.ReadString());
			}
			//-------------------------
			// End
			//-------------------------
			ms.Close();
			sr.Close();
			
			ms = null;
			sr = null;	
		}
		catch (System.Exception e)
		{
			// Any failure, such as a truncated blob (ReadString throws at end of stream) or an
			// unparsable number, is logged. The saved row is then deleted, which also resets the
			// simulation manager.
			Debug.LogError(e.ToString());
			DeleteData();
		}
		
	}
	
	/// <summary>
	/// Saves the current state into row 1 through the SQL manager, passing this object. While the
	/// tutorial is active it returns true without writing anything.
	/// </summary>
	public bool WriteData()
	{
		if(Singlton<TutoManager>.I.GetActive())
		{
			return true;
		}

		bool Result = true;
		
		if(m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
		{
			// m_Read becomes true after a successful write too, not only after a read.
			m_Read = true;
		}
		else
		{
			Result = false;
			Debug.LogError("OnLeagueGameDataDB :: WriteData Errer Table" + GetTableName());
		}
		
		return Result;
	}
	
	/// <summary>
	/// Loads row 1 through the SQL manager, passing this object. It returns false only when the
	/// manager reports failure, and returns true without reading while the tutorial is active.
	/// </summary>
	public bool ReadData()
	{
		if(Singlton<TutoManager>.I.GetActive())
		{
			return true;
		}
		
		bool Result = true;
		if(m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
		{
			m_Read = true;
		}
		else
		{
			Result = false;
		}
		
		return Result;
	}
	
	/// <summary>
	/// Removes row 1. On success it also resets the simulation manager and clears the battle
	/// hit-ball temp data, so no in-memory state survives the deleted save.
	/// </summary>
	public bool DeleteData()
	{
		if(Singlton<TutoManager>.I.GetActive())
		{
			return true;
		}
		
		bool Result = true;
		if(m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
		{
			m_GameDataStorage.m_AINetworkModeSimulationManager.Init();
			
			// The battle hit-ball temp table is deleted too, and its in-memory existence flag is
			// cleared next.
			m_GameDataStorage.m_InGameHitBallTempDataDB_Battle.DeleteData();
			m_GameDataStorage.m_InGameHitBallTempData_Battle.m_IsExist = false;
		}
		else
		{
			Result = false;
		}
		return Result;
	}
}
