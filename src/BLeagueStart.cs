/*
 * Value pair of an index and a start type; both fields default to zero.
 */
using UnityEngine;

public struct BLeagueStart
{
    public int m_Index;
    public LEAGUE_START_TYPE eType;
}
