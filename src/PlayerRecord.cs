/*
 * Holds one integer counter per PLAYERCARD_RECORD entry and derives batting and pitching figures
 * from those counters on demand. Init zeroes the counters, Copy overwrites them from another
 * record and Add sums another record into this one, all field by field. The ratio getters turn a
 * 0/0 NaN into 0, and the ERA and WHIP getters turn an infinite result into 99.99. The two Calc
 * methods write a weighted points total into the GONG_POINT slot, which Add and Copy then carry
 * along like any other counter.
 */
using System;

/// <summary>
/// Per-player counters indexed by PLAYERCARD_RECORD, plus the derived ratios and contribution points
/// computed from them.
/// </summary>
public class PlayerRecord
{
    /// <summary>
    /// The loops below count with a byte, so PLAYERCARD_RECORD.MAX must stay below 256 for them to
    /// end.
    /// </summary>
    public int[] m_Record = new int[(byte)PLAYERCARD_RECORD.MAX];

    /// <summary>
    /// Starts at -1, and Init, Copy and Add all leave it unchanged.
    /// </summary>
    public int m_PlayOrder = -1;

    public void Init()
    {
        for (byte i = 0; i < (byte)PLAYERCARD_RECORD.MAX; ++i)
            m_Record[i] = 0;
    }
    public void Copy(PlayerRecord orig)
    {
        // orig must be non-null with at least MAX counters; its m_PlayOrder is not copied.
        for (byte i = 0; i < (byte)PLAYERCARD_RECORD.MAX; ++i)
            m_Record[i] = orig.m_Record[i];
    }
    public void Add(PlayerRecord orig)
    {
        for (byte i = 0; i < (byte)PLAYERCARD_RECORD.MAX; ++i)
            m_Record[i] += orig.m_Record[i];
    }
    public int GetHits()
    {
        return m_Record[(byte)PLAYERCARD_RECORD.HIT1] +
            m_Record[(byte)PLAYERCARD_RECORD.HIT2] +
            m_Record[(byte)PLAYERCARD_RECORD.HIT3] +
            m_Record[(byte)PLAYERCARD_RECORD.HOMERUN];
    }
    public int GetXBH()
    {
        return m_Record[(byte)PLAYERCARD_RECORD.HIT2] +
            m_Record[(byte)PLAYERCARD_RECORD.HIT3] +
            m_Record[(byte)PLAYERCARD_RECORD.HOMERUN];
    }
    public int GetAB()
    {
        // Plate appearances minus walks, hit-by-pitches, sacrifice hits and sacrifice flies; for
        // example 5 with 1 walk and 1 sacrifice fly gives 3.
        return m_Record[(byte)PLAYERCARD_RECORD.BATS] -
            (m_Record[(byte)PLAYERCARD_RECORD.BALLS] +
            m_Record[(byte)PLAYERCARD_RECORD.HITBYPITCH] +
            m_Record[(byte)PLAYERCARD_RECORD.SACRIFICE_HIT] +
            m_Record[(byte)PLAYERCARD_RECORD.SACRIFICE_FLY]);
    }
    public int GetBalls()
    {
        // Walks and hit-by-pitches count together, so 2 walks and 1 hit-by-pitch give 3.
        return m_Record[(byte)PLAYERCARD_RECORD.BALLS] + m_Record[(byte)PLAYERCARD_RECORD.HITBYPITCH];
    }
    public float GetAVG()
    {
        // For example 3 hits in 10 at-bats gives 0.3, and 0 hits in 0 at-bats gives NaN, which
        // becomes 0.
        float fResult = (float)GetHits() / (float)GetAB();

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    public float GetOBP()
    {
        // Sacrifice hits leave the denominator but sacrifice flies stay in it; for example 3 hits,
        // 1 walk and 0 hit-by-pitches over 10 plate appearances with 1 sacrifice hit give 4 / 9,
        // about 0.444.
        float fResult = (float)(GetHits() +
                                    m_Record[(byte)PLAYERCARD_RECORD.BALLS] +
                                    m_Record[(byte)PLAYERCARD_RECORD.HITBYPITCH])
                                    /
                                    (float)(m_Record[(byte)PLAYERCARD_RECORD.BATS] - m_Record[(byte)PLAYERCARD_RECORD.SACRIFICE_HIT]);

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    public float GetSLG()
    {
        // Total bases weight singles through home runs as 1 to 4; for example 2 singles, 1 double
        // and 1 home run make 8 bases, and over 10 at-bats that gives 0.8.
        float allbase = m_Record[(byte)PLAYERCARD_RECORD.HIT1] +
                     m_Record[(byte)PLAYERCARD_RECORD.HIT2] * 2 +
                     m_Record[(byte)PLAYERCARD_RECORD.HIT3] * 3 +
                     m_Record[(byte)PLAYERCARD_RECORD.HOMERUN] * 4;

        float fResult = allbase / GetAB();

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    public float GetOPS()
    {
        return GetOBP() + GetSLG();
    }
    public float GetERA()
    {
        // 27 outs make nine innings, so 3 runs over 18 outs gives 27 * 3 / 18 = 4.5. The float
        // product makes the division a float division, so runs with zero outs give infinity, shown
        // as 99.99.
        float fResult = 27.0f * m_Record[(byte)PLAYERCARD_RECORD.P_RUNS] / m_Record[(byte)PLAYERCARD_RECORD.OUTS];

        if (float.IsInfinity(fResult))
            return 99.99f;

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    //타자
        public float GetSteal_Fail()
        {
            float fResult = 0.0f;
            // Failed steals are tries minus successes, and the result is 0 when nothing was tried.
            if (m_Record[(byte)PLAYERCARD_RECORD.STEAL_TRY] > 0)
            {
			    fResult = (float)m_Record[(byte)PLAYERCARD_RECORD.STEAL_TRY] - (float)m_Record[(byte)PLAYERCARD_RECORD.STEAL_SUCCESS];
            }
		    return fResult;
        }
    //투수 추가
    public float GetOpponentBattingAverage()
    {
        float fResult = 0.0f;
        float hit = 0.0f;
        float ab = 0.0f;
        hit = m_Record[(byte)PLAYERCARD_RECORD.P_HITS];
        // Batters faced, minus P_BALLS and P_HITBYPITCH, gives the at-bats against. The result stays 0 when
        // this is zero or less.
        ab = m_Record[(byte)PLAYERCARD_RECORD.OPPONENT_AB] - m_Record[(byte)PLAYERCARD_RECORD.P_BALLS] - m_Record[(byte)PLAYERCARD_RECORD.P_HITBYPITCH];
        if(ab > 0.0f)
        fResult = (float)hit / (float)ab;
        return fResult;
    }
    public float GetInning()
    {
        // Integer division gives whole innings, and the leftover outs become tenths in the usual
        // scoreboard form, so 20 outs read as 6 + 0.2 = 6.2.
        float fInning = m_Record[(byte)PLAYERCARD_RECORD.OUTS]/3;
        float fOut = m_Record[(byte)PLAYERCARD_RECORD.OUTS]%3;
        fOut *= 0.1f;

        if (float.IsInfinity(fInning))
            return 99.99f;

        if (float.IsNaN(fInning))
            return 0.0f;
        
        return fInning + fOut;
    }
    public float GetWHIP()
    {
        int num1 = m_Record[(byte)PLAYERCARD_RECORD.P_HITS] +
                   m_Record[(byte)PLAYERCARD_RECORD.P_BALLS];

        // Whole innings come from integer division, then leftover outs add true thirds. For
        // example 7 outs give 2.333, and 4 hits plus walks over that give about 1.71.
        // Hit-by-pitches are not counted in the numerator.
        float num2 =  m_Record[(byte)PLAYERCARD_RECORD.OUTS]/3;

        int Whip3 = m_Record[(byte)PLAYERCARD_RECORD.OUTS]%3;

        num2 += Whip3 / 3.0f;

        float fResult = num1 / num2;  

        if (float.IsInfinity(fResult))
            return 99.99f;

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    /// <summary>
    /// Overwrites GONG_POINT, so it must be called after all batting counts are final.
    /// </summary>
    public void CalcBatterGongPoint()
    {
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] = 0;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.RUNS] * 5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.HIT1] * 10;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.HIT2] * 20;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.HIT3] * 30;
        // For example a game with one home run, 2 RBI and 1 run scores 50 + 20 + 5 = 75 from these
        // lines before the penalties.
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.HOMERUN] * 50;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.RBI] * 10;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.STEAL_SUCCESS] * 5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.BALLS] * 5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.HITBYPITCH] * 5;
        // Together with the line above, each hit-by-pitch adds 25 points in all.
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.HITBYPITCH] * 20;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.SACRIFICE_FLY] * 5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.SACRIFICE_HIT] * 5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.STRIKEOUTS] * -5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.DOUBLE_PLAY] * -10;
        // At-bats without a hit cost 5 each, so 4 at-bats with 1 hit subtract 15.
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += (GetAB() - GetHits()) * -5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.RUNNING_OUT] * -5;
    }
    public void CalcPitcherGongPoint()
    {
        // The pitcher point total also lives in GONG_POINT, so one record holds either batter
        // points or pitcher points.
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] = 0;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.WIN] * 100;
        // Integer division credits only whole innings, so 20 outs count as 6 innings and add 60.
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.OUTS] > 0 ? m_Record[(byte)PLAYERCARD_RECORD.OUTS] / 3 * 10 : 0;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.P_STRIKEOUTS] * 10;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.SAVE] * 40;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.HOLD] * 20;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.LOSE] * -25;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.P_HITS] * -3;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.P_HOMERUN] * -10;
        // Walks and hit-by-pitches allowed both cost 5 each, while hits allowed cost only 3.
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.P_BALLS] * -5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.P_HITBYPITCH] * -5;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.P_RUNS] * -10;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.CG] * 25;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.SHO] * 25;
        m_Record[(byte)PLAYERCARD_RECORD.GONG_POINT] += m_Record[(byte)PLAYERCARD_RECORD.BLOWN] * -25;
    }
}
