/*
 * Saves mission progress in row 1. The SaveData blob holds the basic and daily mission lists: each
 * is a count followed by ID/count pairs, all written as length-prefixed decimal strings.
 * WriteData(qr, nRowID) serialises straight from the level manager's MissionManager lists.
 * ReadData(qr) fills this object's own m_BasicMission and m_DailyMission, and
 * Control_ArrangeMission then copies the saved counts onto the manager entries with matching IDs.
 * The parameterless WriteData, ReadData and DeleteData pass this object to the SQL manager, which
 * calls back into the query overloads. All three skip the database and report success while the
 * tutorial is active.
 */
using System.Collections.Generic;

public class MissionDataDB : SQLInterface
{
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;

    /// <summary>
    /// Bound into the Version column on write; ReadData(qr) reads that column but does not assign
    /// it back here.
    /// </summary>
    public int m_Version;
    /// <summary>
    /// Set after any successful read or write; while it is true, ReadData() returns without
    /// touching the database, so the in-memory data is treated as current.
    /// </summary>
    public bool m_Read;

    /// <summary>
    /// Staging lists filled by ReadData(qr); they hold only saved values and are merged into the
    /// mission manager by Control_ArrangeMission.
    /// </summary>
    public List<MissionDBInfo> m_BasicMission = new List<MissionDBInfo>();
    public List<MissionDBInfo> m_DailyMission = new List<MissionDBInfo>();

    public MissionDataDB()
	{
	}

    public string GetTableName()
    {
        return "MissionDataDB";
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

        // Bind order must follow the schema: Version first, then the SaveData blob, then the row
        // ID.
        qr.Bind(m_Version);

        // 기본 미션 정보
        stream.Write(GlobalData.GetLevelManager().m_MissionManager.m_BasicMission.Count.ToString());        
        for (int i=0;i< GlobalData.GetLevelManager().m_MissionManager.m_BasicMission.Count;++i)
        {
            stream.Write(GlobalData.GetLevelManager().m_MissionManager.m_BasicMission[i].m_ID.ToString());
            stream.Write(GlobalData.GetLevelManager().m_MissionManager.m_BasicMission[i].m_Count.ToString());
        }

        stream.Write(GlobalData.GetLevelManager().m_MissionManager.m_DailyMission.Count.ToString());
        for (int i = 0; i < GlobalData.GetLevelManager().m_MissionManager.m_DailyMission.Count; ++i)
        {
            stream.Write(GlobalData.GetLevelManager().m_MissionManager.m_DailyMission[i].m_ID.ToString());
            stream.Write(GlobalData.GetLevelManager().m_MissionManager.m_DailyMission[i].m_Count.ToString());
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

        // Cleared first so that a repeated read does not append to entries left by an earlier
        // read.
        m_BasicMission.Clear ();
        
        // ReadString throws on a truncated blob and int.Parse throws on non-numeric text; nothing
        // in this method catches either.
        int nCount = int.Parse(stream.ReadString());
        for (int i = 0; i < nCount; ++i)
        {
            MissionDBInfo itInfo = new MissionDBInfo ();
            itInfo.m_ID = int.Parse(stream.ReadString());
            itInfo.m_Count = int.Parse(stream.ReadString());
            m_BasicMission.Add(itInfo);
        }

        m_DailyMission.Clear();

        nCount = int.Parse(stream.ReadString());
        for (int i = 0; i < nCount; ++i)
        {
            MissionDBInfo itInfo = new MissionDBInfo();
            itInfo.m_ID = int.Parse(stream.ReadString());
            itInfo.m_Count = int.Parse(stream.ReadString());
            m_DailyMission.Add(itInfo);
        }

        ms.Close();
        stream.Close();
        ms = null;
        stream = null;

        // Must run after both staging lists are filled, because it matches against them.
        Control_ArrangeMission ();
    }

    public bool WriteData()
    {
        // While the tutorial is active the database is left untouched and success is reported.
        if (Singlton<TutoManager>.I.GetActive())
        {
            return true;
        }

        bool blResult = true;

        // Row 1 is the only row this table uses.
        if (m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
        {
            m_Read = true;
        }
        else
        {
            blResult = false;
            UnityEngine.Debug.LogError("MissionDataDB :: WriteData Errer Table" + GetTableName());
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
        }
        else
        {
            blResult = false;
        }

        return blResult;
    }

    /// <summary>
    /// For each manager mission, finds the saved entry with the same ID and copies its count.
    /// Missions with no saved entry keep their current count, and saved IDs the manager no longer
    /// has are ignored. Example: manager basic IDs {5, 7} and saved {(7, 2)} give ID 7 a count of 2
    /// and leave ID 5 as it was.
    /// </summary>
    void Control_ArrangeMission()
    {
        for (int i = 0; i < GlobalData.GetLevelManager().m_MissionManager.m_BasicMission.Count; ++i)
        {
            for (int n = 0; n < m_BasicMission.Count; ++n)
            {
                if (GlobalData.GetLevelManager().m_MissionManager.m_BasicMission[i].m_ID == m_BasicMission[n].m_ID)
                {
                    GlobalData.GetLevelManager().m_MissionManager.m_BasicMission[i].m_Count = m_BasicMission[n].m_Count;
                    // Ends the inner loop at the first match, so if saved IDs repeat, the earliest
                    // one wins.
                    n = m_BasicMission.Count;
                }
            }
        }

        // When the daily set has been refreshed, saved daily counts are not applied. The flag is
        // consumed here, so a later load restores daily counts unless the flag is set again.
        if (GlobalData.GetLevelManager().m_MissionManager.m_DailyUpdate)
        {
            GlobalData.GetLevelManager().m_MissionManager.m_DailyUpdate = false;
        }
        else
        {
            for (int i = 0; i < GlobalData.GetLevelManager().m_MissionManager.m_DailyMission.Count; ++i)
            {
                for (int n = 0; n < m_DailyMission.Count; ++n)
                {
                    if (GlobalData.GetLevelManager().m_MissionManager.m_DailyMission[i].m_ID == m_DailyMission[n].m_ID)
                    {
                        GlobalData.GetLevelManager().m_MissionManager.m_DailyMission[i].m_Count = m_DailyMission[n].m_Count;
                        n = m_DailyMission.Count;
                    }
                }
            }
        }
    }
}

public class MissionDBInfo
{
    public int m_ID;
    public int m_Count;
}
