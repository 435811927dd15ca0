/*
 * Plain data record with no behavior: a UID, two name strings, two icon strings, a type byte,
 * several byte counters and four float start values. Nothing in this class fills or checks them.
 */
using UnityEngine;

public class BPlayerStatePitcherPitch
{
    public uint m_UID;
    public string m_KorName;
    public string m_EngName;
    public string m_Icon;
    public string m_ButtonIcon;
    public byte m_Type;    
    public byte m_PitchTurn;
    public byte m_PitchTurnCount4050;
    public byte m_PitchTurnCount5160;
    public byte m_PitchTurnCount6170;
    public byte m_PitchTurnCount7180;
    public byte m_PitchTurnCount8190;
    public byte m_PitchTurnCount91100;
    public float m_PitchStartX100;
    public float m_PitchStartX40;
    public float m_PitchStartY100;
    public float m_PitchStartY40;
}
