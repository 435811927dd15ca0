/*
 * Keeps the client-side state of a league season and derives from it which scene to show, which
 * postseason series is current and which schedule to read. LeagueInfo holds scalar season fields
 * plus one instance each of match info, teams, players, rank, MVP, pennant-race and postseason
 * schedules, handed out by reference through its getters. Most queries first test
 * IsLeaguePostseason and then read either the postseason schedule by play round or the
 * pennant-race schedule by total round. LeagueMatchInfo holds the current match and, when its type
 * is set, also writes the play type into the AI simulation manager. LeagueMvp keeps the match MVP
 * and a per-month MVP table that fills in lazily.
 */
using System.Collections.Generic;
public class LeagueInfo
{
    private int m_LeagueUID;
    private LEAGUE_DIVISION m_LeagueDivision;
    private LEAGUE_LEVEL m_LeagueLevel;
    private LEAGUE_STATE m_LeagueState;
    private int m_LeaguePoint;
    private byte m_LeaguePlayRound;
    private byte m_LeagueTotalRound;
    private LEAGUE_ALLSTAR_GAME m_LeagueAllStarGame;
    private byte m_LeagueLocalDataSync;

    private int m_LeagueTotalCount; 

    private LeagueMatchInfo m_LeagueMatchInfo = new LeagueMatchInfo();

    private LeagueTeam m_LeagueTeam = new LeagueTeam();

    private LeaguePlayer m_LeaguePlayer = new LeaguePlayer();

    private LeagueRank m_LeagueRank = new LeagueRank();

    private LeagueMvp m_LeagueMvp = new LeagueMvp();

    private PennantraceSchedule m_PennantraceSchedule = new PennantraceSchedule();
    private PostseasonSchedule m_PostseasonSchedule = new PostseasonSchedule();

    public SeasonAwardPlayer m_AwardPlayer = new SeasonAwardPlayer();


    /// <summary>
    /// Clears the season fields and resets every owned sub-object in place, so references obtained
    /// earlier from the getters stay valid. m_LeagueDivision, m_LeagueTotalCount and m_AwardPlayer
    /// are not touched here and keep their values.
    /// </summary>
    public void Reset()
    {
        m_LeagueUID = 0;
        m_LeaguePoint = 0;
        m_LeagueLevel = LEAGUE_LEVEL.eLL_EASY;
        m_LeagueState = LEAGUE_STATE.eLS_NONE;
        m_LeaguePlayRound = 0;
        m_LeagueTotalRound = 0;
        m_LeagueAllStarGame = LEAGUE_ALLSTAR_GAME.eLAG_NONE;
        m_LeagueLocalDataSync = 0;

        m_LeagueMatchInfo.Reset();
        m_LeagueTeam.Reset();
        m_LeaguePlayer.Reset();
        m_LeagueRank.Reset();
        m_LeagueMvp.Reset();

        m_PennantraceSchedule.Reset();
        m_PostseasonSchedule.Reset();
    }

    public void SetLeaguePoint(int nLeaguePoint)
    {
        m_LeaguePoint = nLeaguePoint;
    }

    public void SetLeagueUID(int nLeagueUID)
    {
        m_LeagueUID = nLeagueUID;
    }

    public void SetLeagueDivision(LEAGUE_DIVISION eDivision)
    {
        m_LeagueDivision = eDivision;
    }

    public void SetLeagueLevel(LEAGUE_LEVEL eLevel)
    {
        m_LeagueLevel = eLevel;
    }

    public void SetLeagueState(LEAGUE_STATE eState)
    {
        m_LeagueState = eState;
    }

    public void SetLeaguePlayRound(byte btPalyRound)
    {
        m_LeaguePlayRound = btPalyRound;
    }

    public void SetLeagueTotalRound(byte btTotalRound)
    {
        m_LeagueTotalRound = btTotalRound;
    }

    public void SetLeagueAllStarGame(LEAGUE_ALLSTAR_GAME eAllStarGame)
    {
        m_LeagueAllStarGame = eAllStarGame;
    }

    public void SetLeagueLocalDataSync(byte btSync)
    {
        m_LeagueLocalDataSync = btSync;
    }

    /// <summary>
    /// Returns the value just stored, so the call can be used inside an expression.
    /// </summary>
    public int SetLeagueTotalCount(int count)
    {
        return m_LeagueTotalCount = count;
    }

    public int GetLeagueTotalCount()
    {
        return m_LeagueTotalCount;
    }

    public int GetLeaguePoint()
    {
        return m_LeaguePoint;
    }

    public int GetLeagueUID()
    {
        return m_LeagueUID;
    }

    public LEAGUE_DIVISION GetLeagueDivision()
    {
        return m_LeagueDivision;
    }

    public LeagueMatchInfo GetMatchInfo()
    {
        return m_LeagueMatchInfo;
    }
    public LEAGUE_LEVEL GetLeagueLevel()
    {
        return m_LeagueLevel;
    }

    public LEAGUE_ALLSTAR_GAME GetLeagueAllStarGame()
    {
        return m_LeagueAllStarGame;
    }
    public LEAGUE_STATE GetLeagueState()
    {
        return m_LeagueState;
    }

    public LeagueTeam GetLeagueTeam()
    {
        return m_LeagueTeam;
    }

    public LeaguePlayer GetLeaguePlayer()
    {
        return m_LeaguePlayer;
    }

    public LeagueRank GetLeagueRank()
    {
        return m_LeagueRank;
    }

    public LeagueMvp GetLeagueMvp()
    {
        return m_LeagueMvp;
    }

    public PennantraceSchedule GetPennantraceSchedule()
    {
        return m_PennantraceSchedule;
    }

    public PostseasonSchedule GetPostseasonSchedule()
    {
        return m_PostseasonSchedule;
    }

    public byte GetLeaguePlayRound()
    {
        return m_LeaguePlayRound;
    }

    public byte GetLeagueTotalRound()
    {
        return m_LeagueTotalRound;
    }

    /// <summary>
    /// Maps division and league state to a postseason series. National League divisions give NL
    /// series and American League divisions give AL series; the world series is the same value for
    /// both. Example: eLD_AL_EAST with eLS_POSTSEASON_DIVISION2 gives ePSM_AL_DS2. Any state
    /// outside the five listed, or any other division, falls through to ePSM_NONE.
    /// </summary>
    public POST_SEASON_MATCH GetLeaguePostseasonType()
    {
        switch (m_LeagueDivision)
        {
            case LEAGUE_DIVISION.eLD_NL_WEST:
            case LEAGUE_DIVISION.eLD_NL_CENTRAL:
            case LEAGUE_DIVISION.eLD_NL_EAST:
                if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_WILDCARD) return POST_SEASON_MATCH.ePSM_NL_WC;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION1) return POST_SEASON_MATCH.ePSM_NL_DS1;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION2) return POST_SEASON_MATCH.ePSM_NL_DS2;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP) return POST_SEASON_MATCH.ePSM_NL_CS;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES) return POST_SEASON_MATCH.ePSM_WS;
                break;
            case LEAGUE_DIVISION.eLD_AL_WEST:
            case LEAGUE_DIVISION.eLD_AL_CENTRAL:
            case LEAGUE_DIVISION.eLD_AL_EAST:
                if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_WILDCARD) return POST_SEASON_MATCH.ePSM_AL_WC;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION1) return POST_SEASON_MATCH.ePSM_AL_DS1;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_DIVISION2) return POST_SEASON_MATCH.ePSM_AL_DS2;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP) return POST_SEASON_MATCH.ePSM_AL_CS;
                else if (m_LeagueState == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES) return POST_SEASON_MATCH.ePSM_WS;
                break;
        }

        return POST_SEASON_MATCH.ePSM_NONE;
    }

    /// <summary>
    /// The order of checks decides the scene. No league goes to the intro, and a match in result or
    /// end state wins over the all-star checks. For example, eLS_ALLSTAR_MATCH with match state
    /// eLMS_END gives the result scene, not AllStarScene.
    /// </summary>
    public GameScene GetLeagueGameScene()
    {
        if (GetLeagueState() == LEAGUE_STATE.eLS_NONE) return GameScene.LeagueIntroScene;
        else if (m_LeagueMatchInfo.m_LeaugeMatchState == LEAGUE_MATCH_STATE.eLMS_RESULT || m_LeagueMatchInfo.m_LeaugeMatchState == LEAGUE_MATCH_STATE.eLMS_END) return GameScene.LeagueMatchResultScene;
        else if (GetLeagueState() == LEAGUE_STATE.eLS_ALLSTAR_HRDERBY)
        {
            // The home run derby opens on its intro until HRDerbyManager reports a step other than
            // NONE, and on its lobby after that.
            if (Singlton<HRDerbyManager>.I.GetStep() == HRDerby_Basic_Step.NONE)
            {
                return GameScene.HRDerby_Intro;
            }
            return GameScene.HRDerby_Lobby;
        }
        else if (GetLeagueState() == LEAGUE_STATE.eLS_ALLSTAR_MATCH) return GameScene.AllStarScene;
        else if (GetLeagueTotalRound() >= 196) return GameScene.LeagueMatchResultScene;

        return GameScene.LeagueMainScene;
    }

    public bool IsHRDerbyGame()
    {
        return GetLeagueState() == LEAGUE_STATE.eLS_ALLSTAR_HRDERBY;
    }

    public bool IsAllStarGame()
    {
        return GetLeagueState() == LEAGUE_STATE.eLS_ALLSTAR_MATCH;
    }

    public bool IsLeagueOpen()
    {
        if (GetLeagueState() == LEAGUE_STATE.eLS_NONE) return false;

        return true;
    }

    public bool IsLeaguePostseason()
    {
        // Depends on enum order: every LEAGUE_STATE value declared at or after
        // eLS_POSTSEASON_WILDCARD counts as postseason, the world series included.
        return m_LeagueState >= LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;
    }

    /// <summary>
    /// A match counts as in progress from its start until its end is reported (play, result and
    /// end); a match that is ready to start is none.
    /// </summary>
    public bool IsLeagueMatchPlaying()
    {
        if (GetLeagueState() == LEAGUE_STATE.eLS_NONE) return false;
        if (m_LeagueMatchInfo.GetLeagueMatchState() != LEAGUE_MATCH_STATE.eLMS_NONE) return true;
        
        return false;
    }

    public bool IsLeagueMatchDoubleSpeedPlay()
    {
        return m_LeagueMatchInfo.m_LeaugeMatchDoubleSpeed;
    }

    public bool IsMyTeamMatchRound()
    {
        // In the postseason every round is treated as one the player's team plays; the
        // pennant-race schedule is asked only during the regular season.
        if (LeagueManager.LeagueInfo.IsLeaguePostseason()) return true;
        return GetPennantraceSchedule().IsMyTeamMatchRound(m_LeagueTotalRound);
    }

    public bool IsAmericanLeague()
    {
        if (m_LeagueDivision == LEAGUE_DIVISION.eLD_AL_CENTRAL) return true;
        if (m_LeagueDivision == LEAGUE_DIVISION.eLD_AL_EAST) return true;
        if (m_LeagueDivision == LEAGUE_DIVISION.eLD_AL_WEST) return true;
        return false;
    }

    public bool IsLeagueLocalDataSync()
    {
        // Any nonzero value counts as synced, not only 1.
        if (m_LeagueLocalDataSync > 0) return true;
        return false;
    }

    /// <summary>
    /// Postseason rounds are located by series and the play round within it, while regular-season
    /// rounds are located by the total round counter.
    /// </summary>
    public TeamRoundInfo GetMyTeamRoundInfo()
    {
        if (IsLeaguePostseason())
        {
            POST_SEASON_MATCH eMatch = LeagueUtility.ConvertPostseasonMatch(GetLeagueState(), GetLeagueDivision());
            return GetPostseasonSchedule().GetSeriesMatch(eMatch, m_LeaguePlayRound);
        }

        return GetPennantraceSchedule().GetMyMatchRoundInfo(m_LeagueTotalRound);
    }

    public List<TeamRoundInfo> GetDailyMatchList()
    {
        if (IsLeaguePostseason())
        {
            return GetPostseasonSchedule().GetDailyMatchList(LeagueUtility.ConvertPostseasonMatch(GetLeagueState(), GetLeagueDivision()), m_LeaguePlayRound);
        }

        return GetPennantraceSchedule().GetDailyMatchList(m_LeagueTotalRound);
    }

    /// <summary>
    /// Always reads the pennant-race schedule, even during the postseason, so the caller picks the
    /// round.
    /// </summary>
    public List<TeamRoundInfo> GetDailyMatchList(byte round)
    {
        return GetPennantraceSchedule().GetDailyMatchList(round);
    }

    public void InitWinLose()
    {
        m_LeagueTeam.InitWinLose();
    }

    /// <summary>
    /// btRoundState is compared as a raw byte with the wildcard state, so it uses the same ordering
    /// as IsLeaguePostseason. Only regular-season results update team win/loss totals; postseason
    /// results go to the series schedule alone.
    /// </summary>
    public void SetDailyMatchRecord(byte btRoundState, byte btTotalRound, byte btHomeTeamUID, byte btAwayTeamUID, short sHomeTeamScore, short sAwayTeamScore)
    {
        if (btRoundState >= (byte)LEAGUE_STATE.eLS_POSTSEASON_WILDCARD)
        {
            GetPostseasonSchedule().SetDailyRecord(btRoundState, btTotalRound, btHomeTeamUID, btAwayTeamUID, sHomeTeamScore, sAwayTeamScore);
        }
        else
        {
            GetPennantraceSchedule().SetDailyRecord(btRoundState, btTotalRound, btHomeTeamUID, btAwayTeamUID, sHomeTeamScore, sAwayTeamScore);
            m_LeagueTeam.ReceiveTeamWinLose(btHomeTeamUID, btAwayTeamUID, sHomeTeamScore, sAwayTeamScore);
        }
    }

    /// <summary>
    /// In the postseason the win and loss values are the player's team series record for the
    /// current state, and rank stays 0. Otherwise all three come from the team's season result.
    /// </summary>
    public void GetMyTeamResultInfo(out int win, out int lose, out int rank)
    {
        rank = 0;

        if(LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            GetPostseasonSchedule().GetSeriesRecord(LeagueManager.LeagueInfo.GetLeagueState(), GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out win, out lose);
            return;
        }

        TeamResult result = GetLeagueTeam().GetTeamInfo(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
    
        win = result._WIN;
        lose = result._LOSE;
        rank = result.m_CurrDivisionRank;
    }

    /// <summary>
    /// Always false in the postseason and for any day whose month value is 3; other days return the
    /// daily schedule's own last-round flag.
    /// </summary>
    public bool IsMonthlyLastRound()
    {
        if (IsLeaguePostseason()) return false;

        DailyScheduleInfo daily = GetPennantraceSchedule().GetDailySchedule(GetLeagueTotalRound());
        if(daily.m_Month != 3)
        {
            if (daily.IsMonthlyLastRound()) return true;
        }

        return false;
    }

    /// <summary>
    /// Reads both rotation values from the round returned by GetMyTeamRoundInfo, so it follows the
    /// same postseason or regular-season choice.
    /// </summary>
    public void GetPitcherRot(out int howme, out int away)
    {
        howme = 0;
        away = 0;

        TeamRoundInfo info = GetMyTeamRoundInfo();
        howme = info.m_homeTeamPitcherRot;
        away = info.m_awayTeamPitcherRot;  
    }
}

/// <summary>
/// Holds the current league match. Reset sets the state to eLMS_READY and the type to hand play
/// over nine innings.
/// </summary>
public class LeagueMatchInfo
{
    public int m_LeagueMatchUID;
    public LEAGUE_MATCH_STATE m_LeaugeMatchState;
    public LEAGUE_MATCH_TYPE m_LeaugeMatchType = LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9;
    public bool m_LeaugeMatchDoubleSpeed;
    private bool m_bMatchReset;

    public void Reset()
    {
        m_LeagueMatchUID = 0;
        m_LeaugeMatchState = LEAGUE_MATCH_STATE.eLMS_READY;
        m_LeaugeMatchType = LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9;
        m_LeaugeMatchDoubleSpeed = false;
        m_bMatchReset = false;
    }

    public int GetLeagueMatchUID()
    {
        return m_LeagueMatchUID;
    }

    public LEAGUE_MATCH_TYPE GetLeagueMatchType()
    {
        return m_LeaugeMatchType;
    }

    public LEAGUE_MATCH_STATE GetLeagueMatchState()
    {
        return m_LeaugeMatchState;
    }

    public void SetLeagueMatchUID(int nMatchUID)
    {
        m_LeagueMatchUID = nMatchUID;
    }

    public void SetLeagueMatchState(LEAGUE_MATCH_STATE eMatchState)
    {
        m_LeaugeMatchState = eMatchState;
    }

    /// <summary>
    /// Stores the type and also sets the play type of the shared AI simulation manager. Hand-play
    /// types of any length map to eGPT_ALL, and the three AI types map to attack, chance or AI
    /// play. Any other type changes only the stored value, leaving the manager's previous play type
    /// in place.
    /// </summary>
    public void SetLeagueMatchType(LEAGUE_MATCH_TYPE eMatchType)
    {
        m_LeaugeMatchType = eMatchType;

        switch (eMatchType)
        {
            case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3:
            case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6:
            case LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9:
                GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
                break;
            case LEAGUE_MATCH_TYPE.eLMT_AI_ATTACK:
                GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ATTACK;
                break;
            case LEAGUE_MATCH_TYPE.eLMT_AI_CHANCE:
                GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_CHANCE;
                break;
            case LEAGUE_MATCH_TYPE.eLMT_AI_NORMAL:
                GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_AI;
                break;
        }
    }

    public void SetLeagueMatchDoubleSpeedPlay(bool bDoubleSpeed)
    {
        m_LeaugeMatchDoubleSpeed = bDoubleSpeed;
    }

    public void SetLeagueMatchReset(bool bMatchReset)
    {
        m_bMatchReset = bMatchReset;
    }

    public bool IsBroadcastMode()
    {
        return IsBroadcastMode(m_LeaugeMatchType);
    }

    /// <summary>
    /// Every match type except the three hand-play types counts as broadcast mode, so a new
    /// LEAGUE_MATCH_TYPE value would be treated as broadcast unless it is added here.
    /// </summary>
    public bool IsBroadcastMode(LEAGUE_MATCH_TYPE eMatchType)
    {
        if(eMatchType == LEAGUE_MATCH_TYPE.eLMT_HANDPLAY3
            || eMatchType == LEAGUE_MATCH_TYPE.eLMT_HANDPLAY6
            || eMatchType == LEAGUE_MATCH_TYPE.eLMT_HANDPLAY9)
        {
            return false;
        }

        return true;
    }

    public bool IsLeagueMatchReset()
    {
        return m_bMatchReset;
    }
}

/// <summary>
/// Keeps the MVP of the last match and one MVP entry per month, keyed by month byte.
/// </summary>
public class LeagueMvp
{
    private PlayerCard m_MacthMVP = new PlayerCard();
    private Dictionary<byte, MonthlyMvpPlayer> m_MonthlyMvp = new Dictionary<byte, MonthlyMvpPlayer>();

    /// <summary>
    /// Re-initialises the monthly entries but keeps their keys, so months already added stay in the
    /// table after a reset.
    /// </summary>
    public void Reset()
    {
        m_MacthMVP.Init();
        foreach (KeyValuePair<byte, MonthlyMvpPlayer> item in m_MonthlyMvp)
        {
            item.Value.Init();
        }
    }

    /// <summary>
    /// Copies card data and record into the owned card instead of keeping the passed reference, so
    /// later changes to MvpPlayer do not show through GetMatchMvp.
    /// </summary>
    public void SetMatchMvp(PlayerCard MvpPlayer)
    {
        m_MacthMVP.SetCardInfo(MvpPlayer);
        m_MacthMVP.SetCopyRecord(MvpPlayer);
    }

    public void SetMonthlyMvp(byte btMonth, uint uiPlayerCardUID, byte btTeamUID, int nGP)
    {
        MonthlyMvpPlayer monthlyMvp = GetMonthlyMvp(btMonth);
        monthlyMvp.SetMvpInfo(uiPlayerCardUID, btTeamUID, nGP);
    }

    public Dictionary<byte, MonthlyMvpPlayer> GetMonthlyMvpList()
    {
        return m_MonthlyMvp;
    }

    /// <summary>
    /// Creates and stores an empty entry the first time a month is asked for, so this never returns
    /// null and a read-only lookup still grows the table.
    /// </summary>
    public MonthlyMvpPlayer GetMonthlyMvp(byte btMonth)
    {
        if(!m_MonthlyMvp.ContainsKey(btMonth))
        {
            MonthlyMvpPlayer mvp = new MonthlyMvpPlayer();
            m_MonthlyMvp.Add(btMonth, mvp);
        }
        return m_MonthlyMvp[btMonth];
    }

    public PlayerCard GetMatchMvp()
    {
        return m_MacthMVP;
    }

    /// <summary>
    /// A card ID of 0 or less means no match MVP is set, in which case no team matches.
    /// </summary>
    public bool IsTeamMatchMvpBelong(byte btTeamUID)
    {
        if (m_MacthMVP.GetCardID() > 0) return m_MacthMVP.GetTeamID() == btTeamUID;
        return false;
    }
};
