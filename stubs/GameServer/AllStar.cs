// Game server stand-in: the All-Star break's requests (the home run derby's end and the All-Star game's end), read as
// HRDerby_ResultSceneManager and LeagueNetMessage write them and answered with the fields their handlers read, from
// the account's league (LeagueState) and the client's derby and All-Star reward tables.
using System;
using System.Linq;

namespace GameServer
{
	static partial class Handlers
	{
		// LEAGUE_STATE values of the break: the derby, then the All-Star game.
		const byte StateAllStarHRDerby = 2, StateAllStarMatch = 3;
		// BLeagueModeCommon column of the All-Star game's round (E_LEAGUE_COMMON_DATA.eLCD_LEAGUE_ALLSTARGAME_ROUND).
		const int AllStarGameRound = 6;
		// HRDerby_Result: out in the first round (no round reward) up to the champion.
		const byte DerbyRound1 = 0, DerbyChampion = 3;
		// eMailBoxType of the break's rewards: the derby's round reached, the All-Star game's item, the derby's home runs'
		// tier.
		const byte MailDerbyRound = 24, MailAllStarGame = 25, MailDerbyHomeRuns = 41;

		// The next day of the pennant race, after a game or a rest day. The day of the All-Star game (the round
		// PennantraceSchedule marks from BLeagueModeCommon) begins the All-Star break with the home run derby.
		static void NextDay(LeagueState l)
		{
			l.TotalRound++;
			if (l.State == LeagueState.StatePennantRace && l.TotalRound == (int)LeagueCommon(AllStarGameRound))
			{
				l.State = StateAllStarHRDerby;
			}
		}

		// HRDerby_ResultSceneManager.REQ_ALLSTAR_HRDERBY_END: league UID, state, the derby's result (HRDerby_Result),
		// the user's home runs. OnReceiveServerMessage: 0, the next state (the All-Star game), the result and the home
		// runs as kept (the answer carries no reward). The rewards of the lobby's reward panel come by mail: the round's
		// (BHomerunDerbyRoundReward, the row whose record is the result; eMT_LEAGUE_HRDERBY_REWARD with the result) and
		// every home run tier reached (BHomerunDerbyHomerunReward; eMT_LEAGUE_HRDERBY_RECORD_REWARD with its home runs).
		[Request(Protocol.R_LEAGUE_ALLSTAR_HRDERBY_END)]
		static void LeagueAllStarHRDerbyEnd(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			byte state = p.Byte();
			byte result = p.Byte();
			int homeruns = p.Int();
			if (l == null || state != l.State || l.State != StateAllStarHRDerby || result > DerbyChampion)
			{
				c.Send(Protocol.A_LEAGUE_ALLSTAR_HRDERBY_END, new PacketOut().Byte(1));
				return;
			}
			string level = l.Level.ToString();
			string[] round = Tables.Rows("TBL/BHomerunDerbyRoundReward").FirstOrDefault(r => r[0] == level && r[1] == result.ToString());
			for (int i = 2; round != null && result != DerbyRound1 && i + 1 < round.Length; i += 2)
			{
				if (int.Parse(round[i]) > 0)
				{
					SendMail(c, new Mail { Type = MailDerbyRound, Content2 = result, ItemId = int.Parse(round[i]), ItemCount = int.Parse(round[i + 1]) });
				}
			}
			string[] tiers = Tables.Rows("TBL/BHomerunDerbyHomerunReward").FirstOrDefault(r => r[0] == level);
			for (int i = 1; tiers != null && i + 2 < tiers.Length; i += 3)
			{
				if (homeruns >= int.Parse(tiers[i]))
				{
					SendMail(c, new Mail { Type = MailDerbyHomeRuns, Content2 = int.Parse(tiers[i]), ItemId = int.Parse(tiers[i + 1]),
						ItemCount = int.Parse(tiers[i + 2]) });
				}
			}
			l.State = StateAllStarMatch;
			c.Send(Protocol.A_LEAGUE_ALLSTAR_HRDERBY_END, new PacketOut().Byte(0).Byte(l.State).Byte(result).Int(homeruns));
		}

		// LeagueNetMessage._REQ_GAME_END in the All-Star game: league UID, state, play round, total round, the winner
		// (LEAGUE_ALLSTAR_GAME: 1 AL, 2 NL), whether the game's MVP is the user's (int). OnReceiveAllStarGameEnd: 0, the
		// next state (the pennant race again), play round and total round (the break day passed), the winner, the gold
		// paid: the BAllStarGame_RewardTBL row of the level, the user's league winning or not and the season type
		// (BLeagueStart, as LeagueMatchResultScene_AllStarRewardGroup reads it), summed as that screen shows it; its
		// item is given too.
		[Request(Protocol.R_LEAGUE_ALLSTAR_GAME_END)]
		static void LeagueAllStarGameEnd(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			byte state = p.Byte();
			p.Byte();
			byte totalRound = p.Byte();
			byte winner = p.Byte();
			bool myMvp = p.Int() == 1;
			if (l == null || state != l.State || l.State != StateAllStarMatch || totalRound != l.TotalRound
				|| l.MatchState != LeagueState.MatchResult || winner < 1 || winner > 2)
			{
				c.Send(Protocol.A_LEAGUE_ALLSTAR_GAME_END, new PacketOut().Byte(1));
				return;
			}
			Account a = c.Account;
			// TeamID's division (column 5): 1-3 the NL's, the others the AL's (Utility.GetLeague).
			bool myNL = int.Parse(Tables.Rows("TBL/MLB/TeamID").First(r => r[0] == a.TeamUid.ToString())[5]) <= 3;
			bool won = (winner == 2) == myNL;
			string[][] starts = Tables.Rows("TBL/BLeagueStart").ToArray();
			string[] start = starts.FirstOrDefault(r => r[0] == (a.LeagueCount % starts.Length).ToString());
			string season = start == null || start[1] == "0" ? "0" : "1";
			string[] reward = Tables.Rows("TBL/BAllStarGame_RewardTBL")
				.First(r => r[0] == season && r[1] == l.Level.ToString() && r[2] == (won ? "1" : "0"));
			Func<int, int> col = i => int.Parse(reward[i]);
			// Columns: type, level, result, default reward item, its count, level reward, MVP reward, win/lose gold,
			// win/lose item and count.
			int gold = col(4) + col(5) + col(7) + (myMvp ? col(6) : 0);
			a.Point += gold;
			// The client credits the answer's gold only; the win/lose item comes by mail.
			SendMail(c, new Mail { Type = MailAllStarGame, ItemId = col(8), ItemCount = col(9) });
			l.AllStarGame = winner;
			l.State = LeagueState.StatePennantRace;
			l.TotalRound++;
			l.MatchState = LeagueState.MatchReady;
			c.Send(Protocol.A_LEAGUE_ALLSTAR_GAME_END, new PacketOut().Byte(0).Byte(l.State).Byte(l.PlayRound).Byte(l.TotalRound)
				.Byte(l.AllStarGame).Int(gold));
		}
	}
}
