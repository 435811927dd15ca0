using System;

/// <summary>
/// Per-player counters indexed by RECORD_TYPE, plus the derived ratios and contribution points
/// computed from them.
/// </summary>
public class PlayerRecord
{
    public int[] m_Record = new int[(byte)RECORD_TYPE.Sum];

    public int m_PlayOrder = -1;

    public void Init()
    {
        for (byte i = 0; i < (byte)RECORD_TYPE.Sum; ++i)
            m_Record[i] = 0;
    }
    public void Copy(PlayerRecord orig)
    {
        for (byte i = 0; i < (byte)RECORD_TYPE.Sum; ++i)
            m_Record[i] = orig.m_Record[i];
    }
    public void Add(PlayerRecord orig)
    {
        for (byte i = 0; i < (byte)RECORD_TYPE.Sum; ++i)
            m_Record[i] += orig.m_Record[i];
    }
    public int GetHits()
    {
        return m_Record[(byte)RECORD_TYPE.Single] +
            m_Record[(byte)RECORD_TYPE.Double] +
            m_Record[(byte)RECORD_TYPE.Triple] +
            m_Record[(byte)RECORD_TYPE.HomeRun];
    }
    public int GetXBH()
    {
        return m_Record[(byte)RECORD_TYPE.Double] +
            m_Record[(byte)RECORD_TYPE.Triple];
    }
    public int GetAB()
    {
        // At-bats are plate appearances minus walks, intentional walks and both sacrifice kinds.
        // For example, 10 - (2+0+1+0) = 7.
        return m_Record[(byte)RECORD_TYPE.BP_AB] -
            (m_Record[(byte)RECORD_TYPE.BB] +
            m_Record[(byte)RECORD_TYPE.IBB] +
            m_Record[(byte)RECORD_TYPE.SAC1] +
            m_Record[(byte)RECORD_TYPE.SAC2]);
    }
    public int GetBalls()
    {
        return m_Record[(byte)RECORD_TYPE.BB] + m_Record[(byte)RECORD_TYPE.IBB];
    }
    public float GetAVG()
    {
        // With zero at-bats and zero hits, 0/0 gives NaN, which maps to 0. Hits with zero at-bats
        // give Infinity, which is returned as is.
        float fResult = (float)GetHits() / (float)GetAB();

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    public float GetOBP()
    {
        float fResult = (float)(GetHits() +
                                    m_Record[(byte)RECORD_TYPE.BB] +
                                    m_Record[(byte)RECORD_TYPE.IBB])
                                    /
                                    (float)(m_Record[(byte)RECORD_TYPE.BP_AB] - m_Record[(byte)RECORD_TYPE.SAC1]);

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    public float GetSLG()
    {
        float allbase = m_Record[(byte)RECORD_TYPE.Single] +
                     m_Record[(byte)RECORD_TYPE.Double] * 2 +
                     m_Record[(byte)RECORD_TYPE.Triple] * 3 +
                     m_Record[(byte)RECORD_TYPE.HomeRun] * 4;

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
        // IP counts outs, so 27 outs equal 9 innings. For example, 3 ER in 18 outs gives 27*3/18 =
        // 4.5. Earned runs with zero outs give 99.99.
        float fResult = 27.0f * m_Record[(byte)RECORD_TYPE.ER] / m_Record[(byte)RECORD_TYPE.IP];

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
            if (m_Record[(byte)RECORD_TYPE.Steal] > 0)
            {
			    // This is attempts minus successes, and it stays 0 when there are no attempts.
			    fResult = (float)m_Record[(byte)RECORD_TYPE.Steal] - (float)m_Record[(byte)RECORD_TYPE.Steal_Success];
            }
		    return fResult;
        }
    //투수 추가
    public float GetOpponentBattingAverage()
    {
        float fResult = 0.0f;
        float hit = 0.0f;
        float ab = 0.0f;
        hit = m_Record[(byte)RECORD_TYPE.BH];
        // Batters faced, minus BR and IBB2, gives the at-bats against. The result stays 0 when
        // this is zero or less.
        ab = m_Record[(byte)RECORD_TYPE.BF] - m_Record[(byte)RECORD_TYPE.BR] - m_Record[(byte)RECORD_TYPE.IBB2];
        if(ab > 0.0f)
        fResult = (float)hit / (float)ab;
        return fResult;
    }
    public float GetInning()
    {
        // Integer division runs before the float conversion, so the value is whole innings. The
        // remaining outs become tenths, as in box-score notation. For example, 14 outs gives 4 +
        // 0.2 = 4.2.
        float fInning = m_Record[(byte)RECORD_TYPE.IP]/3;
        float fOut = m_Record[(byte)RECORD_TYPE.IP]%3;
        fOut *= 0.1f;

        if (float.IsInfinity(fInning))
            return 99.99f;

        if (float.IsNaN(fInning))
            return 0.0f;
        
        return fInning + fOut;
    }
    public float GetWHIP()
    {
        int num1 = m_Record[(byte)RECORD_TYPE.BH] +
                   m_Record[(byte)RECORD_TYPE.BR];

        // Unlike GetInning, the leftover outs here are true thirds. For example, 14 outs gives
        // 4.667 innings.
        float num2 =  m_Record[(byte)RECORD_TYPE.IP]/3;

        int Whip3 = m_Record[(byte)RECORD_TYPE.IP]%3;

        num2 += Whip3 / 3.0f;

        float fResult = num1 / num2;  

        if (float.IsInfinity(fResult))
            return 99.99f;

        if (float.IsNaN(fResult))
            return 0.0f;

        return fResult;
    }
    /// <summary>
    /// Overwrites CalculatedData, so it must be called after all batting counts are final.
    /// </summary>
    public void CalcBatterGongPoint()
    {
        m_Record[(byte)RECORD_TYPE.CalculatedData] = 0;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.Run] * 5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.Single] * 10;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.Double] * 20;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.Triple] * 30;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.HomeRun] * 50;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.RBI] * 10;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.Steal_Success] * 5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.BB] * 5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.IBB] * 5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.HBP] * 20;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.SAC2] * 5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.SAC1] * 5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.SO] * -5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.ErrorCount] * -10;
        // Outs in play are at-bats without a hit, each scored -5. For example, 7 AB with 2 hits
        // gives -25.
        m_Record[(byte)RECORD_TYPE.CalculatedData] += (GetAB() - GetHits()) * -5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.BRecord19] * -5;
    }
    public void CalcPitcherGongPoint()
    {
        // The pitcher point total also lives in CalculatedData, so one record holds either batter
        // points or pitcher points.
        m_Record[(byte)RECORD_TYPE.CalculatedData] = 0;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.W] * 100;
        // Each full inning of 3 outs is worth 10, and partial innings count for nothing. For
        // example, 20 outs gives 6*10 = 60.
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.IP] > 0 ? m_Record[(byte)RECORD_TYPE.IP] / 3 * 10 : 0;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.K] * 10;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.S] * 40;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.HBO] * 20;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.L] * -25;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.BH] * -3;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.HR] * -10;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.BR] * -5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.IBB2] * -5;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.ER] * -10;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.SA] * 25;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.SF] * 25;
        m_Record[(byte)RECORD_TYPE.CalculatedData] += m_Record[(byte)RECORD_TYPE.BK] * -25;
    }
}
