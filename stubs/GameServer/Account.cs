// Game server stand-in: the accounts it keeps in memory while it runs, one per platform VID, with what the client
// told it (team, name, country, rating, scene) and what the answers are made from.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	sealed class Account
	{
		// What a new account starts with; inventory sizes as the client's own default team (50 slots).
		const int StartPoint = 30000;
		const int StartCash = 100;
		const byte StartInvenCount = 50;
		public const int WelcomeDays = 7;	// BattendancedReturnNewTBL rows: seven days of welcome attendance

		static readonly List<Account> s_Accounts = new List<Account>();

		public readonly int GameIndex;
		public readonly string Vid;
		public readonly DateTime Created = DateTime.Today;
		public string Uid;
		public string Did;
		public string FacebookId = string.Empty;
		public byte LoginType;
		public string TeamName = string.Empty;
		public byte TeamUid;
		public int Country;
		public int Point = StartPoint;
		public int Cash = StartCash;
		public int Mileage;
		public int FriendPoint;
		public byte BatterInvenCount = StartInvenCount;
		public byte PitcherInvenCount = StartInvenCount;
		public byte UniformInvenCount = StartInvenCount;
		public byte CouponInvenCount = StartInvenCount;
		public byte NormalInvenCount = StartInvenCount;
		public byte CoachInvenCount = StartInvenCount;
		public byte TeamRating;
		public byte GameScene;
		public List<Card> Cards = new List<Card>();
		public readonly List<DateTime> AttendedDays = new List<DateTime>();
		public readonly List<MonthlyGift> MonthlyGifts = new List<MonthlyGift>();
		public readonly List<int> OneTimeSalesBought = new List<int>();

		Account(string vid)
		{
			Vid = vid;
			GameIndex = s_Accounts.Count + 1;
		}

		public static Account Find(string vid)
		{
			return s_Accounts.FirstOrDefault(a => a.Vid == vid);
		}

		public static Account Find(int gameIndex)
		{
			return s_Accounts.FirstOrDefault(a => a.GameIndex == gameIndex);
		}

		public static IEnumerable<Account> All { get { return s_Accounts; } }

		public static bool NameTaken(string teamName)
		{
			return s_Accounts.Any(a => a.TeamName == teamName);
		}

		public static Account Create(string vid)
		{
			Account account = new Account(vid);
			s_Accounts.Add(account);
			return account;
		}

		public bool HasTeam { get { return TeamUid != 0; } }

		// USER_ACCTENDANCE_TYPE: eUAT_NEW (1) during the welcome days from creation, then eUAT_NORMAL (0).
		public byte AttendanceType { get { return (byte)(WelcomeDay <= WelcomeDays ? 1 : 0); } }

		public int WelcomeDay { get { return (DateTime.Today - Created).Days + 1; } }

		public bool AttendedToday { get { return AttendedDays.Contains(DateTime.Today); } }

		public DateTime WelcomeAttended;	// the day the welcome attendance's gift was last given
		public Connection Online;	// the connection the account is logged in on, till it closes: a login elsewhere kicks it
		public byte VipGrade;	// the grade the console last gave

		// Item stacks (unique ids counted from 1), and the stack of an item table UID, made on first use.
		public readonly List<Item> Items = new List<Item>();

		public Item ItemStack(int itemId)
		{
			Item item = Items.FirstOrDefault(i => i.TableUid == itemId);
			if (item == null)
			{
				item = new Item { Uid = ++LastItemUid, TableUid = itemId };
				Items.Add(item);
			}
			return item;
		}

		// Ticket stocks: when each game mode's tickets (BTicketTBL) were last charged.
		public readonly Dictionary<int, DateTime> TicketCharged = new Dictionary<int, DateTime>();

		// The golden ball roulette: the board (Bgoldenball UIndex, 0 before the first visit), the spins made, and a
		// won "one more" spin not yet taken (its slot).
		public int GoldenBallBoard;
		public int GoldenBallTries;
		public int GoldenBallOneMoreSlot = -1;
		// Team management: the team deck applied (BTeamDeckTBL UID, 0 none), and the UID a new card takes.
		public int TeamDeck;
		public int LastTradeValue;	// the trade value of the cards last traded, which a re-trade draws on again
		public readonly List<StaffCard> Staff = new List<StaffCard>();

		public int NewCardUid()
		{
			return Cards.Count == 0 ? 1 : Cards.Max(k => k.Uid) + 1;
		}
		// Shop, inventory, mail box, missions, collection, friends and tutorials: the last inventory id given (the items
		// are Items above), its purchases of limited products, the mails waiting, and the tutorial rewards taken.
		public int LastItemUid;
		public readonly Dictionary<int, int> ShopBought = new Dictionary<int, int>();
		public readonly List<Mail> Mails = new List<Mail>();
		public long LastMailId;
		public short TutorialRewards;
		public DateTime DailyMissionDay;
		public readonly Dictionary<int, bool> DailyMissions = new Dictionary<int, bool>();	// the day's set: rewarded?
		public readonly List<int> BasicMissionsRewarded = new List<int>();
		public readonly List<int[]> Collected = new List<int[]>();	// (collection, card) pairs the collections hold
		public readonly List<int> CollectionsCompleted = new List<int>();
		public readonly Dictionary<int, Friend> Friends = new Dictionary<int, Friend>();	// by the other's game index
		public DateTime FriendDay;
		public int FriendRequestsToday;
		public int FriendDeletesToday;

		// The league under way (none between seasons), the seasons started, and the week's hand-play records
		// (LEAGUE_RECORD_TYPE: count, hand-played count, points) with the week they count for and the weekly
		// achievement tiers whose reward was taken.
		public LeagueState League;
		public int LeagueCount;
		public int HandPlayWeek;
		public readonly Dictionary<byte, long[]> HandPlay = new Dictionary<byte, long[]>();
		public readonly List<byte> AchievementsTaken = new List<byte>();
	}
}
