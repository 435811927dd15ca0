using UnityEngine;

/// <summary>
/// 스태미너. (최대값, 현재값, 이전값)
/// </summary>
public class PlayerStamina
{
    public float m_max;      //최대값
    public float m_Current;  //현재값
    public float m_Before;   //이전값
}

/// <summary>
/// 건강. (현재값, 이전값)
/// </summary>
public class PlayerCondition
{
    public int m_Currnt;
    public int m_Before;
}

/// <summary>
/// 선수의 위치 (손님이면 -1)
/// </summary>
public class PlayerPosition
{
    /// <summary>
    /// -1 is the default, which marks a guest player rather than a fielding position.
    /// </summary>
    public int m_Position = -1;
}

public class LastHItterRecord
{
    /// <summary>
    /// bat is the batter's order number and record the outcome, both stored as raw ints.
    /// </summary>
    public int bat = 0;		//타자 순번
    public int record = 0;  //결과
    public LastHItterRecord(int _bat, int _record)
    {
        bat = _bat;
        record = _record;
    }
}
