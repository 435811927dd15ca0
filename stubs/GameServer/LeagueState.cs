// Game server stand-in: the league an account plays (one season at a time), as the client reports it: the league's
// numbers (LeagueInfo), the match under way, each day's results and the players' season records (what A_LEAGUE_INFO,
// A_LEAGUE_INFO_ROUND and E_LEAGUE_INFO_RECORD give back to a client that lost its local copy), and the week's
// hand-play records (E_LEAGUE_INFO_RECORD_EX and the weekly achievement ranking).
using System;
using System.Collections.Generic;

namespace GameServer
{
	sealed class LeagueState
	{
		// LEAGUE_STATE and LEAGUE_MATCH_STATE values the server sets.
		public const byte StateNone = 0;
		public const byte StatePennantRace = 1;
		public const byte MatchReady = 0;
		public const byte MatchPlay = 1;
		public const byte MatchResult = 2;

		static int s_LastUid;

		public readonly int Uid = ++s_LastUid;
		public byte Level;
		public byte State = StatePennantRace;
		public byte PlayRound = 1;
		public byte TotalRound;
		public int Point;
		public int RosterVersion;
		public byte AllStarGame;

		public int MatchUid;
		public byte MatchState = MatchReady;
		public byte MatchType;
		public bool Won;
		public byte HandPlayCount;
		public readonly List<int> Careers = new List<int>();

		// The day's results as the client sends them: state, total round, home, away, home score, away score.
		public readonly List<short[]> Results = new List<short[]>();

		// Season records: (team, card: the unique id for the account's own team, else the card table UID, record type).
		public readonly Dictionary<Tuple<byte, int, byte>, int> Records = new Dictionary<Tuple<byte, int, byte>, int>();

		// The day's records of the account's own cards (unique id, record type), for their stamina and experience.
		public readonly Dictionary<Tuple<int, byte>, int> Today = new Dictionary<Tuple<int, byte>, int>();
		public readonly Dictionary<int, byte> PitcherStamina = new Dictionary<int, byte>();

		// The season awards (type, position, team, card), as reported at the end of the pennant race.
		public readonly List<int[]> Awards = new List<int[]>();

		// The second reward of the last game (item UID, count), given when the player pays for one more pick.
		public int RewardItem;
		public int RewardCount;

		public LeagueState(byte level, byte firstRound, int rosterVersion)
		{
			Level = level;
			TotalRound = firstRound;
			RosterVersion = rosterVersion;
		}
	}
}
