/*
 * Saves and restores an in-progress match-day game as row 1 of an SQLite table that has a Version
 * integer and a SaveData blob. WriteData(qr, row) turns match-day manager values, the global
 * home-ground flag and the AI simulation state into consecutive BinaryWriter strings. That state
 * covers the count, inning, decision pitchers and base runners, and for each team the staff, 9
 * lineup batters, bench batters, the current pitcher and 6 bullpen pitchers. ReadData(qr) parses
 * the strings back in the same order and rebuilds the player cards, so any change to one side's
 * field order must be mirrored on the other. The parameterless methods pass this object and row 1
 * to the shared SQL manager, and they skip all work while the tutorial is active.
 */
using UnityEngine;
using System;
using System.IO;

// 온라인매치데이 경기 Data Save / Load
public class OnMatchDayGameDataDB : SQLInterface
{
    /// <summary>
    /// Bound as the Version column on write and overwritten from that column on each successful
    /// read before the blob is parsed. The blob layout itself carries no version marker, and the
    /// parsing below never branches on this value.
    /// </summary>
    public int m_Version;
    /// <summary>
    /// Set to true by the parameterless WriteData and ReadData when the SQL manager reports
    /// success. Nothing in this class resets it, DeleteData included.
    /// </summary>
    public bool m_Read;

    /// <summary>
    /// Captured by the field initializer when the object is constructed, so the level manager
    /// behind GlobalData must already exist at that point. The write, read and delete methods reach
    /// the simulation manager, the SQL manager and the match-day hit-ball temp data through this
    /// reference.
    /// </summary>
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    /// <summary>
    /// Nothing is set up here beyond the field initializers, which run before this body.
    /// </summary>
    public OnMatchDayGameDataDB()
    {
    }

    public string GetTableName()
    {
        // The schema copies its table name from this method, so the name used for queries and the
        // schema's name stay in step.
        return "OnMatchDayGameDataDB";
    }

    public void SetSchema(out SQLSchema nSQLSchema)
    {
        nSQLSchema = new SQLSchema();

        nSQLSchema.m_TableName = GetTableName();

        // Column order here, Version then SaveData, matches the order in which WriteData binds its
        // values. The row id is bound after both.
        nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
        nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
    }

    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        // The whole match is serialized into this in-memory buffer and bound as one blob. Each
        // BinaryWriter.Write(string) emits a length prefix followed by the string bytes, and
        // ReadString in ReadData consumes exactly one such value per call.
        MemoryStream mem = new MemoryStream();
        BinaryWriter bw = new BinaryWriter(mem);

        // Bound first so that the parameter order is Version, then the SaveData blob, then the row
        // id.
        qr.Bind(m_Version);

        // Everything below comes from the match-day simulation manager in the game data storage.
        // Each team, staff card, lineup slot and pitcher slot it holds is dereferenced, so all of
        // them must be populated before saving.
        AISimulationManager main = m_GameDataStorage.m_AIMatchDaySimulationManager;

        // Header block: team UID followed by the match-day manager's progress values. ReadData
        // parses this first value with byte.Parse, so a value outside 0..255 makes the whole read
        // fail and the row be deleted.
        bw.Write(m_GameDataStorage.m_MyTeamData.m_teamUID.ToString());
        bw.Write(Singlton<MatchDayManager>.I.nCurrentGamePoint.ToString());
        bw.Write(Singlton<MatchDayManager>.I.m_Year.ToString());
        bw.Write(Singlton<MatchDayManager>.I.m_Month.ToString());
        bw.Write(Singlton<MatchDayManager>.I.m_Day.ToString());
        bw.Write(Singlton<MatchDayManager>.I.RematchCount.ToString());
        bw.Write(Singlton<MatchDayManager>.I.AIteamRate.ToString());

        // bool.ToString gives "True" or "False", which bool.Parse in ReadData accepts. The
        // simulation flags below are written as 1 or 0 instead and are read back by comparing with
        // 1.
        bw.Write(GlobalData.g_bMyHomeGround.ToString());

        // These five values are read back before ReadData checks whether the player card manager
        // is loaded. They are therefore restored even when the rest of the blob is skipped.
        bw.Write(((int)main.m_Type).ToString());
        bw.Write((main.m_TextBroadCast == true ? 1 : 0).ToString());
        bw.Write((main.m_ChancePlayCancel == true ? 1 : 0).ToString());
        bw.Write((main.m_IsGameOn == true ? 1 : 0).ToString());
        bw.Write(((int)main.m_eLeague).ToString());

        // From here on, ReadData parses only when the saved game is on and the current mode is
        // match day. Otherwise everything after m_eLeague is written but never read.
        bw.Write((main.m_homeTeamLineUp == true ? 1 : 0).ToString());
        bw.Write((main.m_awayTeamLineUp == true ? 1 : 0).ToString());
        bw.Write((main.m_IsMyHomeGround == true ? 1 : 0).ToString());
        bw.Write(main.m_Ground.ToString());
        bw.Write(main.m_nHandPlayCount.ToString());
        bw.Write((main.m_bHandPlay == true ? 1 : 0).ToString());
        bw.Write(main.m_Inning.ToString());
        bw.Write(main.m_OutCount.ToString());
        bw.Write(main.m_StrikeCount.ToString());
        bw.Write(main.m_BallCount.ToString());
        bw.Write(((int)main.m_InningType).ToString());

        // Win, lose and winning-hit records are stored as PlayerUID/TeamUID pairs and read back
        // with uint.Parse.
        bw.Write(main.m_winPitcher.m_PlayerUID.ToString());
        bw.Write(main.m_winPitcher.m_TeamUID.ToString());
        bw.Write(main.m_losePitcher.m_PlayerUID.ToString());
        bw.Write(main.m_losePitcher.m_TeamUID.ToString());
        bw.Write(main.m_winningHitBatter.m_PlayerUID.ToString());
        bw.Write(main.m_winningHitBatter.m_TeamUID.ToString());

        // rot is written twice, and ReadData reads twice into the same field. Both entries must
        // stay for the two sides to remain aligned.
        bw.Write(Singlton<MatchDayManager>.I.rot.ToString());
        bw.Write(Singlton<MatchDayManager>.I.rot.ToString());

        // The count comes first and is followed by one pair per entry, so ReadData knows how many
        // pairs to consume. A count of 0 writes only the count.
        bw.Write(main.m_holdPitcher.Count.ToString());
        for (int i = 0; i < main.m_holdPitcher.Count; i++)
        {
            bw.Write(main.m_holdPitcher[i].m_PlayerUID.ToString());
            bw.Write(main.m_holdPitcher[i].m_TeamUID.ToString());
        }

        // One entry per base, three bases. An empty base is written as 0,0, while an occupied base
        // stores the card IDs of the runner and of its m_OnBasePitcher. ReadData does not build
        // runners from these values; it relinks them by comparing each loaded player's card ID
        // with them.
        for (int i = 0; i < 3; i++)
        {
            if (main.m_BaseRunner[i].m_Runner == null)
            {
                bw.Write(0.ToString());
                bw.Write(0.ToString());
            }
            else
            {
                bw.Write(main.m_BaseRunner[i].m_Runner.GetPlayerCardInfo().GetCardID().ToString());
                bw.Write(main.m_BaseRunner[i].m_OnBasePitcher.GetPlayerCardInfo().GetCardID().ToString());
            }
        }

        // The bench batter count depends on the league: 5 for NL and 6 otherwise. ReadData derives
        // the same count from the restored m_eLeague, so no count is stored.
        int subBatterCount;

        if (main.m_eLeague == TEAM_LEAGUE.NL)
        {
            subBatterCount = 5;
        }
        else
        {
            subBatterCount = 6;
        }

        // Loops over m_Team indexes 0 and 1. isMyTeam marks the player's side: index 1 when
        // g_bMyHomeGround is true, otherwise index 0. Only that team writes the deck ID, the
        // last-hitter record lists and the match-day order and dummy-card block, so the reader
        // must derive the same flag from the restored g_bMyHomeGround.
        for (int i = 0; i < 2; i++)
        {

            bool isMyTeam = false;
            if (GlobalData.g_bMyHomeGround && i == 1)
            {
                isMyTeam = true;
            }
            else if (!GlobalData.g_bMyHomeGround && i == 0)
            {
                isMyTeam = true;
            }

            bw.Write(main.m_Team[i].m_UID.ToString());
            // Each team stores the shared m_Inning as its count, followed by exactly that many
            // inning scores. For example, m_Inning 3 writes "3" and then the scores for innings 0,
            // 1 and 2.
            bw.Write(main.m_Inning.ToString());
            for (int j = 0; j < main.m_Inning; j++)
            {
                bw.Write(main.m_Team[i].GetInningScore(j).ToString());
            }
            bw.Write(main.m_Team[i].m_Score.ToString());
            bw.Write(main.m_Team[i].m_HCount.ToString());
            bw.Write(main.m_Team[i].m_BBCount.ToString());
            bw.Write(main.m_Team[i].m_CurrBatterLineUp.ToString());
            bw.Write(main.m_Team[i].m_StartPitcher.ToString());

            // The deck ID is written only for the player's team. ReadData reads it as teamTabNo
            // and uses it for deck setup.
            if (isMyTeam)
            {
                int teamDeckID = main.m_Team[i].m_TeamDeckID;
                bw.Write(teamDeckID.ToString());
            }

            // Staff block: unique ID, card ID, game limit, recharter count, then exactly 10 extra
            // stats. Both sides fix the count at 10, so the array from GetAddStatArray needs at
            // least 10 entries.
            bw.Write(main.m_Team[i].m_Staff.GetUniqueID().ToString());
            bw.Write(main.m_Team[i].m_Staff.GetCardID().ToString());
            bw.Write(main.m_Team[i].m_Staff.GetLimitNumberOfGames().ToString());
            bw.Write(main.m_Team[i].m_Staff.GetRecharterCount().ToString());

            int[] addStat = main.m_Team[i].m_Staff.GetAddStatArray();
            for (int j = 0; j < 10; j++)
            {
                bw.Write(addStat[j].ToString());
            }

            // 타자정보
            for (int j = 0; j < 9; j++)
            {
                // Lineup slot j of 9. Each batter writes its unique ID, card ID, current-game
                // defense position, defense position, NDH defense position, batting order and NDH
                // batting order. These are followed by the extra stats, 3 hidden stats, 42
                // today-record values, the player's-team record lists, stamina and ex condition.
                PlayerCard t = main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo();
                bw.Write(t.GetUniqueID().ToString());
                bw.Write(t.GetCardID().ToString());
                bw.Write(t.GetCurrGameDefensePosition().ToString());
                bw.Write(t.GetDefensePosition().ToString());
                bw.Write(t.GetNDHDefensePosition().ToString());
                bw.Write(t.GetBattingOrder().ToString());
                bw.Write(t.GetNDHBattingOrder().ToString());

                // The writer emits the full length of GetAddStatus, while ReadData reads back
                // exactly 5 values. The array must therefore hold 5 entries for the stream to stay
                // aligned.
                int[] temp = t.GetAddStatus(false);
                for (int k = 0; k < temp.Length; k++)
                {
                    bw.Write(temp[k].ToString());
                }

                int[] tempHidden = t.GetHiddenStatArray();
                for (int k = 0; k < 3; k++)
                {
                    bw.Write(tempHidden[k].ToString());
                }

                // Record values are written by casting indexes 0..41 to PLAYERCARD_RECORD, and
                // ReadData restores them in the same index order.
                for (int k = 0; k < 42; k++)
                {
                    bw.Write(t.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
                }

                if (isMyTeam)
                {
                    // Each list is prefixed with its count so ReadData can consume a variable
                    // number of entries. Entries of m_LastHitterRecordMatchEx take two values
                    // each: bat, then record.
                    bw.Write(t.m_LastHitterRecordMatch.Count.ToString());
                    for (int k = 0; k < t.m_LastHitterRecordMatch.Count; k++)
                    {
                        bw.Write(t.m_LastHitterRecordMatch[k].ToString());
                    }

                    bw.Write(t.m_LastHitterRecordMatchEx.Count.ToString());
                    for (int k = 0; k < t.m_LastHitterRecordMatchEx.Count; k++)
                    {
                        bw.Write(t.m_LastHitterRecordMatchEx[k].bat.ToString());
                        bw.Write(t.m_LastHitterRecordMatchEx[k].record.ToString());
                    }
                }

                // Stamina is restored with float.Parse, so its ToString text must parse back under
                // the same culture.
                bw.Write(t.GetCurrentStamina().ToString());
                bw.Write(t.GetExCondition().ToString());

                // Each saved card ID is also passed to the team's CheckDuplicate during saving,
                // for lineup, bench and pitchers alike.
                main.m_Team[i].CheckDuplicate(t.GetCardID());
            }


            // 서브타자
            for (int j = 0; j < subBatterCount; j++)
            {
                // Bench batters use exactly the lineup batter layout, for subBatterCount slots (5
                // in NL, 6 otherwise).
                PlayerCard t = main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo();
                bw.Write(t.GetUniqueID().ToString());
                bw.Write(t.GetCardID().ToString());
                bw.Write(t.GetCurrGameDefensePosition().ToString());
                bw.Write(t.GetDefensePosition().ToString());
                bw.Write(t.GetNDHDefensePosition().ToString());
                bw.Write(t.GetBattingOrder().ToString());
                bw.Write(t.GetNDHBattingOrder().ToString());

                int[] temp = t.GetAddStatus(false);
                for (int k = 0; k < temp.Length; k++)
                {
                    bw.Write(temp[k].ToString());
                }

                int[] tempHidden = t.GetHiddenStatArray();
                for (int k = 0; k < 3; k++)
                {
                    bw.Write(tempHidden[k].ToString());
                }

                for (int k = 0; k < 42; k++)
                {
                    bw.Write(t.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
                }

                if (isMyTeam)
                {
                    bw.Write(t.m_LastHitterRecordMatch.Count.ToString());
                    for (int k = 0; k < t.m_LastHitterRecordMatch.Count; k++)
                    {
                        bw.Write(t.m_LastHitterRecordMatch[k].ToString());
                    }

                    bw.Write(t.m_LastHitterRecordMatchEx.Count.ToString());
                    for (int k = 0; k < t.m_LastHitterRecordMatchEx.Count; k++)
                    {
                        bw.Write(t.m_LastHitterRecordMatchEx[k].bat.ToString());
                        bw.Write(t.m_LastHitterRecordMatchEx[k].record.ToString());
                    }
                }

                bw.Write(t.GetCurrentStamina().ToString());
                bw.Write(t.GetExCondition().ToString());

                main.m_Team[i].CheckDuplicate(t.GetCardID());
            }

            // This match-day block sits between the bench batters and the current pitcher, for the
            // player's team only. It holds nOrder, then 4 pairs of dummy card and its training
            // point.
            if (isMyTeam)
            {
                bw.Write(Singlton<MatchDayManager>.I.nOrder.ToString());
                for (int j = 0; j < 4; j++)
                {
                    bw.Write(Singlton<MatchDayManager>.I.nDummyCard[j].ToString());
                    bw.Write(Singlton<MatchDayManager>.I.nDummyCardTraningPoint[j].ToString());
                }
            }

            // 투수
            PlayerCard t1 = main.m_Team[i].m_Pitcher.GetPlayerCardInfo();
            // Current pitcher layout: unique ID, card ID, batting order, relief slot as an int and
            // hold-condition out count. These are followed by the extra stats from
            // GetAddStatus(true), 3 hidden stats, 42 records, the player's-team lists, play order,
            // stamina and ex condition. Pitchers carry none of the four position fields that
            // batters have.
            bw.Write(t1.GetUniqueID().ToString());
            bw.Write(t1.GetCardID().ToString());
            bw.Write(t1.GetBattingOrder().ToString());
            // Relief slot and hold count come right after the IDs because ReadData needs the
            // relief slot to choose the pitcher slot before it reads the stats.
            bw.Write(((int)main.m_Team[i].m_Pitcher.m_ReliefSlot).ToString());
            bw.Write(main.m_Team[i].m_Pitcher.m_HoldConditionOutCount.ToString());

            int[] temp1 = t1.GetAddStatus(true);
            for (int k = 0; k < temp1.Length; k++)
            {
                bw.Write(temp1[k].ToString());
            }

            int[] tempHidden1 = t1.GetHiddenStatArray();
            for (int k = 0; k < 3; k++)
            {
                bw.Write(tempHidden1[k].ToString());
            }

            for (int k = 0; k < 42; k++)
            {
                bw.Write(t1.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
            }

            if (isMyTeam)
            {
                bw.Write(t1.m_LastHitterRecordMatch.Count.ToString());
                for (int k = 0; k < t1.m_LastHitterRecordMatch.Count; k++)
                {
                    bw.Write(t1.m_LastHitterRecordMatch[k].ToString());
                }

                bw.Write(t1.m_LastHitterRecordMatchEx.Count.ToString());
                for (int k = 0; k < t1.m_LastHitterRecordMatchEx.Count; k++)
                {
                    bw.Write(t1.m_LastHitterRecordMatchEx[k].bat.ToString());
                    bw.Write(t1.m_LastHitterRecordMatchEx[k].record.ToString());
                }
            }

            // Pitchers also store the today-record play order before stamina; batters do not.
            bw.Write(t1.GetTodayRecord().m_PlayOrder.ToString());
            bw.Write(t1.GetCurrentStamina().ToString());
            bw.Write(t1.GetExCondition().ToString());

            main.m_Team[i].CheckDuplicate(t1.GetCardID());


            // 서브투수
            for (int j = 0; j < 6; j++)
            {
                // Exactly 6 bullpen pitchers per team regardless of league, each in the
                // current-pitcher layout.
                PlayerCard t = main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo();
                bw.Write(t.GetUniqueID().ToString());
                bw.Write(t.GetCardID().ToString());
                bw.Write(t.GetBattingOrder().ToString());
                bw.Write(((int)main.m_Team[i].m_PitcherSub[j].m_ReliefSlot).ToString());
                bw.Write(main.m_Team[i].m_PitcherSub[j].m_HoldConditionOutCount.ToString());

                int[] temp = t.GetAddStatus(true);
                for (int k = 0; k < temp.Length; k++)
                {
                    bw.Write(temp[k].ToString());
                }

                int[] tempHidden = t.GetHiddenStatArray();
                for (int k = 0; k < 3; k++)
                {
                    bw.Write(tempHidden[k].ToString());
                }

                for (int k = 0; k < 42; k++)
                {
                    bw.Write(t.GetTodayRecordValue((PLAYERCARD_RECORD)k).ToString());
                }

                if (isMyTeam)
                {
                    bw.Write(t.m_LastHitterRecordMatch.Count.ToString());
                    for (int k = 0; k < t.m_LastHitterRecordMatch.Count; k++)
                    {
                        bw.Write(t.m_LastHitterRecordMatch[k].ToString());
                    }

                    bw.Write(t.m_LastHitterRecordMatchEx.Count.ToString());
                    for (int k = 0; k < t.m_LastHitterRecordMatchEx.Count; k++)
                    {
                        bw.Write(t.m_LastHitterRecordMatchEx[k].bat.ToString());
                        bw.Write(t.m_LastHitterRecordMatchEx[k].record.ToString());
                    }
                }

                bw.Write(t.GetTodayRecord().m_PlayOrder.ToString());
                bw.Write(t.GetCurrentStamina().ToString());
                bw.Write(t.GetExCondition().ToString());

                main.m_Team[i].CheckDuplicate(t.GetCardID());
            }
        }

        // Last value in the blob. ReadData reads it back with bool.Parse, and only inside its
        // game-on branch.
        bw.Write(main.m_FastMode.ToString());



        // The blob is bound second and the row id last. ToArray copies the buffer's contents
        // before the streams are closed.
        qr.Bind(mem.ToArray());
        qr.Bind(nRowID);

        mem.Close();
        bw.Close();
        mem = null;
        bw = null;
    }

    /// <summary>
    /// Rebuilds the match from a row. Version is applied first, then the header. The rest is parsed
    /// only when the player card manager is loaded, and beyond the five basic simulation values
    /// only when the saved game is on and the mode is match day. Any exception raised while
    /// parsing, such as a bad number, a truncated blob or a missing array slot, is caught and
    /// logged, and DeleteData then removes the row.
    /// </summary>
    public void ReadData(SQLiteQuery qr)
    {
        try
        {
            // Stored before the blob is parsed, so m_Version is updated even if parsing fails
            // later.
            int version = qr.GetInteger("Version");
            m_Version = version;

            byte[] saveData = qr.GetBlob("SaveData");

            // The blob is consumed strictly in sequence. Every ReadString must line up with one
            // Write in WriteData, and reading past the end throws, which lands in the catch below.
            MemoryStream memStream = new MemoryStream(saveData);
            memStream.Seek(0L, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(memStream);

            // First header value, read with byte.Parse into m_MyTeamUID; WriteData took it from
            // m_MyTeamData.m_teamUID.
            Singlton<MatchDayManager>.I.m_MyTeamUID = byte.Parse(reader.ReadString());
            Singlton<MatchDayManager>.I.nCurrentGamePoint = int.Parse(reader.ReadString());
            Singlton<MatchDayManager>.I.m_Year = int.Parse(reader.ReadString());
            Singlton<MatchDayManager>.I.m_Month = int.Parse(reader.ReadString());
            Singlton<MatchDayManager>.I.m_Day = int.Parse(reader.ReadString());
            Singlton<MatchDayManager>.I.RematchCount = int.Parse(reader.ReadString());
            Singlton<MatchDayManager>.I.AIteamRate = int.Parse(reader.ReadString());

            AISimulationManager main = m_GameDataStorage.m_AIMatchDaySimulationManager;

            // The reset happens after the match-day manager header but before g_bMyHomeGround and
            // every simulation field. Entries such as hold pitchers and inning scores are appended
            // with Add afterwards.
            main.Init();

            // Restored globally before the team loop because each team's isMyTeam flag is derived
            // from it.
            GlobalData.g_bMyHomeGround = bool.Parse(reader.ReadString());

            main.m_Type = (eGAME_PLAY_TYPE)int.Parse(reader.ReadString());
            main.m_TextBroadCast = int.Parse(reader.ReadString()) == 1 ? true : false;
            main.m_ChancePlayCancel = int.Parse(reader.ReadString()) == 1 ? true : false;
            main.m_IsGameOn = int.Parse(reader.ReadString()) == 1 ? true : false;
            main.m_eLeague = (TEAM_LEAGUE)int.Parse(reader.ReadString());

            // If the player's cards are not loaded yet, parsing stops here. Only the header, the
            // home-ground flag and these five simulation values are applied, and the method
            // returns without error while the row is kept.
            if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsLoaded() == false)
            {
                memStream.Close();
                reader.Close();
                memStream = null;
                reader = null;
                return;
            }

            // Both conditions must hold for the game body to be read. Otherwise the remaining
            // values, m_FastMode included, stay unread, and the simulation keeps whatever Init
            // left plus the five values above.
            if (main.m_IsGameOn && (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_MATCHDAY))
            {
                main.m_homeTeamLineUp = int.Parse(reader.ReadString()) == 1 ? true : false;
                main.m_awayTeamLineUp = int.Parse(reader.ReadString()) == 1 ? true : false;
                main.m_IsMyHomeGround = int.Parse(reader.ReadString()) == 1 ? true : false;
                main.m_Ground = uint.Parse(reader.ReadString());
                main.m_nHandPlayCount = int.Parse(reader.ReadString());
                main.m_bHandPlay = int.Parse(reader.ReadString()) == 1 ? true : false;
                main.m_Inning = int.Parse(reader.ReadString());
                main.m_OutCount = int.Parse(reader.ReadString());
                main.m_StrikeCount = int.Parse(reader.ReadString());
                main.m_BallCount = int.Parse(reader.ReadString());
                main.m_InningType = (INNING_TYPE)int.Parse(reader.ReadString());

                main.m_winPitcher.m_PlayerUID = uint.Parse(reader.ReadString());
                main.m_winPitcher.m_TeamUID = uint.Parse(reader.ReadString());
                main.m_losePitcher.m_PlayerUID = uint.Parse(reader.ReadString());
                main.m_losePitcher.m_TeamUID = uint.Parse(reader.ReadString());
                main.m_winningHitBatter.m_PlayerUID = uint.Parse(reader.ReadString());
                main.m_winningHitBatter.m_TeamUID = uint.Parse(reader.ReadString());

                // Mirrors the two rot writes; the second value overwrites the first.
                Singlton<MatchDayManager>.I.rot = int.Parse(reader.ReadString());
                Singlton<MatchDayManager>.I.rot = int.Parse(reader.ReadString());

                // Hold pitchers are rebuilt as new SimulPlayerInfo entries from the stored count.
                // A count of 0 reads no pairs.
                int holdPitcherCount = int.Parse(reader.ReadString());
                for (int i = 0; i < holdPitcherCount; i++)
                {
                    SimulPlayerInfo t = new SimulPlayerInfo();

                    t.m_PlayerUID = uint.Parse(reader.ReadString());
                    t.m_TeamUID = uint.Parse(reader.ReadString());

                    main.m_holdPitcher.Add(t);
                }

                // Base-runner card IDs are held here until players are loaded. Each loaded player
                // whose card ID equals an entry is then linked to that base. For example, if the
                // runner at index 1 was saved as card 5021, the batter whose second saved field is
                // 5021 becomes m_BaseRunner[1].m_Runner.
                uint[] baseRunner = new uint[3];
                uint[] OnBasePitcher = new uint[3];
                // Scratch locals reused for each player. For batters, in write order: playerUID
                // receives the unique ID, teamUID the card ID and defensePosition the current-game
                // defense position. battingOrder receives the defense position, ndhBattingOrder
                // the NDH defense position, ndhDefensePosition the batting order and
                // pitcherPosition the NDH batting order. For pitchers, pitcherPosition receives
                // the batting order.
                uint playerUID = 0;
                uint teamUID = 0;
                int defensePosition = 0;
                int battingOrder = 0;
                int ndhBattingOrder = 0;
                int ndhDefensePosition = 0;
                int pitcherPosition = 0;

                for (int i = 0; i < 3; i++)
                {
                    baseRunner[i] = uint.Parse(reader.ReadString());
                    OnBasePitcher[i] = uint.Parse(reader.ReadString());
                }

                for (int i = 0; i < 2; i++)
                {
                    // The team UID is parsed as a byte, and the team takes on the restored league.
                    main.m_Team[i].m_UID = byte.Parse(reader.ReadString());
                    main.m_Team[i].m_eLeague = main.m_eLeague;

                    // The score count is read from the stream rather than taken from m_Inning, so
                    // each team's list gets exactly as many entries as were written.
                    int InningCount = int.Parse(reader.ReadString());
                    for (int j = 0; j < InningCount; j++)
                    {
                        main.m_Team[i].m_InningScore.Add(int.Parse(reader.ReadString()));
                    }

                    main.m_Team[i].m_Score = int.Parse(reader.ReadString());
                    main.m_Team[i].m_HCount = int.Parse(reader.ReadString());
                    main.m_Team[i].m_BBCount = int.Parse(reader.ReadString());
                    main.m_Team[i].m_CurrBatterLineUp = int.Parse(reader.ReadString());
                    main.m_Team[i].m_StartPitcher = uint.Parse(reader.ReadString());

                    bool isMyTeam = false;
                    if (GlobalData.g_bMyHomeGround && i == 1)
                    {
                        isMyTeam = true;
                    }
                    else if (!GlobalData.g_bMyHomeGround && i == 0)
                    {
                        isMyTeam = true;
                    }

                    // teamTabNo stays 0 for the AI team. For the player's team, a value above 0
                    // also triggers SettingTeamDeck on each rebuilt player card below.
                    int teamTabNo = 0;
                    if (isMyTeam)
                    {
                        teamTabNo = int.Parse(reader.ReadString());
                        AISimulationTeam.TeamDeckSetting(teamTabNo, main.m_Team[i]);
                    }

                    // Every staff field, including the 10 extra stats, is read for both teams so
                    // the stream stays aligned, even though the AI branch uses only the card ID.
                    StaffCard staff = new StaffCard();
                    uint tempUID = uint.Parse(reader.ReadString());
                    uint tempStaffCardID = uint.Parse(reader.ReadString());
                    int limitGame = int.Parse(reader.ReadString());
                    int recharterCount = int.Parse(reader.ReadString());

                    int[] staffAddStat = new int[10];
                    for (int j = 0; j < staffAddStat.Length; j++)
                    {
                        staffAddStat[j] = int.Parse(reader.ReadString());
                    }

                    // For the player's team, staff is rebuilt from the saved values only when its
                    // unique ID is above 0; otherwise the empty StaffCard is kept. For the AI
                    // team, the staff is recreated from the card ID alone.
                    if (isMyTeam)
                    {
                        if (tempUID > 0)
                            staff.Init((int)tempUID, (int)tempStaffCardID, 1, limitGame, recharterCount, staffAddStat);
                    }
                    else
                    {
                        staff = MatchDayManager.CreateAITeamStaff_Saved(tempStaffCardID);
                    }

                    AISimulationTeam.StaffSetting(staff, main.m_Team[i]);

                    // Same league rule as in WriteData: NL gives 5 bench batters, any other league
                    // gives 6.
                    int subBatterCount;

                    if (main.m_eLeague == TEAM_LEAGUE.NL)
                    {
                        subBatterCount = 5;
                    }
                    else
                    {
                        subBatterCount = 6;
                    }

                    // Lineup slot j of 9. The player's team rebuilds each card from its saved IDs
                    // and order fields. The AI team gets its card from CreateAITeamPlayer_Saved,
                    // keyed by card ID, card type and slot index, so of the saved positional
                    // fields only the current-game defense position reaches it.
                    for (int j = 0; j < 9; j++)
                    {
                        PlayerCard t = new PlayerCard();

                        BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();

                        playerUID = uint.Parse(reader.ReadString());
                        teamUID = uint.Parse(reader.ReadString());
                        defensePosition = int.Parse(reader.ReadString());
                        battingOrder = int.Parse(reader.ReadString());
                        ndhBattingOrder = int.Parse(reader.ReadString());
                        ndhDefensePosition = int.Parse(reader.ReadString());
                        pitcherPosition = int.Parse(reader.ReadString());

                        if (isMyTeam)
                        {
                            // The base info is initialized from the card ID held in teamUID. Its
                            // player ID, condition, strength, max exp and duplicate ID are passed
                            // to Init alongside the saved fields.
                            card.initialize(teamUID);
                            t.Init(playerUID, teamUID, card.GetPlayerID(), main.m_Team[i].m_UID, (int)CARD_INDEX.eCARD_BATTER, ndhDefensePosition, pitcherPosition, defensePosition, card.GetRandomCondition(), card.GetCommonStrength(), card.GetMaxExp(), card.GetDuplicateID(), ndhBattingOrder, 0);

                            // A deck ID above 0 applies SettingTeamDeck to the new card before
                            // PlayerSetting places it in the slot.
                            if (teamTabNo > 0)
                            {
                                t.SettingTeamDeck(teamTabNo);
                            }
                        }
                        else
                        {
                            t = MatchDayManager.CreateAITeamPlayer_Saved(teamUID, BPLAYER_CARD_TYPE.ePT_STARTING_BATTER, j);
                        }

                        // The saved current-game defense position is applied through the slot
                        // after PlayerSetting, and DefenseSetting then runs on the slot.
                        AISimulationTeam.PlayerSetting(t, main.m_Team[i].m_BatterLineup[j], true);
                        main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetCurrGameDefensePosition(defensePosition);
                        AISimulationTeam.DefenseSetting(main.m_Team[i].m_BatterLineup[j]);

                        // Exactly 5 extra stats, 3 hidden stats and 42 record values are read,
                        // matching what WriteData emits for a 5-entry GetAddStatus array.
                        int[] addStat = new int[5];
                        for (int k = 0; k < addStat.Length; k++)
                        {
                            addStat[k] = int.Parse(reader.ReadString());
                        }

                        main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetAddStatus(false, addStat);

                        int[] taHiddenArray = new int[3];
                        for (int k = 0; k < taHiddenArray.Length; k++)
                        {
                            taHiddenArray[k] = int.Parse(reader.ReadString());
                        }

                        main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetHiddenStat(taHiddenArray);

                        for (int k = 0; k < 42; k++)
                        {
                            main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()), false);
                        }

                        // The two last-hitter lists exist only for the player's team. C# evaluates
                        // arguments left to right, so for each Ex entry the first read becomes bat
                        // and the second becomes record, matching the write order.
                        if (isMyTeam)
                        {
                            int recordCount = int.Parse(reader.ReadString());
                            for (int k = 0; k < recordCount; k++)
                            {
                                main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().m_LastHitterRecordMatch.Add((uint)int.Parse(reader.ReadString()));
                            }

                            recordCount = int.Parse(reader.ReadString());
                            for (int k = 0; k < recordCount; k++)
                            {
                                main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().m_LastHitterRecordMatchEx.Add(new LastHItterRecord(int.Parse(reader.ReadString()), int.Parse(reader.ReadString())));
                            }
                        }


                        // Stamina text is parsed as a float and ex condition as an int, in the
                        // order they were written.
                        main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetStamina(float.Parse(reader.ReadString()));
                        main.m_Team[i].m_BatterLineup[j].GetPlayerCardInfo().SetExCondition(int.Parse(reader.ReadString()));

                        // Links this batter to any base whose saved runner card ID equals its card
                        // ID. Bases saved as empty hold 0 in baseRunner.
                        for (int k = 0; k < 3; k++)
                        {
                            if (baseRunner[k] == teamUID)
                            {
                                main.m_BaseRunner[k].m_Runner = main.m_Team[i].m_BatterLineup[j];
                            }
                        }

                        // Only the player's team passes the card ID to CheckDuplicate here, as it
                        // also does for bench batters and the current pitcher. Bench pitchers
                        // below make the call for both teams.
                        if (isMyTeam)
                        {
                            main.m_Team[i].CheckDuplicate(t.GetCardID());
                        }

                    }

                    // Bench batters follow the lineup steps, except that PlayerSetting receives
                    // false and DefenseSetting is not called.
                    for (int j = 0; j < subBatterCount; j++)
                    {
                        PlayerCard t = new PlayerCard();

                        BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();

                        playerUID = uint.Parse(reader.ReadString());
                        teamUID = uint.Parse(reader.ReadString());
                        defensePosition = int.Parse(reader.ReadString());
                        battingOrder = int.Parse(reader.ReadString());
                        ndhBattingOrder = int.Parse(reader.ReadString());
                        ndhDefensePosition = int.Parse(reader.ReadString());
                        pitcherPosition = int.Parse(reader.ReadString());

                        if (isMyTeam)
                        {
                            card.initialize(teamUID);
                            t.Init(playerUID, teamUID, card.GetPlayerID(), main.m_Team[i].m_UID, (int)CARD_INDEX.eCARD_BATTER, ndhDefensePosition, pitcherPosition, defensePosition, card.GetRandomCondition(), card.GetCommonStrength(), card.GetMaxExp(), card.GetDuplicateID(), ndhBattingOrder, 0);

                            if (teamTabNo > 0)
                            {
                                t.SettingTeamDeck(teamTabNo);
                            }
                        }
                        else
                        {
                            t = MatchDayManager.CreateAITeamPlayer_Saved(teamUID, BPLAYER_CARD_TYPE.ePT_SUB_BATTER, j);
                        }

                        AISimulationTeam.PlayerSetting(t, main.m_Team[i].m_BatterSub[j], false);
                        main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetCurrGameDefensePosition(defensePosition);

                        int[] addStat = new int[5];
                        for (int k = 0; k < addStat.Length; k++)
                        {
                            addStat[k] = int.Parse(reader.ReadString());
                        }

                        main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetAddStatus(false, addStat);

                        int[] taHiddenArray = new int[3];
                        for (int k = 0; k < taHiddenArray.Length; k++)
                        {
                            taHiddenArray[k] = int.Parse(reader.ReadString());
                        }

                        main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetHiddenStat(taHiddenArray);

                        for (int k = 0; k < 42; k++)
                        {
                            main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()), false);
                        }

                        if (isMyTeam)
                        {
                            int recordCount = int.Parse(reader.ReadString());
                            for (int k = 0; k < recordCount; k++)
                            {
                                main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().m_LastHitterRecordMatch.Add((uint)int.Parse(reader.ReadString()));
                            }

                            recordCount = int.Parse(reader.ReadString());
                            for (int k = 0; k < recordCount; k++)
                            {
                                main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().m_LastHitterRecordMatchEx.Add(new LastHItterRecord(int.Parse(reader.ReadString()), int.Parse(reader.ReadString())));
                            }
                        }
                        main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetStamina(float.Parse(reader.ReadString()));
                        main.m_Team[i].m_BatterSub[j].GetPlayerCardInfo().SetExCondition(int.Parse(reader.ReadString()));

                        for (int k = 0; k < 3; k++)
                        {
                            if (baseRunner[k] == teamUID)
                            {
                                main.m_BaseRunner[k].m_Runner = main.m_Team[i].m_BatterSub[j];
                            }
                        }

                        if (isMyTeam)
                        {
                            main.m_Team[i].CheckDuplicate(t.GetCardID());
                        }
                    }

                    // Read at the same point where WriteData wrote it: after the bench batters and
                    // before the current pitcher, for the player's team only.
                    if (isMyTeam)
                    {
                        Singlton<MatchDayManager>.I.nOrder = int.Parse(reader.ReadString());
                        for (int j = 0; j < 4; j++)
                        {
                            Singlton<MatchDayManager>.I.nDummyCard[j] = int.Parse(reader.ReadString());
                            Singlton<MatchDayManager>.I.nDummyCardTraningPoint[j] = int.Parse(reader.ReadString());
                        }
                    }



                    // The current pitcher's record starts with three fields instead of seven:
                    // unique ID, card ID, and the batting order, which is read into
                    // pitcherPosition.
                    PlayerCard t1 = new PlayerCard();
                    BPlayerCardBaseInfo card1 = new BPlayerCardBaseInfo();

                    playerUID = uint.Parse(reader.ReadString());
                    teamUID = uint.Parse(reader.ReadString());
                    pitcherPosition = int.Parse(reader.ReadString());

                    if (isMyTeam)
                    {
                        card1.initialize(teamUID);
                        t1.Init(playerUID, teamUID, card1.GetPlayerID(), main.m_Team[i].m_UID, (int)CARD_INDEX.eCARD_PITCHER, pitcherPosition, 0, -1, card1.GetRandomCondition(), card1.GetCommonStrength(), card1.GetMaxExp(), card1.GetDuplicateID(), -1, 0);

                        if (teamTabNo > 0)
                        {
                            t1.SettingTeamDeck(teamTabNo);
                        }
                    }
                    else
                    {
                        t1 = MatchDayManager.CreateAITeamPlayer_Saved(teamUID, BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER, 0);
                    }

                    AISimulationTeam.PlayerSetting(t1, main.m_Team[i].m_Pitcher, true);
                    // The defense position is not taken from the save: both teams' current
                    // pitchers are set to eBPDP_PITCHER once placed.
                    main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetCurrGameDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
                    AISimulationTeam.DefenseSetting(main.m_Team[i].m_Pitcher);

                    // Relief slot and hold count must be read before the slot decision below,
                    // which depends on the relief slot.
                    main.m_Team[i].m_Pitcher.m_ReliefSlot = (BPLAYER_RP_SLOT)int.Parse(reader.ReadString());
                    main.m_Team[i].m_Pitcher.m_HoldConditionOutCount = int.Parse(reader.ReadString());

                    // If this pitcher's card ID equals the team's saved m_StartPitcher, it gets
                    // the starting-pitcher slot; otherwise its relief slot is converted with
                    // Utility.ConvertSubPitcherPosition. For example, a reliever brought in
                    // mid-game has a card ID different from m_StartPitcher and takes the converted
                    // slot.
                    if (main.m_Team[i].m_StartPitcher == teamUID)
                    {
                        main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(BPLAYER_SUB_POSITION.eBPP_SPITCHER);
                    }
                    else
                    {
                        main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(main.m_Team[i].m_Pitcher.m_ReliefSlot));
                    }

                    int[] addStat1 = new int[5];
                    for (int k = 0; k < addStat1.Length; k++)
                    {
                        addStat1[k] = int.Parse(reader.ReadString());
                    }

                    main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetAddStatus(true, addStat1);

                    int[] taHiddenArray1 = new int[3];
                    for (int k = 0; k < taHiddenArray1.Length; k++)
                    {
                        taHiddenArray1[k] = int.Parse(reader.ReadString());
                    }

                    main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetHiddenStat(taHiddenArray1);

                    for (int j = 0; j < 42; j++)
                    {
                        main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()), false);
                    }

                    if (isMyTeam)
                    {
                        int recordCount1 = int.Parse(reader.ReadString());
                        for (int k = 0; k < recordCount1; k++)
                        {
                            main.m_Team[i].m_Pitcher.GetPlayerCardInfo().m_LastHitterRecordMatch.Add((uint)int.Parse(reader.ReadString()));
                        }

                        recordCount1 = int.Parse(reader.ReadString());
                        for (int k = 0; k < recordCount1; k++)
                        {
                            main.m_Team[i].m_Pitcher.GetPlayerCardInfo().m_LastHitterRecordMatchEx.Add(new LastHItterRecord(int.Parse(reader.ReadString()), int.Parse(reader.ReadString())));
                        }
                    }

                    // Play order is read before stamina and ex condition, as it was written.
                    main.m_Team[i].m_Pitcher.GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = int.Parse(reader.ReadString());
                    main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetStamina(float.Parse(reader.ReadString()));
                    main.m_Team[i].m_Pitcher.GetPlayerCardInfo().SetExCondition(int.Parse(reader.ReadString()));

                    // Links this pitcher as m_OnBasePitcher for any base whose saved pitcher card
                    // ID matches. Bullpen pitchers below are checked the same way.
                    for (int j = 0; j < 3; j++)
                    {
                        if (OnBasePitcher[j] == teamUID)
                        {
                            main.m_BaseRunner[j].m_OnBasePitcher = main.m_Team[i].m_Pitcher;
                        }
                    }

                    if (isMyTeam)
                    {
                        main.m_Team[i].CheckDuplicate(t1.GetCardID());
                    }

                    // Exactly 6 bullpen pitchers per team. Cards for the player's team are
                    // initialized with the relief-pitcher position constant.
                    for (int j = 0; j < 6; j++)
                    {
                        PlayerCard t = new PlayerCard();

                        BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();

                        playerUID = uint.Parse(reader.ReadString());
                        teamUID = uint.Parse(reader.ReadString());
                        pitcherPosition = int.Parse(reader.ReadString());

                        if (isMyTeam)
                        {
                            card.initialize(teamUID);
                            t.Init(playerUID, teamUID, card.GetPlayerID(), main.m_Team[i].m_UID, (int)CARD_INDEX.eCARD_PITCHER, pitcherPosition, 0, (int)BPLAYER_SUB_POSITION.eBPP_RPITCHER, card.GetRandomCondition(), card.GetCommonStrength(), card.GetMaxExp(), card.GetDuplicateID(), 101, 0);

                            if (teamTabNo > 0)
                            {
                                t.SettingTeamDeck(teamTabNo);
                            }
                        }
                        else
                        {
                            t = MatchDayManager.CreateAITeamPlayer_Saved(teamUID, BPLAYER_CARD_TYPE.ePT_SUB_PITCHER, j);
                        }

                        AISimulationTeam.PlayerSetting(t, main.m_Team[i].m_PitcherSub[j], false);

                        // A bullpen pitcher's slot comes from its saved relief slot, with no
                        // starting-pitcher check.
                        main.m_Team[i].m_PitcherSub[j].m_ReliefSlot = (BPLAYER_RP_SLOT)int.Parse(reader.ReadString());
                        main.m_Team[i].m_PitcherSub[j].m_HoldConditionOutCount = int.Parse(reader.ReadString());
                        main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetPitcherSlot(Utility.ConvertSubPitcherPosition(main.m_Team[i].m_PitcherSub[j].m_ReliefSlot));

                        int[] addStat = new int[5];
                        for (int k = 0; k < addStat.Length; k++)
                        {
                            addStat[k] = int.Parse(reader.ReadString());
                        }

                        main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetAddStatus(true, addStat);

                        int[] taHiddenArray = new int[3];
                        for (int k = 0; k < taHiddenArray.Length; k++)
                        {
                            taHiddenArray[k] = int.Parse(reader.ReadString());
                        }

                        main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetHiddenStat(taHiddenArray);

                        for (int k = 0; k < 42; k++)
                        {
                            main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetTodayRecordValue((PLAYERCARD_RECORD)k, int.Parse(reader.ReadString()), false);
                        }

                        if (isMyTeam)
                        {
                            int recordCount = int.Parse(reader.ReadString());
                            for (int k = 0; k < recordCount; k++)
                            {
                                main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().m_LastHitterRecordMatch.Add((uint)int.Parse(reader.ReadString()));
                            }

                            recordCount = int.Parse(reader.ReadString());
                            for (int k = 0; k < recordCount; k++)
                            {
                                main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().m_LastHitterRecordMatchEx.Add(new LastHItterRecord(int.Parse(reader.ReadString()), int.Parse(reader.ReadString())));
                            }
                        }

                        main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().GetTodayRecord().m_PlayOrder = int.Parse(reader.ReadString());
                        main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetStamina(float.Parse(reader.ReadString()));
                        main.m_Team[i].m_PitcherSub[j].GetPlayerCardInfo().SetExCondition(int.Parse(reader.ReadString()));

                        for (int k = 0; k < 3; k++)
                        {
                            if (OnBasePitcher[k] == teamUID)
                            {
                                main.m_BaseRunner[k].m_OnBasePitcher = main.m_Team[i].m_PitcherSub[j];
                            }
                        }

                        // Unlike the other player groups, this call runs for both teams.
                        main.m_Team[i].CheckDuplicate(t.GetCardID());
                    }
                }

                // Last value of the blob, read only on this branch.
                main.m_FastMode = bool.Parse(reader.ReadString());
            }
            // Reached when the game body was either read or skipped by the game-on check. The
            // not-loaded path above closes its streams itself.
            memStream.Close();
            reader.Close();
            memStream = null;
            reader = null;
        }
        catch (Exception ex)
        {
            // Any failure discards the save: the exception is logged, and DeleteData removes row
            // 1, resets the simulation and clears the match-day hit-ball temp data. Values already
            // assigned to the match-day manager and GlobalData before the failure are not reverted
            // here.
            Debug.LogError(ex.ToString());
            DeleteData();
        }
    }

    /// <summary>
    /// Saves the current match into row 1 through the SQL manager's UpdateDB. While the tutorial is
    /// active, nothing is saved and true is returned. On success m_Read becomes true; on failure an
    /// error with the table name is logged and false is returned.
    /// </summary>
    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
        {
            m_Read = true;
        }
        else
        {
            bResult = false;
            Debug.LogError("OnLeagueGameDataDB :: WriteData Errer Table" + GetTableName());
        }
        return bResult;
    }

    /// <summary>
    /// Loads row 1 through ReadDB; during the tutorial it returns true without reading. Exceptions
    /// from the blob parser are caught inside ReadData(qr), so they do not propagate out of it.
    /// </summary>
    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
        {
            m_Read = true;
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }

    /// <summary>
    /// Deletes row 1; during the tutorial nothing is deleted and true is returned. m_Read is left
    /// as it was.
    /// </summary>
    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
        {
            // Only after a successful delete are the simulation manager reset, the match-day
            // hit-ball temp data deleted and that data marked as not existing, so no stale
            // in-memory match remains.
            m_GameDataStorage.m_AIMatchDaySimulationManager.Init();
            m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.DeleteData();
            m_GameDataStorage.m_InGameHitBallTempData_MatchDay.m_IsExist = false;
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }

}
