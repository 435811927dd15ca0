using UnityEngine;

public enum BALLTOOL_MOTION
{
    /// <summary>
    /// NoMotion is -1 and never collides with the numbered motion IDs.
    /// </summary>
    NoMotion = -1,

    // 피처 클로 : 일반
    P_return                    = 4001,     // 공을 던지는 중
    P_return_2                  = 4002,     // 공을 던짐
    P_throw_1                   = 4003,     // 1루 던짐
    P_throw_2                   = 4004,     // 2루 던짐
    P_wait_1                    = 4005,     // 공을 잡았을때
    P_wait_2                    = 4006,     // 공을 잡았을때 ( 타이밍 2가지 )
    P_hold_1b                   = 4007,     // 1루 후위 던짐
    P_hold_2b                   = 4008,     // 2루 후위 던짐
    P_hold_3b                   = 4009,     // 3루 후위 던짐
    P_throw_end                 = 4010,     // 공을 던진 후 마무리 동작
    P_stretch                   = 4011,     // 주자 견제 던짐
    P_defense_ready_1           = 4012,     // 1루 후위
    P_defense_ready_2           = 4013,     // 2루 후위
    P_defense_ready_3           = 4014,     // 3루 후위
    P_hold_1b_return            = 4015,
    P_hold_2b_return            = 4016,
    P_hold_3b_return            = 4017,
    P_change                    = 4018,
    P_strikout                  = 4019,     // 삼진
    P_strikout_change           = 4020,
    P_strikout_change_2         = 4021,     // 수비교체
    P_return_3                  = 4022,     // 공을 던짐

    // Pitcher Set
    PS_return                   = 4111,     // 셋포지션 공을 던지는 중
    PS_return_2                 = 4112,     // 셋포지션 공을 던짐
    PS_throw_1                  = 4113,     // 셋포지션 1루 던짐
    PS_throw_2                  = 4114,     // 셋포지션 2루 던짐
    PS_throw_end                = 4115,     // 셋포지션 공을 던진 후 마무리 동작
    PS_wait_1                   = 4116,     // 셋포지션 공을 잡았을때
    PS_wait_2                   = 4117,     // 셋포지션 공을 잡았을때 ( 타이밍 2가지 )
    PS_return_3                 = 4118,     // 셋포지션 공을 던짐

    // Pitcher Set Under
    PU_return                   = 4121,     // 셋포지션 공을 던지는 중
    PU_return_2                 = 4122,     // 셋포지션 공을 던짐
    PU_throw_1                  = 4123,     // 셋포지션 1루 던짐
    PU_throw_2                  = 4124,     // 셋포지션 2루 던짐
    PU_throw_end                = 4125,     // 셋포지션 공을 던진 후 마무리 동작
    PU_wait_1                   = 4126,     // 셋포지션 공을 잡았을때
    PU_wait_2                   = 4127,     // 셋포지션 공을 잡았을때 ( 타이밍 2가지 )
    PU_return_3                 = 4128,     // 셋포지션 공을 던짐

    
    // 좌 피처
    P_L_return                  = 14001,    // 공을 던지는 중
    P_L_return_2                = 14002,    // 공을 던짐
    P_L_throw_1                 = 14003,    // 1루 던짐
    P_L_throw_2                 = 14004,    // 2루 던짐
    P_L_wait_1                  = 14005,    // 공을 잡았을때
    P_L_wait_2                  = 14006,    // 공을 잡았을때 ( 타이밍 2가지 )
    P_L_hold_1b                 = 14007,    // 1루 후위 던짐
    P_L_hold_2b                 = 14008,    // 2루 후위 던짐
    P_L_hold_3b                 = 14009,    // 3루 후위 던짐
    P_L_throw_end               = 14010,    // 공을 던진 후 마무리 동작
    P_L_stretch                 = 14011,    // 주자 견제 던짐
    P_L_defense_ready_1         = 14012,    // 1루 후위
    P_L_defense_ready_2         = 14013,    // 2루 후위
    P_L_defense_ready_3         = 14014,    // 3루 후위
    P_L_hold_1b_return          = 14015,
    P_L_hold_2b_return          = 14016,
    P_L_hold_3b_return          = 14017,
    P_L_change                  = 14018,
    P_L_strikout                = 14019,   // 삼진
    P_L_strikout_change         = 14020,
    P_L_strikout_change_2       = 14021,   // 수비교체
    P_L_return_3                = 14022,   // 공을 던짐

    // 좌투 셋포지션
    PS_L_return                 = 14111,    // 셋포지션 공을 던지는 중
    PS_L_return_2               = 14112,    // 셋포지션 공을 던짐
    PS_L_throw_1                = 14113,    // 셋포지션 1루 던짐
    PS_L_throw_2                = 14114,    // 셋포지션 2루 던짐
    PS_L_throw_end              = 14115,    // 셋포지션 공을 던진 후 마무리 동작
    PS_L_wait_1                 = 14116,    // 셋포지션 공을 잡았을때
    PS_L_wait_2                 = 14117,    // 셋포지션 공을 잡았을때 ( 타이밍 2가지 )
    PS_L_return_3               = 14118,    // 셋포지션 공을 던짐

    // Pitcher Set Under
    PU_L_return                 = 14121,     // 셋포지션 공을 던지는 중
    PU_L_return_2               = 14122,     // 셋포지션 공을 던짐
    PU_L_throw_1                = 14123,     // 셋포지션 1루 던짐
    PU_L_throw_2                = 14124,     // 셋포지션 2루 던짐
    PU_L_throw_end              = 14125,     // 셋포지션 공을 던진 후 마무리 동작
    PU_L_wait_1                 = 14126,     // 셋포지션 공을 잡았을때
    PU_L_wait_2                 = 14127,     // 셋포지션 공을 잡았을때 ( 타이밍 2가지 )
    PU_L_return_3               = 14128,     // 셋포지션 공을 던짐
    
    // 도루 주자
    R_finish                    = 5001,     // 공을 던지는 중
    R_finish_out                = 5002,     // 아웃
    R_lead                      = 5003,     // 리드중    
    R_lead_sliding              = 5004,     // 리드 슬라이딩
    R_overrun_1                 = 5005,     // 오버런
    R_overrun_2                 = 5006,     // 즉시 복귀
    R_overrun_return            = 5007,     // 오버런 복귀
    R_run_1                     = 5008,     // 단타 뛸 때
    R_run_2                     = 5009,     // 길게 뛸 때
    R_run_cast                  = 5010,     // 길게 뛸 때 중간 수비수가 계산 할 때
    R_sliding_ac                = 5011,     // 슬라이딩 액션
    R_sliding_de                = 5012,     // 슬라이딩
    R_steal_ready               = 5013,     // 도루 직전
    R_wait                      = 5014,     // 대기
    R_sliding1_ac               = 5015,     // 슬라이딩 액션
    R_sliding1_de               = 5016,     // 슬라이딩
    R_sliding2_ac               = 5017,     // 슬라이딩 액션
    R_sliding2_de               = 5018,     // 슬라이딩
    R_run_turn_L                = 5019,     // 왼쪽으로 꺾어 뛰기
    R_run_turn_R                = 5020,     // 오른쪽으로 꺽어 뛰기
    R_sliding1_home             = 5021,     // 안전하게 슬라이딩
    R_sliding2_home             = 5022,     // 태그 아웃
    R_overrun_return_1          = 5023,     // 오버런 안전하게 복귀
    R_homerun_run               = 5024,     // 홈런
    R_homerun_home_in           = 5025,     // 홈런후 홈인
    R_lead_sliding_2            = 5026,     // 도루 슬라이딩
    R_lead_return               = 5027,     // 도루 후 즉시 복귀
    R_sliding1_fail             = 5028,     // 슬라이딩 실패
    R_sliding2_fail             = 5029,     // 슬라이딩 실패       
    R_run_stop_ready            = 5030,     // 루상에서 멈추기 준비
    R_run_stop                  = 5031,     // 루상에서 멈추기 
    R_run_stop_end              = 5032,     // 루상에서 멈추기 준비   
    R_homerun_run_1             = 5033,     // 홈런
    R_homerun_home_in_1         = 5034,     // 홈런후 홈인
    R_sliding3_ac               = 5035,     // 슬라이딩 액션
    R_sliding3_home_safe        = 5036,     // 안전하게 슬라이딩
    R_sliding3_home_out         = 5037,     // 태그 아웃
    R_sliding4_ac               = 5038,     // 슬라이딩 액션
    R_sliding4_home_safe        = 5039,     // 안전하게 슬라이딩
    R_sliding4_home_out         = 5040,     // 태그 아웃
}
