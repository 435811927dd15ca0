/*
 * Drives the screen shown after a league stage ends, moving between three views: the postseason
 * bracket (TREE), the award menu (AWARD) and the closing group (END). OnEnter picks a result popup
 * from the reported state and the stage the league ended in. It creates the award menu only for a
 * SEASON league that was eliminated or won the World Series, then always opens the bracket.
 * SetState controls which panels and buttons are visible; OnBack, OnBackBtn and OnProgressButton
 * move between states, and GoLeagueEnd leaves the scene. AWARD is entered only when m_AwardMenu
 * exists, and the back handlers rely on that.
 */
using UnityEngine;

public class LeagueResultSceneUI : MonoBehaviour
{
    public UIButton ProgressBtn;
    public UIButton BackBtn;
	public GameObject LeagueEndGroup;

    /// <summary>
    /// Popups are created on first use and kept in these fields, so repeated OnEnter calls reuse
    /// the same instance.
    /// </summary>
    private PostSeasonEndPopupUI m_PostSeasonEndUI = null;
    private PostSeasonEnterPopupUI m_PostSeasonEnterUI = null;
    private PostSeasonSeriesWinnerPopupUI m_PostSeasonSeriesWinnerPopupUI = null;

    public LeagueResultPopup m_LeagueResultPopup = null;
    public PostSeasonMatchListUI m_PSMatchList = null;
    /// <summary>
    /// Stays null unless OnEnter created it; whether it exists decides if the AWARD step is part of
    /// the flow at all.
    /// </summary>
    private LeagueAwardMenuUI m_AwardMenu = null;

    /// <summary>
    /// Current view; changed only through SetState.
    /// </summary>
    LEAGUE_RESULTSCENE_STATE eState;
    
	void Awake () 
    {
        // Starts hidden; OnEnter shows it again only when the league ended during the pennant
        // race.
        m_LeagueResultPopup.OnExit();
    }

    /* public - Operation            */

    public void OnEnter(LEAGUE_STATE eType)
    {
        if (Singlton<LeagueManager>.I.LeagueOldEndState == LEAGUE_STATE.eLS_PENNANTRACE)
        {
            m_LeagueResultPopup.OnEnter();
        }
        // eLS_NONE means the player's team was eliminated; every other state here means it
        // advanced or won.
        if (eType == LEAGUE_STATE.eLS_NONE)
        {
            if (m_PostSeasonEndUI == null)
            {
                m_PostSeasonEndUI = ICreate.Create<PostSeasonEndPopupUI>("Camera", "UI/League/LeagueResult/PostSeasonEnterPopup_Fail");
            }
            m_PostSeasonEndUI.OnEnter();

            // The award menu is built only when the league type looked up from the total league
            // count is SEASON.
            LEAGUE_START_TYPE sType = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());
            if (m_AwardMenu == null && sType == LEAGUE_START_TYPE.SEASON)
            {
                m_AwardMenu = ICreate.Create<LeagueAwardMenuUI>("DefaultPanel", "UI/League/LeagueResult/LeagueAwardGroup");
                // Lets the award menu show or hide this screen's progress button while it is open.
                m_AwardMenu.NextBtnAction = SetProgressBtn;
            }
        }
        else
        {
            // Leaving the pennant race or the wild card uses the entry popup, which gets eType to
            // choose its wording; later rounds use the series winner popup.
            if (Singlton<LeagueManager>.I.LeagueOldEndState == LEAGUE_STATE.eLS_PENNANTRACE || Singlton<LeagueManager>.I.LeagueOldEndState == LEAGUE_STATE.eLS_POSTSEASON_WILDCARD)
            {
                if (m_PostSeasonEnterUI == null)
                {
                    m_PostSeasonEnterUI = ICreate.Create<PostSeasonEnterPopupUI>("Camera", "UI/League/LeagueResult/PostSeasonEnterPopup_Success");
                }
                m_PostSeasonEnterUI.OnEnter(eType);
            }
            else
            {
                if (m_PostSeasonSeriesWinnerPopupUI == null)
                {
                    m_PostSeasonSeriesWinnerPopupUI = ICreate.Create<PostSeasonSeriesWinnerPopupUI>("Camera", "UI/League/LeagueResult/PostSeasonSeriesWinnerPopup");
                }
                m_PostSeasonSeriesWinnerPopupUI.OnEnter();
            }

            // Besides elimination, only a World Series win gets an award menu.
            if (eType == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN)
            {
                LEAGUE_START_TYPE sType = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());
                if (m_AwardMenu == null && sType == LEAGUE_START_TYPE.SEASON)
                {
                    m_AwardMenu = ICreate.Create<LeagueAwardMenuUI>("DefaultPanel", "UI/League/LeagueResult/LeagueAwardGroup");
                    m_AwardMenu.NextBtnAction = SetProgressBtn;
                }
            }
        }

        SetState(LEAGUE_RESULTSCENE_STATE.TREE);
    }

    /// <summary>
    /// Each case sets the bracket, the award menu, the end group and both buttons, so the result
    /// never depends on the previous state.
    /// </summary>
    void SetState(LEAGUE_RESULTSCENE_STATE _State)
    {
        eState = _State;
        switch (eState)
        {
            case LEAGUE_RESULTSCENE_STATE.TREE:
                m_PSMatchList.OnEnter();
                if (m_AwardMenu != null)
                {
                    m_AwardMenu.OnExit();
                }

                // On the bracket only progress is offered; the back button appears from AWARD
                // onward.
                BackBtn.gameObject.SetActive(false);
                LeagueEndGroup.SetActive(false);
                ProgressBtn.gameObject.SetActive(true);
                break;
            case LEAGUE_RESULTSCENE_STATE.AWARD:
                m_PSMatchList.OnExit();
                if (m_AwardMenu != null)
                {
                    m_AwardMenu.OnEnter();
                }
	            
                LeagueEndGroup.SetActive(false);
                BackBtn.gameObject.SetActive(true);
                ProgressBtn.gameObject.SetActive(true);
                break;
            case LEAGUE_RESULTSCENE_STATE.END:
                m_PSMatchList.OnExit();
	            if (m_AwardMenu != null)
	            {
                    m_AwardMenu.OnExit();
	            }
				
                LeagueEndGroup.SetActive(true);
                BackBtn.gameObject.SetActive(true);
                ProgressBtn.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Steps backward from END and AWARD, but in TREE it moves forward instead: to AWARD when an
    /// award menu exists, otherwise out of the scene.
    /// </summary>
    public void OnBack()
    {
        if (eState == LEAGUE_RESULTSCENE_STATE.END)
        {
            SetState(m_AwardMenu != null ? LEAGUE_RESULTSCENE_STATE.AWARD : LEAGUE_RESULTSCENE_STATE.TREE);
        }
        else if (eState == LEAGUE_RESULTSCENE_STATE.AWARD)
        {
            // m_AwardMenu is non-null here because AWARD is entered only when it exists; true
            // returns to the bracket, false keeps the award view open.
            if (m_AwardMenu.OnBack())
            {
                SetState(LEAGUE_RESULTSCENE_STATE.TREE);
            }
        }
        else if (eState == LEAGUE_RESULTSCENE_STATE.TREE)
        {
            if (m_AwardMenu != null)
            {
                SetState(LEAGUE_RESULTSCENE_STATE.AWARD);
            }
            else
            {
                GoLeagueEnd();
            }
        }
    }

    /// <summary>
    /// Behaves like OnBack for AWARD and END, but does nothing in TREE, where the back button is
    /// hidden.
    /// </summary>
    public void OnBackBtn()
    {
        if (eState == LEAGUE_RESULTSCENE_STATE.AWARD)
        {
            if (m_AwardMenu.OnBack())
            {
                SetState(LEAGUE_RESULTSCENE_STATE.TREE);
            }
        }
        else if (eState == LEAGUE_RESULTSCENE_STATE.END)
        {
            SetState(m_AwardMenu != null ? LEAGUE_RESULTSCENE_STATE.AWARD : LEAGUE_RESULTSCENE_STATE.TREE);
        }
    }

    public void SetProgressBtn(bool bShow)
    {
        ProgressBtn.gameObject.SetActive(bShow);
    }
    
	/// <summary>
	/// Moves forward one view. Example: an eliminated SEASON league has an award menu, so presses
	/// go TREE, AWARD, END, then GoLeagueEnd.
	/// </summary>
	public void OnProgressButton()
	{
        if (eState == LEAGUE_RESULTSCENE_STATE.TREE)
        {
            if (m_AwardMenu != null)
            {
                SetState(LEAGUE_RESULTSCENE_STATE.AWARD);
            }
            else
            {
                // With no award menu, a SEASON league leaves at once, while other league types
                // show END first if the league is over.
                LEAGUE_START_TYPE sType = BLeagueStartTBL.GetLeagueType(LeagueManager.LeagueInfo.GetLeagueTotalCount());
                if (sType == LEAGUE_START_TYPE.SEASON)
                {
                    GoLeagueEnd();
                }
                else
                {
                    LEAGUE_STATE state = LeagueManager.LeagueInfo.GetLeagueState();
                    if (state == LEAGUE_STATE.eLS_NONE || state == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN)
                        SetState(LEAGUE_RESULTSCENE_STATE.END);
                    else
                        GoLeagueEnd();
                }
            }
	    }
        else if (eState == LEAGUE_RESULTSCENE_STATE.AWARD)
        {
            SetState(LEAGUE_RESULTSCENE_STATE.END);
	    }
        else if (eState == LEAGUE_RESULTSCENE_STATE.END)
        {
            GoLeagueEnd();
	    }
	}

    void GoLeagueEnd()
    {
        // This local hides the scene-state field of the same name and holds the league state, not
        // the view.
        LEAGUE_STATE eState = LeagueManager.LeagueInfo.GetLeagueState();

        // A finished league is reset and the cached league scenes are deleted before the intro is
        // pushed; otherwise play returns to the main league scene.
        if (eState == LEAGUE_STATE.eLS_NONE || eState == LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN)
        {
            Singlton<LeagueManager>.I.InitLeague(false);
            GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueMainScene);
            GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueResultScene);
            GlobalData.GetLevelManager().DeleteScene(GameScene.LeagueMatchResultScene);
            GlobalData.GetLevelManager().DeleteScene(GameScene.AllStarScene);
            GlobalData.GetLevelManager().DeleteScene(GameScene.HRDerby_Lobby);
            GlobalData.GetLevelManager().PushScene(GameScene.LeagueIntroScene, false);
        }
        else
        {
            GlobalData.GetLevelManager().PushScene(GameScene.LeagueMainScene, false);
        }
    }
}
