/// <summary>
/// Holds team, batting and pitching totals in arrays indexed by their enums, each sized from that
/// enum's END value.
/// </summary>
public class MyTotalTeamData
{
    public double[] m_Team = new double[(int)TEAMDATA.END];
    public double[] m_Batter = new double[(int)BATTINGDATA.END];
    public float[] m_Pitcher = new float[(int)PITCHINGDATA.END];

    public MyTotalTeamData()
    {
    }

    public void Awake()
    {
        ClearData();
    }

    public void ClearData()
    {
        for (int i = 0; i < (int)TEAMDATA.END; i++)
            m_Team[i] = 0;
        for (int i = 0; i < (int)BATTINGDATA.END; i++)
            m_Batter[i] = 0;
        for (int i = 0; i < (int)PITCHINGDATA.END; i++)
            m_Pitcher[i] = 0;
    }

    /// <summary>
    /// Returns 0 for every type while slot 0 of m_Team is not positive, so slot 0 gates all team
    /// reads.
    /// </summary>
    public double GetTeamData(TEAMDATA eType)
    {
        if (m_Team[0] > 0)
        {
            return m_Team[(int)eType];
        }

        return 0;
    }

    /// <summary>
    /// Adds to the slot rather than overwriting it. Both checks only log, and the value is still
    /// added.
    /// </summary>
    public void SetTeamData(TEAMDATA eType, float SumValue)
    {
        if (SumValue < 0) { UnityEngine.Debug.LogError("SetTeamData error"); }
        if (0 == m_Team[0])
        {
            if (0 != m_Team[(int)eType])
            {
                UnityEngine.Debug.LogError("SetTeamData error2");
            }
        }

        m_Team[(int)eType] += SumValue;
    }

    public double GetPitchingData(PITCHINGDATA eType)
    {
        if (m_Pitcher[0] > 0)
        {
            return m_Pitcher[(int)eType];
        }

        return 0;
    }

    /// <summary>
    /// Unlike the team and pitching getters, batting reads have no slot-0 gate.
    /// </summary>
    public double GetBattingData(BATTINGDATA eType)
    {
        return m_Batter[(int)eType];
    }
}
