/*
 * Player card enumerations: card grades, extra stat kinds, display modes, hidden stat flags and
 * limits, career record columns and equip or inventory slot kinds.
 */
using UnityEngine;

/// <summary>
/// Starts at 1, so default(PLAYERBOOKCARD_KIND), which is 0, matches no member.
/// </summary>
public enum PLAYERBOOKCARD_KIND
{
	BASIC = 1,
	REGULAR = 2,
	STAR = 3,
	GOLDEN = 4,
	LEGEND = 5,
	BLACK = 6,
}

public enum PLAYERCARD_ADD_STAT
{
	C_STAMINA = 0,
	C_RECOVERY,
	C_THROW,
	C_SPEED,
	C_SPIRITS,
	B_LCONTACT,
	B_RCONTACT,
	B_POWER,
	P_CONTROL,
	P_SPEED,
	/// <summary>
	/// MAX equals 10: five C_ stats, three B_ stats and two P_ stats.
	/// </summary>
	MAX,
}

public enum PLAYERCARD_DISPLAY_TYPE
{
	MYCARD = 0,
	DETAILDISPLAY,
	SHOPDISPLAY,
}

/// <summary>
/// Mixes the flag values 0 and 1 with two limits: at most 3 hidden stats and 40 coach inventory
/// slots.
/// </summary>
public enum PLAYERCARD_HIDDEN_STAT
{
	eDISABLE = 0,
	eENABLE = 1,
	eMAX_HIDDEN_STAT_COUNT = 3,
	eMAX_COACH_INVEN_COUNT = 40,
}

/// <summary>
/// Each TEST_ value is 90 plus its matching grade, e.g. TEST_GOLDEN = 93 for GOLDEN = 3. ELITE (7)
/// has no TEST_ counterpart.
/// </summary>
public enum PLAYERCARD_KIND
{
	NONE = 0,
	BRONZE = 1,
	SILVER = 2,
	GOLDEN = 3,
	PLATINUM = 4,
	SIGNATURE = 5,
	BLACKEDITION = 6,
	ELITE = 7,
	TEST_BRONZE = 91,
	TEST_SILVER = 92,
	TEST_GOLDEN = 93,
	TEST_PLATINUM = 94,
	TEST_SIGNATURE = 95,
	TEST_BLACKEDITION = 96,
}

public enum PLAYERCARD_L_BACKTYPE
{
	PITCH = 0,
	POSITION,
}

public enum PLAYERCARD_RECORD
{
	GONG_POINT = 0,
	GAMES,
	BATS,
	HIT1,
	HIT2,
	HIT3,
	HOMERUN,
	GRANDSLAM,
	BALLS,
	HITBYPITCH,
	STRIKEOUTS,
	RBI,
	RUNS,
	STEAL_TRY,
	STEAL_SUCCESS,
	SACRIFICE_HIT,
	SACRIFICE_FLY,
	WINNING_HIT,
	DOUBLE_PLAY,
	RUNNING_OUT,
	STARTING_COUNT,
	COMPETE_IN,
	OPPONENT_AB,
	PITCHCOUNT,
	OUTS,
	QS,
	WIN,
	LOSE,
	SAVE,
	HOLD,
	BLOWN,
	RELEIF_POINT,
	CG,
	SHO,
	P_HITS,
	P_HOMERUN,
	P_BALLS,
	P_HITBYPITCH,
	P_STRIKEOUTS,
	P_RUNS,
	B_CYCLINGHIT,
	B_3030CLUB,
	/// <summary>
	/// MAX equals 42, the number of record columns above it.
	/// </summary>
	MAX,
}

/// <summary>
/// ePCT_NONE is -1, so default(PLAYERCARD_SLOT_TYPE) is 0, which is ePCT_EQUIP_BATTER, not none.
/// </summary>
public enum PLAYERCARD_SLOT_TYPE
{
	ePCT_NONE = -1,
	ePCT_EQUIP_BATTER = 0,
	ePCT_EQUIP_PITCHER = 1,
	ePCT_INVEN_BATTER = 2,
	ePCT_INVEN_PITCHER = 3,
}
