/*
 * Holds the game's in-memory state and the SQLite table handlers that persist it, grouped by
 * league, battle, match day and home run derby modes. Initialize builds the in-memory objects and
 * three handlers whose file paths IsInitialEnter checks. InitializeDB opens the local database for
 * the current game index and then creates every table, so it needs Initialize to have run first
 * because it reads m_PersonalData. CloseDB releases the manager and drops the handlers, and the
 * finalizer calls it too. AllStarTeamDataDB packs both all-star rosters into one blob on row 1,
 * using this class's SQLManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;

public class GameDataStorage
{
	public GameConfigData m_GameConfigData;
	public CertificationData m_CertificationData;
    public RalraTiaData m_RalraTiaData;
	public PersonalData m_PersonalData;
	/// <summary>
	/// Two separate TradeData instances are kept so a coach offer does not overwrite a regular
	/// offer, and the reverse.
	/// </summary>
	public TradeData m_TradeData;					//일반즉시제안
	public TradeData m_CoachTradeData;				//코치즉시제안	
    //----------------[리그 Mode 전용 Data]------------
	public MyTeamData m_MyTeamData;
	public TeamRate m_MyTeamRate;
	/// <summary>
	/// Keyed by team UID and empty after Initialize, so lookups for teams that were never added
	/// miss until entries are inserted.
	/// </summary>
	public Dictionary<byte, TeamRate> m_ExerciseTeamRate; //자신이 아닌 다른 팀의 스테이터스
	public AISimulationManager m_AILeagueSimulationManager;	    //자신이 아닌 다른 팀의 AI 시뮬
    /// <summary>
    /// Each mode (league, home run derby, battle, match day) gets its own hit record so a stored
    /// hit in one mode survives play in another.
    /// </summary>
    public InGameHitBallTempData m_InGameHitBallTempData;
    //------------[백구 대회 Data]--------------------
    public InGameHitBallTempData m_InGameHitBallTempData_HomerunDerby;

    //[배틀]
    public BattleModeData m_BattleModeData;
    public AISimulationManager m_AINetworkModeSimulationManager;
    public InGameHitBallTempData m_InGameHitBallTempData_Battle;
    //[매치데이]
    public AISimulationManager m_AIMatchDaySimulationManager;
    public InGameHitBallTempData m_InGameHitBallTempData_MatchDay;

    public double m_LeagueWeekRecorRankRemainTime;           // 남은 시간   //

	public int m_TutorialDay;
	public bool m_WebPopup;
	public int m_FixPurchaseDay;
	public int m_MailBoxWebPopupDay;
	public int m_StarPackageDay;

	/// <summary>
	/// Null until InitializeDB runs and null again after CloseDB, so every table handler below
	/// depends on InitializeDB having been called.
	/// </summary>
	public SQLManager m_SQLManager;
	public GameConfigDataDB m_GameConfigDataDB;
	public CertificationDataDB m_CertificationDataDB;
    public RalraTiaDataDB m_RalraTiaDataDB;
	public MyTeamDataDB	m_MyTeamDataDB;
	public LeagueTeamDataDB m_LeagueTeamDataDB;
	public LeagueDataDB m_LeagueDataDB;
	public LeagueScheduleDataDB m_LeagueScheduleDataDB;
	public PostSeasonScheduleDataDB m_PostSeasonScheduleDataDB;
	public MyTeamPlayerCardDataDB m_MyTeamPlayerCardDataDB;

    public OtherTeamPlayerCardDataDBManager m_OtherTeamPlayerCardDataDBManager;
    public InGameHitBallTempDataDB m_InGameHitBallTempDataDB;
    public OnLeagueGameDataDB m_OnLeagueGameDataDB;
    public OnAllStarLeagueGameDataDB m_OnAllStarGameDataDB;
    public AllStarTeamDataDB m_AllStarTeamDataDB;

    public MyHandPlayRecordTempDataDB m_MyHandPlayRecordTempDataDB;
    public MissionDataDB m_MissionDataDB;
    public TutorialDB m_TutorialDB;
    public WebPopupDB m_WebPopupDB;
    public FixPurchaseDB m_FixPurchaseDB;

    public MyGoldenballHistoryDB m_MyGoldenballHistoryDB;
    public MailBoxWebPopupDB m_MailBoxWebPopupDB;
    public StarPackageDB m_StarPackageDB;

    //[배틀]
    public BattleModeDataDB m_BattleModeDataDB;
    public OnBattleModeGameDataDB m_OnBattleModeGameDataDB;
    public InGameHitBallTempDataDB_Battle m_InGameHitBallTempDataDB_Battle;
    //[매치데이]
    public OnMatchDayGameDataDB m_OnMatchDayGameDataDB;
    public InGameHitBallTempDataDB_MatchDay m_InGameHitBallTempDataDB_MatchDay;
    //백구 대회 저장
    public OnHomerunDerbyGameDataDB m_OnHomerunDerbyGameDataDB;
    public InGameHitBallTempDataDB_HomerunDerby m_InGameHitBallTempDataDB_HomerunDerby;
    public OnLeagueGameLinupDB m_OnLeagueGameLinupDB;
    public OnMatchdayGameLinupDB m_OnMatchdayGameLinupDB;
    public OnBMPopupDB m_OnBMPopupDB;
    
    public GameDataStorage()
    {
    }
    /// <summary>
    /// The finalizer releases the database if the owner never called CloseDB; because CloseDB
    /// checks m_SQLManager for null, an explicit earlier close makes this a no-op.
    /// </summary>
    ~GameDataStorage()
    {
        CloseDB();
    }

    /// <summary>
    /// Always returns true. It replaces every in-memory object, so calling it again discards the
    /// current state, including rates added to m_ExerciseTeamRate.
    /// </summary>
    public bool Initialize ()
    {
		m_GameConfigData = new GameConfigData();
		m_CertificationData = new CertificationData();
        m_RalraTiaData = new RalraTiaData();
		m_PersonalData = new PersonalData();
		m_TradeData = new TradeData();
		m_CoachTradeData = new TradeData();
		m_MyTeamData = new MyTeamData();
		m_MyTeamRate = new TeamRate();
		m_ExerciseTeamRate = new Dictionary<byte, TeamRate>();
		m_AILeagueSimulationManager = new AISimulationManager();
        m_InGameHitBallTempData = new InGameHitBallTempData();
        m_InGameHitBallTempData_HomerunDerby = new InGameHitBallTempData();  // [백구 대회에 사용되는 타구 저장]
        //[배틀]
        m_BattleModeData = new BattleModeData();
        // BattleModeData needs its own Initialize call right after construction, before anything
        // reads it.
        m_BattleModeData.Initialize();
        m_AINetworkModeSimulationManager = new AISimulationManager();
        m_InGameHitBallTempData_Battle = new InGameHitBallTempData();
        //[매치데이]
        m_AIMatchDaySimulationManager = new AISimulationManager();
        m_InGameHitBallTempData_MatchDay = new InGameHitBallTempData();

        m_LeagueWeekRecorRankRemainTime = 0.0f;
		//----------------[리그 Mode 전용 Data 끝]---------
		//----------------[서버 저장 프로세스]-------------
		m_GameConfigDataDB = new GameConfigDataDB();
		m_CertificationDataDB = new CertificationDataDB();
		m_RalraTiaDataDB = new RalraTiaDataDB();
		//----------------[서버 저장 프로세스 끝]------------

		return true;
	}

	/// <summary>
	/// The database is chosen by m_PersonalData.m_nGameIndex, so that index must be set before this
	/// call. If SQLManager.InitializeDB fails, m_SQLManager is still assigned but no handler is
	/// created and every table field stays null.
	/// </summary>
	public void InitializeDB()
	{
        m_SQLManager = new SQLManager();
		if(m_SQLManager.InitializeDB(m_PersonalData.m_nGameIndex))
		{
			m_MyTeamDataDB = new MyTeamDataDB();
			m_LeagueTeamDataDB = new LeagueTeamDataDB();
			m_LeagueDataDB = new LeagueDataDB();
			m_LeagueScheduleDataDB = new LeagueScheduleDataDB();
			m_PostSeasonScheduleDataDB = new PostSeasonScheduleDataDB();
			m_MyTeamPlayerCardDataDB = new MyTeamPlayerCardDataDB();
			m_OtherTeamPlayerCardDataDBManager = new OtherTeamPlayerCardDataDBManager();
            m_InGameHitBallTempDataDB = new InGameHitBallTempDataDB();
            m_OnLeagueGameDataDB = new OnLeagueGameDataDB();
            m_OnAllStarGameDataDB = new OnAllStarLeagueGameDataDB();
            m_AllStarTeamDataDB = new AllStarTeamDataDB();
            m_MyHandPlayRecordTempDataDB = new MyHandPlayRecordTempDataDB();
            m_MissionDataDB = new MissionDataDB();
            m_TutorialDB = new TutorialDB();
            m_WebPopupDB = new WebPopupDB();
            m_FixPurchaseDB = new FixPurchaseDB();
            m_MyGoldenballHistoryDB = new MyGoldenballHistoryDB();
            m_MailBoxWebPopupDB = new MailBoxWebPopupDB();
            m_StarPackageDB = new StarPackageDB();

            //[배틀]
            m_BattleModeDataDB = new BattleModeDataDB();
            m_OnBattleModeGameDataDB = new OnBattleModeGameDataDB();
            m_InGameHitBallTempDataDB_Battle = new InGameHitBallTempDataDB_Battle();
            //[매치데이]
            m_OnMatchDayGameDataDB = new OnMatchDayGameDataDB();
            m_InGameHitBallTempDataDB_MatchDay = new InGameHitBallTempDataDB_MatchDay();

            //백구 대회 저장
            m_OnHomerunDerbyGameDataDB = new OnHomerunDerbyGameDataDB();
            m_InGameHitBallTempDataDB_HomerunDerby = new InGameHitBallTempDataDB_HomerunDerby();
            m_OnLeagueGameLinupDB = new OnLeagueGameLinupDB();	//[리그]
            m_OnMatchdayGameLinupDB = new OnMatchdayGameLinupDB();//[매치데이]

            m_OnBMPopupDB = new OnBMPopupDB();

            // Tables are created only after every handler object exists. Each handler is handed to
            // SQLManager.CreateDB, which can use it as the SQLInterface that supplies its own
            // table name and schema.
            m_SQLManager.CreateDB(m_MyTeamDataDB);
            m_SQLManager.CreateDB(m_LeagueTeamDataDB);
            m_SQLManager.CreateDB(m_LeagueDataDB);
            m_SQLManager.CreateDB(m_LeagueScheduleDataDB);
            m_SQLManager.CreateDB(m_PostSeasonScheduleDataDB);
            m_SQLManager.CreateDB(m_MyTeamPlayerCardDataDB);
			// This manager creates its own tables through its CreateDB, not through m_SQLManager,
			// unlike every other handler in this block.
			m_OtherTeamPlayerCardDataDBManager.CreateDB();
            m_SQLManager.CreateDB(m_InGameHitBallTempDataDB);
            m_SQLManager.CreateDB(m_OnLeagueGameDataDB);
            m_SQLManager.CreateDB(m_OnAllStarGameDataDB);
            m_SQLManager.CreateDB(m_MyHandPlayRecordTempDataDB);
            m_SQLManager.CreateDB(m_AllStarTeamDataDB);
            m_SQLManager.CreateDB(m_MissionDataDB);
            m_SQLManager.CreateDB(m_TutorialDB);
            m_SQLManager.CreateDB(m_WebPopupDB);
            m_SQLManager.CreateDB(m_FixPurchaseDB);
            m_SQLManager.CreateDB(m_MyGoldenballHistoryDB);
            m_SQLManager.CreateDB(m_MailBoxWebPopupDB);
            m_SQLManager.CreateDB(m_StarPackageDB);
            //[배틀]
            m_SQLManager.CreateDB(m_BattleModeDataDB);
            m_SQLManager.CreateDB(m_OnBattleModeGameDataDB);
            m_SQLManager.CreateDB(m_InGameHitBallTempDataDB_Battle);
            //[매치데이]
            m_SQLManager.CreateDB(m_OnMatchDayGameDataDB);
            m_SQLManager.CreateDB(m_InGameHitBallTempDataDB_MatchDay);
            //[백구 대회]
            m_SQLManager.CreateDB(m_OnHomerunDerbyGameDataDB);
            m_SQLManager.CreateDB(m_InGameHitBallTempDataDB_HomerunDerby);

            m_SQLManager.CreateDB(m_OnLeagueGameLinupDB);
            m_SQLManager.CreateDB(m_OnMatchdayGameLinupDB);

            m_SQLManager.CreateDB(m_OnBMPopupDB);
        }


	}

	/// <summary>
	/// The manager is closed before the handler fields are nulled, and only when it exists. A
	/// second call, or a call after a failed InitializeDB that never assigned it, does nothing.
	/// </summary>
	public void CloseDB()
	{
		if(m_SQLManager != null)
		{
            m_SQLManager.CloseDB();
			m_SQLManager = null;
			//----------------[리그 Mode 전용 Data]------------
			m_MyTeamDataDB = null;
			m_LeagueTeamDataDB = null;
			m_LeagueDataDB = null;
			m_LeagueScheduleDataDB = null;
			m_PostSeasonScheduleDataDB = null;
			m_MyTeamPlayerCardDataDB = null;
			m_OtherTeamPlayerCardDataDBManager = null;
            m_InGameHitBallTempDataDB = null;
            m_OnLeagueGameDataDB = null;
            m_OnAllStarGameDataDB = null;
            m_MyHandPlayRecordTempDataDB = null;

            m_AllStarTeamDataDB = null;

            m_MissionDataDB = null;
            m_TutorialDB = null;
            m_WebPopupDB = null;
            m_FixPurchaseDB = null;
            m_MyGoldenballHistoryDB = null;
            m_MailBoxWebPopupDB = null;
            //----------------[리그 Mode 전용 Data 끝)---------

            m_StarPackageDB = null;

            //[배틀]
            m_BattleModeDataDB = null;
            m_OnBattleModeGameDataDB = null;
            m_InGameHitBallTempDataDB_Battle = null;
            //[매치데이]
            m_OnMatchDayGameDataDB = null;
            m_InGameHitBallTempDataDB_MatchDay = null;
            //[백구]
            m_OnHomerunDerbyGameDataDB = null;
            m_InGameHitBallTempDataDB_HomerunDerby = null;
		}
	}
    /// <summary>
    /// Returns true only when neither database file exists. If only one of the two is present, it
    /// returns false. It needs Initialize to have built both handlers first.
    /// </summary>
    public bool IsInitialEnter()
    {
        bool _bResult_Check_GameDataDB = File.Exists(m_RalraTiaDataDB.m_FilePath);
        bool _bResult_Check_UserDataDB = File.Exists(m_CertificationDataDB.m_FilePath);

        if (_bResult_Check_GameDataDB == false && _bResult_Check_UserDataDB == false)
        {
            return true;
        }
        return false;
    }

    //------------------[팀 스테이터스]-----------------
    public void CalcExerciseTeamRate()
    {
        foreach (var _Pair in m_ExerciseTeamRate)
            Utility.CalcTeamRate(_Pair.Value.m_teamUID, _Pair.Value);
    }

    /// <summary>
    /// Returns null for a UID that has no entry, so callers must handle a missing team.
    /// </summary>
    public TeamRate GetExerciseTeamRate(byte _teamUID)
    {
        if (m_ExerciseTeamRate.ContainsKey(_teamUID) == true)
        {
            return m_ExerciseTeamRate[_teamUID];
        }
        return null;
    }

    /// <summary>
    /// Writes into the existing m_MyTeamRate object and does not replace it, so references held
    /// elsewhere see the new values.
    /// </summary>
    public void CalcMyTeamRate()
    {
        Utility.CalcMyTeamRate(m_MyTeamData.m_teamUID, m_MyTeamRate);
    }
    //------------------[팀 스테이터스 끝]--------------
    public int IsGamePlaying() //리그: +1, 배틀: +10, 매치데이: +100
    {
        int _Result = 0;

        if(LeagueManager.LeagueInfo.IsLeagueMatchPlaying())
        {
            _Result++;
        }
        if(m_AINetworkModeSimulationManager.m_IsGameOn == true)
        {
            _Result += 10;
        }

        if(m_AIMatchDaySimulationManager.m_IsGameOn == true)
        {
            _Result += 100;
        }

        return _Result;
    }

    /// <summary>
    /// Checks only the one mode that is asked for. Any GAMEMODE value other than league, battle or
    /// match day falls through to false.
    /// </summary>
    public bool IsPlayMode(GAMEMODE _input)
    {
        bool _bResult = false;
        switch (_input)
        {
            case GAMEMODE.GAMEMODE_LEAGUE:
                  if (LeagueManager.LeagueInfo.IsLeagueMatchPlaying() == true)
                     return true;
                break;
            case GAMEMODE.GAMEMODE_BATTLE:
                if (m_AINetworkModeSimulationManager.m_IsGameOn == true)
                    return true;
                break;
            case GAMEMODE.GAMEMODE_MATCHDAY:
                if (m_AIMatchDaySimulationManager.m_IsGameOn == true)
                    return true;
                break;
        }
        return _bResult;
          

    }
}

public class GameScheduleData
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}

public class RalraTiaData
{
    public string m_RalratiaID = string.Empty;
    public RalraTiaData()
    {
    }

}

/// <summary>
/// The fields start at their defaults: m_IsExist false, zero floats and a zero vector. SetData does
/// not touch m_IsExist, so callers set that flag themselves.
/// </summary>
public class InGameHitBallTempData
{
    public bool m_IsExist;
    public Vector3 m_HitPos = new Vector3();
    public float m_LHValue;
    public float m_LRValue;
    public float m_HitForce;
    public bool m_Bunt;


    public InGameHitBallTempData()
    {
    }

    public void SetData(Vector3 HitPos, float LHValue, float LRValue, float HitForce, bool Bunt)
    {
        this.m_HitPos = HitPos;
        this.m_LHValue = LHValue;
        this.m_LRValue = LRValue;
        this.m_HitForce = HitForce;
        this.m_Bunt = Bunt;

    }
}

//[-------- 올스타게임 --------]
public class AllStarTeamDataDB : SQLInterface
{
    //[DB버젼]
    public int m_Version;

    /// <summary>
    /// Caches that the row has already been read or written. While it is true, ReadData() skips the
    /// database. DeleteData clears it.
    /// </summary>
    public bool m_Read;
    public string m_TableName;

    /// <summary>
    /// Resolved once, when each instance is constructed. GlobalData must therefore already have a
    /// level manager with storage whenever this handler is created, for example during
    /// InitializeDB.
    /// </summary>
    public GameDataStorage m_GameDataStorage = GlobalData.GetLevelManager().m_GameDataStorage;
    public AllStarTeamDataDB()
    {
        m_TableName = "AllStarTeamDataDB";
    }

    public string GetTableName()
    {
        return this.m_TableName;
    }

    /// <summary>
    /// Column order here, Version and then SaveData, matches the order WriteData(SQLiteQuery, int)
    /// binds its first two values.
    /// </summary>
    public void SetSchema(out SQLSchema nSQLSchema)
    {
        nSQLSchema = new SQLSchema();
        nSQLSchema.m_TableName = this.GetTableName();
        nSQLSchema.AddColumn("Version", (int)SQLiteQuery.TYPE.INTEGER);
        nSQLSchema.AddColumn("SaveData", (int)SQLiteQuery.TYPE.BLOB);
    }

    /// <summary>
    /// Values are bound in the order version, blob, row ID. The blob starts with the AL-home flag.
    /// Then, for team 0 and then team 1, come 9 starting batters, 1 starting pitcher, 6 sub
    /// pitchers and 5 sub batters, which is 21 cards per team and 42 in total. Every number is
    /// written as a string.
    /// </summary>
    public void WriteData(SQLiteQuery qr, int nRowID)
    {
        System.IO.MemoryStream outStream = new System.IO.MemoryStream();
        System.IO.BinaryWriter writer = new System.IO.BinaryWriter(outStream);
     
        qr.Bind(m_Version);

        PlayerCard pPlayerCard;
        int i, iTypeAllNum;
        BPLAYER_CARD_TYPE eType = BPLAYER_CARD_TYPE.ePT_STARTING_BATTER;
        //[ALset, NLset]
        if (Singlton<AllStarManager>.I.bALHome == true)
        {
            // The flag is written as the text "1" or "0", and ReadData parses it back with
            // uint.Parse.
            writer.Write("1");
        }
        else
        {
            writer.Write("0");
        }


        // The teamType value 0 or 1 is cast to TEAM_TYPE. Changing the loop bounds or the per-type
        // counts below changes the blob layout and breaks reading of rows saved with the old
        // layout.
        for (int teamType = 0; teamType < 2; ++teamType)
        {
            for (int Type = 0; Type < 4; ++Type)
            {

                if (Type == 0)
                {
                    eType = BPLAYER_CARD_TYPE.ePT_STARTING_BATTER;
                    iTypeAllNum = 9;
                }
                else if (Type == 1)
                {
                    eType = BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER;
                    iTypeAllNum = 1;
                }
                else if (Type == 2)
                {
                    eType = BPLAYER_CARD_TYPE.ePT_SUB_PITCHER;
                    iTypeAllNum = 6;
                }
                else
                {
                    eType = BPLAYER_CARD_TYPE.ePT_SUB_BATTER;
                    iTypeAllNum = 5;
                }

                // For each card, the fields are written in this order: 10 scalar values, then the
                // add-status entries, then 42 record indexes, each with a total, month and today
                // value. With 5 add-status entries that is 10 + 5 + 126 = 141 strings per card.
                for (i = 0; i < iTypeAllNum; ++i)
                {
                    // The value returned here is used without a null check, so all 42 slots must
                    // hold a card when saving.
                    pPlayerCard = AllStarManager.GetPlayerCard(((TEAM_TYPE)teamType), eType, i);
                    writer.Write(pPlayerCard.GetUniqueID().ToString());
                    writer.Write(pPlayerCard.GetCardID().ToString());
                    writer.Write(pPlayerCard.GetTeamID().ToString());
                    writer.Write(pPlayerCard.GetCurrGameDefensePosition().ToString());
                    writer.Write(pPlayerCard.GetBattingOrder().ToString());

                    writer.Write(pPlayerCard.GetCurrentLeagueStamina().ToString());
                    writer.Write(pPlayerCard.GetCurrentLeagueBeforeStamina().ToString());
                    writer.Write(pPlayerCard.GetCondition().ToString());
                    writer.Write(pPlayerCard.GetBeforeCondition().ToString());
                    writer.Write(pPlayerCard.GetCurrentExp().ToString());

                    //[스텟]
                    int[] iAddStatus = pPlayerCard.GetAddStatus(pPlayerCard.IsPitcher());
                    for (int j = 0; j < iAddStatus.Length; ++j)
                    {
                        writer.Write(iAddStatus[j].ToString());
                    }
                    for (uint j = 0; j < 42; ++j)
                    {
                        writer.Write(pPlayerCard.GetTotalRecordValue((PLAYERCARD_RECORD)j).ToString());
                        writer.Write(pPlayerCard.GetMonthRecordValue((PLAYERCARD_RECORD)j).ToString());
                        writer.Write(pPlayerCard.GetTodayRecordValue((PLAYERCARD_RECORD)j).ToString());
                    }
                }
            }
        }
        // The stream's bytes are copied out with ToArray while the writer is still open. The
        // stream and writer are closed only after binding.
        qr.Bind(outStream.ToArray());
        qr.Bind(nRowID);

        outStream.Close();
        writer.Close();
        outStream = null;
        writer = null;
    }

    /// <summary>
    /// Reads the blob back in the same order WriteData(SQLiteQuery, int) wrote it, setting values
    /// on the cards already held by AllStarManager. The AL-home flag is restored first because it
    /// comes first in the blob.
    /// </summary>
    public void ReadData(SQLiteQuery qr)
    {

        //[DB버젼]
        int version = qr.GetInteger("Version");
        byte[] arrayData = qr.GetBlob("SaveData");

        System.IO.MemoryStream inStream = new System.IO.MemoryStream(arrayData);
        inStream.Seek(0, SeekOrigin.Begin);
        System.IO.BinaryReader reader = new System.IO.BinaryReader(inStream);

        int iTypeAllNum;
        BPLAYER_CARD_TYPE eType = BPLAYER_CARD_TYPE.ePT_STARTING_BATTER;

        //[ALset, NLset]
        if(uint.Parse(reader.ReadString()) == 1)
        {
            Singlton<AllStarManager>.I.bALHome = true;
        }
        else
        {
            Singlton<AllStarManager>.I.bALHome = false;
        }

        for (int teamType = 0; teamType < 2; ++teamType)
        {
            for (int Type = 0; Type < 4; ++Type)
            {
                PlayerCard pPlayerCard;

                // One base-info object is reused for every card of a type. It is re-initialized
                // from each card ID before its pitcher check is used.
                BPlayerCardBaseInfo pBaseInfo = new BPlayerCardBaseInfo();

                if (Type == 0)
                {
                    eType = BPLAYER_CARD_TYPE.ePT_STARTING_BATTER;
                    iTypeAllNum = 9;
                }
                else if (Type == 1)
                {
                    eType = BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER;
                    iTypeAllNum = 1;
                }
                else if (Type == 2)
                {
                    eType = BPLAYER_CARD_TYPE.ePT_SUB_PITCHER;
                    iTypeAllNum = 6;
                }
                else
                {
                    eType = BPLAYER_CARD_TYPE.ePT_SUB_BATTER;
                    iTypeAllNum = 5;
                }

                for (int i = 0; i < iTypeAllNum; ++i)
                {
                    pPlayerCard = AllStarManager.GetPlayerCard((TEAM_TYPE)teamType, eType, i);
                    if (pPlayerCard == null)
                    {
                        // When a slot has no card, a new PlayerCard still takes this record's
                        // strings. That keeps the reader's position in step, so the cards after it
                        // parse from the right offsets.
                        pPlayerCard = new PlayerCard();
                    }

                    pPlayerCard.SetUniqueID(uint.Parse(reader.ReadString()));
                    pPlayerCard.SetCardID(uint.Parse(reader.ReadString()));
                    pPlayerCard.SetTeamID(byte.Parse(reader.ReadString()));
                    pPlayerCard.SetCurrGameDefensePosition(int.Parse(reader.ReadString()));
                    pPlayerCard.SetBattingOrder(int.Parse(reader.ReadString()));

                    pPlayerCard.SetLeagueStamina(float.Parse(reader.ReadString()));
                    pPlayerCard.SetLeagueBeforeStamina(float.Parse(reader.ReadString()));
                    pPlayerCard.SetCondition(int.Parse(reader.ReadString()));
                    pPlayerCard.SetBeforeCondition(int.Parse(reader.ReadString()));
                    pPlayerCard.SetCurrentExp(float.Parse(reader.ReadString()));

                    // The pitcher check must come from the card ID that was just read, so this
                    // call has to follow SetCardID.
                    pBaseInfo.initialize(pPlayerCard.GetCardID());

                    // Stats //
                    int[] iAddStatus = new int[5];
                    for (int j = 0; j < 5; ++j)
                    {
                        iAddStatus[j] = int.Parse(reader.ReadString());
                    }
                    pPlayerCard.SetAddStatus(pBaseInfo.IsPitcher(), iAddStatus);		

                    for (uint j = 0; j < 42; ++j)
                    {
                        pPlayerCard.SetTotalRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        pPlayerCard.SetMonthRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()));
                        // The extra false argument is passed only for today's values, not for the
                        // total or month values.
                        pPlayerCard.SetTodayRecordValue((PLAYERCARD_RECORD)j, int.Parse(reader.ReadString()),false);
                    }
                }
            }
        }
        inStream.Close();
        reader.Close();
        inStream = null;
        reader = null;
    }


    /// <summary>
    /// While the tutorial is active it reports success without writing anything. A successful
    /// update of row 1 also sets m_Read, so a later ReadData() skips reloading what is already in
    /// memory.
    /// </summary>
    public bool WriteData()
    {
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
            return true;
        }
        bool bResult = true;
        if (false == m_GameDataStorage.m_SQLManager.UpdateDB(this, 1))
        {
            bResult = false;

            Debug.LogError(m_TableName + " :: WriteData Errer Table" + GetTableName());
        }
        else
        {
            m_Read = true;
        }
        return bResult;
    }

    /// <summary>
    /// Returns true without touching the database when the tutorial is active or the data is
    /// already cached. Only a successful ReadDB on row 1 sets the cache flag.
    /// </summary>
    public bool ReadData()
    {
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
            return true;
        }
        if (m_Read == true)
        {
            return true;
        }
        bool bResult = true;
        if (false == m_GameDataStorage.m_SQLManager.ReadDB(this, 1))
        {
            bResult = false;
        }
        else
        {
            m_Read = true;
        }
        return bResult;
    }

    /// <summary>
    /// The cache flag is cleared before the delete is tried, so even when DeleteDB fails, the next
    /// ReadData() goes back to the database.
    /// </summary>
    public bool DeleteData()
    {
        if (Singlton<TutoManager>.I.GetActive() == true)
        {
            return true;
        }
        bool bResult = true;
        m_Read = false;
        if (false == m_GameDataStorage.m_SQLManager.DeleteDB(this, 1))
        {
            bResult = false;
        }
        return bResult;
    }
}
