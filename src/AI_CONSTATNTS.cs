using UnityEngine;

/// <summary>
/// Indexes into the one comma-separated row of TBL/AIConstantsManager that AIConstantsDataReader
/// loads: the file lists the values in this order.
/// </summary>
public enum AI_CONSTATNTS
{
	eAIC_THROWBALLSPEED,				// 송구 속도 (m/s)
	eAIC_RUNNERRUN100METERTIME,			// 주자 100m 주파 시간 (s)
	eAIC_FORCEOUTTHROWMOTIONTIME,		// 포스아웃 송구 모션 시간 (s)
	eAIC_TAGOUTTHROWMOTIONTIME,			// 태그아웃 송구 모션 시간 (s)
	eAIC_OUTFIELDERDIRECTTHROWLIMIT,	// 외야수 직접 송구 한계 거리 (m)
	eAIC_STEPTHROWLIMIT,				// 스텝 송구 거리 (m)
	eAIC_STRONGTHROWLIMIT,				// 강한 송구 거리 (m)
	eAIC_WEAKTHROWLIMIT,				// 약한 송구 거리 (m)
	eAIC_THROWANGLELIMIT,				// 송구 각도 한계
	eAIC_DIVING_CATCH_BALL_SPEED,		// 다이빙캐치 타구 속도 기준
}
