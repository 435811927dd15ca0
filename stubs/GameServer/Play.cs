// Game server stand-in: the match scene's own requests (HDLSceneManager).
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
	static partial class Handlers
	{
		// HDLSceneManager.REQ_GO_AIPLAY: the pause menu hands a league game played by hand to the AI: league UID,
		// state, play round, total round, match UID, the match type asked for (an AI one). ReceiveGoAIPlay: 0, the
		// match type, the ticket stack and the tickets it pays (BTicketTBL, as a broadcast game's start does); 1 when
		// the game is not the league's current one or the tickets are short.
		[Request(Protocol.R_LEAGUE_GAME_BROADCAST)]
		static void LeagueGameBroadcast(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			byte state = p.Byte();
			p.Byte();
			byte totalRound = p.Byte();
			int matchUid = p.Int();
			byte type = p.Byte();
			Account a = c.Account;
			string[] row = Tables.Rows("TBL/BTicketTBL").First(r => r[0] == LeagueTicketMode.ToString());
			int ticketCount = int.Parse(row[3]);
			Item ticket = a == null ? null
				: a.Items.FirstOrDefault(i => (i.TableUid == int.Parse(row[1]) || i.TableUid == int.Parse(row[2])) && i.Count >= ticketCount);
			if (l == null || state != l.State || totalRound != l.TotalRound || matchUid != l.MatchUid
				|| l.MatchState != LeagueState.MatchPlay || ticket == null)
			{
				c.Send(Protocol.A_LEAGUE_GAME_BROADCAST, new PacketOut().Byte(1));
				return;
			}
			Take(a, ticket, ticketCount);
			l.MatchType = type;
			c.Send(Protocol.A_LEAGUE_GAME_BROADCAST, new PacketOut().Byte(0).Byte(type).Int(ticket.Uid).Int(ticketCount));
		}

		// GAMEMODE values.
		const byte ModeMatchDay = 0, ModeLeague = 1, ModeBattle = 2;

		// The games sped up (the account, the mode and the game: the league's game, the battle match, the day's match-day
		// game), each paid once.
		static readonly HashSet<string> s_SpedUp = new HashSet<string>();

		// The account's game of that mode being played (null: none), as the key of s_SpedUp.
		static string PlayedGame(Account a, byte mode)
		{
			string game = null;
			switch (mode)
			{
			case ModeLeague:
				LeagueState l = a.League;
				game = l == null || l.MatchState != LeagueState.MatchPlay ? null : l.Uid + "." + l.MatchUid;
				break;
			case ModeBattle:
				game = Battle(a).MatchId == 0 ? null : Battle(a).MatchId.ToString();
				break;
			case ModeMatchDay:
				MatchDayState m = MatchDay(a);
				game = m.PlayCount == 0 ? null : m.Day + "." + m.PlayCount;
				break;
			}
			return game == null ? null : a.GameIndex + "/" + mode + "/" + game;
		}

		// Whether the account's league game being played was sped up (R_LEAGUE_INFO's double speed).
		static bool LeagueSpedUp(Account a)
		{
			string game = PlayedGame(a, ModeLeague);
			return game != null && s_SpedUp.Contains(game);
		}

		// HDLSceneManager._REQ_DOUBLE_SPEED_PLAY: the text broadcast's fast mode bought: the game mode, the gold it costs
		// (the mode's common table: the double speed cost times its rate; BLeagueModeCommon 8 and 9,
		// BBattleModeCommonTBL 7 and 8, BMatchDay_CommonTBL 3 and 4). A_DOUBLE_SPEED_PLAY: result (0; 1 gold short; 2
		// not the table's cost; 3 no game of that mode being played; 4 sped up already), the gold paid.
		[Request(Protocol.R_DOUBLE_SPEED_PLAY)]
		static void DoubleSpeedPlay(Connection c, PacketIn p)
		{
			byte mode = p.Byte();
			int cost = p.Int();
			Account a = c.Account;
			string game = a == null ? null : PlayedGame(a, mode);
			string[] row = mode == ModeLeague ? Tables.Rows("TBL/BLeagueModeCommon").Last()
				: mode == ModeBattle ? Tables.Rows("TBL/BBattleModeCommonTBL").Last() : Tables.Rows("TBL/BMatchDay_CommonTBL").Last();
			int column = mode == ModeLeague ? 8 : mode == ModeBattle ? 7 : 3;
			int price = (int)(float.Parse(row[column], CultureInfo.InvariantCulture) * float.Parse(row[column + 1], CultureInfo.InvariantCulture));
			byte result = (byte)(game == null ? 3 : s_SpedUp.Contains(game) ? 4 : cost != price ? 2 : a.Point < cost ? 1 : 0);
			if (result == 0)
			{
				a.Point -= cost;
				s_SpedUp.Add(game);
			}
			c.Send(Protocol.A_DOUBLE_SPEED_PLAY, new PacketOut().Byte(result).Int(result == 0 ? cost : 0));
		}
	}
}
