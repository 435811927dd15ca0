/*
 * Ordered stages of the derby's round-by-round flow, plus the sub-steps within a single in-game
 * stage.
 */
using UnityEngine;

public enum HOMERUNDERBY_STEP
{
    /// <summary>
    /// Later members take implicit consecutive values, so inserting one renumbers every member
    /// after it.
    /// </summary>
    eHS_NONE = 0,
    eHS_LIENUP,
    eHS_PLAYER_SELECT,
    eHS_1ROUND_MATCH_LIST,
    eHS_1ROUND_PREGAME,
    eHS_1ROUND_GAME,
    eHS_1ROUND_AI,
	eHS_1ROUND_SWINGOFF,
    eHS_1ROUND_RESULT,

    eHS_2ROUND_MATCH_LIST,
    eHS_2ROUND_PREGAME,
    eHS_2ROUND_GAME,
    eHS_2ROUND_AI,
	eHS_2ROUND_SWINGOFF,
    eHS_2ROUND_RESULT,

    eHS_3ROUND_MATCH_LIST,
    eHS_3ROUND_PREGAME,
    eHS_3ROUND_GAME,
    eHS_3ROUND_AI,
	eHS_3ROUND_SWINGOFF,
    eHS_3ROUND_RESULT,

    eHS_FINALROUND_MATCH_LIST,
    eHS_FINALROUND_PREGAME,
	/// <summary>
	/// In the final round AI comes before GAME, the reverse of the order in the earlier rounds.
	/// </summary>
	eHS_FINALROUND_AI,
    eHS_FINALROUND_GAME,
	eHS_FINALROUND_SHOWDOWN,
    eHS_FINAL_RESULT,

	eHS_REWARD,
};


public enum HOMERUNDERBY_INGAME_STEP
{
	eHIS_NONE = 0,
	eHIS_UI_SEQ,
	eHIS_ADMISSION,
	eHIS_STANDBY,
	eHIS_BALLTHROW,
	eHIS_HIT,
	eHIS_AI_RESULT,
};
