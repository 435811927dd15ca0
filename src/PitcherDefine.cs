/*
 * Pitcher enumerations: rotation lineup indexes, roster position slots, and the pitching scene's
 * state machine states with explicit numeric values.
 */
using UnityEngine;

public enum PITCHER_LINEUP
{
	ePL_NUM1 = 0,
	ePL_NUM2,
	ePL_NUM3,
	ePL_NUM4,
	ePL_NUM5,
	/// <summary>
	/// ePL_MAX equals 5, the number of rotation spots.
	/// </summary>
	ePL_MAX,
}

/// <summary>
/// Indexes 0 to 4 are SP slots, 5 to 9 are RP slots and 10 is the single CP slot; ePPS_MAX equals
/// 11.
/// </summary>
public enum PITCHER_POSITION_SLOT
{
	ePPS_SP1 = 0,
	ePPS_SP2,
	ePPS_SP3,
	ePPS_SP4,
	ePPS_SP5,
	ePPS_RP1,
	ePPS_RP2,
	ePPS_RP3,
	ePPS_RP4,
	ePPS_RP5,
	ePPS_CP1,
	ePPS_MAX,
}

/// <summary>
/// Internal, so it is visible only within this assembly. Values are explicit, so declaration order
/// is not numeric order.
/// </summary>
internal enum PITCHER_SCENESTATE
{
	ePS_NONE = 0,
	ePS_INITIALIZE = 1,
	ePS_LINEUP = 2,
	ePS_BATTER_ADMISSION = 3,
	ePS_PREPARE = 4,
	ePS_STEAL_BASE = 5,
	ePS_PREDICTION = 6,
	ePS_THROWTIMING = 7,
	ePS_THROW_WAIT = 8,
	ePS_THROWMOTION = 9,
	ePS_THROW = 10,
	ePS_THROWEND = 11,
	ePS_HIT = 12,
	ePS_BALL_DEAD = 13,
	ePS_USER_CONTROL_WAIT = 14,
	ePS_FOUL_BALL = 15,
	ePS_SCORE = 16,
	ePS_VISUAL = 17,
	ePS_CALC_PITCHING = 18,
	ePS_CALC_OUT = 19,
	ePS_TURN_END = 20,
	ePS_TURN_END_WAIT = 21,
	ePS_GAME_RESULT = 22,
	/// <summary>
	/// Value 31 is declared between 22 and 23, making it the highest state even though it is not
	/// listed last.
	/// </summary>
	ePS_BUNT_OUT = 31,
	ePS_GROUND = 23,
	ePS_PITCHER_ADMISSION = 24,
	ePS_DEAD_BALL = 25,
	ePS_HOMERUN_SCENE = 26,
	ePS_DEFENCE_POSITION = 27,
	ePS_LINEUP_2 = 28,
	ePS_LINEUP_3 = 29,
	ePS_INNING_CHANGE_DELAY = 30,
}
