/*
 * Plain team record: a UID, a name and thirteen more strings for icons, a background and a card
 * name bar, with no behavior.
 */
using UnityEngine;

public class BPlayerTeam
{
    public uint m_UID;
    public string m_Name;
    public string m_BigIcon;
    public string m_MidIcon;
    public string m_BigMidIcon;
    public string m_SmallIcon;
    public string m_BackGround;
    public string m_InitialIcon;
    public string m_MiniIcon;
    public string m_PostSeasonIcon;
    public string m_NewIcon;
    public string m_NewIcon_S;
    public string m_NewIcon_M;
    public string m_NewIcon_L;
    public string m_PlayerCardNameBar;
}
