using UnityEngine;

/// <summary>
/// Values start at 1, so a zero-initialised field matches no rank type.
/// </summary>
public enum HOMERUN_RANKTYPE
{
    eHR_MAXSCORE = 1,   // 최고점수
    eHR_MAXCOMBO = 2,   // 최고 콤보
}

/// <summary>
/// Rounds count from 0 and Champion follows Round3 as 3; inserting a round renumbers Champion.
/// </summary>
public enum HRDerby_Result
{
	Round1 = 0,
	Round2,
	Round3,
	Champion,
	/// <summary>
	/// The derby has not started.
	/// </summary>
	Ready = -1,
}

/// <summary>
/// Entries number from 0 in listed order and max equals their count, so it can size a settings
/// array; inserting an entry shifts every later value.
/// </summary>
public enum Homerunderby_Common
{
	eHomerunderby_PLAYTIME_MATCH = 0,									// 매치업 진행시간
	eHomerunderby_PLAYTIME_REMATCH,										// 재대결 진행시간
	
	eHomerunderby_AI_POWER_FACTOR,										// 대회 AI타자 성향 변환 비율 파워 증가
	eHomerunderby_AI_CONTACT_FACTOR,									// 대회 AI타자 성향 변환 비율 미트 증가
	eHomerunderby_AI_HIT_CHANCE_MATCH,									// 대회 AI타자 홈런 카운팅 성공 확률 (대회내 매치)
	eHomerunderby_AI_MAX_HOMERUN_COUNT_MATCH,							// 대회 AI타자 1회전 완료시 최종점수 계산용 임의 홈런 카운팅 수 (대회내 매치)
	eHomerunderby_AI_HIT_CHANCE_REMATCH,								// 대회 AI타자 홈런 카운팅 성공 확률 (1vs1 재대결)
	eHomerunderby_AI_MAX_HOMERUN_COUNT_REMATCH,							// 대회 AI타자 1회전 완료시 최종점수 계산용 임의 홈런 카운팅 수 (1vs1 재대결)
	eHomerunderby_ADD_TIME_DISTANCE,									// 홈런 추가타임 줄 최소 거리
	eHomerunderby_ADD_TIME,												// 홈런 추가타임 준 시간
	
	eHomerunderby_PERFECT_DISTANCE,                                     // 퍼펙트 거리	
	eHomerunderby_GREAT_DISTANCE,                                       // 그레이트 거리	
	eHomerunderby_GOOD_DISTANCE,                                        // 굿 거리	
	
	eHomerunderby_PULL_HIT_UP_HIT_MIN_ANGLE,							// 당겨치기 업히트 상하 각도 최소 변환값
	eHomerunderby_PULL_HIT_UP_HIT_MAX_ANGLE,							// 당겨치기 업히트 상하 각도 최대 변환값
	eHomerunderby_PULL_HIT_UP_HIT_ANGLE_REVISION,						// 당겨치기 업히트 상하 각도 최종 변환값
	eHomerunderby_PULL_HIT_UP_HIT_MIN_FORCE,							// 당겨치기 업히트 힘 최소값
	eHomerunderby_PULL_HIT_UP_HIT_MAX_FORCE,							// 당겨치기 업히트 힘 최대값
	eHomerunderby_PULL_HIT_DOWN_HIT_MIN_ANGLE,                          // 당겨치기 다운히트 상하 각도 최소 변환값
	eHomerunderby_PULL_HIT_DOWN_HIT_MAX_ANGLE,                          // 당겨치기 다운히트 상하 각도 최대 변환값
	eHomerunderby_PULL_HIT_DOWN_HIT_ANGLE_REVISION,                     // 당겨치기 다운히트 상하 각도 최종 변환값
	eHomerunderby_PULL_HIT_DOWN_HIT_FINAL_MAX_ANGLE,					// 당겨치기 다운히트 상하 각도 최대값 (myu가 0에 가까울수록 이 값에 가까워짐)
	eHomerunderby_PULL_HIT_DOWN_HIT_MIN_ANGLE_MIN_FORCE,				// 당겨치기 다운히트 상하 각도 최소값일때 힘 최소
	eHomerunderby_PULL_HIT_DOWN_HIT_MIN_ANGLE_MAX_FORCE,				// 당겨치기 다운히트 상하 각도 최소값일때 힘 최대
	eHomerunderby_PULL_HIT_DOWN_HIT_MAX_ANGLE_MIN_FORCE,				// 당겨치기 다운히트 상하 각도 최대값일때 힘 최소
	eHomerunderby_PULL_HIT_DOWN_HIT_MAX_ANGLE_MAX_FORCE,				// 당겨치기 다운히트 상하 각도 최대값일때 힘 최대
	
	eHomerunderby_AUTO_CONTACT_Y_REVISION,								// 자동 컨택 위치 Y값 보정
	
	max,
}

/// <summary>
/// Bands run from highest to lowest, so value_96_100 is 0, value_0_40 is 12 and Max is 13. Each
/// band spans five points except the last, which spans 0 to 40.
/// </summary>
public enum Homerunderby_Value
{
	value_96_100 = 0,
	value_91_95,
	value_86_90,
	value_81_85,
	value_76_80,
	value_71_75,
	value_66_70,
	value_61_65,
	value_56_60,
	value_51_55,
	value_46_50,
	value_41_45,
	value_0_40,
	Max,
}

/// <summary>
/// Each stat has six 10-point bands from 40 to 100, and each band holds three percentages. Contact
/// entries take 0 to 17 and the short, mid and long ranges take 18 to 23. Power entries take 24 to
/// 41 and the dec, none and inc ranges take 42 to 47, so eHSD_MAX is 48. Reordering breaks any
/// table stored by these indexes.
/// </summary>
public enum HOMERUNDERBY_SIMUL_DATA
{
	/// <summary>
	/// The first band covers 40 to 50; every later band starts one above a multiple of ten, for
	/// example 51 to 60.
	/// </summary>
	eHSD_CONTACT_4050_SHORT_PERCENT = 0,
	eHSD_CONTACT_4050_MID_PERCENT,
	eHSD_CONTACT_4050_LONG_PERCENT,
	
	eHSD_CONTACT_5160_SHORT_PERCENT,
	eHSD_CONTACT_5160_MID_PERCENT,
	eHSD_CONTACT_5160_LONG_PERCENT,
	
	eHSD_CONTACT_6170_SHORT_PERCENT,
	eHSD_CONTACT_6170_MID_PERCENT,
	eHSD_CONTACT_6170_LONG_PERCENT,
	
	eHSD_CONTACT_7180_SHORT_PERCENT,
	eHSD_CONTACT_7180_MID_PERCENT,
	eHSD_CONTACT_7180_LONG_PERCENT,
	
	eHSD_CONTACT_8190_SHORT_PERCENT,
	eHSD_CONTACT_8190_MID_PERCENT,
	eHSD_CONTACT_8190_LONG_PERCENT,
	
	eHSD_CONTACT_91100_SHORT_PERCENT,
	eHSD_CONTACT_91100_MID_PERCENT,
	eHSD_CONTACT_91100_LONG_PERCENT,
	
	eHSD_SHORT_RANGE_MIN,
	eHSD_SHORT_RANGE_MAX,
	
	eHSD_MID_RANGE_MIN,
	eHSD_MID_RANGE_MAX,
	
	eHSD_LONG_RANGE_MIN,
	eHSD_LONG_RANGE_MAX,
	
	eHSD_POWER_4050_INC_PERCENT,
	eHSD_POWER_4050_NONE_PERCENT,
	eHSD_POWER_4050_DEC_PERCENT,
	
	eHSD_POWER_5160_INC_PERCENT,
	eHSD_POWER_5160_NONE_PERCENT,
	eHSD_POWER_5160_DEC_PERCENT,
	
	eHSD_POWER_6170_INC_PERCENT,
	eHSD_POWER_6170_NONE_PERCENT,
	eHSD_POWER_6170_DEC_PERCENT,
	
	eHSD_POWER_7180_INC_PERCENT,
	eHSD_POWER_7180_NONE_PERCENT,
	eHSD_POWER_7180_DEC_PERCENT,
	
	eHSD_POWER_8190_INC_PERCENT,
	eHSD_POWER_8190_NONE_PERCENT,
	eHSD_POWER_8190_DEC_PERCENT,
	
	eHSD_POWER_91100_INC_PERCENT,
	eHSD_POWER_91100_NONE_PERCENT,
	eHSD_POWER_91100_DEC_PERCENT,
	
	eHSD_DEC_RANGE_MIN,
	eHSD_DEC_RANGE_MAX,
	
	eHSD_NONE_RANGE_MIN,
	eHSD_NONE_RANGE_MAX,
	
	eHSD_INC_RANGE_MIN,
	eHSD_INC_RANGE_MAX,
	
	eHSD_MAX,
}		
