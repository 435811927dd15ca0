/*
 * Saves the pennant-race schedule in row 1 as a nested sequence of length-prefixed decimal
 * strings. The sequence starts with the league's last round, then a month count. Each month has
 * its number and a day count. Each day has six round and day fields plus a match count, followed
 * by eight fields per match. WriteData(qr, nRowID) walks the schedule dictionaries from
 * LeagueManager.LeagueInfo. ReadData(qr) rebuilds MonthlyScheduleInfo, DailyScheduleInfo and
 * TeamRoundInfo objects and adds them to that same schedule list. DeleteData resets the in-memory
 * schedule after removing the row, and the parameterless methods skip the database while the
 * tutorial is active.
 */
using System.Collections.Generic;

public class LeagueScheduleDataDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public int m_Version;
    public bool m_Read;

    public LeagueScheduleDataDB()
	{
	}

    public string GetTableName()
    {
        return "LeagueScheduleDataDB";
    }

    public void SetSchema(out SQLSchema nSQLSchema)
    {
        nSQLSchema = new SQLSchema();
        nSQLSchema.m_TableName = this.GetTableName();
        nSQLSchema.AddColumn("Version", 1);
        nSQLSchema.AddColumn("SaveData", 4);
    }

    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        System.IO.MemoryStream ms = new System.IO.MemoryStream();
        System.IO.BinaryWriter stream = new System.IO.BinaryWriter(ms);

        qr.Bind(m_Version);

        // The league's last round is written first and read back first.
        stream.Write(LeagueManager.LeagueInfo.GetPennantraceSchedule().GetLeagueLastRound().ToString());

        Dictionary<byte, MonthlyScheduleInfo> itMonthDic = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetScheduleList();
        stream.Write(itMonthDic.Count.ToString());

        foreach (var itMonth in itMonthDic)
        {
            // Each month writes its number and day count before its days. Day entries do not store
            // the month; ReadData(qr) takes it from the enclosing month.
            stream.Write(itMonth.Value.m_Month.ToString());
            stream.Write(itMonth.Value.m_DailyScheduleInfo.Count.ToString());
            foreach (var itDaily in itMonth.Value.m_DailyScheduleInfo)
            {
                stream.Write(itDaily.Value.m_Round.ToString());
                stream.Write(itDaily.Value.m_Day.ToString());
                stream.Write(itDaily.Value.m_MyMatch.ToString());
                stream.Write(itDaily.Value.m_MonthlyLastRound.ToString());
                stream.Write(itDaily.Value.m_LeagueLastRound.ToString());
                stream.Write(itDaily.Value.m_AllstarGameRound.ToString());
                stream.Write(itDaily.Value.m_TeamMatchList.Count.ToString());
                foreach (var Team in itDaily.Value.m_TeamMatchList)
                {
                    stream.Write(Team.m_homeTeam.ToString());
                    stream.Write(Team.m_awayTeam.ToString());
                    stream.Write(Team.m_homeTeamPitcherRot.ToString());
                    stream.Write(Team.m_awayTeamPitcherRot.ToString());
                    // The DH flag is stored as "1" or "0"; on load only 1 becomes true.
                    stream.Write((Team.m_DH ? 1 : 0).ToString());
                    stream.Write(Team.m_winPitcher.ToString());
                    stream.Write(Team.m_losePitcher.ToString());
                    stream.Write(Team.m_savePitcher.ToString());
                }
            }
        }

        // Version, blob and row ID must be bound in this order.
        qr.Bind(ms.ToArray());
        qr.Bind(nRowID);


        ms.Close();
        stream.Close();
        ms = null;
        stream = null;
    }

    public void ReadData(SQLiteQuery qr)
    {
        qr.GetInteger("Version");

        byte [] querySave = qr.GetBlob("SaveData");
        System.IO.MemoryStream ms = new System.IO.MemoryStream(querySave);
        ms.Seek(0, System.IO.SeekOrigin.Begin);
        System.IO.BinaryReader stream = new System.IO.BinaryReader(ms);

        // byte.Parse throws for text above 255 or non-numeric text, so every schedule value parsed
        // as byte must stay in that range.
        LeagueManager.LeagueInfo.GetPennantraceSchedule().SetLeagueLastRound(byte.Parse(stream.ReadString()));

        // Entries are added to the live schedule dictionary rather than to a new one.
        Dictionary<byte, MonthlyScheduleInfo> itMonthDic = LeagueManager.LeagueInfo.GetPennantraceSchedule().GetScheduleList();

        int nMonthCount = int.Parse(stream.ReadString());
        for (int i = 0; i < nMonthCount; ++i)
        {
            MonthlyScheduleInfo itMonthInfo = new MonthlyScheduleInfo();
            itMonthInfo.m_Month = byte.Parse(stream.ReadString());
            // Dictionary.Add throws if the month is already present, so the schedule must be
            // empty, for example after Reset, before this runs.
            itMonthDic.Add(itMonthInfo.m_Month, itMonthInfo);
            int nDailyCount = int.Parse(stream.ReadString());
            for (int j = 0; j < nDailyCount; ++j)
            {
                DailyScheduleInfo itDailyInfo = new DailyScheduleInfo();
                itDailyInfo.m_Round = byte.Parse(stream.ReadString());
                itDailyInfo.m_Month = itMonthInfo.m_Month;
                itDailyInfo.m_Day = byte.Parse(stream.ReadString());
                itDailyInfo.m_MyMatch = byte.Parse(stream.ReadString());
                itDailyInfo.m_MonthlyLastRound = byte.Parse(stream.ReadString());
                itDailyInfo.m_LeagueLastRound = byte.Parse(stream.ReadString());
                itDailyInfo.m_AllstarGameRound = byte.Parse(stream.ReadString());
                // Days are keyed by round, so a duplicate round within a month throws on Add.
                itMonthInfo.m_DailyScheduleInfo.Add(itDailyInfo.m_Round, itDailyInfo);

                int nTeamCount = int.Parse(stream.ReadString());
                for (int k = 0; k < nTeamCount; ++k)
                {
                    TeamRoundInfo itTeamInfo = new TeamRoundInfo();
                    itTeamInfo.m_homeTeam = byte.Parse(stream.ReadString());
                    itTeamInfo.m_awayTeam = byte.Parse(stream.ReadString());
                    itTeamInfo.m_homeTeamPitcherRot = byte.Parse(stream.ReadString());
                    itTeamInfo.m_awayTeamPitcherRot = byte.Parse(stream.ReadString());
                    itTeamInfo.m_DH = int.Parse(stream.ReadString()) == 1 ? true : false;
                    // Pitcher fields are parsed as uint, unlike the byte fields above, so values
                    // above 255 are accepted here.
                    itTeamInfo.m_winPitcher = uint.Parse(stream.ReadString());
                    itTeamInfo.m_losePitcher = uint.Parse(stream.ReadString());
                    itTeamInfo.m_savePitcher = uint.Parse(stream.ReadString());
                    itDailyInfo.m_TeamMatchList.Add(itTeamInfo);
                }
            }
        }

        ms.Close();
        stream.Close();
        ms = null;
        stream = null;
    }

    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
        {
            return true;
        }

        bool blResult = true;

        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1) == true)
        {
            m_Read = true;
        }
        else
        {
            blResult = false;
            UnityEngine.Debug.LogError("LeagueScheduleDataDB :: WriteData Errer Table" + GetTableName());
        }

        return blResult;
    }

    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive())
        {
            return true;
        }

        if (m_Read)
        {
            return true;
        }

        bool blResult = true;

        if (m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
        {
            m_Read = true;
        }
        else
        {
            blResult = false;
        }

        return blResult;
    }

    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive())
        {
            return true;
        }

        bool blResult = true;

        if (m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
        {
            // Clears the in-memory schedule only after the row is deleted, which also leaves it
            // empty for the next ReadData(qr).
            LeagueManager.LeagueInfo.GetPennantraceSchedule().Reset();
        }
        else
        {
            blResult = false;
        }

        return blResult;
    }
}
