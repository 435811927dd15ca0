/*
 * Holds one day's match against a computer-controlled team in a single shared instance and scores
 * that match from simulated results. SetMatchDayTeam takes the day's opponent, venue, rank, best
 * score and best records, and decides from the home side's league whether a designated hitter is
 * used. When a stored game is running and the day, replay count or user's team changed, it clears
 * the saved simulation data; when no game is running, it rebuilds the AI roster through
 * CaculateAITeam. During play CaculateCurrentGamePoint adds per-event points to a running total.
 * After the game CaculateGameRecord sums each side's counts, GetPoint weights them, and
 * SetTotalPoint keeps the best result.
 */
using UnityEngine;

public class MatchDayManager : Singlton<MatchDayManager>
{
    /// <summary>
    /// Opponent team index. It selects rows in the match-day team tables and is cast to byte as the
    /// team ID of every AI card.
    /// </summary>
    public int AITeam;
    /// <summary>
    /// True when the user's team plays away. SetMyHomeGround receives its negation, and
    /// CaculateGameRecord uses it to decide which simulation team belongs to the user.
    /// </summary>
    public bool bAway;
    /// <summary>
    /// False only when the home side's league is NL. It chooses between the DH and non-DH lineup
    /// tables, and sets the number of AI sub batters built (5 with DH, 6 without).
    /// </summary>
    public bool bDH;

    public MAtchDay_TeamInfo AITeamInfo;
    /// <summary>
    /// Copied from the player-kind row chosen by the opponent and the user's average team rate.
    /// </summary>
    public int AIteamRate;

    /// <summary>
    /// AI roster slots. The sizes 9, 5, 6 and 6 match the loop counts in CaculateAITeam. Elements
    /// start null and are created the first time a slot is filled.
    /// </summary>
    public PlayerCard[] m_StartingBatterList = new PlayerCard[9];
    public PlayerCard[] m_StartingPitcherList = new PlayerCard[5];
    public PlayerCard[] m_SubBatterList = new PlayerCard[6];
    public PlayerCard[] m_SubPitcherList = new PlayerCard[6];

    public StaffCard m_StaffCard = new StaffCard();

    /// <summary>
    /// Replay count of the current day. SetMatchDayTeam compares it to detect a new match, and
    /// SetTotalPoint always replaces the best score while it is zero or below.
    /// </summary>
    public int RematchCount;

    public int m_OtherTeamRate;
    public int m_OtherStaffID;

    /// <summary>
    /// Filled with default data only once, by InitOtherTeam.
    /// </summary>
    public MyTeamPlayerCardManager m_OtherTeamLineUp = new MyTeamPlayerCardManager();

    public int rank;
    public byte RecordAITeamRate;
    /// <summary>
    /// Rotation index for the AI starting pitcher. It indexes the starting-pitcher arrays of the
    /// team tables and, without DH, picks the pitcher who bats ninth.
    /// </summary>
    public int rot;

    public string DayString;

    /// <summary>
    /// Total of the most recent game; stays -1000 until SetTotalPoint runs.
    /// </summary>
    public int CurrentPoint = -1000;

    public string OtherTeamName;

    public int OtherPoint;

    public int OtherRank;
    public byte OtherTeamUID;

    /// <summary>
    /// Per-record counts indexed by MATCHDAYRECORD. The 10 entries match the ten cases of
    /// GetMatchdayRecordString and the 10-step copy loops. The Top arrays hold the records behind
    /// the best score.
    /// </summary>
    public int[] MyteamRecord = new int[10];
    public int[] OtherteamRecord = new int[10];
    public int[] MyteamTopRecord = new int[10];
    public int[] OtherteamTopRecord = new int[10];

    /// <summary>
    /// Running sum that CaculateCurrentGamePoint adds to. This class only adds to it and never
    /// resets it.
    /// </summary>
    public int nCurrentGamePoint;

    /// <summary>
    /// Best total so far. SetMatchDayTeam overwrites it from the caller's value, and SetTotalPoint
    /// raises it.
    /// </summary>
    public int point = -1000;

    public bool bIsLoaded;

    /// <summary>
    /// The -1 defaults never equal a real date, so the first SetMatchDayTeam call with a running
    /// game is treated as a new match.
    /// </summary>
    public int m_Year = -1;
    public int m_Month = -1;
    public int m_Day = -1;

    public byte m_MyTeamUID = 0;

    public int nOrder;

    public int[] nDummyCard = new int[4];
    public int[] nDummyCardTraningPoint = new int[4];

    /// <summary>
    /// Loads default lineup data with argument 1 and marks the manager loaded, so later calls do
    /// nothing.
    /// </summary>
    public static void InitOtherTeam()
    {
        if (Singlton<MatchDayManager>.I.m_OtherTeamLineUp.IsLoaded() == false)
        {
            Singlton<MatchDayManager>.I.m_OtherTeamLineUp.SetDefaultMyTeamData(1);
            Singlton<MatchDayManager>.I.m_OtherTeamLineUp.EndLoaded();
        }
    }

    /// <summary>
    /// Stores the day's opponent, venue, rank, best point and best records, picks DH or not, and
    /// resets or builds the AI side. The date, replay count and user's team are stored at the end,
    /// so the change test compares against the previous call's values.
    /// </summary>
    public static void SetMatchDayTeam(int year, int month, int day, int type, int EnemyTeam, bool IsAway, int rank, int point, byte enemyTeamRate, short[] mytemareocrd, short[] enemytemarecord, short sPlaycount)
    {
        // Text order is month/day/year.
        Singlton<MatchDayManager>.I.DayString = month.ToString() + "/" + day.ToString() + "/" + year.ToString();
        Singlton<MatchDayManager>.I.AITeam = EnemyTeam;
        Singlton<MatchDayManager>.I.bAway = IsAway;

        // The league of the hosting team decides DH: when the user is away the opponent hosts,
        // otherwise the user's own team does.
        TEAM_LEAGUE teamkind;
        if (IsAway == true)
            teamkind = Utility.GetLeague((byte)EnemyTeam);
        else
            teamkind = Utility.GetLeague(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID);

        // NL games use no designated hitter; any other league value turns it on.
        if (teamkind == TEAM_LEAGUE.NL)
            Singlton<MatchDayManager>.I.bDH = false;
        else Singlton<MatchDayManager>.I.bDH = true;

        Singlton<MatchDayManager>.I.rank = rank;
        Singlton<MatchDayManager>.I.point = point;
        Singlton<MatchDayManager>.I.RecordAITeamRate = enemyTeamRate;
        // Copies exactly 10 entries, so both record arrays passed in need at least 10 elements or
        // indexing throws. Each short widens to int.
        for (int i = 0; i < 10; ++i)
        {
            Singlton<MatchDayManager>.I.MyteamTopRecord[i] = mytemareocrd[i];
            Singlton<MatchDayManager>.I.OtherteamTopRecord[i] = enemytemarecord[i];
        }

        GlobalData.SetMyHomeGround(!Singlton<MatchDayManager>.I.bAway);

        // A running saved game that differs in date, replay count or user's team belongs to
        // another match. Its simulation state and the three stored match-day tables are therefore
        // cleared.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn == true)
        {
            if (year != Singlton<MatchDayManager>.I.m_Year || month != Singlton<MatchDayManager>.I.m_Month || day != Singlton<MatchDayManager>.I.m_Day ||
                sPlaycount != Singlton<MatchDayManager>.I.RematchCount || Singlton<MatchDayManager>.I.m_MyTeamUID != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
            {
                // 데이타 초기화.
                GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.Init();
                GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchDayGameDataDB.DeleteData();
                GlobalData.GetLevelManager().m_GameDataStorage.m_OnMatchdayGameLinupDB.DeleteData();
                GlobalData.GetLevelManager().m_GameDataStorage.m_InGameHitBallTempDataDB_MatchDay.DeleteData();
            }
        }

        // The flag is read again after the possible Init above. The AI roster is rebuilt only when
        // no game is on, so a game in progress keeps its lineup.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_IsGameOn == false)
            CaculateAITeam();

        // Recorded after the checks so the next call can detect a change.
        Singlton<MatchDayManager>.I.m_MyTeamUID = GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID;
        Singlton<MatchDayManager>.I.m_Year = year;
        Singlton<MatchDayManager>.I.m_Month = month;
        Singlton<MatchDayManager>.I.m_Day = day;
        Singlton<MatchDayManager>.I.RematchCount = sPlaycount;
    }

    /// <summary>
    /// Chooses a new rotation index and reloads the team info and rate for it. Without DH it also
    /// puts that rotation's starting pitcher into batting slot 8, the ninth hitter, as
    /// CaculateAITeam does. This needs slot 8 to already hold a PlayerCard, which CaculateAITeam
    /// creates.
    /// </summary>
    static void SetRandomStartPitcher()
    {
        Singlton<MatchDayManager>.I.rot = NGUITools.RandomRange(0, 4);
        Singlton<MatchDayManager>.I.AITeamInfo = MatchDay_TeamTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam);
        // The player-kind row depends on the opponent and on the user's average team rate
        // truncated to int. Its per-slot values are the card kinds passed to GetCard.
        MatchDay_PlayerKindInfo playerkind = MatchDay_PlayerKindTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam, (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());
        Singlton<MatchDayManager>.I.AIteamRate = playerkind.AiTeamRate;

        // Only the card and player IDs of slot 8 change here; its position, order and records stay
        // as CaculateAITeam left them.
        BPlayerCard card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingPitcher[Singlton<MatchDayManager>.I.rot], (PLAYERCARD_KIND)playerkind.m_StartingPitcher[Singlton<MatchDayManager>.I.rot]);
        if (Singlton<MatchDayManager>.I.bDH == false)
        {
            Singlton<MatchDayManager>.I.m_StartingBatterList[8].SetCardID(card.m_UID);
            Singlton<MatchDayManager>.I.m_StartingBatterList[8].SetPlayerID(card.m_PlayerUID);
        }
    }

    /// <summary>
    /// Picks the AI rotation first, clears today's records on the user's cards, and then resets
    /// every equipped batter and pitcher. Each card gets stamina and max stamina equal to its
    /// common strength (cast to int) and a fresh random condition.
    /// </summary>
    public static void InitTeam()
    {
        SetRandomStartPitcher();
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.MyteamCardPlayerDataClearTodayRecord();
        PlayerCard[] outdata;
        BPlayerCardBaseInfo cardinfo;
        // The batter list is fetched with the DH batter type, so the DH slot is reset as well.
        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out outdata, BATTER_TYPE.DH);
        for (int i = 0; i < outdata.Length; ++i)
        {
            // A new base-info object is built per card because initialize loads the data for one
            // card ID.
            cardinfo = new BPlayerCardBaseInfo();
            cardinfo.initialize(outdata[i].GetCardID());

			outdata[i].SetStamina((int)(cardinfo.GetCommonStrength()));
            outdata[i].SetMaxStamina((int)(cardinfo.GetCommonStrength()));
            outdata[i].SetExCondition(cardinfo.GetRandomCondition());
        }

        GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out outdata);
        for (int i = 0; i < outdata.Length; ++i)
        {
            cardinfo = new BPlayerCardBaseInfo();
            cardinfo.initialize(outdata[i].GetCardID());

			outdata[i].SetStamina((int)(cardinfo.GetCommonStrength()));
            outdata[i].SetMaxStamina((int)(cardinfo.GetCommonStrength()));
            outdata[i].SetExCondition(cardinfo.GetRandomCondition());
        }
    }

    /// <summary>
    /// Table rows are numbered one above the enum value. The result is user count × MyteamPoint
    /// plus opponent count × OtherTeamPoint. For example, 3 user home runs and 1 opponent home run
    /// with weights 10 and -5 give 30 − 5 = 25.
    /// </summary>
    public static int GetPoint(MATCHDAYRECORD etype)
    {
        MatchDay_RecordPointInfo pointinfo = MatchDayRecordPointTBL.GetRecordPointInfo((int)etype + 1);

        int mypoint = Singlton<MatchDayManager>.I.MyteamRecord[(int)etype] * pointinfo.MyteamPoint;

        int otherpoint = Singlton<MatchDayManager>.I.OtherteamRecord[(int)etype] * pointinfo.OtherTeamPoint;

        return mypoint + otherpoint;
    }

    /// <summary>
    /// Returns the signed point text for one event and gives the record's display name through
    /// typename. It decides whose event it was: the user bats in the bottom half at home and in the
    /// top half away. Strikeouts and walks use the opposite rule to every other record type.
    /// Example: user at home, top half, a hit counts as OtherTeamPoint, but a strikeout counts as
    /// MyteamPoint.
    /// </summary>
    public static string CaculateCurrentGamePoint(MATCHDAYRECORD etype, out string typename, out int point, INNING_TYPE eInningType)
    {
        MatchDay_RecordPointInfo pointinfo = MatchDayRecordPointTBL.GetRecordPointInfo((int)etype + 1);
        point = 0;
        typename = BCommonStringTBL.GetStringG(pointinfo.Name);
        if (GlobalData.IsMyHomeGround() == true)
        {
            if (etype == MATCHDAYRECORD.STRIKEOUT || etype == MATCHDAYRECORD.BASEONBALL)
            {
                if (eInningType == INNING_TYPE.eIT_TOP)
                    point = pointinfo.MyteamPoint;
                else point = pointinfo.OtherTeamPoint;
            }
            else
            {
                if (eInningType == INNING_TYPE.eIT_TOP)
                    point = pointinfo.OtherTeamPoint;
                else point = pointinfo.MyteamPoint;
            }

        }
        else
        {
            if (etype == MATCHDAYRECORD.STRIKEOUT || etype == MATCHDAYRECORD.BASEONBALL)
            {
                if (eInningType == INNING_TYPE.eIT_TOP)
                    point = pointinfo.OtherTeamPoint;
                else point = pointinfo.MyteamPoint;
            }
            else
            {
                if (eInningType == INNING_TYPE.eIT_TOP)
                    point = pointinfo.MyteamPoint;
                else point = pointinfo.OtherTeamPoint;

            }
        }

        // Added before formatting, so the running total includes this event even if the caller
        // ignores the text.
        Singlton<MatchDayManager>.I.nCurrentGamePoint += point;

        // Positive values get a leading plus; zero and negatives use default formatting, for
        // example 5 → "+5", 0 → "0", -3 → "-3".
        if (point > 0)
        {
            return "+" + point;
        }

        return point.ToString();
    }

    /// <summary>
    /// Uses the inning half the match-day simulator is currently in.
    /// </summary>
    public static string CaculateCurrentGamePoint(MATCHDAYRECORD etype, out string typename, out int point)
    {
        return CaculateCurrentGamePoint(etype, out typename, out point, GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager.m_InningType);
    }

    /// <summary>
    /// Always stores the latest total. It replaces the best point and copies the current records
    /// into the top records only when the new total is strictly higher, or when RematchCount is
    /// zero or below. Example: best 120 and new 100 keeps 120 at RematchCount 2, but becomes 100 at
    /// RematchCount 0. An equal total does not replace the best.
    /// </summary>
    public static void SetTotalPoint(int point)
    {
        Singlton<MatchDayManager>.I.CurrentPoint = point;

        if (point > Singlton<MatchDayManager>.I.point || Singlton<MatchDayManager>.I.RematchCount <= 0)
        {
            Singlton<MatchDayManager>.I.point = point;
            for (int i = 0; i < 10; ++i)
            {
                Singlton<MatchDayManager>.I.MyteamTopRecord[i] = Singlton<MatchDayManager>.I.MyteamRecord[i];
                Singlton<MatchDayManager>.I.OtherteamTopRecord[i] = Singlton<MatchDayManager>.I.OtherteamRecord[i];
            }
        }
    }

    /// <summary>
    /// Reads the finished simulation and fills all ten entries of both record arrays. bAway maps
    /// the home and away simulation slots to the user and the opponent. Each team's batting and
    /// pitching totals come from its own players, so a side's STRIKEOUT entry counts strikeouts
    /// thrown by its pitchers.
    /// </summary>
    public static void CaculateGameRecord()
    {
        AISimulationManager aimgr = GlobalData.GetLevelManager().m_GameDataStorage.m_AIMatchDaySimulationManager;
        AISimulationTeam myteam = null;
        AISimulationTeam aiteam = null;

        if (Singlton<MatchDayManager>.I.bAway == true)
        {
            myteam = aimgr.m_Team[(int)TEAM_TYPE.eTM_AWAY];
            aiteam = aimgr.m_Team[(int)TEAM_TYPE.eTM_HOME];
        }
        else
        {
            myteam = aimgr.m_Team[(int)TEAM_TYPE.eTM_HOME];
            aiteam = aimgr.m_Team[(int)TEAM_TYPE.eTM_AWAY];
        }

        // Score comes straight from the team total; every other entry is summed over players.
        Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.SCORE] = (int)myteam.m_Score;
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.HIT1, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HIT1]);
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.HIT2, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HIT2]);
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.HIT3, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HIT3]);
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.HOMERUN, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.HOMERUN]);
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.P_STRIKEOUTS, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.STRIKEOUT]);
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.STEAL_SUCCESS, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.STEAL]);
        // Reset to zero because walks are built from two separate additions below.
        Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.BASEONBALL] = 0;
        int data;
        // Walks combine the P_BALLS and P_HITBYPITCH totals, so a hit batter also counts as a walk
        // here.
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.P_BALLS, out data);
        Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.P_HITBYPITCH, out data);
        Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.CG, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.PITCHCOMPLETE]);
        CaculateTotalRecord(myteam, PLAYERCARD_RECORD.SHO, out Singlton<MatchDayManager>.I.MyteamRecord[(int)MATCHDAYRECORD.SHUTOUT]);

        Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.SCORE] = (int)aiteam.m_Score;
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.HIT1, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HIT1]);
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.HIT2, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HIT2]);
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.HIT3, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HIT3]);
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.HOMERUN, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.HOMERUN]);
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.P_STRIKEOUTS, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.STRIKEOUT]);
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.STEAL_SUCCESS, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.STEAL]);
        Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.BASEONBALL] = 0;
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.P_BALLS, out data);
        Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.P_HITBYPITCH, out data);
        Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.BASEONBALL] += data;
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.CG, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.PITCHCOMPLETE]);
        CaculateTotalRecord(aiteam, PLAYERCARD_RECORD.SHO, out Singlton<MatchDayManager>.I.OtherteamRecord[(int)MATCHDAYRECORD.SHUTOUT]);
    }

    /// <summary>
    /// Sums one record type for a team. Starting-lineup players who are pitchers are skipped, so
    /// pitcher values come only from m_Pitcher and m_PitcherSub. Sub batters are counted only when
    /// their base info exists, they are not pitchers and their card ID is above zero. Pitcher subs
    /// are added without checks, so each must have valid card info.
    /// </summary>
    static void CaculateTotalRecord(AISimulationTeam team, PLAYERCARD_RECORD eType, out int data)
    {
        data = 0;

        for (int i = 0; i < team.m_BatterLineup.Length; ++i)
        {
            if (team.m_BatterLineup[i].GetPlayerCardBaseInfo().IsPitcher() == false)
                data += team.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(eType);
        }

        for (int i = 0; i < team.m_BatterSub.Length; ++i)
        {
            if (team.m_BatterSub[i].GetPlayerCardBaseInfo() != null)
            {
                if (team.m_BatterSub[i].GetPlayerCardBaseInfo().IsPitcher() == false && team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0)
                    data += team.m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(eType);
            }
        }

        data += team.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(eType);
        for (int i = 0; i < team.m_PitcherSub.Length; ++i)
        {
            data += team.m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(eType);
        }
    }

    /// <summary>
    /// Card UID 0 clears and returns the shared m_StaffCard, so every caller gets that same
    /// instance. Any other UID logs an error and returns a new, unfilled StaffCard.
    /// </summary>
    public static StaffCard CreateAITeamStaff_Saved(uint nInputCardUID)
    {
        StaffCard tResult = new StaffCard();

        if (nInputCardUID == 0)
        {
            Singlton<MatchDayManager>.I.m_StaffCard.Clear();
            return Singlton<MatchDayManager>.I.m_StaffCard;
        }
        else
        {
            Debug.LogError("추가 개발이 필요하다면!");
        }

        return tResult;
    }

    /// <summary>
    /// Restores one saved AI card into the matching roster array, reusing or creating the slot
    /// object. It returns null when the card ID is not in the table or the type is not one of the
    /// four handled. The slot must fit the array size (9, 6, 5 or 6), or indexing throws.
    /// </summary>
    public static PlayerCard CreateAITeamPlayer_Saved(uint CardID, BPLAYER_CARD_TYPE type, int slot)
    {
        BPlayerCard card = BPlayerCardTBL.GetCard(CardID);
        if (card != null)
        {
            switch (type)
            {
                case BPLAYER_CARD_TYPE.ePT_STARTING_BATTER:
                    {
                        if (Singlton<MatchDayManager>.I.m_StartingBatterList[slot] == null)
                            Singlton<MatchDayManager>.I.m_StartingBatterList[slot] = new PlayerCard();

                        Singlton<MatchDayManager>.I.m_StartingBatterList[slot].Clear();
                        Singlton<MatchDayManager>.I.m_StartingBatterList[slot].SetCardID(card.m_UID);
                        Singlton<MatchDayManager>.I.m_StartingBatterList[slot].SetPlayerID(card.m_PlayerUID);
                        // Batting order is one-based: slot 0 bats first.
                        Singlton<MatchDayManager>.I.m_StartingBatterList[slot].SetBattingOrder(slot + 1);
                        Singlton<MatchDayManager>.I.m_StartingBatterList[slot].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
                        return Singlton<MatchDayManager>.I.m_StartingBatterList[slot];

                    }
                case BPLAYER_CARD_TYPE.ePT_SUB_BATTER:
                    {
                        if (Singlton<MatchDayManager>.I.m_SubBatterList[slot] == null)
                            Singlton<MatchDayManager>.I.m_SubBatterList[slot] = new PlayerCard();

                        Singlton<MatchDayManager>.I.m_SubBatterList[slot].Clear();
                        Singlton<MatchDayManager>.I.m_SubBatterList[slot].SetCardID(card.m_UID);
                        Singlton<MatchDayManager>.I.m_SubBatterList[slot].SetPlayerID(card.m_PlayerUID);
                        // Defense position codes 100, 1 and 101 are the same ones CaculateAITeam
                        // gives sub batters, starting pitchers and sub pitchers.
                        Singlton<MatchDayManager>.I.m_SubBatterList[slot].SetDefensePosition(100);
                        Singlton<MatchDayManager>.I.m_SubBatterList[slot].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);

                        return Singlton<MatchDayManager>.I.m_SubBatterList[slot];
                    }
                case BPLAYER_CARD_TYPE.ePT_STARTING_PITCHER:
                    {
                        if (Singlton<MatchDayManager>.I.m_StartingPitcherList[slot] == null)
                            Singlton<MatchDayManager>.I.m_StartingPitcherList[slot] = new PlayerCard();

                        Singlton<MatchDayManager>.I.m_StartingPitcherList[slot].Clear();
                        Singlton<MatchDayManager>.I.m_StartingPitcherList[slot].SetCardID(card.m_UID);
                        Singlton<MatchDayManager>.I.m_StartingPitcherList[slot].SetPlayerID(card.m_PlayerUID);
                        Singlton<MatchDayManager>.I.m_StartingPitcherList[slot].SetDefensePosition(1);
                        Singlton<MatchDayManager>.I.m_StartingPitcherList[slot].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);

                        return Singlton<MatchDayManager>.I.m_StartingPitcherList[slot];
                    }
                case BPLAYER_CARD_TYPE.ePT_SUB_PITCHER:
                    {
                        if (Singlton<MatchDayManager>.I.m_SubPitcherList[slot] == null)
                            Singlton<MatchDayManager>.I.m_SubPitcherList[slot] = new PlayerCard();

                        Singlton<MatchDayManager>.I.m_SubPitcherList[slot].Clear();
                        Singlton<MatchDayManager>.I.m_SubPitcherList[slot].SetCardID(card.m_UID);
                        Singlton<MatchDayManager>.I.m_SubPitcherList[slot].SetPlayerID(card.m_PlayerUID);
                        Singlton<MatchDayManager>.I.m_SubPitcherList[slot].SetDefensePosition(101);
                        Singlton<MatchDayManager>.I.m_SubPitcherList[slot].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);

                        return Singlton<MatchDayManager>.I.m_SubPitcherList[slot];
                    }
            }
        }
        return null;
    }

    /// <summary>
    /// Builds the whole AI roster from the opponent's team row and the player-kind row chosen by
    /// the user's average rate. The order is starting pitchers, starting batters, sub batters, then
    /// sub pitchers. Each card is cleared, given IDs, a position and the team ID, and rolls a
    /// random condition from its base info.
    /// </summary>
    public static void CaculateAITeam()
    {
        Singlton<MatchDayManager>.I.AITeamInfo = MatchDay_TeamTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam);
        MatchDay_PlayerKindInfo playerkind = MatchDay_PlayerKindTBL.GetMatchDayTeam(Singlton<MatchDayManager>.I.AITeam, (int)GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamRate.GetAvg());
        Singlton<MatchDayManager>.I.AIteamRate = playerkind.AiTeamRate;

        for (int i = 0; i < 5; ++i)
        {
            if (Singlton<MatchDayManager>.I.m_StartingPitcherList[i] == null)
                Singlton<MatchDayManager>.I.m_StartingPitcherList[i] = new PlayerCard();

            // Each lookup pairs a table card ID with the card kind at the same index of the
            // player-kind row.
            BPlayerCard card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingPitcher[i], (PLAYERCARD_KIND)playerkind.m_StartingPitcher[i]);
            Singlton<MatchDayManager>.I.m_StartingPitcherList[i].Clear();
            Singlton<MatchDayManager>.I.m_StartingPitcherList[i].ClearRecord();
            Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetCardID(card.m_UID);
            Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetPlayerID(card.m_PlayerUID);
            Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetDefensePosition(1);
            Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
            BPlayerCardBaseInfo cardinfo = new BPlayerCardBaseInfo();
            cardinfo.initialize(card.m_UID);

			Singlton<MatchDayManager>.I.m_StartingPitcherList[i].SetExCondition(cardinfo.GetRandomCondition());
        }

        // With DH all nine hitters and positions come from the DH tables. Without DH, slots 0–7
        // use the non-DH tables and slot 8 is the starting pitcher at index rot, so rot must be
        // set first.
        for (int i = 0; i < 9; ++i)
        {
            BPlayerCard card;
            if (Singlton<MatchDayManager>.I.bDH == true)
                card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingBatterLineUp[i], (PLAYERCARD_KIND)playerkind.m_StartingBatterLineUp[i]);
            else
            {
                if (i == 8)
                {
                    card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_StartingPitcher[Singlton<MatchDayManager>.I.rot], (PLAYERCARD_KIND)playerkind.m_StartingPitcher[Singlton<MatchDayManager>.I.rot]);
                }
                else card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_NDHStartingBatterLineUp[i], (PLAYERCARD_KIND)playerkind.m_NDHStartingBatterLineUp[i]);
            }

            if (Singlton<MatchDayManager>.I.m_StartingBatterList[i] == null)
                Singlton<MatchDayManager>.I.m_StartingBatterList[i] = new PlayerCard();

            Singlton<MatchDayManager>.I.m_StartingBatterList[i].Clear();
            Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetCardID(card.m_UID);
            Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetPlayerID(card.m_PlayerUID);
            Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetBattingOrder(i + 1);
            // Records are cleared after the IDs are set.
            Singlton<MatchDayManager>.I.m_StartingBatterList[i].ClearRecord();

			BPlayerCardBaseInfo cardinfo = new BPlayerCardBaseInfo();
            cardinfo.initialize(card.m_UID);
            Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetExCondition(cardinfo.GetRandomCondition());
			
            if (Singlton<MatchDayManager>.I.bDH == true)
                Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetDefensePosition((int)Singlton<MatchDayManager>.I.AITeamInfo.m_BatterPosition[i]);
            else
            {
                Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetDefensePosition((int)Singlton<MatchDayManager>.I.AITeamInfo.m_NDHBatterPosition[i]);
            }
            Singlton<MatchDayManager>.I.m_StartingBatterList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
        }

        // With DH only 5 sub batters are built, so the sixth element of m_SubBatterList keeps
        // whatever it held before.
        int nSubLength = 6;
        if (Singlton<MatchDayManager>.I.bDH == true)
            nSubLength = 5;
        for (int i = 0; i < nSubLength; ++i)
        {
            BPlayerCard card;
            if (Singlton<MatchDayManager>.I.bDH == true)
                card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_SubBatter[i], (PLAYERCARD_KIND)playerkind.m_SubBatter[i]);
            else card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_NDHSubBatter[i], (PLAYERCARD_KIND)playerkind.m_NDHSubBatter[i]);

            if (Singlton<MatchDayManager>.I.m_SubBatterList[i] == null)
                Singlton<MatchDayManager>.I.m_SubBatterList[i] = new PlayerCard();

            Singlton<MatchDayManager>.I.m_SubBatterList[i].Clear();
            Singlton<MatchDayManager>.I.m_SubBatterList[i].SetCardID(card.m_UID);
            Singlton<MatchDayManager>.I.m_SubBatterList[i].SetPlayerID(card.m_PlayerUID);
            Singlton<MatchDayManager>.I.m_SubBatterList[i].SetDefensePosition(100);
            Singlton<MatchDayManager>.I.m_SubBatterList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
            Singlton<MatchDayManager>.I.m_SubBatterList[i].ClearRecord();

			BPlayerCardBaseInfo cardinfo = new BPlayerCardBaseInfo();
            cardinfo.initialize(card.m_UID);
            Singlton<MatchDayManager>.I.m_SubBatterList[i].SetExCondition(cardinfo.GetRandomCondition());
        }

        for (int i = 0; i < 6; ++i)
        {
            BPlayerCard card = BPlayerCardTBL.GetCard(Singlton<MatchDayManager>.I.AITeamInfo.m_SubPitcher[i], (PLAYERCARD_KIND)playerkind.m_SubPitcher[i]);
            if (Singlton<MatchDayManager>.I.m_SubPitcherList[i] == null)
                Singlton<MatchDayManager>.I.m_SubPitcherList[i] = new PlayerCard();

            Singlton<MatchDayManager>.I.m_SubPitcherList[i].Clear();
            Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetCardID(card.m_UID);
            Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetPlayerID(card.m_PlayerUID);
            Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetDefensePosition(101);
            Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetTeamID((byte)Singlton<MatchDayManager>.I.AITeam);
            Singlton<MatchDayManager>.I.m_SubPitcherList[i].ClearRecord();

			BPlayerCardBaseInfo cardinfo = new BPlayerCardBaseInfo();
            cardinfo.initialize(card.m_UID);
            Singlton<MatchDayManager>.I.m_SubPitcherList[i].SetExCondition(cardinfo.GetRandomCondition());
        }
    }

    /// <summary>
    /// Maps each record type to its display text from the common string table. Values not in the
    /// switch return an empty string.
    /// </summary>
    public static string GetMatchdayRecordString(MATCHDAYRECORD etype)
    {
        switch (etype)
        {
            case MATCHDAYRECORD.SCORE: return BCommonStringTBL.GetStringG(1015030); //Score
            case MATCHDAYRECORD.HIT1: return BCommonStringTBL.GetStringG(1170013); //Hits
            case MATCHDAYRECORD.HIT2: return BCommonStringTBL.GetStringG(1014031); // Doubles 
            case MATCHDAYRECORD.HIT3: return BCommonStringTBL.GetStringG(1014032); //Triples
            case MATCHDAYRECORD.HOMERUN: return BCommonStringTBL.GetStringG(1014029); //Home Runs
            case MATCHDAYRECORD.STRIKEOUT: return BCommonStringTBL.GetStringG(1015041); //K's
            case MATCHDAYRECORD.STEAL: return BCommonStringTBL.GetStringG(1014033); //Steals
            case MATCHDAYRECORD.BASEONBALL: return BCommonStringTBL.GetStringG(1009072); //walks
            case MATCHDAYRECORD.PITCHCOMPLETE: return BCommonStringTBL.GetStringG(1014046); //Complete Games
            case MATCHDAYRECORD.SHUTOUT: return BCommonStringTBL.GetStringG(1014047); //Shutouts
        }
        return string.Empty;
    }
}

/// <summary>
/// Holds the four labels of one scoreboard row.
/// </summary>
public class InningInfo
{
    public UILabel Title;
    public UILabel Away;
    public UILabel Home;
    public UILabel TotalPoint;

    /// <summary>
    /// Finds the children named Away, Title, Home and Point under tr. Transform.Find returns null
    /// for a missing child, so calling GetComponent on it then throws NullReferenceException.
    /// </summary>
    public void Init(Transform tr)
    {
        Away = tr.Find("Away").GetComponent<UILabel>();
        Title = tr.Find("Title").GetComponent<UILabel>();
        Home = tr.Find("Home").GetComponent<UILabel>();
        TotalPoint = tr.Find("Point").GetComponent<UILabel>();
    }
}
