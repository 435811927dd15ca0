/// <summary>
/// Maps between league-specific season awards and league-neutral award types, and gathers an award
/// winner's season stats. The two GetAwardType overloads are inverses for the Cy Young, Hank Aaron,
/// relief and MVP awards, with the World Series MVP as the fallback in both directions. GetAward
/// and GetSlugger read winners from the current league ranking, and PlayerBaseInfo and
/// PlayerAwardRecord hold the copied values.
/// </summary>
public class SeasonAwardPlayer
{
    public SeasonAwardPlayer(){}

    /// <summary>
    /// Folds the AL and NL variants of each award into one type. Any value not listed, such as
    /// eSA_WS_MVP, lands on eLAT_MVP_WS.
    /// </summary>
    public static E_LEAGUE_AWARD_TYPE GetAwardType(SEASON_AWARDS type)
    {
        if (type == SEASON_AWARDS.eSA_AL_CY_YOUNG || type == SEASON_AWARDS.eSA_NL_CY_YOUNG)
        {
            return E_LEAGUE_AWARD_TYPE.eLAT_CYYOUNG;
        }
        else if (type == SEASON_AWARDS.eSA_AL_HANK_AARON || type == SEASON_AWARDS.eSA_NL_HANK_AARON)
        {
            return E_LEAGUE_AWARD_TYPE.eLAT_HANKAARON;
        }
        else if (type == SEASON_AWARDS.eSA_AL_RELIEF_MAN || type == SEASON_AWARDS.eSA_NL_RELIEF_MAN)
        {
            return E_LEAGUE_AWARD_TYPE.eLAT_RELIEF;
        }
        else if (type == SEASON_AWARDS.eSA_AL_MVP || type == SEASON_AWARDS.eSA_NL_MVP)
        {
            return E_LEAGUE_AWARD_TYPE.eLAT_LEAGUE_MVP;
        }
        
        return E_LEAGUE_AWARD_TYPE.eLAT_MVP_WS;
    }

    /// <summary>
    /// Any league other than AL picks the NL variant. Example: eLAT_RELIEF with NL gives
    /// eSA_NL_RELIEF_MAN, while eLAT_MVP_WS or any unlisted type gives eSA_WS_MVP whatever the
    /// league.
    /// </summary>
    public static SEASON_AWARDS GetAwardType(E_LEAGUE_AWARD_TYPE type, TEAM_LEAGUE league)
    {
        if (type == E_LEAGUE_AWARD_TYPE.eLAT_CYYOUNG)
        {
            if (league == TEAM_LEAGUE.AL)
                return SEASON_AWARDS.eSA_AL_CY_YOUNG;
            else
                return SEASON_AWARDS.eSA_NL_CY_YOUNG;
        }
        else if (type == E_LEAGUE_AWARD_TYPE.eLAT_HANKAARON)
        {
            if (league == TEAM_LEAGUE.AL)
                return SEASON_AWARDS.eSA_AL_HANK_AARON;
            else
                return SEASON_AWARDS.eSA_NL_HANK_AARON;
        }
        else if (type == E_LEAGUE_AWARD_TYPE.eLAT_RELIEF)
        {
            if (league == TEAM_LEAGUE.AL)
                return SEASON_AWARDS.eSA_AL_RELIEF_MAN;
            else
                return SEASON_AWARDS.eSA_NL_RELIEF_MAN;
        }
        else if (type == E_LEAGUE_AWARD_TYPE.eLAT_LEAGUE_MVP)
        {
            if (league == TEAM_LEAGUE.AL)
                return SEASON_AWARDS.eSA_AL_MVP;
            else
                return SEASON_AWARDS.eSA_NL_MVP;
        }

        return SEASON_AWARDS.eSA_WS_MVP;
    }

    /// <summary>
    /// When the ranking has no winner for the award, the record comes back with every field at its
    /// default of zero rather than null. Both pitching and batting stats are copied whatever the
    /// player's role.
    /// </summary>
    public static PlayerAwardRecord GetAward(SEASON_AWARDS type)
    {
        PlayerAwardRecord record = new PlayerAwardRecord();

        PlayerCard card = LeagueManager.LeagueInfo.GetLeagueRank().GetAwardPlayer(type);
        if(card != null)
        {
            record.m_cardID = card.GetCardID();
            record.m_teamUID = card.GetTeamID();
            record.m_outs = card.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS);
            record.m_win = card.GetTotalRecordValue(PLAYERCARD_RECORD.WIN);
            record.m_lose = card.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE);
            // ERA, WHIP, AVG, hits and OPS come from the card's total record object; the counts
            // come from GetTotalRecordValue.
            record.m_era = card.GetTotalRecord().GetERA();
            record.m_save = card.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE);
            record.m_so = card.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS);
            record.m_whip = card.GetTotalRecord().GetWHIP();
            record.m_bat = card.GetTotalRecordValue(PLAYERCARD_RECORD.BATS);
            record.m_avg = card.GetTotalRecord().GetAVG();
            record.m_hits = card.GetTotalRecord().GetHits();
            record.m_ops = card.GetTotalRecord().GetOPS();
            record.m_hr = card.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN);
            record.m_rbi = card.GetTotalRecordValue(PLAYERCARD_RECORD.RBI);
            record.m_sb = card.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS);
        }
        return record;
    }
       
    public static PlayerCard GetSlugger(BPLAYER_DEF_POSITION pos, bool bAL)
    {
        return LeagueManager.LeagueInfo.GetLeagueRank().GetSlugger(pos, bAL);
    }
}

/// <summary>
/// Identity shared by award records: the card ID and the team UID it was taken from.
/// </summary>
public class PlayerBaseInfo
{
    public uint m_cardID;
    public byte m_teamUID;
    
    public PlayerBaseInfo() { }

    public virtual void Init()
    {
        m_cardID = 0;
        m_teamUID = 0;
    }
}

/// <summary>
/// Pitching totals come first, then batting totals. Init also resets the base identity through
/// base.Init.
/// </summary>
public class PlayerAwardRecord : PlayerBaseInfo
{
    public int m_outs;
    public int m_win;
    public int m_lose;
    public float m_era;
    public int m_save;
    public int m_so;
    public float m_whip;

    public int m_bat;
    public float m_avg;
    public int m_hits;
    public float m_ops;
    public int m_hr;
    public int m_rbi;
    public int m_sb;

    public PlayerAwardRecord() { }

    public override void Init()
    {
        base.Init();
        m_outs = 0;
        m_win = 0;
        m_lose = 0;
        m_era = 0;
        m_save = 0;
        m_so = 0;
        m_whip = 0;
        m_bat = 0;
        m_avg = 0;
        m_hits = 0;
        m_ops = 0;
        m_hr = 0;
        m_rbi = 0;
        m_sb = 0;
    }
}
