/*
 * Describes league games and how they are grouped: a TeamRoundInfo is one game, DailyScheduleInfo
 * holds a round's games, MonthlyScheduleInfo maps rounds to days, and PostseasonScheduleInfo holds
 * a fixed-length series. A series records results through m_result and the two scores.
 * CalcSeriesEnd derives the winner from those values after games are played.
 */
using System.Collections.Generic;

public class TeamRoundInfo 
{
    public byte m_homeTeam;
    public byte m_awayTeam;
    public byte m_homeTeamPitcherRot;
    public byte m_awayTeamPitcherRot;
    public bool m_DH;
    public uint m_winPitcher;
    public uint m_losePitcher;
    public uint m_savePitcher;
    public bool m_result;
    public byte m_homeTeamScore;
    public byte m_awayTeamScore;

    /// <summary>
    /// Defaults to the pennant race, and Init restores that value. Postseason games must therefore
    /// have their state reapplied after Init, as PostseasonScheduleInfo.Reset does.
    /// </summary>
    public LEAGUE_STATE	m_state				= LEAGUE_STATE.eLS_PENNANTRACE;
    
    public TeamRoundInfo()
    {
    }

    public void Init()
    {
        m_state             = LEAGUE_STATE.eLS_PENNANTRACE;
        m_homeTeam          = 0;
        m_awayTeam          = 0;
        m_homeTeamPitcherRot= 0;
        m_awayTeamPitcherRot= 0;
        m_DH                = false;
        m_result            = false;
        m_homeTeamScore     = 0;
        m_awayTeamScore     = 0;
        m_winPitcher        = 0;
        m_losePitcher       = 0;
        m_savePitcher       = 0;       
    }

    /// <summary>
    /// The home side is checked first. Example: with home 3 and away 7, asking for 7 returns true
    /// with IsHomeMatch false and btOtherTeamUID 3. A team in neither slot gets false, with 0 in
    /// both outs.
    /// </summary>
    public bool IsTeamMatch(byte btTeamUID, out bool IsHomeMatch, out byte btOtherTeamUID)
    {
        IsHomeMatch = false;
        btOtherTeamUID = 0;

        if (btTeamUID == m_homeTeam) { IsHomeMatch = true; btOtherTeamUID = m_awayTeam; return true; }
        if (btTeamUID == m_awayTeam) { IsHomeMatch = false; btOtherTeamUID = m_homeTeam; return true; }

        return false;
    }
}

public class MonthlyScheduleInfo
{
    public byte m_Month;
    // Key - Round
    public Dictionary<byte, DailyScheduleInfo> m_DailyScheduleInfo = new Dictionary<byte, DailyScheduleInfo>();

    public MonthlyScheduleInfo() { }
}

/// <summary>
/// The byte flags count as set when above 0; IsMatchScheduleRound instead depends on whether any
/// games are listed.
/// </summary>
public class DailyScheduleInfo
{
    public byte m_Round;
    public byte m_Month;
    public byte m_Day;
    public byte m_MyMatch;
    public byte m_MonthlyLastRound;
    public byte m_LeagueLastRound;
    public byte m_AllstarGameRound;
    public List<TeamRoundInfo> m_TeamMatchList = new List<TeamRoundInfo>();

    public DailyScheduleInfo() { }

    public bool IsLeagueLastRound() { return m_LeagueLastRound > 0 ? true : false; }
    public bool IsMonthlyLastRound() { return m_MonthlyLastRound > 0 ? true : false; }
    public bool IsMyTeamMatchRound() { return m_MyMatch > 0 ? true : false; }
    public bool IsMatchScheduleRound() { return m_TeamMatchList.Count > 0 ? true : false; }
    public bool IsAllstarGameRound() { return m_AllstarGameRound > 0 ? true : false; }
    public List<TeamRoundInfo> GetDailyMatchList() { return m_TeamMatchList; }
}

public class PostseasonScheduleInfo
{
    public POST_SEASON_MATCH m_SeriesType;
    public byte m_WinnerTeamUID;
    public TeamRoundInfo[] m_TeamMatchList;

    /// <summary>
    /// Creates nMatchCount games and stamps each with the state for the series type. AL and NL
    /// series of the same stage share a state, while DS1 and DS2 get separate division states. A
    /// type not listed leaves the pennant race default.
    /// </summary>
    public PostseasonScheduleInfo(int nMatchCount, POST_SEASON_MATCH ePostseasonType)
    {
        m_SeriesType = ePostseasonType;
        m_WinnerTeamUID = 0;
        m_TeamMatchList = new TeamRoundInfo[nMatchCount];
        for (int i = 0; i < nMatchCount; i++ )
        {
            m_TeamMatchList[i] = new TeamRoundInfo();

            switch(ePostseasonType)
            {
                case POST_SEASON_MATCH.ePSM_AL_WC:     m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;          break;
                case POST_SEASON_MATCH.ePSM_NL_WC:     m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WILDCARD;          break;

                case POST_SEASON_MATCH.ePSM_AL_DS1:    m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION1;         break;
                case POST_SEASON_MATCH.ePSM_AL_DS2:    m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION2;         break;
                case POST_SEASON_MATCH.ePSM_NL_DS1:    m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION1;         break;
                case POST_SEASON_MATCH.ePSM_NL_DS2:    m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_DIVISION2;         break;

                case POST_SEASON_MATCH.ePSM_AL_CS:     m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP;      break;
                case POST_SEASON_MATCH.ePSM_NL_CS:     m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP;      break;

                case POST_SEASON_MATCH.ePSM_WS:        m_TeamMatchList[i].m_state = LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES;       break;
            }
        }
    }

    /// <summary>
    /// Saves each game's state around Init, which would otherwise reset it to the pennant race, and
    /// clears the winner.
    /// </summary>
    public void Reset()
    {
        m_WinnerTeamUID = 0;
        for (int i = 0; i < m_TeamMatchList.Length; i++)
        {
            LEAGUE_STATE eState = m_TeamMatchList[i].m_state;
            m_TeamMatchList[i].Init();
            m_TeamMatchList[i].m_state = eState;
        }
    }

    /// <summary>
    /// A side wins once its count exceeds half the series length under integer division: 7 games
    /// gives 7/2 = 3, so 4 wins are needed; 5 games need 3, and a single game needs 1. The winner
    /// is reset to 0 first, so an undecided series reports 0. The home side is checked first.
    /// </summary>
    public void CalcSeriesEnd()
    {
        //시리즈가 끝났는지 확인

        int homeTeamWinCnt;
        int awayTeamWinCnt;
        GetSeriesHomeTeamRecord(out homeTeamWinCnt, out awayTeamWinCnt);              

        m_WinnerTeamUID = 0;
        if (m_TeamMatchList.Length / 2 < homeTeamWinCnt)
        {
            m_WinnerTeamUID = m_TeamMatchList[0].m_homeTeam;
        }
        else if (m_TeamMatchList.Length / 2 < awayTeamWinCnt)
        {
            m_WinnerTeamUID = m_TeamMatchList[0].m_awayTeam;
        }
    }

    /// <summary>
    /// Only games with m_result set are counted, and ties count for neither side. The team hosting
    /// game 0 stays the home side for the whole series: in a game it plays away, an away score of 5
    /// to 3 adds to homeWinCnt. The list needs at least one game.
    /// </summary>
    public void GetSeriesHomeTeamRecord(out int homeWinCnt, out int awayWinCnt)
    {
        homeWinCnt = 0;
        awayWinCnt = 0;

        byte fixedHomeTeamUID = m_TeamMatchList[0].m_homeTeam;
        for (int i = 0; i < m_TeamMatchList.Length; i++)
        {
            if (m_TeamMatchList[i].m_result == true)
            {
                //시리지 홈팀 고정 승리수 계산
                if (fixedHomeTeamUID == m_TeamMatchList[i].m_homeTeam)
                {
                    if (m_TeamMatchList[i].m_homeTeamScore > m_TeamMatchList[i].m_awayTeamScore)
                        homeWinCnt++;
                    else if (m_TeamMatchList[i].m_homeTeamScore < m_TeamMatchList[i].m_awayTeamScore)
                        awayWinCnt++;
                }                
                else
                {
                    if (m_TeamMatchList[i].m_awayTeamScore > m_TeamMatchList[i].m_homeTeamScore)
                        homeWinCnt++;
                    else if (m_TeamMatchList[i].m_awayTeamScore < m_TeamMatchList[i].m_homeTeamScore)
                        awayWinCnt++;
                }
            }
        }        
    }
}
