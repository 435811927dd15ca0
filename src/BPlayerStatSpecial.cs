/*
 * Holds one player's special stats and five rising percent thresholds, and rolls a condition state
 * from those thresholds.
 */
using UnityEngine;

public class BPlayerStatSpecial
{
    public uint m_UID;   
    public short[] m_StatSpecial = new short[(int)BPLAYER_STATSPECIAL.eBPSS_KIND_MAX];
    public short[] m_StateCondition = new short[5];

    public BPlayerStatSpecial() { }

    /// <summary>
    /// Draws 0 to 99 and returns the first bucket whose threshold is above the roll. With
    /// thresholds {5,20,80,95,100}, a roll of 3 gives WORST, 50 gives NORMAL and 97 gives BEST. A
    /// roll at or above m_StateCondition[4] falls back to NORMAL.
    /// </summary>
    public BPLAYER_CONDITION_STATE GetRandomCondition()
    {
        int range = Random.Range(0, 100);
        if (range < m_StateCondition[0])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_WORST;
        }
        else if (range < m_StateCondition[1])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_BAD;
        }
        else if (range < m_StateCondition[2])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
        }
        else if (range < m_StateCondition[3])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_GOOD;
        }
        else if (range < m_StateCondition[4])
        {
            return BPLAYER_CONDITION_STATE.eBPCS_BEST;
        }
        else
        {
            return BPLAYER_CONDITION_STATE.eBPCS_NORMAL;
        }
    }
}
