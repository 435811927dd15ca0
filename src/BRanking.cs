/*
 * Bare record that pairs a UID with a one-byte type.
 */
using UnityEngine;

public class BRanking
{
    public uint m_UID;
    public byte m_Type;
};
