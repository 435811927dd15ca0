// Game server stand-in: the other game modes' requests (battle mode, match day, the FA market, the golden ball
// roulette) and the ticket refill. Each answer is made from the account and the client's own tables.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	static partial class Handlers
	{
		const int GoldenBallItem = 3000012;	// the ball that pays for spins and board changes (GoldenBallSceneManager)
		const int GoldenBallGauge = 6;		// a full gauge every sixth spin, which wins the board's jackpot
		const int GoldItem = 1000001;		// BItemTBL E_POINT items: gold, stars (cash), mileage
		const int StarItem = 1000002;
		const int MileageItem = 1000003;

		static readonly Random s_Random = new Random();

		// ---- tickets ----

		// LeagueNetMessage.R_TICKET_REFILL: the game mode (BTicketTBL row). ReceiveTicketRefill reads result (0 when
		// tickets were added), the mode, the seconds to the next charge, whether the stack is new to the client (1) or
		// grows (0), the stack's unique id, its item UID and the count added. A mode's stock starts full and then
		// gains ChargeCount tickets every ChargeTime seconds up to MaxChargeCount.
		[Request(Protocol.R_TICKET_REFILL)]
		static void TicketRefill(Connection c, PacketIn p)
		{
			byte mode = p.Byte();
			string[] row = Tables.Rows("TBL/BTicketTBL").FirstOrDefault(r => r[0] == mode.ToString());
			Account a = c.Account;
			if (a == null || row == null)
			{
				c.Send(Protocol.A_TICKET_REFILL, new PacketOut().Byte(1).Byte(mode).Int(0).Byte(0).Int(0).Int(0).Int(0));
				return;
			}
			int itemId = int.Parse(row[1]);
			int chargeCount = int.Parse(row[4]);
			int chargeTime = int.Parse(row[5]);
			int max = int.Parse(row[6]);
			Item stack = a.ItemStack(itemId);
			int before = stack.Count;
			DateTime now = DateTime.Now;
			DateTime last;
			int add;
			if (!a.TicketCharged.TryGetValue(mode, out last))
			{
				add = Math.Max(0, max - before);
				last = now;
			}
			else
			{
				int charges = (int)((now - last).TotalSeconds / chargeTime);
				add = Math.Max(0, Math.Min(charges * chargeCount, max - before));
				last = last.AddSeconds(charges * chargeTime);
			}
			stack.Count = (ushort)(before + add);
			if (stack.Count >= max)
			{
				last = now;
			}
			a.TicketCharged[mode] = last;
			int remain = stack.Count >= max ? 0 : chargeTime - (int)(now - last).TotalSeconds;
			c.Send(Protocol.A_TICKET_REFILL, new PacketOut().Byte((byte)(add > 0 ? 0 : 1)).Byte(mode).Int(remain)
				.Byte((byte)(before == 0 ? 1 : 0)).Int(stack.Uid).Int(itemId).Int(add));
		}

		// ---- golden ball ----

		// A Bgoldenball row: UIndex, use day, two skipped columns, balls a spin costs, balls a board change costs,
		// jackpot multiplier, then ten slots of item UID, count, percent, "one more" flag (item 0 = empty slot).
		sealed class GoldenBallBoard
		{
			public int Index, SpinCost, ChangeCost, JackPot;
			public readonly List<int[]> Slots = new List<int[]>();
		}

		static List<GoldenBallBoard> GoldenBallBoards()
		{
			List<GoldenBallBoard> boards = new List<GoldenBallBoard>();
			foreach (string[] r in Tables.Rows("TBL/Bgoldenball"))
			{
				GoldenBallBoard b = new GoldenBallBoard { Index = int.Parse(r[0]), SpinCost = int.Parse(r[4]),
					ChangeCost = int.Parse(r[5]), JackPot = int.Parse(r[6]) };
				for (int i = 0; i < 10; i++)
				{
					int[] slot = Enumerable.Range(7 + i * 4, 4).Select(k => int.Parse(r[k])).ToArray();
					if (slot[0] > 0)
					{
						b.Slots.Add(slot);
					}
				}
				boards.Add(b);
			}
			return boards;
		}

		// Another board than the one shown, if the table has another.
		static int OtherGoldenBallBoard(List<GoldenBallBoard> boards, int current)
		{
			List<GoldenBallBoard> others = boards.Where(b => b.Index != current).ToList();
			return others.Count == 0 ? current : others[s_Random.Next(others.Count)].Index;
		}

		// GoldenBallSceneManager._R_GOLDENBALL_INFO. _A_GOLDENBALL_INFO reads the board, the spins made, then the board
		// and slot of a won "one more" spin (GoldenBallSceneUI.Initialize resumes it when that board is the one
		// shown); none pending is board 0.
		[Request(Protocol.R_GOLDENBALL_INFO)]
		static void GoldenBallInfo(Connection c, PacketIn p)
		{
			Account a = c.Account;
			List<GoldenBallBoard> boards = GoldenBallBoards();
			if (a == null || boards.Count == 0)
			{
				Console.WriteLine("[{0}] no account or no golden ball board, no answer", c.ConIndex);
				return;
			}
			if (a.GoldenBallBoard == 0)
			{
				a.GoldenBallBoard = boards[s_Random.Next(boards.Count)].Index;
			}
			bool oneMore = a.GoldenBallOneMoreSlot >= 0;
			c.Send(Protocol.A_GOLDENBALL_INFO, new PacketOut().Int(a.GoldenBallBoard).Int(a.GoldenBallTries)
				.Int(oneMore ? a.GoldenBallBoard : 0).Byte((byte)(oneMore ? a.GoldenBallOneMoreSlot : 0)));
		}

		// GoldenBallSceneManager._R_GOLDENBALL_CHANGE: the unique id of the balls paying. _A_GOLDENBALL_CHANGE: 0, the
		// new board, the stack and the count spent; 1 when the balls are short.
		[Request(Protocol.R_GOLDENBALL_CHANGE)]
		static void GoldenBallChange(Connection c, PacketIn p)
		{
			int ballUid = p.Int();
			Account a = c.Account;
			List<GoldenBallBoard> boards = GoldenBallBoards();
			GoldenBallBoard board = a == null ? null : boards.FirstOrDefault(b => b.Index == a.GoldenBallBoard);
			Item balls = a == null ? null : a.Items.FirstOrDefault(i => i.Uid == ballUid && i.ItemId == GoldenBallItem);
			if (board == null || balls == null || balls.Count < board.ChangeCost)
			{
				c.Send(Protocol.A_GOLDENBALL_CHANGE, new PacketOut().Byte(1));
				return;
			}
			balls.Count -= (ushort)board.ChangeCost;
			a.GoldenBallBoard = OtherGoldenBallBoard(boards, board.Index);
			a.GoldenBallOneMoreSlot = -1;
			c.Send(Protocol.A_GOLDENBALL_CHANGE, new PacketOut().Byte(0).Int(a.GoldenBallBoard).Int(balls.Uid).Int(board.ChangeCost));
		}

		// GoldenBallSceneManager._R_GOLDENBALL_TRIGGER: the unique id of the balls paying, 0 for a won "one more"
		// spin. _A_GOLDENBALL_TRIGGER: 0, the board spun, the slot won (drawn by the slots' percents), the jackpot
		// flag (the spin after a full gauge: the count times the board's jackpot), the item and count won, the next
		// board (the same after a "one more" slot, else another), the gold held, the stack and the count spent. The
		// client checks the win against its own table. Anything else is 1, and the client goes back to the logo.
		[Request(Protocol.R_GOLDENBALL_TRIGGER)]
		static void GoldenBallTrigger(Connection c, PacketIn p)
		{
			int ballUid = p.Int();
			Account a = c.Account;
			List<GoldenBallBoard> boards = GoldenBallBoards();
			GoldenBallBoard board = a == null ? null : boards.FirstOrDefault(b => b.Index == a.GoldenBallBoard);
			Item balls = a == null ? null : a.Items.FirstOrDefault(i => i.ItemId == GoldenBallItem && (ballUid == 0 || i.Uid == ballUid));
			bool free = ballUid == 0;
			int cost = free ? 0 : board == null ? 0 : board.SpinCost;
			if (board == null || board.Slots.Count == 0 || (free ? a.GoldenBallOneMoreSlot < 0 : balls == null || balls.Count < cost))
			{
				c.Send(Protocol.A_GOLDENBALL_TRIGGER, new PacketOut().Byte(1));
				return;
			}
			if (balls != null)
			{
				balls.Count -= (ushort)cost;
			}
			bool jackPot = a.GoldenBallTries % GoldenBallGauge == GoldenBallGauge - 1;
			int draw = s_Random.Next(Math.Max(1, board.Slots.Sum(s => s[2])));
			int slot = 0;
			while (slot < board.Slots.Count - 1 && draw >= board.Slots[slot][2])
			{
				draw -= board.Slots[slot][2];
				slot++;
			}
			int itemId = board.Slots[slot][0];
			int count = board.Slots[slot][1] * (jackPot ? board.JackPot : 1);
			Give(a, itemId, count);
			a.GoldenBallTries++;
			bool oneMore = board.Slots[slot][3] == 1;
			a.GoldenBallOneMoreSlot = oneMore ? slot : -1;
			a.GoldenBallBoard = oneMore ? board.Index : OtherGoldenBallBoard(boards, board.Index);
			c.Send(Protocol.A_GOLDENBALL_TRIGGER, new PacketOut().Byte(0).Int(board.Index).Byte((byte)slot).Byte((byte)(jackPot ? 1 : 0))
				.Int(itemId).Int(count).Int(a.GoldenBallBoard).Int(a.Point).Int(balls == null ? 0 : balls.Uid).Int(cost));
		}

		// A prize: gold, stars and mileage to the account's purses, other items to their stack.
		static void Give(Account a, int itemId, int count)
		{
			switch (itemId)
			{
			case GoldItem: a.Point += count; break;
			case StarItem: a.Cash += count; break;
			case MileageItem: a.Mileage += count; break;
			default: a.ItemStack(itemId).Count += (ushort)count; break;
			}
		}
	}
}
