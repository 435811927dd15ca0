/// <summary>
/// Holds point and reward numbers for one league level and match type, with the reward percentage
/// starting at 100.
/// </summary>
public class BLeagueSeasonPoint
{
    public LEAGUE_LEVEL elevel;
    public LEAGUE_MATCH_TYPE eType;

    public int DefaultPoint;
    public int winPoint;

    public int Reward;
    public int WinReward;
    public int LevelReward;
    public int LevelPoint;

    public int HandPlayReward;
    public int MatchMvpReward;
    public int MonthMvpReward;

    public int TypeRewardPercent = 100;
}
