/*
 * Shows the popup for advancing in the postseason. OnEnter(eType) first opens the popup through
 * the parameterless OnEnter, then fills the title, description and series icon. A wild card entry
 * gets its own text and the AL or NL wild card icon. Any other eType takes its icon from the
 * series that matches the stage the league ended in and the team's division.
 */
using UnityEngine;

public class PostSeasonEnterPopupUI : Mono_UI
{
    public UILabel Title;
    public UILabel Desc;
    public UISprite mark;

    /* public - Operation            */
    public override void Init()
    {

    }

    public void OnEnter(LEAGUE_STATE eType)
    {
        OnEnter();

        bool isAl = false;
        // Relies on enum order: every division value at or above eLD_AL_WEST counts as AL.
        if(LeagueManager.LeagueInfo.GetLeagueDivision() >= LEAGUE_DIVISION.eLD_AL_WEST)
        {
            isAl = true;
        }

        if (eType == LEAGUE_STATE.eLS_POSTSEASON_WILDCARD)
        {
            
            Title.text = BCommonStringTBL.GetStringG(1009134);
            Desc.text = string.Format("{0}\n{1}", BCommonStringTBL.GetStringG(1009135), BCommonStringTBL.GetStringG(1009136));

            if (isAl)
                mark.spriteName = Utility.GetPSSeriesIcon(POST_SEASON_MATCH.ePSM_AL_WC);
            else
                mark.spriteName = Utility.GetPSSeriesIcon(POST_SEASON_MATCH.ePSM_NL_WC);
        }
        else
        {
            Title.text = BCommonStringTBL.GetStringG(1009125);

            POST_SEASON_MATCH type = LeagueUtility.ConvertPostseasonMatch(Singlton<LeagueManager>.I.LeagueOldEndState, LeagueManager.LeagueInfo.GetLeagueDivision());

            // When no series matches the old state and division, the icon falls back to the first
            // division series of the team's league.
            if (type == POST_SEASON_MATCH.ePSM_NONE)
            {
                if (isAl)
                    type = POST_SEASON_MATCH.ePSM_AL_DS1;
                else
                    type = POST_SEASON_MATCH.ePSM_NL_DS1;
            }

            mark.spriteName = Utility.GetPSSeriesIcon(type);
            TEAM_LEAGUE eLeagueType = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);
            // Only the middle description line depends on whether the team's league resolves to
            // MAX.
            if (eLeagueType == TEAM_LEAGUE.MAX)
            {
                Desc.text = string.Format("{0}\n{1}\n{2}", BCommonStringTBL.GetStringG(1009126), BCommonStringTBL.GetStringG(1009127), BCommonStringTBL.GetStringG(1009129));
            }
            else
            {
                Desc.text = string.Format("{0}\n{1}\n{2}", BCommonStringTBL.GetStringG(1009126), BCommonStringTBL.GetStringG(1009128), BCommonStringTBL.GetStringG(1009129));
            }
        }
    }
}
