/*
 * Saves and restores the home run derby state held by the HRDerbyManager singleton as one SQLite
 * row with a version number and a binary blob. WriteData(SQLiteQuery, int) serializes
 * participants, round brackets, results, timing and the user's card into the blob.
 * ReadData(SQLiteQuery) reads the same fields back in the same order, and reads the later field
 * groups only when the stored version is high enough. The parameterless WriteData, ReadData and
 * DeleteData work on row 1 through the storage's SQL manager. If a load throws, the row is deleted
 * and the manager is reset.
 */
using UnityEngine;
using System;
using System.IO;

public class OnHomerunDerbyGameDataDB : SQLInterface
{
	//------------------------------------------------------------------------------------------------
	public bool	m_Read = false;
	/// <summary>
	/// Resolved when the object is constructed, so the level manager and its storage must already
	/// exist by then.
	/// </summary>
	public GameDataStorage	m_GameDataStorage	= GlobalData.GetLevelManager().m_GameDataStorage;
	/// <summary>
	/// ReadData tests stored versions against 1 to 4, and each field group appended after version N
	/// is read only when the stored version is greater than N.
	/// </summary>
	public int m_Version = 5; //Version이 바뀔 때마다 증가해야된다.
	
	public OnHomerunDerbyGameDataDB()
	{
	}

	public string GetTableName()
	{
		return "OnHomerunDerbyGameDataDB";
	}

	/// <summary>
	/// WriteData binds values in this column order, Version first and then SaveData, followed by
	/// the row ID.
	/// </summary>
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema			= new SQLSchema();
		nSQLSchema.m_TableName	= GetTableName();
		nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
		nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
	}

	public void WriteData(SQLiteQuery qr, int nRowID)
	{
		MemoryStream StreamData		= new MemoryStream();
		BinaryWriter BWriter		= new BinaryWriter(StreamData);

		qr.Bind(m_Version);
		//-----------------------------
		//참가함 팀들
		BWriter.Write(Singlton<HRDerbyManager>.I.GetParticipantCount());
		// Each participant is stored as two ints, the team ID and then the card ID, which ReadData
		// casts back to byte and uint.
		for ( int i = 0; i < Singlton<HRDerbyManager>.I.GetParticipantCount(); ++i )
		{
			BWriter.Write((int)Singlton<HRDerbyManager>.I.GetParticipant(i).Card.GetTeamID());
			BWriter.Write((int)Singlton<HRDerbyManager>.I.GetParticipant(i).Card.GetCardID());
		}

		BWriter.Write((int)Singlton<HRDerbyManager>.I.GetStep());
		BWriter.Write(Singlton<HRDerbyManager>.I.m_CurRound);

		// Layout is the round count, then for each round its match count followed by seven fields
		// per match; the round index itself is not stored and is rebuilt from the loop index on
		// read.
		BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo.Count);
		for ( int i = 0; i < Singlton<HRDerbyManager>.I.RoundInfo.Count; ++i )
		{
			BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatchCount());
			for ( int j = 0; j < Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatchCount(); ++j )
			{
				BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Seed_A);
				BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Record_A);
				BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Seed_B);
				BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Record_B);
				BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).IsWinnerDecide);
				BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).WinnerSeed);
				BWriter.Write(Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).LoserSeed);
			}
		}

		// Best distance is narrowed to int here, because ReadData reads it back as a 32-bit int.
		BWriter.Write((int)Singlton<HRDerbyManager>.I.Result);
		BWriter.Write(Singlton<HRDerbyManager>.I.m_UserOnPlayHomerunCount);
		BWriter.Write(Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount);
		BWriter.Write((int)Singlton<HRDerbyManager>.I.m_UserBestDist);

		BWriter.Write((int)Singlton<HRDerbyManager>.I.InGameStep);
		// Both times round-trip as text: ToString here and float.Parse in ReadData.
		BWriter.Write(Singlton<HRDerbyManager>.I.PlayTime.ToString());
		BWriter.Write(Singlton<HRDerbyManager>.I.TargetTime.ToString());

		// The write widths must match ReadData exactly, for example a byte for card type and ints
		// for card ID and unique ID. The rank-up count and lock are written uncast, while ReadData
		// reads them as an int and a byte.
		BWriter.Write(Singlton<HRDerbyManager>.I.GetUserSeed());
        BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetCardType());
        BWriter.Write((int)Singlton<HRDerbyManager>.I.UserCard.GetCardID());
        BWriter.Write((int)Singlton<HRDerbyManager>.I.UserCard.GetUniqueID());
        BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetBattingOrder());
		BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetNDHBattingOrder());
		BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetDefensePosition());
		BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetNDHDefensePosition());
        BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetCondition());
        BWriter.Write(Singlton<HRDerbyManager>.I.UserCard.GetCurrentExp().ToString());
        BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetCurrentLeagueStamina());
        BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetCurrentStatPoint());
        BWriter.Write(Singlton<HRDerbyManager>.I.UserCard.GetRankupAttemptsCount());
		BWriter.Write(Singlton<HRDerbyManager>.I.UserCard.GetPlayerCardLock());
		int[] nStatus = Singlton<HRDerbyManager>.I.UserCard.GetAddStatus(false);
		// The status count is written as a byte ahead of the values, and ReadData copies them into
		// a fixed 10-element array.
		BWriter.Write((byte)nStatus.Length);
		for( int i = 0; i < (byte)nStatus.Length; i++ )
		{
			BWriter.Write((byte)nStatus[i]);
		}

		// Exactly three hidden stats are written with no length prefix, and ReadData reads three
		// back.
		for( int i = 0; i < 3; i++ )
		{
			BWriter.Write((byte)Singlton<HRDerbyManager>.I.UserCard.GetHiddenStat()[i]);
		}
		//-----------------------------
		qr.Bind(StreamData.ToArray());
		qr.Bind(nRowID);

		StreamData.Close();
		BWriter.Close();
		StreamData	= null;
		BWriter		= null;
	}

	public void ReadData(SQLiteQuery qr)
	{
		try
		{
			// The stored version decides which trailing groups exist in the blob.
			int nLoadVersion				= qr.GetInteger("Version");
			Byte[] ByteData					= qr.GetBlob("SaveData");

			MemoryStream StreamData			= new MemoryStream(ByteData);
			StreamData.Seek(0, SeekOrigin.Begin);
			BinaryReader BReader			= new BinaryReader(StreamData);

			// Resets the manager before the saved values are applied over it.
			Singlton<HRDerbyManager>.I.Initialize();
			
			int nCount		= 0;
			nCount			= BReader.ReadInt32();
			//-----------------------------
			//참가한 팀들
			for ( int i = 0; i < nCount; ++i )
			{
				byte nTeamID	= (byte)BReader.ReadInt32();
				uint nCardID	= (uint)BReader.ReadInt32();

				PlayerCard pCard	= null;
				// For the user's own team, only saves of version 4 or lower resolve the card here
				// from the roster. Newer saves leave this slot for the user-card block at the end,
				// which places the card by its saved seed.
				if ( nTeamID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID )
				{
					if ( nLoadVersion <= 4 )
					{
						pCard	= GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID(nCardID);
						Singlton<HRDerbyManager>.I.UserCard = pCard;	
						Singlton<HRDerbyManager>.I.SetParticipant(i, pCard);
					}
				}
				else
				{
					pCard		= Singlton<LeagueManager>.I.GetPlayerCard(nTeamID, nCardID);
					Singlton<HRDerbyManager>.I.SetParticipant(i, pCard);
				}
			}

			Singlton<HRDerbyManager>.I.SetStep((HRDerby_Basic_Step)BReader.ReadInt32());
			Singlton<HRDerbyManager>.I.m_CurRound		= BReader.ReadInt32();

			int nRoundCount		= BReader.ReadInt32();
			for ( int i = 0; i < nRoundCount; ++i )
			{
				int nMatchCount		= BReader.ReadInt32();
				for ( int j = 0; j < nMatchCount; ++j )
				{
					// Matches are created on demand when missing, but rounds are indexed directly,
					// so after Initialize RoundInfo must already hold at least nRoundCount rounds.
					if ( Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j) == null )
						Singlton<HRDerbyManager>.I.RoundInfo[i].AddMatch();

					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Round				= i;
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Seed_A				= BReader.ReadInt32();
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Record_A			= BReader.ReadInt32();
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Seed_B				= BReader.ReadInt32();
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).Record_B			= BReader.ReadInt32();
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).IsWinnerDecide		= BReader.ReadBoolean();
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).WinnerSeed			= BReader.ReadInt32();
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).LoserSeed			= BReader.ReadInt32();
					
					Singlton<HRDerbyManager>.I.RoundInfo[i].GetMatch(j).SetupIsMyMatch();
				}
			}

			// Any saved participant marks bracket setup as finished.
			if ( nCount > 0 )
				Singlton<HRDerbyManager>.I.SetupEnd	= true;

			// Example: a version 3 row reads the result, the counters, InGameStep and PlayTime,
			// but not TargetTime or the user card, which keep the values Initialize left.
			if ( nLoadVersion > 1 )
			{
				Singlton<HRDerbyManager>.I.Result				= (HRDerby_Result)BReader.ReadInt32();
				Singlton<HRDerbyManager>.I.m_UserOnPlayHomerunCount	= BReader.ReadInt32();
				Singlton<HRDerbyManager>.I.m_UserTotalHomerunCount	= BReader.ReadInt32();
				Singlton<HRDerbyManager>.I.m_UserBestDist			= BReader.ReadInt32();
			}

			if ( nLoadVersion > 2 )
			{
				Singlton<HRDerbyManager>.I.InGameStep				= (HRDerby_Ingame_Step)BReader.ReadInt32();
				Singlton<HRDerbyManager>.I.PlayTime					= float.Parse(BReader.ReadString());				
			}

			if ( nLoadVersion > 3 )
			{
				Singlton<HRDerbyManager>.I.TargetTime				= float.Parse(BReader.ReadString());				
			}

			if ( nLoadVersion > 4 )
			{
				int nUserSeed						= BReader.ReadInt32();
				int[] nStatus						= new int[10];
				System.Array.Clear(nStatus, 0, 10);
				int[] nHidden						= new int[3];
				System.Array.Clear(nHidden, 0, 3);
				byte ncardType						= BReader.ReadByte();
				int ncardID							= BReader.ReadInt32();
				int nuniqueID						= BReader.ReadInt32();
				byte nbattingOrder					= BReader.ReadByte();
				byte nNDHbattingOrder				= BReader.ReadByte();
				byte ndefensePosition				= BReader.ReadByte();
				byte nNDHdefensePosition			= BReader.ReadByte();
				byte ncondition						= BReader.ReadByte();
				float ncurrentExp					= float.Parse(BReader.ReadString());
				byte ncurrentLeagueStamina			= BReader.ReadByte();
				byte ncurrentStatPoint				= BReader.ReadByte();
				int nrankupAttemptsCount			= BReader.ReadInt32();
				byte nLock							= BReader.ReadByte();
				byte nStatusLength					= BReader.ReadByte();
				for( int i = 0; i < nStatusLength; i++ )
				{
					nStatus[i]						= BReader.ReadByte();
				}
				for( int i = 0; i < 3; i++ )
				{
					nHidden[i]						= BReader.ReadByte();
				}

				BPlayerCardTBL TBL	= (BPlayerCardTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL);
					
				BPlayerCard pCard		= null;
				// The card is used only when its ID exists in the player card table. A roster card
				// with the same ID and the same unique ID is reused; otherwise a new card is built
				// from the saved fields, using the table's player UID and the user's team UID.
				if ( TBL.FindFromTBL((uint)ncardID, out pCard) == true )
				{
					PlayerCard mycard = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetPlayerCardtoCardID((uint)ncardID);
					if( mycard != null && mycard.GetUniqueID() == nuniqueID )
					{
						Singlton<HRDerbyManager>.I.UserCard = mycard;
					}
					else
					{
						Singlton<HRDerbyManager>.I.CreateCard(ncardType, (int)ncardID, nuniqueID, nbattingOrder, ndefensePosition, ncondition,
							ncurrentStatPoint, ncurrentExp, ncurrentLeagueStamina, pCard.m_PlayerUID, GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, nStatus, nHidden, nNDHbattingOrder, nrankupAttemptsCount, nNDHdefensePosition, nLock);	
					}
					// Places the user card in the participant slot given by the saved seed.
					Singlton<HRDerbyManager>.I.SetParticipant(nUserSeed, Singlton<HRDerbyManager>.I.UserCard);
				}							
			}			
		
			StreamData.Close();
			BReader.Close();
			StreamData		= null;
			BReader			= null;
		}
		catch (Exception)
		{
			// Any failure, such as a truncated blob or a string float.Parse cannot read, discards
			// the saved row and resets the manager.
			DeleteData();
		}
	}

	public bool WriteData()
	{
		// While the tutorial is active, this reports success without touching the database.
		if ( Singlton<TutoManager>.I.GetActive() == true )
			return true;

		bool bRet = true;
		// The derby state always lives in row 1.
		if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
		{
			m_Read = true;
		}
		else
		{
			bRet = false; 
			Debug.LogError("OnLeagueGameDataDB :: WriteData Errer Table" + GetTableName()); 
		}
	
		return bRet;
	}

	public bool ReadData()
	{
		if ( Singlton<TutoManager>.I.GetActive() == true )
			return true;

		bool bRet = true;
		if (m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
		{
			m_Read = true;
		}
		else
		{
			bRet = false;
		}

		return bRet;
	}

	public bool DeleteData()
	{
		// Initialize runs whether or not the delete succeeds, and the delete result is returned.
		bool bRet = m_GameDataStorage.m_SQLManager.DeleteDB(this, 1);
		Singlton<HRDerbyManager>.I.Initialize();
		return bRet;
	}
};
