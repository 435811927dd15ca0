/*
 * Holds the playoff bracket as nine series objects: two one-game wild cards, four five-game
 * division series, two seven-game league series and one seven-game final, each with an array of
 * per-game TeamRoundInfo slots. GeneratePostseasonSchedule fills a series' slots with teams,
 * home/away alternation and pitcher rotation. SetDailyRecord writes each day's score into the
 * matching slot and then has that series recompute whether it has ended. The getters hand out
 * whole series, slot arrays, single games or per-day lists, and GetSeriesRecord turns a series'
 * home-team tally into one team's wins and losses. Two public lists gather match summaries and
 * player records through ApplayRemainMatchPlayer until ClearRemainMatchlist empties them.
 */
using System.Collections.Generic;
using UnityEngine;

public class PostseasonSchedule
{
    /// <summary>
    /// The first constructor argument is 1 for the wild card series, 5 for the division series and
    /// 7 for the league and final series. That matches how many slots the Generate methods fill for
    /// each: slot 0 only, five and seven. The second argument ties each object to its
    /// POST_SEASON_MATCH value.
    /// </summary>
    private PostseasonScheduleInfo m_ALWC = new PostseasonScheduleInfo(1, POST_SEASON_MATCH.ePSM_AL_WC);
    private PostseasonScheduleInfo m_NLWC = new PostseasonScheduleInfo(1, POST_SEASON_MATCH.ePSM_NL_WC);
    private PostseasonScheduleInfo m_ALDS1 = new PostseasonScheduleInfo(5, POST_SEASON_MATCH.ePSM_AL_DS1);
    private PostseasonScheduleInfo m_ALDS2 = new PostseasonScheduleInfo(5, POST_SEASON_MATCH.ePSM_AL_DS2);
    private PostseasonScheduleInfo m_NLDS1 = new PostseasonScheduleInfo(5, POST_SEASON_MATCH.ePSM_NL_DS1);
    private PostseasonScheduleInfo m_NLDS2 = new PostseasonScheduleInfo(5, POST_SEASON_MATCH.ePSM_NL_DS2);
    private PostseasonScheduleInfo m_ALCS = new PostseasonScheduleInfo(7, POST_SEASON_MATCH.ePSM_AL_CS);
    private PostseasonScheduleInfo m_NLCS = new PostseasonScheduleInfo(7, POST_SEASON_MATCH.ePSM_NL_CS);
    private PostseasonScheduleInfo m_WS = new PostseasonScheduleInfo(7, POST_SEASON_MATCH.ePSM_WS);

    /// <summary>
    /// ApplayRemainMatchPlayer appends to the RemainMatchList of the schedule returned by
    /// LeagueManager.LeagueInfo.GetPostseasonSchedule(). ClearRemainMatchlist empties this
    /// instance's list, and nothing else in this class removes entries.
    /// </summary>
    public List<PostSeasonTeamInfo> RemainMatchList = new List<PostSeasonTeamInfo>();
    /// <summary>
    /// Keeps one entry per distinct card ID, matched through record.m_PlayOrder.
    /// ApplayRemainMatchPlayer merges later daily records into an existing entry instead of adding
    /// a duplicate.
    /// </summary>
    public List<RemainMatchPlayer> RemainMatchPlayerList = new List<RemainMatchPlayer>();

    //=====================================================================================//
    //@{						Constructor
    //=====================================================================================//
    public PostseasonSchedule()
    {
    }
    //=====================================================================================//
    //@}
    //=====================================================================================//
    //=====================================================================================//
    //@{						Initialize Function
    //=====================================================================================//
    public void Reset() 
    {
        // Each series is reset first. For the two wild card series, every slot's state is then set
        // to the wild card stage, while the other seven series keep whatever state their own Reset
        // leaves.
        m_ALWC.Reset();
        for (int i = 0; i < m_ALWC.m_TeamMatchList.Length; i++)
            m_ALWC.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;

        m_NLWC.Reset();
        for (int i = 0; i < m_ALWC.m_TeamMatchList.Length; i++)
            m_NLWC.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;

        m_ALDS1.Reset();
        m_ALDS2.Reset();
        m_NLDS1.Reset();
        m_NLDS2.Reset();
        m_ALCS.Reset();
        m_NLCS.Reset();
        m_WS.Reset();
    }

    /// <summary>
    /// Empties both accumulators in one call so the match list and the player list restart
    /// together.
    /// </summary>
    public void ClearRemainMatchlist()
    {
        RemainMatchList.Clear();
        RemainMatchPlayerList.Clear();
    }
    /// <summary>
    /// Copies slot `round` (a zero-based index) of series into a match summary whose round field is
    /// round + 1, so round 2 is reported as game 3. It then merges both teams' equipped players'
    /// daily records into RemainMatchPlayerList. round must be a valid slot index of that series,
    /// for example 0..4 for a division series.
    /// </summary>
    public void ApplayRemainMatchPlayer(PostseasonScheduleInfo series, int round)
    {
        // The summary carries the slot's state, both team UIDs and both scores.
        LeagueManager.LeagueInfo.GetPostseasonSchedule().RemainMatchList.Add(new PostSeasonTeamInfo(series.m_TeamMatchList[round].m_state, series.m_TeamMatchList[round].m_homeTeam,
                                                                                    series.m_TeamMatchList[round].m_awayTeam, series.m_TeamMatchList[round].m_homeTeamScore,
                                                                                    series.m_TeamMatchList[round].m_awayTeamScore, (byte)(round + 1)));

        // Both teams are looked up by the UIDs stored in the slot, so the slot must already have
        // its teams set by GeneratePostseasonSchedule or SetDailyRecord.
        TeamPlayerData selecthometeam = LeagueManager.LeagueInfo.GetLeaguePlayer().GetTeamPlayerData(series.m_TeamMatchList[round].m_homeTeam);
        TeamPlayerData selectawayteam = LeagueManager.LeagueInfo.GetLeaguePlayer().GetTeamPlayerData(series.m_TeamMatchList[round].m_awayTeam);
        List<PlayerCard> homeplay;
        // GetUniqueEquipPlayerList fills the out list with the team's player cards. The home list
        // is merged before the away list.
        selecthometeam.GetUniqueEquipPlayerList(out homeplay);
        List<PlayerCard> awayplay;
        selectawayteam.GetUniqueEquipPlayerList(out awayplay);
        for (int i = 0; i < homeplay.Count; i++)
        {
            bool flag = false;
            // Linear search over the existing entries, keyed by the card ID held in
            // record.m_PlayOrder. Cost grows with players times entries: 25 players against 200
            // entries is up to 5000 comparisons.
            for (int k = 0; k < RemainMatchPlayerList.Count; k++)
            {
                if (RemainMatchPlayerList[k].record.m_PlayOrder == homeplay[i].GetCardID())
                {
                    flag = true;
                    // For an existing entry, today's record is added into that entry's record, and
                    // the search stops at the first match.
                    RemainMatchPlayerList[k].record.Add(homeplay[i].GetLeagueTodayRecord());
                    break;
                }
            }
            if (!flag)
            {
                // With no entry yet, a new one starts from today's record. m_PlayOrder is set to
                // the card ID so later calls can find the entry, and TeamUID comes from the card's
                // team.
                RemainMatchPlayer player = new RemainMatchPlayer();
                player.record.Add(homeplay[i].GetLeagueTodayRecord());
                player.record.m_PlayOrder = (int)homeplay[i].GetCardID();
                player.TeamUID = homeplay[i].GetTeamID();

                RemainMatchPlayerList.Add(player);
            }
        }
        // Same merge for the away team. A card already added from the home list during this call
        // is found and merged rather than duplicated.
        for (int i = 0; i < awayplay.Count; i++)
        {
            bool flag = false;
            for (int k = 0; k < RemainMatchPlayerList.Count; k++)
            {
                if (RemainMatchPlayerList[k].record.m_PlayOrder == awayplay[i].GetCardID())
                {
                    flag = true;
                    RemainMatchPlayerList[k].record.Add(awayplay[i].GetLeagueTodayRecord());
                    break;
                }
            }
            if (!flag)
            {
                RemainMatchPlayer player = new RemainMatchPlayer();
                player.record.Add(awayplay[i].GetLeagueTodayRecord());
                player.record.m_PlayOrder = (int)awayplay[i].GetCardID();
                player.TeamUID = awayplay[i].GetTeamID();

                RemainMatchPlayerList.Add(player);
            }
        }
    }
    /// <summary>
    /// Builds a new display list for the given stage from slot 0 of each relevant series, so each
    /// entry shows a series' first game. Only wild card entries carry scores; the other entries
    /// pass zeros for the score and round arguments.
    /// </summary>
    public List<PostSeasonTeamInfo> GetPostSeasonTeamList( LEAGUE_STATE state, int type = 0 )
    {
        List<PostSeasonTeamInfo> list = new List<PostSeasonTeamInfo>();

        // At the wild card stage the list has six entries: the AL and NL wild card games with
        // their scores, then the four division series.
        if( state == LEAGUE_STATE.eLS_POSTSEASON_WILDCARD )
        {
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_WILDCARD,
                                                m_ALWC.m_TeamMatchList[0].m_homeTeam, m_ALWC.m_TeamMatchList[0].m_awayTeam, 
                                                m_ALWC.m_TeamMatchList[0].m_homeTeamScore, m_ALWC.m_TeamMatchList[0].m_awayTeamScore, 0 ) );
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_WILDCARD,
                                                m_NLWC.m_TeamMatchList[0].m_homeTeam, m_NLWC.m_TeamMatchList[0].m_awayTeam,
                                                m_NLWC.m_TeamMatchList[0].m_homeTeamScore, m_NLWC.m_TeamMatchList[0].m_awayTeamScore, 0 ) );
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION1,
                                               m_ALDS1.m_TeamMatchList[0].m_homeTeam, 0,0,0, 0));
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION2,
                                                m_ALDS2.m_TeamMatchList[0].m_homeTeam, m_ALDS2.m_TeamMatchList[0].m_awayTeam, 
                                                0,0,0));
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION1,
                                                m_NLDS1.m_TeamMatchList[0].m_homeTeam, 0,0,0, 0));
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION2,
                                                m_NLDS2.m_TeamMatchList[0].m_homeTeam, m_NLDS2.m_TeamMatchList[0].m_awayTeam,
                                                0,0,0));
        }
        else if (state == LEAGUE_STATE.eLS_POSTSEASON_DIVISION1 || state == LEAGUE_STATE.eLS_POSTSEASON_DIVISION2  )
        {
            // type 0, the default, puts the two wild card games first, giving six entries. Any
            // other type gives only the four division series.
            if( type == 0 )
            {
                list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_WILDCARD,
                                                m_ALWC.m_TeamMatchList[0].m_homeTeam, m_ALWC.m_TeamMatchList[0].m_awayTeam, 
                                                m_ALWC.m_TeamMatchList[0].m_homeTeamScore, m_ALWC.m_TeamMatchList[0].m_awayTeamScore, 0 ) );
                list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_WILDCARD,
                                                m_NLWC.m_TeamMatchList[0].m_homeTeam, m_NLWC.m_TeamMatchList[0].m_awayTeam,
                                                m_NLWC.m_TeamMatchList[0].m_homeTeamScore, m_NLWC.m_TeamMatchList[0].m_awayTeamScore, 0 ) );
            }

            // Entry order is AL DS1, AL DS2, NL DS1, NL DS2, each showing both teams of its first
            // game.
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION1,
                                                m_ALDS1.m_TeamMatchList[0].m_homeTeam, m_ALDS1.m_TeamMatchList[0].m_awayTeam, 
                                                0,0,0));
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION2,
                                                m_ALDS2.m_TeamMatchList[0].m_homeTeam, m_ALDS2.m_TeamMatchList[0].m_awayTeam, 
                                                0,0,0));
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION1,
                                                m_NLDS1.m_TeamMatchList[0].m_homeTeam, m_NLDS1.m_TeamMatchList[0].m_awayTeam,
                                                0,0,0));
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_DIVISION2,
                                                m_NLDS2.m_TeamMatchList[0].m_homeTeam, m_NLDS2.m_TeamMatchList[0].m_awayTeam,
                                                0,0,0));
        }
        else if (state == LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP)
        {
            // At the championship stage there are two entries, with the AL series before the NL
            // one.
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP,
                                                m_ALCS.m_TeamMatchList[0].m_homeTeam, m_ALCS.m_TeamMatchList[0].m_awayTeam, 
                                                0,0,0));
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP,
                                                m_NLCS.m_TeamMatchList[0].m_homeTeam, m_NLCS.m_TeamMatchList[0].m_awayTeam, 
                                                0,0,0));
        }
        else
        {
            // Any state not handled above, not only the final, lands here and yields a single
            // final entry.
            list.Add( new PostSeasonTeamInfo( LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES,
                                                m_WS.m_TeamMatchList[0].m_homeTeam, m_WS.m_TeamMatchList[0].m_awayTeam, 
                                                0,0,0));
        }
        return list;
    }


    /// <summary>
    /// Dispatches to the generator for the series type and passes that series' own slot array,
    /// which is filled in place. An unknown type changes nothing. The stage is chosen here for the
    /// division series: DS1 series get DIVISION1 and DS2 series get DIVISION2.
    /// </summary>
    public void GeneratePostseasonSchedule( POST_SEASON_MATCH ePostseasonType, byte btHomeTeamUID, byte btAwayTeamUID )
    {
        switch (ePostseasonType)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC:
                GeneratePostseasonSchedule_WildCard(btHomeTeamUID, btAwayTeamUID, m_ALWC.m_TeamMatchList);
                break;
            case POST_SEASON_MATCH.ePSM_NL_WC:
                GeneratePostseasonSchedule_WildCard(btHomeTeamUID, btAwayTeamUID, m_NLWC.m_TeamMatchList);
                break;
            case POST_SEASON_MATCH.ePSM_AL_DS1:
                GeneratePostseasonSchedule_DivisionSeries(btHomeTeamUID, btAwayTeamUID, m_ALDS1.m_TeamMatchList, LEAGUE_STATE.eLS_POSTSEASON_DIVISION1);
                break;
            case POST_SEASON_MATCH.ePSM_AL_DS2:
                GeneratePostseasonSchedule_DivisionSeries(btHomeTeamUID, btAwayTeamUID, m_ALDS2.m_TeamMatchList, LEAGUE_STATE.eLS_POSTSEASON_DIVISION2);
                break;
            case POST_SEASON_MATCH.ePSM_NL_DS1:
                GeneratePostseasonSchedule_DivisionSeries(btHomeTeamUID, btAwayTeamUID, m_NLDS1.m_TeamMatchList, LEAGUE_STATE.eLS_POSTSEASON_DIVISION1);
                break;
            case POST_SEASON_MATCH.ePSM_NL_DS2:
                GeneratePostseasonSchedule_DivisionSeries(btHomeTeamUID, btAwayTeamUID, m_NLDS2.m_TeamMatchList, LEAGUE_STATE.eLS_POSTSEASON_DIVISION2);
                break;
            case POST_SEASON_MATCH.ePSM_AL_CS:
                GeneratePostseasonSchedule_ChampionShipSeries(btHomeTeamUID, btAwayTeamUID, m_ALCS.m_TeamMatchList);
                break;
            case POST_SEASON_MATCH.ePSM_NL_CS:
                GeneratePostseasonSchedule_ChampionShipSeries(btHomeTeamUID, btAwayTeamUID, m_NLCS.m_TeamMatchList);
                break;
            case POST_SEASON_MATCH.ePSM_WS:
                GeneratePostseasonSchedule_WorldSeries(btHomeTeamUID, btAwayTeamUID, m_WS.m_TeamMatchList);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Fills only slot 0: one game hosted by the given home team, with both pitcher rotations at 0.
    /// </summary>
    private void GeneratePostseasonSchedule_WildCard(byte btHomeTeamUID, byte btAwayTeamUID, TeamRoundInfo[] WildCardSeries)
    {
        WildCardSeries[0].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
        WildCardSeries[0].m_homeTeam = btHomeTeamUID;
        WildCardSeries[0].m_awayTeam = btAwayTeamUID;
        WildCardSeries[0].m_homeTeamPitcherRot = 0;
        WildCardSeries[0].m_awayTeamPitcherRot = 0;
    }
    private void GeneratePostseasonSchedule_DivisionSeries(byte btHomeTeamUID, byte btAwayTeamUID, TeamRoundInfo[] DivisionSeries, LEAGUE_STATE state)
    {
        // Writes slots 0..4, so the array needs at least five slots. The home argument hosts games
        // 1, 2 and 5 (indices 0, 1 and 4), and the other team hosts games 3 and 4.
        for( int i=0; i<5; i++)
        {
            DivisionSeries[i].m_state = state;
            // The pitcher rotation equals the game index, 0 through 4, and is the same for both
            // teams.
            DivisionSeries[i].m_homeTeamPitcherRot = (byte)(i%5);
            DivisionSeries[i].m_awayTeamPitcherRot = (byte)(i%5);
            if( i == 0 || i == 1 || i == 4 )
            {
                DivisionSeries[i].m_homeTeam = btHomeTeamUID;
                DivisionSeries[i].m_awayTeam = btAwayTeamUID;
            }
            else
            {
                DivisionSeries[i].m_homeTeam = btAwayTeamUID;
                DivisionSeries[i].m_awayTeam = btHomeTeamUID;
            }
        }
    }
    private void GeneratePostseasonSchedule_ChampionShipSeries(byte btHomeTeamUID, byte btAwayTeamUID, TeamRoundInfo[] ChampionShipSeries)
    {
        // Writes slots 0..6, so the array needs at least seven slots. The home argument hosts
        // games 1, 2, 6 and 7 (indices 0, 1, 5 and 6), and the other team hosts games 3 to 5.
        for( int i=0; i<7; i++)
        {
            ChampionShipSeries[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP;
            // i % 5 wraps the rotation, so games 1..7 get 0, 1, 2, 3, 4, 0, 1.
            ChampionShipSeries[i].m_homeTeamPitcherRot = (byte)(i%5);
            ChampionShipSeries[i].m_awayTeamPitcherRot = (byte)(i%5);
            if( i == 0 || i == 1 || i == 5 || i == 6 )
            {
                ChampionShipSeries[i].m_homeTeam = btHomeTeamUID;
                ChampionShipSeries[i].m_awayTeam = btAwayTeamUID;
            }
            else
            {
                ChampionShipSeries[i].m_homeTeam = btAwayTeamUID;
                ChampionShipSeries[i].m_awayTeam = btHomeTeamUID;
            }         
        }
    }
    /// <summary>
    /// Same layout as the league series: seven slots, the home argument hosting indices 0, 1, 5 and
    /// 6, rotation i % 5. Only the stage differs.
    /// </summary>
    private void GeneratePostseasonSchedule_WorldSeries(byte btHomeTeamUID, byte btAwayTeamUID, TeamRoundInfo[] WorldSeries)
    {
        for (int i = 0; i < 7; i++)
        {
            WorldSeries[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES;
            WorldSeries[i].m_homeTeamPitcherRot = (byte)(i % 5);
            WorldSeries[i].m_awayTeamPitcherRot = (byte)(i % 5);
            if( i == 0 || i == 1 || i == 5 || i == 6 )
            {
                WorldSeries[i].m_homeTeam = btHomeTeamUID;
                WorldSeries[i].m_awayTeam = btAwayTeamUID;
            }
            else
            {
                WorldSeries[i].m_homeTeam = btAwayTeamUID;
                WorldSeries[i].m_awayTeam = btHomeTeamUID;
            }  
        }          
    }
    //=====================================================================================//
    //@}
    //=====================================================================================//
    //=====================================================================================//
    //@{						PostseasonScheduleInfo Getter & Setter Function
    //=====================================================================================//
    public PostseasonScheduleInfo GetSeries( POST_SEASON_MATCH ePoastseasonType )
    {
        // Maps each series type to its stored object. Because the object is a reference, a
        // caller's changes alter this schedule. Any other value returns null, so callers must
        // check before use.
        switch (ePoastseasonType)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC:
                return m_ALWC;
            case POST_SEASON_MATCH.ePSM_AL_DS1:
                return m_ALDS1;
            case POST_SEASON_MATCH.ePSM_AL_DS2:
                return m_ALDS2;
            case POST_SEASON_MATCH.ePSM_AL_CS:
                return m_ALCS;
            case POST_SEASON_MATCH.ePSM_NL_WC:
                return m_NLWC;
            case POST_SEASON_MATCH.ePSM_NL_DS1:
                return m_NLDS1;
            case POST_SEASON_MATCH.ePSM_NL_DS2:
                return m_NLDS2;
            case POST_SEASON_MATCH.ePSM_NL_CS:
                return m_NLCS;
            case POST_SEASON_MATCH.ePSM_WS:
                return m_WS;
            default:
                return null;
        }
    }

    /// <summary>
    /// Returns the series' own slot array, so writes through it change the schedule. Unknown types
    /// give null.
    /// </summary>
    public TeamRoundInfo[] GetSeriesMatchList(POST_SEASON_MATCH ePoastseasonType)
    {
        switch (ePoastseasonType)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC:
                return m_ALWC.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_NL_WC:
                return m_NLWC.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_AL_DS1:
                return m_ALDS1.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_AL_DS2:
                return m_ALDS2.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_NL_DS1:
                return m_NLDS1.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_NL_DS2:
                return m_NLDS2.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_AL_CS:
                return m_ALCS.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_NL_CS:
                return m_NLCS.m_TeamMatchList;
            case POST_SEASON_MATCH.ePSM_WS:
                return m_WS.m_TeamMatchList;
            default:
                return null;
        }
    }
    /// <summary>
    /// btRound is one-based: 1 reads slot 0 and 7 reads slot 6. The subtraction happens in int, so
    /// 0 becomes index -1 and throws IndexOutOfRangeException, as does a round past the series
    /// length. Unknown types return null.
    /// </summary>
    public TeamRoundInfo GetSeriesMatch(POST_SEASON_MATCH ePoastseasonType, byte btRound)
    {
        switch (ePoastseasonType)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC:
                return m_ALWC.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_NL_WC:
                return m_NLWC.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_AL_DS1:
                return m_ALDS1.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_AL_DS2:
                return m_ALDS2.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_NL_DS1:
                return m_NLDS1.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_NL_DS2:
                return m_NLDS2.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_AL_CS:
                return m_ALCS.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_NL_CS:
                return m_NLCS.m_TeamMatchList[btRound - 1];
            case POST_SEASON_MATCH.ePSM_WS:
                return m_WS.m_TeamMatchList[btRound - 1];
            default:
                return null;
        }
    }
    
    /// <summary>
    /// Records one finished game. btRoundState picks the stage: 4 wild card, 5 division 1, 6
    /// division 2, 7 league series, 8 final; any other value changes nothing. For 4 to 7, a home
    /// team whose division is at or after eLD_AL_WEST in the enum selects the AL series, and any
    /// other selects the NL series. btTotalRound is the one-based game number.
    /// </summary>
    public void SetDailyRecord(byte btRoundState, byte btTotalRound, byte btHomeTeamUID, byte btAwayTeamUID, short sHomeTeamScore, short sAwayTeamScore)
    {
        // btTotalRound becomes a zero-based slot index, so 3 turns into 2. A value of 0 stays at
        // index 0 and sets pass. In that case the score is still written, but the slot's result
        // flag is left alone.
        bool pass = false;
        if (btTotalRound > 0)
            btTotalRound--;
        else
            pass = true;

        if (btRoundState == 4)
        {
            if (Utility.GetDivision(btHomeTeamUID) >= LEAGUE_DIVISION.eLD_AL_WEST)
            {
                // At index 0 (game 1, or the 0 case), every slot is first filled with the stage
                // and both teams, so later games already have their teams before their scores
                // arrive. For the wild card, the teams are copied into every slot without
                // swapping.
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_ALWC.m_TeamMatchList.Length; i++)
                    {
                        m_ALWC.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
                        m_ALWC.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                        m_ALWC.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                    }
                }
                // Scores are narrowed from short to byte, so the stored value equals the input
                // only for 0 to 255.
                m_ALWC.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
                m_ALWC.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_ALWC.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                // m_result marks the slot as played. CalcSeriesEnd then re-evaluates the series
                // with this slot included, so it must run after the score and the flag are
                // written.
                if (!pass)
                    m_ALWC.m_TeamMatchList[btTotalRound].m_result = true;

                m_ALWC.CalcSeriesEnd();
            }
            else
            {
                // NL wild card path: the same prefill, score write and series-end check as the AL
                // branch, on m_NLWC.
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_NLWC.m_TeamMatchList.Length; i++)
                    {
                        m_NLWC.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
                        m_NLWC.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                        m_NLWC.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                    }
                }


                m_NLWC.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
                m_NLWC.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_NLWC.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                if (!pass)
                    m_NLWC.m_TeamMatchList[btTotalRound].m_result = true;
                m_NLWC.CalcSeriesEnd();
            }
        }
        else if (btRoundState == 5)
        {
            // Division series 1: the home team's division again chooses between m_ALDS1 and
            // m_NLDS1.
            if (Utility.GetDivision(btHomeTeamUID) >= LEAGUE_DIVISION.eLD_AL_WEST)
            {
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_ALDS1.m_TeamMatchList.Length; i++)
                    {
                        m_ALDS1.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION1;

                        // Same home/away pattern as GeneratePostseasonSchedule_DivisionSeries: the
                        // passed home team hosts indices 0, 1 and 4, and the passed away team
                        // hosts the rest. Pitcher rotations are not touched on this path.
                        if (i == 0 || i == 1 || i == 4)
                        {
                            m_ALDS1.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                            m_ALDS1.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                        }
                        else
                        {
                            m_ALDS1.m_TeamMatchList[i].m_homeTeam = btAwayTeamUID;
                            m_ALDS1.m_TeamMatchList[i].m_awayTeam = btHomeTeamUID;
                        }
                    }
                }
                // In division series 1, the slot's teams are also set to the teams passed for this
                // game. The division 2, league and final paths write only the stage and scores,
                // keeping the teams from the prefill or an earlier generate call.
                m_ALDS1.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION1;
                m_ALDS1.m_TeamMatchList[btTotalRound].m_homeTeam = btHomeTeamUID;
                m_ALDS1.m_TeamMatchList[btTotalRound].m_awayTeam = btAwayTeamUID;
                m_ALDS1.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_ALDS1.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                if (!pass)
                    m_ALDS1.m_TeamMatchList[btTotalRound].m_result = true;
                m_ALDS1.CalcSeriesEnd();
            }
            else
            {
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_NLDS1.m_TeamMatchList.Length; i++)
                    {
                        m_NLDS1.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION1;
                        if (i == 0 || i == 1 || i == 4)
                        {
                            m_NLDS1.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                            m_NLDS1.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                        }
                        else
                        {
                            m_NLDS1.m_TeamMatchList[i].m_homeTeam = btAwayTeamUID;
                            m_NLDS1.m_TeamMatchList[i].m_awayTeam = btHomeTeamUID;
                        }
                    }
                }

                m_NLDS1.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION1;
                m_NLDS1.m_TeamMatchList[btTotalRound].m_homeTeam = btHomeTeamUID;
                m_NLDS1.m_TeamMatchList[btTotalRound].m_awayTeam = btAwayTeamUID;
                m_NLDS1.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_NLDS1.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                if (!pass)
                    m_NLDS1.m_TeamMatchList[btTotalRound].m_result = true;
                m_NLDS1.CalcSeriesEnd();
            }
        }
        else if (btRoundState == 6)
        {
            if (Utility.GetDivision(btHomeTeamUID) >= LEAGUE_DIVISION.eLD_AL_WEST)
            {
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_ALDS2.m_TeamMatchList.Length; i++)
                    {
                        m_ALDS2.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION2;
                        if (i == 0 || i == 1 || i == 4)
                        {
                            m_ALDS2.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                            m_ALDS2.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                        }
                        else
                        {
                            m_ALDS2.m_TeamMatchList[i].m_homeTeam = btAwayTeamUID;
                            m_ALDS2.m_TeamMatchList[i].m_awayTeam = btHomeTeamUID;
                        }
                    }
                }
                // Only the stage and scores are written for this game. The teams come from the
                // prefill at game 1 or from GeneratePostseasonSchedule.
                m_ALDS2.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION2;
                m_ALDS2.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_ALDS2.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                if (!pass)
                    m_ALDS2.m_TeamMatchList[btTotalRound].m_result = true;
                m_ALDS2.CalcSeriesEnd();
            }
            else
            {
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_NLDS2.m_TeamMatchList.Length; i++)
                    {
                        m_NLDS2.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION2;
                        if (i == 0 || i == 1 || i == 4)
                        {
                            m_NLDS2.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                            m_NLDS2.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                        }
                        else
                        {
                            m_NLDS2.m_TeamMatchList[i].m_homeTeam = btAwayTeamUID;
                            m_NLDS2.m_TeamMatchList[i].m_awayTeam = btHomeTeamUID;
                        }
                    }
                }

                m_NLDS2.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION2;
                m_NLDS2.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_NLDS2.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                if (!pass)
                    m_NLDS2.m_TeamMatchList[btTotalRound].m_result = true;
                m_NLDS2.CalcSeriesEnd();
            }
        }
        else if (btRoundState == 7)
        {
            if (Utility.GetDivision(btHomeTeamUID) >= LEAGUE_DIVISION.eLD_AL_WEST)
            {
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_ALCS.m_TeamMatchList.Length; i++)
                    {
                        m_ALCS.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP;
                        // Seven-game pattern: the passed home team hosts indices 0, 1, 5 and 6,
                        // and the other team hosts indices 2 to 4.
                        if (i == 0 || i == 1 || i == 5 || i == 6)
                        {
                            m_ALCS.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                            m_ALCS.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                        }
                        else
                        {
                            m_ALCS.m_TeamMatchList[i].m_homeTeam = btAwayTeamUID;
                            m_ALCS.m_TeamMatchList[i].m_awayTeam = btHomeTeamUID;
                        }
                    }
                }
                m_ALCS.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP;
                m_ALCS.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_ALCS.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                if (!pass)
                    m_ALCS.m_TeamMatchList[btTotalRound].m_result = true;
                m_ALCS.CalcSeriesEnd();
            }
            else
            {
                if (btTotalRound == 0)
                {
                    for (int i = 0; i < m_NLCS.m_TeamMatchList.Length; i++)
                    {
                        m_NLCS.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP;
                        if (i == 0 || i == 1 || i == 5 || i == 6)
                        {
                            m_NLCS.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                            m_NLCS.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                        }
                        else
                        {
                            m_NLCS.m_TeamMatchList[i].m_homeTeam = btAwayTeamUID;
                            m_NLCS.m_TeamMatchList[i].m_awayTeam = btHomeTeamUID;
                        }
                    }
                }

                m_NLCS.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP;
                m_NLCS.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
                m_NLCS.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

                if (!pass)
                    m_NLCS.m_TeamMatchList[btTotalRound].m_result = true;
                m_NLCS.CalcSeriesEnd();
            }
        }
        else if (btRoundState == 8)
        {
            // The final is a single series, so no division check picks a league here.
            if (btTotalRound == 0)
            {
                for (int i = 0; i < m_WS.m_TeamMatchList.Length; i++)
                {
                    m_WS.m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES;
                    if (i == 0 || i == 1 || i == 5 || i == 6)
                    {
                        m_WS.m_TeamMatchList[i].m_homeTeam = btHomeTeamUID;
                        m_WS.m_TeamMatchList[i].m_awayTeam = btAwayTeamUID;
                    }
                    else
                    {
                        m_WS.m_TeamMatchList[i].m_homeTeam = btAwayTeamUID;
                        m_WS.m_TeamMatchList[i].m_awayTeam = btHomeTeamUID;
                    }
                }
            }
            // Index 0..6 must fit the seven-slot array. btTotalRound of 8 or more gives an index
            // past the end and throws.
            m_WS.m_TeamMatchList[btTotalRound].m_state = LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES;
            m_WS.m_TeamMatchList[btTotalRound].m_homeTeamScore = (byte)sHomeTeamScore;
            m_WS.m_TeamMatchList[btTotalRound].m_awayTeamScore = (byte)sAwayTeamScore;

            if (!pass)
                m_WS.m_TeamMatchList[btTotalRound].m_result = true;
            m_WS.CalcSeriesEnd();
        }
    }

    /// <summary>
    /// Returns every series' game for one one-based round of the stage that the type belongs to.
    /// For example, any division type with btRound 2 returns slot 1 of all four division series.
    /// The entries are the stored objects, so changes to them change the schedule. btRound 0
    /// throws, and an unlisted type gives an empty list.
    /// </summary>
    public List<TeamRoundInfo> GetDailyMatchList(POST_SEASON_MATCH ePoastseasonType, byte btRound)
    {
        List<TeamRoundInfo> list = new List<TeamRoundInfo>();

        switch (ePoastseasonType)
        {
            case POST_SEASON_MATCH.ePSM_AL_WC:
            case POST_SEASON_MATCH.ePSM_NL_WC:
                // Either wild card type returns both leagues' games. The wild card generator fills
                // only slot 0, so round 1 is the one whose teams are set there.
                list.Add(m_ALWC.m_TeamMatchList[btRound - 1]);
                list.Add(m_NLWC.m_TeamMatchList[btRound - 1]);
                break;
            case POST_SEASON_MATCH.ePSM_AL_DS1:
            case POST_SEASON_MATCH.ePSM_AL_DS2:
            case POST_SEASON_MATCH.ePSM_NL_DS1:
            case POST_SEASON_MATCH.ePSM_NL_DS2:
                // Division order here is AL DS2, AL DS1, NL DS1, NL DS2, which differs from the
                // order used in GetPostSeasonTeamList.
                list.Add(m_ALDS2.m_TeamMatchList[btRound - 1]);
                list.Add(m_ALDS1.m_TeamMatchList[btRound - 1]);
                list.Add(m_NLDS1.m_TeamMatchList[btRound - 1]);
                list.Add(m_NLDS2.m_TeamMatchList[btRound - 1]);
                break;
            case POST_SEASON_MATCH.ePSM_AL_CS:
            case POST_SEASON_MATCH.ePSM_NL_CS:
                list.Add(m_ALCS.m_TeamMatchList[btRound - 1]);
                list.Add(m_NLCS.m_TeamMatchList[btRound - 1]);
                break;
            case POST_SEASON_MATCH.ePSM_WS:
                list.Add(m_WS.m_TeamMatchList[btRound - 1]);
                break;
        }

        return list;
    }
    /// <summary>
    /// Finds which series of the given stage holds the team by checking its first game, then fills
    /// WinCnt and LoseCnt from that team's side. Returns false, with both counts at 0, for a stage
    /// other than division, championship or final, or when no series' first game includes the team.
    /// The wild card stage therefore always gives false.
    /// </summary>
    public bool GetSeriesRecord(LEAGUE_STATE eLeagueState, byte btTeamUID, out int WinCnt, out int LoseCnt)
    {
        WinCnt = 0;
        LoseCnt = 0;

        bool HomeTeam = false;
        byte btRound = 0;

        if (eLeagueState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION1 || eLeagueState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION2)
        {

            // Series are checked in the order AL DS1, AL DS2, NL DS1, NL DS2, and the first series
            // whose first game includes the team is used.
            if (m_ALDS1.m_TeamMatchList[0].IsTeamMatch(btTeamUID, out HomeTeam, out btRound))
            {
                // GetSeriesHomeTeamRecord reports the tally from the series home team's side. For
                // the away team the out arguments are swapped, so its wins are the home team's
                // losses: a home record of 2-1 gives the away team 1-2.
                if (HomeTeam)
                    m_ALDS1.GetSeriesHomeTeamRecord(out WinCnt, out LoseCnt);
                else
                    m_ALDS1.GetSeriesHomeTeamRecord(out LoseCnt, out WinCnt);

                return true;
            }

            if (m_ALDS2.m_TeamMatchList[0].IsTeamMatch(btTeamUID, out HomeTeam, out btRound))
            {
                if (HomeTeam)
                    m_ALDS2.GetSeriesHomeTeamRecord(out WinCnt, out LoseCnt);
                else
                    m_ALDS2.GetSeriesHomeTeamRecord(out LoseCnt, out WinCnt);
                return true;
            }

            if (m_NLDS1.m_TeamMatchList[0].IsTeamMatch(btTeamUID, out HomeTeam, out btRound))
            {
                if (HomeTeam)
                    m_NLDS1.GetSeriesHomeTeamRecord(out WinCnt, out LoseCnt);
                else
                    m_NLDS1.GetSeriesHomeTeamRecord(out LoseCnt, out WinCnt);
                return true;
            }

            if (m_NLDS2.m_TeamMatchList[0].IsTeamMatch(btTeamUID, out HomeTeam, out btRound))
            {
                if (HomeTeam)
                    m_NLDS2.GetSeriesHomeTeamRecord(out WinCnt, out LoseCnt);
                else
                    m_NLDS2.GetSeriesHomeTeamRecord(out LoseCnt, out WinCnt);
                return true;
            }
        }
        else if (eLeagueState == LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP)
        {
            // Championship stage: the AL series is checked before the NL series, with the same
            // swap for the away side.
            if (m_ALCS.m_TeamMatchList[0].IsTeamMatch(btTeamUID, out HomeTeam, out btRound))
            {
                if (HomeTeam)
                    m_ALCS.GetSeriesHomeTeamRecord(out WinCnt, out LoseCnt);
                else
                    m_ALCS.GetSeriesHomeTeamRecord(out LoseCnt, out WinCnt);
                return true;
            }

            if (m_NLCS.m_TeamMatchList[0].IsTeamMatch(btTeamUID, out HomeTeam, out btRound))
            {
                if (HomeTeam)
                    m_NLCS.GetSeriesHomeTeamRecord(out WinCnt, out LoseCnt);
                else
                    m_NLCS.GetSeriesHomeTeamRecord(out LoseCnt, out WinCnt);
                return true;
            }
        }
        else if (eLeagueState == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES)
        {
            // The final is the last candidate; a team not in its first game falls through to
            // false.
            if (m_WS.m_TeamMatchList[0].IsTeamMatch(btTeamUID, out HomeTeam, out btRound))
            {
                if (HomeTeam)
                    m_WS.GetSeriesHomeTeamRecord(out WinCnt, out LoseCnt);
                else
                    m_WS.GetSeriesHomeTeamRecord(out LoseCnt, out WinCnt);
                return true;
            }
        }
        return false;
    }
    //=====================================================================================//
    //@}
    //=====================================================================================//
    public class RemainMatchPlayer
    {
        /// <summary>
        /// Created together with each entry, so Add can be called on it at once.
        /// ApplayRemainMatchPlayer stores the card ID in record.m_PlayOrder and uses it as the
        /// lookup key.
        /// </summary>
        public PlayerRecord record = new PlayerRecord();
        /// <summary>
        /// Set from the card's team ID when the entry is created. Later merges for the same card do
        /// not update it.
        /// </summary>
        public byte TeamUID;
        public RemainMatchPlayer()
        {
        }
    }
}
