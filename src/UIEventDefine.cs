/*
 * Declares callback signatures, UI widget bundles and enums that UI code uses to pick modes, tabs,
 * settings and event targets. The enums hold no logic, so other code depends on their numeric
 * values and member order.
 */
using UnityEngine;

/// <summary>
/// Callback that receives the chosen option as an int; the code that raises it decides what each
/// number means.
/// </summary>
public delegate void CoachOptionDelegate(int nSelectType);
public delegate void ClickDelegate();

public enum CHANGEPLAYERTYPE
{
    PITCHER,
    FIELDER,
    BATTER,
}
/// <summary>
/// Groups the widgets of one entry in a daily check reward display. Being a struct, it is copied on
/// assignment, but its fields are references, so copies still point at the same widgets.
/// </summary>
public struct DayCheckEndItem
{
    public UILabel ItemName;
    public UILabel Title;
    public UITexture ItemIcon;
    public UILabel Desc;
    public GameObject Attendance;
}

/// <summary>
/// None sits at -1, so the tabs number from 0 and Max equals 3, the count of sub menus, which can
/// serve as an array size or loop bound.
/// </summary>
public enum BottomSubMenuIdx
{
    None = -1,
    SubMenu_0,
    SubMenu_1,
    SubMenu_2,

    Max,
}

public enum DETAILMODE
{
    PLAYER_BOOK,
    TEAM_MANAGEMENT,
}

public enum DETAILINFOTYPE
{
    NORMAL_INPOMATION,
    HIDDENSTAT_INFOMATION,
}
public enum DETAILTYPE
{
    RECOMMEND,
    FRIENDLIST,
    REQUEST,
    SEARCH,
}
public enum BoardType
{
    ROULETTE_TWO,
    ROULETTE_FOUR,
    ROULETTE_TEN,

    ROULETTE_END,
}
public enum BTNTYPE
{
    DEFAULT,
    RETRADE,

    END,
}
public enum BUYTYPE
{
    STAR,
    INAPP,
}
public enum BattleModeLineUp
{
    Pitcher,
    Batter,
    DH,
    NDH,
    Max,
}
public enum BattleReady
{
    BattleInfo,
    OverAll,
    Batter,
    Pitcher,
    Max,
}
/// <summary>
/// Entries count up from 0 in order, so MAX equals 10, the number of settings. Inserting an entry
/// shifts every value after it.
/// </summary>
public enum ENVIRONMENT
{
    BGM,
    SOUNDEFFECT,
    VIBRATION,
    BROADCASTSOUND,
    LANGUAGE,
    LOWQUALITY,
    PUSHALARM,
    PUSHNOTICE,
    PUSHGAME,
	PUSHNIGHT,

    MAX,
}

public enum COLLECTIONVERSION
{
    VER2015,
    VER2016
}

public enum COLLECTION_CATEGORY
{
    COLLECTION,
    PLAYER_DICTIONARY,
}

/// <summary>
/// ERROR is 0, the default value of an unset field, and ERRORMAX closes the list as its upper
/// bound.
/// </summary>
public enum EVENTUI_TYPE
{
    ERROR = 0,
    PLAYBALL,
    FA,
    COLLECTION,
    TEAMMANAGEMENT,
    MISSION,
    SHOP,
    GOLDENBALL,
    FACEBOOK,
    STARPACKAGE,
    POPUP_LEAGUE,
    POPUP_BATTLEMODE,
    POPUP_MATCHDAY,
    LEAGUE_ONEMORE,
    LEAGUE_INGAME,
    LEAGUE_FAST,
    LEAGUE_REMATCH,
    LEAGUE_REMATCH_POPUP,
    BATTLEMODE_INGAME,
    BATTLEMODE_FAST,
    MATCHDAY_INGAME,
    MATCHDAY_FAST,
    MATCHDAY_REMATCH,
    MATCHDAY_REMATCH_POPUP,
    COMMANDER_MATBUTTON_TAG,
    COACH_TRADE_SELECT_TAG,
    COACH_TRADE_POSITION,
    COACH_TRADE_RETRY,      
    PLAYER_TRADE_SELECT_TAG,  
    PLAYER_TRADE_LEAGUE,     
    PLAYER_TRADE_DIVISION,      
    PLAYER_TRADE_RETRY,
    TRANING_POINT,

    RANKUP_UPPER,
    RANKUP_MAT,
    RANKUP_MATBUTTON,
    RANKUP_TEAMPOINTBUFF,

    SHOP_TODAY_CHECK,
    SHOP_TODAY_CHANGE_LIST,
    SHOP_TODAY_POPUP,

    GOLDENBALL_LISTCHAGE,
    GOLDENBALL_START,
    GOLDENBALL_JACKPOT,

    GOLD_CHARGE_1,
    GOLD_CHARGE_2,
    GOLD_CHARGE_3,
    GOLD_CHARGE_4,
    GOLD_CHARGE_5,
    GOLD_CHARGE_6,

    STAR_CHARGE_1,
    STAR_CHARGE_2,
    STAR_CHARGE_3,
    STAR_CHARGE_4,
    STAR_CHARGE_5,
    STAR_CHARGE_6,
    PLAYBALL_EVENT,

    TRADE_TAG_PLAYER,    
    TRADE_SELECT_EVENT_PLAYER,
    TRADE_RETRY_EVENT_PLAYER,

    TRADE_TAG_COACH,
    TRADE_SELECT_EVENT_COACH,
    TRADE_RETRY_EVENT_COACH,

    ERRORMAX,
};

public enum CardBtn_State
{
    NORMAL,
    Lock,
    SELECT,
    Fix,
    DISABLE,
};

public enum DragPanelContens_State
{
    NORMAL,
    CLICK,
}

public enum EFFECT_TYPE
{
    PLAYER,
    COACH,
    COMMANDER,
    NONE,
}

public enum COACHPOSITON
{
    NONE,
    BATTING,
    PITCHING,
    TOP,
}

/// <summary>
/// Values are single bits 2, 4 and 8, so states can be combined and tested with bitwise operators.
/// NONE is 0, and no member uses the value 1.
/// </summary>
public enum CareerMissionState
{
    NONE = 0,               //제한
    READY = 1 << 1,         //도전중
    CURRENTGAMECOMPLETE = 1 << 2,   //이번경기완료
    COMPLETE = 1 << 3,      //완료
}

public enum COACHTRANNING_PAGE_TYPE
{
	DETAILE,
	TRANIING,
}

/// <summary>
/// Numbering leaves gaps, such as 110 to 112 and 118 to 200, so a value cannot serve as a dense
/// index, and a number cast from outside may match no member.
/// </summary>
public enum CareerType
{
    //===========================타자
    CAREER_GET_B_HIT1 = 101,
    CAREER_GET_B_HIT2 = 102,
    CAREER_GET_B_HIT3 = 103,
    CAREER_GET_B_HOMERUN = 104,
    CAREER_GET_B_HIT = 105,
    CAREER_GET_B_STEAL_SUCCESS = 106,
    CAREER_GET_B_RBI = 107,
    CAREER_GET_B_CLUB = 108,
    CAREER_GET_S_CLUB = 109,

    GET_H_CYCLING_HIT = 113,
    GET_H_HITTING_STREAK = 114,
    CAREER_GET_H_HOMERUN_DOUBLE = 115,
    CAREER_GET_H_BACKTOBACK = 116,
    CAREER_GET_H_HIT_ALL = 117,

    //===========================투수
    CAREER_GET_P_WIN = 201,
    CAREER_GET_P_SAVE = 202,
    CAREER_GET_P_STRIKEOUTS = 203,
    CAREER_GET_P_OUT = 204,
    CAREER_GET_P_PERFECTGAME = 205,
    CAREER_GET_H_NOHITNORUN = 206,
    CAREER_GET_P_SHO = 207,
    CAREER_GET_P_CG = 208,
    CAREER_GET_P_QS = 209,

    CAREER_GET_P_3OUT = 210,
    CAREER_GET_P_NOOUTFULLBASE = 211,
    CAREER_GET_P_QS_NOT_ALLOWARUN = 212,
}
public enum COMMANDERPOPUPSTATE
{
    NOTICE_RECHARTER = 0,
    TRY_RECHARTER,
    APPOINTMENT,
    SUCCESS_RECHARTER,
    DISMISSAL,
    MAX,
}
