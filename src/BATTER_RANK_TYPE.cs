/*
 * Batter ranking categories: eBRT_POSITION takes 0 and the statistics run from eBRT_GAME at 1 to
 * eBRT_HOMERUNDERBY at 23.
 */
using UnityEngine;

public enum BATTER_RANK_TYPE
{
    /// <summary>
    /// Sits at 0, ahead of every statistic category.
    /// </summary>
    eBRT_POSITION,

    eBRT_GAME,
    eBRT_BATS,
    eBRT_AVG,
    eBRT_RBI,
    eBRT_RUNS,
    eBRT_HR,
    eBRT_SINGLE_HIT,
    eBRT_DOUBLE_HIT,
    eBRT_TRIPLE_HIT,
    eBRT_SB,
    eBRT_BALLS,
    eBRT_SLG,
    eBRT_OBP,
    eBRT_OPS,
    eBRT_S_GP,
    eBRT_M_GP,
    eBRT_T_GP,
    eBRT_HIT,
    eBRT_ATBAT,
    eBRT_SF,
    eBRT_HITBYPITCH,
    eBRT_SO,
    eBRT_HOMERUNDERBY,
}
