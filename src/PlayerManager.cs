/*
 * Keeps an in-memory list of CPlayer entries, each created from a server ID and a main role, and
 * finds entries by either key. Lookups scan the list in insertion order and return the first match
 * or null. Duplicates are not rejected, so the earliest entry shadows later ones with the same
 * key. CheckGameRole checks the game roles set on the entries, and Clear empties the list for
 * reuse.
 */
using UnityEngine;
using System.Collections.Generic;



public class PlayerManager
{
    protected List<CPlayer> m_PlayerList;

    public PlayerManager()
    {
        m_PlayerList = new List<CPlayer>();
    }

    ~PlayerManager()
    {
        m_PlayerList = null;
    }

    //-------------------------------------------------------------------------
    #region 초기화
    public bool Initialize()
    {
        return true;
    }
    #endregion;

    //-------------------------------------------------------------------------
    #region 데이터 로딩
    public void AddPlayer(uint ServerID, MAIN_ROLE eMainRole)
    {
        // The game role is not set here; it must be assigned elsewhere before CheckGameRole can
        // pass.
        CPlayer pNewPlayer   = new CPlayer();
        pNewPlayer.m_ServerID = ServerID;
        pNewPlayer.m_eMainRole = eMainRole;

        m_PlayerList.Add(pNewPlayer);
    }


    public CPlayer FindPlayer(uint ID)
    {
        // A linear scan that returns the first entry with this server ID, or null when none
        // matches.
        foreach(CPlayer player in m_PlayerList)
        {
            if (player.m_ServerID == ID)
            {
                return player;            
            }
        }

        return null;
    }

    public CPlayer FindPlayer(MAIN_ROLE eRole)
    {
        foreach (CPlayer player in m_PlayerList)
        {
            if (player.m_eMainRole == eRole)
            {
                return player;
            }
        }

        return null;
    }

    /// <summary>
    /// True only when no entry has role NONE and exactly one is a batter and one a pitcher. Entries
    /// with other roles are allowed, and an empty list returns false.
    /// </summary>
    public bool CheckGameRole()
    {
        int Invalidcount = 0;
        int GameBatter = 0;
        int GamePitcher = 0;

        foreach (CPlayer player in m_PlayerList)
        {
            if (player.m_eGameRole == GAME_ROLE.eGR_NONE)
            {
                Invalidcount++;
            }

            if (player.m_eGameRole == GAME_ROLE.eGR_BATTER)
            {
                GameBatter++;
            }

            if (player.m_eGameRole == GAME_ROLE.eGR_PITCHER)
            {
                GamePitcher++;
            }
        }

        if (Invalidcount == 0 && GameBatter == 1 && GamePitcher == 1)
        {
            return true;
        }


        return false;
    }

    /// <summary>
    /// Clears the entries but keeps the list object, so the manager stays usable without being
    /// rebuilt.
    /// </summary>
    public void Clear()
    {
        m_PlayerList.Clear();
    }

    #endregion
}
