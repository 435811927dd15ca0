/*
 * Saves an AI league game in progress to one SQLite row and loads it back. WriteData(qr, row)
 * turns the shared AISimulationManager into one blob of length-prefixed strings: match state, base
 * runners, both teams' rosters and the career entries completed during play. ReadData(qr) reads
 * the same sequence in the same order and rebuilds each team: the user's players come from card
 * base info and the other team's players come from the league manager. The parameterless
 * WriteData, ReadData and DeleteData pass this object to the SQL manager for row 1 and return true
 * at once while the tutorial is active. A load that throws deletes the saved row, and m_Read lets
 * ReadData skip the database once a read or write has succeeded.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;

//=======================================
//내가 보던 게임 관련 정보

public class OnLeagueGameDataDB : SQLInterface
{
    /// <summary>
    /// Set to true after a successful UpdateDB or ReadDB. ReadData() then returns true without
    /// reading again. Nothing in this class sets it back to false, and DeleteData leaves it as it
    /// is.
    /// </summary>
    public bool m_Read = false;

	/// <summary>
	/// The field initializer runs when the object is constructed, so GlobalData.GetLevelManager()
	/// must already return a manager with a storage at that point. Every method here reads and
	/// writes the simulation state through this storage.
	/// </summary>
	public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

	/// <summary>
	/// Bound as the row's Version column on every write. ReadData compares the stored value against
	/// 1 and 2 to decide whether the rotation block and the batters' play order are in the blob.
	/// </summary>
	public int m_Version = 2;

	public OnLeagueGameDataDB()
	{
	}

	/// <summary>
	/// This name is used as the schema's table name and in the error log of WriteData().
	/// </summary>
	public string GetTableName()
	{
		return "OnLeagueGameDataDB";
	}

	/// <summary>
	/// Declares the two columns that the rest of the class uses: Version as an integer and SaveData
	/// as a byte blob. The numeric type codes are passed to AddColumn as given.
	/// </summary>
	public void SetSchema(out SQLSchema nSQLSchema)
	{
		nSQLSchema = new SQLSchema();

		nSQLSchema.m_TableName = GetTableName();

		nSQLSchema.AddColumn("Version", 1);

		nSQLSchema.AddColumn("SaveData", 4);
	}

	/// <summary>
	/// Builds the SaveData blob by writing each value as its decimal string through
	/// BinaryWriter.Write(string), which adds a length prefix to each string. ReadData(qr) parses
	/// the values back with one ReadString per Write, so any field added, removed or moved here
	/// must change the same way there, or every later value is read from the wrong place. Booleans
	/// are written as "1" or "0".
	/// </summary>
	public void WriteData(SQLiteQuery qr, int nRowID)
	{
        // The writer buffers into memStream. The finished bytes are taken with ToArray once every
        // value has been written.
        MemoryStream memStream = new MemoryStream();
        BinaryWriter stream = new BinaryWriter(memStream);

        // The first Bind fills the Version column. The blob and the row ID are bound afterwards,
        // once serialization is done.
        qr.Bind(m_Version);


        AISimulationManager simulationData = m_GameDataStorage.m_AILeagueSimulationManager;

        // The league match UID comes first in the blob. ReadData restores it into LeagueInfo
        // before any simulation field.
        stream.Write(LeagueManager.LeagueInfo.GetMatchInfo().GetLeagueMatchUID().ToString());

        //m_type
        stream.Write(((int)simulationData.m_Type).ToString());

        //m_TextBroadCast
        stream.Write(((simulationData.m_TextBroadCast == true) ? 1 : 0).ToString());

        //m_ChancePlayCancel
        stream.Write(((simulationData.m_ChancePlayCancel == true) ? 1 : 0).ToString());

        //m_IsGameOn
        stream.Write(((simulationData.m_IsGameOn == true) ? 1 : 0).ToString());

        //m_nAltUniform
        stream.Write(simulationData.m_nAltUniform.ToString());

        //m_eLeague
        stream.Write(((int)simulationData.m_eLeague).ToString());

        //m_homeTeamLineUp
        stream.Write(((simulationData.m_homeTeamLineUp == true) ? 1 : 0).ToString());

        //m_awayTeamLineUp
        stream.Write(((simulationData.m_awayTeamLineUp == true) ? 1 : 0).ToString());

        //m_IsMyHomeGround
        stream.Write(((simulationData.m_IsMyHomeGround == true) ? 1 : 0).ToString());

        //m_Ground
        stream.Write(simulationData.m_Ground.ToString());

		//m_nHandPlayCount
		stream.Write(simulationData.m_nHandPlayCount.ToString());

		//m_bHandPlay
		stream.Write(((simulationData.m_bHandPlay == true) ? 1 : 0).ToString());

        //m_Inning
        stream.Write(simulationData.m_Inning.ToString());

        //m_OutCount
        stream.Write(simulationData.m_OutCount.ToString());

        //m_StrikeCount
        stream.Write(simulationData.m_StrikeCount.ToString());

        //m_BallCount
        stream.Write(simulationData.m_BallCount.ToString());

        //m_InningType
        stream.Write(((int)simulationData.m_InningType).ToString());

        //m_winPitcher
        stream.Write(simulationData.m_winPitcher.m_PlayerUID.ToString());
        // The win pitcher, the lose pitcher and the winning-hit batter are each stored as a player
        // UID followed by a team UID. ReadData assigns them field by field into the objects that
        // already exist.
        stream.Write(simulationData.m_winPitcher.m_TeamUID.ToString());

        //m_losePitcher
        stream.Write(simulationData.m_losePitcher.m_PlayerUID.ToString());
        stream.Write(simulationData.m_losePitcher.m_TeamUID.ToString());

        //m_winningHitBatter
        stream.Write(simulationData.m_winningHitBatter.m_PlayerUID.ToString());
        stream.Write(simulationData.m_winningHitBatter.m_TeamUID.ToString());

        //g_HomeRotation
        stream.Write(GlobalData.g_HomeRotation.ToString());

        //g_AwayRotation
        stream.Write(GlobalData.g_AwayRotation.ToString());

        //m_holdPitcher
        stream.Write(simulationData.m_holdPitcher.Count.ToString());
        // The hold pitcher list is written as a count followed by that many UID pairs. An empty
        // list writes just "0", and ReadData then adds nothing.
        for (int i = 0; i < simulationData.m_holdPitcher.Count; ++i )
        {
            stream.Write(simulationData.m_holdPitcher[i].m_PlayerUID.ToString());
            stream.Write(simulationData.m_holdPitcher[i].m_TeamUID.ToString());
        }

        // base runner
        for (int i = 0; i < 3; ++i)
        {
            // Each of the three bases writes two card IDs: the runner's, then the on-base
            // pitcher's. An empty base writes "0" twice. ReadData does not build runners here; it
            // matches these IDs against card IDs while it rebuilds the rosters.
            if (null == simulationData.m_BaseRunner[i].m_Runner)
            {
                stream.Write((0).ToString());
                stream.Write((0).ToString());
            }
            else
            {
                stream.Write(simulationData.m_BaseRunner[i].m_Runner.GetPlayerCardInfo().GetCardID().ToString());
                stream.Write(simulationData.m_BaseRunner[i].m_OnBasePitcher.GetPlayerCardInfo().GetCardID().ToString());
            }
        }

        // The bench size depends on the league value. For example, m_eLeague cast to 0 gives five
        // bench batters per team and any other value gives six. ReadData computes the same number
        // from the m_eLeague it reads back.
        int subPlayer = ((int)simulationData.m_eLeague == 0) ? 5 : 6;        

        // The two teams are written in index order, 0 then 1, and each uses the same block layout.
        // Only the fields marked for the user's team are extra.
        for (int i = 0; i < 2; ++i)
        {
            bool myTeamData = false;

            // The user's team is found by comparing team UIDs. The flag adds the deck ID, the
            // total records, the last-hitter lists and the rotation. ReadData repeats this test on
            // the team UID it reads, so both sides agree on which blocks are present.
            if (simulationData.m_Team[i].m_UID == m_GameDataStorage.m_MyTeamData.m_teamUID)
            {
                myTeamData = true;
            }

           //team
            stream.Write(simulationData.m_Team[i].m_UID.ToString());
            // The inning scores are written as a count followed by one score per inning. For
            // example, with m_Inning = 7 the code writes "7" and then the scores for innings 0 to
            // 6.
            stream.Write(simulationData.m_Inning.ToString());
            for (int x = 0; x < simulationData.m_Inning; ++x)
            {
                stream.Write(simulationData.m_Team[i].GetInningScore(x).ToString());
            }
            stream.Write(simulationData.m_Team[i].m_Score.ToString());
            stream.Write(simulationData.m_Team[i].m_HCount.ToString());
            stream.Write(simulationData.m_Team[i].m_BBCount.ToString());
            stream.Write(simulationData.m_Team[i].m_CurrBatterLineUp.ToString());
            // m_StartPitcher is the starter's card ID. ReadData compares it with the main
            // pitcher's card ID to decide whether that pitcher gets the starter slot.
            stream.Write(simulationData.m_Team[i].m_StartPitcher.ToString());

            //deck id
            if (myTeamData)
            {
                // The deck ID is written only for the user's team, so the other team's block goes
                // straight from the starter to the staff fields.
                int teamDeckID = simulationData.m_Team[i].m_TeamDeckID;
                stream.Write(teamDeckID.ToString());
            }

            //bat staff
            stream.Write(simulationData.m_Team[i].m_Staff.GetUniqueID().ToString());
            // The staff block holds four values: unique ID, card ID, the games limit and the
            // recharter count. ReadData reads these four for both teams even though it uses them
            // only for the user's team, so the stream stays aligned.
            stream.Write(simulationData.m_Team[i].m_Staff.GetCardID().ToString());
            stream.Write(simulationData.m_Team[i].m_Staff.GetLimitNumberOfGames().ToString());
            stream.Write(simulationData.m_Team[i].m_Staff.GetRecharterCount().ToString());

            // Exactly ten add-stat values are written, whatever the array's length. ReadData also
            // reads exactly ten.
            int[] buffValue7 = simulationData.m_Team[i].m_Staff.GetAddStatArray();
            for (int x = 0; x < 10; ++x)
            {
                stream.Write(buffValue7[x].ToString());
            }

            //batterlineup + sub
            for (int x = 0; x < 9; ++x)
            {
                // Each lineup batter starts with six values: unique ID, card ID, current and NDH
                // defense position, then batting order and NDH batting order. ReadData reads them
                // in this order.
                PlayerCard card = simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo();
                stream.Write(card.GetUniqueID().ToString());
                stream.Write(card.GetCardID().ToString());
                stream.Write(card.GetCurrGameDefensePosition().ToString());
                stream.Write(card.GetNDHDefensePosition().ToString());
                stream.Write(card.GetBattingOrder().ToString());
                stream.Write(card.GetNDHBattingOrder().ToString());

                // The add-status array is written with its own length, but ReadData always reads
                // exactly five values. Each batter's array therefore has to hold five entries for
                // the stream to stay aligned.
                int[] buffValue = card.GetAddStatus(false);
                for (int y = 0; y < buffValue.Length; ++y)
				{
					stream.Write(buffValue[y].ToString());
				}

                int[] hiddenValue = card.GetHiddenStatArray();
                // Three hidden stat values follow. ReadData reads the same three into
                // SetHiddenStat.
                for (int y = 0; y < 3; ++y)
                {
                    stream.Write(hiddenValue[y].ToString());
                }

				// The 42 today-record values are written by casting the indexes 0 to 41 to
				// PLAYERCARD_RECORD, in index order.
				for (int y = 0; y < 42; ++y)
				{
					stream.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)y).ToString());
				}

				//토탈 레코드는 마이팀 선수에게만 해준다.
				//ai선수들껀 따로 조회 되므로 필요없다.
				if (myTeamData)
				{
					for (int y = 0; y < 42; ++y)
					{
						stream.Write(card.GetTotalRecordValue((PLAYERCARD_RECORD)y).ToString());
					}

					// Each last-hitter list is written as a count followed by its entries.
					// ReadData parses every entry through int.Parse and casts it to uint.
					stream.Write(card.m_LastHitterRecord.Count.ToString());
					for(int y = 0; y < card.m_LastHitterRecord.Count; ++y)
					{
						stream.Write(card.m_LastHitterRecord[y].ToString());
					}

					stream.Write(card.m_LastHitterRecordEx.Count.ToString());
					// Each extended entry is written as two values, bat then record. ReadData
					// passes them to the LastHItterRecord constructor in the same order.
					for(int y = 0; y < card.m_LastHitterRecordEx.Count; ++y)
					{
						stream.Write(card.m_LastHitterRecordEx[y].bat.ToString());
						stream.Write(card.m_LastHitterRecordEx[y].record.ToString());
					}
				}

				// For batters the block ends with stamina, condition, then play order. Pitchers
				// use a different order further down, and ReadData follows each order as written.
				stream.Write(card.GetCurrentLeagueStamina().ToString());
				stream.Write(card.GetCondition().ToString());
				stream.Write(card.GetTodayRecord().m_PlayOrder.ToString());

				// CheckDuplicate is called on the live team for every card written, in roster
				// order.
				simulationData.m_Team[i].CheckDuplicate(card.GetCardID());
			}

			// Bench batters use exactly the lineup batter layout. The loop runs five or six times,
			// depending on subPlayer.
			for(int x = 0; x < subPlayer; ++x)
			{
				PlayerCard card = simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo();
				stream.Write(card.GetUniqueID().ToString());
				stream.Write(card.GetCardID().ToString());
				stream.Write(card.GetCurrGameDefensePosition().ToString());
				stream.Write(card.GetNDHDefensePosition().ToString());
				stream.Write(card.GetBattingOrder().ToString());
				stream.Write(card.GetNDHBattingOrder().ToString());

				int[] buffValue = card.GetAddStatus(false);
				for (int y = 0; y < buffValue.Length; ++y)
				{
					stream.Write(buffValue[y].ToString());
				}

                int[] hiddenValue = card.GetHiddenStatArray();
                for (int y = 0; y < 3; ++y)
                {
                    stream.Write(hiddenValue[y].ToString());
                }

				for (int y = 0; y < 42; ++y)
				{
					stream.Write(card.GetTodayRecordValue((PLAYERCARD_RECORD)y).ToString());
				}

				//토탈 레코드는 마이팀 선수에게만 해준다.
				//ai선수들껀 따로 조회 되므로 필요없다.
				if (myTeamData)
				{
					for (int y = 0; y < 42; ++y)
					{
						stream.Write(card.GetTotalRecordValue((PLAYERCARD_RECORD)y).ToString());
					}

					stream.Write(card.m_LastHitterRecord.Count.ToString());
					for(int y = 0; y < card.m_LastHitterRecord.Count; ++y)
					{
						stream.Write(card.m_LastHitterRecord[y].ToString());
					}

					stream.Write(card.m_LastHitterRecordEx.Count.ToString());
					for(int y = 0; y < card.m_LastHitterRecordEx.Count; ++y)
					{
						stream.Write(card.m_LastHitterRecordEx[y].bat.ToString());
						stream.Write(card.m_LastHitterRecordEx[y].record.ToString());
					}
				}

				stream.Write(card.GetCurrentLeagueStamina().ToString());
				stream.Write(card.GetCondition().ToString());
				stream.Write(card.GetTodayRecord().m_PlayOrder.ToString());
				simulationData.m_Team[i].CheckDuplicate(card.GetCardID());
			}

			//pitcher
			PlayerCard pitcher = simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo();
			// A pitcher block has no defense positions. After unique ID, card ID and batting order
			// come the relief slot and the hold-condition out count, which are kept on the
			// simulation slot and not on the card.
			stream.Write(pitcher.GetUniqueID().ToString());
			stream.Write(pitcher.GetCardID().ToString());
			stream.Write(pitcher.GetBattingOrder().ToString());
			stream.Write(((int)simulationData.m_Team[i].m_Pitcher.m_ReliefSlot).ToString());
			stream.Write(simulationData.m_Team[i].m_Pitcher.m_HoldConditionOutCount.ToString());

			// Pitchers pass true to GetAddStatus, and ReadData again expects exactly five values.
			int[] pitcherBuffValue = pitcher.GetAddStatus(true);
			for (int y = 0; y < pitcherBuffValue.Length; ++y)
			{
				stream.Write(pitcherBuffValue[y].ToString());
			}

            int[] hiddenValue_pitcher = pitcher.GetHiddenStatArray();
            for (int y = 0; y < 3; ++y)
            {
                stream.Write(hiddenValue_pitcher[y].ToString());
            }

			for (int y = 0; y < 42; ++y)
			{
				stream.Write(pitcher.GetTodayRecordValue((PLAYERCARD_RECORD)y).ToString());
			}

			if (myTeamData)
			{
				for (int y = 0; y < 42; ++y)
				{
					stream.Write(pitcher.GetTotalRecordValue((PLAYERCARD_RECORD)y).ToString());
				}

				stream.Write(pitcher.m_LastHitterRecord.Count.ToString());
				for (int y = 0; y < pitcher.m_LastHitterRecord.Count; ++y)
				{
					stream.Write(pitcher.m_LastHitterRecord[y].ToString());
				}

				stream.Write(pitcher.m_LastHitterRecordEx.Count.ToString());
				for(int y = 0; y < pitcher.m_LastHitterRecordEx.Count; ++y)
				{
					stream.Write(pitcher.m_LastHitterRecordEx[y].bat.ToString());
					stream.Write(pitcher.m_LastHitterRecordEx[y].record.ToString());
				}
			}
			// For pitchers the tail order is play order, stamina, then condition. This is not the
			// batter order, and ReadData reads pitchers in this order.
			stream.Write(pitcher.GetTodayRecord().m_PlayOrder.ToString());
			stream.Write(pitcher.GetCurrentLeagueStamina().ToString());
			stream.Write(pitcher.GetCondition().ToString());
			simulationData.m_Team[i].CheckDuplicate(pitcher.GetCardID());

			//subpitcher
			for (int x = 0; x < 6; ++x)
			{
				// Each team always writes six sub pitchers, whatever the league.
				PlayerCard pitcherSub = simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo();
				stream.Write(pitcherSub.GetUniqueID().ToString());
				stream.Write(pitcherSub.GetCardID().ToString());
				stream.Write(pitcherSub.GetBattingOrder().ToString());

				stream.Write(((int)simulationData.m_Team[i].m_PitcherSub[x].m_ReliefSlot).ToString());
				stream.Write(simulationData.m_Team[i].m_PitcherSub[x].m_HoldConditionOutCount.ToString());

				int[] pitcherBuff = pitcherSub.GetAddStatus(true);
				for (int y = 0; y < pitcherBuff.Length; ++y)
				{
					stream.Write(pitcherBuff[y].ToString());
				}

                int[] hiddenValue_pitcherSub = pitcherSub.GetHiddenStatArray();
                for (int y = 0; y < 3; ++y)
                {
                    stream.Write(hiddenValue_pitcherSub[y].ToString());
                }

				for (int y = 0; y < 42; ++y)
				{
					stream.Write(pitcherSub.GetTodayRecordValue((PLAYERCARD_RECORD)y).ToString());
				}

				if (myTeamData)
				{
					for (int y = 0; y < 42; ++y)
					{
						stream.Write(pitcherSub.GetTotalRecordValue((PLAYERCARD_RECORD)y).ToString());
					}

					stream.Write(pitcherSub.m_LastHitterRecord.Count.ToString());
					for (int y = 0; y < pitcherSub.m_LastHitterRecord.Count; ++y)
					{
						stream.Write(pitcherSub.m_LastHitterRecord[y].ToString());
					}
				
					stream.Write(pitcherSub.m_LastHitterRecordEx.Count.ToString());
					for(int y = 0; y < pitcherSub.m_LastHitterRecordEx.Count; ++y)
					{
						stream.Write(pitcherSub.m_LastHitterRecordEx[y].bat.ToString());
						stream.Write(pitcherSub.m_LastHitterRecordEx[y].record.ToString());
					}
				}

				stream.Write(pitcherSub.GetTodayRecord().m_PlayOrder.ToString());
				stream.Write(pitcherSub.GetCurrentLeagueStamina().ToString());
				stream.Write(pitcherSub.GetCondition().ToString());
				simulationData.m_Team[i].CheckDuplicate(pitcherSub.GetCardID());
			}

			//pitcher rotation
            if (myTeamData && null != simulationData.m_Team[i].m_StartPitcherList)
            {
                // The rotation is written only for the user's team and only when the list exists.
                // It has no count prefix: ReadData reads m_StartPitcherList.Length entries, so
                // that array must have the same length at load as at save. Each entry is unique
                // ID, card ID and stamina.
                for (int x = 0; x < simulationData.m_Team[i].m_StartPitcherList.Length; ++x)
                {
                    stream.Write(simulationData.m_Team[i].m_StartPitcherList[x].GetUniqueID().ToString());
                    stream.Write(simulationData.m_Team[i].m_StartPitcherList[x].GetCardID().ToString());
                    stream.Write(simulationData.m_Team[i].m_StartPitcherList[x].GetCurrentLeagueStamina().ToString());
                }
            }
        }

		//재생중 완료된 커리어 리스트
		stream.Write(simulationData.m_CareercompleteList.Count.ToString());

		// The completed career entries are a count followed by five values each: type, UID, count,
		// mission UID and state. Enums are written as their int values.
		for (int i = 0; i < simulationData.m_CareercompleteList.Count; ++i)
		{
			stream.Write(((int)simulationData.m_CareercompleteList[i].type).ToString());
			stream.Write(simulationData.m_CareercompleteList[i].UID.ToString());
			stream.Write(simulationData.m_CareercompleteList[i].count.ToString());
			stream.Write(simulationData.m_CareercompleteList[i].MissionUID.ToString());
			stream.Write(((int)simulationData.m_CareercompleteList[i].eState).ToString());
		}

        // The blob fills SaveData, and the row ID is bound last.
        qr.Bind(memStream.ToArray());

        qr.Bind(nRowID);

        // The writer wraps memStream, so closing it also closes the memory stream that was already
        // closed. The bytes were copied out before either close.
        memStream.Close();
        stream.Close();

        memStream = null;
        stream = null;
    }

    /// <summary>
    /// Parses the SaveData blob back into the shared simulation manager in WriteData's order. Each
    /// value comes from ReadString and is parsed with int, uint, byte or float Parse. A truncated
    /// blob throws EndOfStreamException, and an unparsable value throws FormatException or
    /// OverflowException. Every such exception goes to the catch, which logs it and deletes the
    /// saved row.
    /// </summary>
    public void ReadData(SQLiteQuery qr)
    {
        try
        {
            // The stored version decides which optional blocks are present. For example, a row
            // saved with version 1 has the rotation block but no play order for batters, and a row
            // saved with version 0 has neither.
            int version = qr.GetInteger("Version");
            byte[] buffer = qr.GetBlob("SaveData");

            // A MemoryStream built over a byte array starts at position 0, so the Seek leaves the
            // position unchanged.
            MemoryStream memStream = new MemoryStream(buffer);
            memStream.Seek(0, SeekOrigin.Begin);
            BinaryReader stream = new BinaryReader(memStream);

            AISimulationManager simulationData = m_GameDataStorage.m_AILeagueSimulationManager;            
            // Init runs before any field is loaded. The hold pitcher, inning score, last-hitter
            // and career lists below are filled by Add; only the career list is cleared here
            // first.
            simulationData.Init();

            // The match UID is read first, mirroring the first Write.
            LeagueManager.LeagueInfo.GetMatchInfo().SetLeagueMatchUID(int.Parse(stream.ReadString()));

            //m_type
            simulationData.m_Type = (eGAME_PLAY_TYPE)(int.Parse(stream.ReadString()));

            //m_TextBroadCast
            simulationData.m_TextBroadCast = int.Parse(stream.ReadString()) == 1 ? true : false;

            //m_ChancePlayCancel
            simulationData.m_ChancePlayCancel = int.Parse(stream.ReadString()) == 1 ? true : false;

            //m_IsGameOn
            simulationData.m_IsGameOn = int.Parse(stream.ReadString()) == 1 ? true : false;

            //m_nAltUniform
            simulationData.m_nAltUniform = int.Parse(stream.ReadString());

            //m_eLeague
            simulationData.m_eLeague = (TEAM_LEAGUE)(int.Parse(stream.ReadString()));
 

            // WriteData always writes the line-up flags through the teams, so they are read here
            // whatever m_IsGameOn holds; the next string read is then the career list count.
            {
                //m_homeTeamLineUp
                simulationData.m_homeTeamLineUp = int.Parse(stream.ReadString()) == 1 ? true : false;

                //m_awayTeamLineUp
                simulationData.m_awayTeamLineUp = int.Parse(stream.ReadString()) == 1 ? true : false;

                //m_IsMyHomeGround
                simulationData.m_IsMyHomeGround = int.Parse(stream.ReadString()) == 1 ? true : false;

                //m_Ground
                simulationData.m_Ground = uint.Parse(stream.ReadString());

				//m_nHandPlayCount
				simulationData.m_nHandPlayCount = int.Parse(stream.ReadString());

				//m_bHandPlay
				simulationData.m_bHandPlay = int.Parse(stream.ReadString()) == 1 ? true : false;

                //m_Inning
                simulationData.m_Inning = int.Parse(stream.ReadString());

                //m_OutCount
                simulationData.m_OutCount = int.Parse(stream.ReadString());

                //m_StrikeCount
                simulationData.m_StrikeCount = int.Parse(stream.ReadString());

                //m_BallCount
                simulationData.m_BallCount = int.Parse(stream.ReadString());

                //m_InningType
                simulationData.m_InningType = (INNING_TYPE)(int.Parse(stream.ReadString()));

                //m_winPitcher
                simulationData.m_winPitcher.m_PlayerUID = uint.Parse(stream.ReadString());
                simulationData.m_winPitcher.m_TeamUID = uint.Parse(stream.ReadString());

                //m_losePitcher
                simulationData.m_losePitcher.m_PlayerUID = uint.Parse(stream.ReadString());
                simulationData.m_losePitcher.m_TeamUID = uint.Parse(stream.ReadString());

                //m_winningHitBatter
                simulationData.m_winningHitBatter.m_PlayerUID = uint.Parse(stream.ReadString());
                simulationData.m_winningHitBatter.m_TeamUID = uint.Parse(stream.ReadString());

                //g_HomeRotation
                GlobalData.g_HomeRotation = uint.Parse(stream.ReadString());

                //g_AwayRotation
                GlobalData.g_AwayRotation = uint.Parse(stream.ReadString());

                // holdPitcher
                int holdPitcherCount = int.Parse(stream.ReadString());

                // Each hold pitcher becomes a new SimulPlayerInfo appended to m_holdPitcher. A
                // count of 0 adds nothing.
                for (int i = 0; i < holdPitcherCount; i++)
                {
                    SimulPlayerInfo holdPitcher = new SimulPlayerInfo();

                    holdPitcher.m_PlayerUID = uint.Parse(stream.ReadString());
                    holdPitcher.m_TeamUID = uint.Parse(stream.ReadString());

                    simulationData.m_holdPitcher.Add(holdPitcher);
                }

                //base runner
                uint[] runnerUID = new uint[3];
                // These cursor variables are reused for every player read below. The runner
                // matching that follows each player compares against currLineCardID, which then
                // holds that player's card ID.
                uint[] runnerPitcherUID = new uint[3];
                uint currPlayerUID = 0;
                uint currLineCardID = 0;
                int currDefPosition = 0;
                int currNDHDefPosition = 0;
                int currBattingOrder = 0;
                int currNDHBattingOrder = 0;

                // Runner and on-base pitcher card IDs are only stored here. The rosters are read
                // later and linked to a base when a card ID matches. A base saved as "0" matches
                // only a player whose card ID is 0.
                for (int i = 0; i < 3; ++i)
                {
                    runnerUID[i] = uint.Parse(stream.ReadString());
                    runnerPitcherUID[i] = uint.Parse(stream.ReadString());
                }

                // Both teams are rebuilt in the order they were written, 0 then 1.
                for (int i = 0; i < 2; ++i)
                {
                    // The team UID is parsed as a byte, so a value above 255 throws
                    // OverflowException and the load ends in the catch. Each team also takes the
                    // league read earlier.
                    simulationData.m_Team[i].m_UID = byte.Parse(stream.ReadString());
					simulationData.m_Team[i].m_eLeague = simulationData.m_eLeague;

                    // The inning count written per team is read back and each score is appended to
                    // m_InningScore. For example, "3" followed by three scores adds three entries.
                    int inning = int.Parse(stream.ReadString());
                    for (int x = 0; x < inning; ++x)
                    {
                        simulationData.m_Team[i].m_InningScore.Add((int.Parse(stream.ReadString())));
                    }
                    simulationData.m_Team[i].m_Score = int.Parse(stream.ReadString());
                    simulationData.m_Team[i].m_HCount = int.Parse(stream.ReadString());
                    simulationData.m_Team[i].m_BBCount = int.Parse(stream.ReadString());
                    simulationData.m_Team[i].m_CurrBatterLineUp= int.Parse(stream.ReadString());
                    // The starter's card ID is kept for the main pitcher block, where it selects
                    // the starter slot.
                    simulationData.m_Team[i].m_StartPitcher = uint.Parse(stream.ReadString());

                    TeamPlayerData teamData = null;
                    bool myTeamData = false;

                    // The user's team is rebuilt from the saved data. The other team is looked up
                    // in the LeagueManager by UID, and its player and staff objects come from
                    // there.
                    if (simulationData.m_Team[i].m_UID == m_GameDataStorage.m_MyTeamData.m_teamUID)
                    {
                        myTeamData = true;
                    }
                    else
                    {
                        //팀id 정보로 리그 매니져에서 팀 정보를 읽어 들인다.
                        teamData = Singlton<LeagueManager>.I.GetLeagueTeamPlayerData(simulationData.m_Team[i].m_UID);
                        // A failed lookup is only logged here. The first use of teamData below,
                        // GetStaffCard, then throws, and the catch deletes the saved row.
                        if (teamData == null)
                        {
                            GlobalData.GetLevelManager().ReportLogFile("ReadOnGameDataElement Load Error~~~~~~~~~~TeamID = " + simulationData.m_Team[i].m_UID.ToString());
                        }
                    }

                    // deck id
                    int teamDeckID = 0;
                    // The deck ID exists only in the user's team block. It stays 0 for the other
                    // team, so SettingTeamDeck is never called for that team's cards.
                    if (myTeamData)
                    {
                        teamDeckID = int.Parse(stream.ReadString());
                        AISimulationTeam.TeamDeckSetting(teamDeckID, simulationData.m_Team[i]);
                    }

                    //bat staff
                    StaffCard staffCard = new StaffCard();
                    // All four staff values and the ten add stats are read for both teams so the
                    // stream stays aligned, but only the user's team builds a card from them.
                    uint staffCardUID = uint.Parse(stream.ReadString());
                    uint staffCardID = uint.Parse(stream.ReadString());
                    int staffCardGames = int.Parse(stream.ReadString());
                    int staffCardLimit = int.Parse(stream.ReadString());
                    int[] buffValue7 = new int[10];

                    for (int x = 0; x < buffValue7.Length; ++x)
                    {
                        buffValue7[x] = int.Parse(stream.ReadString());
                    }

                    if (myTeamData)
                    {
                        // A saved staff UID of 0 leaves the default StaffCard constructed above,
                        // and that card is passed to StaffSetting.
                        if (staffCardUID > 0)
                        {
                            staffCard.Init((int)staffCardUID, (int)staffCardID, 1, staffCardGames, staffCardLimit, buffValue7);
                        }
                    }
                    else
                    {
                        // The other team's staff is taken from the league team data, and the
                        // values just read are ignored.
                        staffCard = teamData.GetStaffCard();
                    }

                    AISimulationTeam.StaffSetting(staffCard, simulationData.m_Team[i]);

                    // The bench size is recomputed from the loaded league so that it matches the
                    // count WriteData used.
                    int subPlayer = ((int)simulationData.m_eLeague == 0) ? 5 : 6;

                    //batter
                    for (int x = 0; x < 9; ++x)
                    {
                        // This new card is kept only for the user's team. For the other team it is
                        // replaced by the league manager's card for the same card ID.
                        PlayerCard card = new PlayerCard();

                        //base player ability
                        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();

                        // player info
                        currPlayerUID = uint.Parse(stream.ReadString());
                        currLineCardID = uint.Parse(stream.ReadString());
                        currDefPosition = int.Parse(stream.ReadString());
                        currNDHDefPosition = int.Parse(stream.ReadString());
                        currBattingOrder = int.Parse(stream.ReadString());
                        currNDHBattingOrder = int.Parse(stream.ReadString());

                        // player setting
                        if (myTeamData)
                        {
                            // The user's cards are rebuilt from static base info keyed by card ID,
                            // together with the saved unique ID, batting orders and positions. The
                            // other arguments are passed to Init as written.
                            baseInfo.initialize(currLineCardID);

                            card.Init(currPlayerUID, currLineCardID, baseInfo.GetPlayerID(), simulationData.m_Team[i].m_UID,
                                0, currBattingOrder, currNDHBattingOrder, currDefPosition, baseInfo.GetRandomCondition(),
                                baseInfo.GetCommonStrength(), baseInfo.GetMaxExp(), baseInfo.GetDuplicateID(),
                                currNDHDefPosition, (byte)0);

                            if (teamDeckID > 0)
                            {
                                card.SettingTeamDeck(teamDeckID);
                            }
                        }
                        else
                        {
                            // The other team's card is looked up by card ID, not unique ID.
                            card = teamData.GetPlayerData(currLineCardID);
                        }

                        // The saved defense position is set after PlayerSetting and before
                        // DefenseSetting. Only lineup batters and the main pitcher go through
                        // DefenseSetting; bench players and sub pitchers do not.
                        AISimulationTeam.PlayerSetting(card, simulationData.m_Team[i].m_BatterLineup[x], true);
                        simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().SetCurrGameDefensePosition(currDefPosition);
                        AISimulationTeam.DefenseSetting(simulationData.m_Team[i].m_BatterLineup[x]);

                        // Exactly five add-status values are read, whatever length the card's
                        // array had when it was written.
                        int[] buffValue = new int[5];
                        for (int y = 0; y < 5; ++y)
						{
							buffValue[y] = int.Parse(stream.ReadString());
						}
                        simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().SetAddStatus(false, buffValue);

                        int[] hiddenValue = new int[3];
                        for (int y = 0; y < 3; ++y)
                        {
                            hiddenValue[y] = int.Parse(stream.ReadString());
                        }
                        simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().SetHiddenStat(hiddenValue);

						for (int y = 0; y < 42; ++y)
						{
							simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()), false);
						}

						if (myTeamData)
						{
							// Total records and both last-hitter lists exist only in the user's
							// team blocks, mirroring the writer.
							for (int y = 0; y < 42; ++y)
							{
								simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()));
							}

							int count = int.Parse(stream.ReadString());
							for(int y = 0; y < count; ++y)
							{
								simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().m_LastHitterRecord.Add((uint)(int.Parse(stream.ReadString())));
							}

							count = int.Parse(stream.ReadString());
							for(int y = 0; y < count; ++y)
							{
								// C# evaluates arguments left to right, so the first ReadString
								// gives bat and the second gives record, the order WriteData wrote
								// them.
								simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().m_LastHitterRecordEx.Add(new LastHItterRecord(int.Parse(stream.ReadString()), int.Parse(stream.ReadString())));
							}
						}

						simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().SetLeagueStamina(float.Parse(stream.ReadString()));
						simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().SetCondition(int.Parse(stream.ReadString()));
						// Batters read a play order only from version 2 rows. Older rows end the
						// batter block after the condition.
						if (version >= 2)
						{
							simulationData.m_Team[i].m_BatterLineup[x].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = int.Parse(stream.ReadString());
						}

                        // Any base whose saved runner card ID equals this batter's card ID is
                        // linked to this lineup slot. Because both teams are scanned, the last
                        // matching player read wins.
                        for (int y = 0; y < 3; ++y)
                        {
                            if (runnerUID[y] == currLineCardID)
                            {
                                simulationData.m_BaseRunner[y].m_Runner = simulationData.m_Team[i].m_BatterLineup[x];
                            }
                        }

						// Duplicate checks on load run only for the user's team for lineup
						// batters, bench batters and the main pitcher.
						if (myTeamData)
						{
							simulationData.m_Team[i].CheckDuplicate(card.GetCardID());
						}
                    } 

                    //sub
                    for (int x = 0; x < subPlayer; ++x)
                    {
                        PlayerCard card = new PlayerCard();

                        //base player ability
                        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();

                        // player info
                        currPlayerUID = uint.Parse(stream.ReadString());
                        currLineCardID = uint.Parse(stream.ReadString());
                        currDefPosition = int.Parse(stream.ReadString());
                        currNDHDefPosition = int.Parse(stream.ReadString());
                        currBattingOrder = int.Parse(stream.ReadString());
                        currNDHBattingOrder = int.Parse(stream.ReadString());

                        // player setting
                        if (myTeamData)
                        {
                            baseInfo.initialize(currLineCardID);
                            card.Init(currPlayerUID, currLineCardID, baseInfo.GetPlayerID(), simulationData.m_Team[i].m_UID,
                                0, currBattingOrder, currNDHBattingOrder, currDefPosition, baseInfo.GetRandomCondition(),
                                baseInfo.GetCommonStrength(), baseInfo.GetMaxExp(), baseInfo.GetDuplicateID(),
                                currNDHDefPosition, (byte)0);

                            if (teamDeckID > 0)
                            {
                                card.SettingTeamDeck(teamDeckID);
                            }
                        }
                        else
                        {
                            card = teamData.GetPlayerData(currLineCardID);
                        }

                        // Bench batters go through PlayerSetting with false and keep their saved
                        // defense position, but they are not given DefenseSetting.
                        AISimulationTeam.PlayerSetting(card, simulationData.m_Team[i].m_BatterSub[x], false);
                        simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().SetCurrGameDefensePosition(currDefPosition);

                        int[] buffValue = new int[5];
                        for (int y = 0; y < 5; ++y)
						{
							buffValue[y] = int.Parse(stream.ReadString());
						}
                        simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().SetAddStatus(false, buffValue);

                        int[] hiddenValue = new int[3];
                        for (int y = 0; y < 3; ++y)
                        {
                            hiddenValue[y] = int.Parse(stream.ReadString());
                        }
                        simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().SetHiddenStat(hiddenValue);

						for (int y = 0; y < 42; ++y)
						{
							simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()), false);
						}

						if (myTeamData)
						{
							for (int y = 0; y < 42; ++y)
							{
								simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()));
							}

							int count = int.Parse(stream.ReadString());
							for(int y = 0; y < count; ++y)
							{
								simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().m_LastHitterRecord.Add((uint)(int.Parse(stream.ReadString())));
							}

							count = int.Parse(stream.ReadString());
							for(int y = 0; y < count; ++y)
							{
								simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().m_LastHitterRecordEx.Add(new LastHItterRecord(int.Parse(stream.ReadString()), int.Parse(stream.ReadString())));
							}
						}

						simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().SetLeagueStamina(float.Parse(stream.ReadString()));
						simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().SetCondition(int.Parse(stream.ReadString()));
						if (version >= 2)
						{
							simulationData.m_Team[i].m_BatterSub[x].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = int.Parse(stream.ReadString());
						}

                        for (int y = 0; y < 3; ++y)
                        {
                            if (runnerUID[y] == currLineCardID)
                            {
                                simulationData.m_BaseRunner[y].m_Runner = simulationData.m_Team[i].m_BatterSub[x];
                            }
                        }

						if (myTeamData)
						{
							simulationData.m_Team[i].CheckDuplicate(card.GetCardID());
						}
                    }

                    //pitcher
                    PlayerCard pitcher = new PlayerCard();

                    //base player ability
                    BPlayerCardBaseInfo pBaseInfo = new BPlayerCardBaseInfo();

                    // pitcher info
                    currPlayerUID = uint.Parse(stream.ReadString());
                    // The main pitcher block begins with three values: unique ID, card ID and
                    // batting order. The relief slot and hold count follow after the card has been
                    // placed.
                    currLineCardID = uint.Parse(stream.ReadString());
                    currBattingOrder = int.Parse(stream.ReadString());

                    // player setting
                    if (myTeamData)
                    {
                        pBaseInfo.initialize(currLineCardID);
                        // For the user's team the pitcher is built from base info. The fixed
                        // values passed to Init stand in for the position fields that pitcher
                        // blocks do not store.
                        pitcher.Init(currPlayerUID, currLineCardID, pBaseInfo.GetPlayerID(), simulationData.m_Team[i].m_UID,
                            1, currBattingOrder, 0, -1, pBaseInfo.GetRandomCondition(),
                            pBaseInfo.GetCommonStrength(), pBaseInfo.GetMaxExp(), pBaseInfo.GetDuplicateID(), -1, (byte)0);

                        if (teamDeckID > 0)
                        {
                            pitcher.SettingTeamDeck(teamDeckID);
                        }
                    }
                    else
					{
						pitcher = teamData.GetPlayerData(currLineCardID);
                    }
                    
                    AISimulationTeam.PlayerSetting(pitcher, simulationData.m_Team[i].m_Pitcher, true);
                    // The main pitcher's current defense position is always set to 1 before
                    // DefenseSetting, whatever the card held.
                    simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition(1);
                    AISimulationTeam.DefenseSetting(simulationData.m_Team[i].m_Pitcher);
                    simulationData.m_Team[i].m_Pitcher.m_ReliefSlot = (BPLAYER_RP_SLOT)(int.Parse(stream.ReadString()));
                    simulationData.m_Team[i].m_Pitcher.m_HoldConditionOutCount = int.Parse(stream.ReadString());

                    // When the team's saved starter card ID equals this pitcher's card ID, the
                    // pitcher gets the starter slot; otherwise the slot is converted from the
                    // relief slot just read. For example, if the starter is card 500 and this
                    // pitcher is card 500, it gets eBPP_SPITCHER.
                    if(simulationData.m_Team[i].m_StartPitcher == currLineCardID)
                    {
                        simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
                    }
                    else
                    {
                        simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(simulationData.m_Team[i].m_Pitcher.m_ReliefSlot));
                    }

                    int[] pitcherBuffValue = new int[5];
                    for (int y = 0; y < 5; ++y)
					{
						pitcherBuffValue[y] = int.Parse(stream.ReadString());
					}
                    simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetAddStatus(true, pitcherBuffValue);

                    int[] hiddenValue_pitcher = new int[3];
                    for (int y = 0; y < 3; ++y)
                    {
                        hiddenValue_pitcher[y] = int.Parse(stream.ReadString());
                    }
                    simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetHiddenStat(hiddenValue_pitcher);

					for (int y = 0; y < 42; ++y)
					{
						simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()), false);
					}

					if (myTeamData)
					{
						for (int y = 0; y < 42; ++y)
						{
							simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()));
						}

						int count = int.Parse(stream.ReadString());
						for (int y = 0; y < count; ++y)
						{
							simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().m_LastHitterRecord.Add((uint)(int.Parse(stream.ReadString())));
						}
						
						count = int.Parse(stream.ReadString());
						for(int y = 0; y < count; ++y)
						{
							simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().m_LastHitterRecordEx.Add(new LastHItterRecord(int.Parse(stream.ReadString()), int.Parse(stream.ReadString())));
						}
					}
					// Play order, stamina and condition are read in the pitcher order. Play order
					// is read here whatever the stored version.
					simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = int.Parse(stream.ReadString());
					simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetLeagueStamina(float.Parse(stream.ReadString()));
					simulationData.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetCondition(int.Parse(stream.ReadString()));

                    // Any base whose saved on-base pitcher card ID equals this pitcher's card ID
                    // is linked to the main pitcher slot.
                    for (int y = 0; y < 3; ++y)
                    {
                        if (runnerPitcherUID[y] == currLineCardID)
                        {
                            simulationData.m_BaseRunner[y].m_OnBasePitcher = simulationData.m_Team[i].m_Pitcher;
                        }
                    }

					if (myTeamData)
					{
						simulationData.m_Team[i].CheckDuplicate(pitcher.GetCardID());
					}

                    //subpitcher
                    for (int x = 0; x < 6; ++x)
                    {
                        PlayerCard pitcherSub = new PlayerCard();

                        //base player ability
                        BPlayerCardBaseInfo pSubBaseInfo = new BPlayerCardBaseInfo();

                        // pitcher info
                        currPlayerUID = uint.Parse(stream.ReadString());
                        currLineCardID = uint.Parse(stream.ReadString());
                        currBattingOrder = int.Parse(stream.ReadString());

                        // player setting
                        if (myTeamData)
                        {
                            pSubBaseInfo.initialize(currLineCardID);
                            // Sub pitchers are initialized the same way as the main pitcher,
                            // except for the fixed position values passed.
                            pitcherSub.Init(currPlayerUID, currLineCardID, pSubBaseInfo.GetPlayerID(), simulationData.m_Team[i].m_UID,
                                1, currBattingOrder, 0, 101, pSubBaseInfo.GetRandomCondition(),
                                pSubBaseInfo.GetCommonStrength(), pSubBaseInfo.GetMaxExp(), pSubBaseInfo.GetDuplicateID(), 101, (byte)0);

                            if(teamDeckID > 0)
                            {
                                pitcherSub.SettingTeamDeck(teamDeckID);
                            }
                        }
                        else
						{
							pitcherSub = teamData.GetPlayerData(currLineCardID);
                        }

                        AISimulationTeam.PlayerSetting(pitcherSub, simulationData.m_Team[i].m_PitcherSub[x], false);
                        // A sub pitcher's slot always comes from its saved relief slot; only the
                        // main pitcher can get the starter slot.
                        simulationData.m_Team[i].m_PitcherSub[x].m_ReliefSlot = (BPLAYER_RP_SLOT)(int.Parse(stream.ReadString()));
                        simulationData.m_Team[i].m_PitcherSub[x].m_HoldConditionOutCount = int.Parse(stream.ReadString());
                        simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(simulationData.m_Team[i].m_PitcherSub[x].m_ReliefSlot));

                        int[] buffValue = new int[5];
						for (int y = 0; y < 5; ++y )
						{
							buffValue[y] = int.Parse(stream.ReadString());
						}
                        simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().SetAddStatus(true, buffValue);

                        int[] hiddenValue_pitcherSub = new int[3];
                        for (int y = 0; y < 3; ++y)
                        {
                            hiddenValue_pitcherSub[y] = int.Parse(stream.ReadString());
                        }
                        simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().SetHiddenStat(hiddenValue_pitcherSub);

						for (int y = 0; y < 42; ++y)
						{
							simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()), false);
						}

						if (myTeamData)
						{
							for (int y = 0; y < 42; ++y)
							{
								simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().SetTotalRecordValue((PLAYERCARD_RECORD)y, int.Parse(stream.ReadString()));
							}

							int count = int.Parse(stream.ReadString());
							for(int y = 0; y < count; ++y)
							{
								simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().m_LastHitterRecord.Add((uint)(int.Parse(stream.ReadString())));
							}
						
							count = int.Parse(stream.ReadString());
							for(int y = 0; y < count; ++y)
							{
								simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().m_LastHitterRecordEx.Add(new LastHItterRecord(int.Parse(stream.ReadString()), int.Parse(stream.ReadString())));
							}
						}

						simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = int.Parse(stream.ReadString());
						simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().SetLeagueStamina(float.Parse(stream.ReadString()));
						simulationData.m_Team[i].m_PitcherSub[x].GetPlayerCardInfo().SetCondition(int.Parse(stream.ReadString()));

                        for (int y = 0; y < 3; ++y)
                        {
                            // Sub pitchers are also candidates for a base's on-base pitcher, and a
                            // later match replaces an earlier one.
                            if (runnerPitcherUID[y] == currLineCardID)
                            {
                                simulationData.m_BaseRunner[y].m_OnBasePitcher = simulationData.m_Team[i].m_PitcherSub[x];
                            }
                        }
						// This duplicate check runs for both teams, not only for the user's team.
						simulationData.m_Team[i].CheckDuplicate(pitcherSub.GetCardID());
					}

					//pitcher roation 이건 내 팀 저장해논 것만 있으면 됨.
					if (version >= 1 && myTeamData && simulationData.m_Team[i].m_StartPitcherList != null)
					{
						for (int x = 0; x < simulationData.m_Team[i].m_StartPitcherList.Length; ++x)
						{
							simulationData.m_Team[i].m_StartPitcherList[x].SetUniqueID(uint.Parse(stream.ReadString()));
							simulationData.m_Team[i].m_StartPitcherList[x].SetCardID(uint.Parse(stream.ReadString()));
							simulationData.m_Team[i].m_StartPitcherList[x].SetLeagueStamina(float.Parse(stream.ReadString()));
							simulationData.m_Team[i].m_StartPitcherList[x].SetCardType(1);
						}
					}
                }
            }

			//재생중인 경기 완료된 임무 리스트
			int completeCount = int.Parse(stream.ReadString());
			simulationData.m_CareercompleteList.Clear();

			for (int i = 0; i < completeCount; ++i)
			{
				int buifftype = int.Parse(stream.ReadString());
				uint buffuid = uint.Parse(stream.ReadString());
				int buffcount = int.Parse(stream.ReadString());
				int buffUid = int.Parse(stream.ReadString());
				int completestate = int.Parse(stream.ReadString());

				// The five values are passed in the order they were written, with type and state
				// cast back to their enums.
				simulationData.m_CareercompleteList.Add(new CAREERINFO((CareerType)buifftype, buffuid, buffcount, buffUid, (CareerMissionState)completestate));
			}

			memStream.Close();
			stream.Close();

			memStream = null;
			stream = null;

        }
        catch (Exception ex)
        {
            // A failed load is logged and the saved row is deleted. On success, DeleteData also
            // resets the simulation manager and deletes the temporary hit-ball data, so a
            // half-loaded game is not kept.
            Debug.LogError(ex.ToString());
            
            DeleteData();
        }

    }

    /// <summary>
    /// Saves the current simulation to row 1 through the SQL manager. It returns true without
    /// saving while the tutorial is active, and false with an error log when UpdateDB fails.
    /// </summary>
    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bRet = true;

        // A successful write sets m_Read, so a later ReadData() does not reload the game that was
        // just saved.
        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
        {
            //쓰면 읽기 true
            m_Read = true;
        }
        else
        {
            bRet = false;
            Debug.LogError("OnLeagueGameDataDB :: WriteData Errer Table" + GetTableName());
        }

        return bRet;
    }

    /// <summary>
    /// Loads row 1 through the SQL manager's ReadDB unless the tutorial is active or a read or
    /// write has already succeeded; in both of those cases it returns true at once.
    /// </summary>
    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        if (m_Read == true)
            return true;

        bool bRet = true;

        // m_Read is set only when ReadDB reports success, so a failed read is tried again on the
        // next call.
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

    /// <summary>
    /// Deletes row 1 unless the tutorial is active, in which case it returns true without deleting.
    /// ReadData(qr) also calls this after a failed load.
    /// </summary>
    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bRet = true;

        if (m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
        {
			// These run only after a successful delete: the shared simulation manager is
			// re-initialized, then the temporary hit-ball data is deleted. A failed delete leaves
			// both in place and returns false.
			m_GameDataStorage.m_AILeagueSimulationManager.Init();
			m_GameDataStorage.m_InGameHitBallTempDataDB.DeleteData();
        }
        else
        {
            bRet = false;
        }

        return bRet;
    }
    
}
