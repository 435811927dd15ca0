/*
 * League enumerations and one UI struct covering schedule state, divisions, difficulty, match
 * types, record and ranking columns, postseason stages and fixed league sizes. Most members start
 * at 0 and rise by one; some enums hold a single constant instead of a list.
 */
using UnityEngine;

public enum LEAGUEMAIN_STATE
{
	PLAYDAY = 0,
	BREAKDAY,
}

public enum LEAGUEMAIN_TYPE
{
	INFO = 0,
	OVERALL,
	BATTER,
	PITCHER,
	READY,
}

public enum LEAGUERESULT_STATE
{
	MATCH = 0,
	RECORD,
	REWARD,
	CAREER,
}

public enum LEAGUE_ALLSTAR_GAME
{
	eLAG_NONE = 0,
	eLAG_AL_WIN,
	eLAG_NL_WIN,
}

/// <summary>
/// Holds only one constant, 5, rather than a set of choices.
/// </summary>
public enum LEAGUE_DEFINE
{
	eLD_REGULAR_LEAGUE_COUNT = 5,
}

/// <summary>
/// eLD_NONE is 0, so the six divisions run from 1 to 6.
/// </summary>
public enum LEAGUE_DIVISION
{
	eLD_NONE = 0,
	eLD_NL_WEST,
	eLD_NL_CENTRAL,
	eLD_NL_EAST,
	eLD_AL_WEST,
	eLD_AL_CENTRAL,
	eLD_AL_EAST,
}

public enum LEAGUE_END_PAGE
{
	eLEP_NONE = 0,
	eLEP_RANK,
	eLEP_REWARD_SELECT,
	eLEP_REWARD_RESULT,
}

/// <summary>
/// eLL_MAX equals 5, the number of difficulty levels.
/// </summary>
public enum LEAGUE_LEVEL
{
	eLL_EASY = 0,
	eLL_NORMAL,
	eLL_HARD,
	eLL_EXTREME,
	eLL_MUY_EXTREME,
	eLL_MAX,
}

public enum LEAGUE_MATCH_COUNT
{
	/// <summary>
	/// A single constant of 162.
	/// </summary>
	eLMC_DEFAULT_MATCHCOUNT = 162,
}

/// <summary>
/// eLMS_NONE has the same value 0 as eLMS_READY. A switch cannot list both as case labels, and
/// converting 0 to a name yields only one of the two.
/// </summary>
public enum LEAGUE_MATCH_STATE
{
	eLMS_READY = 0,
	eLMS_PLAY,
	eLMS_RESULT,
	eLMS_END,
	/// <summary>
	/// No league match is under way: the next one is ready to start.
	/// </summary>
	eLMS_NONE = eLMS_READY,
}

public enum LEAGUE_MATCH_TYPE
{
	eLMT_HANDPLAY3 = 0,
	eLMT_HANDPLAY6,
	eLMT_HANDPLAY9,
	eLMT_AI_NORMAL,
	eLMT_AI_CHANCE,
	eLMT_AI_ATTACK,
	eLMT_AI_DEFENCE,
}

/// <summary>
/// NONE is 3 and listed last, so default(LEAGUE_PLAYMODE) is SIMUL_DAY.
/// </summary>
public enum LEAGUE_PLAYMODE
{
	SIMUL_DAY = 0,
	SIMUL_MONTH,
	SIMUL_FULL,
	NONE,
}

/// <summary>
/// eLRT_MAX equals 38, the number of team, batter and pitcher record kinds above it.
/// </summary>
public enum LEAGUE_RECORD_TYPE
{
	eLRT_TEAM_GAME = 0,
	eLRT_TEAM_WIN,
	eLRT_TEAM_LOSE,
	eLRT_TEAM_SCORE,
	eLRT_TEAM_LOSEPOINT,
	eLRT_TEAM_WS_WIN,
	eLRT_TEAM_WS_ADVANCE,
	eLRT_TEAM_CS_ADVANCE,
	eLRT_TEAM_DS_ADVANCE,
	eLRT_BATTER_GAMECOUNT,
	eLRT_BATTER_RBI,
	eLRT_BATTER_RUN,
	eLRT_BATTER_HIT1,
	eLRT_BATTER_HIT2,
	eLRT_BATTER_HIT3,
	eLRT_BATTER_HR,
	eLRT_BATTER_STEAL,
	eLRT_BATTER_BB,
	eLRT_BATTER_SACRIFICE_FLY,
	eLRT_BATTER_SACRIFICE_BUNT,
	eLRT_BATTER_HITBYPITCHBALL,
	eLRT_BATTER_CYCLING_HIT,
	eLRT_BATTER_STRIKEOUT,
	eLRT_PITCHER_OUTCOUNT,
	eLRT_PITCHER_OPPONENT_AT_BAT,
	eLRT_PITCHER_STRIKEOUT,
	eLRT_PITCHER_BB,
	eLRT_PITCHER_EARNED_RUN,
	eLRT_PITCHER_HOME_RUN,
	eLRT_PITCHER_SAVE,
	eLRT_PITCHER_HOLD,
	eLRT_PITCHER_COMPLETE_GAME,
	eLRT_PITCHER_SHUTOUT,
	eLRT_PITCHER_NOHIT_NORUN,
	eLRT_PITCHER_PERFECT_GAME,
	eLRT_PITCHER_QS,
	eLRT_PITCHER_HIT,
	eLRT_PITCHER_PITCH,
	eLRT_MAX,
}

public enum LEAGUE_RESULTSCENE_STATE
{
	TREE = 0,
	AWARD,
	END,
}

public enum LEAGUE_RESULT_STATE
{
	FAIL = 0,
	SUCCESS,
}

/// <summary>
/// eLSCT_MAX equals 2, one past eLSCT_RANK.
/// </summary>
public enum LEAGUE_SCHEDULE_CACHE_TYPE
{
	eLSCT_SCHEDULE = 0,
	eLSCT_RANK,
	eLSCT_MAX,
}

public enum LEAGUE_START_TYPE
{
	SEASON = 0,
	HRDEABY,
	ALLSTAR,
	POSTSEASON,
}

/// <summary>
/// Members run from eLS_NONE (0) through the regular season, all-star and postseason stages to
/// eLS_MAX (10), in the order the stages follow.
/// </summary>
public enum LEAGUE_STATE
{
	eLS_NONE = 0,
	eLS_PENNANTRACE,
	eLS_ALLSTAR_HRDERBY,
	eLS_ALLSTAR_MATCH,
	eLS_POSTSEASON_WILDCARD,
	eLS_POSTSEASON_DIVISION1,
	eLS_POSTSEASON_DIVISION2,
	eLS_POSTSEASON_CHAMPIONSHIP,
	eLS_POSTSEASON_WORLDSERIES,
	eLS_POSTSEASON_WORLDSERIES_WIN,
	eLS_MAX,
}

public enum LEAGUE_TYPE
{
	eLT_1_3_TIME = 0,
	eLT_2_3_TIME,
	eLT_FULL_TIME,
}

/// <summary>
/// MAX equals 10, the number of per-match record kinds.
/// </summary>
public enum MATCHDAYRECORD
{
	SCORE = 0,
	HIT1,
	HIT2,
	HIT3,
	HOMERUN,
	STEAL,
	BASEONBALL,
	STRIKEOUT,
	PITCHCOMPLETE,
	SHUTOUT,
	MAX,
}

public enum MATCHRESULT_SCENE_TYPE
{
	EMST_MAIN = 0,
	EMST_BREAKDAY,
	EMST_PLAYERRECORD,
}

/// <summary>
/// Holds only eMT_MAX = 30 and no per-team members.
/// </summary>
public enum MLB_TEAM
{
	eMT_MAX = 30,
}

/// <summary>
/// Holds references to the widgets of one MVP rank row. As a struct, copying it copies those
/// references, so both copies point at the same widgets.
/// </summary>
public struct MVPRankInfo
{
	public GameObject m_Group;
	public UISprite m_Board;
	public UILabel m_Name;
	public UILabel m_Rank;
	public UISprite m_Logo;
	public UILabel m_Record_GPA;
	public UILabel m_Record_GPM;
	public UILabel m_Position;
}

/// <summary>
/// Has no MAX member: its 24 columns run from ePRT_POSITION (0) to ePRT_OPPONET_AVG (23).
/// </summary>
public enum PITCHER_RANK_TYPE
{
	ePRT_POSITION = 0,
	ePRT_GAME,
	ePRT_INNING,
	ePRT_ERA,
	ePRT_WIN,
	ePRT_LOSE,
	ePRT_CG,
	ePRT_SHO,
	ePRT_SAVE,
	ePRT_HOLD,
	ePRT_SO,
	ePRT_BB,
	ePRT_RUNS,
	ePRT_QS,
	ePRT_WHIP,
	ePRT_S_GP,
	ePRT_M_GP,
	ePRT_T_GP,
	ePRT_RELEIF_POINT,
	ePRT_COMPETE_IN,
	ePRT_STARTING,
	ePRT_OPPONENT_HIT,
	ePRT_OPPONENT_HOMERUN,
	ePRT_OPPONET_AVG,
}

/// <summary>
/// END equals 19, the number of pitching statistics above it.
/// </summary>
public enum PITCHINGDATA
{
	INNING_PITCHED = 0,
	EARNED_RUN_AVERAGE,
	OPPONENT_AT_BATS,
	OPPONENT_BATTING_AVERAGE,
	STRIKE_OUTS,
	WALKS,
	HIT_BY_PITCH,
	EARNED_RUNS,
	OPPONENT_HOME_RUN,
	SAVES,
	HOLDS,
	COMPLETED_GAMES,
	SHTOUTS,
	NO_HIT_NO_RUN,
	PERFECT_GAME,
	QUALITY_START,
	WHIP,
	P_HITS,
	PITCH_COUNT,
	END,
}
