/*
 * Declares shared enums, delegate types and two small structs for team management, in-game UI,
 * cameras, shop, missions, mailbox and tutorials; there are no methods or state. The enums are
 * int-backed, and many of them mix states with limits, sizes and counts, so several members in one
 * enum share a number. Where members share a value, Enum.ToString and Enum.GetName may return any
 * of the aliases, and a switch cannot list two such members as separate cases. UnityEngine is
 * needed here only for GameObject in TimerDelegate.
 */
using UnityEngine;

/// <summary>
/// Values 0 to 11 are contiguous, so END equals the number of stat kinds and can size an array
/// indexed by these values.
/// </summary>
public enum TEAMDATA
{
	GAMES = 0,
	WINS = 1,
	LOSES = 2,
	WINNING_RATE = 3,
	RUNS = 4,
	ALLOW_A_RUN = 5,
	WINS_AVERAGE = 6,
	LOSES_AVERAGE = 7,
	WORLDSIRIESE_WINS = 8,
	WORLDSIRIESE_ADVANCE = 9,
	CS_ADVANCE = 10,
	DIVISION_SERIES_ADVANCE = 11,
	END = 12,
}

public enum TEAMMGR_ENCHANTUI
{
	ENCHATUI_MAIN = 0,
	ENCHATUI_ENCHANT = 1,
}

public enum TEAMMGR_ENCHANT_INVEN
{
	INVEN_PITCHER = 0,
	INVEN_BATTER = 1,
	LINEUP_PITCHER = 2,
	LINEUP_BATTER = 3,
}

public enum TEAMMGR_ENTRYUI
{
	PITCHER = 0,
	BATTER = 1,
	INVENALL = 2,
	TEAMDECK = 3,
}

public enum TEAMMGR_INVENTYPE
{
	INVENTYPE_BATTER = 0,
	INVENTYPE_PITCHER = 1,
	INVENTYPE_LINEUP_PITCHER = 2,
	INVENTYPE_LINEUP_BATTER = 3,
}

public enum TEAMMGR_INVEN_CHECK
{
	ENCHANT = 0,
	UPGRADE = 1,
	UPGRADE_MAT = 2,
	NONE = 3,
}

public enum TEAMMGR_LINEUPUI
{
	PITCHER = 0,
	BATTER = 1,
}

public enum TEAMMGR_MIXUI
{
	MAIN = 0,
	MIX = 1,
}

public enum TEAMMGR_SCENE
{
	TEAMMGR_POSITION = 0,
	TEAMMGR_ROSTER = 1,
	TEAMMGR_TRADE = 2,
	TEAMMGR_TRAINING = 3,
	TEAMMGR_RANKUP = 4,
	TEAMMGR_MAIN = 5,
}

public enum TEAMMGR_SUBSCENE
{
	NONE = 0,
	INVENTORY_ALL = 1,
	TEAM_DECK = 2,
	TRADE = 3,
	TRAINING_MAT = 4,
	RANKUP = 5,
	MANAGER = 6,
	COACH = 7,
}

public enum TEAMMGR_UPGRADEUI
{
	MAIN = 0,
	UPGRADE = 1,
}

public enum TEAMPOINTTYPE
{
	NONE = 0,
	POSITION = 1,
	RANKUP = 2,
	LEAGUEEND = 3,
	LEAGUESTART = 4,
}

/// <summary>
/// MAX is one past the last ability, so it equals the count of abilities (four); TEAM_LEAGUE,
/// TEAM_TYPE and TEAM_ICON end the same way.
/// </summary>
public enum TEAM_ABLITY
{
	BATTING = 0,
	FIELDING = 1,
	PITCHING = 2,
	RUNNING = 3,
	MAX = 4,
}

/// <summary>
/// Values 6 and 7 are skipped, so eTG_COUNT (10) is one past the highest value 9, not the number of
/// named groups (eight); an array indexed by group needs 10 slots, two of which no member names.
/// </summary>
public enum TEAM_GROUP
{
	eTG_PLAYER_BASE = 0,
	eTG_LEAGUE_1_SEASON = 1,
	eTG_LEAGUE_2_SEASON = 2,
	eTG_LEAGUE_3_SEASON = 3,
	eTG_LEAGUE_4_SEASON = 4,
	eTG_LEAGUE_5_SEASON = 5,
	eTG_LEAGUE_HIDDEN_SEASON = 8,
	eTG_EXERCISE = 9,
	eTG_COUNT = 10,
}

public enum TEAM_ICON
{
	SIZE_32x32 = 0,
	SIZE_32x32_USER = 1,
	SIZE_64x64 = 2,
	SIZE_256x256 = 3,
	SIZE_256x256_PRIMART = 4,
	ICON_MAX = 5,
}

public enum TEAM_LEAGUE
{
	AL = 0,
	NL = 1,
	MAX = 2,
}

public enum TEAM_NAME_TYPE
{
	eTNT_INITIAL = 0,
	eTNT_NAME = 1,
	eTNT_NICK = 2,
	eTNT_FULL = 3,
}

public enum TEAM_RATE
{
	eTR_BASIC = 0,
	eTR_REGULAR = 1,
	eTR_STAR = 2,
	eTR_GOLDEN = 3,
	eTR_LEGEND = 4,
}

public enum TEAM_TYPE
{
	eTM_AWAY = 0,
	eTM_HOME = 1,
	eTM_MAX = 2,
}

/// <summary>
/// eTU_START aliases eTU_UNDERSHIRT_NECK at 0 and eTU_MAX is 19, one past eTU_CATCHER_GLOBE, so a
/// loop from start to max visits all 19 parts exactly once.
/// </summary>
public enum TEAM_UNIFORM
{
	eTU_START = 0,
	eTU_UNDERSHIRT_NECK = 0,
	eTU_UNDERSHIRT_ARM = 1,
	eTU_CAP = 2,
	eTU_CAP2 = 3,
	eTU_HELMET_R = 4,
	eTU_HELMET_L = 5,
	eTU_HELMET_D = 6,
	eTU_BODY = 7,
	eTU_BODY_FAT = 8,
	eTU_NUMBER_TYPE = 9,
	eTU_PANTS_NORMAL = 10,
	eTU_PANTS_SHORT = 11,
	eTU_PANTS_NORMAL_FAT = 12,
	eTU_PANTS_SHORT_FAT = 13,
	eTU_SPIKE = 14,
	eTU_CATCHER_BODY = 15,
	eTU_CATCHER_FOOT = 16,
	eTU_CATCHER_HELMET = 17,
	eTU_CATCHER_GLOBE = 18,
	eTU_MAX = 19,
}

/// <summary>
/// Numbered independently of TEAM_UNIFORM, so casting between the two changes meaning: 2 is eTU_CAP
/// there but eTUM_BODY here.
/// </summary>
public enum TEAM_UNIFORM_MATCH
{
	eTUM_START = 0,
	eTUM_UNDERSHIRT = 0,
	eTUM_CAP = 1,
	eTUM_BODY = 2,
	eTUM_PANTS = 3,
	eTUM_SPIKE = 4,
	eTUM_C_BODY = 5,
	eTUM_C_FOOT = 6,
	eTUM_C_HELMET = 7,
	eTUM_C_GLOBE = 8,
	eTUM_MAX = 9,
}

public enum TEAM_UNIFORM_NUMBER_TYPE
{
	MUniform_Body_N_A = 0,
	MUniform_Body_N_B = 1,
	MUniform_Body_N_C = 2,
	MUniform_Body_N_D = 3,
	MUniform_Body_N_E = 4,
	MUniform_Body_F_A = 5,
	MUniform_Body_F_B = 6,
	MUniform_Body_F_C = 7,
	MUniform_Body_F_D = 8,
	MUniform_Body_F_E = 9,
}

/// <summary>
/// Shares the eTM_ prefix with TEAM_TYPE but is a separate enum; eTM_MAX is 7 here and 2 there, so
/// the qualified name matters.
/// </summary>
public enum TEXTURE_MESH
{
	eTM_START = 0,
	eTM_FACE = 0,
	eTM_UNDERSHIRT = 1,
	eTM_Hand_L = 2,
	eTM_Hand_R = 3,
	eTM_UNIFORM_PANTS = 4,
	eTM_SPIKE = 5,
	eTM_UNIFORM_BODY = 6,
	eTM_MAX = 7,
}

/// <summary>
/// A single member holding the value 10; it acts as a constant and is cast to int where used.
/// </summary>
public enum TEXT_BROADCAST
{
	eTB_TEXT_LINE_MAX = 10,
}

/// <summary>
/// eTCT_END (14) is one past INNING_START (13); the three members without the eTCT_ prefix still
/// sit inside the same contiguous range.
/// </summary>
public enum TEXT_COLOR_TYPE
{
	eTCT_BATTER_HIT_RESULT = 0,
	eTCT_BATTER_HIT = 1,
	eTCT_STEAL_SAFE = 2,
	eTCT_STEAL_OUT = 3,
	eTCT_BASEONBALL = 4,
	eTCT_BASEONBALL_POINT = 5,
	eTCT_STRIKEOUT = 6,
	eTCT_FOULBALL = 7,
	eTCT_CHANGE_PLAYER = 8,
	eTCT_CHANGE_BATTER = 9,
	eTCT_CHANGE_PITCHER = 10,
	THREE_HOME_RUN = 11,
	INNING_END = 12,
	INNING_START = 13,
	eTCT_END = 14,
}

public enum TOP_PANEL
{
	TYPE1 = 0,
	TYPE2 = 1,
	TYPE3 = 2,
	TYPE_NONE = 3,
}

/// <summary>
/// Many layers share a number, so == compares only values: BATTER_HIT == BATTER_BALL is true
/// because both are 1, and layers can be negative.
/// </summary>
public enum TWEEN_LAYER
{
	INNING_START = -2,
	PLAYER_APPEAR = -1,
	BATTER_APPEAR = -1,
	STEAL_APPEAR = 0,
	BATTER_HIT = 1,
	BATTER_STRIKEOUT = 1,
	BATTER_BALL = 1,
	RUNNER_APPEAR = 2,
	SCORE_BOARD = 2,
	BATTER_CHANGE = 5,
	PITCHER_CHANGE = 5,
	PITCHER_CHANGE_APPEAR = 6,
	BATTER_CHANGE_APPEAR = 6,
	INNING_END = 8,
	GAME_END = 9,
}

public enum TeamDeckListItem_State
{
	NORMAL = 0,
	ABLE = 1,
	CLICK = 2,
}

/// <summary>
/// Takes no arguments and returns nothing.
/// </summary>
public delegate void TeamManagerCardError();

/// <summary>
/// Receives the GameObject involved.
/// </summary>
public delegate void TimerDelegate(GameObject go);

public enum Toggle_State
{
	NORMAL = 0,
	SELECT = 1,
}

/// <summary>
/// eUS_THROW_END_STATE is 7 and eUS_HIT_STATE is 6 although declared the other way round; ordering
/// checks compare numbers, so the hit state (6) falls between throw (5) and throw end (7).
/// </summary>
public enum UCLIENT_SCENESTATE
{
	eUS_NONE = 0,
	eUS_SCENE_PREPARE = 1,
	eUS_PREPARE_STATE = 2,
	eUS_LINEUP_STATE = 3,
	eUS_THROW_PREPARE_STATE = 4,
	eUS_THROW_STATE = 5,
	eUS_THROW_END_STATE = 7,
	eUS_HIT_STATE = 6,
}

public enum UI_TYPE
{
	DEFAULT = 0,
	POPUP = 1,
}

public enum USEITEM_TYPE
{
	NONE = 0,
	EQUIP = 1,
	USE = 2,
	KEEP = 3,
	DETAIL = 4,
	DELETE = 5,
	BUY = 6,
}

public enum USER_ACCTENDANCE_TYPE
{
	eUAT_NORMAL = 0,
	eUAT_NEW = 1,
	eUAT_COMEBACK = 2,
}

/// <summary>
/// A value type, so assigning or reading it from an array copies both floats; changing the copy
/// leaves the original unchanged.
/// </summary>
public struct ZONE_CONVTBL
{
	public float x;
	public float y;
}

public enum _DATATYPE
{
	_BATTER = 0,
	_PITCHER = 1,
	_TEAM = 2,
}

public delegate void boolDelegate(bool b);

/// <summary>
/// Internal, so only code in the same assembly can use it; m_Bold and Align are plain ints, not
/// bools or enums.
/// </summary>
internal struct creditItem
{
	public string desc;
	public float size;
	public int m_Bold;
	public int Align;
}

/// <summary>
/// Mixes a start position, a per-step amount and alpha states, so AUTOMOVE_PIX and
/// ALPHASTATE_CONTINUE are both 1; MAX (4) is one past the alpha states 0 to 3.
/// </summary>
public enum eAlarmShopData
{
	START_POSITION_X = 570,
	AUTOMOVE_PIX = 1,
	ALPHASTATE_START = 0,
	ALPHASTATE_CONTINUE = 1,
	ALPHASTATE_END = 2,
	ALPHASTATE_SECOND = 3,
	MAX = 4,
}

public enum eBROADCAST_TYPE
{
	eBT_SERVER_NOTICE = 0,
	eBT_USER_BROADCAST = 1,
	eBT_MAX = 2,
}

/// <summary>
/// Holds unrelated constants with heavy overlap, e.g. STARTING_BATTER, INVEN_MAX and ATTACK_BASE
/// are all 10. Each DEFENCE_ member is its ATTACK_ twin plus 12: ATTACK_INNING 6 gives
/// DEFENCE_INNING 18, and MAX (24) spans both blocks.
/// </summary>
public enum eBTutorial
{
	TEAM = 0,
	STARTING_BATTER = 10,
	STARTING_PITCHER = 19,
	SUB_BATTER = 24,
	SUB_PITCHER = 29,
	STARTING_BATTER_POSITION = 1,
	INVEN_MAX = 10,
	INVEN_PLAYER = 59,
	TRADE_PLAYER = 69,
	RANKUP_PLAYER = 72,
	ATTACK_USERTEAM = 0,
	ATTACK_AITEAM = 1,
	ATTACK_HOMETEAM = 2,
	ATTACK_LEVEL = 3,
	ATTACK_USERSCORE = 4,
	ATTACK_AISCORE = 5,
	ATTACK_INNING = 6,
	ATTACK_FIRSTLAST = 7,
	ATTACK_BATTERNUMBER = 8,
	ATTACK_PICTHERNUMBER = 9,
	ATTACK_BASE = 10,
	ATTACK_OUTCOUNT = 11,
	DEFENCE_USERTEAM = 12,
	DEFENCE_AITEAM = 13,
	DEFENCE_HOMETEAM = 14,
	DEFENCE_LEVEL = 15,
	DEFENCE_USERSCORE = 16,
	DEFENCE_AISCORE = 17,
	DEFENCE_INNING = 18,
	DEFENCE_FIRSTLAST = 19,
	DEFENCE_BATTERNUMBER = 20,
	DEFENCE_PICTHERNUMBER = 21,
	DEFENCE_BASE = 22,
	DEFENCE_OUTCOUNT = 23,
	MAX = 24,
}

public enum eBattleBottomMenu
{
	BattleLobby = 0,
	Top50 = 1,
	DailyReward = 2,
	WeekReward = 3,
	Max = 4,
}

/// <summary>
/// Combines list limits, state values and request kinds, so many members collide: Request_Top50,
/// Request_LineUp, SerchPrice, PopUpWeek and RewardNone are all 0.
/// </summary>
public enum eBattleModeLobby
{
	None = -1,
	BattleTeamListMax = 4,
	RankListMax = 7,
	Top50ListMax = 8,
	DailyRewardListMax = 3,
	WeekMenuListMax = 4,
	WeekRewardListMax = 6,
	TopRanker1 = 1,
	TopRanker2 = 2,
	TopRanker3 = 3,
	SlotStart = 1,
	SlotMiddle = 2,
	SlotEnd = 3,
	RewardNone = 0,
	RewardReady = 1,
	RewardComplete = 2,
	SliderBarWitdh = 128,
	SerchPrice = 0,
	SerchFree = 1,
	Request_Top50 = 0,
	Request_Rank = 1,
	Request_LineUp = 0,
	Request_Match = 1,
	BattleReadyListMax = 9,
	RemainTime10 = 600,
	RemainTime3 = 180,
	PopUpWeek = 0,
	PopUpDaily = 1,
	Max = 2,
	/// <summary>
	/// The weekly reward popup kind; the daily reward popups use the TopRanker values.
	/// </summary>
	RewardWeek = 0,
}

public enum eBattleTopMenu
{
	BattleTeam = 0,
	Rank = 1,
	Record = 2,
	Max = 3,
}

/// <summary>
/// eCT_NONE is -1, so 0 is a real camera and default(eCameraType) is eCT_BATTERCAMERA, not none;
/// values run without gaps from 0 to 101 and no max member is declared.
/// </summary>
public enum eCameraType
{
	eCT_NONE = -1,
	eCT_BATTERCAMERA = 0,
	eCT_PITCHERCAMERA = 1,
	eCT_HOMERUNCAMERA = 2,
	eCT_BROADCASTCAMERA = 3,
	eCT_LINEUPCAMERA = 4,
	eCT_FOURBALLCAMERA = 5,
	eCT_BATTERSTARTCAMERA = 6,
	eCT_BATTERSTARTCAMERAL = 7,
	eCT_BATTERSTARTCAMERA1 = 8,
	eCT_BATTERSTARTCAMERA1L = 9,
	eCT_BATTERSTARTCAMERA2 = 10,
	eCT_BATTERSTARTCAMERA2L = 11,
	eCT_BATTERCAMERAL = 12,
	eCT_HOMERUNCAMERAL = 13,
	eCT_INNINGCHANGECAMERAR = 14,
	eCT_INNINGCHANGECAMERAL = 15,
	eCT_FOURBALLCAMERAL = 16,
	eCT_OPENNINGCAMERA = 17,
	eCT_FOULCAMERA = 18,
	eCT_FOULCAMERAL = 19,
	eCT_FOULCAMERAR = 20,
	eCT_PITCHERSTARTCAMERA = 21,
	eCT_PITCHERSTARTCAMERA1 = 22,
	eCT_PITCHERSTARTCAMERA2 = 23,
	eCT_DEAD_BALL1 = 24,
	eCT_DEAD_BALL1L = 25,
	eCT_HOMERUN_RUN1 = 26,
	eCT_HOMERUN_HOME_IN1 = 27,
	eCT_BATTERSTARTCAMERA3 = 28,
	eCT_BATTERSTARTCAMERA3L = 29,
	eCT_1BASECAMERA = 30,
	eCT_3BASECAMERA = 31,
	eCT_HOMERUNCAMERA2 = 32,
	eCT_HOMERUN_RUN2 = 33,
	eCT_HOMERUN_HOME_IN2 = 34,
	eCT_HOMEIN_CAMERA1 = 35,
	eCT_HOMEIN_CAMERA2 = 36,
	eCT_SCORE_CAMERA = 37,
	eCT_PITCHER_RETURNCAMERAL = 38,
	eCT_PITCHER_RETURNCAMERAR = 39,
	eCT_LINEUPCAMERA2 = 40,
	eCT_LINEUPCAMERA2L = 41,
	eCT_LINEUPCAMERA3 = 42,
	eCT_OPENING_CAMERA1 = 43,
	eCT_OPENING_CAMERA2 = 44,
	eCT_OPENING_CAMERA3 = 45,
	eCT_HOMERUNCAMERA1 = 46,
	eCT_HOMERUNCAMERA1L = 47,
	eCT_BATTERSTARTCAMERA4 = 48,
	eCT_BATTERSTARTCAMERA4L = 49,
	eCT_INNINGCHANGECAMERA = 50,
	eCT_SCORE_CAMERA2 = 51,
	eCT_LINEUPCAMERA2_1 = 52,
	eCT_LINEUPCAMERA2L_1 = 53,
	eCT_LINEUPCAMERA3_1 = 54,
	eCT_PITCHERSTRIKEOUTCAMERA1L = 55,
	eCT_PITCHERSTRIKEOUTCAMERA1R = 56,
	eCT_PITCHERSTRIKEOUTCAMERA2L = 57,
	eCT_PITCHERSTRIKEOUTCAMERA2R = 58,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA1L = 59,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA1R = 60,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA2L = 61,
	eCT_PITCHERSTRIKEOUTCHANGECAMERA2R = 62,
	eCT_PITCHERCHANGECAMERA1L = 63,
	eCT_PITCHERCHANGECAMERA1R = 64,
	eCT_PITCHERCHANGECAMERA2L = 65,
	eCT_PITCHERCHANGECAMERA2R = 66,
	eCT_HOMERUN_RUN1_1 = 67,
	eCT_HOMERUN_RUN2_1 = 68,
	eCT_CHECKOUTCAMERA1 = 69,
	eCT_CHECKOUTCAMERA1L = 70,
	eCT_SWINGOUTCAMERA1 = 71,
	eCT_SWINGOUTCAMERA1L = 72,
	eCT_SWINGOUTCAMERA2 = 73,
	eCT_SWINGOUTCAMERA2L = 74,
	eCT_BATTERCAMERA1 = 75,
	eCT_BATTERCAMERA1L = 76,
	eCT_WITNESS_MODE_CAMERA1 = 77,
	eCT_WITNESS_MODE_CAMERA2 = 78,
	eCT_WITNESS_MODE_CAMERA3 = 79,
	eCT_HIT_CAMERA = 80,
	eCT_BATTERCAMERA_BACK = 81,
	eCT_HOMERUNDERBY_AICAMERA = 82,
	eCT_HOMERUNDERBYCAMERA = 83,
	eCT_LINEUPCAMERA2_2 = 84,
	eCT_LINEUPCAMERA2_3 = 85,
	eCT_LINEUPCAMERA2_4 = 86,
	eCT_SPECTATE_BATTERCAM = 87,
	eCT_STRIKE_OUT_55 = 88,
	eCT_STRIKE_OUT_56 = 89,
	eCT_STRIKE_OUT_57 = 90,
	eCT_STRIKE_OUT_58 = 91,
	eCT_STRIKE_OUT_59 = 92,
	eCT_STRIKE_OUT_60 = 93,
	eCT_STRIKE_OUT_61 = 94,
	eCT_STRIKE_OUT_62 = 95,
	eCT_STRIKE_OUT_69 = 96,
	eCT_STRIKE_OUT_70 = 97,
	eCT_STRIKE_OUT_71 = 98,
	eCT_STRIKE_OUT_72 = 99,
	eCT_STRIKE_OUT_73 = 100,
	eCT_STRIKE_OUT_74 = 101,
}

public enum eFABID_STATE
{
	eFB_BID = 0,
	eFB_SUCCESS = 1,
	eFB_FAIL = 2,
	eFB_NEGOTITATION = 3,
	eFB_WITHDRAW = 4,
	eFB_CONTRACT = 5,
	eFB_MAX = 6,
}

/// <summary>
/// Constants rather than states; eFA_CHANGEPHOTOTIME and eFA_MAINPHOTOMAX are both 3, so they
/// cannot be told apart at run time.
/// </summary>
public enum eFA_DEFAULT
{
	eFA_CARDMAX = 8,
	eFA_CHANGEPHOTOTIME = 3,
	eFA_MAINPHOTOMAX = 3,
	eFA_PERSONMAX = 7,
	eFA_DETAILMAX = 9,
	eFA_LSITMAX = 4,
	eFA_LIMITTIME = 5,
	eFA_LIMITTIME_MAX = 86400,
	eFA_REFRESHTIME = 6,
}

/// <summary>
/// NONE (-1) and the check states 0 to 2 come before list and font-size constants; eSinglePlayMenu
/// repeats the char and comma sizes but with a default size of 26 instead of 30.
/// </summary>
public enum eFixPurchase
{
	NONE = -1,
	CHECK_ACTIVE = 0,
	CHECK_INERT = 1,
	CHECK_NONE = 2,
	LIST_MAX = 4,
	FONTSIZE_DEFAULT = 30,
	FONTSIZE_CHAR = 10,
	FONTSIZE_COMMA = 4,
	MAX = 5,
}

public enum eGAME_PLAY_TYPE
{
	eGPT_ALL = 0,
	eGPT_ATTACK = 1,
	eGPT_CHANCE = 2,
	eGPT_AI = 3,
	eGPT_AUTO = 4,
}

/// <summary>
/// eGAME_UI, eGAME_UI_EVENT and eGAME_UI_FUNCTION all start at 1000, so an int of 1000 casts to a
/// named member of each; which enum it came from must be known separately.
/// </summary>
public enum eGAME_UI
{
	eGU_HIT_GUAGE = 1000,
	eGU_HIT_RANGE = 1001,
	eGU_HIT_IMPACT_RANGE = 1002,
	eGU_ZONE_BOX = 1003,
	eGU_ZONE_BUTTON = 1004,
}

public enum eGAME_UI_EVENT
{
	eGUE_ON_MOUSEMOVE = 1000,
	eGUE_ON_MOUSEOFF = 1001,
	eGUE_ON_MOUSEPRESS = 1002,
	eGUE_ON_MOUSEDRAG = 1003,
}

public enum eGAME_UI_FUNCTION
{
	eGUF_LOCATE_INPUT_POSITION = 1000,
}

public enum eGameLoadingUI
{
	None = -1,
	PlayerCard = 1,
	Item = 2,
	Help = 3,
	Max = 4,
}

/// <summary>
/// Starts at 1, so default(eHIT_SCORE_TYPE) is 0, which has no name and prints as "0".
/// </summary>
public enum eHIT_SCORE_TYPE
{
	eHST_HIT = 1,
	eHST_HOMERUN = 2,
	eHST_FOUL = 3,
	eHST_STRIKE = 4,
	eHST_SWINGSTRIKE = 5,
	eHST_BALL = 6,
	eHST_CLEAR = 7,
}

public enum eLEAGUE_AWARDS_TYPE
{
	eLAT_NONE = 0,
	eLAT_CY_YOUNG = 1,
	eLAT_HANK_AARON = 2,
	eLAT_RELIEF_MAN = 3,
	eLAT_MVP = 4,
	eLAT_WS_MVP = 5,
	eLAT_ASG_MVP = 6,
	eLAT_SILVER_SLUGGER = 7,
}

public enum eLEAGUE_RESULT_PAGE
{
	eLRP_LEAGUE_SEASON_SELECT = 0,
	eLRP_POST_SEASON = 1,
	eLRP_AWARD_MENU = 2,
	eLRP_AWARD_CONTANTS_TWOPLAYER = 3,
	eLRP_AWARD_CONTANTS_ONEPLAYER = 4,
	eLRP_AWARD_CONTANTS_BESTPLAYER = 5,
	eLRP_MY_TEAM_RESULT = 6,
	eLRP_LEAGUE_HISTORY = 7,
	eLRP_LEAGUE_END = 8,
}

public enum eLEAGUE_REWARD_TYPE
{
	eLET_CYYOUNG = 0,
	eLET_HANKAARON = 1,
	eLET_RELIEF = 2,
	eLET_SIVER_SLUGGER = 3,
	eLET_LEAGUE_END = 4,
	eLET_MONTH_MVP = 5,
	eLET_WS_MVP = 6,
	eLET_TODAY_MVP = 7,
	eLET_ALLSTAR_MVP = 8,
}

public enum eLOADING_TBL
{
	NONE = 0,
	ELEMENTMAX = 5,
}

/// <summary>
/// PageMax and ListMax are both 5; Max (11) is one past AllReceiveMax (10).
/// </summary>
public enum eMailBox
{
	None = -1,
	PageFirst = 1,
	PageMax = 5,
	ListMax = 5,
	DayHour = 24,
	AllReceiveMin = 1,
	AllReceiveMax = 10,
	Max = 11,
}

public enum eMailBoxItemType
{
	eMIT_Item = 0,
	eMIT_PlayerCard = 1,
	eMIT_CoachCard = 2,
}

/// <summary>
/// Values run from 0 to 43 without gaps, so eMT_MAX (44) equals the number of mail types.
/// </summary>
public enum eMailBoxType
{
	eMT_SYSTEM = 0,
	eMT_GMS_PAYMENT = 1,
	eMT_SHOP_PRODUCT = 2,
	eMT_GOLDENBALL_PRODUCT = 3,
	eMT_FIXED_MONTHLY_PRODUCT = 4,
	eMT_STARPACKAGE_PRODUCT = 5,
	eMT_ONETIME_POPUP_PRODUCT = 6,
	eMT_FA_WITHROW = 7,
	eMT_SYSTEM_EVENT = 8,
	eMT_HIVE_LINK_REWARD = 9,
	eMT_HIVE_FRIEND_REQUEST_REWARD = 10,
	eMT_FACEBOOK_LINK_REWARD = 11,
	eMT_FACEBOOK_RECOMMAND_REWARD = 12,
	eMT_FACEBOOK_INVITE_EVENT_REWARD = 13,
	eMT_ATTENDANCE_REWARD = 14,
	eMT_NEW_ATTENDANCE_REWARD = 15,
	eMT_MISSION_REWARD = 16,
	eMT_COLLECTION_REWARD = 17,
	eMT_TUTORIAL_REWARD = 18,
	eMT_VIP_GRADE_REWARD = 19,
	eMT_STARPACKAGE_CHECK_REWARD = 20,
	eMT_LEAGUE_MATCH_RANDOM_REWARD = 21,
	eMT_LEAGUE_ACHIEVEMENT_REWARD = 22,
	eMT_LEAGUE_POINT_REWARD = 23,
	eMT_LEAGUE_HRDERBY_REWARD = 24,
	eMT_LEAGUE_ALLSTAR_REWARD = 25,
	eMT_LEAGUE_HOF_CYYOUNG = 26,
	eMT_LEAGUE_HOF_AARON = 27,
	eMT_LEAGUE_HOF_RELIEFMAN = 28,
	eMT_LEAGUE_HOF_SIVER_SLUGGER = 29,
	eMT_LEAGUE_HOF_LEAGUE_MVP = 30,
	eMT_LEAGUE_HOF_WS_MVP = 31,
	eMT_LEAGUE_HOF_WS_WIN = 32,
	eMT_LEAGUE_HOF_WS_ENTER = 33,
	eMT_LEAGUE_HOF_CS_ENTER = 34,
	eMT_LEAGUE_HOF_DS_ENTER = 35,
	eMT_BATTLE_ACHIEVEMENT_REWARD = 36,
	eMT_BATTLE_DAILY_GRADE_REWARD = 37,
	eMT_BATTLE_DAILY_RANK_REWARD = 38,
	eMT_MATCHDAY_REWARD = 39,
	eMT_2015_MAIL = 40,
	eMT_LEAGUE_HRDERBY_RECORD_REWARD = 41,
	eMT_LEAGUE_MATCH_ERROR_COMPENSATION = 42,
	eMT_BATTLE_MATCH_ERROR_COMPENSATION = 43,
	eMT_MAX = 44,
}

/// <summary>
/// Daily and Basic are tab values; the other members are limits and counts, with None at -1.
/// </summary>
public enum eMission
{
	None = -1,
	Daily = 0,
	Basic = 1,
	ListMax = 4,
	AlramPopupCount = 5,
	Max = 6,
}

/// <summary>
/// Starts at 1, leaving 0 without a name, as in eHIT_SCORE_TYPE.
/// </summary>
public enum eMissionCondition
{
	Equals = 1,
	Greater = 2,
	Less = 3,
	Max = 4,
}

public enum eMissionPlatform
{
	All = 0,
	Android = 1,
	Ios = 2,
}

public enum eMissionState
{
	Accept = 0,
	Complete = 1,
	Reward = 2,
	Max = 3,
}

/// <summary>
/// MAX (51) is one past TODAY_CHECK_MATCHDAYPOINT (50), so it equals the count of values including
/// NONE.
/// </summary>
public enum eMissionValue
{
	NONE = 0,
	IS_CHECK_SEASONPLAY = 1,
	IS_USED_PERFECTBALL = 2,
	IS_CHANGED_FORMATION = 3,
	IS_LOOK_PLAYERCARD_DETAIL = 4,
	IS_CHANGED_LINEUP = 5,
	IS_CHANGED_BATTINGORDER = 6,
	IS_ENCHANT_EXPUP_PLAYERCARD = 7,
	IS_ENCHANT_PLAYERCARD = 8,
	IS_ENTRY_LEAGUE_SCHEDULE = 9,
	IS_ENTRY_PLAY_TO_AIPLAY = 10,
	IS_ENTRY_AIPLAY_TO_PLAY = 11,
	IS_LOOK_LEAGUE_RANKING = 12,
	IS_USED_REMATCH = 13,
	IS_CHECK_BUNT = 14,
	IS_CHECK_AUTOCONTACT = 15,
	IS_CHECK_STEAL = 16,
	IS_CHECK_HOLDRUN = 17,
	IS_CHECK_PERFECT_PITCH = 18,
	IS_CHANGED_BATTER = 19,
	IS_CHANGED_RUNNER = 20,
	IS_CHANGED_PITCHER = 21,
	IS_CHANGED_DEFENDER = 22,
	IS_USED_STAMINA = 23,
	IS_USED_CONDITION = 24,
	IS_CHANGED_SP = 25,
	IS_CHECK_DHBUTTON = 26,
	IS_CHECK_TEAMDECK_APPLY = 27,
	IS_MIXUP_PLAYERCARD = 28,
	IS_CHECK_LINEUP = 29,
	IS_CHECK_PLAYMODE = 30,
	GET_H_PLAYERPICK = 31,
	IS_LOOK_HEAD2HEAD_REWARD = 32,
	IS_CHECK_HEAD2HEAD_MATCH = 33,
	IS_TRADE_PLAYERCARD = 34,
	IS_CHECK_MATCHDAYPLAY = 35,
	TODAY_CHECK_FIRSTVISIT = 36,
	TODAY_CHECK_SEASONPLAY = 37,
	TODAY_CHECK_HEAD2HEADPLAY = 38,
	TODAY_CHECK_PLAYERTRADE = 39,
	TODAY_CHECK_PLAYERTRAINING = 40,
	TODAY_CHECK_PLAYERPICK = 41,
	TODAY_CHECK_SEASONMVP = 42,
	TODAY_CHECK_HIT1 = 43,
	TODAY_CHECK_HIT2 = 44,
	TODAY_CHECK_HIT3 = 45,
	TODAY_CHECK_HOMERUN = 46,
	TODAY_CHECK_STEAL_SUCCESS = 47,
	TODAY_CHECK_STRIKEOUTS = 48,
	TODAY_CHECK_MATCHDAYPLAY = 49,
	TODAY_CHECK_MATCHDAYPOINT = 50,
	MAX = 51,
}

public enum eNetworkException
{
	None = -1,
	ReConfirm = 0,
	NotReConfirm = 1,
}

public enum eRSTICK_TYPE
{
	eRT_NORMAL = 0,
	eRT_BATTING_READY = 1,
	eRT_BATTING_SWING = 2,
	eRT_PITCHING_SELECT = 3,
	eRT_PITCHING_THROW = 4,
	eRT_PITCHING_RELAY = 5,
	eRT_SKIP = 6,
	eRT_MAX = 7,
}

public enum eShopListItem
{
	BUY = 0,
	DAILY = 1,
	SELL = 2,
	COUNT = 3,
	ACCOUNT = 4,
	MAX = 5,
}

public enum eShopScene
{
	NONE = -1,
	LISTSCROLL_MAX = 5,
	MAX = 6,
}

public enum eShopTBL_BonusIcon
{
	NONE = 0,
	DAILY_FREE = 1,
	BONUS_EVENT = 2,
	BONUS_GOLDSTAR = 3,
	MAX = 4,
}

public enum eShopTBL_BonusType
{
	NONE = 0,
	GOLD = 1,
	STAR = 2,
	ITEM = 3,
	MAX = 4,
}

public enum eShopTBL_BuyCountType
{
	COUNT1 = 0,
	COUNT5 = 1,
	COUNT10 = 2,
	MAX = 3,
}

/// <summary>
/// Starts at 1, so an array indexed by method needs MAX (6) slots with slot 0 unused;
/// eShopTBL_Category follows the same pattern with MAX 8.
/// </summary>
public enum eShopTBL_BuyMethod
{
	GOLD = 1,
	STAR = 2,
	MILEAGE = 3,
	CASH = 4,
	FRIENDPOINT = 5,
	MAX = 6,
}

public enum eShopTBL_Category
{
	PREMIUM = 1,
	PLAYER = 2,
	ITEM = 3,
	UNIFORM = 4,
	VIP = 5,
	GOLD = 6,
	STAR = 7,
	MAX = 8,
}

/// <summary>
/// NONE is 0 and MAX (7) is one past BLACKEDITION.
/// </summary>
public enum eShopTBL_Grade
{
	NONE = 0,
	BRONZE = 1,
	SILVER = 2,
	GOLD = 3,
	PLATINUM = 4,
	SIGNATURE = 5,
	BLACKEDITION = 6,
	MAX = 7,
}

/// <summary>
/// Font sizes and page numbers share one range, so FONTSIZE_COMMA and PAGE_FA are both 4 and
/// FONTSIZE_CHAR (10) exceeds every page value.
/// </summary>
public enum eSinglePlayMenu
{
	NONE = -1,
	FONTSIZE_DEFAULT = 26,
	FONTSIZE_CHAR = 10,
	FONTSIZE_COMMA = 4,
	PAGE_MAIN = 0,
	PAGE_MODE = 1,
	PAGE_SHOP = 2,
	PAGE_COLLECTION = 3,
	PAGE_FA = 4,
	PAGE_TEAMMANAGEMENT = 5,
	PAGE_MISSION = 6,
	PAGE_GOLDENBALL = 7,
}

public enum eStarPackage
{
	NONE = -1,
	LISTSCROLL = 3,
	MAX = 4,
}

public enum eTutoEvent
{
	NONE = 0,
	EXPLAIN = 1,
	BALLOON = 2,
	TOUCH = 3,
	MAX = 4,
}

/// <summary>
/// NONE is -1 and values 0 to 6 are contiguous, so MAX (7) is the count of real types.
/// </summary>
public enum eTutoType
{
	NONE = -1,
	ATTACK = 0,
	DEFENCE = 1,
	ENTRY = 2,
	TRADE = 3,
	TRAIN = 4,
	RECRUIT = 5,
	BITFLAG_LOOP = 6,
	MAX = 7,
}

/// <summary>
/// eUT_NONE is 0, so the default value of this enum is eUT_NONE.
/// </summary>
public enum eUI_TYPE
{
	eUT_NONE = 0,
	eUT_GUITEXTURE = 1,
	eUT_UIBUTTON = 2,
	eUT_UISLIDER = 3,
	eUT_UITEXT = 4,
	eUT_UITEXTFILED = 5,
	eUT_UITOGGLE = 6,
	eUT_UIPROGRESS = 7,
	eUT_UIRADIO = 8,
	eUT_UISCROLLLIST = 9,
	eUT_UILISTCONT = 10,
	eUT_UIPACKSPRITE = 11,
	eUT_UI3DTEXT = 12,
}
