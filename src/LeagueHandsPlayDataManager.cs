/*
 * Tracks one league game's batting and pitching statistics and turns them into record counts and
 * achievement points. Game totals accumulate in _OneGameRecord through SetTeamTotalData, while
 * SetRecord, SetHandsPlayRecord and PitchingData add play-by-play counts to m_HandsPlayRecord.
 * Encording then derives R_Todayrecord from the game totals and R_Handrecord from the play counts,
 * and prices R_Handrecord into R_PoiontRecord using the achievement point table. Push stores
 * values in the A_ arrays, and Update folds either the A_ arrays or the R_ arrays into the Update_
 * arrays before adding them to the two MyTotalTeamData display objects. Update runs only after
 * _isUpdate has been set, and it clears the per-game arrays afterwards.
 */
using UnityEngine;

public class LeagueHandsPlayDataManager : Singlton<LeagueHandsPlayDataManager>
{
    /// <summary>
    /// Display totals built from Update_Todayrecord by UpdateDisplayData; its counters keep growing
    /// across Update calls and its ratios are recomputed each time.
    /// </summary>
    public MyTotalTeamData TotalData = new MyTotalTeamData();
    /// <summary>
    /// Display totals built from Update_Handrecord in the same way as TotalData.
    /// </summary>
    public MyTotalTeamData HandPlayData = new MyTotalTeamData();
    /// <summary>
    /// Game totals indexed by PLAYERCARD_RECORD; SetTeamTotalData adds only positive values, and
    /// Update, InitLocalData and ResetTotalData zero it.
    /// </summary>
    public int[] _OneGameRecord = new int[(int)PLAYERCARD_RECORD.MAX];

    /// <summary>
    /// Play-by-play counts with the same indexing as _OneGameRecord; DecordingAData lowers any
    /// entry that exceeds the matching _OneGameRecord entry.
    /// </summary>
    public int[] m_HandsPlayRecord = new int[(int)PLAYERCARD_RECORD.MAX];
    /// <summary>
    /// Values handed to the display step; Update zeroes this and Update_Handrecord at the start of
    /// every run, so each run shows only that run's values.
    /// </summary>
    public long[] Update_Todayrecord = new long[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];
    public long[] Update_Handrecord = new long[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];
    /// <summary>
    /// Unlike the other two Update_ arrays, this one is not zeroed by Update: points accumulate
    /// across runs until InitWeeklyPoint clears them.
    /// </summary>
    public int[] Update_PoiontRecord = new int[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];


    /// <summary>
    /// Filled by Push and copied into the Update_ arrays only by Update(true), which then zeroes
    /// the A_ arrays.
    /// </summary>
    public long[] A_Todayrecord = new long[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];
    public long[] A_Handrecord = new long[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];
    public int[] A_PoiontRecord = new int[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];

    /// <summary>
    /// Filled by Encording; Update(false) copies the R_ arrays into the Update_ arrays and then
    /// zeroes them.
    /// </summary>
    public int[] R_Todayrecord = new int[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];
    public int[] R_Handrecord = new int[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];
    public int[] R_PoiontRecord = new int[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];
    
    private bool _IsBreak;
    /// <summary>
    /// Outs added through SetBullpenOuts; DecordingAData reads it once and resets it to zero.
    /// </summary>
    private int m_BullPen = 0;

    /// <summary>
    /// Gate for Update; it must be set before Update does anything, and Update clears it at the
    /// end.
    /// </summary>
    public bool _isUpdate = false;

    /// <summary>
    /// Number of positive entries in R_Todayrecord, counted by DecordingData and reset to zero by
    /// Update.
    /// </summary>
    public int R_count = 0;

    public int WeeiklyIndex = 0;

    public LeagueHandsPlayDataManager()
    {
    }

    /// <summary>
    /// Returns true only when slots 22, 23 and 24 of _save (named balls, at_bat and strike) equal
    /// the same slots of _OneGameRecord. SetTeamTotalData calls it partway through its adding loop,
    /// before those slots have been added, so the check compares _save with what earlier calls have
    /// already accumulated.
    /// </summary>
    public bool Ispitcher(int[] _save)
    {
        int at_bat = 23;
        int strike = 24;
        int balls = 22;

        if (_save[at_bat] == _OneGameRecord[at_bat]
            && _save[strike] == _OneGameRecord[strike]
            && _save[balls] == _OneGameRecord[balls])
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// The order matters: calOneGameData runs first, DecordingData must fill R_Todayrecord before
    /// DecordingAData may copy it, CalAPoint prices R_Handrecord, and CheckingRecord then zeroes
    /// points whose count is zero.
    /// </summary>
    public void Encording()
    {
        calOneGameData();
        DecordingData();
        DecordingAData();

        CalAPoint();
        CheckingRecord();
        _IsBreak = false;
    }

    /// <summary>
    /// Keeps R_PoiontRecord consistent with R_Handrecord: a positive point value for a record type
    /// whose hand count is 0 is logged and reset to 0.
    /// </summary>
    public void CheckingRecord()
    {
        for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
        {
            if (R_Handrecord[i] == 0)
            {
                if (R_PoiontRecord[i] > 0)
                {
                    R_PoiontRecord[i] = 0;
                    Debug.LogError("HANDS PLAY RECORD ERROR !!!!!  " + (LEAGUE_RECORD_TYPE)i);
                }
            }
        }
    }

    /// <summary>
    /// Builds R_Handrecord from m_HandsPlayRecord, reading _OneGameRecord, R_Todayrecord and
    /// m_BullPen along the way.
    /// </summary>
    public void DecordingAData()
    {
        //현재 bullpen 이냐?

        for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
        {
            // The play-by-play count may never exceed the game total. For example, a hand count of
            // 5 against a game total of 4 is logged and lowered to 4.
            if (_OneGameRecord[i] < m_HandsPlayRecord[i])
            {
                Debug.LogError("____________________________________________HANDSPLAY ERROR :  " + (PLAYERCARD_RECORD)i);
                Debug.LogError((PLAYERCARD_RECORD)i + "_OneGameRecord :" + _OneGameRecord[i] + "   m_HandsPlayRecord : " + m_HandsPlayRecord[i]);
                m_HandsPlayRecord[i] = _OneGameRecord[i];
            }

        }
        // Slots 28 and 29 are copied from the game totals in two cases: slot 12 is above 3 and at
        // least 9 bullpen outs were recorded, or slot 12 is 3 or below and any bullpen outs were
        // recorded.
        if (m_HandsPlayRecord[12] > 3)
        {
            if (m_BullPen >= 9)
            {
                m_HandsPlayRecord[28] = _OneGameRecord[28];
                m_HandsPlayRecord[29] = _OneGameRecord[29];
            }
        }
        else
        {
            if (m_BullPen > 0)
            {
                m_HandsPlayRecord[28] = _OneGameRecord[28];
                m_HandsPlayRecord[29] = _OneGameRecord[29];
            }
        }
        // The bullpen counter is consumed here, so the next game starts again from zero.
        m_BullPen = 0;

        // If nothing was recorded by hand, every hand record is zeroed, so no hand points can be
        // earned.
        bool _zeroGo = true;
        for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
        {
            if (m_HandsPlayRecord[i] != 0)
            {
                _zeroGo = false;
                break;
            }
        }

        if (_zeroGo)
        {
            for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
            {
                R_Handrecord[i] = 0;
            }

            return;
        }

        // With both slot 23 and slot 2 at zero, the hand record is also treated as empty.
        if (m_HandsPlayRecord[23] == 0 &&
            m_HandsPlayRecord[2] == 0)
        {
            for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
            {
                R_Handrecord[i] = 0;
            }
            return;
        }

        // When the hand counts in slots 23 and 2 match the game totals exactly, the hand record
        // becomes a copy of R_Todayrecord, which is why DecordingData has to run first.
        if (m_HandsPlayRecord[23] == _OneGameRecord[23] &&
            m_HandsPlayRecord[2] == _OneGameRecord[2])
        {
            for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
            {
                R_Handrecord[i] = R_Todayrecord[i];
            }

            return;
        }




        // Slot 0 is always 1 and slots 1 and 2 are always 0 on this path. Slots 5 to 8 are not
        // written here and keep their earlier values.
        R_Handrecord[0] = 1;
        R_Handrecord[1] = 0;
        R_Handrecord[2] = 0;

        R_Handrecord[3] = m_HandsPlayRecord[12];
        R_Handrecord[4] = m_HandsPlayRecord[39];

        R_Handrecord[9] = m_HandsPlayRecord[2];
        R_Handrecord[10] = m_HandsPlayRecord[11];
        R_Handrecord[11] = m_HandsPlayRecord[12];
        R_Handrecord[12] = m_HandsPlayRecord[3];
        R_Handrecord[13] = m_HandsPlayRecord[4];
        R_Handrecord[14] = m_HandsPlayRecord[5];
        R_Handrecord[15] = m_HandsPlayRecord[6];
        R_Handrecord[16] = m_HandsPlayRecord[14];
        // Slot 17 is the sum of hand slots 8 and 9, which SetRecord fills for eAHR_BALLS and
        // eAHR_HITBYPITCH.
        R_Handrecord[17] = m_HandsPlayRecord[8]
            + m_HandsPlayRecord[9];
        R_Handrecord[18] = m_HandsPlayRecord[16];
        R_Handrecord[19] = m_HandsPlayRecord[15];
        R_Handrecord[20] = m_HandsPlayRecord[37];
        R_Handrecord[21] = m_HandsPlayRecord[40];
        R_Handrecord[22] = m_HandsPlayRecord[10];
        R_Handrecord[23] = m_HandsPlayRecord[24];
        R_Handrecord[24] = m_HandsPlayRecord[22];
        R_Handrecord[25] = m_HandsPlayRecord[38];
        R_Handrecord[26] = m_HandsPlayRecord[36];
        R_Handrecord[27] = m_HandsPlayRecord[39];
        R_Handrecord[28] = m_HandsPlayRecord[35];
        R_Handrecord[29] = m_HandsPlayRecord[28];
        R_Handrecord[30] = m_HandsPlayRecord[29];
        // Hand slot 34 is raised by PitchingData on hits; a nonzero value here blocks the flag in
        // slot 33 below.
        R_Handrecord[36] = m_HandsPlayRecord[34];

        // Slot 24 is treated as an out count: 27 outs give 9.0 and pass this check, while 26 outs
        // give 8.2 and fall to the else branch, which zeroes slots 31 to 35.
        float _pitchInni = calInning(m_HandsPlayRecord[24]);
        if (_pitchInni >= 9f)
        {
            R_Handrecord[31] = _OneGameRecord[32];
            R_Handrecord[32] = _OneGameRecord[33];

            // Slot 33 becomes 1 only when slots 27 and 36 are both 0 and slot 31 is exactly 1.
            if (R_Handrecord[27] == 0 && R_Handrecord[36] == 0
                && R_Handrecord[31] == 1)
            {
                R_Handrecord[33] = 1;
            }
            else
            {
                R_Handrecord[33] = 0;
            }

            // Slot 34 is set to 1 only when slot 33 is 1 and slot 26 is 0; otherwise it keeps its
            // earlier value.
            if (R_Handrecord[33] == 1 && R_Handrecord[26] == 0)
            {
                R_Handrecord[34] = 1;
            }

            R_Handrecord[35] = _OneGameRecord[25];
        }
        else
        {
            R_Handrecord[31] = 0;
            R_Handrecord[32] = 0;
            R_Handrecord[33] = 0;
            R_Handrecord[34] = 0;
            R_Handrecord[35] = 0;
        }

        R_Handrecord[37] = m_HandsPlayRecord[23];

        // Every hand record is capped at 500 before it is priced by CalAPoint.
        for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
        {
            if (R_Handrecord[i] > 500)
            {
                R_Handrecord[i] = 500;
            }
        }
    }

    /// <summary>
    /// Fills R_Todayrecord from the game totals with the same slot layout as DecordingAData, then
    /// counts its positive entries into R_count.
    /// </summary>
    public void DecordingData()
    {
        //teamData==========================================
        R_count = 0;
        if (R_Todayrecord == null)
        {
            R_Todayrecord = new int[(int)LEAGUE_RECORD_TYPE.eLRT_MAX];

            for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
            {
                R_Todayrecord[i] = 0;
            }
        }
        else
        {
            // Slot 0 is always 1. Slot 1 or slot 2 is set depending on whether game slot 12
            // exceeds game slot 39: 5 against 3 sets slot 1, and a tie of 4 against 4 sets slot 2.
            R_Todayrecord[0] = 1;
            if (_OneGameRecord[12] > _OneGameRecord[39])
            {
                R_Todayrecord[1] = 1;
                R_Todayrecord[2] = 0;
            }
            else
            {
                R_Todayrecord[1] = 0;
                R_Todayrecord[2] = 1;
            }

            R_Todayrecord[3] = _OneGameRecord[12];
            R_Todayrecord[4] = _OneGameRecord[39];

            R_Todayrecord[9] = _OneGameRecord[2];
            R_Todayrecord[10] = _OneGameRecord[11];
            R_Todayrecord[11] = _OneGameRecord[12];
            R_Todayrecord[12] = _OneGameRecord[3];
            R_Todayrecord[13] = _OneGameRecord[4];
            R_Todayrecord[14] = _OneGameRecord[5];
            R_Todayrecord[15] = _OneGameRecord[6];
            R_Todayrecord[16] = _OneGameRecord[14];
            R_Todayrecord[17] = _OneGameRecord[8]
                + _OneGameRecord[9];
            R_Todayrecord[18] = _OneGameRecord[16];
            R_Todayrecord[19] = _OneGameRecord[15];
            R_Todayrecord[20] = _OneGameRecord[37];
            R_Todayrecord[21] = _OneGameRecord[40];
            R_Todayrecord[22] = _OneGameRecord[10];
            R_Todayrecord[23] = _OneGameRecord[24];
            R_Todayrecord[24] = _OneGameRecord[22];
            R_Todayrecord[25] = _OneGameRecord[38];
            R_Todayrecord[26] = _OneGameRecord[36];
            R_Todayrecord[27] = _OneGameRecord[39];
            R_Todayrecord[28] = _OneGameRecord[35];
            R_Todayrecord[29] = _OneGameRecord[28];
            R_Todayrecord[30] = _OneGameRecord[29];

            // Unlike the hand record, slots 31 to 35 here are filled without any innings check.
            R_Todayrecord[31] = _OneGameRecord[32];
            R_Todayrecord[32] = _OneGameRecord[33];
            R_Todayrecord[36] = _OneGameRecord[34];

            if (R_Todayrecord[27] == 0 && R_Todayrecord[36] == 0
                && R_Todayrecord[31] == 1)
            {
                R_Todayrecord[33] = 1;
            }
            else
            {
                R_Todayrecord[33] = 0;
            }

            // Unlike DecordingAData, this branch writes 0 explicitly when the condition fails.
            if (R_Todayrecord[33] == 1 && R_Todayrecord[26] == 0)
            {
                R_Todayrecord[34] = 1;
            }
            else
            {
                R_Todayrecord[34] = 0;
            }

            R_Todayrecord[35] = _OneGameRecord[25];

            R_Todayrecord[37] = _OneGameRecord[23];
        }

        // The count is taken before the 500 cap, but the cap never turns a positive value into a
        // nonpositive one, so the count is unaffected.
        for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
        {
            if (R_Todayrecord[i] > 0)
            {
                R_count++;
            }
        }

        if (R_count > (int)LEAGUE_RECORD_TYPE.eLRT_MAX)
        {
            Debug.LogError("#############################################R_count ERROR!");
            R_count = (int)LEAGUE_RECORD_TYPE.eLRT_MAX;
        }

        for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
        {
            if (R_Todayrecord[i] > 500)
            {
                R_Todayrecord[i] = 500;
            }
        }
    }
    /// <summary>
    /// Prices every hand record. Points are the hand count multiplied by the table's point for the
    /// current league level, then clamped by CalMax. For example, a count of 3 at 60 points gives
    /// 180 for eLRT_TEAM_WIN, which is capped to 150.
    /// </summary>
    public void CalAPoint()
    {
        if (R_Handrecord == null)
        {
            return;
        }

        BAchievement_PointTBL pBAchievement_PointTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_POINT_TBL) as BAchievement_PointTBL;
        LEAGUE_LEVEL Level = LeagueManager.LeagueInfo.GetLeagueLevel();

        AchievementPointInfo Info = new AchievementPointInfo();

        // The table is keyed by the record type's numeric value; each index without an entry logs
        // a separate table error.
        for (uint i = 0; i < (uint)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
        {
            if (pBAchievement_PointTBL.m_TBL.TryGetValue(i, out Info))
            {
                if (R_Handrecord[i] > 0)
                {
                    int _point = R_Handrecord[i] * Info.GetPoint(Level);
                    // A zero or negative product leaves the existing R_PoiontRecord value as it
                    // is.
                    if (_point > 0)
                    {
                        R_PoiontRecord[i] = CalMax((LEAGUE_RECORD_TYPE)i, _point);
                    }
                }
            }
            else
            {
                Debug.LogError("Table Error : BAchievement_PointTBL");
            }
        }
    }

    /// <summary>
    /// Awards a single occurrence of one record type: both its today count and its hand count are
    /// overwritten with 1, so the stored point equals one level point, clamped by CalMax.
    /// </summary>
    public void CalAPoint(LEAGUE_RECORD_TYPE _Type)
    {
        R_Todayrecord[(int)_Type] = 1;

        R_Handrecord[(int)_Type] = 1;

        BAchievement_PointTBL pBAchievement_PointTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_POINT_TBL) as BAchievement_PointTBL;
        LEAGUE_LEVEL Level = LeagueManager.LeagueInfo.GetLeagueLevel();

        AchievementPointInfo Info = new AchievementPointInfo();

        if (pBAchievement_PointTBL.m_TBL.TryGetValue((uint)_Type, out Info))
        {
            if (R_Handrecord[(int)_Type] > 0)
            {
                int _point = R_Handrecord[(int)_Type] * Info.GetPoint(Level);
                if (_point > 0)
                {
                    R_PoiontRecord[(int)_Type] = CalMax(_Type, _point);
                }
            }
        }
        else
        {
            Debug.LogError("Table Error : BAchievement_PointTBL");
        }
    }

    /// <summary>
    /// Caps a point value by record type. Types without a case pass through uncapped; for example,
    /// 700 stays 700. Negative results become 0 for every type, and eLRT_PITCHER_SAVE at 60 returns
    /// 45.
    /// </summary>
    public int CalMax(LEAGUE_RECORD_TYPE _type, int _value)
    {
        switch (_type)
        {
            //승
            case LEAGUE_RECORD_TYPE.eLRT_TEAM_WIN:
                if (_value > 150)
                {
                    _value = 150;
                }
                break;
            //득점
            case LEAGUE_RECORD_TYPE.eLRT_TEAM_SCORE:
            //안타
            case LEAGUE_RECORD_TYPE.eLRT_BATTER_HIT1:
            // These cases fall through to the shared 10000 cap along with the score, home run,
            // steal and strikeout types.
            case LEAGUE_RECORD_TYPE.eLRT_BATTER_HIT2:
            case LEAGUE_RECORD_TYPE.eLRT_BATTER_HIT3:
            //홈런
            case LEAGUE_RECORD_TYPE.eLRT_BATTER_HR:
            //도루
            case LEAGUE_RECORD_TYPE.eLRT_BATTER_STEAL:
            //탈삼진
            case LEAGUE_RECORD_TYPE.eLRT_PITCHER_STRIKEOUT:
                if (_value > 10000)
                {
                    _value = 10000;
                }
                break;

            //월드시리즈 우승
            case LEAGUE_RECORD_TYPE.eLRT_TEAM_WS_WIN:
                if (_value > 1500)
                {
                    _value = 1500;
                }
                break;
            //월드시리즈 진출
            case LEAGUE_RECORD_TYPE.eLRT_TEAM_WS_ADVANCE:
                if (_value > 300)
                {
                    _value = 300;
                }
                break;
            //컨퍼런스 진출
            case LEAGUE_RECORD_TYPE.eLRT_TEAM_CS_ADVANCE:
                if (_value > 150)
                {
                    _value = 150;
                }
                break;
            //디비전 진출
            case LEAGUE_RECORD_TYPE.eLRT_TEAM_DS_ADVANCE:
                if (_value > 75)
                {
                    _value = 75;
                }
                break;

            //세이브 획득
            case LEAGUE_RECORD_TYPE.eLRT_PITCHER_SAVE:
                if (_value > 45)
                {
                    _value = 45;
                }
                break;

            //홀드 획득
            case LEAGUE_RECORD_TYPE.eLRT_PITCHER_HOLD:
                if (_value > 90)
                {
                    _value = 90;
                }
                break;

            //완투
            case LEAGUE_RECORD_TYPE.eLRT_PITCHER_COMPLETE_GAME:
                if (_value > 113)
                {
                    _value = 113;
                }
                break;

            //완봉
            case LEAGUE_RECORD_TYPE.eLRT_PITCHER_SHUTOUT:
                if (_value > 225)
                {
                    _value = 225;
                }
                break;

            //노히트 노런
            case LEAGUE_RECORD_TYPE.eLRT_PITCHER_NOHIT_NORUN:
                if (_value > 338)
                {
                    _value = 338;
                }
                break;

            //퍼펙트
            case LEAGUE_RECORD_TYPE.eLRT_PITCHER_PERFECT_GAME:
                if (_value > 450)
                {
                    _value = 450;
                }
                break;
        }

        if (_value < 0)
        {
            _value = 0;
        }

        return _value;
    }

    /// <summary>
    /// Adds one postseason stage result. Both division states map to the same record type, and
    /// states without a case leave point_Type at 0 and return.
    /// </summary>
    public void SetTeamData(LEAGUE_STATE eType)
    {
        int point_Type = 0;
        switch (eType)
        {
            case LEAGUE_STATE.eLS_POSTSEASON_DIVISION1:
            case LEAGUE_STATE.eLS_POSTSEASON_DIVISION2:
                point_Type = (int)LEAGUE_RECORD_TYPE.eLRT_TEAM_DS_ADVANCE;
                break;
            case LEAGUE_STATE.eLS_POSTSEASON_CHAMPIONSHIP:
                point_Type = (int)LEAGUE_RECORD_TYPE.eLRT_TEAM_CS_ADVANCE;
                break;
            case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES:
                point_Type = (int)LEAGUE_RECORD_TYPE.eLRT_TEAM_WS_ADVANCE;
                break;
            case LEAGUE_STATE.eLS_POSTSEASON_WORLDSERIES_WIN:
                point_Type = (int)LEAGUE_RECORD_TYPE.eLRT_TEAM_WS_WIN;
                break;
        }

        if (point_Type == 0)
        {
            return;
        }

        // The hand count is incremented, and the today count is then made equal to it, so the two
        // never differ for these types after this call.
        R_Handrecord[point_Type]++;

        if (R_Handrecord[point_Type] != R_Todayrecord[point_Type])
        {
            R_Todayrecord[point_Type] = R_Handrecord[point_Type];
        }

        BAchievement_PointTBL pBAchievement_PointTBL =
            GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_LEAGUE_ACHIEVEMENT_POINT_TBL)
            as BAchievement_PointTBL;
        LEAGUE_LEVEL Level = LeagueManager.LeagueInfo.GetLeagueLevel();

        AchievementPointInfo Info = new AchievementPointInfo();

        if (pBAchievement_PointTBL.m_TBL.TryGetValue((uint)point_Type, out Info))
        {
            // Unlike CalAPoint, there is no positive check here, and CalMax turns a negative
            // product into 0.
            int _point = R_Handrecord[point_Type] * Info.GetPoint(Level);
            R_PoiontRecord[point_Type] = CalMax((LEAGUE_RECORD_TYPE)point_Type, _point);
        }
        else
        {
            Debug.LogError("Table Error : BAchievement_PointTBL");
        }
    }

    /// <summary>
    /// Stores values for one record type in the A_ arrays; out-of-range types are logged and
    /// dropped.
    /// </summary>
    public void Push(int _type, int _totalValue, int _handsValue, int _point)
    {
        if (_type >= (int)LEAGUE_RECORD_TYPE.eLRT_MAX)
        {
            Debug.LogError(string.Format("HandsPlayDataManager Push error : {0}", _type.ToString()));
            return;
        }

        // Once Update_Todayrecord[0] is positive, further pushes are ignored until an Update
        // resets it.
        if (Update_Todayrecord[0] > 0)
        {
            return;
        }

        A_Todayrecord[_type] = _totalValue;
        A_Handrecord[_type] = _handsValue;
        A_PoiontRecord[_type] = _point;
    }

    //==========================업데이트
    public void Update(bool _init = false)
    {
        if (!_isUpdate)
        {
            return;
        }

        for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
        {
            Update_Todayrecord[i] = 0;
            Update_Handrecord[i] = 0;
        }

        if (_init)
        {
            for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
            {
                // Update_PoiontRecord is overwritten on this path, which discards points
                // accumulated from earlier runs.
                Update_Todayrecord[i] = A_Todayrecord[i];
                Update_Handrecord[i] = A_Handrecord[i];
                Update_PoiontRecord[i] = A_PoiontRecord[i];

                A_Todayrecord[i] = 0;
                A_Handrecord[i] = 0;
                A_PoiontRecord[i] = 0;
            }
        }
        else
        {
            for (int i = 0; i < (int)LEAGUE_RECORD_TYPE.eLRT_MAX; i++)
            {
                // Because the today and hand arrays were zeroed just above, += acts as a copy for
                // them, while points add to the running total.
                Update_Todayrecord[i] += R_Todayrecord[i];
                Update_Handrecord[i] += R_Handrecord[i];
                Update_PoiontRecord[i] += R_PoiontRecord[i];

                R_Todayrecord[i] = 0;
                R_Handrecord[i] = 0;
                R_PoiontRecord[i] = 0;
            }
        }

        // Both per-game arrays are cleared on both paths; on the non-init path InitLocalData
        // clears them again and then writes the temp record store.
        for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
        {
            _OneGameRecord[i] = 0;
            m_HandsPlayRecord[i] = 0;
        }

        if (!_init)
        {
            InitLocalData();
        }

        //===============여기서 display들을 업데이트한다.
        R_count = 0;
        UpdateDisplayData(Update_Handrecord, HandPlayData);
        UpdateDisplayData(Update_Todayrecord, TotalData);

        _isUpdate = false;
    }

    /// <summary>
    /// Clears the per-game arrays and then asks m_MyHandPlayRecordTempDataDB to write, so the
    /// stored copy is written after the arrays are zero.
    /// </summary>
    public void InitLocalData()
    {
        Debug.LogError("__________________________________________________________________HANDS DB INIT !!!!!!");

        for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
        {
            _OneGameRecord[i] = 0;
            m_HandsPlayRecord[i] = 0;
        }

        GlobalData.GetLevelManager().m_GameDataStorage.m_MyHandPlayRecordTempDataDB.WriteData();
    }
    //==========================업데이트끝


    public void UpdateDisplayData(long[] _Before, MyTotalTeamData _After)
    {
        _After.m_Team[0] += (float)_Before[0];
        _After.m_Team[1] += (float)_Before[1];
        _After.m_Team[2] += (float)_Before[2];
        _After.m_Team[4] += (float)_Before[3];
        _After.m_Team[5] += (float)_Before[4];
        _After.m_Team[8] += (float)_Before[5];
        _After.m_Team[9] += (float)_Before[6];
        _After.m_Team[10] += (float)_Before[7];
        _After.m_Team[11] += (float)_Before[8];

        // Ratios use m_Team[0] as the denominator: with 10 in m_Team[0] and 6 in m_Team[1],
        // m_Team[3] becomes 0.6. A zero denominator sets all three ratios to 0.
        double _get = _After.m_Team[0];
        if (_get > 0)
        {
            double _b = _After.m_Team[1];
            double _before = _b / _get;
            _After.m_Team[3] = _before;

            double _a = _After.m_Team[4];
            double _after = _a / _get;
            _After.m_Team[6] = _after;

            double _so = _After.m_Team[5];
            double _stod = _so / _get;
            _After.m_Team[7] = _stod;
        }
        else
        {
            _After.m_Team[3] = 0;
            _After.m_Team[6] = 0;
            _After.m_Team[7] = 0;
        }

        _After.m_Batter[0] += (float)_Before[9];
        _After.m_Batter[2] += (float)_Before[10];
        _After.m_Batter[3] += (float)_Before[11];
        _After.m_Batter[4] += (float)_Before[12];
        _After.m_Batter[5] += (float)_Before[13];
        _After.m_Batter[6] += (float)_Before[14];
        _After.m_Batter[7] += (float)_Before[15];
        _After.m_Batter[8] += (float)_Before[16];
        _After.m_Batter[9] += (float)_Before[17];
        _After.m_Batter[14] += (float)_Before[18];
        _After.m_Batter[17] += (float)_Before[19];
        _After.m_Batter[15] += (float)_Before[20];
        _After.m_Batter[16] += (float)_Before[21];
        _After.m_Batter[18] += (float)_Before[22];

        // m_Batter[13] is rebuilt each time as the sum of slots 4 to 7, so it is never accumulated
        // directly.
        double hit = _After.m_Batter[4] + _After.m_Batter[5] + _After.m_Batter[6] + _After.m_Batter[7];
        _After.m_Batter[13] = hit;

        double ab = _After.m_Batter[0];
        if (ab > 0)
        {
            double avg = _After.m_Batter[13];
            double _avg = avg / ab;
            _After.m_Batter[1] = _avg;

            double single = _After.m_Batter[4];
            double doub = _After.m_Batter[5];
            double t2 = _After.m_Batter[6];
            double hr = _After.m_Batter[7];
            // The weighted sum uses single, doub, t2 and hr with weights 1 to 4. For example, 2,
            // 1, 0 and 1 over 10 in m_Batter[0] give (2 + 2 + 4) / 10 = 0.8.
            double tot = single + 2 * doub + 3 * t2 + 4 * hr;
            double slg = tot / ab;
            _After.m_Batter[10] = slg;

            double fm = _After.m_Batter[13] + _After.m_Batter[9] + _After.m_Batter[15];
            // The denominator adds slots 0, 9, 15 and 14, while the numerator adds 13, 9 and 15;
            // slot 12 holds the sum of the two resulting ratios.
            double _fm = _After.m_Batter[0] + _After.m_Batter[9] + _After.m_Batter[15] + _After.m_Batter[14];

            double _obp = fm / _fm;
            _After.m_Batter[11] = _obp;

            double run = slg + _obp;
            _After.m_Batter[12] = run;
        }
        else
        {
            _After.m_Batter[1] = 0;
            _After.m_Batter[10] = 0;
            _After.m_Batter[11] = 0;
            _After.m_Batter[12] = 0;
        }

        // m_Pitcher[0] is kept in whole.outs notation rather than as a true fraction: 2.1 plus 2
        // outs converts to 7 + 2 = 9 outs and is stored as 3.0.
        float _inni = calInningAdd(_After.m_Pitcher[0], _Before[23]);
        _After.m_Pitcher[0] = _inni;
        _After.m_Pitcher[2] += _Before[24];
        _After.m_Pitcher[4] += _Before[25];
        _After.m_Pitcher[5] += _Before[26];
        _After.m_Pitcher[7] += _Before[27];
        //========================================
        _After.m_Pitcher[8] += _Before[28];
        _After.m_Pitcher[9] += _Before[29];
        _After.m_Pitcher[10] += _Before[30];
        _After.m_Pitcher[11] += _Before[31];
        _After.m_Pitcher[12] += _Before[32];
        //=================================

        _After.m_Pitcher[17] += _Before[36];
        _After.m_Pitcher[13] += _Before[33];
        _After.m_Pitcher[14] += _Before[34];
        _After.m_Pitcher[15] += _Before[35];
        _After.m_Pitcher[18] += _Before[37];

        float _before2 = _After.m_Pitcher[0];

        if (_before2 > 0)
        {
            // The innings value is used as stored, so 7.1 counts as 7.1. With 3 in slot 7 over 9.0
            // innings, slot 1 becomes 3 * 9 / 9 = 3.0.
            float e1 = _After.m_Pitcher[7] * 9;
            float ra = e1 / _before2;
            _After.m_Pitcher[1] = ra;

            float _pb = _After.m_Pitcher[5] + _After.m_Pitcher[17];
            float _hpb = _pb / _before2;
            _After.m_Pitcher[16] = _hpb;

            float _kk = _After.m_Pitcher[17];
            float _kbb = _After.m_Pitcher[2] - _After.m_Pitcher[5] - _After.m_Pitcher[6];
            // A zero in _kbb makes this division infinite or NaN; the loops below turn such values
            // into 99.99 or 0.
            float _kbb2 = _kk / _kbb;
            _After.m_Pitcher[3] = _kbb2;
        }
        else
        {
            _After.m_Pitcher[1] = 0;
            _After.m_Pitcher[16] = 0;
            _After.m_Pitcher[3] = 0;
        }

        // Every slot of all three arrays is checked, not only the ratios just computed: infinities
        // become 99.99 and NaN becomes 0.
        for (int i = 0; i < _After.m_Team.Length; i++)
        {
            if (double.IsInfinity(_After.m_Team[i]))
            {
                _After.m_Team[i] = 99.99f;
            }

            if (double.IsNaN(_After.m_Team[i]))
            {
                _After.m_Team[i] = 0;
            }
        }

        for (int i = 0; i < _After.m_Pitcher.Length; i++)
        {
            if (float.IsInfinity(_After.m_Pitcher[i]))
            {
                _After.m_Pitcher[i] = 99.99f;
            }

            if (float.IsNaN(_After.m_Pitcher[i]))
            {
                _After.m_Pitcher[i] = 0;
            }
        }

        for (int i = 0; i < _After.m_Batter.Length; i++)
        {
            if (double.IsInfinity(_After.m_Batter[i]))
            {
                _After.m_Batter[i] = 99.99f;
            }

            if (double.IsNaN(_After.m_Batter[i]))
            {
                _After.m_Batter[i] = 0;
            }
        }

    }

    /// <summary>
    /// Accumulates bullpen outs until DecordingAData reads and resets the counter.
    /// </summary>
    public void SetBullpenOuts(int _out)
    {
        m_BullPen += _out;
    }

    public int GetBullpenOuts()
    {
        return m_BullPen;
    }

    public bool IsMyTeamID(int _ID)
    {
        if (_ID == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Clears only the per-game arrays; the R_, A_ and Update_ arrays are left untouched.
    /// </summary>
    public void ResetTotalData()
    {
        for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
        {
            _OneGameRecord[i] = 0;

            m_HandsPlayRecord[i] = 0;
        }
    }

    /// <summary>
    /// Counts one batting result into m_HandsPlayRecord and reports hit-type results to the mission
    /// manager. Nothing happens during an active tutorial or when g_eGameMode is not 1.
    /// </summary>
    public void SetRecord(AI_HIT_RESULT eType)
    {
        if (Singlton<TutoManager>.I.GetActive()) { return; }

        if (GlobalData.g_eGameMode == 1)
        {
            switch (eType)
            {
                case AI_HIT_RESULT.eAHR_SINGLE:
                    {
                        m_HandsPlayRecord[3] += 1;      //안타
                    }
                    break;

                case AI_HIT_RESULT.eAHR_DOUBLE:
                    {
                        m_HandsPlayRecord[4] += 1; //2루타
                    }
                    break;

                case AI_HIT_RESULT.eAHR_TRIPLE:
                    {
                        m_HandsPlayRecord[5] += 1; //3루타
                    }
                    break;

                case AI_HIT_RESULT.eAHR_HOMERUN:
                    {
                        m_HandsPlayRecord[6] += 1; //홈런
                    }
                    break;

                case AI_HIT_RESULT.eAHR_BALLS:
                    {
                        m_HandsPlayRecord[8] += 1; //볼넷
                    }
                    break;

                case AI_HIT_RESULT.eAHR_STRIKEOUT:
                    {
                        m_HandsPlayRecord[10] += 1; //삼진아웃
                    }
                    break;

                case AI_HIT_RESULT.eAHR_SACRIFICE_FLY:
                    {
                        m_HandsPlayRecord[16] += 1; //희생플라이
                    }
                    break;

                case AI_HIT_RESULT.eAHR_SACRIFICE_BUNT:
                    {
                        m_HandsPlayRecord[15] += 1; //희생번트
                    }
                    break;

                case AI_HIT_RESULT.eAHR_HITBYPITCH:
                    {
                        m_HandsPlayRecord[9] += 1; //몸에맞는볼
                    }
                    break;

                case AI_HIT_RESULT.eAHR_GRANDSLAM:
                    {
                        // A grand slam counts in both slot 6, like any home run, and slot 7; it
                        // raises no mission below, because only the four basic hit types do.
                        m_HandsPlayRecord[6] += 1;//홈런추가
                        m_HandsPlayRecord[7] += 1;
                    }
                    break;
            }
        }
        //===========이벤트미션입력
        if (GlobalData.g_eGameMode == 1)
        {
            switch (eType)
            {
                case AI_HIT_RESULT.eAHR_SINGLE:
                    {
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_HIT1, 1);
                    }
                    break;

                case AI_HIT_RESULT.eAHR_DOUBLE:
                    {
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_HIT2, 1);
                    }
                    break;

                case AI_HIT_RESULT.eAHR_TRIPLE:
                    {
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_HIT3, 1);
                    }
                    break;

                case AI_HIT_RESULT.eAHR_HOMERUN:
                    {
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_HOMERUN, 1);
                    }
                    break;
            }
        }
        //============================
    }

    /// <summary>
    /// Adds value to one record slot only when bGo is true and _out is false. Calls are also
    /// dropped during a tutorial, outside g_eGameMode 1, and in a HitDefenceScene whose play type
    /// is ePST_WITNESS, unless running in the editor.
    /// </summary>
    public void SetHandsPlayRecord(PLAYERCARD_RECORD eType, int value, bool bGo, bool _out = false)
    {
        if (Singlton<TutoManager>.I.GetActive()) { return; }

        if (GlobalData.g_eGameMode == 1)
        {
            if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.HitDefenceScene)
            {
                HDLSceneManager HDLGameManager = (HDLSceneManager)GlobalData.GetGameManager();
                if (HDLGameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS)
                {
                    if (!Application.isEditor)
                    {
                        return;
                    }
                }
            }

            if (eType == PLAYERCARD_RECORD.PITCHCOUNT)
            {
                if (!bGo)
                {
                    return;
                }
            }

            if (eType == PLAYERCARD_RECORD.P_STRIKEOUTS)
            {
                if (!bGo)
                {
                    return;
                }
            }

            if (_out)
            {
                return;
            }

            if (GlobalData.g_eGameMode == 1)
            {
                if (bGo)
                {
                    m_HandsPlayRecord[(int)eType] += value;
                }
            }
        }
    }

    /// <summary>
    /// This overload goes the other way from the PLAYERCARD_RECORD one: results are recorded
    /// through PitchingData only when bGo is false, and dropped when _out is true.
    /// </summary>
    public void SetHandsPlayRecord(AI_HIT_RESULT _temp, int value, bool bGo, bool _out = false)
    {
        if (Singlton<TutoManager>.I.GetActive()) { return; }

        if (GlobalData.g_eGameMode == 1)
        {
            if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.HitDefenceScene)
            {
                HDLSceneManager HDLGameManager = (HDLSceneManager)GlobalData.GetGameManager();
                if (HDLGameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS)
                {
                    if (!Application.isEditor)
                    {
                        return;
                    }
                }
            }

            if (_out)
            {
                return;
            }

            if (!bGo)
            {
                PitchingData(_temp, value);
            }
        }
    }

    /// <summary>
    /// Counts results against the pitcher into slots 34, 36, 37 and 38, which DecordingAData copies
    /// into R_Handrecord slots 36, 26, 20 and 25. It repeats the tutorial and witness checks, so it
    /// also returns early when reached in those states.
    /// </summary>
    private void PitchingData(AI_HIT_RESULT eType, int value)
    {
        if (Singlton<TutoManager>.I.GetActive()) { return; }

        if (GlobalData.GetLevelManager().GetCurrentScene() == GameScene.HitDefenceScene)
        {
            HDLSceneManager HDLGameManager = (HDLSceneManager)GlobalData.GetGameManager();
            if (HDLGameManager.m_PlayType == PLAY_SCENE_TYPE.ePST_WITNESS)
            {
                if (!Application.isEditor)
                {
                    return;
                }
            }
        }

        if (GlobalData.g_eGameMode == 1)
        {
            switch (eType)
            {
                case AI_HIT_RESULT.eAHR_SINGLE:		//안타
                case AI_HIT_RESULT.eAHR_DOUBLE:		//2루타
                case AI_HIT_RESULT.eAHR_TRIPLE:		//3루타
                case AI_HIT_RESULT.eAHR_HOMERUN:		//홈런
                case AI_HIT_RESULT.eAHR_GRANDSLAM:	//만루홈런
                    {
                        m_HandsPlayRecord[34] += value;
                    }
                    break;

                case AI_HIT_RESULT.eAHR_HITBYPITCH:	//몸에맞는볼
                    {
                        m_HandsPlayRecord[37] += value;
                    }
                    break;

                case AI_HIT_RESULT.eAHR_STRIKEOUT:	//삼진아웃
                    {
                        m_HandsPlayRecord[38] += value;
                    }
                    break;

                case AI_HIT_RESULT.eAHR_BALLS:		//볼넷
                    {
                        m_HandsPlayRecord[36] += value;
                    }
                    break;
            }
        }

        //이벤트 미션완료 입력

        if (GlobalData.g_eGameMode == 1)
        {
            switch (eType)
            {
                case AI_HIT_RESULT.eAHR_STRIKEOUT:	//삼진아웃
                    {
                        // Only strikeouts raise a mission here; hits and walks change only the
                        // counters.
                        GlobalData.GetLevelManager().m_MissionManager.Control_SuccessMission(eMissionValue.TODAY_CHECK_STRIKEOUTS, 1);
                    }
                    break;
            }
        }
        //=========================
    }

    /// <summary>
    /// Converts an out count to whole.outs innings notation: 20 outs give 6 + 2 * 0.1 = 6.2, and 27
    /// outs give exactly 9.
    /// </summary>
    private float calInning(int _outcount)
    {
        int all = _outcount / 3;
        int yu = _outcount % 3;

        float result = (float)all;
        if (yu != 0)
        {
            result += yu * 0.1f;
        }

        return result;
    }

    /// <summary>
    /// Adds _after outs to an innings value in whole.outs notation. The tenths digit is read as
    /// outs: 2.2 becomes 6 + 2 = 8 outs, and adding 4 gives 12 outs, returned as 4.0.
    /// </summary>
    private float calInningAdd(float _before, long _after)
    {
        _before *= 10;
        float val1 = _before / 10;
        float val2 = _before % 10;

        int _all = (int)(val1 * 3) + (int)val2;

        long _end = _all + _after;

        // _end is a long, so these are integer division and remainder before being stored back
        // into the floats.
        val1 = _end / 3;
        val2 = _end % 3;

        float result = (float)val1;
        if (val2 != 0)
        {
            result += val2 * 0.1f;
        }
        return result;
    }

    /// <summary>
    /// Zeroes the point arrays at every stage: the accumulated Update_ points, the pending A_
    /// points and the computed R_ points, logging each cleared entry.
    /// </summary>
    public void InitWeeklyPoint()
    {
        for(int i =0;i<Update_PoiontRecord.Length;i++ )
        {
            Update_PoiontRecord[i] = 0;
        }

        Debug.LogError("Update_PoiontRecord Clear");

        for (int i = 0; i < A_PoiontRecord.Length; i++)
        {
            if (A_PoiontRecord[i] > 0)
            {
                Debug.LogError("A_PoiontRecord Clear");
                A_PoiontRecord[i] = 0;
            }
        }

        for (int i = 0; i < R_PoiontRecord.Length; i++)
        {
            if (R_PoiontRecord[i] > 0)
            {
                Debug.LogError("R_PoiontRecord Clear");
                R_PoiontRecord[i] = 0;
            }
        }
    }

    /// <summary>
    /// Asks the simulation team chosen by IsMyHomeGround to compute its one-game record: m_Team[1]
    /// at home and m_Team[0] otherwise. Encording runs this before the decoding steps.
    /// </summary>
    private void calOneGameData()
    {
        if (GlobalData.IsMyHomeGround())
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[1].CalOneGameRecord();
        }
        else
        {
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Team[0].CalOneGameRecord();
        }
    }

    /// <summary>
    /// Adds one record array into the game totals, but only when _save[1] is positive; negative and
    /// zero entries are skipped.
    /// </summary>
    public void SetTeamTotalData(int[] _save)
    {
        if (_save[1] > 0)
        {
            for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; i++)
            {
                if(_save[i] > 0)
                {
                    _OneGameRecord[i] += _save[i];
                }

                // After slot 20 has been added, a match in slots 22 to 24 stops the loop. For
                // example, with _OneGameRecord still zero and _save zero in those slots, slots 21
                // onward of that _save are never added.
                if (i == 20)
                {
                    if (Ispitcher(_save))
                    {
                        return;
                    }
                }
            }
        }
    }
}
