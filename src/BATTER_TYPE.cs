/*
 * Two lineup modes: DH at 0, NONEDH at 1.
 */
using UnityEngine;

public enum BATTER_TYPE
{
    DH,
    NONEDH
}
