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
		const int GoldenBallGauge = 6;		// the gauge GoldenBallSceneUI shows full after five spins: the sixth wins the jackpot
		const int GoldItem = 7000001;		// BItemTBL E_POINT items: gold, stars (cash), mileage
		const int StarItem = 7000002;
		const int MileageItem = 7000003;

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
			if (stack.Count == 0)
			{
				a.Items.Remove(stack);	// nothing charged yet: no empty stack is kept, as the client keeps none
			}
			if (stack.Count >= max)
			{
				last = now;
			}
			a.TicketCharged[mode] = last;
			int remain = stack.Count >= max ? 0 : chargeTime - (int)(now - last).TotalSeconds;
			c.Send(Protocol.A_TICKET_REFILL, new PacketOut().Byte((byte)(add > 0 ? 0 : 1)).Byte(mode).Int(remain)
				.Byte((byte)(before == 0 ? 1 : 0)).Int(stack.Uid).Int(itemId).Int(add));
		}

		// ---- battle mode ----

		// A season a week (from Monday), a day's count of free opponent searches (BBattleModeCommonTBL), the opponents:
		// the server's other accounts and the AI teams of the client's team table (game ids AiGameId + team UID).
		const int AiGameId = 1000000;
		const int BattleTicketMode = 2;		// BTicketTBL row of battle mode
		const int BattleListMax = 4;		// eBattleModeLobby.BattleTeamListMax
		const int RankListMax = 7;			// eBattleModeLobby.RankListMax
		const int Top50ListMax = 50;
		const byte RankAround = 1;			// eBattleModeLobby.TopRanker1: the ranks around the account's own
		const byte BattleAchievementMail = 36;	// eMailBoxType.eMT_BATTLE_ACHIEVEMENT_REWARD
		const byte BattleGradeMail = 37;		// eMailBoxType.eMT_BATTLE_DAILY_GRADE_REWARD
		const byte BattleRankMail = 38;			// eMailBoxType.eMT_BATTLE_DAILY_RANK_REWARD

		sealed class BattleState
		{
			public int Win, Lose, Streak, Score, MatchId, MatchEnemy, InGameCount, SearchDay = -1, SearchCount;
			public readonly List<int> Opponents = new List<int>();
			public readonly List<int[]> History = new List<int[]>();	// the opponent, the account's score, the opponent's
			public readonly int[] WeekRewardState = new int[6];
		}

		static readonly Dictionary<Account, BattleState> s_Battle = new Dictionary<Account, BattleState>();
		static int s_LastMatchId;

		static BattleState Battle(Account a)
		{
			if (s_BattleOpenDay != BattleToday)
			{
				CloseBattleDay();
			}
			BattleState b;
			if (!s_Battle.TryGetValue(a, out b))
			{
				s_Battle[a] = b = new BattleState();
			}
			if (b.SearchDay != BattleToday)
			{
				b.SearchDay = BattleToday;
				b.SearchCount = 0;
			}
			return b;
		}

		// The battle day: the wall clock's, moved on by the days the console's "battle next" added; the day whose
		// daily rewards are still to come (none before the first battle request).
		static int s_BattleDaysMoved;
		static int s_BattleOpenDay = -1;

		static int BattleToday { get { return Today + s_BattleDaysMoved; } }

		// The server console's "battle next": the battle day closes as at midnight, and the next one opens.
		public static void BattleNextDay()
		{
			lock (s_Gate)
			{
				s_BattleDaysMoved++;
				CloseBattleDay();
				Console.WriteLine("battle day moved on: day {0} open", BattleDay);
			}
		}

		// The open battle day's close (midnight, seen at the next battle request, or "battle next"): each ranked account
		// is paid its rank's and its grade's daily rewards by mail (BBattleModeRankRewardTBL: the rank's band;
		// BBattleModeGradeRewardTBL: the grade, 1 once ranked; up to three items each), and one online is told:
		// E_BATTLE_REWARD_DAILY, which BattleModeLobbyNetwork.Receive_DailyReward reads (the season, the day, the score,
		// the rank, the grade) to show the rewards.
		static void CloseBattleDay()
		{
			int closed = s_BattleOpenDay;
			s_BattleOpenDay = BattleToday;
			if (closed < 0)
			{
				return;
			}
			List<Account> ranking = BattleRanking();
			for (int i = 0; i < ranking.Count; i++)
			{
				Account a = ranking[i];
				string[] rank = Tables.Rows("TBL/BBattleModeRankRewardTBL").FirstOrDefault(r => int.Parse(r[0]) <= i + 1 && i + 1 <= int.Parse(r[1]));
				string[] grade = Tables.Rows("TBL/BBattleModeGradeRewardTBL").FirstOrDefault(r => r[0] == "1");
				foreach (string[] reward in new[] { rank, grade }.Where(r => r != null))
				{
					for (int k = 0; k < 3; k++)
					{
						if (int.Parse(reward[2 + k * 2]) != 0)
						{
							a.Mails.Add(new Mail { Id = ++a.LastMailId, Type = reward == rank ? BattleRankMail : BattleGradeMail, ItemId = int.Parse(reward[2 + k * 2]),
								ItemCount = int.Parse(reward[3 + k * 2]) });
						}
					}
				}
				if (a.Online != null)
				{
					Push(a.Online, Protocol.E_NEW_MAIL, new PacketOut().Byte(1));
					Push(a.Online, Protocol.E_BATTLE_REWARD_DAILY, new PacketOut().Short(BattleSeason).Byte((byte)(closed % 250 + 1))
						.Int(s_Battle[a].Score).Int(i + 1).Byte(1));
				}
			}
		}

		static float BattleCommon(int index)
		{
			string[] row = Tables.Rows("TBL/BBattleModeCommonTBL").FirstOrDefault();
			return row == null || index >= row.Length ? 0 : float.Parse(row[index], System.Globalization.CultureInfo.InvariantCulture);
		}

		static DateTime SeasonStart { get { return DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7)); } }

		static short BattleSeason { get { return (short)((SeasonStart - new DateTime(2000, 1, 3)).TotalDays / 7 + 1); } }

		static int BattleSeasonRemain { get { return (int)(SeasonStart.AddDays(7) - DateTime.Now).TotalSeconds; } }

		static byte BattleDay { get { return (byte)(BattleToday % 250 + 1); } }

		// The accounts in battle mode, by score (the earlier account first on a tie): rank = place + 1.
		static List<Account> BattleRanking()
		{
			return s_Battle.Keys.Where(k => k.HasTeam).OrderByDescending(k => s_Battle[k].Score).ThenBy(k => k.GameIndex).ToList();
		}

		static int BattleRank(Account a)
		{
			return BattleRanking().IndexOf(a) + 1;
		}

		// An AI team's rating: the mean of its batting, pitching, defence and running (BTeamTBL columns 9-12).
		static short AiTeamRate(byte team)
		{
			string[] row = Tables.TeamRow(team);
			return row == null ? (short)0 : (short)Enumerable.Range(9, 4).Average(i => int.Parse(row[i]));
		}

		static string AiTeamName(byte team)
		{
			string[] row = Tables.Rows("TBL/MLB/TeamID").FirstOrDefault(r => r[0] == team.ToString());
			return row == null ? string.Empty : row[4];
		}

		// The opponents one may meet: other accounts with a team, and the AI teams other than one's own.
		static List<int> BattleCandidates(Account a)
		{
			List<int> ids = Account.All.Where(k => k != a && k.HasTeam).Select(k => k.GameIndex).ToList();
			foreach (string[] r in Tables.Rows("TBL/MLB/TeamID"))
			{
				byte team = byte.Parse(r[0]);
				if (team != a.TeamUid && Tables.TeamRow(team) != null)
				{
					ids.Add(AiGameId + team);
				}
			}
			return ids;
		}

		// One opponent as the search answer carries it: game id, score, team, country, rating, rank, wins, losses,
		// streak, the points a win gives and a loss takes (BBattleModeCommonTBL: end base + win, end lose), team
		// name, platform id.
		static void WriteOpponent(PacketOut p, int gameId)
		{
			int win = (int)(BattleCommon(4) + BattleCommon(5));
			int lose = (int)BattleCommon(6);
			Account other = gameId < AiGameId ? Account.Find(gameId) : null;
			if (other != null)
			{
				BattleState b = Battle(other);
				p.Int(gameId).Int(b.Score).Byte(other.TeamUid).Int(other.Country).Short(other.TeamRating).Int(BattleRank(other))
					.Int(b.Win).Int(b.Lose).Int(b.Streak).Int(win).Int(lose).Str(other.TeamName).Str(other.Vid);
				return;
			}
			byte team = (byte)(gameId - AiGameId);
			p.Int(gameId).Int(0).Byte(team).Int(1).Short(AiTeamRate(team)).Int(0).Int(0).Int(0).Int(0).Int(win).Int(lose)
				.Str(AiTeamName(team)).Str(string.Empty);
		}

		// BattleModeLobbyNetwork.Request_MyInfo. Receive_MyInfo reads the season, the seconds left in it and in the
		// day, wins, losses, streak, score, rank, grade (1 once ranked), the match being played (id, points, enemy,
		// enemy score; 0 none) and the interventions bought in it.
		[Request(Protocol.R_BATTLE_MYINFO)]
		static void BattleMyInfo(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a == null)
			{
				Console.WriteLine("[{0}] not logged in, no answer", c.ConIndex);
				return;
			}
			BattleState b = Battle(a);
			int rank = BattleRank(a);
			c.Send(Protocol.A_BATTLE_MYINFO, new PacketOut().Short(BattleSeason).Int(BattleSeasonRemain).Int(FaRemainSeconds)
				.Int(b.Win).Int(b.Lose).Int(b.Streak).Int(b.Score).Int(rank).Byte((byte)(rank > 0 ? 1 : 0))
				.Int(b.MatchId).Int(0).Int(b.MatchId == 0 ? 0 : b.MatchEnemy).Int(0).Byte((byte)b.InGameCount));
		}

		// BattleModeLobbyNetwork.Request_EnemySearch: the kind (TopRanker1: the list as it is, made on the first call;
		// else a new list) and the gold it costs (0 while free searches are left). Receive_EnemySearch reads result
		// (0; 3 no free search left or gold short), the day, the gold paid, the searches made today and the
		// opponents. The match being played keeps its opponent in the list.
		[Request(Protocol.R_BATTLE_ENEMY_SEARCH)]
		static void BattleEnemySearch(Connection c, PacketIn p)
		{
			byte kind = p.Byte();
			int price = p.Int();
			Account a = c.Account;
			if (a == null)
			{
				c.Send(Protocol.A_BATTLE_ENEMY_SEARCH, new PacketOut().Byte(3));
				return;
			}
			BattleState b = Battle(a);
			int paid = 0;
			if (kind != RankAround || b.Opponents.Count == 0)
			{
				if (kind != RankAround)
				{
					bool free = b.SearchCount < (int)BattleCommon(18);
					if (!free && (price != (int)BattleCommon(19) || a.Point < price))
					{
						c.Send(Protocol.A_BATTLE_ENEMY_SEARCH, new PacketOut().Byte(3));
						return;
					}
					paid = free ? 0 : price;
					a.Point -= paid;
					b.SearchCount++;
				}
				List<int> pool = BattleCandidates(a).Where(id => id != b.MatchEnemy).OrderBy(id => s_Random.Next()).ToList();
				b.Opponents.Clear();
				if (b.MatchId != 0)
				{
					b.Opponents.Add(b.MatchEnemy);
				}
				b.Opponents.AddRange(pool.Take(BattleListMax - b.Opponents.Count));
			}
			PacketOut answer = new PacketOut().Byte(0).Byte(BattleDay).Int(paid).Short((short)b.SearchCount).Byte((byte)b.Opponents.Count);
			foreach (int id in b.Opponents)
			{
				WriteOpponent(answer, id);
			}
			c.Send(Protocol.A_BATTLE_ENEMY_SEARCH, answer);
		}

		// BattleModeLobbyNetwork.Request_LineUp: an opponent's game id. Receive_LineUp reads the team deck, uniform
		// item, manager card and its ten added stats (none here), then the equipped cards: slot type, card UID,
		// batting orders (DH, no DH), positions (DH, no DH), ten added and three hidden stats. An account's own
		// lineup, or an AI team's from the team table.
		[Request(Protocol.R_BATTLE_ENEMY_LINEUP)]
		static void BattleEnemyLineUp(Connection c, PacketIn p)
		{
			c.Send(Protocol.A_BATTLE_ENEMY_LINEUP, LineUp(new PacketOut().Int(0).Int(0).Int(0), p.Int(), true));
		}

		// The equipped cards of an account or an AI team (the stats only where the answer carries them).
		static PacketOut LineUp(PacketOut answer, int gameId, bool addedStats)
		{
			if (addedStats)
			{
				for (int i = 0; i < 10; i++)
				{
					answer.Byte(0);
				}
			}
			Account other = gameId < AiGameId ? Account.Find(gameId) : null;
			List<Card> cards = other != null ? other.Cards : Tables.NewTeamCards((byte)(gameId - AiGameId)) ?? new List<Card>();
			cards = cards.Where(k => k.SlotType == Card.EquipBatter || k.SlotType == Card.EquipPitcher).ToList();
			answer.Byte((byte)cards.Count);
			foreach (Card k in cards)
			{
				answer.Byte(k.SlotType).Int(k.CardId).Byte(k.BattingOrder).Byte(k.NDHBattingOrder).Byte(k.Position).Byte(k.NDHPosition);
				for (int i = 0; i < 10 + 3; i++)
				{
					answer.Byte(0);
				}
			}
			return answer;
		}

		// BattleModeLobbyNetwork.Request_PlayBall: the season, the day, the opponent. Receive_PlayBall reads result (0;
		// 1 the season or day is stale; 3 no ticket), then the season, day, the new match's id and the ticket spent
		// (item UID, count: BTicketTBL's battle row).
		[Request(Protocol.R_BATTLE_GAME_START)]
		static void BattleGameStart(Connection c, PacketIn p)
		{
			short season = p.Short();
			byte day = p.Byte();
			int enemy = p.Int();
			Account a = c.Account;
			if (a == null || season != BattleSeason || day != BattleDay)
			{
				c.Send(Protocol.A_BATTLE_GAME_START, new PacketOut().Byte(1));
				return;
			}
			string[] ticket = Tables.Rows("TBL/BTicketTBL").FirstOrDefault(r => r[0] == BattleTicketMode.ToString());
			int use = ticket == null ? 0 : int.Parse(ticket[3]);
			Item stack = ticket == null ? null : new[] { ticket[1], ticket[2] }.Select(id => a.Items.FirstOrDefault(i => i.TableUid.ToString() == id))
				.FirstOrDefault(i => i != null && i.Count >= use);
			BattleState b = Battle(a);
			if (stack == null || !b.Opponents.Contains(enemy))
			{
				c.Send(Protocol.A_BATTLE_GAME_START, new PacketOut().Byte(3));
				return;
			}
			if (stack.TableUid.ToString() == ticket[1] && stack.Count >= int.Parse(ticket[6]))
			{
				a.TicketCharged[BattleTicketMode] = DateTime.Now;	// a full stock starts charging again
			}
			Take(a, stack, use);
			b.MatchId = ++s_LastMatchId;
			b.MatchEnemy = enemy;
			b.InGameCount = 0;
			c.Send(Protocol.A_BATTLE_GAME_START, new PacketOut().Byte(0).Short(season).Byte(day).Int(b.MatchId).Int(stack.Uid).Int(use));
		}

		// BattleModeLobbyNetwork.Request_GameReset and HDLSceneManager.Request_BattleModeGameReset: the match being
		// played is dropped. Receive_GameReset reads result 0.
		[Request(Protocol.R_BATTLE_GAME_RESET)]
		static void BattleGameReset(Connection c, PacketIn p)
		{
			if (c.Account != null)
			{
				Battle(c.Account).MatchId = 0;
			}
			c.Send(Protocol.A_BATTLE_GAME_RESET, new PacketOut().Byte((byte)(c.Account == null ? 1 : 0)));
		}

		// HDLSceneManager._REQ_BATTLE_ENTER_GAME: the match, the gold an intervention costs. A_BATTLE_GAME_ENTRANCE: 0
		// and the gold paid; 1 when the gold is short; 3 not the match being played.
		[Request(Protocol.R_BATTLE_GAME_ENTRANCE)]
		static void BattleGameEntrance(Connection c, PacketIn p)
		{
			int match = p.Int();
			int cost = p.Int();
			Account a = c.Account;
			BattleState b = a == null ? null : Battle(a);
			byte result = (byte)(b == null || b.MatchId == 0 || b.MatchId != match ? 3 : a.Point < cost ? 1 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_BATTLE_GAME_ENTRANCE, new PacketOut().Byte(result));
				return;
			}
			a.Point -= cost;
			b.InGameCount++;
			c.Send(Protocol.A_BATTLE_GAME_ENTRANCE, new PacketOut().Byte(0).Int(cost));
		}

		// BattleModeLobbyNetwork.Request_Rank: the kind (TopRanker1: the ranks around the account's; else the top 50).
		// Receive_Rank reads a count, then rank, game id, score, rating, team, country, wins, losses, streak, team
		// name, platform id.
		[Request(Protocol.R_BATTLE_RANKING)]
		static void BattleRanking(Connection c, PacketIn p)
		{
			byte kind = p.Byte();
			Account a = c.Account;
			List<Account> ranking = BattleRanking();
			int mine = a == null ? -1 : ranking.IndexOf(a);
			int first = kind == RankAround ? Math.Max(0, Math.Min(mine - RankListMax / 2, ranking.Count - RankListMax)) : 0;
			List<Account> shown = ranking.Skip(first).Take(kind == RankAround ? RankListMax : Top50ListMax).ToList();
			PacketOut answer = new PacketOut().Byte((byte)shown.Count);
			for (int i = 0; i < shown.Count; i++)
			{
				BattleState b = Battle(shown[i]);
				answer.Int(first + i + 1).Int(shown[i].GameIndex).Int(b.Score).Short(shown[i].TeamRating).Byte(shown[i].TeamUid)
					.Int(shown[i].Country).Int(b.Win).Int(b.Lose).Int(b.Streak).Str(shown[i].TeamName).Str(shown[i].Vid);
			}
			c.Send(Protocol.A_BATTLE_RANKING, answer);
		}

		// BattleModeResultSceneManager._NOTIFY_GAME_END: the match, the account's score and the opponent's. The match
		// being played ends: a win (a tie counts as one, as the lobby's history shows it) adds to the wins, the streak
		// and the score (BBattleModeCommonTBL: end base + win), a loss to the losses, ends the streak and takes the
		// loss's points (end lose); the match goes into the history. A_BATTLE_GAME_END: 0; 3 not the match being played.
		[Request(Protocol.R_BATTLE_GAME_END)]
		static void BattleGameEnd(Connection c, PacketIn p)
		{
			int match = p.Int();
			short mine = p.Short();
			short theirs = p.Short();
			Account a = c.Account;
			BattleState b = a == null ? null : Battle(a);
			if (b == null || b.MatchId == 0 || b.MatchId != match)
			{
				c.Send(Protocol.A_BATTLE_GAME_END, new PacketOut().Byte(3));
				return;
			}
			if (mine >= theirs)
			{
				b.Win++;
				b.Streak++;
				b.Score += (int)(BattleCommon(4) + BattleCommon(5));
			}
			else
			{
				b.Lose++;
				b.Streak = 0;
				b.Score = Math.Max(0, b.Score - (int)BattleCommon(6));
			}
			b.History.Insert(0, new[] { b.MatchEnemy, mine, theirs });
			b.MatchId = 0;
			c.Send(Protocol.A_BATTLE_GAME_END, new PacketOut().Byte(0));
		}

		// BattleModeLobbyNetwork.Request_History. Receive_History reads a count of finished matches, newest first: 0
		// (the account played it), the opponent's game id, rank, country, team, rating, wins, losses, streak, the
		// account's score and the opponent's, team name, platform id.
		[Request(Protocol.R_BATTLE_HISTORY)]
		static void BattleHistory(Connection c, PacketIn p)
		{
			List<int[]> history = c.Account == null ? new List<int[]>() : Battle(c.Account).History;
			PacketOut answer = new PacketOut().Byte((byte)history.Count);
			foreach (int[] h in history)
			{
				Account other = h[0] < AiGameId ? Account.Find(h[0]) : null;
				BattleState o = other == null ? new BattleState() : Battle(other);
				byte team = other == null ? (byte)(h[0] - AiGameId) : other.TeamUid;
				answer.Byte(0).Int(h[0]).Int(other == null ? 0 : BattleRank(other)).Int(other == null ? 1 : other.Country).Byte(team)
					.Short(other == null ? AiTeamRate(team) : other.TeamRating).Int(o.Win).Int(o.Lose).Int(o.Streak).Short((short)h[1]).Short((short)h[2])
					.Str(other == null ? AiTeamName(team) : other.TeamName).Str(other == null ? string.Empty : other.Vid);
			}
			c.Send(Protocol.A_BATTLE_HISTORY, answer);
		}

		// BattleModeLobbyNetwork.Request_Week. Receive_Week reads the season, the week's reward row
		// (BBattleModeRecordRewardTBL), the wins counted towards it this week, then each step's index (from 1) and
		// state (0 not reached, 1 to claim, 2 claimed).
		[Request(Protocol.R_BATTLE_ACHIEVEMENT_LIST)]
		static void BattleAchievementList(Connection c, PacketIn p)
		{
			Account a = c.Account;
			BattleState b = a == null ? new BattleState() : Battle(a);
			string[] row = Tables.Rows("TBL/BBattleModeRecordRewardTBL").FirstOrDefault();
			PacketOut answer = new PacketOut().Short(BattleSeason).Byte((byte)(row == null ? 0 : int.Parse(row[0]))).Int(b.Win);
			answer.Byte((byte)b.WeekRewardState.Length);
			for (int i = 0; i < b.WeekRewardState.Length; i++)
			{
				int need = row == null ? int.MaxValue : int.Parse(row[3 + i * 3]);
				answer.Int(i + 1).Byte((byte)(b.WeekRewardState[i] == 2 ? 2 : b.Win >= need ? 1 : 0));
			}
			c.Send(Protocol.A_BATTLE_ACHIEVEMENT_LIST, answer);
		}

		// BattleModeLobbyNetwork.Request_WeekReward: the season, the reward row, the step (from 1). Receive_WeekReward
		// reads result (0; 1 not reached or claimed), a byte, the step, and credits nothing: the step's item comes by mail
		// (eMT_BATTLE_ACHIEVEMENT_REWARD: the reward row, the step).
		[Request(Protocol.R_BATTLE_ACHIEVEMENT_REWARD)]
		static void BattleAchievementReward(Connection c, PacketIn p)
		{
			p.Short();
			p.Byte();
			int step = p.Int();
			Account a = c.Account;
			string[] row = Tables.Rows("TBL/BBattleModeRecordRewardTBL").FirstOrDefault();
			BattleState b = a == null ? null : Battle(a);
			if (b == null || row == null || step < 1 || step > b.WeekRewardState.Length || b.WeekRewardState[step - 1] == 2
				|| b.Win < int.Parse(row[3 + (step - 1) * 3]))
			{
				c.Send(Protocol.A_BATTLE_ACHIEVEMENT_REWARD, new PacketOut().Byte(1));
				return;
			}
			b.WeekRewardState[step - 1] = 2;
			SendMail(c, new Mail { Type = BattleAchievementMail, Content1 = int.Parse(row[0]), Content2 = step, ItemId = int.Parse(row[4 + (step - 1) * 3]),
				ItemCount = int.Parse(row[5 + (step - 1) * 3]) });
			c.Send(Protocol.A_BATTLE_ACHIEVEMENT_REWARD, new PacketOut().Byte(0).Byte(0).Int(step));
		}

		// ---- match day ----

		// A day's AI opponent from BMatchDay_ScheduleTBL (yyyymmdd, a skipped column, the AI team, 1 when the player is
		// away): the row of this month and day, else the month's last row before it. The first game of the day is
		// free, rematches cost the gold BMatchDay_CommonTBL gives. The day's best game counts for the ranking.
		const int MatchDayRecords = 10;	// MATCHDAYRECORD

		sealed class MatchDayState
		{
			public int Day = -1, PlayCount, Point = -1, AiTeamRate;
			public bool Played;
			public short[] MyRecord = new short[MatchDayRecords], AiRecord = new short[MatchDayRecords];
		}

		static readonly Dictionary<Account, MatchDayState> s_MatchDay = new Dictionary<Account, MatchDayState>();

		static MatchDayState MatchDay(Account a)
		{
			MatchDayState m;
			if (!s_MatchDay.TryGetValue(a, out m) || m.Day != Today)
			{
				s_MatchDay[a] = m = new MatchDayState { Day = Today };
			}
			return m;
		}

		// Today's schedule row: the AI team (another team of the match-day team table when it is the player's own) and
		// whether the player is away.
		static void MatchDayOpponent(Account a, out byte aiTeam, out bool away)
		{
			DateTime today = DateTime.Today;
			string[] row = Tables.Rows("TBL/BMatchDay_ScheduleTBL").Where(r => int.Parse(r[0]) / 100 % 100 == today.Month && int.Parse(r[0]) % 100 <= today.Day)
				.OrderBy(r => int.Parse(r[0]) % 100).LastOrDefault() ?? Tables.Rows("TBL/BMatchDay_ScheduleTBL").FirstOrDefault();
			aiTeam = row == null ? (byte)0 : byte.Parse(row[2]);
			away = row != null && row[3] == "1";
			if (aiTeam == a.TeamUid)
			{
				byte own = aiTeam;
				aiTeam = Tables.Rows("TBL/BMatchDay_TeamTBL").Select(r => byte.Parse(r[0])).FirstOrDefault(t => t != own);
			}
		}

		// The accounts that played today, best points first.
		static List<Account> MatchDayRanking()
		{
			return s_MatchDay.Keys.Where(k => MatchDay(k).Played).OrderByDescending(k => MatchDay(k).Point).ThenBy(k => k.GameIndex).ToList();
		}

		// MatchDaySceneManager.REQ_MATCHDAY_MYINFO. ReceiveMyInfo reads today's year, month, day, the AI team, the away
		// flag, the account's rank and points today (-1: no game yet), the AI team rate of its best game (0: none),
		// the ten records of both teams in that game, the games played today and the seconds left in the day.
		[Request(Protocol.R_MATCHDAY_MYINFO)]
		static void MatchDayMyInfo(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a == null)
			{
				Console.WriteLine("[{0}] not logged in, no answer", c.ConIndex);
				return;
			}
			MatchDayState m = MatchDay(a);
			byte aiTeam;
			bool away;
			MatchDayOpponent(a, out aiTeam, out away);
			DateTime today = DateTime.Today;
			PacketOut answer = new PacketOut().Int(today.Year).Int(today.Month).Int(today.Day).Byte(aiTeam).Byte((byte)(away ? 1 : 0))
				.Int(MatchDayRanking().IndexOf(a) + 1).Int(m.Point).Byte((byte)m.AiTeamRate);
			foreach (short r in m.MyRecord.Concat(m.AiRecord))
			{
				answer.Short(r);
			}
			c.Send(Protocol.A_MATCHDAY_MYINFO, answer.Short((short)m.PlayCount).Int(FaRemainSeconds));
		}

		// MatchDaySceneManager.REQ_MATCHDAY_RANKINGLIST. ReceiveRankingList reads a count, then for each team that
		// played today: game index, team, the AI team it met, name, rating, points, rank, games played, country.
		[Request(Protocol.R_MATCHDAY_RANKINGLIST)]
		static void MatchDayRankingList(Connection c, PacketIn p)
		{
			List<Account> ranking = MatchDayRanking().Take(Top50ListMax).ToList();
			PacketOut answer = new PacketOut().Byte((byte)ranking.Count);
			for (int i = 0; i < ranking.Count; i++)
			{
				Account k = ranking[i];
				byte aiTeam;
				bool away;
				MatchDayOpponent(k, out aiTeam, out away);
				answer.Int(k.GameIndex).Byte(k.TeamUid).Byte(aiTeam).Str(k.TeamName).Int(k.TeamRating).Int(MatchDay(k).Point)
					.Int(i + 1).Int(MatchDay(k).PlayCount).Int(k.Country);
			}
			c.Send(Protocol.A_MATCHDAY_RANKINGLIST, answer);
		}

		// MatchDaySceneManager.NOTIFY_LINEUP: a ranked team's game index. ReceiveEnemyLineUp reads its name, team, rank,
		// points, manager card (none), then its equipped cards as the battle lineup has them.
		[Request(Protocol.R_MATCHDAY_ENEMY_LINEUP)]
		static void MatchDayEnemyLineUp(Connection c, PacketIn p)
		{
			Account other = Account.Find(p.Int());
			if (other == null)
			{
				Console.WriteLine("[{0}] no such account, no answer", c.ConIndex);
				return;
			}
			c.Send(Protocol.A_MATCHDAY_ENEMY_LINEUP, LineUp(new PacketOut().Str(other.TeamName).Byte(other.TeamUid)
				.Int(MatchDayRanking().IndexOf(other) + 1).Int(MatchDay(other).Point).Int(0), other.GameIndex, false));
		}

		// MatchDaySceneManager.NOTIFY_GAMESTART: the gold and stars the game costs. ReceiveGameStart reads result (0;
		// 1 the cost is not today's: free for the first game, then BMatchDay_CommonTBL's rematch cost; 2 gold short),
		// then the gold and stars charged.
		[Request(Protocol.R_MATCHDAY_GAME_START)]
		static void MatchDayGameStart(Connection c, PacketIn p)
		{
			int costPoint = p.Int();
			int costCash = p.Int();
			Account a = c.Account;
			MatchDayState m = a == null ? null : MatchDay(a);
			string[] common = Tables.Rows("TBL/BMatchDay_CommonTBL").FirstOrDefault();
			int cost = m == null || m.PlayCount == 0 || common == null ? 0
				: (int)float.Parse(common[1], System.Globalization.CultureInfo.InvariantCulture)
				+ Math.Max(0, m.PlayCount - 1) * (int)float.Parse(common[2], System.Globalization.CultureInfo.InvariantCulture);
			byte result = (byte)(m == null || costPoint != cost || costCash != 0 ? 1 : a.Point < cost ? 2 : 0);
			if (result == 0)
			{
				a.Point -= cost;
				m.PlayCount++;
			}
			c.Send(Protocol.A_MATCHDAY_GAME_START, new PacketOut().Byte(result).Int(result == 0 ? costPoint : 0).Int(0));
		}

		// HDLSceneManager._REQ_MATCHDAY_ENTRANCE: the gold to step into the game. A_MATCHDAY_ENTRANCE: 0 and the gold
		// paid; 1 when the gold is short.
		[Request(Protocol.R_MATCHDAY_ENTRANCE)]
		static void MatchDayEntrance(Connection c, PacketIn p)
		{
			int cost = p.Int();
			Account a = c.Account;
			if (a == null || cost < 0 || a.Point < cost)
			{
				c.Send(Protocol.A_MATCHDAY_ENTRANCE, new PacketOut().Byte(1));
				return;
			}
			a.Point -= cost;
			c.Send(Protocol.A_MATCHDAY_ENTRANCE, new PacketOut().Byte(0).Int(cost));
		}

		// MatchDayResultSceneManager._NOTIFY_GAME_END: the game's points, the AI team's rate, the ten records of both
		// teams. The day's best game is kept. ReceiveGameEnd reads result 0 (2: no game started today).
		[Request(Protocol.R_MATCHDAY_GAME_END)]
		static void MatchDayGameEnd(Connection c, PacketIn p)
		{
			int point = p.Int();
			byte aiRate = p.Byte();
			short[] mine = Enumerable.Range(0, MatchDayRecords).Select(i => p.Short()).ToArray();
			short[] ai = Enumerable.Range(0, MatchDayRecords).Select(i => p.Short()).ToArray();
			Account a = c.Account;
			MatchDayState m = a == null ? null : MatchDay(a);
			if (m == null || m.PlayCount == 0)
			{
				c.Send(Protocol.A_MATCHDAY_GAME_END, new PacketOut().Byte(2));
				return;
			}
			if (!m.Played || point > m.Point)
			{
				m.Played = true;
				m.Point = point;
				m.AiTeamRate = aiRate;
				m.MyRecord = mine;
				m.AiRecord = ai;
			}
			c.Send(Protocol.A_MATCHDAY_GAME_END, new PacketOut().Byte(0));
		}

		// ---- FA market ----

		// One market a day: the BFA_ScheduleTBL rows in turn (UID, four skipped columns, eight pairs of card and start
		// price in stars), open until midnight or the console's "fa next". Each card goes to its top bid; a bid pays its
		// stars at once, an outbid account's stars wait until it takes them back or the market closes. The winners then
		// negotiate the contract: BFA_NegotiationTBL rows by card grade and step (price range in gold, talk string group,
		// the chances of reaching steps 2 to 4), four renegotiations at most.
		const int FaCards = 8;
		const int FaRenegotiations = 4;

		sealed class FaMarket
		{
			public int Day, Uid;
			public readonly int[] Cards = new int[FaCards], Prices = new int[FaCards], TopPrice = new int[FaCards];
			public readonly Account[] Top = new Account[FaCards];
			public readonly Dictionary<Account, int[]> Held = new Dictionary<Account, int[]>();
			public readonly Dictionary<Account, FaContract[]> Contracts = new Dictionary<Account, FaContract[]>();
			public bool Closed;

			public int NowPrice(int slot) { return Top[slot] == null ? Prices[slot] : TopPrice[slot]; }
		}

		// A won card's negotiation: state 2 while it runs, then 4 when signed or 3 when given up (FAManager's states).
		sealed class FaContract
		{
			public byte State = 2;
			public int Step = 1, Price, Tries;
		}

		static readonly Dictionary<int, FaMarket> s_FaMarkets = new Dictionary<int, FaMarket>();

		static int Today { get { return (int)(DateTime.Today - new DateTime(2000, 1, 1)).TotalDays; } }

		static int FaRemainSeconds { get { return (int)(DateTime.Today.AddDays(1) - DateTime.Now).TotalSeconds; } }

		// The market's day: the wall clock's, moved on by the days the console's "fa next" added.
		static int s_FaDaysMoved;

		static int FaDay { get { return Today + s_FaDaysMoved; } }

		// The server console's "fa next": the market's day moves on as at midnight (today's market closes, the next opens).
		public static void FaNextDay()
		{
			lock (s_Gate)
			{
				s_FaDaysMoved++;
				Console.WriteLine("FA market day moved on: market {0} open", FaToday().Uid);
			}
		}

		// The day's market (made on first use), after closing the markets of earlier days.
		static FaMarket FaToday()
		{
			foreach (FaMarket old in s_FaMarkets.Values.Where(m => !m.Closed && m.Day < FaDay).ToList())
			{
				CloseFaMarket(old);
			}
			FaMarket market;
			if (!s_FaMarkets.TryGetValue(FaDay, out market))
			{
				string[][] rows = Tables.Rows("TBL/BFA_ScheduleTBL").ToArray();
				string[] row = rows[FaDay % rows.Length];
				market = new FaMarket { Day = FaDay, Uid = int.Parse(row[0]) };
				for (int i = 0; i < FaCards; i++)
				{
					market.Cards[i] = int.Parse(row[5 + i * 2]);
					market.Prices[i] = int.Parse(row[6 + i * 2]);
				}
				s_FaMarkets[FaDay] = market;
			}
			return market;
		}

		// The winners' stars are spent and their negotiations open; the outbid get their stars back.
		static void CloseFaMarket(FaMarket m)
		{
			m.Closed = true;
			foreach (KeyValuePair<Account, int[]> held in m.Held)
			{
				held.Key.Cash += held.Value.Sum();
			}
			for (int i = 0; i < FaCards; i++)
			{
				if (m.Top[i] == null)
				{
					continue;
				}
				FaContract[] contracts;
				if (!m.Contracts.TryGetValue(m.Top[i], out contracts))
				{
					m.Contracts[m.Top[i]] = contracts = new FaContract[FaCards];
				}
				contracts[i] = new FaContract();
				contracts[i].Price = FaDemand(m.Cards[i], 1);
			}
		}

		// A BFA_NegotiationTBL row (grade, step, price range, string group, step 2-4 chances) of the card's grade.
		static string[] FaStep(int cardId, int step)
		{
			string[] card = Tables.Rows("TBL/BPlayerCardTBL").FirstOrDefault(r => r[0] == cardId.ToString());
			string grade = card == null ? "1" : card[1];
			return Tables.Rows("TBL/BFA_NegotiationTBL").FirstOrDefault(r => r[0] == grade && r[1] == step.ToString());
		}

		static int FaDemand(int cardId, int step)
		{
			string[] row = FaStep(cardId, step);
			return row == null ? 0 : s_Random.Next(int.Parse(row[2]), int.Parse(row[3]) + 1);
		}

		// The account's closed market with a negotiation still running, if any.
		static FaMarket FaNegotiating(Account a)
		{
			return s_FaMarkets.Values.Where(m => m.Closed && m.Contracts.ContainsKey(a) && m.Contracts[a].Any(x => x != null && x.State == 2))
				.OrderBy(m => m.Day).FirstOrDefault();
		}

		// FASceneManager._REQ_FA_INFO. OnFAInfo reads the market's UID, the seconds it stays open, its eight cards and
		// their current prices.
		[Request(Protocol.R_FA_INFO)]
		static void FaInfo(Connection c, PacketIn p)
		{
			FaMarket m = FaToday();
			PacketOut answer = new PacketOut().Int(m.Uid).Double(FaRemainSeconds);
			for (int i = 0; i < FaCards; i++)
			{
				answer.Int(m.Cards[i]);
			}
			for (int i = 0; i < FaCards; i++)
			{
				answer.Int(m.NowPrice(i));
			}
			c.Send(Protocol.A_FA_INFO, answer);
		}

		// FASceneManager._REQ_FA_MYINFO. OnFAMyInfo reads the market the account's states are of (a closed one while
		// a won card is being negotiated, else today's), then a state and a price per card: 1 top bid, 0 with a price
		// outbid (stars held), 2 negotiating, 3 given up, 4 signed.
		[Request(Protocol.R_FA_MYINFO)]
		static void FaMyInfo(Connection c, PacketIn p)
		{
			Account a = c.Account;
			FaMarket today = FaToday();
			FaMarket m = a == null ? today : FaNegotiating(a) ?? today;
			byte[] states = new byte[FaCards];
			int[] prices = new int[FaCards];
			int[] held;
			FaContract[] contracts;
			for (int i = 0; i < FaCards; i++)
			{
				if (m.Closed && m.Contracts.TryGetValue(a, out contracts) && contracts[i] != null)
				{
					states[i] = contracts[i].State;
					prices[i] = m.TopPrice[i];
				}
				else if (!m.Closed && m.Top[i] == a && a != null)
				{
					states[i] = 1;
					prices[i] = m.TopPrice[i];
				}
				else if (!m.Closed && a != null && m.Held.TryGetValue(a, out held))
				{
					prices[i] = held[i];
				}
			}
			PacketOut answer = new PacketOut().Int(m.Uid);
			foreach (byte state in states)
			{
				answer.Byte(state);
			}
			foreach (int price in prices)
			{
				answer.Int(price);
			}
			c.Send(Protocol.A_FA_MYINFO, answer);
		}

		// FASceneManager._REQ_FA_BID_PREP: the market, the card. OnFABidPerp reads result, card, a type, the current
		// price and the account's own bid.
		[Request(Protocol.R_FA_BID_PREP)]
		static void FaBidPrep(Connection c, PacketIn p)
		{
			int uid = p.Int();
			byte slot = p.Byte();
			FaMarket m = FaToday();
			Account a = c.Account;
			if (a == null || uid != m.Uid || slot >= FaCards)
			{
				c.Send(Protocol.A_FA_BID_PREP, new PacketOut().Byte(1).Byte(slot).Byte(0).Int(0).Int(0));
				return;
			}
			int[] held;
			int own = m.Top[slot] == a ? m.TopPrice[slot] : m.Held.TryGetValue(a, out held) ? held[slot] : 0;
			c.Send(Protocol.A_FA_BID_PREP, new PacketOut().Byte(0).Byte(slot).Byte(0).Int(m.NowPrice(slot)).Int(own));
		}

		// FASceneManager._REQ_FA_BID: the market, the card, the type (0 bid, 1 take back the stars of an outbid bid),
		// the price. OnFABid reads result (0, or 1 when the stars are short), card, type and the stars paid (type 0)
		// or given back (type 1). A bid must beat the current price; stars already held on the card count towards it.
		[Request(Protocol.R_FA_BID)]
		static void FaBid(Connection c, PacketIn p)
		{
			int uid = p.Int();
			byte slot = p.Byte();
			byte type = p.Byte();
			int price = p.Int();
			FaMarket m = FaToday();
			Account a = c.Account;
			if (a == null || uid != m.Uid || slot >= FaCards || (type == 0 && (price <= m.NowPrice(slot) || m.Top[slot] == a)))
			{
				c.Send(Protocol.A_FA_BID, new PacketOut().Byte(2).Byte(slot).Byte(type).Int(0));
				return;
			}
			int[] held;
			if (!m.Held.TryGetValue(a, out held))
			{
				m.Held[a] = held = new int[FaCards];
			}
			if (type != 0)
			{
				int back = held[slot];
				held[slot] = 0;
				a.Cash += back;
				c.Send(Protocol.A_FA_BID, new PacketOut().Byte(0).Byte(slot).Byte(type).Int(back));
				return;
			}
			int cost = price - held[slot];
			if (cost > a.Cash)
			{
				c.Send(Protocol.A_FA_BID, new PacketOut().Byte(1).Byte(slot).Byte(type).Int(0));
				return;
			}
			a.Cash -= cost;
			held[slot] = 0;
			if (m.Top[slot] != null)
			{
				if (!m.Held.ContainsKey(m.Top[slot]))
				{
					m.Held[m.Top[slot]] = new int[FaCards];
				}
				m.Held[m.Top[slot]][slot] = m.TopPrice[slot];
			}
			m.Top[slot] = a;
			m.TopPrice[slot] = price;
			c.Send(Protocol.A_FA_BID, new PacketOut().Byte(0).Byte(slot).Byte(type).Int(cost));
		}

		// FASceneManager._REQ_FA_NEGOTIATION: the market of the account's states, the card, the type: 0 opens the
		// negotiation, 1 asks again (one of four tries; with the next step's chance the demand drops a step), 2 gives
		// the card up, 3 signs it for the demand in gold. OnFANegotiation reads result, card, the answer's type (1 the
		// demand, 2 given up, 3 signed), the card, the step, the demand, the tries used, then the signed card: its
		// slot type, unique id, card UID, condition, stamina and stat points.
		[Request(Protocol.R_FA_NEGOTIATION)]
		static void FaNegotiation(Connection c, PacketIn p)
		{
			int uid = p.Int();
			byte slot = p.Byte();
			byte type = p.Byte();
			Account a = c.Account;
			FaToday();
			FaMarket m = a == null ? null : FaNegotiating(a);
			FaContract x = m == null || m.Uid != uid || slot >= FaCards ? null : m.Contracts[a][slot];
			if (x == null || x.State != 2 || (type == 1 && x.Tries >= FaRenegotiations) || (type == 3 && x.Price > a.Point))
			{
				c.Send(Protocol.A_FA_NEGOTIATION, new PacketOut().Byte(1).Byte(slot).Byte(type).Int(0).Int(0).Int(0).Byte(0).Byte(0).Int(0).Int(0).Byte(0).Byte(0).Byte(0));
				return;
			}
			int cardId = m.Cards[slot];
			Card card = null;
			if (type == 1)
			{
				x.Tries++;
				string[] row = FaStep(cardId, x.Step);
				if (x.Step < 4 && row != null && s_Random.Next(100) < int.Parse(row[5 + x.Step - 1]))
				{
					x.Step++;
				}
				x.Price = FaDemand(cardId, x.Step);
			}
			else if (type == 2)
			{
				x.State = 3;
			}
			else if (type == 3)
			{
				x.State = 4;
				a.Point -= x.Price;
				card = Tables.NewCard(cardId, a.Cards.Count == 0 ? 1 : a.Cards.Max(k => k.Uid) + 1);
				a.Cards.Add(card);
			}
			c.Send(Protocol.A_FA_NEGOTIATION, new PacketOut().Byte(0).Byte(slot).Byte(type == 0 ? (byte)1 : type).Int(cardId)
				.Int(x.Step).Int(x.Price).Byte((byte)x.Tries).Byte(card == null ? (byte)0 : card.SlotType).Int(card == null ? 0 : card.Uid)
				.Int(cardId).Byte(card == null ? (byte)0 : card.Condition).Byte(card == null ? (byte)0 : card.Stamina).Byte(0));
		}

		// FASceneManager._REQ_FA_RESULT: the UID of yesterday's market. OnResult reads it back, then its eight cards,
		// their winning prices, the winners' team names (empty: no winner) and team logos.
		[Request(Protocol.R_FA_RESULT)]
		static void FaResult(Connection c, PacketIn p)
		{
			int uid = p.Int();
			FaToday();
			FaMarket m = s_FaMarkets.Values.Where(k => k.Closed && k.Uid == uid).OrderByDescending(k => k.Day).FirstOrDefault();
			PacketOut answer = new PacketOut().Int(uid);
			for (int i = 0; i < FaCards; i++)
			{
				answer.Int(m == null ? 0 : m.Cards[i]);
			}
			for (int i = 0; i < FaCards; i++)
			{
				answer.Int(m == null || m.Top[i] == null ? 0 : m.TopPrice[i]);
			}
			for (int i = 0; i < FaCards; i++)
			{
				answer.Str(m == null || m.Top[i] == null ? string.Empty : m.Top[i].TeamName);
			}
			for (int i = 0; i < FaCards; i++)
			{
				answer.Byte(m == null || m.Top[i] == null ? (byte)0 : m.Top[i].TeamUid);
			}
			c.Send(Protocol.A_FA_RESULT, answer);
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
			Item balls = a == null ? null : a.Items.FirstOrDefault(i => i.Uid == ballUid && i.TableUid == GoldenBallItem);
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
		// client checks the win against its own table and credits nothing: the win comes by mail (eMT_GOLDENBALL_PRODUCT).
		// Anything else is 1, and the client goes back to the logo.
		[Request(Protocol.R_GOLDENBALL_TRIGGER)]
		static void GoldenBallTrigger(Connection c, PacketIn p)
		{
			int ballUid = p.Int();
			Account a = c.Account;
			List<GoldenBallBoard> boards = GoldenBallBoards();
			GoldenBallBoard board = a == null ? null : boards.FirstOrDefault(b => b.Index == a.GoldenBallBoard);
			Item balls = a == null ? null : a.Items.FirstOrDefault(i => i.TableUid == GoldenBallItem && (ballUid == 0 || i.Uid == ballUid));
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
			a.GoldenBallTries++;
			bool oneMore = board.Slots[slot][3] == 1;
			a.GoldenBallOneMoreSlot = oneMore ? slot : -1;
			a.GoldenBallBoard = oneMore ? board.Index : OtherGoldenBallBoard(boards, board.Index);
			c.Send(Protocol.A_GOLDENBALL_TRIGGER, new PacketOut().Byte(0).Int(board.Index).Byte((byte)slot).Byte((byte)(jackPot ? 1 : 0))
				.Int(itemId).Int(count).Int(a.GoldenBallBoard).Int(a.Point).Int(balls == null ? 0 : balls.Uid).Int(cost));
			SendMail(c, new Mail { Type = Mail.GoldenBall, ItemId = itemId, ItemCount = count });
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
