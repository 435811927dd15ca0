/*
 * Progress states in the order none 0, start 1, complete 2.
 */
using UnityEngine;

public enum ASSET_DOWN_STATUS
{
    eADS_NONE = 0,

    eADS_START,
    eADS_COMPLETE,
}
