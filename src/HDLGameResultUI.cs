/*
 * Drives a baseball game's live scoreboard and its end-of-game result panel, both built from NGUI
 * sprites, textures and labels. Initialize binds named scene objects and hides both panels, and
 * InitData loads team logos and caches both scores. ShowScore and SetScore compare the game
 * manager's live points with those cached totals to find how many runs the batting side just
 * added, then redraw digit sprites through setTwo (both scores under 100) or setTH. Entering the
 * result state runs SetResult, which fills the result digits and picks a win or lose image and
 * sound, and starts a timer that Update uses to end the game. The cached totals are shared state:
 * each SetScore overwrites them, so a given run is reported only once.
 */
using UnityEngine;
using System;

public class HDLGameResultUI
{
    /// <summary>
    /// Root of the in-play scoreboard, found by the name "ScoreBoard"; it is shown when runs score
    /// and hidden on exit or when the result panel opens.
    /// </summary>
    private GameObject m_ScoreBoardGroup = null;
    private GameObject m_BoardUI;
    private UITexture m_SBHomeLogo;
    private UITexture m_SBAwayLogo;
    /// <summary>
    /// Nine digit sprites per side. In setTwo, slots 0 and 1 hold the tens and ones of the score
    /// before the latest runs, and slots 2 to 5 hold tens and ones pairs that become the new total
    /// for the side that scored. Slots 6 to 8 carry hundreds digits and are used only by setTH.
    /// </summary>
    private UISprite[] m_SBHomeScore = new UISprite[9];
    private UISprite[] m_SBAwayScore = new UISprite[9];

    private UILabel m_RunningPlayerName;

    /// <summary>
    /// Result-panel digits run from the ones place upward: index 0 is ones, 1 is tens and 2 is
    /// hundreds. This is the reverse of the scoreboard's tens-then-ones pairs.
    /// </summary>
    private UISprite[] m_ResultHomeScore = new UISprite[3];
    private UISprite[] m_ResultAwayScore = new UISprite[3];
    private UITexture m_ResultHomeLogo;
    private UITexture m_ResultAwayLogo;

    private GameObject m_ResultGroup;

    private GameObject m_ResultStamp;
    private GameObject m_ResultSprite;

    /// <summary>
    /// Score totals as last drawn. SetScore subtracts these from the game manager's points to get
    /// the runs just scored, then overwrites them.
    /// </summary>
    private int m_nHomeScore = 0;
    private int m_nAwayScore = 0;
    /// <summary>
    /// Runs the batting side gained at the last SetScore. OnAniFinish counts it down, and
    /// UpdateScoreAnimation subtracts it from a total to show an in-between score.
    /// </summary>
    private int m_currentAnicount = 0;
    /// <summary>
    /// Tweens still running. OnAniFinish decrements it and acts only when it reaches zero.
    /// </summary>
    private int m_Tweencount = 0;
    /// <summary>
    /// Chooses which result digits OnAniFinish redraws: home when true, away when false.
    /// </summary>
    private bool m_bHomeUpdateScore = true;

    #region private
    /// <summary>
    /// Set when the result state is entered; while it is true, Update advances m_GameEndAutoTime.
    /// </summary>
    private bool bGameEnd = false;
    /// <summary>
    /// Seconds of smoothed frame time since the result panel opened. It is reset to zero each time
    /// the result state is entered.
    /// </summary>
    public float m_GameEndAutoTime = 0.0f;


    #endregion

    #region public
    public HDLGameResultUI() { }

    /// <summary>
    /// Has to run before any other method, because every UI field stays null until this call. It
    /// binds by hierarchy names, so renaming a scene object breaks it: FindChild returns null for a
    /// missing child, and the GetComponent that follows then throws.
    /// </summary>
    public void Initialize()
    {
        m_ScoreBoardGroup = GameObject.Find("ScoreBoard");

        m_BoardUI = GameObject.Find("BoardUI");

        m_SBHomeLogo = m_BoardUI.transform.FindChild("HomeLogo").GetComponent<UITexture>();
        m_SBAwayLogo = m_BoardUI.transform.FindChild("AwayLogo").GetComponent<UITexture>();

        GameObject AwayScore = m_BoardUI.transform.FindChild("AwayScoreGroup").gameObject;
        GameObject HomeScore = m_BoardUI.transform.FindChild("HomeScoreGroup").gameObject;

        // Scoreboard digit children use a zero-based suffix, HomeScore0 to HomeScore8, which
        // matches the array indices directly.
        for (int i = 0; i < m_SBHomeScore.Length; i++)
        {
            m_SBHomeScore[i] = HomeScore.transform.FindChild("HomeScore" + i).GetComponent<UISprite>();
            m_SBAwayScore[i] = AwayScore.transform.FindChild("AwayScore" + i).GetComponent<UISprite>();
        }

        m_RunningPlayerName = m_BoardUI.transform.FindChild("RunPlayerName").GetComponent<UILabel>();

        m_ResultGroup = GameObject.Find("Result_Group");

        // The result logos sit under the child named "Resule_BackGround", spelled as in the scene.
        GameObject Board = m_ResultGroup.transform.FindChild("Resule_BackGround").gameObject;
        m_ResultHomeLogo = Board.transform.FindChild("HomeLogo").GetComponent<UITexture>();
        m_ResultAwayLogo = Board.transform.FindChild("AwayLogo").GetComponent<UITexture>();

        // Result digits hang directly under Result_Group and use one-based names, so "HomeScore1"
        // fills index 0, the ones place.
        for (int i = 0; i < 3; i++)
        {
            m_ResultHomeScore[i] = m_ResultGroup.transform.FindChild("HomeScore" + (i + 1)).GetComponent<UISprite>();
            m_ResultAwayScore[i] = m_ResultGroup.transform.FindChild("AwayScore" + (i + 1)).GetComponent<UISprite>();
        }

        m_ResultStamp = GameObject.Find("GameResult");
        m_ResultSprite = GameObject.Find("ResultSprite");

        // Clicking the GameEnd button ends the game at once, through the same call that Update
        // makes when its timer runs out.
        GameObject.Find("GameEnd").GetComponent<UIButton>().ClickDelegate = OnGameEnd;

        // Both panels start hidden. ShowScore and the state-based OnEnter turn them on later.
        m_ScoreBoardGroup.SetActive(false);
        m_ResultGroup.SetActive(false);
    }

    /// <summary>
    /// Loads the logo textures for both panels and caches the starting totals. Both team lookups go
    /// through the team table by UID.
    /// </summary>
    public void InitData()
    {
        BTeam data = null;
        HDLSceneManager _GameManager = (HDLSceneManager)GlobalData.GetGameManager();
        BTeamTBL TeamTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;

        // If the home team is missing, the method returns before any logo is set or any score is
        // cached.
        if (TeamTable.FindFromTBL(_GameManager.m_homeTeamUID, out data) == false)
        {
            Debug.LogError("BTeamTBL ID not Exist!! ID : " + _GameManager.m_homeTeamUID);
            return;
        }

        // All-star league games show league logos instead of team icons. The home-team lookup
        // above still has to succeed before this branch is reached.
        if (LeagueManager.LeagueInfo.IsAllStarGame() && GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            // bALHome decides which league's logo goes on the home side. The result panel and the
            // scoreboard always receive the same pair.
            if (Singlton<AllStarManager>.I.bALHome)
            {
                m_ResultHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
                m_ResultAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;

                m_SBHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;
                m_SBAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;

            }
            else
            {
                m_ResultHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
                m_ResultAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;

                m_SBHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_NL", false) as Texture;
                m_SBAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/Logo_AL", false) as Texture;

            }
        }

        else
        {
            string _strTextureName = "";
            // The icon name for the team's m_Team at 256x256 is prefixed with "MLB_UITexture/" to
            // form the asset path, and that same path is loaded for both home logos.
            _strTextureName = TeamIDTBL.GetIcon(data.m_Team, TEAM_ICON.SIZE_256x256);
            m_ResultHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + _strTextureName, false) as Texture;
            m_SBHomeLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + _strTextureName, false) as Texture;

            // data is reused for the away team. If that lookup fails, the home logos are already
            // set but the cached scores stay as they were.
            if (TeamTable.FindFromTBL(_GameManager.m_awayTeamUID, out data) == false)
            {
                Debug.LogError("BTeamTBL ID not Exist!! ID : " + _GameManager.m_awayTeamUID);
                return;
            }
            
            _strTextureName = TeamIDTBL.GetIcon(data.m_Team, TEAM_ICON.SIZE_256x256);
            m_ResultAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + _strTextureName, false) as Texture;
            m_SBAwayLogo.mainTexture = Singlton<AssetBundleManager>.I.LoadData_Object("MLB_UITexture/" + _strTextureName, false) as Texture;
        }

        // Because the totals are cached here, the first ShowScore reacts only to runs scored after
        // InitData.
        m_nHomeScore = _GameManager.m_HomeTeamPoint;
        m_nAwayScore = _GameManager.m_AwayTeamPoint;
    }

    /// <summary>
    /// Resynchronises the cached totals with the game manager and restores full panel alpha; it
    /// does not activate the scoreboard itself. Any runs scored before this call are absorbed into
    /// the cache and are never shown by ShowScore.
    /// </summary>
    public void OnEnter()
    {
        m_ScoreBoardGroup.GetComponent<UIPanel>().alpha = 1.0f;
        HDLSceneManager _GameManager = (HDLSceneManager)GlobalData.GetGameManager();
        m_nHomeScore = _GameManager.m_HomeTeamPoint;
        m_nAwayScore = _GameManager.m_AwayTeamPoint;

        // Writes the current ones and tens straight onto the result digits. For example, 15 puts
        // num_5 at index 0 and num_1 at index 1.
        StopScoreAnimation(m_ResultHomeScore, m_nHomeScore);
        StopScoreAnimation(m_ResultAwayScore, m_nAwayScore);
    }

    public void OnExit()
    {
        m_ScoreBoardGroup.SetActive(false);
    }

    /// <summary>
    /// Has to run before anything else updates the caches, since SetScore overwrites them. Example:
    /// cached away score 3 and manager away points 5 in the top half give nScore 2, so the board
    /// opens and SetScore recomputes the same 2 runs.
    /// </summary>
    public void ShowScore()
    {
        int nScore = 0;
        HDLSceneManager _GameManager = (HDLSceneManager)GlobalData.GetGameManager();
        // In the top half only the away side bats, so only its score is compared; the board is
        // shown only when the batting side has gained runs since the cached totals were last
        // stored.
        if (_GameManager.m_InningType == INNING_TYPE.eIT_TOP)
            nScore = _GameManager.m_AwayTeamPoint - m_nAwayScore;
        else
            nScore = _GameManager.m_HomeTeamPoint - m_nHomeScore;

        // A zero difference leaves the board and the caches untouched, so the next call still
        // compares against the older totals.
        if (nScore > 0)
        {
            m_ScoreBoardGroup.SetActive(true);
            SetScore(_IsResult: false);
        }
    }

    public void HideScore()
    {
        m_ScoreBoardGroup.SetActive(false);
    }

    /// <summary>
    /// Switches panels by UI state; states other than the two handled here change nothing.
    /// </summary>
    public void OnEnter(HDLSCENE_UI_STATE eType)
    {
        switch (eType)
        {
            case HDLSCENE_UI_STATE.GAMERESULT:
                m_ScoreBoardGroup.SetActive(false);
                m_ResultGroup.SetActive(true);
                m_ResultStamp.SetActive(true);
                SetResult();

                // Starts the auto-end timer that Update reads.
                bGameEnd = true;
                m_GameEndAutoTime = 0.0f;
                break;
            case HDLSCENE_UI_STATE.INNINGCONTINUE:
                m_ScoreBoardGroup.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// While bGameEnd is set, each call adds Time.smoothDeltaTime to the timer. Once the total
    /// passes 6 seconds, the result either moves a running tutorial forward or ends the game.
    /// </summary>
    public void Update()
    {
        if (bGameEnd == true)
        {
            m_GameEndAutoTime += Time.smoothDeltaTime;

            if (m_GameEndAutoTime > 6f)
            {
                // With a tutorial active the game does not end on its own. The attack tutorial
                // advances only when the scenario index is exactly 41, and the other tutorial
                // types only when it is exactly 47; the >= test adds nothing to the == test.
                if (Singlton<TutoManager>.I.GetActive())
                {
                    if (Singlton<TutoManager>.I.GetTutoType() == eTutoType.ATTACK)
                    {
                        if (Singlton<TutoManager>.I.GetSenarioIdx() >= 41 && (Singlton<TutoManager>.I.GetSenarioIdx() == 41))
                            Singlton<TutoManager>.I.NextScenario();
                    }
                    else
                    {
                        if (Singlton<TutoManager>.I.GetSenarioIdx() >= 47 && (Singlton<TutoManager>.I.GetSenarioIdx() == 47))
                            Singlton<TutoManager>.I.NextScenario();
                    }

                }

                else
                {
                    // Outside tutorials, the game ends through the same path as the GameEnd
                    // button.
                    OnGameEnd();
                }
            }
        }
    }

    /// <summary>
    /// Mirrors the state-based OnEnter. Leaving the result state hides both panels, and leaving
    /// inning-continue hides only the scoreboard.
    /// </summary>
    public void OnExit(HDLSCENE_UI_STATE eType)
    {
        switch (eType)
        {
            case HDLSCENE_UI_STATE.GAMERESULT:
                m_ScoreBoardGroup.SetActive(false);
                m_ResultGroup.SetActive(false);
                break;
            case HDLSCENE_UI_STATE.INNINGCONTINUE:
                m_ScoreBoardGroup.SetActive(false);
                break;
        }
    }
    #endregion
    #region 득점에 대한 처리

    /// <summary>
    /// Lays out both sides' two-digit scores. _TOP true means the away side scored: its slots 0 and
    /// 1 get the old total, its slots 2 to 5 get the new total, and the home side shows its
    /// unchanged total twice. Called only when both totals are under 100.
    /// </summary>
    void setTwo(bool _TOP)
    {
        int ascore = 0;
        if (_TOP)
            ascore = m_nAwayScore - m_currentAnicount;
        else
            ascore = m_nAwayScore;

        // Splits the score into tens and ones, for example 13 gives flo 1 and left 3. Both
        // branches of each test below produce the same sprite name, because "num_" + 0 and "num_"
        // + 0.ToString() are both "num_0".
        int flo = ascore / 10;
        int left = ascore % 10;

        if (flo == 0)
        {
            m_SBAwayScore[0].spriteName = "num_" + 0;
            m_SBAwayScore[2].spriteName = "num_" + 0;
        }
        else
        {
            m_SBAwayScore[0].spriteName = "num_" + flo.ToString();
            m_SBAwayScore[2].spriteName = "num_" + flo.ToString();
        }
        if (left == 0)
        {
            m_SBAwayScore[1].spriteName = "num_" + 0;
            m_SBAwayScore[3].spriteName = "num_" + 0;
        }

        else
        {
            m_SBAwayScore[1].spriteName = "num_" + left.ToString();
            m_SBAwayScore[3].spriteName = "num_" + left.ToString();
        }

        // For the home side, runs are subtracted only in the bottom half, when home is the side
        // that scored.
        if (!_TOP)
            ascore = m_nHomeScore - m_currentAnicount;
        else
            ascore = m_nHomeScore;

        flo = ascore / 10;
        left = ascore % 10;
        if (flo == 0)
        {
            m_SBHomeScore[0].spriteName = "num_" + 0;
            m_SBHomeScore[2].spriteName = "num_" + 0;
        }
        else
        {
            m_SBHomeScore[0].spriteName = "num_" + flo.ToString();
            m_SBHomeScore[2].spriteName = "num_" + flo.ToString();
        }

        if (left == 0)
        {
            m_SBHomeScore[1].spriteName = "num_" + 0;
            m_SBHomeScore[3].spriteName = "num_" + 0;
        }
        else
        {
            m_SBHomeScore[1].spriteName = "num_" + left.ToString();
            m_SBHomeScore[3].spriteName = "num_" + left.ToString();
        }



        // For the side that scored, every slot from 2 up is switched on. The other side loses
        // slots 4 and above, so it shows slots 0 to 3, which hold the same value twice.
        if (_TOP)
        {
            for (int i = 2; i < m_SBAwayScore.Length; i++)
            {
                m_SBAwayScore[i].gameObject.SetActive(true);
            }

            for (int i = 4; i < m_SBHomeScore.Length; i++)
            {
                m_SBHomeScore[i].gameObject.SetActive(false);
            }

            // When runs were scored, slots 2 to 5 are rewritten with the new total and slots 0 and
            // 1 keep the old one. For example, away 13 to 15 leaves 1,3 in slots 0 and 1 and puts
            // 1,5 in slots 2 to 5.
            if (m_currentAnicount > 0)
            {
                flo = m_nAwayScore / 10;
                left = m_nAwayScore % 10;

                if (flo == 0)
                {
                    m_SBAwayScore[2].spriteName = "num_" + 0;
                    m_SBAwayScore[4].spriteName = "num_" + 0;
                }
                else
                {
                    m_SBAwayScore[2].spriteName = "num_" + flo.ToString();
                    m_SBAwayScore[4].spriteName = "num_" + flo.ToString();
                }
                if (left == 0)
                {
                    m_SBAwayScore[3].spriteName = "num_" + 0;
                    m_SBAwayScore[5].spriteName = "num_" + 0;
                }
                else
                {
                    m_SBAwayScore[3].spriteName = "num_" + left.ToString();
                    m_SBAwayScore[5].spriteName = "num_" + left.ToString();
                }
            }
            else
            {
                // With no new runs, the side hides every slot from 2 up and shows only slots 0 and
                // 1.
                for (int i = 2; i < m_SBAwayScore.Length; i++)
                {
                    m_SBAwayScore[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 4; i < m_SBAwayScore.Length; i++)
            {
                m_SBAwayScore[i].gameObject.SetActive(false);
            }

            for (int i = 2; i < m_SBHomeScore.Length; i++)
            {
                m_SBHomeScore[i].gameObject.SetActive(true);
            }

            if (m_currentAnicount > 0)
            {
                flo = m_nHomeScore / 10;
                left = m_nHomeScore % 10;

                if (flo == 0)
                {
                    m_SBHomeScore[2].spriteName = "num_" + 0;
                    m_SBHomeScore[4].spriteName = "num_" + 0;
                }
                else
                {
                    m_SBHomeScore[2].spriteName = "num_" + flo.ToString();
                    m_SBHomeScore[4].spriteName = "num_" + flo.ToString();
                }

                if (left == 0)
                {
                    m_SBHomeScore[3].spriteName = "num_" + 0;
                    m_SBHomeScore[5].spriteName = "num_" + 0;
                }
                else
                {
                    m_SBHomeScore[3].spriteName = "num_" + left.ToString();
                    m_SBHomeScore[5].spriteName = "num_" + left.ToString();
                }
            }
            else
            {
                for (int i = 2; i < m_SBAwayScore.Length; i++)
                {
                    m_SBHomeScore[i].gameObject.SetActive(false);
                }
            }
        }

        // The hundreds slots 6 to 8 are always hidden in the two-digit layout.
        for (int i = 6; i < m_SBAwayScore.Length; i++)
        {
            m_SBAwayScore[i].gameObject.SetActive(false);
            m_SBHomeScore[i].gameObject.SetActive(false);
        }

        // Switches each of the first six digits on both sides back to position 0 of its
        // UIPosition. setTH switches them to position 1 once a side reaches 100.
        for (int i = 0; i < 6; i++)
        {
            m_SBAwayScore[i].GetComponent<UIPosition>().SetChangePosition(0);
            m_SBHomeScore[i].GetComponent<UIPosition>().SetChangePosition(0);
        }
    }

    /// <summary>
    /// Lays out three-digit scores when either total is 100 or more. It uses the same slot pattern
    /// as setTwo, plus hundreds in slots 6 to 8 and a shifted position for slots 0 to 5.
    /// </summary>
    void setTH(bool _TOP)
    {
        int ascore = 0;
        if (_TOP)
            ascore = m_nAwayScore - m_currentAnicount;
        else
            ascore = m_nAwayScore;

        // Three-way split, for example 123: flo 1, left_1 12 (which becomes 2 after subtracting
        // flo*10), and left_2 3. Below 100, flo is 0 and left_1 is already a single digit.
        int flo = ascore / 100;
        int left_1 = ascore / 10;
        int left_2 = ascore % 10;

        // Only a side with a hundreds digit switches on slots 6 to 8, moves slots 0 to 5 to
        // position 1 and writes its hundreds into slots 6 and 7.
        if (flo > 0)
        {
            left_1 = left_1 - ( flo* 10);
            for (int i = 6; i < m_SBAwayScore.Length; i++)
            {
                m_SBAwayScore[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < 6; i++)
            {
                m_SBAwayScore[i].GetComponent<UIPosition>().SetChangePosition(1);
            }

            m_SBAwayScore[6].spriteName = "num_" + flo.ToString();
            m_SBAwayScore[7].spriteName = "num_" + flo.ToString();
        }

        if (left_1 == 0)
        {
            m_SBAwayScore[0].spriteName = "num_" + 0;
            m_SBAwayScore[2].spriteName = "num_" + 0;
        }
        else
        {
            m_SBAwayScore[0].spriteName = "num_" + left_1.ToString();
            m_SBAwayScore[2].spriteName = "num_" + left_1.ToString();
        }
        if (left_2 == 0)
        {
            m_SBAwayScore[1].spriteName = "num_" + 0;
            m_SBAwayScore[3].spriteName = "num_" + 0;
        }

        else
        {
            m_SBAwayScore[1].spriteName = "num_" + left_2.ToString();
            m_SBAwayScore[3].spriteName = "num_" + left_2.ToString();
        }

        // As in setTwo, the home runs are subtracted only when _TOP is false.
        if (!_TOP)
            ascore = m_nHomeScore - m_currentAnicount;
        else
            ascore = m_nHomeScore;

        flo = ascore / 100;
        left_1 = ascore / 10;
        left_2 = ascore % 10;

        if (flo > 0)
        {
            left_1 = left_1 - (flo * 10);
            for (int i = 6; i < m_SBHomeScore.Length; i++)
            {
                m_SBHomeScore[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < 6; i++)
            {
                m_SBHomeScore[i].GetComponent<UIPosition>().SetChangePosition(1);
            }

            m_SBHomeScore[6].spriteName = "num_" + flo.ToString();
            m_SBHomeScore[7].spriteName = "num_" + flo.ToString();
        }

        if (left_1 == 0)
        {
            m_SBHomeScore[0].spriteName = "num_" + 0;
            m_SBHomeScore[2].spriteName = "num_" + 0;
        }
        else
        {
            m_SBHomeScore[0].spriteName = "num_" + left_1.ToString();
            m_SBHomeScore[2].spriteName = "num_" + left_1.ToString();
        }

        if (left_2 == 0)
        {
            m_SBHomeScore[1].spriteName = "num_" + 0;
            m_SBHomeScore[3].spriteName = "num_" + 0;
        }
        else
        {
            m_SBHomeScore[1].spriteName = "num_" + left_2.ToString();
            m_SBHomeScore[3].spriteName = "num_" + left_2.ToString();
        }

        // The away side scored in this branch, so its slots from 2 up are switched on. The home
        // side hides slots 4, 5 and 8.
        if (_TOP)
        {
            for (int i = 2; i < m_SBAwayScore.Length; i++)
            {
                m_SBAwayScore[i].gameObject.SetActive(true);
            }
            for (int i = 4; i < 6; i++)
            {
                m_SBHomeScore[i].gameObject.SetActive(false);
            }
            m_SBHomeScore[8].gameObject.SetActive(false);

            // Writes the new away total. For example, 99 to 101: the old 9,9 stay in slots 0 and
            // 1, the new hundreds 1 goes into slots 7 and 8, tens 0 into slots 2 and 4, and ones 1
            // into slots 3 and 5.
            if (m_currentAnicount > 0)
            {
                flo = m_nAwayScore / 100;
                left_1 = m_nAwayScore / 10;
                left_2 = m_nAwayScore % 10;

                if (flo > 0)
                {
                    left_1 = left_1 - (flo * 10);
                    m_SBAwayScore[7].spriteName = "num_" + flo.ToString();
                    m_SBAwayScore[8].spriteName = "num_" + flo.ToString();
                }

                if (left_1 == 0)
                {
                    m_SBAwayScore[2].spriteName = "num_" + 0;
                    m_SBAwayScore[4].spriteName = "num_" + 0;
                }
                
                else
                {
                    m_SBAwayScore[2].spriteName = "num_" + left_1.ToString();
                    m_SBAwayScore[4].spriteName = "num_" + left_1.ToString();
                }
                if (left_2 == 0)
                {
                    m_SBAwayScore[3].spriteName = "num_" + 0;
                    m_SBAwayScore[5].spriteName = "num_" + 0;
                }
                else
                {
                    m_SBAwayScore[3].spriteName = "num_" + left_2.ToString();
                    m_SBAwayScore[5].spriteName = "num_" + left_2.ToString();
                }
            }
            else
            {
                for (int i = 2; i < m_SBAwayScore.Length; i++)
                {
                    m_SBAwayScore[i].gameObject.SetActive(false);
                }
                m_SBAwayScore[6].gameObject.SetActive(true);
            }

            // The scoring side's hundreds slots are always switched on at the end, whatever the
            // branch above did.
            m_SBAwayScore[6].gameObject.SetActive(true);
            m_SBAwayScore[7].gameObject.SetActive(true);
            m_SBAwayScore[8].gameObject.SetActive(true);
        }
        else
        {
            // Home scored in this branch: the away side hides slots 4, 5 and 8, and every home
            // slot from 2 up is switched on.
            for (int i = 4; i < 6; i++)
            {
                m_SBAwayScore[i].gameObject.SetActive(false);
            }

            for (int i = 2; i < m_SBHomeScore.Length; i++)
            {
                m_SBHomeScore[i].gameObject.SetActive(true);
            }
            m_SBAwayScore[8].gameObject.SetActive(false);

            // Same rewrite as the away case, using the new home total.
            if (m_currentAnicount > 0)
            {
                flo = m_nHomeScore / 100;
                left_1 = m_nHomeScore / 10;
                left_2 = m_nHomeScore % 10;

                if (flo > 0)
                {
                    left_1 = left_1 - (flo * 10);
                    m_SBHomeScore[7].spriteName = "num_" + flo.ToString();
                    m_SBHomeScore[8].spriteName = "num_" + flo.ToString();
                }

                if (left_1 == 0)
                {
                    m_SBHomeScore[2].spriteName = "num_" + 0;
                    m_SBHomeScore[4].spriteName = "num_" + 0;
                }
                else
                {
                    m_SBHomeScore[2].spriteName = "num_" + left_1.ToString();
                    m_SBHomeScore[4].spriteName = "num_" + left_1.ToString();
                }
                if (left_2 == 0)
                {
                    m_SBHomeScore[3].spriteName = "num_" + 0;
                    m_SBHomeScore[5].spriteName = "num_" + 0;
                }
                else
                {
                    m_SBHomeScore[3].spriteName = "num_" + left_2.ToString();
                    m_SBHomeScore[5].spriteName = "num_" + left_2.ToString();
                }
            }
            else
            {
                for (int i = 2; i < m_SBAwayScore.Length; i++)
                {
                    m_SBHomeScore[i].gameObject.SetActive(false);
                }
                m_SBHomeScore[6].gameObject.SetActive(true);
            }


            // As for away, the home hundreds slots end up switched on.
            m_SBHomeScore[6].gameObject.SetActive(true);
            m_SBHomeScore[7].gameObject.SetActive(true);
            m_SBHomeScore[8].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Computes the runs just scored, refreshes the caches, then draws either the result digits or
    /// the live scoreboard. Each call consumes the difference, so a second call without new points
    /// gives m_currentAnicount 0.
    /// </summary>
    void SetScore(bool _IsResult = false)
    {
        HDLSceneManager _GameManager = (HDLSceneManager)GlobalData.GetGameManager();

        bool _HomeUpdate = false;
        // Only the batting half's side is compared. For example, in the top half m_currentAnicount
        // is the away side's gain.
        if (_GameManager.m_InningType == INNING_TYPE.eIT_TOP)
        {
            m_currentAnicount = _GameManager.m_AwayTeamPoint - m_nAwayScore;
            // The flag passed on is true when the away side batted in the top half, so setTwo
            // and setTH treat their _TOP argument as "the away score changed".
            _HomeUpdate = true;
        }
        else
        {
            m_currentAnicount = _GameManager.m_HomeTeamPoint - m_nHomeScore;
            _HomeUpdate = false;
        }

        // The caches are updated before drawing, so setTwo and setTH recover the previous total by
        // subtracting m_currentAnicount.
        m_nHomeScore = _GameManager.m_HomeTeamPoint;
        m_nAwayScore = _GameManager.m_AwayTeamPoint;

        // The result panel uses its own three digits and is not tied to the running animation
        // count.
        if (_IsResult)
        {
            
            if (m_nAwayScore >= 100)
            {
                // For example, 123 gives _100 1, _10 12 - 10 = 2 and _1 3, written to indices 2, 1
                // and 0.
                int _100 = m_nAwayScore / 100;
                int _10 = (m_nAwayScore / 10) - (_100 * 10);
                int _1 = m_nAwayScore % 10;

                m_ResultAwayScore[2].spriteName = "num_" + _100.ToString();
                m_ResultAwayScore[1].spriteName = "num_" + _10.ToString();
                m_ResultAwayScore[0].spriteName = "num_" + _1.ToString();
            }
            else
            {
                // Under 100, the tens and ones go back to position 0 and the hundreds digit is
                // hidden. For example, 7 gives num_0 at index 1 and num_7 at index 0.
                m_ResultAwayScore[1].GetComponent<UIPosition>().SetChangePosition(0);
                m_ResultAwayScore[0].GetComponent<UIPosition>().SetChangePosition(0);

                m_ResultAwayScore[1].spriteName = "num_" + ( m_nAwayScore/ 10).ToString();
                m_ResultAwayScore[0].spriteName = "num_" + ( m_nAwayScore % 10).ToString();

                m_ResultAwayScore[2].gameObject.SetActive(false);
            }

            if (m_nHomeScore >= 100)
            {
                int _100 = m_nHomeScore / 100;
                int _10 = (m_nHomeScore / 10) - (_100 * 10);
                int _1 = m_nHomeScore % 10;

                m_ResultHomeScore[2].spriteName = "num_" + _100.ToString();
                m_ResultHomeScore[1].spriteName = "num_" + _10.ToString();
                m_ResultHomeScore[0].spriteName = "num_" + _1.ToString();
            }
            else
            {
                m_ResultHomeScore[1].GetComponent<UIPosition>().SetChangePosition(0);
                m_ResultHomeScore[0].GetComponent<UIPosition>().SetChangePosition(0);

                m_ResultHomeScore[1].spriteName = "num_" + (m_nHomeScore / 10).ToString();
                m_ResultHomeScore[0].spriteName = "num_" + (m_nHomeScore % 10).ToString();

                m_ResultHomeScore[2].gameObject.SetActive(false);
            }
          
        }
        else
        {
            // The label takes the current batter's card year with its first two characters
            // dropped, followed by the upper-cased name. For example, 1998 gives "`98" followed by
            // two spaces and the name.
            m_RunningPlayerName.text =  "`" + _GameManager.m_HDLHitScene.m_PlayerBatter.GetCardBaseInfo().GetYear().ToString().Substring(2) +
                                        "  " + _GameManager.m_HDLHitScene.m_PlayerBatter.GetCardBaseInfo().GetName().ToUpper();

            // The two-digit layout is used only while both sides are under 100. Once either side
            // reaches 100, both sides go through setTH.
            if (m_nHomeScore < 100 && m_nAwayScore < 100)
            {
                setTwo(_HomeUpdate);
            }
            else
            {
                setTH(_HomeUpdate);
            }
        }
    }

    /// <summary>
    /// Writes a total straight onto a result digit array, ones at index 0 and tens at index 1. This
    /// holds for scores under 100.
    /// </summary>
    void StopScoreAnimation(UISprite[] old, int score)
    {
        int _1 = score % 10;
        int _10 = score / 10;

        old[0].spriteName = "num_" + _1.ToString();
        old[1].spriteName = "num_" + _10.ToString();
    }

    /// <summary>
    /// Shows the total minus the runs still to animate. For example, score 15 with
    /// m_currentAnicount 2 shows 1 and 3.
    /// </summary>
    void UpdateScoreAnimation(UISprite[] old, int score)
    {
        int _10 = (score - m_currentAnicount) / 10;
        int _1 = (score - m_currentAnicount) % 10;

        old[0].spriteName = "num_" + _1.ToString();
        old[1].spriteName = "num_" + _10.ToString();
    }

    /// <summary>
    /// Works on the scoreboard sprites for a new score and the runs it added.
    /// </summary>
    void SettingHomeScore(int _newScore, int upScore)
    {
        bool bTH = false;

        // bTH is set for three-digit scores, for example 104 / 100 = 1.
        if (_newScore / 100 > 0)
            bTH = true;
        
        if (upScore == 0)
        {
            if (bTH)
            {
                for (int i = 2; i < m_SBAwayScore.Length; i++)
                {
                    m_SBAwayScore[i].gameObject.SetActive(true);
                }

                m_SBHomeScore[4].gameObject.SetActive(false);
                m_SBHomeScore[5].gameObject.SetActive(false);
                m_SBHomeScore[8].gameObject.SetActive(false);

                if (upScore > 0)
                {
                    int _10 = m_nAwayScore / 10;
                    int _1 = m_nAwayScore % 10;
                    if (_10 == 0)
                    {
                        m_SBAwayScore[2].spriteName = "num_" + 0;
                        m_SBAwayScore[4].spriteName = "num_" + 0;
                    }
                    else
                    {
                        m_SBAwayScore[2].spriteName = "num_" + _10.ToString();
                        m_SBAwayScore[4].spriteName = "num_" + _10.ToString();
                    }

                    if (_1 == 0)
                    {
                        m_SBAwayScore[3].spriteName = "num_" + 0;
                        m_SBAwayScore[5].spriteName = "num_" + 0;
                    }
                    else
                    {
                        m_SBAwayScore[3].spriteName = "num_" + _1.ToString();
                        m_SBAwayScore[5].spriteName = "num_" + _1.ToString();
                    }
                }
                else
                {
                    for (int i = 2; i < m_SBAwayScore.Length; i++)
                    {
                        m_SBAwayScore[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {

            }
        }
        else
        {

        }
    }

    /// <summary>
    /// Restarts the tween from its start as a single forward play and routes its finish to
    /// OnAniFinish.
    /// </summary>
    private void PlayTween(TweenPosition tween)
    {
        tween.style = UITweener.Style.Once;
        tween.ResetToBeginning();
        tween.PlayForward();
        tween.onFinish = OnAniFinish;
    }

    /// <summary>
    /// Once every running tween has finished, one run is counted off. If runs remain, the chosen
    /// result digits show the in-between total through UpdateScoreAnimation.
    /// </summary>
    void OnAniFinish(UITweener go)
    {
        m_Tweencount -= 1;

        if (m_Tweencount == 0)
        {
            m_currentAnicount -= 1;
            if (m_currentAnicount > 0)
            {
                if (m_bHomeUpdateScore)
                    UpdateScoreAnimation(m_ResultHomeScore, m_nHomeScore);
                else
                    UpdateScoreAnimation(m_ResultAwayScore, m_nAwayScore);
            }
        }
    }

    /// <summary>
    /// Fills the result panel, chooses the win or lose image and sound from the player's side, and
    /// plays an extra sound when a postseason series is decided.
    /// </summary>
    void SetResult()
    {        
        // Besides drawing the result digits, this call overwrites the cached totals and
        // m_currentAnicount.
        SetScore(_IsResult: true);

        int _Win = 0;        
        int _Lose = 0;
        
        HDLSceneManager _GameManager = (HDLSceneManager)GlobalData.GetGameManager();
        // A higher home score is a win only if the player is the home side, as reported by
        // IsMyHomeGround; otherwise it counts as a loss.
        if (_GameManager.m_HomeTeamPoint > _GameManager.m_AwayTeamPoint)
        {
            if (GlobalData.IsMyHomeGround() == true)
                _Win++;
            else
                _Lose++;
        }
        else if (_GameManager.m_HomeTeamPoint < _GameManager.m_AwayTeamPoint)
        {
            if (GlobalData.IsMyHomeGround() == true)
                _Lose++;
            else
                _Win++;
        }
        else
        {
            // On a tie neither counter moves, so after this log the lose image and sound are used.
            Debug.LogError("ERROR : HDLGameResultUI::SetResult() Draw");
        }


        if (_Win > 0)
        {
            m_ResultSprite.SetActive(true);
            m_ResultSprite.GetComponent<UISprite>().spriteName = Utility.GetWinImage();
            
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_RESULT_WIN);
        }
        else
        {
            m_ResultSprite.SetActive(true);
            m_ResultSprite.GetComponent<UISprite>().spriteName = Utility.GetLoseImage();
            
            CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_RESULT_LOSE);
        }
        // Resizes the sprite to the native size of the image chosen above.
        m_ResultSprite.GetComponent<UISprite>().MakePixelPerfect();


        //포스트시즌일 경우. 시리즈 승패에 따라 사운드 효과
        if (GlobalData.g_eGameMode == (int)GAMEMODE.GAMEMODE_LEAGUE)
        {
            if (LeagueManager.LeagueInfo.IsLeaguePostseason())
            {
                // Adds this game's outcome to the stored series record before testing whether the
                // series is decided.
                byte MyTeamID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
                int MyWin = 0;
                int OpWin = 0;

                LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesRecord(LeagueManager.LeagueInfo.GetLeagueState(), MyTeamID, out MyWin, out OpWin);
                MyWin += _Win;
                OpWin += _Lose;

                POST_SEASON_MATCH MatchType = LeagueUtility.ConvertPostseasonMatch(LeagueManager.LeagueInfo.GetLeagueState(), LeagueManager.LeagueInfo.GetLeagueDivision());
                TeamRoundInfo[] MatchList = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeriesMatchList(MatchType);

                if (MatchList != null)
                {
                    int MatchListSize = MatchList.Length;
                    // WinCount is half the series length, rounded down. For example, a 7-game list
                    // gives 3, so the sound plays once either side has 4 wins, whether the player
                    // won or lost the series.
                    int WinCount = MatchListSize / 2;

                    if (WinCount < MyWin || WinCount < OpWin)      // 시리즈 승리/패배 한 경우.
                    {
                        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POSTSEASON_WIN);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Hands control to the game manager's GoGameEnd. The button delegate and the auto-end timer
    /// both call this.
    /// </summary>
    public void OnGameEnd()
    {
        HDLSceneManager _GameManager = (HDLSceneManager)GlobalData.GetGameManager();
        _GameManager.GoGameEnd();
    }
    #endregion
}
