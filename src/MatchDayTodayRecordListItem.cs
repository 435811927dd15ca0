/*
 * One row of the today-record list: Awake finds the Away, Home and Title labels, and SetData
 * writes the three strings into them.
 */
using UnityEngine;

public class MatchDayTodayRecordListItem : MonoBehaviour
{
    UILabel Away;
    UILabel Home;
    UILabel Title;

    public void Awake()
    {
        Away = transform.Find("Away").GetComponent<UILabel>();
        Home = transform.Find("Home").GetComponent<UILabel>();
        Title = transform.Find("Title").GetComponent<UILabel>();
    }

    public void SetData(string home, string away, string title)
    {
        Away.text = away;
        Home.text = home;
        Title.text = title;
    }
}
