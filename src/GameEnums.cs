/// <summary>
/// Declares the integer-backed enums the game uses as keys for config slots, rule-data slots,
/// sounds, UI layers, scenes, UI states, popups and play modes. Every member has an explicit value,
/// so the numbers themselves are what other code stores, compares and casts. Several enums end with
/// a MAX-style member equal to the number of distinct values before it, which fits sizing arrays or
/// bounding loops. Others start at -1 or skip numbers, and those cannot be walked as a dense range
/// from zero. An unassigned enum field holds 0, so whichever member is 0 is the default.
/// </summary>
public enum GAME_CONFIG
{
	/// <summary>
	/// Values run without gaps from 0 to 74 and no count member follows, so a table indexed by this
	/// enum needs 75 entries, not 74.
	/// </summary>
	eGC_CONTACTBOX_MAX = 0,
	eGC_CONTACTBOX_MIN = 1,
	eGC_CONTACTBOX_EXT_MAX = 2,
	eGC_CONTACTBOX_EXT_MIN = 3,
	eGC_THROW_DISTANCE = 4,
	eGC_HITFORCE_MAX = 5,
	eGC_SZONE_XWIDTH = 6,
	eGC_SZONE_YWIDTH = 7,
	eGC_SZONE_YHEIGHT = 8,
	eGC_THROW_SPEED = 9,
	/// <summary>
	/// These two slots have derby counterparts at 73 and 74. Code that switches modes must pick the
	/// matching pair, since the derby values sit at the end rather than next to these.
	/// </summary>
	eGC_SZONE_START_PERONE = 10,
	eGC_SZONE_END_PERONE = 11,
	eGC_HIT_GUAGE_UISIZE = 12,
	eGC_HIT_GUAGE_UIPOSITION = 13,
	eGC_IMPACT_GUAGE_UISIZE = 14,
	eGC_HIT_GUAGE_LENGTH = 15,
	/// <summary>
	/// These twelve contact-degree slots, 16 to 27, line up with HIT_PARAM's first twelve members
	/// at a fixed offset of 16. For example, 20 minus 16 gives 4, eHP_CONTACT_EXT_MID_DEGREE.
	/// </summary>
	eGC_SZONE_CONTACT_LODEGREE = 16,
	eGC_SZONE_CONTACT_MIDDEGREE = 17,
	eGC_SZONE_CONTACT_HIDEGREE = 18,
	eGC_SZONE_CONTACT_EXT_LODEGREE = 19,
	eGC_SZONE_CONTACT_EXT_MIDDEGREE = 20,
	eGC_SZONE_CONTACT_EXT_HIDEGREE = 21,
	eGC_SZONE_CONTACT_LEFTDEGREE = 22,
	eGC_SZONE_CONTACT_CENTERDEGREE = 23,
	eGC_SZONE_CONTACT_RIGHTDEGREE = 24,
	eGC_SZONE_CONTACT_EXT_LEFTDEGREE = 25,
	eGC_SZONE_CONTACT_EXT_CENTERDEGREE = 26,
	eGC_SZONE_CONTACT_EXT_RIGHTDEGREE = 27,
	eGC_SZONE_GUAGE_LEFTDEGREE = 28,
	eGC_SZONE_GUAGE_CENTERDEGREE = 29,
	eGC_SZONE_GUAGE_RIGHTDEGREE = 30,
	eGC_SZONE_CONTACT_OUTUP_VALUE = 31,
	eGC_SZONE_CONTACT_OUTDOWN_VALUE = 32,
	eGC_SZONE_CONTACT_OUTLR_VALUE = 33,
	eGC_BATTER_HIT_POWER_MAX = 34,
	eGC_BATTER_HIT_POWER_MIN = 35,
	eGC_PITCHER_THROW_POWER_MAX = 36,
	eGC_BATTER_HIT_ADD_POWER = 37,
	eGC_THROWBALL_SPEED_MAX = 38,
	eGC_PREDICTBOX_MAX = 39,
	eGC_PREDICTBOX_MIN = 40,
	eGC_BALL_QUALITY_FORCE_MAX = 41,
	eGC_BALL_QUALITY_FORCE_MIN = 42,
	/// <summary>
	/// These four swing-power slots come in the order LR_MAX, LH_MAX, LR_MIN, LH_MIN. HIT_PARAM
	/// orders the same names LR_MAX, LR_MIN, LH_MAX, LH_MIN, so no single offset maps one set onto
	/// the other.
	/// </summary>
	eGC_SWING_POWER_LR_MAX = 43,
	eGC_SWING_POWER_LH_MAX = 44,
	eGC_SWING_POWER_LR_MIN = 45,
	eGC_SWING_POWER_LH_MIN = 46,
	eGC_BUNT_POWER_CALC = 47,
	eGC_SWING_GUESSHITTING_POWER_CALC = 48,
	eGC_AUTOTRACKING_MOVESPEED_MAX = 49,
	eGC_AUTOTRACKING_MOVESPEED_MIN = 50,
	eGC_AUTOTRACKING_RANGE_CONTACTBOX = 51,
	eGC_AUTOTRACKING_RANGE_CONTACTBOX_EXT = 52,
	eGC_AUTOTRACKING_RANGE_OUT_MAX = 53,
	eGC_AUTOTRACKING_RANGE_OUT_MIN = 54,
	eGC_PITCHING_EXT_SIZEX = 55,
	eGC_PITCHING_EXT_SIZEY = 56,
	eGC_STEAL_STARTTIME_MAX = 57,
	eGC_STEAL_STARTTIME_MIN = 58,
	eGC_STEAL_STARTTIME_MAX_AI = 59,
	eGC_STEAL_STARTTIME_MIN_AI = 60,
	/// <summary>
	/// Five condition tiers, 61 to 65, are followed by five strength tiers, 66 to 70. Each run is
	/// consecutive, so the fourth strength tier is 66 + 3 = 69.
	/// </summary>
	eGC_CONDITION_EFFECT_BEST = 61,
	eGC_CONDITION_EFFECT_GOOD = 62,
	eGC_CONDITION_EFFECT_NORMAL = 63,
	eGC_CONDITION_EFFECT_BAD = 64,
	eGC_CONDITION_EFFECT_WORST = 65,
	eGC_STRENGTH_EFFECT_1ST = 66,
	eGC_STRENGTH_EFFECT_2ND = 67,
	eGC_STRENGTH_EFFECT_3RD = 68,
	eGC_STRENGTH_EFFECT_4TH = 69,
	eGC_STRENGTH_EFFECT_5TH = 70,
	eGC_SZONE_XWIDTH_GAP = 71,
	eGC_SZONE_YWIDTH_GAP = 72,
	eGC_SZONE_START_PERONE_HOMERUNDERBY = 73,
	eGC_SZONE_END_PERONE_HOMERUNDERBY = 74,
}

public enum GAME_ROLE
{
	eGR_NONE = 0,
	eGR_BATTER = 1,
	eGR_PITCHER = 2,
	eGR_CATCHER = 3,
}

/// <summary>
/// Members pair a _100 and a _40 variant for many settings. The BattleMode variants, 66 to 72, form
/// a separate block at the end rather than sitting beside their counterparts.
/// </summary>
public enum GAME_RULEDATA
{
	eRD_STRENGTH_DIVIDE_1ST = 0,
	eRD_STRENGTH_DIVIDE_2ND = 1,
	eRD_RELEASE_DIVIDE_1ST = 2,
	eRD_RELEASE_DIVIDE_2ND = 3,
	eRD_RELEASE_NORMAL_STRENGTH1ST_BAD_PER = 4,
	eRD_RELEASE_NORMAL_STRENGTH2ND_BAD_PER = 5,
	eRD_RELEASE_NORMAL_STRENGTH3RD_BAD_PER = 6,
	eRD_SPRITS_THROW_100 = 7,
	eRD_SPRITS_THROW_40 = 8,
	eRD_SPRITS_HIT_100 = 9,
	eRD_SPRITS_HIT_40 = 10,
	eRD_SPRITS_HOMERUN_100 = 11,
	eRD_SPRITS_HOMERUN_40 = 12,
	eRD_COTROL_RELEASE_100 = 13,
	eRD_COTROL_RELEASE_40 = 14,
	eRD_COTROL_RELEASE_STRENGTH_3RD = 15,
	eRD_COTROL_RELEASE_STRENGTH_2ND = 16,
	eRD_COTROL_RELEASE_STRENGTH_1ST = 17,
	eRD_SPRITS_RELEASE_RUNNER_100 = 18,
	eRD_SPRITS_RELEASE_RUNNER_40 = 19,
	eRD_BALLSPEED_STRENGTH_3RD = 20,
	eRD_BALLSPEED_STRENGTH_2ND = 21,
	eRD_BALLSPEED_STRENGTH_1ST = 22,
	eRD_BALLSPEED_RELEASE_BAD = 23,
	eRD_BALLSPEED_RELEASE_NORMAL = 24,
	eRD_BALLSPEED_RELEASE_GOOD = 25,
	eRD_BALLSPEED_RELEASE_PERFECT = 26,
	eRD_BALLQUALITY_STRENGTH_3RD = 27,
	eRD_BALLQUALITY_STRENGTH_2ND = 28,
	eRD_BALLQUALITY_STRENGTH_1ST = 29,
	eRD_BALLQUALITY_RELEASE_BAD = 30,
	eRD_BALLQUALITY_RELEASE_NORMAL = 31,
	eRD_BALLQUALITY_RELEASE_GOOD = 32,
	eRD_BALLQUALITY_RELEASE_PERFECT = 33,
	eRD_SPRITS_WINNINGSHOT_100 = 34,
	eRD_SPRITS_WINNINGSHOT_40 = 35,
	eRD_PITCHER_D100_PITCHDELAY_BAD = 36,
	eRD_PITCHER_D100_PITCHDELAY_NORMAL = 37,
	eRD_PITCHER_D100_PITCHDELAY_GOOD = 38,
	eRD_PITCHER_D100_PITCHDELAY_PERFECT = 39,
	eRD_PITCHER_D40_PITCHDELAY_BAD = 40,
	eRD_PITCHER_D40_PITCHDELAY_NORMAL = 41,
	eRD_PITCHER_D40_PITCHDELAY_GOOD = 42,
	eRD_PITCHER_D40_PITCHDELAY_PERFECT = 43,
	eRD_CATCHER_D100_THROWDELAY = 44,
	eRD_CATCHER_D40_THROWDELAY = 45,
	eRD_COTROL_RELEASE_ACCEL_100 = 46,
	eRD_COTROL_RELEASE_ACCEL_40 = 47,
	eRD_COTROL_RELEASE_SIZE_MAX = 48,
	eRD_COTROL_RELEASE_SIZE_MIN = 49,
	eRD_RELEASE_DIVIDE_BEST_100 = 50,
	eRD_RELEASE_DIVIDE_GOOD_100 = 51,
	eRD_RELEASE_DIVIDE_NORMAL_100 = 52,
	eRD_RELEASE_DIVIDE_BEST_40 = 53,
	eRD_RELEASE_DIVIDE_GOOD_40 = 54,
	eRD_RELEASE_DIVIDE_NORMAL_40 = 55,
	eRD_RELEASE_DIVIDE_BEST_STRENGTH1ST = 56,
	eRD_RELEASE_DIVIDE_GOOD_STRENGTH1ST = 57,
	eRD_RELEASE_DIVIDE_NORMAL_STRENGTH1ST = 58,
	eRD_RELEASE_DIVIDE_BEST_STRENGTH2ND = 59,
	eRD_RELEASE_DIVIDE_GOOD_STRENGTH2ND = 60,
	eRD_RELEASE_DIVIDE_NORMAL_STRENGTH2ND = 61,
	eRD_RELEASE_DIVIDE_BEST_STRENGTH3RD = 62,
	eRD_RELEASE_DIVIDE_GOOD_STRENGTH3RD = 63,
	eRD_RELEASE_DIVIDE_NORMAL_STRENGTH3RD = 64,
	eRD_CHECK_STRENGTHMINUS = 65,
	eRD_SPRITS_THROW_100_BattleMode = 66,
	eRD_SPRITS_THROW_40_BattleMode = 67,
	eRD_SPRITS_HIT_100_BattleMode = 68,
	eRD_SPRITS_HIT_40_BattleMode = 69,
	eRD_SPRITS_HOMERUN_100_BattleMode = 70,
	eRD_SPRITS_HOMERUN_40_BattleMode = 71,
	eRD_SPRITS_Batter_BattleMode = 72,
	eRD_RELEASE_correction_MAX = 73,
	eRD_RELEASE_correction_MIN = 74,
	eRD_RELEASE_correction_IN_MAX = 75,
	eRD_RELEASE_correction_IN_MIN = 76,
	/// <summary>
	/// Equals the count of members 0 to 76, so it can size a rule-data array or stop a loop before
	/// an out-of-range index.
	/// </summary>
	eRD_MAX = 77,
}

public enum GAME_SOUND
{
	eGS_BUNT = 0,
	eGS_CATCHER_CATCH = 1,
	eGS_DEFENCECATCH = 2,
	eGS_FENCEHIT = 3,
	eGS_HIT1 = 4,
	eGS_HIT2 = 5,
	eGS_HIT3 = 6,
	eGS_HIT4 = 7,
	eGS_PITCH = 8,
	eGS_k_PITCH = 9,
	eGS_SCORE = 10,
	eGS_SWING = 11,
	eGS_DEFENCETHROW = 12,
	eGS_TIME = 13,
	eGS_SLIDING = 14,
	eGS_PAIN = 15,
	eGS_CHANCE = 16,
	eGS_DANGER = 17,
	eGS_STOP = 18,
	eGS_BALL = 19,
	eGS_BALL2 = 20,
	eGS_BALL3 = 21,
	eGS_BALL4 = 22,
	eGS_FOUL = 23,
	eGS_FOURBALL = 24,
	eGS_HITBYPITCH = 25,
	eGS_HITBYPITCH2 = 26,
	eGS_HOMERUN = 27,
	eGS_HOMEOUT = 28,
	eGS_HOMESAFE = 29,
	eGS_OUT = 30,
	eGS_SAFE = 31,
	eGS_FAIR = 32,
	eGS_STRIKE = 33,
	eGS_STRIKE2 = 34,
	eGS_STRIKEOUT = 35,
	eGS_SPECTATOR_BALLOON2 = 36,
	eGS_SPECTATOR_CROWD1 = 37,
	eGS_SPECTATOR_CROWD2 = 38,
	eGS_SPECTATOR_CROWD3 = 39,
	eGS_SPECTATOR_CROWD4 = 40,
	eGS_SPECTATORIDLE = 41,
	eGS_SPECTATOR_SP = 42,
	eGS_MATCHDAY_POINTUP = 43,
	eGS_MATCHDAY_POINTDOWN = 44,
	/// <summary>
	/// Equals the number of sound ids 0 to 44, so a clip array sized by it has one slot per member.
	/// </summary>
	eGS_MAX = 45,
}

/// <summary>
/// Values skip 2 to 4. Casting those integers gives unnamed values that Enum.IsDefined rejects.
/// </summary>
public enum GAME_UI_LAYER
{
	eGUL_PLAY = 0,
	eGUL_INFO = 1,
	eGUL_TEXT_BROADCAST = 5,
	eGUL_EMPTY = 6,
	/// <summary>
	/// One past the highest layer value, 6, not the count of named layers, which is four. An array
	/// sized by it has unnamed slots at 2, 3 and 4.
	/// </summary>
	eGUL_MAX = 7,
}

public enum GLOBALUI_TYPE
{
	TYPE1 = 0,
	TYPE2 = 1,
	TYPE3 = 2,
	TYPE_SHOP = 3,
}

public enum GLOBAL_CONST_LEVEL
{
	eGCL_EASY = 0,
	eGCL_NORMAL = 1,
	eGCL_HARD = 2,
	eGCL_EXTREME = 3,
	eGCL_MUY_EXTREME = 4,
	/// <summary>
	/// Difficulty levels rise from 0 to 4, so comparisons such as level &gt;= eGCL_HARD cover HARD
	/// and above. MAX is the count and is not itself a level.
	/// </summary>
	eGCL_MAX = 5,
}

/// <summary>
/// Values run without gaps from 0 to 225. Several groups are laid out as regular grids, so an index
/// can be computed from its parts; the grids are described at their first members.
/// </summary>
public enum GLOBAL_CONST_TYPE
{
	cfTeamRate = 0,
	cfSCatcherTHPowerMinusValue = 1,
	cfSCatcherTHPowerPlusValue = 2,
	/// <summary>
	/// Three cases of eight entries each, 3 to 26: two runners, each with four values in the order
	/// 90, 80, 71, 70. For example, cfSCase2_2STRunner71RandValue is 3 + 8 + 4 + 2 = 17.
	/// </summary>
	cfSCase1_1STRunner90RandValue = 3,
	cfSCase1_1STRunner80RandValue = 4,
	cfSCase1_1STRunner71RandValue = 5,
	cfSCase1_1STRunner70RandValue = 6,
	cfSCase1_2STRunner90RandValue = 7,
	cfSCase1_2STRunner80RandValue = 8,
	cfSCase1_2STRunner71RandValue = 9,
	cfSCase1_2STRunner70RandValue = 10,
	cfSCase2_1STRunner90RandValue = 11,
	cfSCase2_1STRunner80RandValue = 12,
	cfSCase2_1STRunner71RandValue = 13,
	cfSCase2_1STRunner70RandValue = 14,
	cfSCase2_2STRunner90RandValue = 15,
	cfSCase2_2STRunner80RandValue = 16,
	cfSCase2_2STRunner71RandValue = 17,
	cfSCase2_2STRunner70RandValue = 18,
	cfSCase3_1STRunner90RandValue = 19,
	cfSCase3_1STRunner80RandValue = 20,
	cfSCase3_1STRunner71RandValue = 21,
	cfSCase3_1STRunner70RandValue = 22,
	cfSCase3_2STRunner90RandValue = 23,
	cfSCase3_2STRunner80RandValue = 24,
	cfSCase3_2STRunner71RandValue = 25,
	cfSCase3_2STRunner70RandValue = 26,
	/// <summary>
	/// Base states come in a fixed order of seven (1B, 2B, 3B, 12B, 13B, 23B, 123B), repeated for 0
	/// and 1 out within each of two cases. cfBCase2_1Out13B is 27 + 14 + 7 + 4 = 52.
	/// </summary>
	cfBCase1_0Out1B = 27,
	cfBCase1_0Out2B = 28,
	cfBCase1_0Out3B = 29,
	cfBCase1_0Out12B = 30,
	cfBCase1_0Out13B = 31,
	cfBCase1_0Out23B = 32,
	cfBCase1_0Out123B = 33,
	cfBCase1_1Out1B = 34,
	cfBCase1_1Out2B = 35,
	cfBCase1_1Out3B = 36,
	cfBCase1_1Out12B = 37,
	cfBCase1_1Out13B = 38,
	cfBCase1_1Out23B = 39,
	cfBCase1_1Out123B = 40,
	cfBCase2_0Out1B = 41,
	cfBCase2_0Out2B = 42,
	cfBCase2_0Out3B = 43,
	cfBCase2_0Out12B = 44,
	cfBCase2_0Out13B = 45,
	cfBCase2_0Out23B = 46,
	cfBCase2_0Out123B = 47,
	cfBCase2_1Out1B = 48,
	cfBCase2_1Out2B = 49,
	cfBCase2_1Out3B = 50,
	cfBCase2_1Out12B = 51,
	cfBCase2_1Out13B = 52,
	cfBCase2_1Out23B = 53,
	cfBCase2_1Out123B = 54,
	cfHit_Timming_BAD = 55,
	cfHit_Timming_NORMAL = 56,
	cfHit_Timming_GOOD = 57,
	cfHit_Timming_PERFECT = 58,
	/// <summary>
	/// Three grades (NORMAL, GOOD, PERFECT) by two strike groups (01STK, 2STK) by four cases give
	/// 24 entries, 59 to 82. cfSwing_GOOD_2STK_CASE3 is 59 + 8 + 4 + 2 = 73.
	/// </summary>
	cfSwing_NORMAL_01STK_CASE1 = 59,
	cfSwing_NORMAL_01STK_CASE2 = 60,
	cfSwing_NORMAL_01STK_CASE3 = 61,
	cfSwing_NORMAL_01STK_CASE4 = 62,
	cfSwing_NORMAL_2STK_CASE1 = 63,
	cfSwing_NORMAL_2STK_CASE2 = 64,
	cfSwing_NORMAL_2STK_CASE3 = 65,
	cfSwing_NORMAL_2STK_CASE4 = 66,
	cfSwing_GOOD_01STK_CASE1 = 67,
	cfSwing_GOOD_01STK_CASE2 = 68,
	cfSwing_GOOD_01STK_CASE3 = 69,
	cfSwing_GOOD_01STK_CASE4 = 70,
	cfSwing_GOOD_2STK_CASE1 = 71,
	cfSwing_GOOD_2STK_CASE2 = 72,
	cfSwing_GOOD_2STK_CASE3 = 73,
	cfSwing_GOOD_2STK_CASE4 = 74,
	cfSwing_PERFECT_01STK_CASE1 = 75,
	cfSwing_PERFECT_01STK_CASE2 = 76,
	cfSwing_PERFECT_01STK_CASE3 = 77,
	cfSwing_PERFECT_01STK_CASE4 = 78,
	cfSwing_PERFECT_2STK_CASE1 = 79,
	cfSwing_PERFECT_2STK_CASE2 = 80,
	cfSwing_PERFECT_2STK_CASE3 = 81,
	cfSwing_PERFECT_2STK_CASE4 = 82,
	cfHit_Focus_BAD = 83,
	cfHit_Focus_NORMAL = 84,
	cfHit_Focus_GOOD = 85,
	cfHit_Focus_PERFECT = 86,
	cfAIRunnerHold1stRange = 87,
	cfAIRunnerHold2stRange = 88,
	cfAIRunnerHold3stRange = 89,
	cfAIRunnerHold1stRange_YES = 90,
	cfAIRunnerHold2stRange_YES = 91,
	cfAIRunnerHold3stRange_YES = 92,
	cfAIRunnerHold4stRange_YES = 93,
	/// <summary>
	/// Release entries are not a uniform grid. 1st has Perfect and Normal, 2nd and 3rd have
	/// Perfect, Good and Normal, and 4th has Good and Normal. These must be looked up by name
	/// rather than by offset.
	/// </summary>
	cfAIPitcherRelese1stRange = 94,
	cfAIPitcherRelese2stRange = 95,
	cfAIPitcherRelese3stRange = 96,
	cfAIPitcherRelese1stPerfect = 97,
	cfAIPitcherRelese1stNormal = 98,
	cfAIPitcherRelese2stPerfect = 99,
	cfAIPitcherRelese2stGood = 100,
	cfAIPitcherRelese2stNormal = 101,
	cfAIPitcherRelese3stPerfect = 102,
	cfAIPitcherRelese3stGood = 103,
	cfAIPitcherRelese3stNormal = 104,
	cfAIPitcherRelese4stGood = 105,
	cfAIPitcherRelese4stNormal = 106,
	cfAIPitcherReleseHRadius_Perfect = 107,
	cfAIPitcherReleseHRadius_Good = 108,
	cfAIPitcherReleseHRadius_Normal = 109,
	cfAIPitcherReleseHRadius_Bad = 110,
	cfAIPitchingControl1stRange = 111,
	cfAIPitchingControl2stRange = 112,
	cfAIPitchingControl3stRange = 113,
	cfAIPitchingControl1stWidth = 114,
	cfAIPitchingControl2stWidth = 115,
	cfAIPitchingControl3stWidth = 116,
	cfAIPitchingControl4stWidth = 117,
	cfAIPitchingInside_0S2B = 118,
	cfAIPitchingInside_0S3B = 119,
	cfAIPitchingInside_1S3B = 120,
	cfAIPitchingInside_2S3B = 121,
	cfAIPitchingInside_def = 122,
	Best_Reaction_Time_Infielder = 123,
	Worst_Reaction_Time_Infielder = 124,
	Best_Reaction_Time_Outfielder = 125,
	Worst_Reaction_Time_Outfielder = 126,
	Best_Throw_Power = 127,
	Worst_Throw_Power = 128,
	Best_Step_Throw_Power = 129,
	Worst_Step_Throw_Power = 130,
	/// <summary>
	/// Four cases of seven hold entries each start at 131, 138, 145 and 152, in the same order as
	/// the unnumbered set at 87 to 93.
	/// </summary>
	cfCase0AIRunnerHold1stRange = 131,
	cfCase0AIRunnerHold2stRange = 132,
	cfCase0AIRunnerHold3stRange = 133,
	cfCase0AIRunnerHold1stRange_YES = 134,
	cfCase0AIRunnerHold2stRange_YES = 135,
	cfCase0AIRunnerHold3stRange_YES = 136,
	cfCase0AIRunnerHold4stRange_YES = 137,
	cfCase1AIRunnerHold1stRange = 138,
	cfCase1AIRunnerHold2stRange = 139,
	cfCase1AIRunnerHold3stRange = 140,
	cfCase1AIRunnerHold1stRange_YES = 141,
	cfCase1AIRunnerHold2stRange_YES = 142,
	cfCase1AIRunnerHold3stRange_YES = 143,
	cfCase1AIRunnerHold4stRange_YES = 144,
	cfCase2AIRunnerHold1stRange = 145,
	cfCase2AIRunnerHold2stRange = 146,
	cfCase2AIRunnerHold3stRange = 147,
	cfCase2AIRunnerHold1stRange_YES = 148,
	cfCase2AIRunnerHold2stRange_YES = 149,
	cfCase2AIRunnerHold3stRange_YES = 150,
	cfCase2AIRunnerHold4stRange_YES = 151,
	cfCase3AIRunnerHold1stRange = 152,
	cfCase3AIRunnerHold2stRange = 153,
	cfCase3AIRunnerHold3stRange = 154,
	cfCase3AIRunnerHold1stRange_YES = 155,
	cfCase3AIRunnerHold2stRange_YES = 156,
	cfCase3AIRunnerHold3stRange_YES = 157,
	cfCase3AIRunnerHold4stRange_YES = 158,
	cfLeedOffPitcherReviseValue = 159,
	cfLeedOffCalculation1stRange = 160,
	cfLeedOffCalculation2stRange = 161,
	cfLeedOffCalculation3stRange = 162,
	cfLeedOffCalculation4stRange = 163,
	cfLeedOffCalculation5stRange = 164,
	cfLeedOffCalculation6stRange = 165,
	cfLeedOffCalculation7stRange = 166,
	/// <summary>
	/// Six ranges of four cases each, 167 to 190. cfLeedOf3stRange_Case2 is 167 + 4 × 2 + 2 = 177.
	/// </summary>
	cfLeedOf1stRange_Case0 = 167,
	cfLeedOf1stRange_Case1 = 168,
	cfLeedOf1stRange_Case2 = 169,
	cfLeedOf1stRange_Case3 = 170,
	cfLeedOf2stRange_Case0 = 171,
	cfLeedOf2stRange_Case1 = 172,
	cfLeedOf2stRange_Case2 = 173,
	cfLeedOf2stRange_Case3 = 174,
	cfLeedOf3stRange_Case0 = 175,
	cfLeedOf3stRange_Case1 = 176,
	cfLeedOf3stRange_Case2 = 177,
	cfLeedOf3stRange_Case3 = 178,
	cfLeedOf4stRange_Case0 = 179,
	cfLeedOf4stRange_Case1 = 180,
	cfLeedOf4stRange_Case2 = 181,
	cfLeedOf4stRange_Case3 = 182,
	cfLeedOf5stRange_Case0 = 183,
	cfLeedOf5stRange_Case1 = 184,
	cfLeedOf5stRange_Case2 = 185,
	cfLeedOf5stRange_Case3 = 186,
	cfLeedOf6stRange_Case0 = 187,
	cfLeedOf6stRange_Case1 = 188,
	cfLeedOf6stRange_Case2 = 189,
	cfLeedOf6stRange_Case3 = 190,
	hitCorrection_Power_1 = 191,
	hitCorrection_Power_2 = 192,
	pitCorrection_throwPitch_1 = 193,
	pitCorrection_throwPitch_2 = 194,
	pitCorrection__throwPitch_ReleseBad = 195,
	hitCorrection_HitPosition_TopBottom_1 = 196,
	hitCorrection_HitPosition_TopBottom_2 = 197,
	hitCorrection_HitPosition_LeftRight_1 = 198,
	hitCorrection_HitPosition_LeftRight_2 = 199,
	hitCorrection_BadBall_Hit_Distance = 200,
	hitCorrection_BadBall_Hit_ShoveStart = 201,
	hitCorrection_BadBall_Hit_ShoveEnd_PullStart = 202,
	hitCorrection_BadBall_Hit_PullEnd = 203,
	hitCorrection_NormalBall_Hit_ShoveStart = 204,
	hitCorrection_NormalBall_Hit_ShoveEnd_PullStart = 205,
	hitCorrection_NormalBall_Hit_PullEnd = 206,
	hitCorrection_NormalBall_Hit_Shove = 207,
	hitCorrection_NormalBall_Hit_Pull_1 = 208,
	hitCorrection_NormalBall_Hit_Pull_2 = 209,
	hitCorrection_NormalBall_Hit_Pull_3 = 210,
	hitCorrection_NormalBall_Hit_Cut = 211,
	/// <summary>
	/// Derby variants, 212 to 225, follow the regular hit-correction entries in the same order. The
	/// exceptions are BadBall, which has no derby copy, and Power, which appears only at 191 and
	/// 192.
	/// </summary>
	hitCorrection_Power_1_Homerunderby = 212,
	hitCorrection_Power_2_Homerunderby = 213,
	hitCorrection_HitPosition_TopBottom_1_Homerunderby = 214,
	hitCorrection_HitPosition_TopBottom_2_Homerunderby = 215,
	hitCorrection_HitPosition_LeftRight_1_Homerunderby = 216,
	hitCorrection_HitPosition_LeftRight_2_Homerunderby = 217,
	hitCorrection_NormalBall_Hit_ShoveStart_Homerunderby = 218,
	hitCorrection_NormalBall_Hit_ShoveEnd_PullStart_Homerunderby = 219,
	hitCorrection_NormalBall_Hit_PullEnd_Homerunderby = 220,
	hitCorrection_NormalBall_Hit_Shove_Homerunderby = 221,
	hitCorrection_NormalBall_Hit_Pull_1_Homerunderby = 222,
	hitCorrection_NormalBall_Hit_Pull_2_Homerunderby = 223,
	hitCorrection_NormalBall_Hit_Pull_3_Homerunderby = 224,
	hitCorrection_NormalBall_Hit_Cut_Homerunderby = 225,
	/// <summary>
	/// Equals the count of members 0 to 225, for sizing a table of constants.
	/// </summary>
	cMax = 226,
}

public enum GOBJECT_TYPE
{
	HitLBase = 0,
	HitRBase = 1,
	BatterCamera = 2,
	BroadcastCamera = 3,
	PitcherCamera = 4,
	eGOT_MAX = 5,
}

public enum GROUND_DIRTY_STATE
{
	/// <summary>
	/// At -1, NONE cannot index an array. Because the default enum value is 0, an unassigned field
	/// reads as eGDS_NORMAL, not NONE.
	/// </summary>
	eGDS_NONE = -1,
	eGDS_NORMAL = 0,
	eGDS_SIMPLE = 1,
	eGDS_COMPLEX = 2,
}

public enum GUIDE_LIST_TYPE
{
	SE = 0,
	DIVISION = 1,
	TEAM = 2,
	POSITION = 3,
	ALPHABET = 4,
	MAX = 5,
}

public enum GameScene
{
	/// <summary>
	/// None is -1 and the scene values skip many numbers, for example 3, 5 and 6. An unassigned
	/// field reads as LogoScene, and scenes cannot be iterated by counting up from zero.
	/// </summary>
	None = -1,
	LogoScene = 0,
	PressKeyScene = 1,
	TeamCreateScene = 2,
	SinglePlayMenuScene = 4,
	ShopScene = 7,
	MailBoxScene = 8,
	OptionScene = 12,
	MissionScene = 14,
	TeamManagementScene = 18,
	PreLoadingScene = 19,
	MatchDayLobby = 20,
	LeagueIntroScene = 25,
	LeagueMainScene = 26,
	LeagueMatchResultScene = 27,
	LeagueRankScene = 29,
	LeagueResultScene = 30,
	LeagueScheduleScene = 31,
	LeagueSettingScene = 32,
	LoadingScene = 38,
	BattleMode_LobbyScene = 39,
	BattleMode_ResultScene = 40,
	MatchDay_ResultScene = 43,
	FAScene = 44,
	CollectionScene = 45,
	LeagueWeekRecordRank = 46,
	InventoryScene = 47,
	AllStarScene = 48,
	HRDerby_Intro = 49,
	HitDefenceScene = 50,
	GoldenBallScene = 51,
	HiveFriendsScene = 52,
	HRDerby_Lobby = 53,
	HRDerby_InGame = 54,
	HRDerby_Result = 55,
}

public enum HAVESECARD
{
	HAVE = 0,
	NOT = 1,
	ALL = 2,
}

public enum HDLSCENE_UI_STATE
{
	LINEUPUI_OPENNING = 0,
	LINEUPUI_LINEUPGROUP = 1,
	LINEUPUI_DEFENCEPOSITION = 2,
	PLAYGAME_BATTER_READY = 3,
	PLAYGAME_BATTER_SWING = 4,
	PLAYGAME_BATTER_STRIKE = 5,
	PLAYGAME_BATTER_SKIP = 6,
	PLAYGAME_BATTER_HIT = 7,
	CONTROLWAIL = 8,
	PLAYGAME_PITCHER_READY = 9,
	PLAYGAME_PITCHER_THROW_TIMING = 10,
	PLAYGAME_PITCHER_THROW_BALL = 11,
	PLAYGAME_PITCHER_THROW_END = 12,
	PLAYGAME_PITCHING_RELAY = 13,
	INNINGCHANGE = 14,
	INNINGCONTINUE = 15,
	GAMERESULT = 16,
	GAMESCORE = 17,
	MAINMENU = 18,
	/// <summary>
	/// LINEUPUI_NONE is 19, not 0, so an unassigned state field reads as LINEUPUI_OPENNING rather
	/// than NONE.
	/// </summary>
	LINEUPUI_NONE = 19,
	DEAD_BALL = 20,
	FOUL_BALL_CAMERA = 21,
	/// <summary>
	/// Equals the count of states 0 to 21.
	/// </summary>
	MAX = 22,
}

public enum HDLS_HITTER_MODE
{
	eHDLS_HM_NONE = 0,
	eHDLS_HM_HIT = 1,
	eHDLS_HM_BUNT = 2,
	eHDLS_HM_GUESS = 3,
}

public enum HDLS_PITCHER_MODE
{
	eHDLS_PM_NONE = 0,
	eHDLS_PM_NORMAL = 1,
	eHDLS_PM_WINNINGSHOT = 2,
}

public enum HDL_POPUP
{
	MAIN = 0,
	OPTION = 1,
	CHANGEPLAYER = 2,
}

/// <summary>
/// Named values sit in a consecutive block from 230000 to 230011. For a zero-based table, subtract
/// ePitcher_Select_BallType: eBatter_StealBase gives 230011 - 230000 = 11, and eHelpText_Max gives
/// a size of 12.
/// </summary>
public enum HELP_TEXT_TYPE
{
	eHelpText_None = 0,
	ePitcher_Select_BallType = 230000,
	ePitcher_Select_Course = 230001,
	ePitcher_Defence_Auto = 230002,
	ePitcher_Menu_Change_Pitcher = 230003,
	ePitcher_Health_Speed = 230004,
	ePitcher_Check_Button = 230005,
	eBatter_ReadyButton_Press = 230006,
	eBatter_Select_Course = 230007,
	eBatter_BaseButton = 230008,
	eBatter_Menu_Change_Batter = 230009,
	eBatter_Bunt_Able = 230010,
	eBatter_StealBase = 230011,
	eHelpText_Max = 230012,
}

public enum HIT_BALL_RANGE
{
	eHBR_SHORT = 0,
	eHBR_MIDDLE = 1,
	eHBR_LONG = 2,
}

public enum HIT_PARAM
{
	eHP_START = 0,
	/// <summary>
	/// Shares value 0 with eHP_START, so a switch on HIT_PARAM cannot have case labels for both,
	/// because duplicate constants do not compile. A loop from eHP_START to eHP_MAX visits all
	/// sixteen parameters.
	/// </summary>
	eHP_CONTACT_LO_DEGREE = 0,
	eHP_CONTACT_MID_DEGREE = 1,
	eHP_CONTACT_HI_DEGREE = 2,
	eHP_CONTACT_EXT_LO_DEGREE = 3,
	eHP_CONTACT_EXT_MID_DEGREE = 4,
	eHP_CONTACT_EXT_HI_DEGREE = 5,
	eHP_CONTACT_LEFT_DEGREE = 6,
	eHP_CONTACT_CENTER_DEGREE = 7,
	eHP_CONTACT_RIGHT_DEGREE = 8,
	eHP_CONTACT_EXT_LEFT_DEGREE = 9,
	eHP_CONTACT_EXT_CENTER_DEGREE = 10,
	eHP_CONTACT_EXT_RIGHT_DEGREE = 11,
	eHP_SWING_POWER_LR_MAX = 12,
	eHP_SWING_POWER_LR_MIN = 13,
	eHP_SWING_POWER_LH_MAX = 14,
	eHP_SWING_POWER_LH_MIN = 15,
	/// <summary>
	/// Sixteen distinct values, 0 to 15. The START alias adds no slot, so a parameter array sized
	/// by this member has exactly one entry per parameter.
	/// </summary>
	eHP_MAX = 16,
}
