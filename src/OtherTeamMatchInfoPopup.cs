/*
 * Popup listing the games of one day that involve the player's division. MatchInfo2 holds one
 * row's widgets: AddOtherTeamMatchList loads the row prefab from Resources, binds its children,
 * parents it under the grid and fills initials, logos, scores and result labels. Outside the
 * postseason, UpdateData destroys the previous rows, scans the month's schedule for the given day
 * and adds a row for each game whose home or away team is in the league's division. It then picks
 * the title from the result flag of the last game added. Init repositions the grid.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A struct, so the list stores copies. The fields are references to Unity objects, so every copy
/// points at the same widgets.
/// </summary>
public struct MatchInfo2
{
   
    public GameObject m_Group;
    public UISprite   m_Back;			
    public UILabel    m_AwayScore;		// 어웨이팀 점수
    public UILabel    m_HomeScore;		// 홈팀 점수
    public UISprite   m_HomeTeamLogo;	// 홈팀 로고
    public UILabel    m_HomeTeamName;	// 홈팀 이니셜
    public UILabel    m_HomeTeamResult; // 홈팀 승리팀명 - 승
    public UISprite   m_AwayTeamLogo;	// 어웨이팀 로고
    public UILabel    m_AwayTeamName;	// 어웨이팀 이니셜
    public UILabel    m_AwayTeamResult; // 어웨이팀 승리팀명 - 승
    public UILabel    m_vs;				// V.S

    /// <summary>
    /// m_Group must be set before this call. The reparent keeps world scale, which is why
    /// localScale is reset to one afterwards.
    /// </summary>
    public void Awake (Transform tr)
	{		
        m_Back         = m_Group.transform.FindChild ("Board"        ).GetComponent<UISprite>();
        m_HomeTeamLogo = m_Group.transform.FindChild ("HomeTeamLogo" ).GetComponent<UISprite>();
        m_HomeTeamName = m_Group.transform.FindChild ("HomeTeamName" ).GetComponent<UILabel >();
        m_AwayTeamLogo = m_Group.transform.FindChild ("AwayTeamLogo" ).GetComponent<UISprite>();
        m_AwayTeamName = m_Group.transform.FindChild ("AwayTeamName" ).GetComponent<UILabel >();
        m_AwayScore    = m_Group.transform.FindChild ("AwayScore"    ).GetComponent<UILabel >();
        m_HomeScore    = m_Group.transform.FindChild ("HomeScore"    ).GetComponent<UILabel >();
        m_AwayTeamResult = m_Group.transform.FindChild ("AwayResult"  ).GetComponent<UILabel >();				
        m_HomeTeamResult = m_Group.transform.FindChild ("HomeResult"  ).GetComponent<UILabel >();	
        m_vs           = m_Group.transform.FindChild ("Score"        ).GetComponent<UILabel >();
			
        m_Group.transform.parent     = tr;
        m_Group.transform.localScale = Vector3.one;		
    }

    /// <summary>
    /// Adds the month match list.
    /// </summary>
    public static MatchInfo2 AddOtherTeamMatchList(Transform tr, bool result, uint homeTeamUID ,uint awayTeamUID , int homeScore ,int awayScore)
    {
        MatchInfo2 _TeamMatchInfo = new MatchInfo2();
        // The as-cast gives null if the loaded asset is not a GameObject.
        _TeamMatchInfo.m_Group = Object.Instantiate( Resources.Load ("UI/League/OtherTeamMatchInfoListItem") ) as GameObject;
        _TeamMatchInfo.Awake(tr);
        
        // 리스트 인덱스 판정
        if(( tr.childCount % 2 ) == 0)
        {
            // childCount already includes the new row, so in an empty grid the first row gets
            // com_list02 and the second com_list01. Rows destroyed earlier in the same frame still
            // count, because Destroy is deferred.
            _TeamMatchInfo.m_Back.spriteName = "com_list01";
        }
        else
        {
            _TeamMatchInfo.m_Back.spriteName = "com_list02";
        }
        // Team UIDs are cast to byte for the table lookup.
        TeamID teamData = TeamIDTBL.GetDataByID( (byte)awayTeamUID );
        _TeamMatchInfo.m_AwayTeamName.text   = teamData.m_Initial;
        _TeamMatchInfo.m_AwayTeamLogo.spriteName = TeamIDTBL.GetIcon( teamData.m_UID,TEAM_ICON.SIZE_32x32 );
        	
        _TeamMatchInfo.m_AwayScore.text = awayScore.ToString();
        
        teamData = TeamIDTBL.GetDataByID( (byte)homeTeamUID );
        _TeamMatchInfo.m_HomeTeamName.text   = teamData.m_Initial;
        _TeamMatchInfo.m_HomeTeamLogo.spriteName = TeamIDTBL.GetIcon( teamData.m_UID,TEAM_ICON.SIZE_32x32 );
		
        _TeamMatchInfo.m_HomeScore.text = homeScore.ToString();
        
        if(result)
        {
            // 승리팀 판정 (결과)
            if(homeScore > awayScore)
            {
                _TeamMatchInfo.m_HomeTeamResult.text = BCommonStringTBL.GetStringG(1009045);
                _TeamMatchInfo.m_AwayTeamResult.text = BCommonStringTBL.GetStringG(1009046);
            }
            else
            {
                _TeamMatchInfo.m_AwayTeamResult.text = BCommonStringTBL.GetStringG(1009045);
                _TeamMatchInfo.m_HomeTeamResult.text = BCommonStringTBL.GetStringG(1009046);
            }
			
            _TeamMatchInfo.m_AwayTeamResult.gameObject.SetActive( true );
            _TeamMatchInfo.m_HomeTeamResult.gameObject.SetActive( true );
            _TeamMatchInfo.m_AwayScore.gameObject.SetActive( true );
            _TeamMatchInfo.m_HomeScore.gameObject.SetActive( true );
            _TeamMatchInfo.m_vs.text = ":";
        }
        else
        {
            // A game with no result yet hides scores and result labels and shows VS instead.
            _TeamMatchInfo.m_AwayTeamResult.gameObject.SetActive( false );
            _TeamMatchInfo.m_HomeTeamResult.gameObject.SetActive( false );
            _TeamMatchInfo.m_AwayScore.gameObject.SetActive( false );
            _TeamMatchInfo.m_HomeScore.gameObject.SetActive( false );
            
            _TeamMatchInfo.m_vs.text = "VS";
        }
		
        return _TeamMatchInfo;
    }
}


public class OtherTeamMatchInfoPopup : Mono_UI
{
    public  UIGrid Grid;
    public  UILabel Title;

    /// <summary>
    /// The rows currently shown. Each entry owns its instantiated m_Group, which UpdateData
    /// destroys.
    /// </summary>
    private List<MatchInfo2> m_OhterTeamMatchListItem = new List<MatchInfo2>();
    private void Awake()
    {
        // Hidden at start. The Title lookup that follows replaces any inspector value.
        OnExit();

        Title = transform.Find("Title").GetComponent<UILabel>();
    }

    public override void Init()
    {
        Grid.Reposition();
    }
		
    public void UpdateData(int month,int day)
    {
        // In the postseason the list is not rebuilt, but OnEnter still runs and shows the previous
        // rows.
        if(LeagueManager.LeagueInfo.IsLeaguePostseason() == false)
        {
            if(day == 0)   // 경기 없음
                return;

            // 리스트 비우기
            for(int i=0; i < m_OhterTeamMatchListItem.Count; i++)
            {
                Destroy(m_OhterTeamMatchListItem[i].m_Group);
            }
            m_OhterTeamMatchListItem.Clear();

            MonthlyScheduleInfo _scheduleInfo = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetMonthSchedule((byte)month);
            int listNum = 0;
            bool Result = true;
            // Walks every daily entry and matches m_Day rather than looking the day up by key.
            foreach(KeyValuePair<byte,DailyScheduleInfo> _daily in _scheduleInfo.m_DailyScheduleInfo)
            {
                if( _daily.Value.m_Day == day )
                {    
                    foreach(TeamRoundInfo info in _daily.Value.m_TeamMatchList)
                    {
                        // A game is listed when either team's division equals the league division.
                        if(LeagueManager.LeagueInfo.GetLeagueDivision() == Utility.GetDivision(info.m_homeTeam) ||
                            LeagueManager.LeagueInfo.GetLeagueDivision() == Utility.GetDivision(info.m_awayTeam))
                        {
                               m_OhterTeamMatchListItem.Add( MatchInfo2.AddOtherTeamMatchList(Grid.transform, info.m_result, info.m_homeTeam,info.m_awayTeam, info.m_homeTeamScore, info.m_awayTeamScore) );
                            listNum ++;
                            // Overwritten on each match, so the title depends on the last game
                            // listed.
                            Result = info.m_result;
                        }
                    }
                }
            }
            
            // Returns without opening the popup, even though the old rows were already destroyed.
            if(listNum <= 0)   // 관련 경기 없음
                return;
			
            if(Result)	// 경기 결과
            {
                Title.text = BCommonStringTBL.GetStringG(1181336);
            }
            else	// 경기 예정
            {
                Title.text = BCommonStringTBL.GetStringG(7000487);
            }            
        }		
        OnEnter();
    }
}
