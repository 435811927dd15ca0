/*
 * Fills the elimination popup's title and description from the common string table. The text
 * depends on the stage the league ended in and, for division and championship rounds, on whether
 * the team's division is one of the three AL divisions. Init reads both values from the league
 * manager and passes them to SetInfo.
 */
using UnityEngine;

public class PostSeasonEndPopupUI : Mono_UI
{
    public UILabel Title;
    public UILabel Desc;

    /* public - Operation            */
    public override void Init()
    {
        SetInfo(Singlton<LeagueManager>.I.LeagueOldEndState, LeagueManager.LeagueInfo.GetLeagueDivision());
    }

    /* private - Operation           */

    void SetInfo(LEAGUE_STATE type, LEAGUE_DIVISION division)
    {
        // Strings are looked up by numeric ID; each description is a set of table strings joined
        // with newlines, with a blank line before the shared closing line.
        BCommonStringTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        switch (type)
        {
            // Pennant race and wild card produce identical text.
            case LEAGUE_STATE.eLS_PENNANTRACE:
                Title.text = pTable.GetString(1009130);
                Desc.text = pTable.GetString(1009131) + "\n" + pTable.GetString(1009132) + "\n\n" + pTable.GetString(1009133);
                break;
            case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:
                Title.text = pTable.GetString(1009130);
                Desc.text = pTable.GetString(1009131) + "\n" + pTable.GetString(1009132) + "\n\n" + pTable.GetString(1009133);
                break;
            case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
            case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
                // Any division other than these three AL values, including an unexpected one,
                // takes the else branch.
                if (division == LEAGUE_DIVISION.eLD_AL_WEST || division == LEAGUE_DIVISION.eLD_AL_CENTRAL || division == LEAGUE_DIVISION.eLD_AL_EAST)
                {
                    Title.text = pTable.GetString(1011020);
                    Desc.text = pTable.GetString(1011004) + pTable.GetString(1011024) + "\n" + pTable.GetString(1011025) + "\n\n" + pTable.GetString(1009133);
                }
                else
                {
                    Title.text = pTable.GetString(1011021);
                    Desc.text = pTable.GetString(1011003) + pTable.GetString(1011024) + "\n" + pTable.GetString(1011025) + "\n\n" + pTable.GetString(1009133);
                }
                break;
            // Both branches of the championship case use the same description start; only the
            // title differs.
            case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
                if (division == LEAGUE_DIVISION.eLD_AL_WEST || division == LEAGUE_DIVISION.eLD_AL_CENTRAL || division == LEAGUE_DIVISION.eLD_AL_EAST)
                {
                    Title.text = pTable.GetString(1011022);
                    Desc.text = pTable.GetString(1011005) + pTable.GetString(1011024) + "\n" + pTable.GetString(1011025) + "\n\n" + pTable.GetString(1009133);
                }
                else
                {
                    Title.text = pTable.GetString(1011023);
                    Desc.text = pTable.GetString(1011005) + pTable.GetString(1011024) + "\n" + pTable.GetString(1011025) + "\n\n" + pTable.GetString(1009133);
                }
                break;

            // The World Series has no division split. A state with no case here, such as eLS_NONE,
            // leaves both labels as they were.
            case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
                Title.text = pTable.GetString(1011026);
                Desc.text = pTable.GetString(1011027) + "\n" + pTable.GetString(1011025) + "\n\n" + pTable.GetString(1009133);
                break;
        }
    }
}
