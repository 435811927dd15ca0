/*
 * Batting order places 1-9 map to 0-8, and eBL_MAX (9) equals the slot count.
 */
using UnityEngine;

public enum BATTER_LINEUP
{
    eBL_NUM_1 = 0,
    eBL_NUM_2,
    eBL_NUM_3,
    eBL_NUM_4,
    eBL_NUM_5,
    eBL_NUM_6,
    eBL_NUM_7,
    eBL_NUM_8,
    eBL_NUM_9,
    eBL_MAX,
}
