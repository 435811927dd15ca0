// Game server stand-in: the match scene's own requests (HDLSceneManager).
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
	}
}
