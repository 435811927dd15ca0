/*
 * Holds one post-season game: its state, the two team UIDs, each side's score and the round
 * number. The constructor takes the round last, after both scores.
 */
using UnityEngine;

public class PostSeasonTeamInfo
{
    public LEAGUE_STATE     eType;
    public byte             HomeTeamUID;
    public byte             AwayTeamUID;
    public byte             round;
    public short            homescore;
    public short            awayscore;

    public PostSeasonTeamInfo(LEAGUE_STATE _eType, byte _HomeTeamUID, byte _AwayTeamUID, short _homescore, short _awayscore, byte _round)
    {
        this.eType          = _eType;
        this.HomeTeamUID    = _HomeTeamUID;
        this.AwayTeamUID    = _AwayTeamUID;
        this.homescore      = _homescore;
        this.awayscore      = _awayscore;
        this.round          = _round;
    }
}
