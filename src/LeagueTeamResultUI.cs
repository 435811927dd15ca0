/*
 * Builds and fills a season result panel for the player's team. AttachUI instantiates the
 * TeamResultGroup prefab under the "Anchor" object, caches its labels and sprite, and creates four
 * TeamResultRecord rows: the regular season and three playoff series. The setter methods then
 * write text into those cached widgets, so AttachUI must run before any of them. The series
 * setters share SetTeamResult, which shows a score and a WIN or LOSE label only when the team
 * reached that series, and a common-string placeholder otherwise.
 */
using UnityEngine;

// SEASON RESULT

public class LeagueTeamResultUI
{
    /// <summary>
    /// Loaded in AttachUI. Every record setter reads its title and placeholder text from this
    /// table, so those setters cannot run before AttachUI.
    /// </summary>
    BCommonStringTBL m_CommonStringTBL;

    GameObject m_TeamResultGroup;
    UILabel m_Title;
    UILabel m_DivisionName;
    UILabel m_NickName;
    UILabel m_TeamName;
    UILabel m_TeamRate;

    UISprite m_LeagueSeriesIcon;    // LEAGUE SERIES ICON

    UISprite m_TeamLogo;

    /// <summary>
    /// One row per stage, each bound to its child UI by the key passed to its AttachUI ("RS", "DS",
    /// "CS", "WS").
    /// </summary>
    TeamResultRecord m_RS = new TeamResultRecord();
    TeamResultRecord m_DS = new TeamResultRecord();
    TeamResultRecord m_CS = new TeamResultRecord();
    TeamResultRecord m_WS = new TeamResultRecord();

    public void AttachUI()
    {
        // common string table
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        // create obj
        m_TeamResultGroup = Object.Instantiate(Resources.Load("UI/MLB/TeamResultGroup")) as GameObject;
        // Resetting localScale after reparenting keeps the prefab at unit scale under the anchor.
        m_TeamResultGroup.transform.parent = GameObject.Find("Anchor").transform;
        m_TeamResultGroup.transform.localScale = Vector3.one;

        // create records
        m_RS.AttachUI("RS");
        m_DS.AttachUI("DS");
        m_CS.AttachUI("CS");
        m_WS.AttachUI("WS");

        // get UIs
        m_Title = m_TeamResultGroup.transform.FindChild("Title").GetComponent<UILabel>();
        m_LeagueSeriesIcon = m_TeamResultGroup.transform.FindChild("SeriesIcon").GetComponent<UISprite>();

        // Logo, division, nickname, team name and rate widgets all live under the DefaultInfo
        // child, so they are looked up from it rather than from the group root.
        GameObject DefaultInfo = m_TeamResultGroup.transform.FindChild("DefaultInfo").gameObject;
        m_TeamLogo = DefaultInfo.transform.FindChild("TeamLogo").GetComponent<UISprite>();
        m_DivisionName = DefaultInfo.transform.FindChild("DivisionName").GetComponent<UILabel>();
        m_NickName = DefaultInfo.transform.FindChild("NickName").GetComponent<UILabel>();
        m_TeamName = DefaultInfo.transform.FindChild("TeamName").GetComponent<UILabel>();
        m_TeamRate = DefaultInfo.transform.FindChild("TeamRate").GetComponent<UILabel>();
    }

    public void SetShowGroup(bool show)
    {
        m_TeamResultGroup.SetActive(show);

        // When shown, looks up the player's team UID in the team table, and logs the UID and
        // returns if it is missing; no widget is written here.
        if (show)
        {
            uint TeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
            BTeamTBL TeamTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
            BTeam TeamInfo = null;

            if (!TeamTBL.FindFromTBL(TeamUID, out TeamInfo))
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + TeamUID);
                return;
            }
        }
    }

    public void SetTitle(string text)
    {
        m_Title.text = text;
    }

    public void SetTeamInfo(string tesmLogo, string DivisionName, string NickName, string TeamName, string TeamRate)
    {
        m_TeamLogo.spriteName = tesmLogo;
        m_DivisionName.text = DivisionName;
        m_NickName.text = NickName;
        m_TeamName.text = TeamName;
        m_TeamRate.text = TeamRate;
    }

    public void SetRegularSeasonRecord(int Win, int Lose)
    {
        // The regular season always has a record, so its result label is hidden and the score is
        // shown as "Win-Lose", e.g. 90 and 72 give "90-72". The title carries the same color
        // prefix as the series titles.
        m_RS.m_Title.text = string.Format("[969696]{0}", m_CommonStringTBL.GetString(1012016));
        m_RS.m_Result.gameObject.SetActive(false);
        m_RS.m_Record.text = string.Format("{0}-{1}", Win, Lose);
    }

    public void SetDivisionSeriesRecord(int Win, int Lose, bool fail, bool advance)
    {
        m_DS.m_Title.text = string.Format("[969696]{0}", m_CommonStringTBL.GetString(1012017));
        SetTeamResult(m_DS, Win, Lose, fail, advance);
    }

    public void SetChampionshipSeriesRecord(int Win, int Lose, bool fail, bool advance)
    {
        m_CS.m_Title.text = string.Format("[969696]{0}", m_CommonStringTBL.GetString(1012018));
        SetTeamResult(m_CS, Win, Lose, fail, advance);
    }

    public void SetWorldSeriesRecord(int Win, int Lose, bool fail, bool advance)
    {
        m_WS.m_Title.text = string.Format("[969696]{0}", m_CommonStringTBL.GetString(1012019));
        SetTeamResult(m_WS, Win, Lose, fail, advance);
    }

    /// <summary>
    /// The result label is visible only when advance is true. In that case the record shows
    /// "Win-Lose" and the label reads LOSE if fail is set, WIN otherwise. When advance is false,
    /// fail and the scores are ignored and the record shows common string 1012015.
    /// </summary>
    void SetTeamResult(TeamResultRecord record, int Win, int Lose, bool fail, bool advance)
    {
        record.m_Result.gameObject.SetActive(advance);

        if (advance)
        {
            record.m_Record.text = string.Format("{0}-{1}", Win, Lose);

            if (fail)
                record.m_Result.text = "[7D8FC5]LOSE";
            else
                record.m_Result.text = "[C90101]WIN";
        }
        else
            record.m_Record.text = m_CommonStringTBL.GetString(1012015);
    }
}
