/*
 * Builds and maintains the rosters of the other teams in the current league level, keyed by team
 * UID, and runs the per-season, per-month and per-day upkeep on their players.
 * GenerateLeaguePlayerData is the entry point: it empties the roster, refills it from the team
 * tables, then rolls random conditions, fills stamina and wipes the season, month and day records
 * in that order. Every per-team pass walks the same four fixed-size groups of card slots: 9
 * starting batters, 5 starting pitchers, 5 bench batters and 6 bench pitchers. Each pass also
 * skips the entry whose key equals the local player's team UID.
 */
using System.Collections.Generic;

/// <summary>
/// Holds the AI opponents of the league level, each as a TeamPlayerData, and applies bulk updates
/// to every player card those teams own.
/// </summary>
public class LeaguePlayer
{
    /// <summary>
    /// Roster keyed by team UID narrowed to a byte; GetPlayerList hands out this same dictionary,
    /// so callers share and can mutate it.
    /// </summary>
    Dictionary<byte, TeamPlayerData> m_PlayerList = new Dictionary<byte, TeamPlayerData>();

    public LeaguePlayer()
    {
    }

    /// <summary>
    /// Drops every team entry instead of resetting them, so any TeamPlayerData references held by
    /// callers go stale after this.
    /// </summary>
    public void Reset()
    {
        if(m_PlayerList != null)
        {
            m_PlayerList.Clear();
        }
    }

    /// <summary>
    /// The steps run in a fixed order: each later pass walks only the entries that
    /// EntryLeagueTeamPlayerData added. The method returns true in every case, even when no league
    /// group exists and the roster stays empty.
    /// </summary>
    public bool GenerateLeaguePlayerData()
    {
        // Clearing first means EntryLeagueTeamPlayerData always builds new TeamPlayerData objects
        // here instead of reusing old ones.
        Reset();

        // Fills the roster; the later steps are no-ops if this adds nothing.
        EntryLeagueTeamPlayerData();

        // Conditions are random, so each regeneration gives different values for the same cards.
        CalcLeagueTeamPlayerCondition();

        // Stamina is set from table stats, independent of the conditions rolled above.
        LeagueTeamPlayerFullStamina();

        // All three record scopes are wiped so a freshly generated league starts with empty
        // season, month and day stats.
        LeagueTeamPlayerClearSeasonRecord();
        LeagueTeamPlayerClearMonthRecord();
        LeagueTeamPlayerClearTodayRecord();

        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy; adding or removing entries through it changes this
    /// object's roster.
    /// </summary>
    public Dictionary<byte, TeamPlayerData> GetPlayerList()
    {
        return m_PlayerList;
    }

    /// <summary>
    /// Returns null for a team UID that has no entry, so callers must check before use.
    /// </summary>
    public TeamPlayerData GetTeamPlayerData(byte btTeamUID)
    {
        if (m_PlayerList.ContainsKey(btTeamUID) == true)
        {
            return m_PlayerList[btTeamUID];
        }

        return null;
    }

    /// <summary>
    /// Returns null when the team is absent; otherwise the result comes from
    /// TeamPlayerData.GetPlayerData for that card UID.
    /// </summary>
    public PlayerCard GetTeamPlayerCard(byte btTeamUID, uint uiPlayerCardUID)
    {
        TeamPlayerData tpd = null;
        if (m_PlayerList.TryGetValue(btTeamUID, out tpd) == false)
            return null;

        return tpd.GetPlayerData(uiPlayerCardUID);
    }

    /// <summary>
    /// Adds or refreshes one entry per team in the current league level group, drawing team data
    /// from the team table. A team UID missing from that table is silently skipped, and so is the
    /// player's own team.
    /// </summary>
    public void EntryLeagueTeamPlayerData()
    {
        //현재 레벨이 속한 리그의 팀원들을 넣는다.
        //매달 갱신 해줘야 한다.
        BTeamGroup bTeamGroup = BTeamGroupTBL.GetCurrentLeagueLevelGroup();
        // No group for the current level leaves the roster untouched, with no log.
        if (bTeamGroup == null)
        {
            return;
        }

        //team
        BTeamTBL baseInfo = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;


        // Iterates the group's team UID array in order; duplicate UIDs in that array refresh the
        // same entry again.
        for (int i = 0; i < bTeamGroup.m_TeamUID.Length; ++i)
        {
            BTeam eachTeam = null;
            // Group UIDs that the team table cannot resolve are dropped without a message.
            if (baseInfo.FindFromTBL(bTeamGroup.m_TeamUID[i], out eachTeam) == false)
                continue;

            //자기 자신이면 뺀다
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == eachTeam.m_Team)
                continue;

            TeamPlayerData newPlayer = null;

            // An existing entry is reused and overwritten in place; this only happens when the
            // method runs without Reset, since GenerateLeaguePlayerData empties the roster first.
            if (m_PlayerList.ContainsKey((byte)(bTeamGroup.m_TeamUID[i])))
                newPlayer = m_PlayerList[(byte)(bTeamGroup.m_TeamUID[i])];
            else
                newPlayer = new TeamPlayerData();

            // SetTeamData loads the team's lineup into the entry; the key used below comes from
            // the entry after this call, not from the loop's UID.
            newPlayer.SetTeamData(eachTeam); // 스타팅 라인업
            
            // Indexer assignment adds a new key or replaces the old value, so a repeated team
            // cannot raise a duplicate key exception.
            m_PlayerList[newPlayer.m_teamUID] = newPlayer;
        }
    }

    /// <summary>
    /// Rolls a random condition for every card slot of every opponent team. The four loops assume
    /// each list holds at least 9, 5, 5 and 6 entries; shorter lists throw an index exception.
    /// </summary>
    public void CalcLeagueTeamPlayerCondition()
    {
        // One BPlayerCardBaseInfo is reused for all cards; each card must be loaded through
        // initialize before its GetRandomCondition call, otherwise the roll would use the previous
        // card's data.
        BPlayerCardBaseInfo playercardBasetinfo = new BPlayerCardBaseInfo();

        //초기화
        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 뺀다
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;


            // Starting batters, then starting pitchers, bench batters and bench pitchers; the
            // order only affects the sequence of random draws.
            for(int batterindex = 0; batterindex < 9; ++batterindex)
            {
                // initialize reloads the base info for this card ID, then the next line stores a
                // freshly rolled condition on the slot.
                playercardBasetinfo.initialize(player.Value.m_StartingBatterList[batterindex].GetCardID());
                player.Value.m_StartingBatterList[batterindex].SetCondition(playercardBasetinfo.GetRandomCondition());
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                playercardBasetinfo.initialize(player.Value.m_StartingPitcherList[pitcherindex].GetCardID());
                player.Value.m_StartingPitcherList[pitcherindex].SetCondition(playercardBasetinfo.GetRandomCondition());
            }
            
            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                playercardBasetinfo.initialize(player.Value.m_SubBatterList[subbatterindex].GetCardID());
                player.Value.m_SubBatterList[subbatterindex].SetCondition(playercardBasetinfo.GetRandomCondition());
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                playercardBasetinfo.initialize(player.Value.m_SubPitcherList[subpitcherindex].GetCardID());
                player.Value.m_SubPitcherList[subpitcherindex].SetCondition(playercardBasetinfo.GetRandomCondition());
            }
        }
    }

    /// <summary>
    /// Resets stamina to full for every opponent card: max, current and the before value are all
    /// set to the card's strength stat. For example, a card with strength 80 ends with max 80,
    /// current 80 and before 80.
    /// </summary>
    public void LeagueTeamPlayerFullStamina()
    {
        BPlayerCardTBL playercardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        BPlayerCard playercardTBLData = null;

        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 뺀다
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            // Each loop handles one slot group; a card ID missing from the player card table logs
            // an error and leaves that slot's stamina as it was, while the rest continue.
            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                // The table lookup must succeed before playercardTBLData is read; on failure it
                // holds no data for this card.
                if (playercardTBL.FindFromTBL(player.Value.m_StartingBatterList[batterindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_StartingBatterList[batterindex].GetCardID());
                    continue;
                }

                // Max, current and before stamina take the same strength value, so a slot starts
                // with current equal to max.
                player.Value.m_StartingBatterList[batterindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_StartingBatterList[batterindex].SetLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_StartingBatterList[batterindex].SetLeagueBeforeStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                continue;
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                if (playercardTBL.FindFromTBL(player.Value.m_StartingPitcherList[pitcherindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_StartingPitcherList[pitcherindex].GetCardID());
                    continue;
                }

                player.Value.m_StartingPitcherList[pitcherindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_StartingPitcherList[pitcherindex].SetLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_StartingPitcherList[pitcherindex].SetLeagueBeforeStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                continue;
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                if (playercardTBL.FindFromTBL(player.Value.m_SubBatterList[subbatterindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_SubBatterList[subbatterindex].GetCardID());
                    continue;
                }

                player.Value.m_SubBatterList[subbatterindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_SubBatterList[subbatterindex].SetLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_SubBatterList[subbatterindex].SetLeagueBeforeStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                continue;
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                if (playercardTBL.FindFromTBL(player.Value.m_SubPitcherList[subpitcherindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_SubPitcherList[subpitcherindex].GetCardID());
                    continue;
                }

                player.Value.m_SubPitcherList[subpitcherindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_SubPitcherList[subpitcherindex].SetLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_SubPitcherList[subpitcherindex].SetLeagueBeforeStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                continue;
            }
        }
    }

    /// <summary>
    /// Restores some stamina to every opponent card after a day. The amount is the card's recovery
    /// stat times a league-wide rate, with batters and pitchers using separate rates. The max is
    /// refreshed from strength before the stamina is added.
    /// </summary>
    public void LeagueTeamPlayerStaminaRecovery()
    {
        BPlayerCardTBL playercardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;

        BPlayerCard playercardTBLData = null;
        float recovery = 0.0f;

        //여기에 리그 타자, 투수 회복수치가 들어 있어야 합니다.
        BLeagueCommonTBL leaguetbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_COMMON_TBL) as BLeagueCommonTBL;

        // League-wide multipliers from the league common table; pitcherdata scales pitcher slots
        // and batterdata scales batter slots.
        float pitcherdata = leaguetbl.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_STAMINA_RECOVERY_PITCHER);
        float batterdata = leaguetbl.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_STAMINA_RECOVERY_BATTER);
        float playind = leaguetbl.GetGameCommonData(E_LEAGUE_COMMON_DATA.eLCD_STAMINA_MINUS_BATTER);

        // Recovery applies to each opponent team; the own-team key is skipped like in the other
        // passes.
        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 빼자
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                if (playercardTBL.FindFromTBL(player.Value.m_StartingBatterList[batterindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_StartingBatterList[batterindex].GetCardID());
                    continue;
                }

                // Whether or not the batter played today, the recovery uses the batter rate and
                // the same strength max.
                if(player.Value.m_StartingBatterList[batterindex].GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
                {
                    // Example: a recovery stat of 10 with a batter rate of 0.5 gives recovery 5.0,
                    // which is then added to current stamina.
                    recovery = playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * batterdata;
                    player.Value.m_StartingBatterList[batterindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                    player.Value.m_StartingBatterList[batterindex].AddLeagueStamina(recovery);
                    continue;
                }
                else
                {
                    recovery = playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * batterdata;
                    player.Value.m_StartingBatterList[batterindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                    player.Value.m_StartingBatterList[batterindex].AddLeagueStamina(recovery);
                }
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                if (playercardTBL.FindFromTBL(player.Value.m_StartingPitcherList[pitcherindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_StartingPitcherList[pitcherindex].GetCardID());
                    continue;
                }

                // Pitchers use the pitcher rate instead, so with recovery stat 10 and rate 0.3 a
                // pitcher gains 3.0.
                recovery = playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * pitcherdata;
                player.Value.m_StartingPitcherList[pitcherindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_StartingPitcherList[pitcherindex].AddLeagueStamina(recovery);
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                if (playercardTBL.FindFromTBL(player.Value.m_SubBatterList[subbatterindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_SubBatterList[subbatterindex].GetCardID());
                    continue;
                }

                recovery = playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * batterdata;
                player.Value.m_SubBatterList[subbatterindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_SubBatterList[subbatterindex].AddLeagueStamina(recovery);
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                if (playercardTBL.FindFromTBL(player.Value.m_SubPitcherList[subpitcherindex].GetCardID(), out playercardTBLData) == false)
                {
                    UnityEngine.Debug.LogError("BPlayerTBL ID Find Error!!, ID : " + player.Value.m_SubPitcherList[subpitcherindex].GetCardID());
                    return;
                }

                recovery = playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_RECOVERY) * pitcherdata;
                player.Value.m_SubPitcherList[subpitcherindex].SetMaxLeagueStamina(playercardTBLData.GetStatCommon(BPLAYER_STATCOMMON.eBPS_STRENGTH));
                player.Value.m_SubPitcherList[subpitcherindex].AddLeagueStamina(recovery);
            }
        }
    }

    /// <summary>
    /// Recomputes the derived point totals on both the season (total) record and the month record
    /// of every opponent card, using the batter formula for batters and the pitcher formula for
    /// pitchers. The day record is not included.
    /// </summary>
    public void CalcLeagueTeamPlayerGongPoint()
    {
        foreach(KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 빼자
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                // The total record is recalculated first and then the month record; both are
                // recomputed from their own stored values.
                player.Value.m_StartingBatterList[batterindex].GetTotalRecord().CalcBatterGongPoint();
                player.Value.m_StartingBatterList[batterindex].GetMonthRecord().CalcBatterGongPoint();
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                player.Value.m_StartingPitcherList[pitcherindex].GetTotalRecord().CalcPitcherGongPoint();
                player.Value.m_StartingPitcherList[pitcherindex].GetMonthRecord().CalcPitcherGongPoint();
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                player.Value.m_SubBatterList[subbatterindex].GetTotalRecord().CalcBatterGongPoint();
                player.Value.m_SubBatterList[subbatterindex].GetMonthRecord().CalcBatterGongPoint();
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                player.Value.m_SubPitcherList[subpitcherindex].GetTotalRecord().CalcPitcherGongPoint();
                player.Value.m_SubPitcherList[subpitcherindex].GetMonthRecord().CalcPitcherGongPoint();
            }
        }
    }

    /// <summary>
    /// Writes one season record value for one card of one team, as received from outside. The card
    /// is found by card ID across the four slot groups, and the byte RecordType is cast directly to
    /// PLAYERCARD_RECORD.
    /// </summary>
    public void SetTotalPlayerRecord(byte teamid, int cardid, byte RecordType, int recordvalue)
    {
        TeamPlayerData tempTeamData = new TeamPlayerData();
        // TryGetValue sets the out value to null when the key is absent, discarding the new object
        // made above, so the null check below catches a missing team.
        m_PlayerList.TryGetValue(teamid, out tempTeamData);

        if(tempTeamData == null)
        {
            UnityEngine.Debug.LogError("SetTotalPlayerRecord() not find Team : " + teamid);
            return;
        }

        // Search order is starting batters, starting pitchers, bench batters, bench pitchers; the
        // first slot with a matching card ID gets the value and the method returns, so a card in
        // two slots only updates the first one.
        for (int batterindex = 0; batterindex < 9; ++batterindex)
        {
            if(tempTeamData.m_StartingBatterList[batterindex].GetCardID() == cardid)
            {
                // The value replaces the stored entry for that record type rather than adding to
                // it, going by the setter name and this single call.
                tempTeamData.m_StartingBatterList[batterindex].SetTotalRecordValue((PLAYERCARD_RECORD)RecordType, recordvalue);
                return;
            }
        }

        for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
        {
            if (tempTeamData.m_StartingPitcherList[pitcherindex].GetCardID() == cardid)
            {
                tempTeamData.m_StartingPitcherList[pitcherindex].SetTotalRecordValue((PLAYERCARD_RECORD)RecordType, recordvalue);
                return;
            }
        }
        
        for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
        {
            if (tempTeamData.m_SubBatterList[subbatterindex].GetCardID() == cardid)
            {
                tempTeamData.m_SubBatterList[subbatterindex].SetTotalRecordValue((PLAYERCARD_RECORD)RecordType, recordvalue);
                return;
            }
        }

        for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
        {
            if (tempTeamData.m_SubPitcherList[subpitcherindex].GetCardID() == cardid)
            {
                tempTeamData.m_SubPitcherList[subpitcherindex].SetTotalRecordValue((PLAYERCARD_RECORD)RecordType, recordvalue);
                return;
            }
        }

        // Reached only when no slot in the team holds the card ID; this logs a mismatch between
        // local and server player data and changes nothing.
        UnityEngine.Debug.LogError("선수데이터 서버랑틀림");
    }

    #region 기록 초기화 끼얏호!!!!
    /// <summary>
    /// Wipes the season (total) record of every opponent card via Init; month and day records are
    /// left alone.
    /// </summary>
    public void LeagueTeamPlayerClearSeasonRecord()
    {
        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 빼자
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                // Init is called on the object GetTotalRecord returns, so this relies on that
                // being the card's stored record and not a copy.
                player.Value.m_StartingBatterList[batterindex].GetTotalRecord().Init();
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                player.Value.m_StartingPitcherList[pitcherindex].GetTotalRecord().Init();
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                player.Value.m_SubBatterList[subbatterindex].GetTotalRecord().Init();
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                player.Value.m_SubPitcherList[subpitcherindex].GetTotalRecord().Init();
            }
        }
    }


    /// <summary>
    /// Wipes only the month record of every opponent card, leaving season and day records as they
    /// are.
    /// </summary>
    public void LeagueTeamPlayerClearMonthRecord()
    {
        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 빼자
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                player.Value.m_StartingBatterList[batterindex].GetMonthRecord().Init();
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                player.Value.m_StartingPitcherList[pitcherindex].GetMonthRecord().Init();
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                player.Value.m_SubBatterList[subbatterindex].GetMonthRecord().Init();
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                player.Value.m_SubPitcherList[subpitcherindex].GetMonthRecord().Init();
            }
        }
    }

    /// <summary>
    /// Clears the day record of every opponent card through the card's own ClearTodayRecord, not by
    /// calling Init on the record object.
    /// </summary>
    public void LeagueTeamPlayerClearTodayRecord()
    {
        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 빼자
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                player.Value.m_StartingBatterList[batterindex].ClearTodayRecord();
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                player.Value.m_StartingPitcherList[pitcherindex].ClearTodayRecord();
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                player.Value.m_SubBatterList[subbatterindex].ClearTodayRecord();
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                player.Value.m_SubPitcherList[subpitcherindex].ClearTodayRecord();
            }
        }
    }

    /// <summary>
    /// Calls ApplyTodayRecord on every opponent card; the day record has to be filled before this
    /// pass for it to carry anything.
    /// </summary>
    public void ApplyLeagueTeamPlayerRecord()
    {
        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 빼자
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                player.Value.m_StartingBatterList[batterindex].ApplyTodayRecord();
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                player.Value.m_StartingPitcherList[pitcherindex].ApplyTodayRecord();
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                player.Value.m_SubBatterList[subbatterindex].ApplyTodayRecord();
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                player.Value.m_SubPitcherList[subpitcherindex].ApplyTodayRecord();
            }
        }
    }

    /// <summary>
    /// Discards the day's results for every opponent card. It empties the day record and calls
    /// ReturnConditionStamina to restore condition and stamina, then recomputes the point totals
    /// once for all teams.
    /// </summary>
    public void LeagueTeamPlayerReturnTodayRecord()
    {
        foreach (KeyValuePair<byte, TeamPlayerData> player in m_PlayerList)
        {
            //자기 자신이면 빼자
            if (player.Key == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
                continue;

            for (int batterindex = 0; batterindex < 9; ++batterindex)
            {
                // Init on the day record and ReturnConditionStamina are separate steps; the first
                // clears stats and the second handles condition and stamina.
                player.Value.m_StartingBatterList[batterindex].GetTodayRecord().Init();
                player.Value.m_StartingBatterList[batterindex].ReturnConditionStamina(); // 레디하기전에 스테미너 컨디션 없었다면 초기화
            }

            for (int pitcherindex = 0; pitcherindex < 5; ++pitcherindex)
            {
                player.Value.m_StartingPitcherList[pitcherindex].GetTodayRecord().Init();
                player.Value.m_StartingPitcherList[pitcherindex].ReturnConditionStamina();// 레디하기전에 스테미너 컨디션 없었다면 초기화
            }

            for (int subbatterindex = 0; subbatterindex < 5; ++subbatterindex)
            {
                player.Value.m_SubBatterList[subbatterindex].GetTodayRecord().Init();
                player.Value.m_SubBatterList[subbatterindex].ReturnConditionStamina();// 레디하기전에 스테미너 컨디션 없었다면 초기화
            }

            for (int subpitcherindex = 0; subpitcherindex < 6; ++subpitcherindex)
            {
                player.Value.m_SubPitcherList[subpitcherindex].GetTodayRecord().Init();
                player.Value.m_SubPitcherList[subpitcherindex].ReturnConditionStamina();// 레디하기전에 스테미너 컨디션 없었다면 초기화
            }
        }

        // Runs after the loop so the point totals are recomputed once from the season and month
        // records for every team.
        CalcLeagueTeamPlayerGongPoint();
    }

    #endregion
}
