// Game server stand-in: the team management requests (TeamManagementSceneManager and its _COACH part): the lineup,
// the roster, training, rank-up, trade, the team deck, and staff and coach cards. Each answers from the account's
// cards and the client's own tables, in the field order the client's A_ handler reads.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	static partial class Handlers
	{
		const byte InvenBatter = 2;		// PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER
		const byte InvenPitcher = 3;	// PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER
		const byte Bench = 100;			// BPLAYER_DEF_POSITION of a bench batter
		const byte Relief = 101;		// and of a relief pitcher

		static Card FindCard(Account a, byte slotType, int uid)
		{
			return a == null ? null : a.Cards.FirstOrDefault(k => k.Uid == uid && k.SlotType == slotType);
		}

		static Card FindCard(Account a, int uid)
		{
			return a == null ? null : a.Cards.FirstOrDefault(k => k.Uid == uid);
		}

		// BPlayerCardTBL columns: 0 card UID, 1 kind (PLAYERCARD_KIND), 3 player UID, 10-14 common stats, 15-18 batter
		// stats, 20-21 pitcher control and speed. BPlayerTBL: 0 player UID, 9 main position.
		static Dictionary<int, string[]> s_CardRows;
		static Dictionary<int, int> s_MainPositions;

		static string[] CardRow(int cardId)
		{
			if (s_CardRows == null)
			{
				s_CardRows = Tables.Rows("TBL/BPlayerCardTBL").Where(r => r.Length > 21).GroupBy(r => int.Parse(r[0])).ToDictionary(g => g.Key, g => g.First());
				s_MainPositions = Tables.Rows("TBL/BPlayerTBL").Where(r => r.Length > 9).GroupBy(r => int.Parse(r[0])).ToDictionary(g => g.Key, g => int.Parse(g.First()[9]));
			}
			string[] row;
			return s_CardRows.TryGetValue(cardId, out row) ? row : null;
		}

		static int MainPosition(Card card)
		{
			string[] row = CardRow(card.CardId);
			int position;
			return row != null && s_MainPositions.TryGetValue(int.Parse(row[3]), out position) ? position : -1;
		}

		// A card's strength as the optimizer weighs it: its common stats, its batting or pitching stats, and the points
		// trained into it.
		static int Rating(Card card, bool pitcher)
		{
			string[] row = CardRow(card.CardId);
			if (row == null)
			{
				return card.AddStats.Sum();
			}
			IEnumerable<int> columns = Enumerable.Range(10, 5).Concat(pitcher ? new[] { 20, 21 } : Enumerable.Range(15, 4));
			return columns.Sum(i => int.Parse(row[i])) + card.AddStats.Sum();
		}

		// The lineup values a card holds in its slot: DH position, non-DH position, batting order (the slot), non-DH order.
		static byte[] LineupValues(Card card)
		{
			return new[] { card.Position, card.NDHPosition, card.BattingOrder, card.NDHBattingOrder };
		}

		static void SetLineupValues(Card card, byte[] values)
		{
			card.Position = values[0];
			card.NDHPosition = values[1];
			card.BattingOrder = values[2];
			card.NDHBattingOrder = values[3];
		}

		// TeamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX: DH flag, position-changed flag, slot type, then each
		// card's UID, positions and orders. The two cards trade places: each takes the other's positions and orders.
		// ReceiveUpdateSlotIndex: the two flags, the slot type, each card's UID and new values (in the request's order),
		// the result (1: a card is not in that lineup).
		[Request(Protocol.R_TEAM_PLAYERCARD_UPDATE_SLOTINDEX)]
		static void TeamPlayerCardUpdateSlotIndex(Connection c, PacketIn p)
		{
			byte dh = p.Byte();
			byte positionChanged = p.Byte();
			byte type = p.Byte();
			int uid1 = p.Int();
			p.Int();
			int uid2 = p.Int();
			p.Int();
			Card card1 = FindCard(c.Account, type, uid1);
			Card card2 = FindCard(c.Account, type, uid2);
			byte result = (byte)(card1 == null || card2 == null || type > Card.EquipPitcher ? 1 : 0);
			if (result == 0)
			{
				byte[] values1 = LineupValues(card1);
				SetLineupValues(card1, LineupValues(card2));
				SetLineupValues(card2, values1);
			}
			PacketOut answer = new PacketOut().Byte(dh).Byte(positionChanged).Byte(type);
			foreach (var card in new[] { new { Uid = uid1, Card = card1 }, new { Uid = uid2, Card = card2 } })
			{
				answer.Int(card.Uid);
				foreach (byte value in card.Card == null ? new byte[4] : LineupValues(card.Card))
				{
					answer.Byte(value);
				}
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_UPDATE_SLOTINDEX, answer.Byte(result));
		}

		// TeamManagementSceneManager.REQ_TEAMCARD_UPDATE_DEFECNCE_POSITION: DH flag, card type, then each batter's UID
		// and positions. The two batters trade the positions of the lineup shown (DH or non-DH); in the non-DH lineup a
		// batter who leaves it (position 0) also trades batting orders with the one who comes in.
		// ReceiveTeamCardUpdatePosition: DH flag, type, each UID with its new positions, the result, then the two
		// batters' non-DH batting orders.
		[Request(Protocol.R_TEAM_PLAYERCARD_UPDATE_POSITION)]
		static void TeamPlayerCardUpdatePosition(Connection c, PacketIn p)
		{
			byte dh = p.Byte();
			byte type = p.Byte();
			int uid1 = p.Int();
			p.Byte();
			p.Byte();
			int uid2 = p.Int();
			Card card1 = FindCard(c.Account, Card.EquipBatter, uid1);
			Card card2 = FindCard(c.Account, Card.EquipBatter, uid2);
			byte result = (byte)(card1 == null || card2 == null ? 1 : 0);
			if (result == 0 && dh == 1)
			{
				byte position = card1.Position;
				card1.Position = card2.Position;
				card2.Position = position;
			}
			else if (result == 0)
			{
				if (card1.NDHPosition == 0 || card2.NDHPosition == 0)
				{
					byte order = card1.NDHBattingOrder;
					card1.NDHBattingOrder = card2.NDHBattingOrder;
					card2.NDHBattingOrder = order;
				}
				byte position = card1.NDHPosition;
				card1.NDHPosition = card2.NDHPosition;
				card2.NDHPosition = position;
			}
			card1 = card1 ?? new Card();
			card2 = card2 ?? new Card();
			c.Send(Protocol.A_TEAM_PLAYERCARD_UPDATE_POSITION, new PacketOut().Byte(dh).Byte(type)
				.Int(uid1).Byte(card1.Position).Byte(card1.NDHPosition).Int(uid2).Byte(card2.Position).Byte(card2.NDHPosition)
				.Byte(result).Byte(card1.NDHBattingOrder).Byte(card2.NDHBattingOrder));
		}

		// TeamManagementSceneManager.REQ_TEAMCARD_OPTIMIZER: 1 for the batters, 0 for the pitchers. Each lineup slot keeps
		// its position and orders and takes the strongest card that fits it, from the lineup and the inventory: a
		// fielder's slot a batter of that main position (else the strongest left), the DH and bench slots the strongest
		// left; the five starting pitchers are the strongest pitchers, the relievers the next. Cards left over go to the
		// inventory. ReceiveTeamCardOptimizer: result, the flag, the count, then each slot's card UID, card type,
		// batting order, non-DH order and position (MyTeamPlayerCardManager.UpdateOptimizer takes the position for both
		// lineups).
		[Request(Protocol.R_TEAM_PLAYERCARD_OPTIMIZER)]
		static void TeamPlayerCardOptimizer(Connection c, PacketIn p)
		{
			bool batters = p.Byte() == 1;
			Account a = c.Account;
			if (a == null)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_OPTIMIZER, new PacketOut().Byte(1));
				return;
			}
			byte equip = batters ? Card.EquipBatter : Card.EquipPitcher;
			byte inven = batters ? InvenBatter : InvenPitcher;
			// The pitcher who bats ninth without the DH stands in the batters' list only as the client's mirror.
			List<Card> slots = a.Cards.Where(k => k.SlotType == equip).OrderBy(k => k.BattingOrder).ToList();
			List<Card> free = slots.Concat(a.Cards.Where(k => k.SlotType == inven)).OrderByDescending(k => Rating(k, !batters)).ToList();
			List<byte[]> values = slots.Select(LineupValues).ToList();
			Card[] chosen = new Card[slots.Count];
			for (int i = 0; i < slots.Count; i++)
			{
				byte position = values[i][0];
				bool fielder = batters && position > 1 && position < Bench;
				chosen[i] = (fielder ? free.FirstOrDefault(k => MainPosition(k) == position) : null) ?? free[0];
				free.Remove(chosen[i]);
			}
			foreach (Card left in free.Where(k => k.SlotType == equip))
			{
				left.SlotType = inven;
				SetLineupValues(left, new byte[4]);
			}
			PacketOut answer = new PacketOut().Byte(0).Byte((byte)(batters ? 1 : 0)).Byte((byte)slots.Count);
			for (int i = 0; i < slots.Count; i++)
			{
				chosen[i].SlotType = equip;
				SetLineupValues(chosen[i], new[] { values[i][0], values[i][0], values[i][2], values[i][3] });
				answer.Int(chosen[i].Uid).Byte(batters ? Card.EquipBatter : Card.EquipPitcher).Byte(values[i][2]).Byte(values[i][3]).Byte(values[i][0]);
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_OPTIMIZER, answer);
		}

		// TeamManagementSceneManager.NOTIFY_TEAMDECK_UPDATE: the team deck now applied (BTeamDeckTBL UID, 0 none). No
		// answer; BASEINFO carries it back at the next login.
		[Request(Protocol.N_TEAMINFO_TEAMDECK)]
		static void TeamInfoTeamDeck(Connection c, PacketIn p)
		{
			int deck = p.Int();
			if (c.Account != null)
			{
				c.Account.TeamDeck = deck;
			}
		}
	}
}
