/// <summary>
/// 서버 프로토콜 타입
/// </summary>
public enum PROTOCAL_TYPE
{
PROTOCAL_BEGIN,
NET_CONNECT,
NETCONNECT_RESULT,
HEART_BEAT,
/// <summary>
/// The first four codes take implicit values 0 to 3, and numbering restarts at 2001 here. These
/// numbers are what client and server exchange, so changing or reusing one breaks the pairing with
/// the server.
/// </summary>
R_USER_CONNECT = 2001,
A_USER_CONNECT = 2002,
E_USER_CONNECT = 2003,
E_USER_LOGOUT = 4001,
E_USER_KICK = 4002,
E_CELEBRATION = 4003,
E_NOTICE = 4004,
E_NEW_MAIL = 4005,
N_GAME_SCENE = 4006,
R_ALIVE = 4007,
A_ALIVE = 4008,
R_PROTOCOL_STATE	=4009,	//프로토콜 상태 확인
A_PROTOCOL_STATE	=4010,	//프로토콜 상태 확인
R_GAMEACCOUNT_CREATE = 4011,
A_GAMEACCOUNT_CREATE = 4012,
/// <summary>
/// R_ codes are requests and the A_ code after each is its answer, usually the request value plus
/// one. Keep new pairs adjacent and append them before PROTOCAL_END.
/// </summary>
R_GAMEACCOUNT_LOGIN = 4013,
A_GAMEACCOUNT_LOGIN = 4014,
R_GAMEACCOUNT_VALIDTEAMNAME = 4015,
A_GAMEACCOUNT_VALIDTEAMNAME = 4016,
R_GAMEACCOUNT_UPDATE_HIVE = 4017,
A_GAMEACCOUNT_UPDATE_HIVE = 4018,
R_GAMEACCOUNT_UPDATE_FACEBOOK = 4019,
A_GAMEACCOUNT_UPDATE_FACEBOOK = 4020,
R_GAMEACCOUNT_RECONNECT = 4021,
A_GAMEACCOUNT_RECONNECT = 4022,
R_GAMEACCOUNT_BASEINFO = 4023,
A_GAMEACCOUNT_BASEINFO = 4024,
E_GAMEACCOUNT_PLAYINFO = 4025,
E_GAMEACCOUNT_PLAYINFO_EX = 4026,
R_GAMEACCOUNT_ATTENDANCE = 4027,
A_GAMEACCOUNT_ATTENDANCE = 4028,
R_GAMEACCOUNT_ATTENDANCE_EX = 4029,
A_GAMEACCOUNT_ATTENDANCE_EX = 4030,
R_GAMEACCOUNT_TEAMINFO = 4031,
A_GAMEACCOUNT_TEAMINFO = 4032,
R_GAMEACCOUNT_COUNTRY_UPDATE = 4033,
A_GAMEACCOUNT_COUNTRY_UPDATE = 4034,
R_GAMEACCOUNT_TEAM_DELETE = 4035,
A_GAMEACCOUNT_TEAM_DELETE = 4036,
R_GAMEACCOUNT_TEAM_UPDATE = 4037,
A_GAMEACCOUNT_TEAM_UPDATE = 4038,
R_GAMEACCOUNT_LINKINFO = 4039,
A_GAMEACCOUNT_LINKINFO = 4040,
R_PAYMENT_GOLD = 4041,
A_PAYMENT_GOLD = 4042,
R_PAYMENT_START = 4043,
A_PAYMENT_START = 4044,
R_PAYMENT_END = 4045,
A_PAYMENT_END = 4046,
R_GAMEMODE_INFO	= 4047,
A_GAMEMODE_INFO	= 4048,
R_ONETIME_SALES_LIST = 4049,
A_ONETIME_SALES_LIST = 4050,
R_ONETIME_SALES_BUY	= 4051,
A_ONETIME_SALES_BUY	= 4052,
R_STARPACKAGE_LIST = 4053,
A_STARPACKAGE_LIST = 4054,
R_FIXED_MONTHLY_GIFT_LIST	= 4055,
A_FIXED_MONTHLY_GIFT_LIST	= 4056,
R_FIXED_MONTHLY_GIFT_CHECK	= 4057,
A_FIXED_MONTHLY_GIFT_CHECK	= 4058,
R_FIXED_MONTHLY_GIFT_ADD_CHECK	= 4059,
A_FIXED_MONTHLY_GIFT_ADD_CHECK	= 4060,
/// <summary>
/// One request has two possible answers here, 4062 and 4063, so a handler for 4061 must listen for
/// both.
/// </summary>
R_SHOP_PRODUCT_LIST	= 4061,
A_SHOP_NORMAL_PRODUCT_LIST	= 4062,
A_SHOP_PRIMIUM_PRODUCT_LIST	= 4063,
R_SHOP_BUY = 4064,
A_SHOP_BUY = 4065,
E_SHOP_BUY_CARD_PLAYER = 4066,
E_SHOP_BUY_CARD_COACH = 4067,
E_SHOP_BUY_ITEM = 4068,
R_SHOP_LUCKYDIP_INFO	= 4069,
A_SHOP_LUCKYDIP_INFO	= 4070,
R_SHOP_LUCKYDIP_CHANGE	= 4071,
A_SHOP_LUCKYDIP_CHANGE	= 4072,
R_SHOP_LUCKYDIP_SELECT	= 4073,
A_SHOP_LUCKYDIP_SELECT	= 4074,
/// <summary>
/// A random box open is answered by one of three codes, 4076 to 4078, depending on what was drawn.
/// </summary>
R_RANDOMBOX_OPEN	= 4075,
A_RANDOMBOX_PLAYERCARD	= 4076,
A_RANDOMBOX_COACHCARD	= 4077,
A_RANDOMBOX_ITEM	= 4078,
R_TEAM_PLAYERCARD_DELETE = 4079,
A_TEAM_PLAYERCARD_DELETE = 4080,
R_TEAM_PLAYERCARD_LOCK = 4081,
A_TEAM_PLAYERCARD_LOCK = 4082,
R_TEAM_PLAYERCARD_EQUIPUPDATE=4083,
A_TEAM_PLAYERCARD_EQUIPUPDATE=4084,
R_TEAM_PLAYERCARD_UPDATE_SLOTINDEX=4085,
A_TEAM_PLAYERCARD_UPDATE_SLOTINDEX=4086,
R_TEAM_PLAYERCARD_UPDATE_POSITION=4087,
A_TEAM_PLAYERCARD_UPDATE_POSITION=4088,
R_TEAM_PLAYERCARD_OPTIMIZER=4089,
A_TEAM_PLAYERCARD_OPTIMIZER=4090,
R_TEAM_PLAYERCARD_TRAINING=4091,
A_TEAM_PLAYERCARD_TRAINING=4092,
R_TEAM_PLAYERCARD_ENCHANT=4093,
A_TEAM_PLAYERCARD_ENCHANT=4094,
R_TEAM_PLAYERCARD_RANKUP=4095,
A_TEAM_PLAYERCARD_RANKUP=4096,
R_TEAM_PLAYERCARD_TRADE=4097,
A_TEAM_PLAYERCARD_TRADE=4098,
R_TEAM_PLAYERCARD_TRADE_AGREEMENT=4099,
A_TEAM_PLAYERCARD_TRADE_AGREEMENT=4100,
R_TEAM_PLAYERCARD_USEITEM=4101,
A_TEAM_PLAYERCARD_USEITEM=4102,
R_TEAM_PLAYERCARD_HIDDENSTAT=4103,		//HiddenStat 사용
A_TEAM_PLAYERCARD_HIDDENSTAT=4104,		//HiddenStat 사용
R_TEAM_COACHCARD_DELETE	= 4105,
A_TEAM_COACHCARD_DELETE	= 4106,
R_TEAM_COACHCARD_EQUIPUPDATE = 4107,
A_TEAM_COACHCARD_EQUIPUPDATE = 4108,
R_TEAM_COACHCARD_REUP = 4109,
A_TEAM_COACHCARD_REUP = 4110,
R_TEAM_COACHCARD_UPDATE_STAT	= 4111,
A_TEAM_COACHCARD_UPDATE_STAT	= 4112,
R_TEAMITEM_USEITEM	= 4113,
A_TEAMITEM_USEITEM	= 4114,
R_TEAMITEM_EQUIP	= 4115,
A_TEAMITEM_EQUIP	= 4116,
R_TEAMITEM_DELETE	= 4117,
A_TEAMITEM_DELETE	= 4118,
R_TEAMITEM_MIX = 4119,
A_TEAMITEM_MIX = 4120,
R_TEAMITEM_MIX_AGREEMENT = 4121,
A_TEAMITEM_MIX_AGREEMENT = 4122,
N_TEAMINFO_TEAMRATING = 4123,
N_TEAMINFO_TEAMDECK = 4124,
R_MISSION_COMPLETE	= 4125,
A_MISSION_COMPLETE	= 4126,
R_MISSION_DAILY_UPDATE	= 4127,
A_MISSION_DAILY_UPDATE	= 4128,
R_MAIL_LIST	= 4129,
A_MAIL_LIST	= 4130,
R_MAIL_DELETE	= 4131,
A_MAIL_DELETE	= 4132,
/// <summary>
/// A mail receive is answered by one of three codes, 4134 to 4136, by reward kind. The same holds
/// for 4139 and its answers 4140 to 4142.
/// </summary>
R_MAIL_RECV = 4133,
A_MAIL_RECV_PLAYERCARD = 4134,
A_MAIL_RECV_COACHCARD = 4135,
A_MAIL_RECV_ITEM = 4136,
R_MAIL_RECV_ALL	= 4137,
A_MAIL_RECV_ALL	= 4138,
R_MAIL_USE_ITEM	= 4139,
A_MAIL_USE_RANDOM_PLAYERCARD = 4140,
A_MAIL_USE_RANDOM_COACHCARD = 4141,
A_MAIL_USE_RANDOM_ITEM = 4142,
R_TICKET_REFILL	= 4143,
A_TICKET_REFILL	= 4144,
R_DOUBLE_SPEED_PLAY	= 4145,
A_DOUBLE_SPEED_PLAY	= 4146,
R_LEAGUE_INFO	= 4147,
A_LEAGUE_INFO	= 4148,
R_LEAGUE_INFO_ROUND = 4149,
A_LEAGUE_INFO_ROUND = 4150,
/// <summary>
/// This request has no A_ answer. Its replies are the two E_ codes that follow.
/// </summary>
R_LEAGUE_INFO_RECORD = 4151,
E_LEAGUE_INFO_RECORD = 4152,
E_LEAGUE_INFO_RECORD_EX = 4153,
R_LEAGUE_UPDATE_ROSTER = 4154,
A_LEAGUE_UPDATE_ROSTER = 4155,
R_LEAGUE_START	= 4156,
A_LEAGUE_START	= 4157,
R_LEAGUE_END_CANCEL	= 4158,
A_LEAGUE_END_CANCEL	= 4159,
R_LEAGUE_END_PENNANTRACE = 4160,
A_LEAGUE_END_PENNANTRACE = 4161,
R_LEAGUE_END_POSTSEASON = 4162,
A_LEAGUE_END_POSTSEASON = 4163,
R_LEAGUE_ADVANCE_POSTSEASON = 4164,
A_LEAGUE_ADVANCE_POSTSEASON = 4165,
R_LEAGUE_POSTSEASON_PLAYER_RESULT = 4166,
A_LEAGUE_POSTSEASON_PLAYER_RESULT = 4167,
R_LEAGUE_GAME_START = 4168,
A_LEAGUE_GAME_START = 4169,
R_LEAGUE_GAME_RESULT = 4170,
A_LEAGUE_GAME_RESULT = 4171,
R_LEAGUE_GAME_PLAYER_RESULT = 4172,
A_LEAGUE_GAME_PLAYER_RESULT = 4173,
R_LEAGUE_GAME_END = 4174,
A_LEAGUE_GAME_END = 4175,
R_LEAGUE_GAME_REWARD = 4176,
A_LEAGUE_GAME_REWARD = 4177,
R_LEAGUE_GAME_REMATCH = 4178,
A_LEAGUE_GAME_REMATCH = 4179,
R_LEAGUE_GAME_RESET	= 4180,
A_LEAGUE_GAME_RESET	= 4181,
R_LEAGUE_GAME_BROADCAST = 4182,
A_LEAGUE_GAME_BROADCAST = 4183,
R_LEAGUE_GAME_PLAYER_MANAGEMENT = 4184,
A_LEAGUE_GAME_PLAYER_MANAGEMENT = 4185,
R_LEAGUE_REST_PLAYER_RESULT	= 4186,
A_LEAGUE_REST_PLAYER_RESULT	= 4187,
R_LEAGUE_REST	= 4188,
A_LEAGUE_REST	= 4189,
R_LEAGUE_ALLSTAR_HRDERBY_END	= 4190,
A_LEAGUE_ALLSTAR_HRDERBY_END	= 4191,
R_LEAGUE_ALLSTAR_GAME_END	= 4192,
A_LEAGUE_ALLSTAR_GAME_END	= 4193,
R_LEAGUE_ACHIEVEMENT_LIST	= 4194,
A_LEAGUE_ACHIEVEMENT_LIST	= 4195,
R_LEAGUE_ACHIEVEMENT_REWARD	= 4196,
A_LEAGUE_ACHIEVEMENT_REWARD	= 4197,
N_LEAGUE_CHEET	= 4198,
R_BATTLE_MYINFO = 4199,
A_BATTLE_MYINFO = 4200,
E_BATTLE_REWARD_DAILY = 4201,
R_BATTLE_RANKING	= 4202,
A_BATTLE_RANKING	= 4203,
R_BATTLE_HISTORY	= 4204,
A_BATTLE_HISTORY	= 4205,
R_BATTLE_ENEMY_SEARCH = 4206,
A_BATTLE_ENEMY_SEARCH = 4207,
R_BATTLE_ENEMY_LINEUP = 4208,
A_BATTLE_ENEMY_LINEUP = 4209,
R_BATTLE_GAME_START = 4210,
A_BATTLE_GAME_START = 4211,
R_BATTLE_GAME_END = 4212,
A_BATTLE_GAME_END = 4213,
R_BATTLE_GAME_ENTRANCE	= 4214,
A_BATTLE_GAME_ENTRANCE	= 4215,
R_BATTLE_GAME_RESET = 4216,
A_BATTLE_GAME_RESET = 4217,
R_BATTLE_ACHIEVEMENT_LIST	= 4218,
A_BATTLE_ACHIEVEMENT_LIST	= 4219,
R_BATTLE_ACHIEVEMENT_REWARD	= 4220,
A_BATTLE_ACHIEVEMENT_REWARD	= 4221,
R_MATCHDAY_MYINFO	= 4222,
A_MATCHDAY_MYINFO	= 4223,
R_MATCHDAY_RANKINGLIST	= 4224,
A_MATCHDAY_RANKINGLIST	= 4225,
R_MATCHDAY_GAME_START = 4226,
A_MATCHDAY_GAME_START = 4227,
R_MATCHDAY_GAME_END	= 4228,
A_MATCHDAY_GAME_END	= 4229,
R_MATCHDAY_ENEMY_LINEUP = 4230,
A_MATCHDAY_ENEMY_LINEUP = 4231,
R_MATCHDAY_ENTRANCE = 4232,
A_MATCHDAY_ENTRANCE = 4233,
R_FA_INFO	= 4234,
A_FA_INFO	= 4235,
R_FA_MYINFO = 4236,
A_FA_MYINFO = 4237,
R_FA_BID_PREP = 4238,
A_FA_BID_PREP = 4239,
R_FA_BID = 4240,
A_FA_BID = 4241,
R_FA_NEGOTIATION = 4242,
A_FA_NEGOTIATION = 4243,
R_FA_RESULT = 4244,
A_FA_RESULT = 4245,
R_COLLECTION_LIST = 4246,
A_COLLECTION_LIST = 4247,
R_COLLECTION_ACQUIRE = 4248,
A_COLLECTION_ACQUIRE = 4249,
R_COLLECTION_COMPLETE = 4250,
A_COLLECTION_COMPLETE = 4251,
R_TUTORIAL_COMPLETE = 4252,
A_TUTORIAL_COMPLETE = 4253,
R_GOLDENBALL_INFO = 4254,
A_GOLDENBALL_INFO = 4255,
R_GOLDENBALL_CHANGE = 4256,
A_GOLDENBALL_CHANGE = 4257,
R_GOLDENBALL_TRIGGER = 4258,
A_GOLDENBALL_TRIGGER = 4259,
R_FRIEND_LIST = 4260,
A_FRIEND_LIST = 4261,
R_FRIEND_RECOMMEND_LIST = 4262,
A_FRIEND_RECOMMEND_LIST = 4263,
R_FRIEND_INFO = 4264,
A_FRIEND_INFO = 4265,
R_FRIEND_SEARCH = 4266,
A_FRIEND_SEARCH = 4267,
R_FRIEND_REQUEST_HIVE = 4268,
A_FRIEND_REQUEST_HIVE = 4269,
R_FRIEND_REQUEST = 4270,
A_FRIEND_REQUEST = 4271,
R_FRIEND_ACCEPT = 4272,
A_FRIEND_ACCEPT = 4273,
R_FRIEND_DELETE = 4274,
A_FRIEND_DELETE = 4275,
R_FRIEND_LINEUP = 4276,
A_FRIEND_LINEUP = 4277,
R_FRIEND_POINT_SEND = 4278,
A_FRIEND_POINT_SEND = 4279,
R_FRIEND_POINT_RECV = 4280,
A_FRIEND_POINT_RECV = 4281,
R_FRIEND_POINT_ALL_SEND = 4282,
A_FRIEND_POINT_ALL_SEND = 4283,
R_FRIEND_POINT_ALL_RECV = 4284,
A_FRIEND_POINT_ALL_RECV = 4285,
R_FRIEND_REQUEST_FACEBOOK = 4286,
A_FRIEND_REQUEST_FACEBOOK = 4287,
R_VIP_UPDATE = 4288,
A_VIP_UPDATE = 4289,
R_XIGNCODE_COOKIE_CHECK = 4290,
A_XIGNCODE_COOKIE_CHECK = 4291,
/// <summary>
/// This is implicit, one past the last code, so it equals 4292. It moves whenever a code is
/// appended before it.
/// </summary>
PROTOCAL_END,
}
/// <summary>
/// SceneUI Type
/// </summary>
public enum SCENEUI_TYPE
{
	// HitLocalScene
	eSUT_NONE,
	eSUT_HIT_LOCALSCENE,
	eSUT_HIT_SCENE,
	eSUT_THROW_LOCALSCENE,
	eSUT_THROW_SCENE,
	eSUT_PLAY_SCENE,
	eSUT_MENU_SCENE,
	/// <summary>
	/// This is an alias, not a new value. It shares value 5 with eSUT_PLAY_SCENE, so a switch over
	/// this enum cannot have a case for both names.
	/// </summary>
	eSUT_TEAM_SELECT_SCENE = eSUT_PLAY_SCENE, 
	/// <summary>
	/// This is an alias with value 6, equal to eSUT_MENU_SCENE.
	/// </summary>
	eSUT_MYTEAM_MANAGEMENT = eSUT_MENU_SCENE,
	/// <summary>
	/// Numbering continues from the last distinct value, so this is 7, not 9.
	/// </summary>
	eSUT_SHOP,
	eSUT_MAILBOX,
	eSUT_MYITEM,
	eSUT_PLAYERCARD_DETAIL,
	eSUT_PLAYERCARD_MIX,
	eSUT_PLAYERCARD_ENCHANT,
	eSUT_MISSION,
	eSUT_TEAMMANAGEMENT_SCENE,		// 팀관리
	eSUT_ACHIEVEMENT,			// 도전과제UI
	eSUT_LEAGUE_HISTORY
}

/* 	선수카드 분해 및 특훈 정보 */
// 선수상세화면에서 보여주는것과는 완전히 다릅니다!!
public enum HITRATE_TYPE{
    /// <summary>
    /// The grades run 1 to 5 with no zero member. An uninitialised field of this type holds 0,
    /// which matches no name.
    /// </summary>
    VERY_LOW = 1, LOW = 2, NORMAL = 3, HIGH = 4, VERY_HIGH = 5,
}

public enum HITSPEED_TYPE{
	VERY_LOW = 1, LOW = 2, NORMAL = 3, HIGH = 4, VERY_HIGH = 5,
}
public enum MOVE_STAT_TYPE{
	VERY_LOW = 1, LOW = 2, NORMAL = 3, HIGH = 4, VERY_HIGH = 5,
}

public enum WANT_PITCH {
	/// <summary>
	/// MAX is 2, the count of pitch kinds before it.
	/// </summary>
	STRIGHT, SLIDER, MAX ,
}


public enum BALL_TYPE{
	/// <summary>
	/// BALL_TYPE values run 0 to 9. MAX_RANDOM is 10 and BALLTYPE_MAX is 11, one past MAX_RANDOM.
	/// </summary>
	ONE_STEP =0, HIGH_FLY, LOW_FLY, GROUND_ING, LINE, PUSH, RANDOM, CLIMB_HIGH, CLIMB_LOW, GROUND_INGSHAPSHOT, MAX_RANDOM, BALLTYPE_MAX,
}
/// <summary>
/// The values are assigned out of order on purpose. SHADOW_HIT is 5, while the others are 0 to 2.
/// </summary>
public enum PITCHER_HIT_STATUS{
	SHADOW_HIT = 5,	// 안타안침
	HIT_BALL_FROZEN = 0,	// 얼었다
	HIT_BALL_SWING = 1, // 정타를 쳐서 치는중
	HIT_BALL_OFFSIDE = 2, // 맞았다
	/// <summary>
	/// This follows HIT_BALL_OFFSIDE, so it equals 3. That is below SHADOW_HIT, so it cannot serve
	/// as an upper bound for every member.
	/// </summary>
	MAX_STATUS,
}
public enum HIT_VOC{
	NONE,
	LIGHT,
	KOHR,
}

/// <summary>
/// This pairs an index with a random weight value.
/// </summary>
public struct PitchAVG
{
	public int index;
	public int RandValue;
}

public enum SELECTNAMEALPHABET{
	AtoE = 0,
	FtoJ = 1,
	KtoO = 2,
	PtoT = 3,
	UtoZ = 4,
	ALL = 5,
}

/// <summary>
/// The numbers order the shadow modes from none (0) to a separate shadow object (4). Settings
/// stored as integers depend on these values.
/// </summary>
public enum SHADOW_OPTION{
	eSHO_NONE			= 0,	//그림자 없음
	eSHO_NORMAL			= 1,	//카메라앞 평면 그림자
	eSHO_PROJECTION		= 2,	//Projection일때는 RenderTexture를 사용 
	eSHO_RT_PROJECTION	= 3,	//ASync로 RenderTexture를 사용
	monobehab			= 4	,	//그림자용 별도 오브젝트 사용(마당)
}
public enum RANKSTATE{
   MAIN,
   MINE,
   NONE,
}
/// <summary>
/// This is the callback signature for a click on a drag panel's contents. It receives the event
/// data and the contents object that raised it.
/// </summary>
public delegate void PanelContents_ClickDelegate(ClickEventData data, UIDragPanelContents_Event obj);
	

/// <summary>
/// STAFFCARD_TYPE구분 스태프 구분.
/// </summary>
public enum STAFFCARDTYPE
{
	/// <summary>
	/// NONE is 0, so a default-initialised staff type reads as NONE.
	/// </summary>
	NONE	 = 0,
	COMMANDER= 1,

}
/// <summary>
/// STAFFCARD_KIND 선수 카드 종류.
/// </summary>
public enum STAFFCARD_KIND
{
    NONE		= 0,	// 없음
	eBCCK_JUNIOR = 1,    // 주니어
    eBCCK_SENIOR = 2,    // 시니어
    eBCCK_MASTER = 3,    // 마스터
}

public enum STAFFRCARD_SLOT_TYPE
{
	/// <summary>
	/// NONE is -1, so a default-initialised slot reads as INVEN (0), not NONE. Set NONE explicitly
	/// where "no slot" is meant.
	/// </summary>
	NONE	= -1,	// 없음
	INVEN	= 0,	// 인벤토리
	EQUIP	= 1,	// 장착
}

public enum BATTER_COACH_CARD_TYPE
{
	None	= 0,
	Hr		= 1,
	Double	= 2,
	AVG		= 3,
	Base	= 4,
	Speed	= 5,
	POS_C	= 6,
	POS_1B	= 7,
	POS_2B	= 8,
	POS_SS	= 9,
	POS_3B	= 10,
	POS_LF	= 11,
	POS_CF	= 12,
	POS_RF	= 13,
	/// <summary>
	/// Batter coach types stop here at MAX = 14.
	/// </summary>
	MAX
}

public enum PITCHER_COACH_CARD_TYPE
{
	/// <summary>
	/// Pitcher coach types start at 20, so they never collide with batter coach values 0 to 14 when
	/// both share one integer field.
	/// </summary>
	CTRL	= 20,  //구속 회전수 조작
	VEL		= 21,
	SPIN	= 22,
	BREAK	= 23,
	ERA		= 24, //방어율
	ELIM	= 25, //이닝 소화
	/// <summary>
	/// Value 26 is skipped. STA is 27, and the values are not contiguous.
	/// </summary>
	STA		= 27,  //투구 스테미나
	Save	= 28, //세이브 성공률
	Hold	= 29  //홀드 성공률
	
}

public enum COACHCARDFUNCTION
{
	NONE = 0,
	SHOP,
	SELL,
	REINFORCEMENT,
	MAX,
}
public enum BATTLECOACHCARD_SLOT_TYPE
{
	/// <summary>
	/// NONE is -1 here too, so default(BATTLECOACHCARD_SLOT_TYPE) is INVEN. SHOP (2) extends the
	/// slot kinds of STAFFRCARD_SLOT_TYPE.
	/// </summary>
	NONE		= -1,	// 없음
	INVEN		= 0,	// 인벤토리
	EQUIP		= 1,	// 장착
	SHOP		= 2,	// 상점
}

/// <summary>
/// 프로그램 시퀀스.
/// </summary>
public enum GameSequence
{
	/// <summary>
	/// Failure states are negative, None is 0, and the normal flow counts up from 1. A check such
	/// as "value &lt; 0" separates failures from progress.
	/// </summary>
	GameSequence_NetworkFail		=-2,
	GameSequence_MajorVersionFail	=-1,
	GameSequence_None               = 0,
	/// <summary>
	/// These later members are implicit. Inserting one in the middle renumbers everything after it.
	/// </summary>
	GameSequence_BeginLogo,			//스플래쉬에서 넘어가는 로고
	GameSequence_Patch,				//패치
	GameSequence_TitleLoad,			//타이틀 로드
	GameSequence_SceneLoad,			//씬로드
	GameSequence_Null,				//아무것도 하지 않음
	GameSequence_Server_Login,		//서버 로그린
	GameSequence_Title_Idle,		//타이틀 대기
	GameSequence_Demo_StadiumInit,		//경기장 초기화
	GameSequence_Demo_PlayerLoad,		//선수 로드
	GameSequence_Demo_PlayerIntro,		// 선수 인트로
	GameSequence_Demo_StadiumIntro,		//경기장 인트로
	GameSequence_Demo_Idle,				//데모 플레이
	GameSequence_Demo_End,				//데모 종료
}

/// <summary>
/// 팀생성 스테이트.
/// </summary>
public enum TEAMCREATE_STATE{
	REGIONSELECT = 0,//지역선택
	TEAMSELECT,//팀선택
	CONTINENTSELECT,//대륙선택
	COUNTRYSELECT,//국가선택
	TEAMCREATE_COMPLETE,//팀생성완료
}

/// <summary>
/// 패치 시퀀스.
/// </summary>
public enum PatchSequence
{
	/// <summary>
	/// This uses the same sign convention as GameSequence: negative values are failures and 0 is
	/// idle.
	/// </summary>
	PatchSequence_NetworkFail		=-2,
	PatchSequence_MajorVersionFail	=-1,
	PatchSequence_None				=0,
	/// <summary>
	/// These steps are numbered implicitly 1 to 6 in the order listed. Reordering them changes
	/// their values.
	/// </summary>
	PatchSequence_PatchListDown			,
	PatchSequence_LocalPatchListParse	,
	PatchSequence_ServerDataDown		,
	PatchSequence_DefaultDataLoad		,
	PatchSequence_ServerIPDown			,
	PatchSequence_Complete				,
}

/// <summary>
/// This holds one patch list entry. isZip is a uint, not a bool, so treat any nonzero value as set.
/// verNum is compared as an unsigned number.
/// </summary>
internal struct PatchDataList {
	public string strName;
	public uint verNum;
	public uint isZip;
}

public enum TEAM
{
	AWAY,
	HOME,
	/// <summary>
	/// MAX equals the team count, 2, after AWAY (0) and HOME (1).
	/// </summary>
	MAX,
}

public enum SELECTPLAYERPOSITION
{
	/// <summary>
	/// Values start at 1 and ALL is 8. STARTER_PITCHER, RELIEVERPITCHER and CLOSER are listed
	/// separately from PITCHER (2).
	/// </summary>
	BATTER			= 1,
	PITCHER			= 2,
	STARTER_PITCHER = 3,
	RELIEVERPITCHER	= 4,
	CLOSER			= 5,
	OUTFIELDER		= 6,
	INFIELDER		= 7,
	ALL				= 8,
}
public enum SELECTCARDFUNCTION
{
	APPOINTMENT = 0,
	UPGRADE = 1,
	UPGRADEMAT = 2,
}

public enum RULEMIX_TYPE
{
	SE_ONE = 0,
	SE_TWO= 1,
	SE_THREE= 2,
	PAA_ONE = 3,
	PAA_TWO= 4,
	PAA_THREE= 5,
	/// <summary>
	/// MAX is the count of the six mix rules, 0 to 5.
	/// </summary>
	MAX = 6,
};

public enum GAMESTATE
{
	/// <summary>
	/// PLAYER1 is 0, PLAYER2 is 1 and EMPTY is 2, so a side index can be used directly and EMPTY is
	/// the only value past the two players.
	/// </summary>
	PLAYER1 = 0,
    PLAYER2,
    EMPTY,
}
public struct STADIUM_DEFALUT
{
	public string m_Obj;
	public string m_Mat;
	public string m_Tex;
}

public enum SHOPSTATE{
	SHOPSTATE_INFO	= 0,
	SHOPSTATE_COUPON	,
}

public enum RANK_TAB
{
   eRT_NONE,
   eRT_DIVISION,			//디비전 신청
   eRT_WILDCARD,			//와일드 카드 신청
   eRT_BATTER,				//타자
   eRT_PITCHER,				//투수
   eRT_TOTALTEAMRANK,		//팀 종합전력
}

public enum REMATCHTYPE {
	LEAGUE =0,
	MATCHDAY=1,
	NONE=2,
}

public enum SERVER_TYPE {
	MAINSERVER = 0,
	GSERVER = 1,
}

public enum SCROLL_STATE
{
    eSS_WAIT,
    eSS_PLAY,
}

/// <summary>
/// 횡스크롤 방향
/// </summary>
public enum RSTICK_DIRECTION
{
	/// <summary>
	/// NONE is -1. The eight directions run clockwise from UP (0) to LEFT_UP (7), so stepping by
	/// one turns 45 degrees and wraps modulo 8.
	/// </summary>
	eRSD_NONE = -1,
	eRSD_UP = 0,
	eRSD_RIGHT_UP,
	eRSD_RIGHT,
	eRSD_RIGHT_DOWN,
	eRSD_DOWN,
	eRSD_LEFT_DOWN,
	eRSD_LEFT,
	eRSD_LEFT_UP,
}

public enum RUNNER_STATE
{
	NONE	= 0,
	RUN		= 1,
	OUT		= 2,
	POINT	= 3,
	STEAL_OUT = 4,
	STEAL_SAFE = 5,
	BASEONBALL = 6,
	BASEONBALL_POINT = 7,
	/// <summary>
	/// This is the only runner state above the result codes. It marks a placement, not an outcome.
	/// </summary>
	STARTPOSITION = 8,
}

public enum RUNNER_RUNTYPE
{
	eRRT_NONE = 0,							// <. 도루나 뛰지 않은 상태
	eRRT_HEADFIRST_SLIDING,					// <. 헤드퍼스트 슬라이딩
	eRRT_REGFIRSTSLIDING,					// <. 직선 슬아이딩
	eRRT_OVERRUN,							// <. 오버런
	eRRT_OVERRUN_RETURN,					// <. 오버런 되돌아가는 뛰기
	eRRT_OVERRUN_BACK,
	eRRT_RUN_FINISH
}


public enum RUNNER_CASE_TYPE
{
	eRCT_NORMAL = 0,
	eRCT_STEAL,

}

public enum SHOPLABEL_TYPE{
	SHOPLABEL_CONDITION	= 0,
	SHOPLABEL_STAMINA	,
	SHOPLABEL_STARTPITCHER	,
	SHOPLABEL_PITCHER	,
	SHOPLABEL_BATTER	,
	NONE,
}


public enum FilterType
{
	/// <summary>
	/// The numbers have gaps: 8 to 15 and 17 to 22 are unused. Stored filters depend on these exact
	/// values, so keep them when adding new ones.
	/// </summary>
	Star=1,
	OrganizedPosition=2,
	Name=3,
	Position=4,
	Affinity=5,
	Team=6,
	Belonging=7,

	BattlePoint=16,
	StatGrade=23,
	SpPlayer = 24,
}
public enum TBL_NAME 
{
	/// <summary>
	/// Table ids are implicit indexes from 0. Add new tables only just before eTN_MAX, because
	/// inserting earlier shifts every later id.
	/// </summary>
	eTN_PLAYER_TBL,
	eTN_PLAYER_POSITION_TBL,
	eTN_PLAYER_STATSPECIAL_TBL,					//특수능력
	eTN_PLAYER_REPORTBATTER_TBL,
	eTN_PLAYER_REPORTPITCHER_TBL,
	eTN_PLAYER_PARTSITEM_TBL,					//파츠
	eTN_PLAYER_TEAM_TBL,						//팀 별 선수 구단 그룹
	eTN_PLAYER_PARTS_TBL,						//파츠
	eTN_PLAYER_TEAM_UNIFORM_TBL,				//팀별 유니폼
	eTN_PLAYER_TEAM_COLOR_TBL,					//팀 컬러
	eTN_PLAYER_HIT_PARAM_TBL,					//타자별 히트 파라미터값
	eTN_TEAM_TBL,								//팀별 테이블
	/// <summary>
	/// This table sits beside eTN_TEAM_TBL and has its own id.
	/// </summary>
	eTN_TEAM_TBL_201503,						//팀 ID 변경용 테이블
	eTN_PLAYER_POSITION_ID_TBL,					//포지션 한글명 영어약식,모션 코드 테이블
	eTN_COMMON_GROUND_TBL,						//모든 구장별로 공용으로 쓰이는 구역(펜스,지형타입,홈으로슬라이딩 디스턴스, 외야 디스턴스) 테이블
	eTN_COMMON_HELP_TBL,
	eTN_PLAYER_STATPITCHER_PITCH_TBL,			//currentStateIndex = 위치 게임상 조작스피드(20) 구속 / 30 회전수 / 40 무브먼트 //구속 터질시 회전수 조작스피드 증가, 회전수 터질시 무브먼트, 구속 증가
	eTN_PLAYER_PARTS_FORMHIT_TBL,				//폼별 능력값 테이블 & PARTS_TBL참조하기 때문에 따로 만듦
	eTN_PLAYER_PARTS_FORMPITCH_TBL,				//폼별 능력값 테이블 & PARTS_TBL참조하기 때문에 따로 만듦
	eTN_PLAYER_PARTS_FORMDEFENCE_TBL,			//폼별 능력값 테이블 & PARTS_TBL참조하기 때문에 따로 만듦
	eTN_LEAGUE_TEXT_TBL,
	eTN_LEAGUE_START_TBL,						//팀 기존리그 정보 셋팅 테이블(팀수, 디비전 수, 와일드 카드 존 여부, 라운드 수, 디비전 배치 )
	eTN_COMMON_STRING_TBL,
	eTN_MISSION_TBL,
	eTN_SHOP_TBL,								//상점에 있는 아이템들 리스트
	eTN_CAMERA_TBL,								//사용처 한곳.  캐스팅쇼 & 장애물카메라(스틸시 2D카메라, 플라이 타입 장애물 카메라)
	eTN_ITEM_TBL,
	eTN_RULE_ITEMGET_TBL,						//미션완료시, 구매시, 리그에서 보상 아이템 셋팅
	eTN_LEAGUE_MATCH_RESULT_TBL,				//리그경기종료시, 승패로 득점 쓰는 테이블
	eTN_LEAGUE_SEASON_RESULT_TBL,				//리그경기종료시, 승패로 득점 쓰는 테이블
	eTN_LEAGUE_SEASON_POINT_TBL,
	eTN_LEAGUE_POSTSEASON_RESULT_TBL,
	eTN_GAME_COMMON_TBL,						//게임 공용으로 사용하는것들
	eTN_PLAYERCARD_TBL,							//선수카드 업그레이드 관리테이블
	eTN_LEAGUE_REWARD_TBL,						//리그에서 팀의 순위에 따라 보상하는 데이터 테이블
	eTN_TEAM_GROUP_TBL,
	eTN_RULE_MIXUP_TBL,							//조합 옵션에 대한 테이블
	eTN_RULE_ENCHANT_TBL,						//강화를 요구하는 재료와 결과값에 대한 테이블
	eTN_COMMON_CHARGE_TBL,						//충전에 필요한 데이터들
	eTN_RANKING_TBL,							//랭킹에 관련된 페이지
	eTN_COMMON_TEAM_RATE_TBL,					//팀별 테이블					
	eTN_GLOBAL_CONST_TBL,						//공용으로 사용하는 상수들
	eTN_BATTLEMODE_COMMON_TBL,					//배틀모드 공용 테이블
	eTN_BATTLEMODE_RANKREWARD_TBL,				//배틀모드 랭킹 보상
	eTN_STADIUM_AD_TBL,							//경기장 배너 관련 테이블
	eTN_TEAM_DECK_TBL,
	eTN_TEAM_ID_TBL,							//팀ID
	eTN_LEAGUE_SCHEDULE_TBL,					//홈앤어웨이 방식의 스케쥴
	eTN_STADIUM_TBL,							//구장별 정보
	eTN_AIBALL_EFFECT_TBL,						//AI공이 출현할때 나오는 효과 출력테이블
	eTN_BANNER_TBL,								//배너 정보
	eTN_BATTENDANCE_TBL,						//출석부
	eTN_SEASON_BUFF_TBL,
	eTN_COMMENTATOR_LIST_TBL,					//사용처 한곳. 캐스팅쇼.
	eTN_COMMENTATOR_TBL,						//사용처 한곳. 캐스팅쇼.
	eTN_ONETIME_TBL,							//1회 판매 상품 테이블
	eTN_RULEMIX_TBL,							//조합 리스트에 대한 테이블
	eTN_FIRSTCHARGE_TBL,						//최초충전 보너스 테이블
	eTN_MATCHDAY_TEAM_TBL,						//매치데이 팀 테이블
	eTN_MATCHDAY_SCHEDULE_TBL,					//타자, 투수의 경기별 대결팀 테이블
	eTN_MATCHDAY_PLAYERKIND_TBL,
	eTN_MATCHDAY_REWARD_TBL,					//매치데이 보상
	eTN_MATCHDAY_RECORDPOINT_TBL,				//매치데이 점수 계산 테이블
	eTN_MATCHDAY_RESULTPOINT_TBL,				//매치데이 결과에 따른 점수 테이블
	eTN_TABLE_VERSION_TBL,						//테이블 버전 관리
	eTN_SHORTCUT_TBL,							//메뉴화면 바로가기 버튼에 대한 데이터 테이블
	eTN_EVENTUI_TBL,							//배너 이벤트 관련 테이블
	eTN_FASCHEDULE_TBL,							//FA 타자,투수 진행 일정
	eTN_FANEGOTIATION_TBL,						//FA 협상 테이블
	eTN_FASTRING_TBL,							//FA 타자,투수 진행 관련 내용 String
	eTN_COLLECTION_TBL,							//콜렉션 수집현황에 대한 Title 및 설명 테이블
	eTN_COLLECTIONLIST_TBL,						//콜렉션 수집 현황에 대한 별점 및 보상 테이블
	eTN_PLAYERBOOK_TBL,							//선수도감 레벨별 점수 테이블
	eTN_PLAYERBOOK_SE_TBL,						//선수도감 보상 테이블
	eTN_LEAGUE_ACHIEVEMENT_POINT_TBL,			//업적 리그 점수 테이블
	eTN_LEAGUE_ACHIEVEMENT_REWARD_TBL,			//업적 리그 보상 테이블
	eTN_LOADING_TBL,							//로딩 연출 테이블
	eTN_LEAGUE_COMMON_TBL,
	eTN_MATCHDAY_COMMON_TBL,					//매치데이 공용테이블
	eTN_ALLSTAR_TEAM_TBL,						//올스타전 전용팀 테이블
	eTN_ALLSTAR_REWARD_TBL,						//올스타전 전용 보상 테이블
	eTN_HOMERUNDERBY_AI_SIMUL_TBL,				//홈런더비 AI 시뮬레이션 테이블
	eTN_TUTORIAL_TBL,							//튜터리얼 보상 테이블
	eTN_GOLDENBALL_TBL,							//랜덤박스 연출과 종류 및 필요 재화 테이블
	eTN_FIXPURCHASE_TBL,						//정액제 상점 테이블
	eTN_SPECIALMOTION_TBL,						//특수모션 테이블
	eTN_HIVEREWARD_TBL,							//하이브 리워드 테이블
	eTN_FACEBOOKFRIENDEVENT_TBL,				//페이스북 초대 보상 테이블
	eTN_DEV_VID_TBL,
	eTN_VIPBENEFIT_TBL,							//VIP에 대한 테이블
	eTN_STARPACKAGE_TBL,						//스타 패키지 테이블
	eTN_LUCKYPULL_TBL,							//상점에 있는 럭키뽑기 테이블
	eTN_ATTENDANCE_RETURN_TBL,
	eTN_CAREERMISSION_TBL,						//리그 완주 미션
	eTN_BSTAFFCARD_TBL,							//배틀코치
	eTN_BSTAFF_TBL,
	eTN_BSTAFF_EFFECT_TBL,
	eTN_LEAGUEMATCHITEM_TBL,					//경기당 소모
	eTN_BATTLEMODE_GRADEREWARD_TBL,				//배틀모드 등급 보상
	eTN_BATTLEMODE_RECORDREWARD_TBL,			//배틀모드 연승 보상
	eTN_HIDDEDN_STAT_TBL,						//숨겨진 잠재력
	eTN_BCOACH_TBL,								//코치 카드 정보
	eTN_BCOACH_TRADE_TBL,						//코치 카드 조합비용 테이블
	eTN_RULE_ITEM_RANDOM_GET_TBL,				//아이템 확률로 지급 테이블
	eTN_TICKET_TBL,
	eTN_NOTICE_POPUP_TBL,						//게임후 팝업 테이블
	eTN_HR_ROUND_REWARD_TBL,					//HR 더비 라운드 보상 테이블
	eTN_HR_HOMERUN_REWARD_TBL,					//홈런 개수별 보상 테이블
	eTN_HOMERUNDERBY_COMMON_TBL,				//홈런더비 공용 테이블
	eTN_HOMERUNDERBY_VALUE_TBL,					//홈런더비 값 TBL
	eTN_TRADE_RESULT_TBL,						//카드 조합 성공 확률
	/// <summary>
	/// This is the count of tables, one past the last id. It suits array sizes and loop bounds.
	/// </summary>
	eTN_MAX,
	/// <summary>
	/// Ids of the month MVP and tip string tables, which TBLManager does not load; kept past
	/// eTN_MAX so the load loop never reaches them.
	/// </summary>
	eTN_LEAGUE_MONTH_MVP,
	eTN_COMMON_TIP_STRING_TBL,
}

public enum BATTLEMODE_ENTERTYPE {
	NONE,
	TICKET,
	BATTLE_TICKET,
}

public enum BATTLEMODE_GAMETYPE {
	GOODTEAM = 0,
	MONSTERTEAM,
	AI,
}

public enum FAREWORKS_TYPE
{
	CHIP = 0, // 칩 획득
	LEVELUP, // 레벨업
	SCOREUP, // 점수
	/// <summary>
	/// TYPENUM is 3, the number of effect kinds before it.
	/// </summary>
	TYPENUM
}

public enum COMMENTATOR_TYPE
{
	MANIAC_HUST,
	OPPO_HUST,
	NONE,
}

public enum COMMENT_VIEW_MENU
{
	PLAY_START,
}

public struct Award_Info {
	public string szTitle;
	public string szName;
	public int nResID;
	public int nAwardIndex;
}

public enum SEASON_AWARDS
{
	eSA_AL_CY_YOUNG,
	eSA_NL_CY_YOUNG,
	eSA_AL_HANK_AARON,
	eSA_NL_HANK_AARON,
	eSA_AL_RELIEF_MAN,
	eSA_NL_RELIEF_MAN,
	eSA_AL_MVP,
	eSA_NL_MVP,
	eSA_WS_MVP,

	/// <summary>
	/// This equals 9, the number of awards, counting the AL and NL pairs plus WS MVP.
	/// </summary>
	eSA_MAX,
}

public enum SERIES_TYPE
{
   /// <summary>
   /// eST_NONE is 0. The season stages that follow are ascending, 1 for pennant race up to 6 for a
   /// World Series win, so a later stage compares greater.
   /// </summary>
   eST_NONE,
   eST_PENNANT_RACE,				// 페넌트
   eST_WILDCARD,				// 와일드카드
   eST_DIVISION_SERIES,				// 디비전시리즈
   eST_CHAMPION_SHIP,				// 챔피언쉽
   eST_WORLD_SERIES,				// 월드시리즈
   eST_WORLD_SERIES_WIN,			// 월드시리즈 우승
}

/// <summary>
/// Each reward row has up to three item and count pairs. Each count belongs to the item id with the
/// same suffix.
/// </summary>
public struct RewardInfo
{
	public uint UID;
	public uint RewardItemID1;
	public uint RewardCount1;
	public uint RewardItemID2;
	public uint RewardCount2;
	public uint RewardItemID3;
	public uint RewardCount3;
}

public enum RANDOMBOX_TYPE
{
	/// <summary>
	/// FREEZE is 0, so an unset box type reads as FREEZE, not SELECT.
	/// </summary>
	FREEZE	= 0,
	SELECT	= 1
}

public enum UITEXTURE_TYPE
{
	CARBINE = 0,
	DETAIL = 1
}

public enum SHORTCUTTYPE
{
	NONE	= 0,
	OPEN	= 1,
	BETA	= 2,
	LOCK	= 3
}

public enum COLLECTION_COMPLETE
{
	NONE		= 0,
	ACQUIRED	= 1,
	COMPLETED	= 2
}
