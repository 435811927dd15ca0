/*
 * Fills the today-match panel with team logos and ratings placed by whether my team is away, then
 * adds ten record rows comparing both teams. SetData reads everything from MatchDayManager and the
 * stored team data. Awake must have found the logos, labels, grid and scroll view by name first.
 * Reposition lays out the grid and resets the scroll view; it runs after rows are added and again
 * from the scene after the intro.
 */
using UnityEngine;

public class MatchdayTodayRecord : MonoBehaviour {

    UISprite HomeTeamLogo;
    UISprite AwayTeamLogo;
    UILabel HomeTeamRate;
    UILabel AwayTeamRate;
    UIGrid RankingList_Grid;
    UIScrollView RankingList;


    // Use this for initialization
    public void Awake () {

        AwayTeamLogo = GameObject.Find("AwayTeamLogo").GetComponent<UISprite>();
        HomeTeamLogo = GameObject.Find("HomeTeamLogo").GetComponent<UISprite>();

        AwayTeamRate = AwayTeamLogo.transform.Find("TeamRate").GetComponent<UILabel>();
        HomeTeamRate = HomeTeamLogo.transform.Find("TeamRate").GetComponent<UILabel>();

        RankingList_Grid = GameObject.Find("TodayRankingList_Grid").GetComponent<UIGrid>();
        RankingList = GameObject.Find("RankingList").GetComponent<UIScrollView>();
	}
	
    public void Start()
    { 
    
    }

    public void SetData()
    {
        // When bAway is set, my team fills the away slot and the AI team the home slot; otherwise
        // the sides swap. My rating is the truncated average of my team rate.
        if (Singlton<MatchDayManager>.I.bAway)
        {
            AwayTeamLogo.spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_64x64);
            HomeTeamLogo.spriteName = TeamIDTBL.GetIcon((byte)Singlton<MatchDayManager>.I.AITeam, TEAM_ICON.SIZE_64x64);
            AwayTeamRate.text = ((int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg()).ToString();

            //경기 저장이 있을 경우 저장된 상대 팀 레이팅이 있으면 그걸 쓰고 아니면 서버로 부터 받아온 AI Rating쓴다
            if (Singlton<MatchDayManager>.I.RecordAITeamRate > 0)
            {
                HomeTeamRate.text = Singlton<MatchDayManager>.I.RecordAITeamRate.ToString();
            }
            else
            {
                HomeTeamRate.text = Singlton<MatchDayManager>.I.AIteamRate.ToString();
            }
            
        }
        else
        {
            HomeTeamLogo.spriteName = TeamIDTBL.GetIcon(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID, TEAM_ICON.SIZE_64x64);
            AwayTeamLogo.spriteName = TeamIDTBL.GetIcon((byte)Singlton<MatchDayManager>.I.AITeam, TEAM_ICON.SIZE_64x64);
            HomeTeamRate.text = ((int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg()).ToString();
            // A saved opponent rating above zero overrides the AI rating, as on the away path.
            if (Singlton<MatchDayManager>.I.RecordAITeamRate > 0)
            {
                AwayTeamRate.text = Singlton<MatchDayManager>.I.RecordAITeamRate.ToString();
            }
            else
            {
                AwayTeamRate.text = Singlton<MatchDayManager>.I.AIteamRate.ToString();
            }
        }


        // Ten rows, one per record type cast from i, so both top-record arrays need at least ten
        // entries. Rows are created on every call and parented to the grid. Home and away values
        // swap with bAway in the same way as the logos.
        for (int i = 0; i < 10; ++i)
        {
            MatchDayTodayRecordListItem item = ICreate.Create<MatchDayTodayRecordListItem>("Anchor", "UI/Matchday/TodayRecordListItem");
            item.transform.parent = RankingList_Grid.transform;

            if (Singlton<MatchDayManager>.I.bAway)
            {
                item.SetData(Singlton<MatchDayManager>.I.OtherteamTopRecord[i].ToString(), Singlton<MatchDayManager>.I.MyteamTopRecord[i].ToString(),
                             MatchDayManager.GetMatchdayRecordString((MATCHDAYRECORD)(i)));
            }
            else
            {
                item.SetData(Singlton<MatchDayManager>.I.MyteamTopRecord[i].ToString(), Singlton<MatchDayManager>.I.OtherteamTopRecord[i].ToString(),
                             MatchDayManager.GetMatchdayRecordString((MATCHDAYRECORD)(i)));
            }

        }

        Reposition();
       
    }

    public void Reposition()
    {
        RankingList_Grid.Reposition();
        RankingList.ResetPosition();
    }
}
