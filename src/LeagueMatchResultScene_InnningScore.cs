/*
 * Drives the inning scoreboard on the match result screen: team labels, runs, hits and BB counts
 * per side, one grid cell per inning, and the winning, losing and save pitchers. It is a plain
 * object rather than a component and finds its UI by global object names in AttachUI. AttachUI
 * must run before SetData or ShowUI, since every UI field starts null. SetData reads the
 * simulation manager's two teams, fills the totals, rebuilds the inning grid through ClearLIst and
 * AddInningScore, and picks pitchers by which side scored more. RepositionList then lays out the
 * grid.
 */
using UnityEngine;

public class LeagueMatchResultScene_InnningScore 
{
    private GameObject m_Group;
    private UIScrollView m_ScrollPanel;
    private GameObject m_ScrollGrid;

    private InningScoreItem m_TeamName;
    private InningScoreItem m_Run;
    private InningScoreItem m_Hit;
    private InningScoreItem m_Ball;

    private UILabel m_WinningPitcherName;
    private UILabel m_LosingPitcherName;
    private UILabel m_SavePitcherName;

    /// <summary>
    /// Captured in AttachUI from the panel's local position at attach time.
    /// </summary>
    private Vector3 m_ScrollPanelOriPos = Vector3.zero;

    public void AttachUI()
    {
        m_Group = GameObject.Find("InningScoreGroup");
        m_ScrollPanel = GameObject.Find("InningScorePanel").GetComponent<UIScrollView>();
        m_ScrollPanelOriPos = m_ScrollPanel.transform.localPosition;
        // Grid is found as a direct child named Grid of the panel, not by a global search.
        m_ScrollGrid = m_ScrollPanel.transform.FindChild("Grid").gameObject;

        GameObject item = GameObject.Find("InningName");
        m_TeamName = new InningScoreItem();
        m_TeamName.Attach(item);

        item = GameObject.Find("Run");
        m_Run = new InningScoreItem();
        m_Run.Attach(item);

        item = GameObject.Find("Hit");
        m_Hit = new InningScoreItem();
        m_Hit.Attach(item);

        item = GameObject.Find("Ball");
        m_Ball = new InningScoreItem();
        m_Ball.Attach(item);

        m_WinningPitcherName = GameObject.Find("WinningPitcherName").GetComponent<UILabel>();
        m_LosingPitcherName = GameObject.Find("LosingPitcherName").GetComponent<UILabel>();
        m_SavePitcherName = GameObject.Find("SavePitcherName").GetComponent<UILabel>();
    }

    public void SetData(AISimulationManager simul)
    {
        // All-star games show two fixed league title strings ordered by which league is home.
        // Other games show each team's initial, looked up from its UID.
        if (LeagueManager.LeagueInfo.IsAllStarGame())
        {
            if (Singlton<AllStarManager>.I.bALHome)
            {
                SetTeamName(BCommonStringTBL.GetStringG(1008010), BCommonStringTBL.GetStringG(1008011));
            }
            else
            {
                SetTeamName(BCommonStringTBL.GetStringG(1008011), BCommonStringTBL.GetStringG(1008010));
            }
        }
        else
        {
            SetTeamName(TeamIDTBL.GetInitial(simul.m_Team[(int)TEAM.HOME].m_UID), TeamIDTBL.GetInitial(simul.m_Team[(int)TEAM.AWAY].m_UID));
        }        
        // Every Set method takes home first and away second, matching the simulation team indices.
        SetRun(simul.m_Team[(int)TEAM.HOME].m_Score, simul.m_Team[(int)TEAM.AWAY].m_Score);
        SetHit(simul.m_Team[(int)TEAM.HOME].m_HCount, simul.m_Team[(int)TEAM.AWAY].m_HCount);
        SetBall(simul.m_Team[(int)TEAM.HOME].m_BBCount, simul.m_Team[(int)TEAM.AWAY].m_BBCount);
        
        // Old inning cells are removed first, so running SetData again does not stack cells.
        ClearLIst();

        // One cell is built per inning in m_Inning, titled from 1. For 9 innings, i runs 0 to 8
        // and the titles read 1 to 9.
        for (int i = 0; i < simul.m_Inning; ++i)
        {
            // Only the last inning can show X. When home leads overall and scored 0 in that
            // inning, its cell reads X, as a scoreboard marks an unplayed home half. For example,
            // home 3-2 with 0 in the 9th gives X, while a deciding run in the 9th shows 1.
            if (i + 1 == simul.m_Inning)
            {
                bool noX = false;
                if (simul.m_Team[(int)TEAM.HOME].m_Score > simul.m_Team[(int)TEAM.AWAY].m_Score && simul.m_Team[(int)TEAM.HOME].GetInningScore(i) == 0)
                {                    
                    noX = true;
                }

                if (noX)
                {
                    AddInningScore(i + 1, "X", simul.m_Team[(int)TEAM.AWAY].GetInningScore(i).ToString());
                }
                else
                {
                    AddInningScore(i + 1, simul.m_Team[(int)TEAM.HOME].GetInningScore(i).ToString(), simul.m_Team[(int)TEAM.AWAY].GetInningScore(i).ToString());
                }
            }
            else
            {
                AddInningScore(i + 1, simul.m_Team[(int)TEAM.HOME].GetInningScore(i).ToString(), simul.m_Team[(int)TEAM.AWAY].GetInningScore(i).ToString());
            }
        }

        // A tie falls into the else branch and credits the away side with the win and save.
        if (simul.m_Team[(int)TEAM.HOME].m_Score > simul.m_Team[(int)TEAM.AWAY].m_Score)
        {
            // GetRecordPlayer may return null here, and each setter turns null into an empty
            // label.
            SetWinningPitcher(simul.m_Team[(int)TEAM.HOME].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            SetSavePitcher(simul.m_Team[(int)TEAM.HOME].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            SetLosingPitcher(simul.m_Team[(int)TEAM.AWAY].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }
        else
        {
            SetWinningPitcher(simul.m_Team[(int)TEAM.AWAY].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            SetSavePitcher(simul.m_Team[(int)TEAM.AWAY].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            SetLosingPitcher(simul.m_Team[(int)TEAM.HOME].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }

        RepositionList();
    }

    public void ShowUI(bool show)
    {
        m_Group.SetActive(show);
    }

    public void SetTeamName(string home, string away)
    {
        m_TeamName.m_Home.text = home;
        m_TeamName.m_Away.text = away;
    }

    public void SetRun(int home, int away)
    {
        m_Run.m_Home.text = home.ToString();
        m_Run.m_Away.text = away.ToString();
    }

    public void SetHit(int home, int away)
    {
        m_Hit.m_Home.text = home.ToString();
        m_Hit.m_Away.text = away.ToString();
    }

    public void SetBall(int home, int away)
    {
        m_Ball.m_Home.text = home.ToString();
        m_Ball.m_Away.text = away.ToString();
    }

    public void AddInningScore(int inning, string home, string away)
    {
        GameObject time = GameObject.Instantiate(Resources.Load("UI/MLB/InningScoreItem")) as GameObject;
        // The inning number is appended to the instance name, giving each cell a distinct name.
        time.name += inning;
        time.transform.parent = m_ScrollGrid.transform;
        time.transform.localScale = Vector3.one;

        time.transform.FindChild("Title").GetComponent<UILabel>().text = inning.ToString();
        time.transform.FindChild("Home").GetComponent<UILabel>().text = home;
        time.transform.FindChild("Away").GetComponent<UILabel>().text = away;
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so DetachChildren removes the cells from the
    /// grid at once and Reposition sees only the new ones.
    /// </summary>
    public void ClearLIst()
    {
        for (int i = 0; i < m_ScrollGrid.transform.childCount; ++i)
        {
            GameObject.Destroy(m_ScrollGrid.transform.GetChild(i).gameObject);
        }
        m_ScrollGrid.transform.DetachChildren();     
    }

    public void RepositionList()
    {
        m_ScrollGrid.GetComponent<UIGrid>().Reposition();
        m_ScrollPanel.ResetPosition();
        // After the reset, the drag amount is set to 0 horizontally and 1 vertically, without
        // updating scrollbars.
        m_ScrollPanel.SetDragAmount(0, 1, false);
    }

    public void SetWinningPitcher(AISimulationPlayer player)
    {
        if (player == null)
        {
            m_WinningPitcherName.text = string.Empty;
            return;
        }

        int nWin = 0;
        int nLose = 0;

        // Postseason records add today's game to the month record; otherwise today's game is added
        // to the total record. For example, a total of 10-4 plus a win today shows Name [11-4].
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            nWin = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }
        else
        {
            nWin = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }

        string winningPitch = string.Format("{0} [{1}-{2}]", player.GetPlayerCardBaseInfo().GetName(), nWin, nLose);
        m_WinningPitcherName.text = winningPitch;
    }

    /// <summary>
    /// Uses the same record rules as SetWinningPitcher and writes to the losing label.
    /// </summary>
    public void SetLosingPitcher(AISimulationPlayer player)
    {
        if (player == null)
        {
            m_LosingPitcherName.text = string.Empty;
            return;
        }

        int nWin = 0;
        int nLose = 0;
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            nWin = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }
        else
        {
            nWin = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.WIN) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.WIN);
            nLose = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.LOSE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.LOSE);
        }

        string losingPitch = string.Format("{0} [{1}-{2}]", player.GetPlayerCardBaseInfo().GetName(), nWin, nLose);
        m_LosingPitcherName.text = losingPitch;
    }

    /// <summary>
    /// Shows saves only, as Name [n], with the same split between postseason month record and total
    /// record, each plus today.
    /// </summary>
    public void SetSavePitcher(AISimulationPlayer player)
    {
        if (player == null)
        {
            m_SavePitcherName.text = string.Empty;
            return;
        }

        int nSave = 0;
        if (LeagueManager.LeagueInfo.IsLeaguePostseason())
        {
            nSave = player.GetPlayerCardInfo().GetMonthRecordValue(PLAYERCARD_RECORD.SAVE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.SAVE);
        }
        else
        {
            nSave = player.GetPlayerCardInfo().GetTotalRecordValue(PLAYERCARD_RECORD.SAVE) + player.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.SAVE);
        }

        string savetPitch = string.Format("{0} [{1}]", player.GetPlayerCardBaseInfo().GetName(), nSave);
        m_SavePitcherName.text = savetPitch;
    }
    
}
