/*
 * Maps a league phase and a division to the postseason series that division's side plays in that
 * phase.
 */
using UnityEngine;

public class LeagueUtility
{
    public static POST_SEASON_MATCH ConvertPostseasonMatch(LEAGUE_STATE eLeague, LEAGUE_DIVISION eDivision)
    {
        // Only the three AL divisions set bAL; any other division, including an unexpected value,
        // picks the NL series.
        bool bAL = false;
        if (eDivision == LEAGUE_DIVISION.eLD_AL_CENTRAL ||
            eDivision == LEAGUE_DIVISION.eLD_AL_EAST ||
            eDivision == LEAGUE_DIVISION.eLD_AL_WEST)
        {
            bAL = true;
        }

        switch (eLeague)
        {
            case LEAGUE_STATE.eLS_POSTSEASON_WILDCARD:
                if (bAL) return POST_SEASON_MATCH.ePSM_AL_WC;
                return POST_SEASON_MATCH.ePSM_NL_WC;

            case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
                if (bAL) return POST_SEASON_MATCH.ePSM_AL_DS1;
                return POST_SEASON_MATCH.ePSM_NL_DS1;

            case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
                if (bAL) return POST_SEASON_MATCH.ePSM_AL_DS2;
                return POST_SEASON_MATCH.ePSM_NL_DS2;

            case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
                if (bAL) return POST_SEASON_MATCH.ePSM_AL_CS;
                return POST_SEASON_MATCH.ePSM_NL_CS;

            // The World Series ignores the division.
            case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
                return POST_SEASON_MATCH.ePSM_WS;
        }
        // Any phase that is not one of the postseason rounds above returns ePSM_NONE.
        return POST_SEASON_MATCH.ePSM_NONE;
    }
}
