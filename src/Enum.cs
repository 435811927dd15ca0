using UnityEngine;
using System;

//게임용 전역 변수 및 Enum


public enum GAME_AI_TYPE
{
	/// <summary>
	/// eGAT_NONE is -1 so that 0 stays the first real state, eGAT_READY; code that treats these
	/// values as array indices must check for NONE first.
	/// </summary>
	eGAT_NONE = -1,

	// 수비 AI
	eGAT_READY = 0,
	eGAT_RUN,			// 공을 잡은 야수가 다른 수비에게 토스한다.
	eGAT_TRACE,
	eGAT_CATCH,
	eGAT_THROW,

	// 공격 AI
	eGATA_READY,
	/// <summary>
	/// eGATA_HITREADY and eGATA_HIT share eGATA_READY's value, so all three compare equal and a
	/// switch cannot hold separate case labels for them; eGATA_LEAD follows as READY + 1.
	/// </summary>
	eGATA_HITREADY = eGATA_READY,		// 타격 준비
	eGATA_HIT = eGATA_READY,
	eGATA_LEAD,
	eGATA_RUN,			// 공을 치고 뛴다
	eGAT_TAG,			// 런너가 본루를 밟는다
	eGAT_RUNNERHOLD,	// 런너가 루에 머무른다.
	eGAT_RUNTHROW,		// 런터가 수비수 토스를 받은후 루에 머무른다.

	eGAT_OUT_RUN,		// 공을 치고 뛰었지만 아웃인 경우 홈오른쪽까지 뛰고, 모션이 끝나면 더그아웃으로 간다.
	eGAT_MOVE_CATCH,
	eGAT_CATCH_WAIT,
	
	eGAT_DEFENDER,

	eGAT_ATTACKER,
}

public enum GAME_BGM
{
    eGBGM_LINEUP,
    eGBGM_INNING,
    eGBGM_CHANGE,
    eGBGM_RESULT_WIN,
    eGBGM_RESULT_LOSE,
    eGBGM_POSTSEASON_WIN,

    /// <summary>
    /// eGBGM_SONG_MAX is 6, the number of tracks above it, and can size a per-track array.
    /// </summary>
    eGBGM_SONG_MAX
}

public enum GAMEMODE
{
	GAMEMODE_MATCHDAY = 0,
	GAMEMODE_LEAGUE = 1,
    GAMEMODE_BATTLE = 2,
    GAMEMODE_TUTORIAL = 3,
    /// <summary>
    /// GAMEMODE_MAX comes after the explicit 0 to 3 values, so it is 4 and can be used as a count
    /// of modes.
    /// </summary>
    GAMEMODE_MAX,
}


public enum FCS_TYPE
{
	ALL,
	WIDTH,
	HEIGHT,
	DRAG_WIDTH,
	DRAG_HEIGHT,
	DRAG_WIDTH_EX,
}

public enum GAMECOMMON_DATA
{
	eGCOM_ENCHANT_PLAYERGRADE1_CHANGEEXP,
	eGCOM_ENCHANT_PLAYERGRADE2_CHANGEEXP,
	eGCOM_ENCHANT_PLAYERGRADE3_CHANGEEXP,
	eGCOM_ENCHANT_PLAYERGRADE4_CHANGEEXP,
	eGCOM_ENCHANT_PLAYERGRADE5_CHANGEEXP,
	eGCOM_ENCHANT_PLAYERGRADE6_CHANGEEXP,
	eGCOM_ENCHANT_PLAYERGRADE7_CHANGEEXP,

	eGCOM_ENCHANT_PLAYERKIND2_MASTERCOUNT,
	eGCOM_ENCHANT_PLAYERKIND3_MASTERCOUNT,
	eGCOM_ENCHANT_PLAYERKIND4_MASTERCOUNT,
	eGCOM_ENCHANT_PLAYERKIND5_MASTERCOUNT,
	eGCOM_ENCHANT_PLAYERKIND6_MASTERCOUNT,
	eGCOM_ENCHANT_PLAYERKIND7_MASTERCOUNT,

	eGCOM_ENCHANT_PLAYERKIND2_MAXEXP,
	eGCOM_ENCHANT_PLAYERKIND3_MAXEXP,
	eGCOM_ENCHANT_PLAYERKIND4_MAXEXP,
	eGCOM_ENCHANT_PLAYERKIND5_MAXEXP,
	eGCOM_ENCHANT_PLAYERKIND6_MAXEXP,
	eGCOM_ENCHANT_PLAYERKIND7_MAXEXP,

	eGCOM_MIX_PLAYERKIND1_VALUE,
	eGCOM_MIX_PLAYERKIND2_VALUE,
	eGCOM_MIX_PLAYERKIND3_VALUE,
	eGCOM_MIX_PLAYERKIND4_VALUE,
	eGCOM_MIX_PLAYERKIND5_VALUE,
	eGCOM_MIX_PLAYERKIND6_VALUE,
	eGCOM_MIX_PLAYERKIND7_VALUE,

	eGCOM_BROADCAST_OVERALL_PLAYERCARD4,
	eGCOM_BROADCAST_OVERALL_PLAYERCARD5,
	eGCOM_BROADCAST_OVERALL_PLAYERCARD6,
	eGCOM_BROADCAST_OVERALL_SE_PLAYERCARD4,
	eGCOM_BROADCAST_OVERALL_SE_PLAYERCARD5,
	eGCOM_BROADCAST_OVERALL_SE_PLAYERCARD6,

	// SE 인핸스 경험치
	// 마스터 카운트
	// 최대 경험치
	eGCOM_ENCHANT_SE_PLAYERGRADE1_CHANGEEXP,
	eGCOM_ENCHANT_SE_PLAYERGRADE2_CHANGEEXP,
	eGCOM_ENCHANT_SE_PLAYERGRADE3_CHANGEEXP,
	eGCOM_ENCHANT_SE_PLAYERGRADE4_CHANGEEXP,
	eGCOM_ENCHANT_SE_PLAYERGRADE5_CHANGEEXP,
	eGCOM_ENCHANT_SE_PLAYERGRADE6_CHANGEEXP,
	eGCOM_ENCHANT_SE_PLAYERGRADE7_CHANGEEXP,

	eGCOM_ENCHANT_SE_PLAYERKIND2_MASTERCOUNT,
	eGCOM_ENCHANT_SE_PLAYERKIND3_MASTERCOUNT,
	eGCOM_ENCHANT_SE_PLAYERKIND4_MASTERCOUNT,
	eGCOM_ENCHANT_SE_PLAYERKIND5_MASTERCOUNT,
	eGCOM_ENCHANT_SE_PLAYERKIND6_MASTERCOUNT,
	eGCOM_ENCHANT_SE_PLAYERKIND7_MASTERCOUNT,

	eGCOM_ENCHANT_SE_PLAYERKIND2_MAXEXP,
	eGCOM_ENCHANT_SE_PLAYERKIND3_MAXEXP,
	eGCOM_ENCHANT_SE_PLAYERKIND4_MAXEXP,
	eGCOM_ENCHANT_SE_PLAYERKIND5_MAXEXP,
	eGCOM_ENCHANT_SE_PLAYERKIND6_MAXEXP,
	eGCOM_ENCHANT_SE_PLAYERKIND7_MAXEXP,

	// 소속별 
	eGCOM_MIX_LEAGUE,
	eGCOM_MIX_DIVISION,

	eGCOM_MIX_LEAGUE_SE,
	eGCOM_MIX_DIVISION_SE,

	eGCOM_MIX_LEAGUE_PAA,
	eGCOM_MIX_DIVISION_PAA,


	eGCOM_HIVE_ACCOUNT_UPDATE_ITEM_AMOUNT,	// 하이브 계정 갱신 및 보상 메일 확인 시간(초)

	eGCOM_FREESTAR,

	eGCOM_WEBPOPUP,

	eGCOM_ALARMSHOPTIME,

	// 하이브 친구
	eGCOM_FRIENDSHIP_SEND_POINT,							// 하이브 친구목록 이용자 보상조건 하트 개수(보내기)
	eGCOM_FRIENDSHIP_RECEIVE_POINT,							// 하이브 친구목록 이용자 보상조건 하트 개수(받기)
	eGCOM_FRIENDSHIP_MAX_NUM_TOTAL_GAMEFRIEND,				// 하이브 친구 토탈 수
	eGCOM_FRIENDSHIP_MAX_NUM_DAILY_REQUEST,					// 하이브 친구 하루 수신 수
	eGCOM_FRIENDSHIP_MAX_NUM_DAILY_DELETE,					// 하이브 친구 하루 끊기 수
	eGCOM_FRIENDSHIP_DISPLAY_REWARD,						// 하이브 친구 보상 하트 표시

	// FACEBOOK
	eGCOM_FACEBOOK_LOGIN_REWARD_ITEMID,						// facebook 로그인 시 지급되는 아이템 ID
	eGCOM_FACEBOOK_LOGIN_REWARD_ITEMCOUNT,					// facebook 로그인 시 지급되는 아이템 개수
	eGCOM_FACEBOOK_RECEIVE_REWARD_ITEMID,					// facebook 보상 수령 시 지급되는 아이템 ID
	eGCOM_FACEBOOK_RECEIVE_REWARD_ITEMCOUNT,				// facebook 보상 수령 시 지급되는 아이템 개수

	// 메일함 보관함 이동 WebPopup
	eGCOM_MAILBOX_WEBPOPUP,

	// 7월 수령 항목 큰 금액
	eGCOM_COUPONMINPRICE,

	//럭키뽑기 공통
	eGCOM_LUCKYPULL,
	eGCOM_LUCKYPULL_REFRESH,

	// 귀환 유저 추가. 마지막 플레이 기록으로 부터 며칠 지난 후로 본지 확인.
	eGCOM_COMEBACKUSER_CHECKDAYS,

	eGCOM_TEAMPOINT_MAX,
	eGCOM_SERVERSTATE_DELAYSECOND,
	eGCOM_SERVERSTATE_MAX,
	eGCOM_BMPOPUP_VERSION,
	eGCOM_INAPP_CHARGE,

	/// <summary>
	/// eGCOM_MAX counts the members above it, so new keys go before it; inserting in the middle
	/// renumbers every later key, which matters if the values are matched by position to server
	/// table rows.
	/// </summary>
	eGCOM_MAX,
};

public enum E_LEAGUE_AWARD_TYPE
{
	eLAT_CYYOUNG,	//사이영
	eLAT_HANKAARON,	//행크아론
	eLAT_RELIEF,	//구원왕
	eLAT_LEAGUE_MVP,//EB MVP
	eLAT_SIVER_SLUGGER,	//실버슬러거
	eLAT_MVP_WS,	//MVP(월드시리즈)
	eLAT_MAX,
};

public enum E_LEAGUE_COMMON_DATA
{
	eLCD_EXP_GAMEPLAY_PA,				// 실제 타석 경험치
	eLCD_EXP_GAMEPLAY_INNING,			// 투수 이닝 경험치
	eLCD_EXP_GAMEPLAY_WINBONUS,			// 승리 팀에 대한 추가 경험치
	eLCD_STAMINA_RECOVERY_BATTER,		// 타자 스테미나 회복량(타석 +1)
	eLCD_STAMINA_RECOVERY_PITCHER,		// 투수 스테미나 회복량(타자 2)
	eLCD_STAMINA_MINUS_BATTER,			// 타자 스테미나 감소량(타자 타수당 -1)
	eLCD_LEAGUE_ALLSTARGAME_ROUND,		// 올스타전 개최될 리그 Round
	eLCD_MATCH_REMATCH_COST_POINT,		// 다시하기 코스트 (구매포인트)
	eLCD_DOUBLE_SPEED_PLAY_COST,		// 더하게 진행 코스트 ( 진행포인트)
	eLCD_DOUBLE_SPEED_PLAY_INCREASE,	// 더하게 진행 증가 포인트
	eLCD_MATCH_RANDOM_REWARD_COST_CASH,	// 무작위 보상 코스트
	eLCD_MATCH_ERROR_COMPENSATION_ITEM_UID, // 시뮬경기 에러 시 대체지급 아이템UID
	eLCD_MATCH_ERROR_COMPENSATION_ITEM_COUNT, // 시뮬경기 에러 시 대체지급 아이템 개수

	eLCD_MAX,
}

public enum E_BATTLE_COMMON_DATA
{
	eBCD_INTERVENTION_FIRST_GOLD,
	eBCD_INTERVENTION_SECOND_GOLD,
	eBCD_INTERVENTION_INCREASE_GOLD,
	eBCD_INTERVENTION_INCREASE_GOLD_MAX,
	eBCD_BATTLEMODE_REWARD_END_BASE,
	eBCD_BATTLEMODE_REWARD_END_WIN,
	eBCD_BATTLEMODE_REWARD_END_LOSE,
	eBCD_DOUBLE_SPEED_PLAY_COST,
	eBCD_DOUBLE_SPEED_PLAY_INCREASE,
	eBCD_CALC_STRK_K_1_4,
	eBCD_CALC_STRK_K_5_9,
	eBCD_CALC_STRK_K_10_14,
	eBCD_CALC_STRK_K_15_19,
	eBCD_CALC_STRK_K_20,
	eBCD_CALC_LOSE_N,
	eBCD_CALC_LOSE_K,
	eBCD_CALC_S_WIN,
	eBCD_CALC_S_LOSE,
	eBCD_BATTLEMODE_RENEWAL_FREECOUNT,
	eBCD_BATTLEMODE_RENEWAL,
	eBCD_BATTLEMODE_INVALID_MATCH_PENALTY_POINT,	//무효매치 패패널티 포인트 증가량
	eBCD_MATCH_ERROR_COMPENSATION_ITEM_UID,
	eBCD_MATCH_ERROR_COMPENSATION_ITEM_CNT,

	eBCD_MAX,
}

public enum E_MATCHDAY_COMMON_DATA
{
	eMCD_MATCHDAY_ENTRANCE_COST,		// 입장 코스트
	eMCD_REMATCH_COST_DEFAULT,			// 다시하기 코스트 ( 주계정연동포인트 )
	eMCD_REMATCH_COST_INCREASE,			// 다시하기 코스트 증가량
	eMCD_DOUBLE_SPEED_PLAY_COST,		// 더하게 진행 코스트 (진행포인트)
	eMCD_DOUBLE_SPEED_PLAY_INCREASE,	// 더하게 진행 증가 포인트
	eMCD_MAX,
}

public enum E_TODAY_MATCH_RESULT
{
	/// <summary>
	/// eTMR_NONE is 0, so an unset result reads as no result rather than a win or a loss.
	/// </summary>
	eTMR_NONE = 0,
	eTMR_WIN,
	eTMR_LOSE,
}

public enum E_BGM_TRACK
{
	eBGM_Track1 = 0,
	eBGM_Track2,
	eBGM_Max,
}

public enum E_COMMON_POPUP
{
	/// <summary>
	/// eCP_None is -1 so that the real popup kinds start at 0 and eCP_MAX counts them.
	/// </summary>
	eCP_None = -1,
	eCP_OK = 0,
	eCP_OK_CANCLE,
	eCP_USE_ITEM,
	eCP_ICON,
	eCP_NOTICE,
	eCP_MAX,
}

public enum E_COMMON_POPUP_IDENTIFY
{
	eCPI_NONE = 0,
	eCPI_RALRATIA_LOGOUT,
}

/// <summary>
/// Enum order drives behaviour. Values below e_CSE_LINEUP follow the effect mute flag and the rest
/// follow the BGM mute flag. The CROWD1..SPECTATOR_SP range goes to the spectator pool. Each value
/// indexes CommonSoundManager.m_SoundName, so inserting or reordering an entry requires the same
/// change there.
/// </summary>
public enum E_COMMON_SOUND_EFFECT
{
	e_CSE_NONE = -1,
	e_CSE_CLICK = 0,
	e_CSE_MAINSELECT,
	e_CSE_POPUP_CANCEL,
	e_CSE_POPUP_CONFIRM,
	e_CSE_POPUP_OPEN,
	e_CSE_MISSION_SUCCESS,
	e_CSE_TUTORIAL,
	e_CSE_TEAMMGR_DRAFT,
	e_CSE_TEAMMGR_DRAFT_RG_LOW,
	e_CSE_TEAMMGR_DRAFT_RG_HIGH,
	e_CSE_TEAMMGR_DRAFT_SE_LOW,
	e_CSE_TEAMMGR_DRAFT_SE_HIGH,
	e_CSE_TEAMMGR_LEVELUP,
	e_CSE_TEAMMGR_TRADE_GOLD,
	e_CSE_TEAMMGR_TRAINING_EXP,
	e_CSE_TEAMMGR_TRAINING_STAT,
	e_CSE_MENU_ENTER,
	e_CSE_SEASON_START,
	e_CSE_ALLSTAR_START,
	e_CSE_POPUP_REWARD_OPEN,
	e_CSE_GOLDENBALL_WAIT,
	e_CSE_GOLDENBALL_SPIN,
	e_CSE_GOLDENBALL_REWARD,
	e_CSE_GOLDENBALL_REFRESH,
	e_CSE_GOLDENBALL_GAUGECHARGE,
	e_CSE_GOLDENBALL_GAUGEFULL,
	e_CSE_GOLDENBALL_CHANCE,
	e_CSE_TEAMMGR_RANKUP_SUCCESS,
	e_CSE_TEAMMGR_RANKUP_FAIL,
	e_CSE_TEAMMGR_STATUP,
	e_CSE_TEAMMGR_STATRESET,
	e_CSE_BUNT,
	e_CSE_CATCHER_CATCH,
	e_CSE_DEFENCECATCH,
	e_CSE_FENCEHIT,
	e_CSE_HIT1,
	e_CSE_HIT2,
	e_CSE_HIT3,
	e_CSE_HIT4,
	e_CSE_PITCH,
	e_CSE_k_PITCH,
	e_CSE_SCORE,
	e_CSE_SCORE_AWAY,
	e_CSE_SWING,
	e_CSE_DEFENCETHROW,
	e_CSE_TIME,
	e_CSE_SLIDING,
	e_CSE_PAIN,
	e_CSE_CHANCE,
	e_CSE_DANGER,
	e_CSE_STOP,
	e_CSE_BALL,
	e_CSE_BALL2,
	e_CSE_BALL3,
	e_CSE_BALL4,
	e_CSE_FOUL,
	e_CSE_FOURBALL,
	e_CSE_HITBYPITCH,
	e_CSE_HITBYPITCH2,
	e_CSE_HOMERUN,
	e_CSE_HOMEOUT,
	e_CSE_HOMESAFE,
	e_CSE_OUT,
	e_CSE_SAFE,
	e_CSE_FAIR,
	e_CSE_STRIKE,
	e_CSE_STRIKE2,
	e_CSE_STRIKEOUT,
	e_CSE_HRDERBY_TIMECOUNT,
	e_CSE_SPECTATOR_BALLOON2,
	e_CSE_SPECTATOR_CROWD1,
	e_CSE_SPECTATOR_CROWD2,
	e_CSE_SPECTATOR_CROWD3,
	e_CSE_SPECTATOR_CROWD4,
	e_CSE_SPECTATOR_CROWD5,
	e_CSE_SPECTATOR_CROWD6,
	e_CSE_SPECTATOR_CROWD7,
	e_CSE_SPECTATOR_CROWD8,
	e_CSE_SPECTATOR_CROWD9,
	e_CSE_SPECTATOR_PLAYERHIT_V14,
	e_CSE_SPECTATOR_MVPCHEER1,
	e_CSE_SPECTATOR_MVPCHEER5,
	e_CSE_SPECTATOR_SP,
	e_CSE_SPECTATORIDLE,
	e_CSE_LINEUP,
	e_CSE_INNING,
	e_CSE_BGM_CHANGE,
	e_CSE_RESULT_WIN,
	e_CSE_RESULT_LOSE,
	e_CSE_POSTSEASON_WIN,
	e_CSE_HRDERBY_START,
	e_CSE_HRDERBY_IDLE,
	/// <summary>
	/// e_CSE_MAX is the count of sound effects from e_CSE_CLICK = 0 onward; e_CSE_NONE (-1) lies
	/// outside that range and must not be used as an index.
	/// </summary>
	e_CSE_MAX,
}


public enum E_COUNTRY_CODE
{
	eCC_NONE = 0,
	//북미
	eCC_NORTH_AMERICA = 1, eCC_USA = 1, eCC_CAN, eCC_MEX, eCC_CUB, eCC_DOM, eCC_PRI, eCC_PAN, eCC_GTM,
	//남미
	eCC_SOUTH_AMERICA = 9, eCC_COL = 9, eCC_VEN, eCC_ECU, eCC_PER, eCC_BRA, eCC_NIC, eCC_PRY, eCC_CHL, eCC_ARG, eCC_URY, eCC_BOL,
	//아시아
	eCC_ASIA = 20, eCC_MNG = 20, eCC_KOR, eCC_JPN, eCC_CHN, eCC_TWN, eCC_PHL, eCC_IND, eCC_IDN, eCC_IRN, eCC_SAU, eCC_IRQ, eCC_PAk, eCC_THA, eCC_ISR, eCC_HKG, eCC_LKA, eCC_AFG,
	//유럽
	eCC_EUROPE = 37, eCC_RUS = 37, eCC_SWE, eCC_NOR, eCC_FIN, eCC_POL, eCC_CZE, eCC_DEU, eCC_DNK, eCC_GBR, eCC_FRA, eCC_ITA, eCC_GRC, eCC_UKR, eCC_PRT, eCC_ESP, eCC_BEL, eCC_AUT, eCC_NLD, eCC_CHE, eCC_HRV, eCC_TUR,
	//아프리카
	eCC_AFREECA = 58, eCC_MAR = 58, eCC_DZA, eCC_LBY, eCC_EZY, eCC_NER, eCC_NGA, eCC_SDN, eCC_KEN, eCC_COG, eCC_AGO, eCC_ZAF, eCC_BWA, eCC_MDG, eCC_TGA, eCC_GHA,
	//오세아니아
	eCC_OCEANIA = 73, eCC_AUS = 73, eCC_NZL,
	/// <summary>
	/// eCC_MAX is set by hand to 75, one past eCC_NZL (73 + 1); a country added before it means
	/// this value must be raised, and the next region's starting number moved too if the ranges
	/// would overlap.
	/// </summary>
	eCC_MAX = 75,
};

public enum E_PITCHERUI_PITCH
{
    /// <summary>
    /// ePP_NONE is -1, so ePP_MAX equals the eight pitch types from ePP_4FF = 0.
    /// </summary>
    ePP_NONE = -1,

    ePP_4FF = 0,
    ePP_CHG,
    ePP_SLD,
    ePP_CRV,
    ePP_FRK,
    ePP_SNK,
    ePP_KNU,
    ePP_2FB,
    ePP_MAX,
}

public enum E_VIP_BENEFITS
{
    eVB_GRADE_POINT = 0,      // 등급 포인트 증가
    eVB_GRADE_REWARD,         // 일일 보상
    eVB_LEAGUE_ADD_TICKET,    // 월드 리그, 올스타 게임 입장권 추가
    eVB_LEAGUE_ADD_EXP,       // 월드 리그, 올스타 게임 경험치 추가
    eVB_LEAGUE_ADD_MATCH_REWARD,// 월드 리그 매치 보상 아이템 추가
    eVB_LEAGUE_DISCOUNT_BUFF_GOLD,// 월드리그 Buff확률 아이템 금액
    eVB_LEAGUE_DISCOUNT_BUFF_STAR, // 월드리그 Buff확률 아이템 캐시
    eVB_BATTLE_ADD_TICKET,    // 결투장 입장권 증가
    eVB_BATTLE_ADD_MATCH_REWARD,// 결투장 매치 보상 아이템 추가
    eVB_MATCHDAY_DISCOUNT_BUFF_GOLD,// Buff확률 아이템 금액
    eVB_MATCHDAY_DISCOUNT_BUFF_STAR,// Buff확률 아이템 캐시
    eVB_TEAM_DISCOUNT_TRADE,  // 팀역사 거래 가격 감소(PA/SE 통합)
    eVB_TEAM_DISCOUNT_RETRADE,// 팀역사 재거래 가격 감소
    eVB_COUPON,               // 쿠폰 수량
    eVB_TEAM_DISCOUNT_TRADE_SE, // SE 팀역사 거래 가격 감소
    eVB_TEAM_DISCOUNT_TRADE_PAA, // PAA 팀역사 거래 가격 감소
    eVB_DISCOUNT_TRADE_COACH, // 팀역사 코치 거래 가격 감소
    eVB_MAX,
}

public enum E_FACEBOOK_EVENT
{
    eFBE_ACTIVATED_APP = 0,     // 앱을 활성화 했다.
    eFBE_COMPLETED_TUTORIAL,    // 튜토리얼을 완료했다.
    eFBE_ACHIEVED_LEVEL,        // 레벨이 올랐다.
    eFBE_PURCHASED,             // 구매를 했다.
    eFBE_MAX,
}

public enum E_MAT_EVENT
{
    eMAT_LOGIN = 0,
    eMAT_PURCHASE = 1,
    E_MAT_MAX,
}

//통신쪽 상태
public enum E_NETSTATE
{
	/// <summary>
	/// E_NONE is 0, so a default value means no network state has been set yet.
	/// </summary>
	E_NONE = 0,

	E_CREATE_ACCOUNT,
	E_LOGIN,
	E_SUCCESS,
	
	
}

public enum E_SERVER_GAME_SCENE
{
	// 새로운 서버 테이블에 맞추어 수정
	// 전체 시스템
	eGS_GLOBAL = 0,
	eGS_SHOP,
	eGS_MYITEM,
	eGS_MYCARD,
	eGS_LEAGUE,
	eGS_HOMERUN,
	eGS_MAIL,
	eGS_FA,
	eGS_BATTLE,
	eGS_MATCHDAY,
	eGS_OPTION,
	eGS_COLLECTION,
	eGS_MISSION,
	eGS_GOLDENBALL,
	eGS_HIVEFRIENDS,

	eGS_FIXEDMONTHLY,		// 정기 구독

	eGS_MAX,
}


//친구
public enum FriendGroupType
{
	Relation = 0,
	Recommend,
	Search,
	Max,
}

// 로컬푸쉬
internal enum E_LOCAL_PUSH_TYPE
{
    E_LPT_NONE = 0,

    // 장기 미접속 유저 10001~10099
    E_LPT_1_DAY = 10001,            // 1일
    E_LPT_3_DAY = 10002,            // 3일
    E_LPT_7_DAY = 10003,            // 7일
    E_LPT_15_DAY = 10004,           // 15일
    E_LPT_30_DAY = 10005,           // 30일

    // 시스템 11001~11099
    E_LPT_BATTLE_TICKET_FULL = 11001,   // 결투장 입장권 가득참
    E_LPT_SEASON_TICKET_FULL = 11002,   // 월드리그 입장권 가득참
    E_LPT_FA_REFRESH = 11003,           // 아마다 리프레쉬
    E_LPT_ROOKIE_DRAFT = 11004,         // 루키 신규드래프트
    E_LPT_PRO_DRAFT = 11005,            // 프로 신규드래프트
}

public enum GAMEMANAGER_TYPE
{
	eGMT_MONO = 0,
	eGMT_MENU_MANAGER = 1,
	eGMT_HIT_LOCALMANAGER = 2,
	eGMT_HIT_MANAGER = 3,
	eGMT_THROW_LOCALMANAGER = 4,
	eGMT_THROW_MANAGER = 5,
	eGMT_PLAY_MANAGER = 6,
	eGMT_DEFENDER_MANAGER = 7,
	eGMT_ANIMATION_TOOL = 8,
	eGMT_BALL_TOOL = 9,
	eGMT_REPOSITION_TEST = 10,
	eGMT_DEF_TEST = 11,

	eGMT_TEAM_CREATE = 12,

	eGMT_MAIN_MENU = 13,
	eGMT_SINGLE_MENU = 14,

	eGMT_OTHER_TEAM_SELECT = 15,

	eGMT_LOAD_MANAGER = 16,

	eGMT_LEAGUE_INTRO = 17,
	eGMT_LEAGUE_MAIN = 18,
	eGMT_LEAGUE_RANK = 19,
	eGMT_LEAGUE_MATCH_RESULT = 20,

	eGMT_LEAGUE_SCHEDULE = 21,
	eGMT_LEAGUE_SETTING = 22,

	eGMT_LEAGUE_MATCH_INFO = 23,

	eGMT_LEAGUE_HISTORY = 24,

	eGMT_MYTEAM_MANAGEMENT = 25,

	eGMT_SHOP = 26,

	eGMT_MAILBOX = 27,

	eGMT_PLAYERCARD_DETAIL = 28,
	eGMT_PLAYERCARD_MIX = 29,
	eGMT_PLAYERCARD_ENCHANT = 30,

	eGMT_SHORTCUT = 31,

	eGMT_MISSION = 32,

	eGMT_LOGO_MANAGER = 33,

	eGMT_ACHIEVEMENT = 34,

    // 멀티모드
    eGMT_NETWORK_MAIN = 40,
    eGMT_NETWORK_BATTLEMODE = 41,

	eGMT_NETWORK_BATTLEMODE_RESULT = 42,

    eGMT_MATCHDAY_LOBBY = 43,
	eGMT_MATCHDAY_RESULT = 44,

	eGMT_FA = 45,

	eGMT_COLLECTION = 46,

	eGMT_LEAGUE_WEEKRECORDRANK = 47,

	eGMT_INVENTORY = 49,

	eGMT_TUTORIAL_MYTEAM_MANAGEMENT = 50,

	eGMT_GOLDENBALL = 51,

	eGMT_HIVEFRIEND = 52,

    eGMT_ALLSTAR_MAIN = 53,

	eGMT_HOMERUNDERBY_INTRO = 60,

	eGMT_HOMERUNDERBY_LOBBY = 61,
	eGMT_HOMERUNDERBY_INGAME = 62,
	eGMT_HOMERUNDERBY_RESULT = 63,

	eGMT_HITBALL_TEST = 99,

	/// <summary>
	/// eGMT_UCLIENT sits at 100, apart from the scene managers.
	/// </summary>
	eGMT_UCLIENT = 100,
};


public enum E_LOGOSCENE_STEP
{
	eLSS_GOOGLE_LOGO,	// 로고화면 - 구글
	eLSS_RALRATIA_LOGO,	// 로고화면
	eLSS_GARLANIA_LOGO,	// 로고화면
	eLSS_MLB_LOGO,		// 로고화면 - 라이선스MLB, 구장
	eLSS_PATCH_DOWNLOAD,// 패치파일다운로드
	eLSS_LOAD_LOCLADATA,// 로컬정보받아오기
	eLSS_MAINSERVER_CONNECT,	//서버 접속
	eLSS_GO_NEXT_SCENE,	// 다음씬으로
}

/// <summary>
/// The order follows Unity's layer numbers, so each member's value is its layer index (eGOL_3D is
/// 8, eGOL_UI_2 is 15); inserting or reordering shifts every later layer.
/// </summary>
public enum GAMEOBJECT_LAYER
{
	eGOL_DEFAULT = 0,
	eGOL_TRANSPARENT_FX,
	eGOL_IGNORE_RAYCAST,
	eGOL_NUMBER3,
	eGOL_WATER,
	eGOL_NUMBER5,
	eGOL_NUMBER6,
	eGOL_NUMBER7,
	eGOL_3D,
	eGOL_UI_1,
	eGOL_FLOOR,
	eGOL_SHADOW,
	eGOL_INV_COLLISION,
	eGOL_VIS_COLLISION,
	eGOL_VIS_COLLISION_GROUND,

	eGOL_UI_2,
	eGOL_UI_3,
	eGOL_UI_4,
	eGOL_UI_5,
	eGOL_UI_HIDE
}

public enum E_ITEM
{
	E_INVEN_ITEM = 0,
	E_EQUIP_ITEM,
	E_COACH_ITEM,
}

public enum E_MYITEM_ITEM_SLOT
{
	/// <summary>
	/// These are two separate capacity constants, not a sequence of slots: four item slots and
	/// three booster slots.
	/// </summary>
	E_ITEM_MAX = 4,
	E_ITEM_BOOSTER_MAX = 3,
}

// 새로운 유니폼 디자인을 적용시키면서 클라이언트에서 pk유니폼 사용 못함.
public enum E_MYITEM_UNIFORM_SLOT
{
    E_UNIFORM_HOME = 0,
    E_UNIFORM_AWAY = 1,
    E_UNIFORM_MAX = 2,
}

internal enum E_VENDER
{
	/// <summary>
	/// Store order starting from 0; eV_MAX counts the five vendors.
	/// </summary>
	eV_GOOGLE = 0,
	eV_SKT,
	eV_KT,
	eV_LG,
	eV_APPLE,
	eV_MAX,
}

public enum E_EVENT_TYPE
{
	// 계정 생성
	eET_ACCOUNT_CREATE = 0,

	// 인핸스
	eET_PLAYERCARD_ENCHANT,

	// 합성
	eET_PLAYERCARD_TRADE,

	// 계정 로그인
	eET_ACCOUNT_LOGIN,

	// 끝
	eET_MAX,
}

// 강화 타입
public enum EnchantType
{
	/// <summary>
	/// NONE is the last member, not 0, so a default(EnchantType) value is TRAINNING.
	/// </summary>
	TRAINNING,
	INIT,
	NONE
}

/// <summary>
/// One candidate fielder considered when searching for the fielder who should catch the ball. It is
/// a struct, so it is copied on assignment, and editing a copy does not change the stored element.
/// </summary>
public struct FindPlayerElement
{
	public float fTime;
	public float fBallReachTime;
	/// <summary>
	/// This is a reference even though the struct holds it, so copies of the element all point to
	/// the same AIPlayer.
	/// </summary>
	public AIPlayer aiPlayer;
	public DEFENDER_CATCH_TYPE catchType;
	public Vector3 rPos;
	public Vector3 rBPos;
}

public enum GAMEFRIENDBUTTONSTATE
{
	/// <summary>
	/// DISABLE is 0 and is therefore the default state.
	/// </summary>
	DISABLE,
	SEND,
	RECEIVE,
	/// <summary>
	/// A point was sent and the send waits for its cool time.
	/// </summary>
	COOLTIMEADNREWARD,
}
