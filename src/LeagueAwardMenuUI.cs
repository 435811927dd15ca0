/*
 * Acts as the awards menu: a main group of award buttons and three sub-panels for two-league
 * awards, a single award and per-position best players. Each button handler calls GoSubGroup to
 * hide the main group and notify NextBtnAction. It then opens a sub-panel with a title from the
 * string table and records from SeasonAwardPlayer. OnBack closes the first open sub-panel it finds
 * and returns false. When no sub-panel is open, it closes the menu and returns true. Awake must
 * run before any award is shown, because AttachUI resolves the record panels' widgets.
 */
using UnityEngine;

public class LeagueAwardMenuUI : MonoBehaviour {

	public LeagueAwardTwoPlayerUI	m_AwardPlayerTwo;
    public LeagueAwardOnePlayerUI	m_AwardPlayerOne;

    public LeagueAwardBestPlayerUI m_AwardPlayerBset;

    public GameObject MainGroup;

    /// <summary>
    /// Receives true when the view returns to the main group and false when a sub-panel opens.
    /// </summary>
    public System.Action<bool> NextBtnAction;

    void Awake()
    {
        m_AwardPlayerTwo.AttachUI();
        m_AwardPlayerOne.AttachUI();
    }

	/// <summary>
	/// Entering always starts from the main group with all three sub-panels hidden, whatever was
	/// open before.
	/// </summary>
	public void OnEnter () 
    {
        gameObject.SetActive(true);

        MainGroup.gameObject.SetActive(true);

        	m_AwardPlayerTwo.gameObject.SetActive(false);
       		m_AwardPlayerOne.gameObject.SetActive(false);

        m_AwardPlayerBset.gameObject.SetActive(false);
	}
	
	public void OnExit () 
    {
        gameObject.SetActive(false);
	}

    public bool OnBack()
    {
        // The checks run in a fixed order, and one back press closes only one sub-panel.
        if ( m_AwardPlayerTwo.gameObject.activeSelf ) 
        {
            m_AwardPlayerTwo.OnExit();
            GoSubGroup(false);
            MainGroup.gameObject.SetActive(true);

            return false;
        }
        else if ( m_AwardPlayerOne.gameObject.activeSelf ) 
        {
            m_AwardPlayerOne.OnExit();
            GoSubGroup(false);
            MainGroup.gameObject.SetActive(true);

            return false;
        }
        else if (m_AwardPlayerBset.gameObject.activeSelf)
        {
            m_AwardPlayerBset.OnExit();
            GoSubGroup(false);
            MainGroup.gameObject.SetActive(true);

            return false;
        }
        else
        {
            OnExit();
        }
        return true;
    }

    /// <summary>
    /// With bOk false this only notifies the callback and leaves MainGroup alone, which is why each
    /// OnBack branch re-enables MainGroup itself.
    /// </summary>
    void GoSubGroup(bool bOk = true)
    {
        if (NextBtnAction != null)
        {
            // The flag is negated, so listeners get true when returning to the main group.
            NextBtnAction(!bOk);
        }

        if (bOk)
        {
            MainGroup.gameObject.SetActive(false);
        }
    }
	
	// Button
	// mvp award
	public void OnMVPAwardButton() 
	{
        GoSubGroup();
		m_AwardPlayerTwo.OnEnter(BCommonStringTBL.GetStringG(1012007));
		// Both leagues' records are fetched and shown side by side. The Cy Young, relief and Hank
		// Aaron buttons follow the same pattern.
		PlayerAwardRecord _AL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_AL_MVP);
		PlayerAwardRecord _NL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_NL_MVP);
		m_AwardPlayerTwo.SetDoublePlayerAward(_AL,_NL);
	}
	// Cy Young
	public void OnCyYoungAwardButton() 
	{
        GoSubGroup();
		m_AwardPlayerTwo.OnEnter(BCommonStringTBL.GetStringG(1012005));
		PlayerAwardRecord _AL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_AL_CY_YOUNG);
		PlayerAwardRecord _NL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_NL_CY_YOUNG);
		m_AwardPlayerTwo.SetDoublePlayerAward(_AL,_NL);
	}
	// Reliefman Of The Year
	public void OnReliefManAwardButton()
	{
        GoSubGroup();
		m_AwardPlayerTwo.OnEnter(BCommonStringTBL.GetStringG(1012009));
		PlayerAwardRecord _AL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_AL_RELIEF_MAN);
		PlayerAwardRecord _NL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_NL_RELIEF_MAN);
		m_AwardPlayerTwo.SetDoublePlayerAward(_AL,_NL);
	}
	// Hank Aaron
	public void OnHankAaronAwardButton()
	{
	    GoSubGroup();
		m_AwardPlayerTwo.OnEnter(BCommonStringTBL.GetStringG(1012008));
		PlayerAwardRecord _AL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_AL_HANK_AARON);
		PlayerAwardRecord _NL = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_NL_HANK_AARON);
		m_AwardPlayerTwo.SetDoublePlayerAward(_AL,_NL);
	}
	// World Series MVP
	public void OnWSMVPAwardButton() 
	{
        GoSubGroup();
		// This award uses the single-player panel, which picks its league background from the
		// winner's team.
		m_AwardPlayerOne.OnEnter(BCommonStringTBL.GetStringG(1012006));
		PlayerAwardRecord _Series = SeasonAwardPlayer.GetAward(SEASON_AWARDS.eSA_WS_MVP);
		m_AwardPlayerOne.SetPlayerAward(_Series);
	}

    public void OnSilverSluggerButton()
    {
        GoSubGroup();
        // No league is selected here. The slots are filled only when SelectLeague runs, for
        // example through the toggle's OnChangeLeague.
        m_AwardPlayerBset.OnEnter(BCommonStringTBL.GetStringG(1012012));
    }
}
