/*
 * Month calendar for the pennant race. Awake creates 42 day cells, six rows of seven, under the
 * height grid and routes their clicks to OnScheduleClick, which opens the other-team match popup
 * for the shown month and clicked day. OnEnter picks the current schedule month on first show
 * only. The previous and next buttons move m_dpMonth, clamped between March and the month of the
 * league's last round. SetMonth redraws all cells, placing each scheduled day at index row * 7 +
 * weekday.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LeagueSchedule_calender : MonoBehaviour
{
    int m_dpMonth;
    bool m_bInit;
    public GameObject m_MonthText;
    public UIGrid m_HeightGrid;
    public OtherTeamMatchInfoPopup m_OtherTeamMatchInfoPopup;

    void Awake()
    {
        m_MonthText = GameObject.Find("MonthText");
        // SetMonth places days at row * 7 + weekday, so the 42 cells cover six week rows.
        for (int i = 0; i < 42; ++i)
        {
            var item = ICreate.Create<LeagueSchedule_calenderItem>("Anchor", "UI/League/LeagueSchedule/CalenderListItem");
            item.transform.parent = m_HeightGrid.transform;
            item.OnClickEvent = this.OnScheduleClick;
        }
        m_HeightGrid.Reposition();
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
    }


    public void OnEnter()
    {
        gameObject.SetActive(true);
        // The month is chosen from the current round only once. Later entries keep whatever month
        // the user navigated to.
        if (m_bInit == false)
        {
            byte totalround = LeagueManager.LeagueInfo.GetLeagueTotalRound();
            m_dpMonth = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(totalround).m_Month;
            m_bInit = true;
            SetMonth();
        }
    }

    public void OnScheduleClick(int day)
    {
        // Passes the month on display together with the clicked cell's day. A hidden cell passes
        // day 0.
        m_OtherTeamMatchInfoPopup.UpdateData(m_dpMonth, day);
    }


    public void OnPrevMonthButton()
    {
        // Going below March resets m_dpMonth to 3 and returns without redrawing. For example,
        // pressing this button at 3 leaves the display unchanged.
        --m_dpMonth;
        if (m_dpMonth < 3)		//3월달부터 시작
        {
            m_dpMonth = 3;
            return;
        }
        SetMonth();
    }
    public void OnNextMonthButton()
    {
        ++m_dpMonth;
        byte totalround = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetLeagueLastRound();
        DailyScheduleInfo dailyInfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(totalround);
        // The upper bound is the month of the league's last round. If no daily info exists for
        // that round, no clamp is applied.
        if (null != dailyInfo && m_dpMonth > dailyInfo.m_Month)
        {
            m_dpMonth = dailyInfo.m_Month;
            return;
        }

        SetMonth();
    }

    /// <summary>
    /// Fills the cell at idx for one scheduled day. The cell is marked as today when its month and
    /// day equal those of the current round's daily schedule.
    /// </summary>
    void AddScheduleMatch(DailyScheduleInfo dailyinfo, int idx)
    {
        byte totalround = LeagueManager.LeagueInfo.GetLeagueTotalRound();
        DailyScheduleInfo currentday = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetDailySchedule(totalround);
        bool bToday = false;
        if (true == (currentday.m_Day == dailyinfo.m_Day && currentday.m_Month == dailyinfo.m_Month))
        {
            bToday = true;
        }
        if (dailyinfo.IsMyTeamMatchRound())	//나의 경기인경우
        {
            byte otherteamid = 0;
            bool bhome = false;
            // Only the first match involving the player's team is shown for that day.
            foreach (TeamRoundInfo match in dailyinfo.m_TeamMatchList)
            {
                if (true == match.IsTeamMatch(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, out bhome, out otherteamid))
                {
                    TeamID otherteaminfo = TeamIDTBL.GetDataByID(otherteamid);
                    m_HeightGrid.transform.GetChild(idx).GetComponent<LeagueSchedule_calenderItem>().SetMyTeamData(bhome, match.m_result, match.m_homeTeamScore, match.m_awayTeamScore, otherteaminfo.m_Initial, dailyinfo.m_Day, bToday);
                    break;
                }
            }
        }
        else if (dailyinfo.IsAllstarGameRound())
        {
            // On an all-star day the cell before idx, which is the previous grid position, is
            // switched to the home run derby image.
            m_HeightGrid.transform.GetChild(idx).GetComponent<LeagueSchedule_calenderItem>().ShowAllStar(dailyinfo.m_Day, bToday);
            m_HeightGrid.transform.GetChild(idx - 1).GetComponent<LeagueSchedule_calenderItem>().ShowHomerunDebby();
        }
        else
        {
            m_HeightGrid.transform.GetChild(idx).GetComponent<LeagueSchedule_calenderItem>().SetOtherData(dailyinfo.m_Day, bToday);
        }
    }
    void SetMonth()
    {
        for (int i = 0; i < m_HeightGrid.transform.childCount; ++i)
        {
            m_HeightGrid.transform.GetChild(i).GetComponent<LeagueSchedule_calenderItem>().Hide();
        }
        // Produces text such as "5 / 2016".
        m_MonthText.GetComponent<UILabel>().text = string.Format("{0} / 2016", m_dpMonth);

        MonthlyScheduleInfo monthInfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetMonthSchedule((byte)m_dpMonth);
        // startindex is the week row. The first loop counts the Sundays from day 2 up to the day
        // before the first scheduled day, so that the first scheduled day lands in the right row.
        int startindex = 0;
        foreach (KeyValuePair<byte, DailyScheduleInfo> item in monthInfo.m_DailyScheduleInfo)
        {
            if (item.Value.m_Day > 1)
            {
                for (int i = 2; i < item.Value.m_Day; ++i)
                {
                    DateTime dpt = new DateTime(2016, item.Value.m_Month, i);
                    if (dpt.DayOfWeek == DayOfWeek.Sunday)
                    {
                        startindex++;
                    }
                }
            }
            // Only the first entry of the month's schedule is examined, to seed startindex.
            break;
        }
        foreach (KeyValuePair<byte, DailyScheduleInfo> item in monthInfo.m_DailyScheduleInfo)
        {
            DateTime dpt = new DateTime(2016, item.Value.m_Month, item.Value.m_Day);
            // A new row starts at each Sunday, unless that Sunday is the 1st. In March 2016, the
            // 1st is a Tuesday and gets index 2; Sunday the 6th moves startindex to 1 and gets
            // index 7.
            if (dpt.Day != 1 && dpt.DayOfWeek == DayOfWeek.Sunday)
            {
                startindex++;
            }
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so it gives the column within the
            // row. For example, a first scheduled day of April 5 2016 counts April 3 in the first
            // loop and lands at 1 * 7 + 2 = 9.
            int index = (startindex * 7) + (int)dpt.DayOfWeek;
            AddScheduleMatch(item.Value, index);
        }
    }
}
