/// <summary>
/// Remembers one simulation player as the pair of card ID and team ID read from its player card
/// info. SetPlayer stores the pair, IsPlayer is true only when both IDs match, and Clear zeroes
/// them.
/// </summary>
public class SimulPlayerInfo
{
    public uint m_PlayerUID;
    public uint m_TeamUID;

    public SimulPlayerInfo()
    {
    }

    public void Clear()
    {
        m_PlayerUID = m_TeamUID = 0;
    }
    public bool IsPlayer(AISimulationPlayer player)
    {
        if (m_PlayerUID == player.GetPlayerCardInfo().GetCardID() && m_TeamUID == player.GetPlayerCardInfo().GetTeamID())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void SetPlayer(AISimulationPlayer player)
    {
        m_PlayerUID = player.GetPlayerCardInfo().GetCardID();
        m_TeamUID = player.GetPlayerCardInfo().GetTeamID();
    }
}
