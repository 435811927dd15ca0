/*
 * Saves and restores the postseason bracket in one blob in a single-row table. For each series it
 * stores the type, the winner and the list of individual game results, all packed as strings.
 * WriteData(qr, row) reads every series from the league's postseason schedule, and ReadData(qr)
 * writes the decoded values straight back into the same series objects. The parameterless ReadData
 * loads at most once per instance. When DeleteData succeeds, it also resets both the pennant-race
 * schedule and the postseason schedule held in memory. All three parameterless methods do nothing
 * while the tutorial is active.
 */
using UnityEngine;
using System.IO;

public class PostSeasonScheduleDataDB : SQLInterface
{
    public int m_Version;
    public bool m_Read;
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public PostSeasonScheduleDataDB()
    {
       
    }

    public string GetTableName()
    {
        return "PostSeasonScheduleDataDB";
    }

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

        qr.Bind(m_Version);

        // Series indices start at 1, so POST_SEASON_MATCH value 0 is never saved, and the reader
        // uses the same range.
        for (int i = 1; i < (int)POST_SEASON_MATCH.POST_MAX; i++)
        {
            PostseasonScheduleInfo nSeries = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries((POST_SEASON_MATCH)i);
            m_Writer.Write(((int)nSeries.m_SeriesType).ToString());
            m_Writer.Write(nSeries.m_WinnerTeamUID.ToString());


            // The full length of the match array is stored, so every slot is written whether or
            // not that game has been played.
            int nMatchBackupSize = nSeries.m_TeamMatchList.Length;
            m_Writer.Write(nMatchBackupSize.ToString());

            for (int j = 0; j < nMatchBackupSize; j++)
            {
                // Nine values are written per game in a fixed order: the teams, the pitcher
                // rotation slots, the scores, and then the win, loss and save pitcher IDs.
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_homeTeam.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_awayTeam.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_homeTeamPitcherRot.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_awayTeamPitcherRot.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_homeTeamScore.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_awayTeamScore.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_winPitcher.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_losePitcher.ToString());
                m_Writer.Write(nSeries.m_TeamMatchList[j].m_savePitcher.ToString());
            }
        }
        // The blob is bound after Version and before the row id, matching the column order from
        // SetSchema.
        qr.Bind(m_stMemoryStream.ToArray());
        qr.Bind(nRowID);

        m_stMemoryStream.Close();
        m_Writer.Close();
        m_stMemoryStream = null;
        m_Writer = null;
    }

    public void ReadData(SQLiteQuery qr)
    {
        int nVersion = qr.GetInteger("Version");
        byte[] byTemp = qr.GetBlob("SaveData");
        MemoryStream m_stMemoryStream = new MemoryStream(byTemp);
        m_stMemoryStream.Seek(0, SeekOrigin.Begin);
        BinaryReader m_Reader = new BinaryReader(m_stMemoryStream);

        for (int i = 1; i < (int)POST_SEASON_MATCH.POST_MAX; i++)
        {
            PostseasonScheduleInfo nSeries = LeagueManager.LeagueInfo.GetPostseasonSchedule().GetSeries((POST_SEASON_MATCH)i);
            // The series type is stored as its integer value and cast back to the enum.
            nSeries.m_SeriesType = (POST_SEASON_MATCH)int.Parse(m_Reader.ReadString());
            nSeries.m_WinnerTeamUID = byte.Parse(m_Reader.ReadString());

            int nMatchBackupSize = int.Parse(m_Reader.ReadString());
            // Values are written into the existing m_TeamMatchList entries by index, so the
            // series' array must already have at least the stored number of slots.
            for (int j = 0; j < nMatchBackupSize; j++)
            {
                // Team IDs, rotation slots and scores are parsed as bytes, which limits them to
                // 0..255; pitcher IDs are parsed as uint.
                nSeries.m_TeamMatchList[j].m_homeTeam = byte.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_awayTeam = byte.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_homeTeamPitcherRot = byte.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_awayTeamPitcherRot = byte.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_homeTeamScore = byte.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_awayTeamScore = byte.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_winPitcher = uint.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_losePitcher = uint.Parse(m_Reader.ReadString());
                nSeries.m_TeamMatchList[j].m_savePitcher = uint.Parse(m_Reader.ReadString());
            }
        }
        m_stMemoryStream.Close();
        m_Reader.Close();
        m_stMemoryStream = null;
        m_Reader = null;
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
            Debug.LogError("PostSeasonScheduleDataDB :: WriteData Errer Table" + GetTableName());
        }
        return bResult;
    }

    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        // After a successful read or write on this instance, further reads are skipped.
        if (m_Read)
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.ReadDB(this) == true)
        {
            m_Read = true;
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }

    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
            return true;

        bool bResult = true;
        if (m_GameDataStorage.m_SQLManager.DeleteDB(this) == true)
        {
            // The in-memory schedules are reset only when the delete statement succeeded.
            LeagueManager.LeagueInfo.GetPennantraceSchedule().Reset();
            LeagueManager.LeagueInfo.GetPostseasonSchedule().Reset();
        }
        else
        {
            bResult = false;
        }
        return bResult;
    }
}
