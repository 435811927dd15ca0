/*
 * Named team color keyed by UID; each channel defaults to 1.0.
 */
using UnityEngine;

public class BPlayerTeamColor
{
    public uint m_UID;
    public string m_Name;
    public float m_RValue = 1.0f;
    public float m_GValue = 1.0f;
    public float m_BValue = 1.0f;
}
