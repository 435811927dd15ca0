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
			// The client takes the slot's one position for both lineups, so each slot takes the non-DH order of the one
			// that held that position without the DH (a fielder's place, or the DH's place off that lineup); the others
			// (the bench) take the orders left, in slot order.
			List<byte> orders = values.Select(v => v[3]).OrderBy(o => o).ToList();
			byte[] ndhOrders = new byte[slots.Count];
			bool[] placed = new bool[slots.Count];
			for (int i = 0; i < slots.Count; i++)
			{
				byte[] held = batters && values[i][0] < Bench ? values.FirstOrDefault(v => v[1] == values[i][0]) : null;
				if (held != null && orders.Remove(held[3]))
				{
					ndhOrders[i] = held[3];
					placed[i] = true;
				}
			}
			for (int i = 0; i < slots.Count; i++)
			{
				if (!placed[i])
				{
					ndhOrders[i] = batters ? orders[0] : values[i][3];
					orders.Remove(ndhOrders[i]);
				}
			}
			PacketOut answer = new PacketOut().Byte(0).Byte((byte)(batters ? 1 : 0)).Byte((byte)slots.Count);
			for (int i = 0; i < slots.Count; i++)
			{
				values[i][3] = ndhOrders[i];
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
	
		// TeamManagementSceneManager.REQ_TEAMCARD_EQUIPUPDATE: the type the inventory card takes and its UID, the type
		// the lineup card takes and its UID, then the lineup card's orders and positions. The inventory card takes the
		// lineup card's slot, orders and positions; the lineup card goes to the inventory. ReceiveEquipUpdate: each
		// card's type as it was and UID, the slot values moved, the result (1: a card is not where it should be, 2: a
		// card of the other kind).
		[Request(Protocol.R_TEAM_PLAYERCARD_EQUIPUPDATE)]
		static void TeamPlayerCardEquipUpdate(Connection c, PacketIn p)
		{
			byte toEquip = p.Byte();
			int invenUid = p.Int();
			byte toInven = p.Byte();
			int lineupUid = p.Int();
			Card inven = FindCard(c.Account, invenUid);
			Card lineup = FindCard(c.Account, lineupUid);
			byte result = (byte)(inven == null || lineup == null || inven.SlotType < InvenBatter || lineup.SlotType > Card.EquipPitcher ? 1
				: inven.SlotType != lineup.SlotType + InvenBatter ? 2 : 0);
			PacketOut answer = new PacketOut().Byte(inven == null ? toInven : inven.SlotType).Int(invenUid)
				.Byte(lineup == null ? toEquip : lineup.SlotType).Int(lineupUid);
			byte[] values = lineup == null ? new byte[4] : LineupValues(lineup);
			answer.Byte(values[2]).Byte(values[3]).Byte(values[0]).Byte(values[1]);
			if (result == 0)
			{
				inven.SlotType = lineup.SlotType;
				SetLineupValues(inven, values);
				lineup.SlotType = toInven;
				SetLineupValues(lineup, new byte[4]);
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_EQUIPUPDATE, answer.Byte(result));
		}

		// TeamManagementSceneManager.R_TEAM_PLAYERCARD_LOCK: the card and the lock state it asks for (1 locked).
		// ReceivePlayerCardLock: result (1 no such card), then the card and its lock state.
		[Request(Protocol.R_TEAM_PLAYERCARD_LOCK)]
		static void TeamPlayerCardLock(Connection c, PacketIn p)
		{
			Card card = FindCard(c.Account, p.Int());
			byte state = p.Byte();
			if (card == null)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_LOCK, new PacketOut().Byte(1));
				return;
			}
			card.Lock = (byte)(state == 1 ? 1 : 0);
			c.Send(Protocol.A_TEAM_PLAYERCARD_LOCK, new PacketOut().Byte(0).Int(card.Uid).Byte(card.Lock));
		}

		// TeamManagementSceneManager.REQ_TEAMCARD_DELETE: type and UID of an inventory card to release. ReceiveDeleteCard:
		// type, UID, result (1: no such inventory card, 2: locked).
		[Request(Protocol.R_TEAM_PLAYERCARD_DELETE)]
		static void TeamPlayerCardDelete(Connection c, PacketIn p)
		{
			byte type = p.Byte();
			int uid = p.Int();
			Card card = FindCard(c.Account, type, uid);
			byte result = (byte)(card == null || type < InvenBatter ? 1 : card.Lock == 1 ? 2 : 0);
			if (result == 0)
			{
				c.Account.Cards.Remove(card);
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_DELETE, new PacketOut().Byte(type).Int(uid).Byte(result));
		}

		// TeamManagementSceneManager.REQ_TEAMITEM_USECARD: the card's type and UID, the item. A condition item raises
		// the card's condition by its effect value, a health item its stamina. MyTeamPlayerCardManager._OnRecvPacket:
		// result (1 no card, 2 no item, 3 an item of no use on a card), type, UID, item, its effect category and
		// value.
		[Request(Protocol.R_TEAM_PLAYERCARD_USEITEM)]
		static void TeamPlayerCardUseItem(Connection c, PacketIn p)
		{
			byte type = p.Byte();
			int uid = p.Int();
			int itemUid = p.Int();
			Card card = FindCard(c.Account, type, uid);
			Item item = c.Account == null ? null : c.Account.Items.FirstOrDefault(i => i.Uid == itemUid && i.Count > 0);
			string[] row = item == null ? null : Tables.Item(item.TableUid);
			byte category = row == null ? (byte)0 : byte.Parse(row[7]);
			byte value = row == null ? (byte)0 : (byte)Math.Min(255, int.Parse(row[8]));
			byte result = (byte)(card == null ? 1 : row == null ? 2 : category != EffectConditionUp && category != EffectFillHealth ? 3 : 0);
			if (result == 0)
			{
				item.Count--;
				if (category == EffectConditionUp)
				{
					card.Condition = (byte)Math.Min(ConditionBest, card.Condition + value);
				}
				else
				{
					card.Stamina = (byte)Math.Min(255, card.Stamina + value);
				}
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_USEITEM, new PacketOut().Byte(result).Byte(type).Int(uid).Int(itemUid).Byte(category).Byte(value));
		}

		const byte EffectConditionUp = 8;	// ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP
		const byte EffectFillHealth = 9;	// E_FILL_HEALTH

		// GameCommonTBL: one row of values in GAMECOMMON_DATA order.
		static float GameCommonValue(int index)
		{
			string[] row = Tables.Rows("TBL/GameCommonTBL").FirstOrDefault();
			return row == null || row.Length <= index ? 0 : float.Parse(row[index], System.Globalization.CultureInfo.InvariantCulture);
		}

		static int Kind(Card card)
		{
			string[] row = CardRow(card.CardId);
			return row == null ? 0 : int.Parse(row[1]);
		}

		// GAMECOMMON_DATA: experience a material card of each kind gives (0-6), stat points that make a card of kind
		// 2-7 a master (7-12), each kind's experience to the next stat point (13-18), each kind's trade value (19-25).
		static float ChangeExp(Card card) { return GameCommonValue(Kind(card) - 1); }
		static float MaxExp(Card card) { return Kind(card) < 2 ? 0 : GameCommonValue(13 + Kind(card) - 2); }
		static int MixValue(Card card) { return (int)GameCommonValue(19 + Kind(card) - 1); }

		// TeamManagementSceneManager.REQ_TEAMCARD_UPDATEEXP_GABAGECARD: the card trained, the material cards (type,
		// UID), the boosters used (item, 0, count). The materials go; their experience and each booster's (count times
		// its effect value) go to the card; a full gauge turns into a stat point. ReceiveGabageCard: result (2 no such
		// card, 3 the gauge is full already, 4 a material is locked or in the lineup), card type and UID, its stat
		// points and experience, the materials removed, the boosters left (item, table UID, count).
		[Request(Protocol.R_TEAM_PLAYERCARD_TRAINING)]
		static void TeamPlayerCardTraining(Connection c, PacketIn p)
		{
			byte type = p.Byte();
			int uid = p.Int();
			List<Card> materials = new List<Card>();
			List<int> materialUids = new List<int>();
			for (int n = p.Byte(); n > 0; n--)
			{
				byte materialType = p.Byte();
				int materialUid = p.Int();
				materialUids.Add(materialUid);
				materials.Add(FindCard(c.Account, materialType, materialUid));
			}
			List<KeyValuePair<Item, int>> boosters = new List<KeyValuePair<Item, int>>();
			for (int n = p.Byte(); n > 0; n--)
			{
				int itemUid = p.Int();
				p.Int();
				int count = p.UShort();
				Item item = c.Account == null ? null : c.Account.Items.FirstOrDefault(i => i.Uid == itemUid);
				boosters.Add(new KeyValuePair<Item, int>(item, count));
			}
			Card card = FindCard(c.Account, type, uid);
			byte result = (byte)(card == null || MaxExp(card) <= 0 ? 2 : card.Exp >= MaxExp(card) ? 3
				: materials.Any(m => m == null || m == card || m.Lock == 1 || m.SlotType < InvenBatter)
				|| boosters.Any(b => b.Key == null || b.Key.Count < b.Value) ? 4 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_TRAINING, new PacketOut().Byte(result));
				return;
			}
			float exp = card.Exp + materials.Sum(ChangeExp);
			foreach (KeyValuePair<Item, int> booster in boosters)
			{
				string[] row = Tables.Item(booster.Key.TableUid);
				exp += booster.Value * (row == null ? 0 : int.Parse(row[8]));
				booster.Key.Count = (ushort)(booster.Key.Count - booster.Value);
			}
			if (exp >= MaxExp(card))
			{
				card.StatPoint++;
				exp = 0;
			}
			card.Exp = exp;
			materials.ForEach(m => c.Account.Cards.Remove(m));
			PacketOut answer = new PacketOut().Byte(0).Byte(type).Int(uid).Byte(card.StatPoint).Float(card.Exp).Byte((byte)materials.Count);
			foreach (Card m in materials)
			{
				answer.Byte(m.SlotType).Int(m.Uid);
			}
			answer.Byte((byte)boosters.Count);
			foreach (KeyValuePair<Item, int> booster in boosters)
			{
				answer.Int(booster.Key.Uid).Int(booster.Key.TableUid).UShort((ushort)booster.Value);
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_TRAINING, answer);
		}

		// TeamManagementSceneManager.REQ_TEAMCARD_ENCHANT: the card, then the stats (PLAYERCARD_ADD_STAT) and the
		// points put into each. The card's stat points pay for them, one each. ReceiveEnchant: result (1 no such card,
		// 4 not enough stat points), card type and UID, the points spent, the stats raised and by how much.
		[Request(Protocol.R_TEAM_PLAYERCARD_ENCHANT)]
		static void TeamPlayerCardEnchant(Connection c, PacketIn p)
		{
			byte type = p.Byte();
			int uid = p.Int();
			List<byte[]> stats = new List<byte[]>();
			for (int n = p.Byte(); n > 0; n--)
			{
				stats.Add(new[] { p.Byte(), p.Byte() });
			}
			Card card = FindCard(c.Account, type, uid);
			int cost = stats.Sum(st => st[1]);
			byte result = (byte)(card == null || stats.Any(st => st[0] >= card.AddStats.Length) ? 1 : cost > card.StatPoint ? 4 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_ENCHANT, new PacketOut().Byte(result));
				return;
			}
			card.StatPoint = (byte)(card.StatPoint - cost);
			PacketOut answer = new PacketOut().Byte(0).Byte(type).Int(uid).Byte((byte)cost).Byte((byte)stats.Count);
			foreach (byte[] st in stats)
			{
				card.AddStats[st[0]] += st[1];
				answer.Byte(st[0]).Byte(st[1]);
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_ENCHANT, answer);
		}

		// TeamManagementSceneManager.R_TEAM_PLAYERCARD_HIDDENSTAT: the card, a coach item (0 none), the hidden stat slot
		// (0-2), the value. Without an item a stat point opens the slot (value 1); a coach item puts its hidden stat
		// (its effect value) into an open slot and is used up. A_TEAM_PLAYERCARD_HIDDENSTAT: result (1 no card, 2 no
		// item, 3 no coach item, 4 the slot can't take it), card type and UID, stat points spent, item, slot, value.
		[Request(Protocol.R_TEAM_PLAYERCARD_HIDDENSTAT)]
		static void TeamPlayerCardHiddenStat(Connection c, PacketIn p)
		{
			byte type = p.Byte();
			int uid = p.Int();
			int itemUid = p.Int();
			byte slot = p.Byte();
			p.Byte();
			Card card = FindCard(c.Account, type, uid);
			Item item = itemUid == 0 || c.Account == null ? null : c.Account.Items.FirstOrDefault(i => i.Uid == itemUid && i.Count > 0);
			string[] row = item == null ? null : Tables.Item(item.TableUid);
			byte result = (byte)(card == null ? 1 : itemUid != 0 && item == null ? 2 : row != null && row[3] != CategoryCoachItem ? 3
				: slot >= card.HiddenStats.Length || (item == null ? card.HiddenStats[slot] != 0 || card.StatPoint < 1 : card.HiddenStats[slot] == 0) ? 4 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_HIDDENSTAT, new PacketOut().Byte(result));
				return;
			}
			byte cost = (byte)(item == null ? 1 : 0);
			card.StatPoint -= cost;
			card.HiddenStats[slot] = item == null ? 1 : int.Parse(row[8]);
			if (item != null)
			{
				item.Count--;
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_HIDDENSTAT, new PacketOut().Byte(0).Byte(type).Int(uid).Byte(cost).Int(itemUid).Byte(slot)
				.Byte((byte)card.HiddenStats[slot]));
		}

		const string CategoryCoachItem = "4";	// ItemInfo.E_ITEM_CATEGORY.E_COACHITEM

		// The card of the same player one kind up (BPlayerCardTBL), 0 if the table has none.
		static int NextKindCard(Card card)
		{
			string[] row = CardRow(card.CardId);
			if (row == null)
			{
				return 0;
			}
			int kind = int.Parse(row[1]) + 1;
			return s_CardRows.Values.Where(r => r[3] == row[3] && int.Parse(r[1]) == kind).Select(r => int.Parse(r[0])).FirstOrDefault();
		}

		// TeamManagementSceneManager.R_TEAM_PLAYERCARD_RANKUP: the card to rank up, the material card (UID -1 none),
		// the team points offered. BRuleMixUp (rows for silver, gold, platinum, signature: gold cost, star cost,
		// success percent, percent more with team points) sets the price and the odds; the material goes either way,
		// a success turns the card into the same player's card one kind up. A_TEAM_PLAYERCARD_RANKUP: the request's
		// cards, the team points used, the result (1 not enough gold or stars, 2 the card can't rank up, 5 no such
		// card); then gold and stars paid, success, attempts so far, the animation (1 success, 0 failure), 0, the new
		// card, its stamina, its type, its ten added stats.
		[Request(Protocol.R_TEAM_PLAYERCARD_RANKUP)]
		static void TeamPlayerCardRankUp(Connection c, PacketIn p)
		{
			byte type = p.Byte();
			int uid = p.Int();
			byte materialType = p.Byte();
			int materialUid = p.Int();
			int teamPoint = p.Int();
			Account a = c.Account;
			Card card = FindCard(a, type, uid);
			Card material = materialUid > 0 ? FindCard(a, materialType, materialUid) : null;
			string[] rule = card == null ? null : Tables.Rows("TBL/BRuleMixUp").Skip(Kind(card) - 2).FirstOrDefault();
			int next = card == null ? 0 : NextKindCard(card);
			int gold = rule == null ? 0 : int.Parse(rule[2]);
			int stars = rule == null || material != null ? 0 : int.Parse(rule[3]);
			byte result = (byte)(card == null || materialUid > 0 && (material == null || material == card || material.Lock == 1) ? 5
				: rule == null || next == 0 || Kind(card) < 2 ? 2 : a.Point < gold || a.Cash < stars ? 1 : 0);
			int used = result == 0 ? teamPoint : 0;
			PacketOut answer = new PacketOut().Byte(type).Int(uid).Byte(materialType).Int(materialUid).Int(used).Byte(result);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_RANKUP, answer);
				return;
			}
			a.Point -= gold;
			a.Cash -= stars;
			if (material != null)
			{
				a.Cards.Remove(material);
			}
			int percent = int.Parse(rule[4]) + (used > 0 ? int.Parse(rule[5]) : 0);
			bool success = s_Random.Next(100) < percent;
			card.RankupAttempts++;
			if (success)
			{
				// The card keeps its training (the client keeps its stats, and a kind's master count adds to the last's).
				card.CardId = next;
				string[] row = CardRow(next);
				card.Stamina = (byte)Math.Clamp(int.Parse(row[10]), 0, 255);
			}
			answer.Int(gold).Int(stars).Byte((byte)(success ? 1 : 0)).Int(card.RankupAttempts).Byte((byte)(success ? 1 : 0)).Int(0)
				.Int(success ? next : -1).Byte(card.Stamina).Byte(card.SlotType);
			foreach (int stat in card.AddStats)
			{
				answer.Byte((byte)stat);
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_RANKUP, answer);
		}

		// The trade offers waiting for the player's pick, by account.
		static readonly Dictionary<Account, int[]> s_TradeOffers = new Dictionary<Account, int[]>();

		// BRuleMix: the row for a trade value. Columns: 0 value, 1-12 SE and PAA
		// thresholds and results, 13-18 unused, 19 trade type (1 gold, 2 stars), 20 cost, 21-26 re-trade types and
		// costs (normal, SE, PAA), 27-33 the percent of each card kind (bronze first).
		static string[] MixRule(int value)
		{
			return Tables.Rows("TBL/BRuleMix").FirstOrDefault(r => r.Length > 33 && int.Parse(r[0]) == value);
		}

		// Four cards of one kind drawn by the rule's odds, from the cards of that kind the table holds.
		static int[] TradeOffers(string[] rule)
		{
			int roll = s_Random.Next(100), kind = 1;
			for (int i = 0; i < 7; i++)
			{
				roll -= int.Parse(rule[27 + i]);
				if (roll < 0)
				{
					kind = i + 1;
					break;
				}
			}
			CardRow(0);
			List<int> pool = s_CardRows.Values.Where(r => int.Parse(r[1]) == kind).Select(r => int.Parse(r[0])).ToList();
			return Enumerable.Range(0, 4).Select(i => pool.Count == 0 ? 0 : pool[s_Random.Next(pool.Count)]).ToArray();
		}

		// TeamManagementSceneManager.REQ_TEAMCARD_TRADE: re-trade flag, the gold and stars the player agreed to, the
		// league and region filters, the inventory cards given (type, UID; none on a re-trade). The cards go, their
		// kinds' trade values add up to the BRuleMix row that sets the price and the odds, and four cards of one kind
		// are offered. ReceiveTeamCardTrade: result (2 a card can't be given, 3 the price is not what the player
		// agreed to or can't be paid); gold and stars paid, the four offers, the PAA and SE conditions, the cards
		// removed (type, UID).
		[Request(Protocol.R_TEAM_PLAYERCARD_TRADE)]
		static void TeamPlayerCardTrade(Connection c, PacketIn p)
		{
			bool retrade = p.Byte() > 0;
			int point = p.Int();
			int cash = p.Int();
			p.Byte();
			p.Byte();
			List<Card> given = new List<Card>();
			bool known = true;
			for (int n = p.Byte(); n > 0; n--)
			{
				Card card = FindCard(c.Account, p.Byte(), p.Int());
				known &= card != null && card.SlotType >= InvenBatter && card.Lock == 0 && !given.Contains(card);
				given.Add(card);
			}
			Account a = c.Account;
			int[] last;
			string[] rule = known && given.Count > 0 ? MixRule(given.Sum(MixValue)) : null;
			bool again = retrade && a != null && s_TradeOffers.TryGetValue(a, out last);
			int gold = rule == null ? 0 : rule[19] == "1" ? int.Parse(rule[20]) : 0;
			int stars = rule == null ? 0 : rule[19] == "2" ? int.Parse(rule[20]) : 0;
			if (again)
			{
				rule = MixRule(a.LastTradeValue);
				gold = 0;
				stars = rule == null ? 0 : int.Parse(rule[22]);
			}
			byte result = (byte)(a == null || rule == null ? 2 : gold > point || stars > cash || a.Point < gold || a.Cash < stars ? 3 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_TRADE, new PacketOut().Byte(result));
				return;
			}
			a.Point -= gold;
			a.Cash -= stars;
			if (!again)
			{
				a.LastTradeValue = given.Sum(MixValue);
			}
			given.ForEach(k => a.Cards.Remove(k));
			int[] offers = TradeOffers(rule);
			s_TradeOffers[a] = offers;
			PacketOut answer = new PacketOut().Byte(0).Int(gold).Int(stars);
			foreach (int offer in offers)
			{
				answer.Int(offer);
			}
			answer.Byte(0).Byte(0).Byte((byte)given.Count);
			foreach (Card k in given)
			{
				answer.Byte(k.SlotType).Int(k.Uid);
			}
			c.Send(Protocol.A_TEAM_PLAYERCARD_TRADE, answer);
		}

		// TeamManagementSceneManager.REQ_TEAMCARD_TRADE_SELECT: the card picked from the offers. It joins the inventory.
		// ReceiveTeamCardTradeSelect: result (1 no trade waiting, 2 not one of the offers), the new card's type, UID and
		// card, home run balls, stamina, rank-up attempts.
		[Request(Protocol.R_TEAM_PLAYERCARD_TRADE_AGREEMENT)]
		static void TeamPlayerCardTradeAgreement(Connection c, PacketIn p)
		{
			int cardId = p.Int();
			Account a = c.Account;
			int[] offers;
			byte result = (byte)(a == null || !s_TradeOffers.TryGetValue(a, out offers) ? 1 : !offers.Contains(cardId) ? 2 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_PLAYERCARD_TRADE_AGREEMENT, new PacketOut().Byte(result));
				return;
			}
			s_TradeOffers.Remove(a);
			Card card = Tables.NewCard(cardId, a.NewCardUid());
			a.Cards.Add(card);
			c.Send(Protocol.A_TEAM_PLAYERCARD_TRADE_AGREEMENT, new PacketOut().Byte(0).Byte(card.SlotType).Int(card.Uid).Int(card.CardId)
				.Byte(0).Byte(card.Stamina).Byte(0));
		}
	
		// BStaffCardTBL columns: 0 UID, 1 kind, 9 games a contract lasts, 10 renewals allowed, 11-12 a renewal's gold
		// and star cost. BStaffCard_StatTBL: kind, effect points, gold and star cost of a new draw of the effects.
		static string[] StaffRow(StaffCard staff)
		{
			return staff == null ? null : Tables.Rows("TBL/BStaffCardTBL").FirstOrDefault(r => r.Length > 12 && r[0] == staff.CardId.ToString());
		}

		const int StaffBox = 20;	// BItemTBL effect E_STAFF_RANDOM: a staff card of the kind its effect value names

		// Staff cards bought in the shop's player page (ShopSceneManager.OnReceiveServer_REQ_SHOPBUY_COACHCARD,
		// E_SHOP_BUY_CARD_COACH): each a BStaffCardTBL card of the item's kind, with its contract's games and no effects
		// drawn yet. The answer: the count, then each card's UID, card, games left and ten effect points.
		static PacketOut StaffCardsBought(Account a, string[] item, int count)
		{
			string[][] rows = Tables.Rows("TBL/BStaffCardTBL").Where(r => r.Length > 12 && r.Int(1) == item.Int(Tables.ItemEffectValue)).ToArray();
			PacketOut answer = new PacketOut().Byte((byte)count);
			for (int i = 0; i < count; i++)
			{
				string[] row = rows[s_Random.Next(rows.Length)];
				StaffCard staff = new StaffCard { Uid = a.Staff.Select(k => k.Uid).DefaultIfEmpty(0).Max() + 1, CardId = row.Int(0), Games = row.Int(9) };
				a.Staff.Add(staff);
				answer.Int(staff.Uid).Int(staff.CardId).Int(staff.Games);
				foreach (int stat in staff.AddStats)
				{
					answer.Byte((byte)stat);
				}
			}
			return answer;
		}

		static StaffCard FindStaff(Account a, int uid)
		{
			return a == null ? null : a.Staff.FirstOrDefault(k => k.Uid == uid);
		}

		// TeamManagementSceneManager.R_TEAM_COACHCARD_EQUIPUPDATE: 1 appoints the card (the manager appointed before goes
		// back to the inventory), 0 dismisses it. A_TEAM_COACHCARD_EQUIPUPDATE: result (2 no such card, or not in the
		// state asked), the type, the card.
		[Request(Protocol.R_TEAM_COACHCARD_EQUIPUPDATE)]
		static void TeamCoachCardEquipUpdate(Connection c, PacketIn p)
		{
			byte type = p.Byte();
			int uid = p.Int();
			StaffCard staff = FindStaff(c.Account, uid);
			if (staff == null || staff.Appointed == (type == 1))
			{
				c.Send(Protocol.A_TEAM_COACHCARD_EQUIPUPDATE, new PacketOut().Byte(2));
				return;
			}
			if (type == 1)
			{
				c.Account.Staff.ForEach(k => k.Appointed = false);
			}
			staff.Appointed = type == 1;
			c.Send(Protocol.A_TEAM_COACHCARD_EQUIPUPDATE, new PacketOut().Byte(0).Byte(type).Int(uid));
		}

		// TeamManagementSceneManager.R_TEAM_COACHCARD_REUP: the card, its renewals, the gold and stars shown. A renewal
		// restores the contract's games at the table's price while renewals are left. A_TEAM_COACHCARD_REUP: result
		// (1 no such card, 2 no renewals left, 3 the price can't be paid), the card, its games, its renewals, the gold
		// and stars paid.
		[Request(Protocol.R_TEAM_COACHCARD_REUP)]
		static void TeamCoachCardReUp(Connection c, PacketIn p)
		{
			StaffCard staff = FindStaff(c.Account, p.Int());
			string[] row = StaffRow(staff);
			int gold = row == null ? 0 : int.Parse(row[11]);
			int stars = row == null ? 0 : int.Parse(row[12]);
			byte result = (byte)(row == null ? 1 : staff.Recharters >= int.Parse(row[10]) ? 2 : c.Account.Point < gold || c.Account.Cash < stars ? 3 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_COACHCARD_REUP, new PacketOut().Byte(result));
				return;
			}
			c.Account.Point -= gold;
			c.Account.Cash -= stars;
			staff.Recharters++;
			staff.Games = int.Parse(row[9]);
			c.Send(Protocol.A_TEAM_COACHCARD_REUP, new PacketOut().Byte(0).Int(staff.Uid).Int(staff.Games).Int(staff.Recharters).Int(gold).Int(stars));
		}

		// TeamManagementSceneManager.R_TEAM_COACHCARD_DELETE: a card not appointed is released. A_TEAM_COACHCARD_DELETE:
		// result (1 no such card or appointed), the card.
		[Request(Protocol.R_TEAM_COACHCARD_DELETE)]
		static void TeamCoachCardDelete(Connection c, PacketIn p)
		{
			StaffCard staff = FindStaff(c.Account, p.Int());
			if (staff == null || staff.Appointed)
			{
				c.Send(Protocol.A_TEAM_COACHCARD_DELETE, new PacketOut().Byte(1));
				return;
			}
			c.Account.Staff.Remove(staff);
			c.Send(Protocol.A_TEAM_COACHCARD_DELETE, new PacketOut().Byte(0).Int(staff.Uid));
		}

		// TeamManagementSceneManager.R_TEAM_COACHCARD_UPDATE_STAT: the card, a material staff card (-1: stars instead),
		// the gold and stars shown. The card's effects are drawn anew: its kind's effect points (BStaffCard_StatTBL)
		// spread over the ten stats. A_TEAM_COACHCARD_UPDATE_STAT: result (1 no such card or material, 2 the price
		// can't be paid), the card, its ten stats, the material, the gold and stars paid.
		[Request(Protocol.R_TEAM_COACHCARD_UPDATE_STAT)]
		static void TeamCoachCardUpdateStat(Connection c, PacketIn p)
		{
			Account a = c.Account;
			StaffCard staff = FindStaff(a, p.Int());
			int materialUid = p.Int();
			StaffCard material = materialUid > 0 ? FindStaff(a, materialUid) : null;
			string[] row = StaffRow(staff);
			string[] rule = row == null ? null : Tables.Rows("TBL/BStaffCard_StatTBL").FirstOrDefault(r => r.Length > 3 && r[0] == row[1]);
			int gold = rule == null ? 0 : int.Parse(rule[2]);
			int stars = rule == null || material != null ? 0 : int.Parse(rule[3]);
			byte result = (byte)(rule == null || materialUid > 0 && (material == null || material == staff || material.Appointed) ? 1
				: a.Point < gold || a.Cash < stars ? 2 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAM_COACHCARD_UPDATE_STAT, new PacketOut().Byte(result));
				return;
			}
			a.Point -= gold;
			a.Cash -= stars;
			if (material != null)
			{
				a.Staff.Remove(material);
			}
			Array.Clear(staff.AddStats, 0, staff.AddStats.Length);
			for (int n = int.Parse(rule[1]); n > 0; n--)
			{
				staff.AddStats[s_Random.Next(staff.AddStats.Length)]++;
			}
			PacketOut answer = new PacketOut().Byte(0).Int(staff.Uid);
			foreach (int stat in staff.AddStats)
			{
				answer.Byte((byte)stat);
			}
			c.Send(Protocol.A_TEAM_COACHCARD_UPDATE_STAT, answer.Int(materialUid).Int(gold).Int(stars));
		}

		// The coach item offers waiting for the player's pick, by account.
		static readonly Dictionary<Account, int[]> s_CoachOffers = new Dictionary<Account, int[]>();

		// BItemTBL columns: 0 UID, 3 category (4 coach item), 7 effect category, 8 effect value.
		static string[] ItemRow(Item item)
		{
			return item == null ? null : Tables.Item(item.TableUid);
		}

		// TeamManagementSceneManager.R_TEAMITEM_MIX: re-trade flag, gold and stars shown, the coaching position picked
		// (BDefinePowerMixType), 4, the coach items given (none on a re-trade). The items go for four coach items
		// offered from the item table. BHidden_RuleMixTBL (position, roulette, re-trade gold, star price of picking the
		// position) sets the price: a position's stars, or a re-trade's gold. A_TEAMITEM_MIX: result (2 an item can't
		// be given, 3 the price can't be paid), gold and stars paid, the four offers, the items removed.
		[Request(Protocol.R_TEAMITEM_MIX)]
		static void TeamItemMix(Connection c, PacketIn p)
		{
			bool retrade = p.Byte() > 0;
			p.Int();
			p.Int();
			string position = p.Byte().ToString();
			p.Byte();
			Account a = c.Account;
			List<Item> given = new List<Item>();
			for (int n = p.Byte(); n > 0; n--)
			{
				int uid = p.Int();
				given.Add(a == null ? null : a.Items.FirstOrDefault(i => i.Uid == uid && i.Count > 0));
			}
			int[] last;
			bool again = retrade && a != null && s_CoachOffers.TryGetValue(a, out last);
			string[] rule = Tables.Rows("TBL/BHidden_RuleMixTBL").FirstOrDefault(r => r.Length > 3 && r[0] == position);
			List<int> pool = Tables.Rows("TBL/BItemTBL").Where(r => r.Length > 8 && r[3] == CategoryCoachItem).Select(r => int.Parse(r[0])).ToList();
			int gold = rule == null || !again ? 0 : int.Parse(rule[2]);
			int stars = rule == null || again ? 0 : int.Parse(rule[3]);
			byte result = (byte)(a == null || pool.Count == 0 || !again && (given.Count < 3 || given.Any(i => ItemRow(i) == null
				|| ItemRow(i)[3] != CategoryCoachItem)) ? 2 : a.Point < gold || a.Cash < stars ? 3 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAMITEM_MIX, new PacketOut().Byte(result));
				return;
			}
			a.Point -= gold;
			a.Cash -= stars;
			given.ForEach(i => a.Items.Remove(i));
			int[] offers = Enumerable.Range(0, 4).Select(i => pool[s_Random.Next(pool.Count)]).ToArray();
			s_CoachOffers[a] = offers;
			PacketOut answer = new PacketOut().Byte(0).Int(gold).Int(stars);
			foreach (int offer in offers)
			{
				answer.Int(offer);
			}
			answer.Byte((byte)given.Count);
			given.ForEach(i => answer.Int(i.Uid));
			c.Send(Protocol.A_TEAMITEM_MIX, answer);
		}

		// TeamManagementSceneManager.R_TEAMITEM_MIX_AGREEMENT: the coach item picked from the offers; it joins the coach
		// inventory. A_TEAMITEM_MIX_AGREEMENT: result (1 not one of the offers, 2 no mix waiting), 1 (the item is
		// given), its inventory id and item, 1 (a count, not days) and period type 1 (no expiry).
		[Request(Protocol.R_TEAMITEM_MIX_AGREEMENT)]
		static void TeamItemMixAgreement(Connection c, PacketIn p)
		{
			int itemId = p.Int();
			Account a = c.Account;
			int[] offers;
			byte result = (byte)(a == null || !s_CoachOffers.TryGetValue(a, out offers) ? 2 : !offers.Contains(itemId) ? 1 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_TEAMITEM_MIX_AGREEMENT, new PacketOut().Byte(result));
				return;
			}
			s_CoachOffers.Remove(a);
			// Each coach item stands alone in the inventory (MyItemManager.AddCoachItem), not in a stack.
			Item item = new Item { Uid = ++a.LastItemUid, TableUid = itemId, Count = 1 };
			a.Items.Add(item);
			c.Send(Protocol.A_TEAMITEM_MIX_AGREEMENT, new PacketOut().Byte(0).Byte(1).Int(item.Uid).Int(itemId).Int(1).Byte(1));
		}

		// TeamManagementSceneManager.R_TEAMITEM_DELETE (and the inventory's): the item's category and inventory id; the
		// item is thrown away. A_TEAMITEM_DELETE: category, id, result (1 no such item).
		[Request(Protocol.R_TEAMITEM_DELETE)]
		static void TeamItemDelete(Connection c, PacketIn p)
		{
			byte category = p.Byte();
			int uid = p.Int();
			Item item = c.Account == null ? null : c.Account.Items.FirstOrDefault(i => i.Uid == uid && i.Count > 0);
			if (item != null)
			{
				c.Account.Items.Remove(item);
			}
			c.Send(Protocol.A_TEAMITEM_DELETE, new PacketOut().Byte(category).Int(uid).Byte((byte)(item == null ? 1 : 0)));
		}
	}
}
