/*
 * Unity component that holds a PlayerCardDisplay reference so other code can fetch it from the
 * game object.
 */
using UnityEngine;

public class PlayerCardLinkData: MonoBehaviour 
{
    PlayerCardDisplay m_PlayerCardInfo;

    public void SetPlayerCardInfo(PlayerCardDisplay info)
    {
        m_PlayerCardInfo = info;
    }

    public PlayerCardDisplay GetPlayerPlayerCardDisplay()
    {
        return m_PlayerCardInfo;
    }
}
