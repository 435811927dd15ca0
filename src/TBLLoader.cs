/*
 * Holds plain data records for league, loading-screen, schedule, mission and parts-form tables,
 * plus two table classes that parse comma-separated text assets. The text assets are fetched
 * through AssetBundleManager. BLeagueStartTBL and BMissionTBL read the asset line by line as
 * UTF-8, split each line on commas, parse columns in a fixed order, and store one object per line
 * in dictionaries keyed by the first column. Their static getters look up the registered instance
 * through GlobalData's level manager, so the matching Initialize call must have filled that
 * instance before any getter runs.
 */
using UnityEngine;
using System.IO;
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Text;
using System.Collections.Generic;

public class BLeagueMonthMVP
{
	public uint m_UID;
	public uint m_RewardItemUID;
	public uint m_RewardItemCount;
}

public class BPostSeasonResultRewardInfo
{
	public int ModeInfo;		//lb_gamemode enum
	public int Level; 		//스테이지에서 받은 Level
	public int Series; 		//스테이지에서 받은 결과
	public uint RewardItem; 	//UID
	public int RewardValue;
}

public class BLeagueReward
{
	public int m_Level;
	public int m_type;    

	public string m_Name;
	public uint m_RewardItemUID;
	public uint m_RewardItemCount;
}

/// <summary>
/// Maps a row index to a LEAGUE_START_TYPE and answers cyclic lookups over those rows.
/// </summary>
public class BLeagueStartTBL : ClassObject
{
    /// <summary>
    /// Keyed by the first column, so a repeated index makes Add throw ArgumentException and aborts
    /// the load.
    /// </summary>
    private Dictionary<int, BLeagueStart> m_BLeagueStartTBL = new Dictionary<int, BLeagueStart>();
    public override int GetClassType() { return 0; }
    /// <summary>
    /// Each line needs at least two numeric columns; a blank or non-numeric line makes int.Parse
    /// throw, and fewer columns throws IndexOutOfRangeException. An empty asset loads zero rows and
    /// still returns true.
    /// </summary>
    private bool LoadData(string tblName)
    {
        UnityEngine.Object obj = Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        TextAsset textAsset = obj as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" BLeagueStartTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader Reader = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;
        while (!Reader.EndOfStream)
        {
            strLine = Reader.ReadLine();
            var cols = strLine.Split(','); // 한줄씩 읽어서.

            BLeagueStart tbl;
            tbl = new BLeagueStart();

            int curIdx = 0;
            tbl.m_Index = int.Parse(cols[curIdx++]);
            // The enum cast does not check that the number is a defined LEAGUE_START_TYPE value.
            tbl.eType = (LEAGUE_START_TYPE)(int.Parse(cols[curIdx++]));              

            m_BLeagueStartTBL.Add(tbl.m_Index, tbl);
        }

        Debug.LogWarning("-Player BLeagueStartTBL Data " + m_BLeagueStartTBL.Count + " Loaded!!");

        Reader.Close();
        ms.Close();
        return true;
    }


    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

    public LEAGUE_START_TYPE _GetLeagueType(int index)
    {
        BLeagueStart tmp;
        // Wraps the index over the row count: with 4 rows, index 9 gives 9 % 4 = 1 and looks up
        // key 1. This reaches every row only if keys are 0..Count-1. A negative index yields a
        // negative remainder (-5 % 4 = -1), which misses and falls back to SEASON. Zero rows makes
        // the modulo throw DivideByZeroException.
        int type = index % m_BLeagueStartTBL.Count;
        if (m_BLeagueStartTBL.TryGetValue(type, out tmp))
        {
            return tmp.eType;
        }
        return LEAGUE_START_TYPE.SEASON;
    }


    public static LEAGUE_START_TYPE GetLeagueType(int index)
    {
        // If the registered table is not a BLeagueStartTBL, the as-cast gives null and the next
        // call throws NullReferenceException.
        BLeagueStartTBL leageTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_START_TBL) as BLeagueStartTBL;

        return leageTbl._GetLeagueType(index);
    }


}

public class BLoading
{
	public uint m_UID;
    public int m_Exposure;
    public bool m_IsExposure;
    public int m_Type;
    public int m_ExposurePercent;

	public string m_FileName;

    public int m_TopStringID;
    public int m_BottomStringID;
    /// <summary>
    /// Allocated with five zeroed slots per instance; the class itself never resizes it.
    /// </summary>
    public int[] m_DetailID = new int[5];

}

public class BLuckSelectkSchedule
{
    public uint m_UID;

    public int m_StartDay;
    public int m_EndDay;
    public int m_StartTime;
    public int m_EndTime;

    public int m_PayTicket;
    public int m_PayStar;
    public int m_PayRefreshGold;

    public int m_FixCount;

    /// <summary>
    /// The three arrays here each start with five zeroed slots.
    /// </summary>
    public int[] m_Percent = new int[5];

    //아이템 UID
    public uint[] m_PlayerCardUID = new uint[5];
    public uint[] m_RuleKindGetUID = new uint[5];
}

// 미션
public class MissionInfo
{
    public uint m_UID;                 // ID
    public eMissionPlatform m_Platform;  // 미션 종류
    public uint m_Title;               // 미션 이름
    public uint m_Detail;              // 상세 설명
    public uint m_ItemID;              // 지급 아이템
    public int m_ItemCount;              // 아이템 개수

    public eMissionValue m_Value;       
    public eMissionCondition m_Condition;
    public int m_Count;

    //-----------------------------
    public string m_AndroidPGS = string.Empty;
    /// <summary>
    /// Both strings default to string.Empty rather than null. The basic loader overwrites them from
    /// columns 10 and 11, while the daily loader sets them empty.
    /// </summary>
    public string m_IosPGS = string.Empty;
}

public class BMissionTBL : ClassObject
{
    /// <summary>
    /// Basic and daily missions live in separate maps on the same instance, so both Initialize_
    /// methods must run on the object registered as eTN_MISSION_TBL.
    /// </summary>
    private Dictionary<uint, MissionInfo> m_Basic;
    private Dictionary<uint, MissionInfo> m_Daily;
    /// <summary>
    /// Keeps basic UIDs in file row order, since the dictionary has no defined enumeration order.
    /// </summary>
    private List<uint> m_BasicUID;

    public BMissionTBL()
    {
        m_Basic = new Dictionary<uint, MissionInfo>();
        m_Daily = new Dictionary<uint, MissionInfo>();
        m_BasicUID = new List<uint>();
    }

    ~BMissionTBL()
    {
        m_Basic = null;
        m_Daily = null;
        m_BasicUID = null;
    }

    public override int GetClassType() { return 25; }	//ClassObjType.CLASSOBJ_TYPE_MISSION_TBL

    // 파일 load Basic
    #region Load_Basic
    public bool Initialize_Basic(string tblName)
    {
        return LoadMissionData_Basic(tblName);
    }
    /// <summary>
    /// Each line needs at least eleven columns: nine numeric, then two strings taken verbatim. Any
    /// further columns are ignored, and a parse failure throws out of the method.
    /// </summary>
    private bool LoadMissionData_Basic(string tblName)
    {
        UnityEngine.Object obj = Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        TextAsset textAsset = obj as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" MissionTBL_Basic LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader Reader = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;

        while (!Reader.EndOfStream)
        {
            strLine = Reader.ReadLine();
            var cols = strLine.Split(new char[] { ',' }); // 한줄씩 읽어서.

            int Index = 0;
            MissionInfo tPt = new MissionInfo();

            tPt.m_UID = uint.Parse(cols[Index++]);
            tPt.m_Platform = (eMissionPlatform)(int.Parse(cols[Index++]));			// 미션 종류
            tPt.m_Title = uint.Parse(cols[Index++]);					// 미션 이름(ID)
            tPt.m_Detail = uint.Parse(cols[Index++]);				// 상세 설명(ID)
            tPt.m_ItemID = uint.Parse(cols[Index++]);				// 지급 아이템
            tPt.m_ItemCount = int.Parse(cols[Index++]);						// 아이템 개수
            tPt.m_Value = (eMissionValue)(int.Parse(cols[Index++]));		// 지급 아이템값
            tPt.m_Condition = (eMissionCondition)(int.Parse(cols[Index++]));// 지급 조건(레벨일때만 이용)
            tPt.m_Count = int.Parse(cols[Index++]);							// 조건값

            //-------------------------------------------------------
            tPt.m_AndroidPGS = cols[Index++];
            tPt.m_IosPGS = cols[Index++];

            // Add runs before the list append, so a duplicate UID throws before the list gains an
            // entry. The list and dictionary therefore stay matched for all rows read so far.
            m_Basic.Add(tPt.m_UID, tPt);
            m_BasicUID.Add(tPt.m_UID);
        }

        Debug.LogWarning("LoadMissionData_Basic " + tblName + " Loaded!!");

        Reader.Close();
        ms.Close();

        return true;
    }
    #endregion
    // 파일 load Daily
    #region Load_Daily
    public bool Initialize_Daily(string tblName)
    {
        return LoadMissionData_Daily(tblName);
    }
    /// <summary>
    /// Same layout as the basic loader but only nine columns are read. No UID list is kept, so
    /// daily missions can only be fetched by a UID the caller already knows.
    /// </summary>
    private bool LoadMissionData_Daily(string tblName)
    {
        UnityEngine.Object obj = Singlton<AssetBundleManager>.I.LoadTBL(tblName);
        TextAsset textAsset = obj as TextAsset;
        if (textAsset == null)
        {
            Debug.LogError(" MissionTBL_Daily LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader Reader = new StreamReader(ms, Encoding.UTF8);

        string strLine = null;

        while (!Reader.EndOfStream)
        {
            strLine = Reader.ReadLine();
            var cols = strLine.Split(new char[] { ',' }); // 한줄씩 읽어서.

            int Index = 0;
            MissionInfo tPt = new MissionInfo();

            tPt.m_UID = uint.Parse(cols[Index++]);
            tPt.m_Platform = (eMissionPlatform)(int.Parse(cols[Index++]));			// 미션 종류
            tPt.m_Title = uint.Parse(cols[Index++]);					// 미션 이름(ID)
            tPt.m_Detail = uint.Parse(cols[Index++]);				// 상세 설명(ID)
            tPt.m_ItemID = uint.Parse(cols[Index++]);				// 지급 아이템
            tPt.m_ItemCount = int.Parse(cols[Index++]);						// 아이템 개수
            tPt.m_Value = (eMissionValue)(int.Parse(cols[Index++]));		// 지급 아이템값
            tPt.m_Condition = (eMissionCondition)(int.Parse(cols[Index++]));// 지급 조건(레벨일때만 이용)
            tPt.m_Count = int.Parse(cols[Index++]);

            //--------------------------------------------------
            tPt.m_AndroidPGS = string.Empty;
            tPt.m_IosPGS = string.Empty;

            m_Daily.Add(tPt.m_UID, tPt);
        }

        Debug.LogWarning(" LoadMissionData_Daily " + tblName + " Loaded!!");

        Reader.Close();
        ms.Close();

        return true;
    }
    #endregion

    /// <summary>
    /// Returns null when the UID is not among the basic missions.
    /// </summary>
    public static MissionInfo GetMissionBasic(uint nUID)
    {
        BMissionTBL mTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL;
        MissionInfo info = null;
        mTable.m_Basic.TryGetValue(nUID, out info);

        return info;
    }

    public static List<uint> GetMissionBasicUID()
    {
        BMissionTBL mTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL;
        // Returns the table's own list rather than a copy, so a caller that modifies it changes
        // the table's order list.
        return mTable.m_BasicUID;
    }

    public static MissionInfo GetMissionDaily(uint nUID)
    {
        BMissionTBL mTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_MISSION_TBL) as BMissionTBL;
        MissionInfo info = null;

        // Leaves info null when the UID is absent from the daily map.
        mTable.m_Daily.TryGetValue(nUID, out info);

        return info;
    }
}
//--------------------------------------------------------------------------------
public class BPartsFormDefence
{
	public uint FormDefenceID;           // 몸의 배치에 따른 서로 다른 수비 모션(ePartsName).. 진형 ID
	/// <summary>
	/// Fixed at 114 slots at construction; code that fills it must stay within that length.
	/// </summary>
	public uint[] DefencemotionList = new uint[114];		// 수비 모션 ID
}
//--------------------------------------------------------------------------------
public class BPartsFormHit
{
	public uint FormHitID;	          	// 몸의 배치에 따른 서로 다른 타격 모션(ePartsName).. 진형 ID
	/// <summary>
	/// Fixed at 32 slots at construction; writes beyond that throw IndexOutOfRangeException.
	/// </summary>
	public uint[] HitmotionList = new uint[32];		// 타격 모션 ID
}
//------------------------------------------------------------------------------
