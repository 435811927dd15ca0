/*
 * Side codes where -1 marks none, so away is 0 and home is 1.
 */
using UnityEngine;

public enum ARENA_ATTACK_TYPE
{
    eAAT_NONE = -1,

    eAAT_AWAY = 0,
    eAAT_HOME,
}
