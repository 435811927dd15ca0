/// <summary>
/// Standings for one team in the league table; Init clears ranks, games behind, streak and totals
/// but leaves team number, division and home record untouched.
/// </summary>
public class TeamResult
{
	public byte m_teamUID;							//팀번호
	public LEAGUE_DIVISION m_Division;				//리그 디비전
	public byte m_CurrDivisionRank;					//현재 디비전 랭킹
	public byte m_PrevDivisionRank;					//전 디비전 랭킹
	public byte m_WildCardRank;						//와일드카드 랭킹
	public float m_DivisionGameBehind;				//디비전 게임 경기차
	public float m_WildCardGameBehind;				//와일드 카드 경기차
	public int m_Successive;						//연승/연패
	public int m_Win;								//전체 승수
	public int m_Lose;								//전체 패수
	public int m_HomeWin;							//홈 승점
	public int m_HomeLose;							//홈 패점

	public TeamResult() {}

	public void Init()
	{
		m_CurrDivisionRank = 0;							//현재 디비전 랭킹
		m_PrevDivisionRank = 0;							//전 디비전 랭킹
		m_WildCardRank = 0;								//와일드카드 랭킹
		m_DivisionGameBehind = 0;						//디비전 게임 경기차
		m_WildCardGameBehind = 0;						//와일드 카드 경기차
		m_Successive = 0;								//연승/연패
		m_Win = 0;										//전체 승수
		m_Lose = 0;										//전체 패수
	}

	public float AVG
	{
		get
		{
			// With no games played this divides zero by zero and yields NaN, not zero; e.g. 6
			// wins, 4 losses gives 0.6.
			float Ratio = (float)m_Win / (float)( m_Win + m_Lose );
			return Ratio;
		}

	}

    public int _WIN
    {
        get
        {
            return m_Win;
        }
        set
        {
            m_Win = value;
        }
    }
    
        public int _LOSE
        {
            get
            {
                return m_Lose;
            }
            set
            {
                m_Lose = value;
            }
        }
    
    
    /// <summary>
    /// 게임횟수 계산하기
    /// </summary>
    public int GetTeamMatchCount()
    {
        // Counts only decided games, so a team at 6 wins and 4 losses reports 10.
        return _WIN + _LOSE;
    }
}
