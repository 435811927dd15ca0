/*
 * Shared game-play enumerations: pitch and hit outcomes, inning halves, equipment slots, mesh
 * surface attributes, base indexes and object report kinds. Several end with a MAX member whose
 * value equals the number of members before it, so it can size arrays or bound loops.
 */
using UnityEngine;

/// <summary>
/// Starts at eHRT_NONE = 0, so a default-initialized field reads as no result.
/// </summary>
public enum HIT_RESULT_TYPE
{
	eHRT_NONE = 0,
	eHRT_STRIKE,
	eHRT_BALL,
	eHRT_FOURBALL,
	eHRT_OUT,
	eHRT_HOMERUN,
	eHRT_TWOBASE,
	eHRT_FOUL,
	eHRT_SAFE,
	eHRT_DEAD_BALL,
	eHRT_GRANDSLAM,
	eHRT_BATTER_CAHNGE,
	eHRT_PITCHER_CAHNGE,
	eHRT_SWING_FAST,
	eHRT_SWING_SLOW,
	eHRT_STRIKE_OUT,
}

public enum HOG_POSITIVE_TYPE
{
	eHPT_FOUL = 0,
	eHPT_FAIR,
	eHPT_SLIDING_CATCH,
	eHPT_DEFENSE_CATCH,
	eHPT_DOUBLE_OUT,
	eHPT_HOME_RUN,
}

public enum INNING_TYPE
{
	eIT_TOP = 0,
	eIT_BOTTOM,
}

/// <summary>
/// eIRI_MAX equals 8, one past the last index.
/// </summary>
public enum INTERSECTION_RAY_INDEX
{
	eIRI_1ST = 0,
	eIRI_2ST,
	eIRI_3ST,
	eIRI_4ST,
	eIRI_5ST,
	eIRI_6ST,
	eIRI_7ST,
	eIRI_8ST,
	eIRI_MAX,
}

/// <summary>
/// eIE_MAX equals 17, the number of equipment slots listed above it.
/// </summary>
public enum ITEM_EQUIP
{
	eIE_BODY = 0,
	eIE_PANTS,
	eIE_FACE,
	eIE_UNDER_SHIRTS,
	eIE_GLOVE_R,
	eIE_GLOVE_L,
	eIE_SHOSE,
	eIE_GUARD_FOOT_L,
	eIE_GUARD_FOOT_R,
	eIE_CAP,
	eIE_ARM_L,
	eIE_ARM_R,
	eIE_GOGGLE,
	eIE_ARMBAND_L,
	eIE_ARMBAND_R,
	eIE_BAT_L,
	eIE_BAT_R,
	eIE_MAX,
}

public enum ITEM_NAME
{
	eIN_BAT = 0,
	eIN_CAP,
	eIN_HELMET,
}

public enum JUDGE_TYPE
{
	eJT_HOME = 0,
	eJT_1ST_BASE,
	eJT_2ST_BASE,
	eJT_3ST_BASE,
	eJT_MAX,
}

public enum MAIN_ROLE
{
	eMR_NONE = 0,
	eMR_HERO,
	eMR_PLAYER,
}

/// <summary>
/// eMATTR_NONE is -1, so default(MESH_ATTRIBUTE) is 0, which is eMATTR_NN_NORMAL rather than none.
/// </summary>
public enum MESH_ATTRIBUTE
{
	eMATTR_NONE = -1,
	eMATTR_NN_NORMAL = 0,
	eMATTR_IR_WIREMESH = 1,
	eMATTR_HD_CEMENT = 2,
	eMATTR_FS_FENSE = 3,
	eMATTR_WB_WEB = 4,
	eMATTR_MD_MOUND = 5,
	eMATTR_HR_HOMERUN_CHECKER = 6,
	eMATTR_HD_STAND = 7,
	eMATTR_OT_STADIUM = 8,
}

public enum MINIMAP
{
	eMM_1ST_BASE = 0,
	eMM_2ST_BASE,
	eMM_3ST_BASE,
	eMM_HOME_BASE,
	eMM_BASE_MAX,
}

public enum OBJECT_NAME
{
	eON_GLOVE_L = 0,
	eON_GLOVE_R,
	eON_HAND_L,
	eON_HAND_R,
}

public enum OBJECT_REPORT_TYPE
{
	eORT_NONE = 0,
	eORT_BALL_IMPACT,
	eORT_BALL_END,
	eORT_BALL_DEAD,
}

public enum PITCHER_ADJ_STRENGTH
{
	ePAS_THROW = 0,
	ePAS_HIT,
	ePAS_HOMERUN,
	ePAS_WINNINGSHOT_THROW,
	ePAS_RUNNER_HOLD,
}

/// <summary>
/// Values follow declaration order, not the digits in the names: ePC_NUMBER4 is 1 and ePC_NUMBER2
/// is 2.
/// </summary>
public enum PJ_COLOR
{
	ePC_NUMBER1 = 0,
	ePC_NUMBER4,
	ePC_NUMBER2,
	ePC_NUMBER3,
	ePC_NAME,
	ePC_MAX,
}
