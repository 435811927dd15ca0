/*
 * Three batter outcomes, numbered 0 to 2 in declared order.
 */
using UnityEngine;

public enum BATTER_STATE
{
    BASEONBALL,
    STRIKEOUT,
    FOULBALL
}
