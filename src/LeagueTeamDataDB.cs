/*
 * Saves per-team league results in row 1 as a team count followed by, for each team, its UID,
 * division as an integer, successive count, home wins and home losses. All values are
 * length-prefixed decimal strings. WriteData(qr, nRowID) reads the team dictionary from
 * LeagueManager.LeagueInfo, and ReadData(qr) merges the saved values back into that same
 * dictionary. After a successful database read the parameterless ReadData recomputes team
 * rankings. DeleteData resets the team data once the row is gone, and the parameterless methods
 * skip the database while the tutorial is active.
 */
using System.Collections.Generic;

public class LeagueTeamDataDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    public int m_Version;
    public bool m_Read;

    public LeagueTeamDataDB()
	{
	}

    public string GetTableName()
    {
        return "LeagueTeamDataDB";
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

        Dictionary<byte, TeamResult>  TeamDic = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfoList();
        stream.Write(TeamDic.Count.ToString());
        foreach (var pair in TeamDic)
        {
            stream.Write(pair.Value.m_teamUID.ToString());
            // The division enum is stored by its integer value, so reordering the enum changes
            // which division a saved value loads as.
            stream.Write(((int)pair.Value.m_Division).ToString());
            stream.Write(pair.Value.m_Successive.ToString());
            stream.Write(pair.Value.m_HomeWin.ToString());
            stream.Write(pair.Value.m_HomeLose.ToString());
        }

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

        byte[] querySave = qr.GetBlob("SaveData");
        System.IO.MemoryStream ms = new System.IO.MemoryStream(querySave);
        ms.Seek(0, System.IO.SeekOrigin.Begin);
        System.IO.BinaryReader stream = new System.IO.BinaryReader(ms);

        Dictionary<byte, TeamResult> TeamDic = LeagueManager.LeagueInfo.GetLeagueTeam().GetTeamInfoList();
        int nTempCount = int.Parse(stream.ReadString());
        for (int i = 0; i < nTempCount; ++i)
        {
            // Existing team objects are updated in place and unknown UIDs are added, so teams
            // absent from the blob keep their current values. Example: the dictionary holds teams
            // 1 and 2 and the blob holds 2 and 3; team 2 is overwritten, 3 is added and 1 is
            // untouched.
            TeamResult itTeamInfo = null;
            // The UID must fit in a byte; byte.Parse throws for values above 255.
            byte TeamUID = byte.Parse(stream.ReadString());
            
            if (TeamDic.ContainsKey(TeamUID))
            {
                itTeamInfo = TeamDic[TeamUID];
            }
            else
            {
                itTeamInfo = new TeamResult();
                TeamDic.Add(TeamUID, itTeamInfo);
            }

            itTeamInfo.m_teamUID = TeamUID;
            itTeamInfo.m_Division = (LEAGUE_DIVISION)int.Parse(stream.ReadString());
            itTeamInfo.m_Successive = int.Parse(stream.ReadString());
            itTeamInfo.m_HomeWin = int.Parse(stream.ReadString());
            itTeamInfo.m_HomeLose = int.Parse(stream.ReadString());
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
            UnityEngine.Debug.LogError("LeagueTeamData :: WriteData Errer Table" + GetTableName());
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
            // Rankings are recomputed only when the row was actually read, after ReadData(qr) has
            // merged the team values.
            m_Read = true;
           
            // 팀 랭킹 갱신
            LeagueManager.LeagueInfo.GetLeagueRank().UpdateTeamRank();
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
            // Team data is reset only when the delete succeeded.
            LeagueManager.LeagueInfo.GetLeagueTeam().Reset();
        }
        else
        {
            blResult = false;
        }

        return blResult;
    }
}
