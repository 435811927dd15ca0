/*
 * Keeps one TeamResult per league team, keyed by team UID, and tracks each team's wins and losses.
 * GenerateLeagueTeamdata rebuilds the map from the team ID table, so it must run before any
 * lookups. ReceiveTeamWinLose adds one game's result, and InitWinLose zeroes all counts.
 * RollbackTeamResult undoes the stored schedule results and then saves the team data.
 */
using System.Collections.Generic;

public class LeagueTeam
{
    public Dictionary<byte, TeamResult> m_TeamList = new Dictionary<byte, TeamResult>();

    public LeagueTeam()
    {
    }

    public void Reset()
    {
        if (m_TeamList != null)
        {
            m_TeamList.Clear();
        }
    }

    public bool GenerateLeagueTeamdata()
    {
        Reset();
        if (m_TeamList == null)
        {
            m_TeamList = new Dictionary<byte, TeamResult>();
        }

        TeamIDTBL teamIDTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        foreach (var iter in teamIDTBL.GetTBL())
        {
            TeamResult destValue = null;
            // Presence is tested with the table key, but the entry is stored under the row's
            // m_UID. The two need to agree, or a repeated m_UID reaches Add and throws.
            if (m_TeamList.TryGetValue(iter.Key, out destValue) == false)
            {
                TeamResult newTeam = new TeamResult();
                newTeam.m_teamUID = iter.Value.m_UID;
                newTeam.m_Division = (LEAGUE_DIVISION)iter.Value.m_Division;
                m_TeamList.Add(newTeam.m_teamUID, newTeam);
            }
        }
        return true;
    }


    public Dictionary<byte, TeamResult> GetTeamInfoList()
    {
        return m_TeamList;
    }

    public TeamResult GetTeamInfo(byte btTeamUID)
    {
        TeamResult destValue = null;
        if (m_TeamList.TryGetValue(btTeamUID, out destValue) == true)
        {
            return destValue;
        }
        return null;
    }

    public void InitWinLose()
    {
        foreach (var iter in m_TeamList)
        {
            iter.Value._WIN = 0;
            iter.Value._LOSE = 0;
        }
    }

    /// <summary>
    /// Ties change nothing. A UID of 0 is skipped; any other UID must already be in m_TeamList,
    /// because GetTeamInfo's null result is used directly. Example: home 5, away 3 adds a loss to
    /// the away team and a win to the home team.
    /// </summary>
    public void ReceiveTeamWinLose(byte btHomeTeamUID, byte btAwayTeamUID, short sHomeTeamScore, short sAwayTeamScore)
    {
        if (sHomeTeamScore > sAwayTeamScore)
        {
            if ((int)0 < btAwayTeamUID)
                GetTeamInfo(btAwayTeamUID)._LOSE++;

            if ((int)0 < btHomeTeamUID)
                GetTeamInfo(btHomeTeamUID)._WIN++;
        }
        else if (sHomeTeamScore < sAwayTeamScore)
        {
            if ((int)0 < btHomeTeamUID)
                GetTeamInfo(btHomeTeamUID)._LOSE++;

            if ((int)0 < btAwayTeamUID)
                GetTeamInfo(btAwayTeamUID)._WIN++;
        }
    }

    //정규리그 팀 결과만 롤백.. 이미 끝난정규리그는 이미 승패에 반영된 어웨이 홈팀 승패 빼줌
    public void RollbackTeamResult()
    {
        // Takes the match list for the last league round from the pennant race schedule. A null
        // list skips straight to the save.
        List<TeamRoundInfo> allMatchesList = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailyMatchList(LeagueManager.LeagueInfo.GetLeagueTotalRound());
        if (allMatchesList != null)
        {
            foreach (TeamRoundInfo iter in allMatchesList)
            {
                //Away
                TeamResult teamResult = GetTeamInfo(iter.m_awayTeam);
                if (iter.m_awayTeamScore > iter.m_homeTeamScore)
                {
                    teamResult._WIN--;
                }
                else if (iter.m_awayTeamScore < iter.m_homeTeamScore)
                {
                    teamResult._LOSE--;
                }

                //Home
                teamResult = GetTeamInfo(iter.m_homeTeam);
                if (iter.m_awayTeamScore > iter.m_homeTeamScore)
                {
                    teamResult._LOSE--;
                }
                else if (iter.m_awayTeamScore < iter.m_homeTeamScore)
                {
                    teamResult._WIN--;
                }

                // Scores are zeroed only after both teams' counts were adjusted, because the
                // win/loss decision reads them. Clearing m_result marks the game as unplayed.
                iter.m_result = false;
                iter.m_awayTeamScore = 0;
                iter.m_homeTeamScore = 0;
            }
        }

        GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueTeamDataDB.WriteData();
    }
}
