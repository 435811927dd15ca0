/*
 * Slots 0-8 are the nine starting positions including DH, 9-14 are six subs, and eBPS_MAX is 15.
 */
using UnityEngine;

public enum BATTER_POSITION_SLOT
{
    eBPS_LF,
    eBPS_CF,
    eBPS_RF,
    eBPS_3B,
    eBPS_SS,
    eBPS_2B,
    eBPS_1B,
    eBPS_DH,
    eBPS_C,
    eBPS_SUB1,
    eBPS_SUB2,
    eBPS_SUB3,
    eBPS_SUB4,
    eBPS_SUB5,
    eBPS_SUB6,
    eBPS_MAX,
}
