/*
 * One day cell of the schedule calendar. Hide blanks every widget and sets the stored day to 0.
 * SetOtherData shows just the date, ShowAllStar adds the all-star image, and ShowHomerunDebby
 * switches that image's sprite on a neighbouring cell. SetMyTeamData shows the opponent, a home or
 * away marker and, once the game is played, W/L and the score. OnClick passes the stored day to
 * OnClickEvent, which the calendar points at its match popup.
 */
using UnityEngine;
using System;

public class LeagueSchedule_calenderItem : MonoBehaviour
{
    public UILabel m_Date;
    public GameObject m_Today;
    public UILabel m_Result;
    public UILabel m_Score;
    public UILabel m_VS;
    public UILabel m_otherTeamName;
    public UISprite m_AllStarImage;

    public Action<int> OnClickEvent;

    int day;
    void Awake()
    {
        // The all-star image starts hidden and is shown only by ShowAllStar or ShowHomerunDebby.
        m_AllStarImage.gameObject.SetActive(false);
    }
    public void Hide()
    {
        m_Date.gameObject.SetActive(false);
        m_Today.gameObject.SetActive(false);
        m_Result.gameObject.SetActive(false);
        m_Score.gameObject.SetActive(false);
        m_VS.gameObject.SetActive(false);
        m_otherTeamName.gameObject.SetActive(false);
        m_AllStarImage.gameObject.SetActive(false);
        // A cleared cell reports day 0 when clicked.
        day = 0;
    }
    public void SetOtherData(int _day, bool bToday)
    {
        day = _day;
        m_Date.text = day.ToString();
        m_Today.SetActive(bToday);

        m_Date.gameObject.SetActive(true);
        m_Result.gameObject.SetActive(false);
        m_Score.gameObject.SetActive(false);
        m_VS.gameObject.SetActive(false);
        m_otherTeamName.gameObject.SetActive(false);
        m_AllStarImage.gameObject.SetActive(false);
    }
    public void ShowAllStar(int _day, bool bToday)
    {
        SetOtherData(_day, bToday);
        m_AllStarImage.gameObject.SetActive(true);
    }
    public void ShowHomerunDebby()
    {
        // Only the image is changed here; the date label and the stored day keep whatever the cell
        // already had.
        m_AllStarImage.gameObject.SetActive(true);
        m_AllStarImage.spriteName = "HRD16_64x64";
    }
    public void SetMyTeamData(bool bHome, bool bresult, int homepoint, int awaypoint, string otherteamname, int _day, bool bToday)
    {
        day = _day;
        m_Date.text = day.ToString();
        m_Today.SetActive(bToday);
        m_otherTeamName.text = otherteamname;
        m_otherTeamName.gameObject.SetActive(true);
        // A home game shows common string 1008004, and an away game shows "@".
        if (bHome == true)
        {
            m_VS.text = BCommonStringTBL.GetStringG(1008004);
        }
        else
        {
            m_VS.text = "@";
        }
        m_VS.gameObject.SetActive(true);
        // The result and score appear only when bresult is true, so unplayed games show just the
        // opponent and marker.
        m_Result.gameObject.SetActive(bresult);
        m_Score.gameObject.SetActive(bresult);
        m_Date.gameObject.SetActive(true);
        m_AllStarImage.gameObject.SetActive(false);
        if (bresult)
        {
            // W means the player's side scored more. At home, 5-2 gives W. A tie falls to the else
            // branch, giving L at home and W away.
            if (homepoint > awaypoint)
            {
                if (bHome == true)
                {
                    m_Result.text = "W";
                    m_Result.color = new Color(0f, (213f / 255f), 1f);
                }
                else
                {
                    m_Result.text = "L";
                    m_Result.color = new Color(1f, 0f, 0f);
                }

            }
            else
            {
                if (bHome == true)
                {
                    m_Result.text = "L";
                    m_Result.color = new Color(1f, 0f, 0f);
                }
                else
                {
                    m_Result.text = "W";
                    m_Result.color = new Color(0f, (213f / 255f), 1f);
                }
            }
            // The score is written away-first, so a home win of 5 to 2 reads "2-5".
            m_Score.text = awaypoint.ToString() + "-" + homepoint.ToString();
        }
        else
        {
        }
    }

    public void OnClick()
    {
        if (OnClickEvent != null)
        {
            // Sends the stored day, which is 0 for a cell cleared by Hide.
            OnClickEvent(day);
        }
    }
}
