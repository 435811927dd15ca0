/*
 * Drives the match-day result screen. Awake looks up the labels, sprites and child UIs, then
 * closes the player record panel with its exit routed back to the game record view. SetMatchResult
 * fills the scores, logos, inning records, box score, pitchers, player records and the win/lose
 * banner from a simulation. Throughout, m_Team[1] is treated as home and m_Team[0] as away.
 * OnGameRecord, OnGameScore and OnPlayerStatus switch between three views, and OnOk leaves for the
 * lobby and reports the points to the daily mission.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchDayresultSceneUI : MonoBehaviour
{
    UILabel m_HomeTeamScore;
    UILabel m_AwayTeamScore;
    UISprite m_HomeTeamLogo;
    UISprite m_AwakyTeamLogo;
    UILabel m_GameResult;
    UISprite m_GameResult2;

    InningScoreUI m_InningScoreUI;
    InningRecordUI m_InningRecordUI;
    PlayerRecordUI m_PlayerRecordUI;

    GameObject GameResultMainGroup;
    /// <summary>
    /// Holds the total returned by InningRecordUI.SetData; it stays 0 if SetMatchResult returns
    /// before that call.
    /// </summary>
    int m_DailyMissionTotalPoint = 0;
    /// <summary>
    /// Set to true on a win and false otherwise at the end of SetMatchResult.
    /// </summary>
    bool m_DailyMissionGameResult = false;

    public void Awake()
    {
        m_HomeTeamScore = GameObject.Find("HomeTeamScore").GetComponent<UILabel>();
        m_AwayTeamScore = GameObject.Find("AwayTeamScore").GetComponent<UILabel>();

        m_HomeTeamLogo = GameObject.Find("HomeTeamLogo").GetComponent<UISprite>();
        m_AwakyTeamLogo = GameObject.Find("AwayTeamLogo").GetComponent<UISprite>();

        m_GameResult = GameObject.Find("GameResult").GetComponent<UILabel>();

        m_GameResult2 = GameObject.Find("result").GetComponent<UISprite>();

        m_InningRecordUI = GameObject.Find("InningRecordGroup").GetComponent<InningRecordUI>();
        m_PlayerRecordUI = GameObject.Find("PlayerRecordGroup").GetComponent<PlayerRecordUI>();

        m_InningScoreUI = new InningScoreUI();

        m_InningScoreUI.AttachUI();

        GameResultMainGroup = GameObject.Find("GameResultMainGroup");

        // The exit callback is assigned before the first OnExit call.
        m_PlayerRecordUI.exit = OnPlayerRecordExit;
        m_PlayerRecordUI.OnExit();
    }

    void Start()
    {
    }

    public void OnOk()
    {
        GlobalData.GetLevelManager().PushScene(GameScene.MatchDayLobby, true);

        // 데일리 미션
        if (m_DailyMissionTotalPoint <= 0)
            m_DailyMissionTotalPoint = 0;

        // Because of the clamp above, a negative total is reported as 0, so -15 becomes 0.
        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_MATCHDAYPOINT, m_DailyMissionTotalPoint);
    }

    public void OnShopBtn()
    {
        GlobalData.GetLevelManager().m_ShopMenu = eShopTBL_Category.PREMIUM;
        GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, true);
    }

    public bool OnBackBtn()
    {
        // Back first closes the player record panel if it is open; only when that panel is hidden
        // does it leave the way OnOk does.
        if (m_PlayerRecordUI.gameObject.activeSelf)
            m_PlayerRecordUI.OnExit();
        else
            OnOk();     

        return true;
    }

    public void OnPlayerRecordExit() {
        OnGameRecord();
    }

    public void OnGameRecord()
    {
        // Game record view shows the main group and the inning record and hides the inning score;
        // OnGameScore swaps those two back but leaves the main group as it is.
        GameResultMainGroup.SetActive(true);
        m_InningScoreUI.ShowUI(false);
        m_InningRecordUI.gameObject.SetActive(true);
        
    }

    public void OnGameScore()
    {
        m_InningScoreUI.ShowUI(true);
        m_InningRecordUI.gameObject.SetActive(false);
    }

    public void OnPlayerStatus()
    {
        m_PlayerRecordUI.OnEnter();
        // The main group stays hidden while the player panel is up; OnGameRecord, reached through
        // the exit callback, shows it again.
        GameResultMainGroup.SetActive(false);
    }

    // 플레이데이터세
    public void SetMatchResult(AISimulationManager simul)
    {
        // Starts from the game record view with the player panel hidden.
        OnGameRecord();
        m_PlayerRecordUI.gameObject.SetActive(false);

        TeamID homeID = null;
        TeamID oppID = null;

        TeamIDTBL teamIdTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_ID_TBL) as TeamIDTBL;
        // If either team UID is missing from the table, the method logs and returns, leaving the
        // rest of the screen unfilled and m_DailyMissionTotalPoint unchanged.
        if (false == teamIdTbl.FindFromTBL(simul.m_Team[1].m_UID, out homeID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[1].m_UID);
            return;
        }
        if (false == teamIdTbl.FindFromTBL(simul.m_Team[0].m_UID, out oppID))
        {
            Debug.LogError("TeamIDTBL ID not Exist!! ID : " + simul.m_Team[0].m_UID);
            return;
        }

        m_HomeTeamScore.text = simul.m_Team[1].m_Score.ToString();
        m_AwayTeamScore.text = simul.m_Team[0].m_Score.ToString();

        m_HomeTeamLogo.spriteName = TeamIDTBL.GetIcon(homeID.m_UID, TEAM_ICON.SIZE_64x64);
        m_AwakyTeamLogo.spriteName = TeamIDTBL.GetIcon(oppID.m_UID, TEAM_ICON.SIZE_64x64);

        // This return value is what OnOk later reports to the daily mission.
        m_DailyMissionTotalPoint = m_InningRecordUI.SetData();

        m_InningRecordUI.SetTeamName(homeID.m_Initial, oppID.m_Initial);

        m_InningScoreUI.SetTeamName(homeID.m_Initial, oppID.m_Initial);
        m_InningScoreUI.SetRun(simul.m_Team[1].m_Score, simul.m_Team[0].m_Score);
        m_InningScoreUI.SetHit(simul.m_Team[1].m_HCount, simul.m_Team[0].m_HCount);
        m_InningScoreUI.SetBall(simul.m_Team[1].m_BBCount, simul.m_Team[0].m_BBCount);

        m_InningScoreUI.ClearLIst();
        for (int i = 0; i < simul.m_Inning; i++)
        {
            // In the last inning, when home leads and scored 0 in it, the home cell shows "X"; for
            // example, a home win of 3-2 with 0 in the ninth of nine innings gives X in the ninth.
            if (i + 1 == simul.m_Inning)
            {
                int nHome = simul.m_Team[1].GetInningScore(i);
                if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score && nHome == 0)
                    m_InningScoreUI.AddInningScore(i + 1, "X", simul.m_Team[0].GetInningScore(i).ToString());
                else
                    m_InningScoreUI.AddInningScore(i + 1, simul.m_Team[1].GetInningScore(i).ToString(), simul.m_Team[0].GetInningScore(i).ToString());
            }
            else
            {
                m_InningScoreUI.AddInningScore(i + 1, simul.m_Team[1].GetInningScore(i).ToString(), simul.m_Team[0].GetInningScore(i).ToString());
            }

        }

        bool bHomeWin = false;
        // A tie falls into the else branch, so winning and save pitchers come from m_Team[0] and
        // the losing pitcher from m_Team[1].
        if (simul.m_Team[1].m_Score > simul.m_Team[0].m_Score)
        {
            bHomeWin = true;
            m_InningScoreUI.SetWinningPitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            m_InningScoreUI.SetSavePitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            m_InningScoreUI.SetLosingPitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }
        else
        {
            m_InningScoreUI.SetWinningPitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.WIN));
            m_InningScoreUI.SetSavePitcher(simul.m_Team[0].GetRecordPlayer(PLAYERCARD_RECORD.SAVE));
            m_InningScoreUI.SetLosingPitcher(simul.m_Team[1].GetRecordPlayer(PLAYERCARD_RECORD.LOSE));
        }

        m_InningScoreUI.RepositionList();


        m_PlayerRecordUI.SetTodayPlayerRecord(simul);


        bool IsMyTeamHome = false;
        AISimulationTeam myAITeam;

        // My team is home only when my team UID matches m_Team[1]'s; otherwise m_Team[0] is taken
        // as mine.
        if (GlobalData.g_LevelManager.m_GameDataStorage.m_MyTeamData.m_teamUID == simul.m_Team[1].m_UID)
        {
            IsMyTeamHome = true;
            myAITeam = simul.m_Team[1];
        }
        else
        {
            myAITeam = simul.m_Team[0];
        }

        // 팀 승패
        if (bHomeWin == IsMyTeamHome && simul.m_Team[1].m_Score != simul.m_Team[0].m_Score)
        {
            m_GameResult.text = BCommonStringTBL.GetStringG(220700);
            m_GameResult2.spriteName = "effect03_win";
            m_DailyMissionGameResult = true;
        }
        else
        {
            m_GameResult.text = BCommonStringTBL.GetStringG(220701);
            m_GameResult2.spriteName = "effect03_lose";
            m_DailyMissionGameResult = false;
        }
        m_GameResult.MakePixelPerfect();
    }

    //-------------------------------- HELPER

    /// <summary>
    /// 매치데이 팀리스트 셋팅
    /// </summary>
    public void SettingBatterList(List<int> inputBatterList)
    {
        // Passes the list straight on to the player record UI.
        m_PlayerRecordUI.SettingBatterList(inputBatterList);
    }
}
