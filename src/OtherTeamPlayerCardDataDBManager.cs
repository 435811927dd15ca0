/*
 * Owns one OtherTeamPlayerCardDataDB per team slot, thirty in all, and passes save, load and
 * delete calls on to them. CreateDB must run first, because it builds the array and registers each
 * slot's table with SQLManager. Teams are matched to slots by their position in the league player
 * list's enumeration. The team UID stored inside each blob lets a read put the data back under the
 * right team.
 */
using UnityEngine;
using System.Collections.Generic;

public class OtherTeamPlayerCardDataDBManager
{
    private OtherTeamPlayerCardDataDB[] m_OtherTeamPlayerCardDataDB;
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;


    private int m_TeamCount = 30;
    public OtherTeamPlayerCardDataDBManager()
    {
        
    }

    public void CreateDB()
    {
        m_TeamCount = 30;

        m_OtherTeamPlayerCardDataDB = new OtherTeamPlayerCardDataDB[m_TeamCount];
        for (int i = 0; i < m_OtherTeamPlayerCardDataDB.Length; i++)
        {
            m_OtherTeamPlayerCardDataDB[i] = new OtherTeamPlayerCardDataDB(i);
            m_GameDataStorage.m_SQLManager.CreateDB(m_OtherTeamPlayerCardDataDB[i]);
        }
    }

    public void WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return;

        int nTeamStorageIndex = 0;
        // The team at enumeration position i goes to slot i, whatever its key.
        foreach (KeyValuePair<byte, TeamPlayerData> data in LeagueManager.LeagueInfo.GetLeaguePlayer().GetPlayerList())
        {
            m_OtherTeamPlayerCardDataDB[nTeamStorageIndex].m_TeamPlayerData = data.Value;
            m_OtherTeamPlayerCardDataDB[nTeamStorageIndex].WriteData();
            nTeamStorageIndex++;
        }
    }

    public void ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return;

        for (int i = 0; i < m_TeamCount; i++)
        {
            m_OtherTeamPlayerCardDataDB[i].ReadData();
        }
        
    }

    public void DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return;

        for (int i = 0; i < m_TeamCount; i++)
        {
            m_OtherTeamPlayerCardDataDB[i].DeleteData();
        }
    }

    public void WriteData_Team(int nTeamID)
    {
        if (Singlton<TutoManager>.I.GetActive())
            return;

        // Positions are counted the same way as in WriteData, so a single team lands in the same
        // slot as in a full save while the enumeration order stays the same.
        int nTeamStorageIndex = 0;
        foreach (KeyValuePair<byte, TeamPlayerData> data in LeagueManager.LeagueInfo.GetLeaguePlayer().GetPlayerList())
        {
            if (data.Key == nTeamID)
            {
                m_OtherTeamPlayerCardDataDB[nTeamStorageIndex].m_TeamPlayerData = data.Value;
                m_OtherTeamPlayerCardDataDB[nTeamStorageIndex].WriteData();
                return;
            }
            nTeamStorageIndex++;
        }
    }
}
