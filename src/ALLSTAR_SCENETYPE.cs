/*
 * Three scene codes, fixed explicitly at 0, 1 and 2.
 */
using UnityEngine;

public enum ALLSTAR_SCENETYPE
{
    INTRO       = 0,
    PLAYERSELECT= 1,
    MAIN        = 2,
}
