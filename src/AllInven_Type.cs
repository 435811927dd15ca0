/*
 * Two card inventories at 0 and 1, with NONE placed last at 2.
 */
using UnityEngine;

public enum ALLINVEN_TYPE
{
    PLAYERCARD_INVEN = 0,
    COACHCARD_INVEN,
    NONE
}
