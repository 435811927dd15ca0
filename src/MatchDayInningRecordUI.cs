/*
 * Fills a ten-row match-day record table and its point summary for the result screen. Awake binds
 * each row, its title, the team-name row and the three point labels, so it must run before
 * SetData. SetData asks MatchDayManager to calculate the game record, then writes both teams'
 * values and each row's point value. It adds a win or lose point from a table chosen by the AI
 * team rate, shows the three totals and stores and returns the combined total. SetTeamName fills
 * only the name row.
 */
using UnityEngine;

public class InningRecordUI : MonoBehaviour
{
    private UILabel WinLosePoint;
    private UILabel Recordpoint;
    private UILabel CompletePoint;

    /// <summary>
    /// Ten rows, one per record category: SetData casts each index to MATCHDAYRECORD and reads the
    /// same index from both team record arrays, so those sources need at least ten entries.
    /// </summary>
    InningInfo[] Info = new InningInfo[10];
    InningInfo Name = new InningInfo();

    public void Awake()
    {
        for (int i = 0; i < Info.Length; ++i)
        {
            Info[i] = new InningInfo();
            // Rows are found by the object names "Info0" to "Info9"; if any of them is absent from
            // the scene, this line throws.
            Info[i].Init(GameObject.Find("Info" + i.ToString()).transform);
        }

        Info[0].Title.text = BCommonStringTBL.GetStringG(1015030);
        Info[1].Title.text = BCommonStringTBL.GetStringG(1170013);
        Info[2].Title.text = BCommonStringTBL.GetStringG(1014031);
        Info[3].Title.text = BCommonStringTBL.GetStringG(1014032);
        Info[4].Title.text = BCommonStringTBL.GetStringG(1014029);
        Info[5].Title.text = BCommonStringTBL.GetStringG(1014033);
        Info[6].Title.text = BCommonStringTBL.GetStringG(1009072);
        Info[7].Title.text = BCommonStringTBL.GetStringG(1015041);
        Info[8].Title.text = BCommonStringTBL.GetStringG(1014046);
        Info[9].Title.text = BCommonStringTBL.GetStringG(1014047);


        Name.Init(GameObject.Find("InningRecordGroup_Name").transform);

        Transform obj = GameObject.Find("resultpoint").transform;

        WinLosePoint = obj.Find("Point").GetComponent<UILabel>();
        Recordpoint = obj.Find("Recordpoint").GetComponent<UILabel>();

        obj = GameObject.Find("Completepoint").transform;
        CompletePoint = obj.Find("Point").GetComponent<UILabel>();
    }

    // 경기기록 셋팅
    public int SetData()
    {
        // Runs first so the record arrays and GetPoint below read freshly calculated values.
        MatchDayManager.CaculateGameRecord();

        int nTotalPoint = 0;

        for (int i = 0; i < Info.Length; ++i)
        {
            // When bAway is set, my team's value goes in the Away column and the opponent's in
            // Home, so the columns follow home and away rather than a fixed team.
            if (Singlton<MatchDayManager>.I.bAway)
            {
                Info[i].Home.text = Singlton<MatchDayManager>.I.OtherteamRecord[i].ToString();
                Info[i].Away.text = Singlton<MatchDayManager>.I.MyteamRecord[i].ToString();
            }
            else
            {
                Info[i].Home.text = Singlton<MatchDayManager>.I.MyteamRecord[i].ToString();
                Info[i].Away.text = Singlton<MatchDayManager>.I.OtherteamRecord[i].ToString();
            }
            int point = MatchDayManager.GetPoint((MATCHDAYRECORD)i);
            Info[i].TotalPoint.text = point.ToString();
            nTotalPoint = nTotalPoint + point;
        }

        MatchDay_ResultPointInfo resultpoint = MatchDayResultPointTBL.GetResultPointInfo(Singlton<MatchDayManager>.I.AIteamRate);

        int winlosepoint = 0;

        // Win or loss is judged by index 0 of both records only, and a tie gets LosePoint; for
        // example, 5 against 5 uses LosePoint.
        if (Singlton<MatchDayManager>.I.MyteamRecord[0] > Singlton<MatchDayManager>.I.OtherteamRecord[0])
        {
            winlosepoint = resultpoint.WinPoint;
        }
        else
        {
            winlosepoint = resultpoint.LosePoint;
        }

        WinLosePoint.text = winlosepoint.ToString() + " POINT";

        Recordpoint.text = nTotalPoint.ToString() + " POINT";
        // Example: row points summing to 30 with a WinPoint of 20 show 20, 30 and 50 POINT.
        CompletePoint.text = (nTotalPoint + winlosepoint).ToString() + " POINT";

        // The same combined total is stored here and returned to the caller.
        MatchDayManager.SetTotalPoint(nTotalPoint + winlosepoint);

        return nTotalPoint + winlosepoint;
    }

    public void SetTeamName(string home, string away)
    {
        Name.Home.text = home;
        Name.Away.text = away;
    }
}
