/*
 * Explicit index values for batter and pitcher record columns and for lineup slots, each enum
 * ending in a MAX entry.
 */
using UnityEngine;

public enum BPLAVER_BASERECORD_BATTER
{
    G       = 0,
    AB      = 1,
    R       = 2,
    H       = 3,
    B2      = 4,
    B3      = 5,
    HR      = 6,
    RBI     = 7,
    BB      = 8,
    SO      = 9,
    CS      = 10,
    AVG     = 11,
    OBP     = 12,
    SLG     = 13,
    OPS     = 14,
    /// <summary>
    /// NONE0-NONE2 take 15-17 with no named stat, which keeps MAX at 18 in both record enums.
    /// </summary>
    NONE0   = 15,
    NONE1   = 16,
    NONE2   = 17,
    MAX     = 18,
}
// 투수기록
public enum BPLAVER_BASERECORD_PITCHER
{
    /// <summary>
    /// Same 0-18 range as the batter record, but the indexes name different stats; for example, 2
    /// is ERA here and R in the batter record.
    /// </summary>
    W       = 0,
    L       = 1,
    ERA     = 2,
    G       = 3,
    P_GS    = 4,
    SV      = 5,
    IP      = 6,
    H       = 7,
    OP      = 8,
    IRA     = 9,
    HR      = 10,
    BB      = 11,
    SO      = 12,
    AVG     = 13,
    WHIP    = 14, 
    NONE0   = 15,
    NONE1   = 16,
    NONE2   = 17,
    MAX     = 18,
}
/// <summary>
/// 타자 라인업
/// </summary>
public enum BPLAYER_ATTACK_POSITION
{
    BATTER_1        = 0,
    BATTER_2        = 1,
    BATTER_3        = 2,
    BATTER_4        = 3,
    BATTER_5        = 4,
    BATTER_6        = 5,
    BATTER_7        = 6,
    BATTER_8        = 7,
    BATTER_9        = 8,
    /// <summary>
    /// Subs take 9-14 after batters 1-9 at 0-8, so BATTER_MAX (15) equals the total slot count.
    /// </summary>
    BATTER_SUB1     = 9,
    BATTER_SUB2     = 10,
    BATTER_SUB3     = 11,
    BATTER_SUB4     = 12,
    BATTER_SUB5     = 13,
    BATTER_SUB6     = 14,
    BATTER_MAX      = 15,
}
