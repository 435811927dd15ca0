/*
 * Two AI status enums whose values line up only up to 2: AI_STATUS counts straight from 0 to 7,
 * while AI_STATUS2 skips a value.
 */
using UnityEngine;

public enum AI_STATUS
{
    eAS_NONE,
    eAS_FLY_TRACE,
    eAS_MIDDLE_TRACE,
    eAS_GROUND_TRACE,
    eAS_FOLLOW_TRACE,
    eAS_POSITION_TRACE,
    eAS_BACKUP_TRACE,
    eAS_RELAY_TRACE
}

public enum AI_STATUS2
{
    eAS2_NONE,
    eAS2_FLY_OVER_TRACE,
    eAS2_FLY_HARD_TRACE,
    /// <summary>
    /// The explicit 4 leaves 3 unused, so GROUND_TRACE is 5 and the rest run up to JUMP_FAIL_TRACE
    /// at 18.
    /// </summary>
    eAS2_MIDDLE_TRACE = 4,
    eAS2_GROUND_TRACE,
    eAS2_FOLLOW_TRACE,
    eAS2_POSITION_TRACE,
    eAS2_BACKUP_TRACE,
    eAS2_RELAY_TRACE,
    eAS2_HUSTLE_TRACE,
    eAS2_HUSTLE_DEFENSE,
    eAS2_GROUND_MIDDLE,
    eAS2_DIVING_TRACE,
    eAS2_DIVING_FAIL_TRACE,
    eAS2_GROUND_MIDDLE_DIVING,
    eAS2_GROUND_MIDDLE_DIVING_FAIL,
    eAS2_JUMP_TRACE,
    eAS2_JUMP_FAIL_TRACE
}
