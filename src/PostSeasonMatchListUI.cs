/*
 * Builds the postseason bracket once and then only shows or hides it. SetPostSeason reads all nine
 * series from the league's postseason schedule and hands each one's teams and winner to the
 * matching PostSeasonMatchListItem. It then sets the champion icon and the stage logo.
 * SetPostSeasonSeries orders the teams so the winner of the feeding series sits in the first slot,
 * and picks line sprites per league. One my-team mark is passed from slot to slot, so it ends on
 * the last drawn series with the player's team, or on the champion slot.
 */
using UnityEngine;

public class PostSeasonMatchListUI : MonoBehaviour
{
    public UISprite m_ChampionTeam;
    public UISprite m_PostSeasonLogo;
    public GameObject m_MyTeamMark;
    /// <summary>
    /// Read once in Awake; compared with team IDs to place the my-team mark.
    /// </summary>
    private uint            m_MyTeamID;
    private bool m_bInit = false;

    /// <summary>
    /// Indexed by series enum value minus one, so the slot order must follow POST_SEASON_MATCH.
    /// </summary>
    public PostSeasonMatchListItem[] m_PtSMatchItem = new PostSeasonMatchListItem[10]; 


    void Awake()
    {
        // The mark stays hidden until a series slot or the champion icon places it.
        m_MyTeamMark.SetActive(false);

        m_MyTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
    }


    /* public - Operation            */

    public void OnEnter()
    {
        // The bracket is built only on the first entry; coming back to the tree view later shows
        // the same data without reading the schedule again.
        if (!m_bInit)
        {   
            SetPostSeason();
            m_bInit = true;
        }

        gameObject.SetActive(true);
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }
    
    public void SetPostSeason()
    {
        // Each series reads its feeding winner from the schedule, not from the items, so this call
        // order only decides where the my-team mark ends up.
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_WC, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_AL_WC, 1));
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_DS1, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_AL_DS1, 1));
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_DS2, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_AL_DS2, 1));
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_AL_CS, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_AL_CS, 1));

        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_WC, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_NL_WC, 1));
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_DS1, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_NL_DS1, 1));
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_DS2, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_NL_DS2, 1));
        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_NL_CS, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_NL_CS, 1));

        SetPostSeasonSeries(POST_SEASON_MATCH.ePSM_WS, LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatch(POST_SEASON_MATCH.ePSM_WS, 1));

        // A zero winner hides the champion icon.
        SetChampionTeam(LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_WS).m_WinnerTeamUID);

        // The logo uses the current league state, while the result popups use the stage the league
        // ended in.
        POST_SEASON_MATCH type = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
        m_PostSeasonLogo.spriteName = Utility.GetPSSeriesIcon(type);
    }

    private void SetPostSeasonSeries(POST_SEASON_MATCH type, TeamRoundInfo info)
    {
        PostseasonScheduleInfo pInfo = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(type);
        // A null round or a zero team ID means the series has no matchup yet, and its item keeps
        // the look Awake gave it.
        if (info != null)
        {
            if (info.m_homeTeam == 0 || info.m_awayTeam == 0)
                return;
            switch (type)
            {   
                case POST_SEASON_MATCH.ePSM_AL_WC:
                    // AL items pass the line sprites as over1 then over2; NL items pass them
                    // reversed.
                    m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over1", "post_06_over2");
                    break;
                case POST_SEASON_MATCH.ePSM_AL_DS2:
                    m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over1", "post_06_over2");
                    break;
                case POST_SEASON_MATCH.ePSM_AL_DS1:
                    PostseasonScheduleInfo infodqw1 = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_WC);
                    // Puts the wild card winner in Team1 whichever side it has in the schedule.
                    // Example: home 5, away 9, wild card winner 9, so SetData receives 9 then 5.
                    if (infodqw1.m_WinnerTeamUID == info.m_homeTeam)
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over1", "post_06_over2");
                    }
                    else
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_awayTeam, info.m_homeTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over1", "post_06_over2");
                    }
                    break;
                case POST_SEASON_MATCH.ePSM_AL_CS:
                    // Same ordering rule, with the DS1 winner placed in Team1 for the championship
                    // series.
                    PostseasonScheduleInfo infodqw2 = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_AL_DS1);
                    if (infodqw2.m_WinnerTeamUID == info.m_homeTeam)
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_07_over1", "post_07_over2");
                    }
                    else
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_awayTeam, info.m_homeTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_07_over1", "post_07_over2");
                    }
                    break;
                case POST_SEASON_MATCH.ePSM_NL_WC:
                    m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over2", "post_06_over1");
                    break;
                case POST_SEASON_MATCH.ePSM_NL_DS2:
                    m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over2", "post_06_over1");
                    break;
                case POST_SEASON_MATCH.ePSM_NL_DS1:
                    PostseasonScheduleInfo infodsa = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_WC);
                    if (infodsa.m_WinnerTeamUID == info.m_homeTeam)
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over2", "post_06_over1");
                    }
                    else
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_awayTeam, info.m_homeTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_06_over2", "post_06_over1");
                    }
                    break;
                case POST_SEASON_MATCH.ePSM_NL_CS:
                    PostseasonScheduleInfo infodsaa = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries(POST_SEASON_MATCH.ePSM_NL_DS1);
                    if(infodsaa.m_WinnerTeamUID == info.m_homeTeam)
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_07_over2", "post_07_over1");
                    }
                    else
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_awayTeam, info.m_homeTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, "post_07_over2", "post_07_over1");
                    }
                    break;
                case POST_SEASON_MATCH.ePSM_WS:
                    // Team1 is the away team when the all-star result is an AL win, otherwise the
                    // home team; the final gets empty line names.
                    if (LeagueManager.LeagueInfo.GetLeagueAllStarGame() == LEAGUE_ALLSTAR_GAME.eLAG_AL_WIN)
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_awayTeam, info.m_homeTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, string.Empty, string.Empty);
                    }
                    else
                    {
                        m_PtSMatchItem[(int)type - 1].SetData(info.m_homeTeam, info.m_awayTeam, (int)m_MyTeamID, m_MyTeamMark, pInfo.m_WinnerTeamUID, string.Empty, string.Empty);
                    }
                    break;
            }
        }
    }

    private void SetChampionTeam(byte teamUID)
    {
        // Zero means the World Series has no winner yet.
        if (teamUID != 0)
        {
            m_ChampionTeam.spriteName = TeamIDTBL.GetIcon(teamUID, TEAM_ICON.SIZE_64x64);
            
            m_ChampionTeam.gameObject.SetActive(true);

            if (teamUID == m_MyTeamID)
            {
                // GameObject.Find searches the scene by name and finds only active objects;
                // because this runs after every series, the champion slot wins over any earlier
                // slot.
                SetMyTeamMarkPos(GameObject.Find("ChampionTeam_back").transform);
            }
        }
        else
        {
            m_ChampionTeam.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same placement as the item's version: scale one, 4 units above the new parent's origin.
    /// </summary>
    private void SetMyTeamMarkPos(Transform root)
    {
        if (!m_MyTeamMark.activeSelf)
            m_MyTeamMark.SetActive(true);

        m_MyTeamMark.transform.parent = root;
        m_MyTeamMark.transform.localScale = Vector3.one;
        Vector3 vPos = Vector3.zero;
        vPos.y += 4;
        m_MyTeamMark.transform.localPosition = vPos;
    }
}
