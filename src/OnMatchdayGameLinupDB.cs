/*
 * Saves and restores the starting batting order of the player's own team for the match-day result
 * screen, as one row in one SQLite table. WriteData(qr, row) finds the player's team in the AI
 * match-day simulation, takes its nine lineup cards, sorts them with the league's comparer and
 * stores their card IDs in a blob. ReadData(qr) decodes that list and hands it to the current game
 * manager. The parameterless WriteData, ReadData and DeleteData go through the shared SQLManager
 * against row 1. All three return true without touching the database while the tutorial is active.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class OnMatchdayGameLinupDB : SQLInterface
{
    public int m_Version;
    public bool m_Read;
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public OnMatchdayGameLinupDB()
    {
      
    }

    public string GetTableName()
    {
        return "OnMatchdayGameLinupDB";
    }

    /// <summary>
    /// The table gets an INTEGER Version column and then a BLOB SaveData column, and WriteData must
    /// bind its values in that same order.
    /// </summary>
    public void SetSchema(out SQLSchema nSQLSchema)
    {
        nSQLSchema = new SQLSchema();

        nSQLSchema.m_TableName = GetTableName();
        nSQLSchema.AddColumn("Version", 1);
        nSQLSchema.AddColumn("SaveData", 4);
    }

    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        MemoryStream m_stMemoryStream = new MemoryStream();
        BinaryWriter m_Writer = new BinaryWriter(m_stMemoryStream);

        // Values are bound in the order the generated UPDATE and INSERT statements expect:
        // Version, then SaveData, then the row id last.
        qr.Bind(m_Version);

        TEAM_TYPE nMyTeamIndex = TEAM_TYPE.eTM_MAX;
        AISimulationManager m_TempAIMatchDaySimulationManager = m_GameDataStorage.m_AIMatchDaySimulationManager;

        // Scans every team slot and keeps the last one whose UID equals the player's team UID;
        // nMyTeamIndex stays eTM_MAX when none matches.
        for (int i = 0; i < (int)TEAM_TYPE.eTM_MAX; i++)
        {
            if (m_TempAIMatchDaySimulationManager.m_Team[i].m_UID == m_GameDataStorage.m_MyTeamData.m_teamUID)
            {
                nMyTeamIndex = (TEAM_TYPE)i;
            }
        }

        List<PlayerCard> newplayerCards = new List<PlayerCard>();
        // Exactly nine lineup entries are read, so the team's batter lineup needs at least nine
        // slots.
        for (int i = 0; i < 9; i++)
        {
            PlayerCard playerCard = m_TempAIMatchDaySimulationManager.m_Team[(int)nMyTeamIndex].m_BatterLineup[i].GetPlayerCardInfo();
            newplayerCards.Add(playerCard);
        }

        // AL and NL lineups are sorted with different comparers before saving, so the stored order
        // is the sorted order, not the raw lineup order.
        if (m_TempAIMatchDaySimulationManager.m_eLeague == TEAM_LEAGUE.AL)
        {
            newplayerCards.Sort(new ALStartingCompareOrder());
        }
        else
        {
            newplayerCards.Sort(new NLStartingCompareOrder());
        }

        // Every value is written as a length-prefixed string through BinaryWriter.Write(string),
        // so the reader parses text back with int.Parse. The count comes first, then one card ID
        // per batter.
        m_Writer.Write(newplayerCards.Count.ToString());
        for (int i = 0; i < newplayerCards.Count; i++)
        {
            m_Writer.Write(newplayerCards[i].GetCardID().ToString());
        }
        qr.Bind(m_stMemoryStream.ToArray());
        qr.Bind(nRowID);

        m_stMemoryStream.Close();
        m_Writer.Close();
        m_stMemoryStream = null;
        m_Writer = null;
    }

    public void ReadData(SQLiteQuery qr)
    {
        try
        {
            int nVersion = qr.GetInteger("Version");
            byte[] byTemp = qr.GetBlob("SaveData");
            MemoryStream m_stMemoryStream = new MemoryStream(byTemp);
            m_stMemoryStream.Seek(0, SeekOrigin.Begin);
            BinaryReader m_Reader = new BinaryReader(m_stMemoryStream);

            // The first string is the batter count; a count of zero or less is treated as bad data
            // and the row is deleted.
            int nBatterPlayerCount = int.Parse(m_Reader.ReadString());
            if (nBatterPlayerCount > 0)
            {
                List<int> startingPlayerCardList = new List<int>();
                for (int i = 0; i < nBatterPlayerCount; i++)
                {
                    startingPlayerCardList.Add(int.Parse(m_Reader.ReadString()));
                }

                // The decoded card IDs go to the game manager, which must be a
                // MatchDayResultSceneManager here. A failed cast, a failed parse or a blob that
                // ends too early throws into the catch below.
                MatchDayResultSceneManager mrs_Manager = (MatchDayResultSceneManager)GlobalData.GetGameManager();
                mrs_Manager.SettingBatterList(startingPlayerCardList);
            }
            else
            {
                Debug.LogError("OnMatchdayGameLinupDB Error!!!! ");
                DeleteData();

            }

            m_stMemoryStream.Close();
            m_Reader.Close();
            m_stMemoryStream = null;
            m_Reader = null;
        }
        catch (System.Exception ex)
        {
            // Any exception is logged and the stored row is deleted, so the same blob is not
            // decoded again.
            Debug.LogError(ex.ToString());
            DeleteData();
        }
    }

    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.UpdateDB(this) == true)
        {
            m_Read = true;
        }
        else
        {
            bResult = false;
            Debug.LogError("OnMatchdayGameLinupDB :: WriteData Errer Table" + GetTableName());
        }
        return bResult;
    }

    /// <summary>
    /// There is no m_Read check here, unlike the other table classes' readers, so every call reads
    /// the row again.
    /// </summary>
    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.ReadDB(this) == true)
        {
            m_Read = true;
        }
        else
        {
            bResult = false;
            Debug.LogError("OnMatchdayGameLinupDB :: ReadData Errer Table" + GetTableName());
        }
        return bResult;
    }

    /// <summary>
    /// Deletes row 1; the result only reports whether SQLManager ran the statement without an
    /// error.
    /// </summary>
    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.DeleteDB(this) == true)
        {
        }
        else
        {
            bResult = false;
            Debug.LogError("OnMatchdayGameLinupDB :: DeleteData Errer Table" + GetTableName());
        }
        return bResult;
    }
}
