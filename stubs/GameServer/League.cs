// Game server stand-in: the league's requests (R_LEAGUE_*), read as LeagueNetMessage and the league scenes write them
// and answered with the fields their handlers read, from the account's league (LeagueState) and the client's league
// tables. The client plays and simulates the games itself; the server keeps the league's numbers, the results and
// records it is told, pays the rewards and moves the league on a day.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	static partial class Handlers
	{
		const int LeagueTicketMode = 1;		// BTicketTBL row of league games (GAMEMODE_LEAGUE)
		const byte WinLoseWin = 1;

		// BLeagueModeCommon columns (E_LEAGUE_COMMON_DATA).
		const int ExpPlateAppearance = 0, ExpInning = 1, ExpWinBonus = 2, StaminaRecoveryBatter = 3, StaminaRecoveryPitcher = 4,
			StaminaMinusBatter = 5;

		// PLAYERCARD_RECORD values the server reads.
		const byte RecordBats = 2, RecordBalls = 8, RecordHitByPitch = 9, RecordSacrificeHit = 15, RecordSacrificeFly = 16,
			RecordPitchCount = 23, RecordOuts = 24;

		static float LeagueCommon(int column)
		{
			return float.Parse(Tables.Rows("TBL/BLeagueModeCommon").Last()[column], System.Globalization.CultureInfo.InvariantCulture);
		}

		// The league of the request's account, when the request names it (its UID) and it runs.
		static LeagueState LeagueOf(Connection c, int leagueUid)
		{
			LeagueState l = c.Account == null ? null : c.Account.League;
			return l != null && l.Uid == leagueUid ? l : null;
		}

		// LeagueNetMessage.REQ_LEAGUE_START: level, seasons started, team table version. ReceiveLeagueStart: 0, league
		// UID, seasons started, level, state, play round, total round (the schedule's first), then the version the
		// league's rosters come from (LeagueManager.LeagueStart's last argument). 1 when a league already runs.
		[Request(Protocol.R_LEAGUE_START)]
		static void LeagueStart(Connection c, PacketIn p)
		{
			byte level = p.Byte();
			p.Int();
			int rosterVersion = p.Int();
			Account a = c.Account;
			if (a == null || a.League != null)
			{
				c.Send(Protocol.A_LEAGUE_START, new PacketOut().Byte(1));
				return;
			}
			byte firstRound = byte.Parse(Tables.Rows("TBL/MLB/Schedule_Full").First()[0]);
			LeagueState l = a.League = new LeagueState(level, firstRound, rosterVersion);
			a.LeagueCount++;
			c.Send(Protocol.A_LEAGUE_START, new PacketOut().Byte(0).Int(l.Uid).Int(a.LeagueCount).Byte(l.Level).Byte(l.State)
				.Byte(l.PlayRound).Byte(l.TotalRound).Int(l.RosterVersion));
		}

		// LeagueNetMessage.R_LEAGUE_INFO. ReceiveLeagueInfo: league UID, seasons started, level, state, league points,
		// play round, total round, all-star result, roster version, match UID, match state, type and double speed.
		[Request(Protocol.R_LEAGUE_INFO)]
		static void LeagueInfo(Connection c, PacketIn p)
		{
			Account a = c.Account;
			LeagueState l = a == null ? null : a.League;
			PacketOut answer = new PacketOut();
			if (l == null)
			{
				answer.Int(0).Int(a == null ? 0 : a.LeagueCount).Byte(0).Byte(LeagueState.StateNone).Int(0).Byte(0).Byte(0).Byte(0)
					.Int(0).Int(0).Byte(LeagueState.MatchReady).Byte(0).Byte(0);
			}
			else
			{
				answer.Int(l.Uid).Int(a.LeagueCount).Byte(l.Level).Byte(l.State).Int(l.Point).Byte(l.PlayRound).Byte(l.TotalRound)
					.Byte(l.AllStarGame).Int(l.RosterVersion).Int(l.MatchUid).Byte(l.MatchState).Byte(l.MatchType).Byte((byte)(LeagueSpedUp(a) ? 1 : 0));
			}
			c.Send(Protocol.A_LEAGUE_INFO, answer);
		}

		// LeagueNetMessage.R_LEAGUE_INFO_ROUND. ReceiveLeagueRound: the results reported so far (short count; state,
		// total round, home, away, home score, away score), as R_LEAGUE_GAME_END and R_LEAGUE_REST carried them.
		[Request(Protocol.R_LEAGUE_INFO_ROUND)]
		static void LeagueInfoRound(Connection c, PacketIn p)
		{
			LeagueState l = c.Account == null ? null : c.Account.League;
			List<short[]> results = l == null ? new List<short[]>() : l.Results;
			PacketOut answer = new PacketOut().Short((short)results.Count);
			foreach (short[] r in results)
			{
				answer.Byte((byte)r[0]).Byte((byte)r[1]).Byte((byte)r[2]).Byte((byte)r[3]).Short(r[4]).Short(r[5]);
			}
			c.Send(Protocol.A_LEAGUE_INFO_ROUND, answer);
		}

		// A packet's rows of season records: 10 bytes each, so that a packet stays within the client's receive buffer
		// (GameNetworkManager.MAX_BUFFER, 0xA000 bytes).
		const int RecordsPerPacket = 4000;

		// LeagueNetMessage.R_LEAGUE_INFO_RECORD. ReceiveLeagueRecord: the season records (short count; team, card,
		// record type, value), in as many packets as they need, each added as it comes; ReceiveLeagueInfoEx: the week,
		// then this week's hand-play records (byte count; record type, count, hand-played count, points).
		[Request(Protocol.R_LEAGUE_INFO_RECORD)]
		static void LeagueInfoRecord(Connection c, PacketIn p)
		{
			Account a = c.Account;
			LeagueState l = a == null ? null : a.League;
			List<KeyValuePair<Tuple<byte, int, byte>, int>> records = l == null ? new List<KeyValuePair<Tuple<byte, int, byte>, int>>() : l.Records.ToList();
			for (int first = 0; first == 0 || first < records.Count; first += RecordsPerPacket)
			{
				List<KeyValuePair<Tuple<byte, int, byte>, int>> rows = records.Skip(first).Take(RecordsPerPacket).ToList();
				PacketOut answer = new PacketOut().Short((short)rows.Count);
				foreach (KeyValuePair<Tuple<byte, int, byte>, int> r in rows)
				{
					answer.Byte(r.Key.Item1).Int(r.Key.Item2).Byte(r.Key.Item3).Int(r.Value);
				}
				c.Send(Protocol.E_LEAGUE_INFO_RECORD, answer);
			}
			PacketOut week = new PacketOut().Int(Week());
			Dictionary<byte, long[]> handPlay = HandPlayOf(a);
			week.Byte((byte)handPlay.Count);
			foreach (KeyValuePair<byte, long[]> r in handPlay)
			{
				week.Byte(r.Key).Long(r.Value[0]).Long(r.Value[1]).Int((int)r.Value[2]);
			}
			c.Send(Protocol.E_LEAGUE_INFO_RECORD_EX, week);
		}

		// The week a weekly record counts for: weeks since a Monday, so a week starts on Monday as the weekly reset
		// (R_GAMEMODE_INFO) does.
		static int Week()
		{
			return (DateTime.Today - new DateTime(2001, 1, 1)).Days / 7;
		}

		// This week's hand-play records of the account (last week's are dropped).
		static Dictionary<byte, long[]> HandPlayOf(Account a)
		{
			if (a == null)
			{
				return new Dictionary<byte, long[]>();
			}
			if (a.HandPlayWeek != Week())
			{
				a.HandPlayWeek = Week();
				a.HandPlay.Clear();
				a.AchievementsTaken.Clear();
			}
			return a.HandPlay;
		}

		// LeagueNetMessage.R_LEAGUE_UPDATE_ROSTER: the team table version the league's rosters now come from.
		// ReceiveLeagueUpdateRoster: 0 and the version.
		[Request(Protocol.R_LEAGUE_UPDATE_ROSTER)]
		static void LeagueUpdateRoster(Connection c, PacketIn p)
		{
			int version = p.Int();
			LeagueState l = c.Account == null ? null : c.Account.League;
			if (l == null)
			{
				c.Send(Protocol.A_LEAGUE_UPDATE_ROSTER, new PacketOut().Byte(1));
				return;
			}
			l.RosterVersion = version;
			c.Send(Protocol.A_LEAGUE_UPDATE_ROSTER, new PacketOut().Byte(0).Int(version));
		}

		// LeagueNetMessage.REQ_GAME_START: league UID, state, play round, total round, match type, staff card, the
		// inventory id of an item used on the game. ReceiveGameStart: 0, match UID, match type, the ticket stack and
		// the tickets it pays (broadcast games, BTicketTBL), the item used (one taken). Anything else resets the game.
		[Request(Protocol.R_LEAGUE_GAME_START)]
		static void LeagueGameStart(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			byte state = p.Byte();
			p.Byte();
			byte totalRound = p.Byte();
			byte type = p.Byte();
			p.Int();
			int invenUid = p.Int();
			if (l == null || state != l.State || totalRound != l.TotalRound)
			{
				c.Send(Protocol.A_LEAGUE_GAME_START, new PacketOut().Byte(1));
				return;
			}
			Account a = c.Account;
			Item ticket = null;
			int ticketCount = 0;
			if (type >= 3)	// eLMT_AI_*: the text broadcast, paid with league tickets
			{
				string[] row = Tables.Rows("TBL/BTicketTBL").First(r => r[0] == LeagueTicketMode.ToString());
				ticketCount = int.Parse(row[3]);
				ticket = a.Items.FirstOrDefault(i => (i.TableUid == int.Parse(row[1]) || i.TableUid == int.Parse(row[2])) && i.Count >= ticketCount);
				if (ticket == null)
				{
					c.Send(Protocol.A_LEAGUE_GAME_START, new PacketOut().Byte(2));
					return;
				}
				Take(a, ticket, ticketCount);
			}
			Item used = a.Items.FirstOrDefault(i => invenUid > 0 && i.Uid == invenUid && i.Count > 0);
			if (used != null)
			{
				Take(a, used, 1);
			}
			l.MatchUid++;
			l.MatchState = LeagueState.MatchPlay;
			l.MatchType = type;
			l.Today.Clear();
			l.PitcherStamina.Clear();
			l.Careers.Clear();
			c.Send(Protocol.A_LEAGUE_GAME_START, new PacketOut().Byte(0).Int(l.MatchUid).Byte(type)
				.Int(ticket == null ? 0 : ticket.Uid).Int(ticketCount).Int(used == null ? 0 : used.Uid));
		}

		// LeagueNetMessage._REQ_LEAGUE_GAME_RESULT: league UID, state, play round, total round, match UID, won, innings
		// played by hand. ReceiveGameResult: 0.
		[Request(Protocol.R_LEAGUE_GAME_RESULT)]
		static void LeagueGameResult(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			p.Byte();
			p.Byte();
			int matchUid = p.Int();
			byte won = p.Byte();
			byte handPlayCount = p.Byte();
			if (l == null || matchUid != l.MatchUid || l.MatchState != LeagueState.MatchPlay)
			{
				c.Send(Protocol.A_LEAGUE_GAME_RESULT, new PacketOut().Byte(1));
				return;
			}
			l.Won = won == 1;
			l.HandPlayCount = handPlayCount;
			l.MatchState = LeagueState.MatchResult;
			c.Send(Protocol.A_LEAGUE_GAME_RESULT, new PacketOut().Byte(0));
		}

		// LeagueNetMessage.REQ_LEAGUE_GAME_PLAYER_RESULT, one a game of the day: league UID, state, play round, total
		// round, match UID, the game's index, whether it is the account's, its records (ushort count; team, card,
		// record type, value); for the account's game its hand-play records (byte count; record type, count,
		// hand-played count, points), its pitchers' stamina (byte count; card, stamina) and its players who did not
		// play (byte count; card), else three zero counts. ReceiveLeagueGamePlayerResult: 0.
		[Request(Protocol.R_LEAGUE_GAME_PLAYER_RESULT)]
		static void LeagueGamePlayerResult(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			p.Byte();
			p.Byte();
			p.Int();
			p.Byte();
			bool mine = p.Byte() == 1;
			if (l == null)
			{
				c.Send(Protocol.A_LEAGUE_GAME_PLAYER_RESULT, new PacketOut().Byte(1));
				return;
			}
			ReadRecords(c.Account, l, p);
			if (mine)
			{
				Dictionary<byte, long[]> handPlay = HandPlayOf(c.Account);
				for (int i = p.Byte(); i > 0; i--)
				{
					byte type = p.Byte();
					long[] r;
					if (!handPlay.TryGetValue(type, out r))
					{
						handPlay[type] = r = new long[3];
					}
					r[0] += p.Short();
					r[1] += p.Short();
					r[2] += p.Short();
				}
				for (int i = p.Byte(); i > 0; i--)
				{
					l.PitcherStamina[p.Int()] = p.Byte();
				}
				RecordClears(c.Account);
			}
			c.Send(Protocol.A_LEAGUE_GAME_PLAYER_RESULT, new PacketOut().Byte(0));
		}

		// A game's records (ushort count; team, card, record type, value) added to the season's, and those of the
		// account's own cards kept as the day's.
		static void ReadRecords(Account a, LeagueState l, PacketIn p)
		{
			for (int i = p.UShort(); i > 0; i--)
			{
				byte team = p.Byte();
				int card = p.Int();
				byte type = p.Byte();
				short value = p.Short();
				Tuple<byte, int, byte> key = Tuple.Create(team, card, type);
				int total;
				l.Records.TryGetValue(key, out total);
				l.Records[key] = total + value;
				if (team == a.TeamUid)
				{
					l.Today[Tuple.Create(card, type)] = value;
				}
			}
		}

		// LeagueNetMessage._REQ_GAME_END: league UID, state, play round, total round, match UID, whether the game's MVP
		// and the month's MVP play for the account, the day's results (byte count; state, total round, home, away,
		// home score, away score), the career missions completed (byte count; mission UID). ReceiveGameEnd: 0, the
		// next state, play round and total round, the staff card whose game count was used (none), league points,
		// the gold paid (BLeagueMatchRewardTBL, as LeagueMatchResult_RewardDetailPopup adds it up), team points, then
		// the win flag, the two rewards drawn from BLeagueMatchItemTBL (each: its group, item, count), and the cards
		// whose stamina and experience changed (byte count; team, card, experience, condition, stamina, stat points).
		[Request(Protocol.R_LEAGUE_GAME_END)]
		static void LeagueGameEnd(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			p.Byte();
			byte totalRound = p.Byte();
			int matchUid = p.Int();
			bool matchMvp = p.Byte() == 1;
			bool monthMvp = p.Byte() == 1;
			if (l == null || matchUid != l.MatchUid || totalRound != l.TotalRound || l.MatchState != LeagueState.MatchResult)
			{
				c.Send(Protocol.A_LEAGUE_GAME_END, new PacketOut().Byte(1));
				return;
			}
			ReadResults(l, p);
			for (int i = p.Byte(); i > 0; i--)
			{
				l.Careers.Add(p.Int());
			}
			Account a = c.Account;
			string[] reward = Tables.Rows("TBL/BLeagueMatchRewardTBL").First(r => r[0] == l.Level.ToString() && r[1] == l.MatchType.ToString());
			Func<int, int> col = i => int.Parse(reward[i]);
			// Columns: level, type, points (default, level, win), gold (base, win, level, per hand-played inning, match
			// MVP, month MVP), type bonus percent.
			int career = l.Careers.Sum(m => CareerReward(m, l.Level));
			int gold = (col(5) + (l.Won ? col(6) : 0) + l.HandPlayCount * col(8) + col(7)) * col(11) / 100
				+ (matchMvp ? col(9) : 0) + (monthMvp ? col(10) : 0) + career + VipLeagueReward(a);
			l.Point += col(2) + col(3) + (l.Won ? col(4) : 0);
			List<int[]> items = DrawMatchRewards(l.Level, (byte)(l.Won ? 1 : 0));
			a.Point += gold;
			// The client credits the answer's gold only; another item comes by mail (eMT_LEAGUE_MATCH_RANDOM_REWARD).
			if (items[0][1] == GoldItem)
			{
				Give(a, items[0][1], items[0][2]);
			}
			else
			{
				SendMail(c, new Mail { Type = Mail.LeagueMatchReward, Content2 = l.PlayRound, ItemId = items[0][1], ItemCount = items[0][2] });
			}
			int goldPaid = gold + (items[0][1] == GoldItem ? items[0][2] : 0);
			l.RewardItem = items[1][1];
			l.RewardCount = items[1][2];
			List<Card> changed = AfterGame(a, l, l.Won);
			l.PlayRound++;
			NextDay(l);
			l.MatchState = LeagueState.MatchReady;
			PacketOut answer = new PacketOut().Byte(0).Byte(l.State).Byte(l.PlayRound).Byte(l.TotalRound).Int(0).Int(l.Point)
				.Int(goldPaid).Int(0).Byte((byte)(l.Won ? 1 : 0))
				.Byte((byte)items[0][0]).Int(items[0][1]).Int(items[0][2]).Byte((byte)items[1][0]).Int(items[1][1]).Int(items[1][2]);
			WriteCards(answer, a, changed);
			c.Send(Protocol.A_LEAGUE_GAME_END, answer);
		}

		// The day's results (byte count; state, total round, home, away, home score, away score).
		static void ReadResults(LeagueState l, PacketIn p)
		{
			for (int i = p.Byte(); i > 0; i--)
			{
				l.Results.Add(new short[] { p.Byte(), p.Byte(), p.Byte(), p.Byte(), p.Short(), p.Short() });
			}
		}

		static void WriteCards(PacketOut answer, Account a, List<Card> cards)
		{
			answer.Byte((byte)cards.Count);
			foreach (Card card in cards)
			{
				answer.Byte(a.TeamUid).Int(card.Uid).Float(card.Exp).Byte(card.Condition).Byte(card.Stamina).Byte(card.StatPoint);
			}
		}

		// A career mission's gold at the league level (CareerMissionTBL: UID, name, position, state, type, goal, three
		// strings, then five (league level, gold) pairs); the first pair of the level counts, as the result screen
		// adds it up.
		static int CareerReward(int mission, byte level)
		{
			string[] row = Tables.Rows("TBL/CareerMissionTBL").FirstOrDefault(r => r[0] == mission.ToString());
			if (row == null)
			{
				return 0;
			}
			for (int i = 9; i + 1 < row.Length; i += 2)
			{
				if (row[i] == level.ToString())
				{
					return int.Parse(row[i + 1]);
				}
			}
			return 0;
		}

		// The VIP benefit on a league game's gold (BVipBenefitTBL row eVB_LEAGUE_ADD_MATCH_REWARD: UID, name, then a value
		// pair a grade) at the account's grade: 0, as no VIP grade is kept here.
		static int VipLeagueReward(Account a)
		{
			const int LeagueAddMatchReward = 4, grade = 0;
			string[] row = Tables.Rows("TBL/BVipBenefitTBL").FirstOrDefault(r => r[0] == LeagueAddMatchReward.ToString());
			return row == null ? 0 : int.Parse(row[2 + grade * 2]);
		}

		// Two rewards of a league game: two of the BLeagueMatchItemTBL groups of the level and result (by their pick
		// percent), and in each an item (by its show percent). Each: the group's index among those rows (what
		// LeagueRewardSelectGroup leaves out of its decoys), item, count.
		static List<int[]> DrawMatchRewards(byte level, byte winLose)
		{
			List<string[]> groups = Tables.Rows("TBL/BLeagueMatchItemTBL").Where(r => r[0] == level.ToString() && r[3] == winLose.ToString()).ToList();
			List<int> left = Enumerable.Range(0, groups.Count).ToList();
			List<int[]> rewards = new List<int[]>();
			for (int n = 0; n < 2 && left.Count > 0; n++)
			{
				int g = Pick(left, i => int.Parse(groups[i][2]));
				left.Remove(g);
				List<int> slots = Enumerable.Range(0, 20).Where(s => int.Parse(groups[g][4 + s * 3]) > 0).ToList();
				int slot = Pick(slots, s => int.Parse(groups[g][6 + s * 3]));
				rewards.Add(new[] { g, int.Parse(groups[g][4 + slot * 3]), int.Parse(groups[g][5 + slot * 3]) });
			}
			while (rewards.Count < 2)
			{
				rewards.Add(new int[3]);
			}
			return rewards;
		}

		// One of the choices, by weight.
		static int Pick(List<int> choices, Func<int, int> weight)
		{
			int total = choices.Sum(weight);
			int roll = s_Random.Next(Math.Max(total, 1));
			foreach (int choice in choices)
			{
				roll -= weight(choice);
				if (roll < 0)
				{
					return choice;
				}
			}
			return choices[0];
		}

		// After a game of the account's team: the pitchers keep the stamina the game left them, a batter loses
		// stamina for each at-bat, the others recover their recovery stat (BPlayerCardTBL) times the league's rate,
		// as LeaguePlayer.LeagueTeamPlayerStaminaRecovery recovers the other teams' players; who played gains
		// experience (plate appearances, innings, the win bonus). BLeagueModeCommon's numbers; stamina up to the
		// card's full (BPlayerCardTBL strength).
		static List<Card> AfterGame(Account a, LeagueState l, bool won)
		{
			List<Card> changed = new List<Card>();
			foreach (Card card in a.Cards)
			{
				Func<byte, int> today = t => { int v; l.Today.TryGetValue(Tuple.Create(card.Uid, t), out v); return v; };
				bool pitcher = card.SlotType == Card.EquipPitcher;
				int stamina = card.Stamina;
				float exp = 0;
				byte left;
				if (pitcher && l.PitcherStamina.TryGetValue(card.Uid, out left) && today(RecordPitchCount) > 0)
				{
					stamina = left;
					exp = today(RecordOuts) / 3 * LeagueCommon(ExpInning);
				}
				else if (!pitcher && today(RecordBats) > 0)
				{
					stamina -= (int)(today(RecordBats) * LeagueCommon(StaminaMinusBatter));
					exp = (today(RecordBats) + today(RecordBalls) + today(RecordHitByPitch) + today(RecordSacrificeHit)
						+ today(RecordSacrificeFly)) * LeagueCommon(ExpPlateAppearance);
				}
				else
				{
					stamina += (int)(Tables.Recovery(card.CardId) * LeagueCommon(pitcher ? StaminaRecoveryPitcher : StaminaRecoveryBatter));
				}
				if (exp > 0 && won)
				{
					exp += LeagueCommon(ExpWinBonus);
				}
				stamina = Math.Clamp(stamina, 0, Tables.FullStamina(card.CardId));
				if (stamina != card.Stamina || exp > 0)
				{
					card.Stamina = (byte)stamina;
					card.Exp += exp;
					changed.Add(card);
				}
			}
			return changed;
		}

		// LeagueNetMessage.REQ_LEAGUE_REST_PLAYER_RESULT, one a game of a day the account's team rests: league UID,
		// state, play round, total round, the game's records. ReceiveLeagueRestPlayerResult: 0.
		[Request(Protocol.R_LEAGUE_REST_PLAYER_RESULT)]
		static void LeagueRestPlayerResult(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			p.Byte();
			p.Byte();
			if (l == null)
			{
				c.Send(Protocol.A_LEAGUE_REST_PLAYER_RESULT, new PacketOut().Byte(1));
				return;
			}
			ReadRecords(c.Account, l, p);
			c.Send(Protocol.A_LEAGUE_REST_PLAYER_RESULT, new PacketOut().Byte(0));
		}

		// LeagueNetMessage._REQ_LEAGUE_REST: league UID, state, play round, total round, whether the month's MVP plays
		// for the account, the day's results. ReceiveLeagueRest: 0, the state and total round of the next day, the
		// gold paid (the month's MVP, BLeagueMatchRewardTBL), the cards that recovered stamina (as after a game).
		[Request(Protocol.R_LEAGUE_REST)]
		static void LeagueRest(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			p.Byte();
			byte totalRound = p.Byte();
			bool monthMvp = p.Byte() == 1;
			if (l == null || totalRound != l.TotalRound)
			{
				c.Send(Protocol.A_LEAGUE_REST, new PacketOut().Byte(1));
				return;
			}
			ReadResults(l, p);
			Account a = c.Account;
			string[] reward = Tables.Rows("TBL/BLeagueMatchRewardTBL").First(r => r[0] == l.Level.ToString());
			int gold = monthMvp ? int.Parse(reward[10]) : 0;
			a.Point += gold;
			l.Today.Clear();
			l.PitcherStamina.Clear();
			List<Card> changed = AfterGame(a, l, false);
			NextDay(l);
			l.MatchState = LeagueState.MatchReady;
			PacketOut answer = new PacketOut().Byte(0).Byte(l.State).Byte(l.TotalRound).Int(gold);
			WriteCards(answer, a, changed);
			c.Send(Protocol.A_LEAGUE_REST, answer);
		}

		// LeagueNetMessage.R_LEAGUE_GAME_REWARD: league UID, state, the stars one more pick costs
		// (eLCD_MATCH_RANDOM_REWARD_COST_CASH). ReceiveGameReward: 0 and the cost; the game's second reward comes by mail.
		[Request(Protocol.R_LEAGUE_GAME_REWARD)]
		static void LeagueGameReward(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			int cost = p.Int();
			Account a = c.Account;
			if (l == null || l.RewardItem == 0 || cost != (int)LeagueCommon(10) || a.Cash < cost)
			{
				c.Send(Protocol.A_LEAGUE_GAME_REWARD, new PacketOut().Byte(1));
				return;
			}
			a.Cash -= cost;
			SendMail(c, new Mail { Type = Mail.LeagueMatchReward, Content2 = l.PlayRound - 1, ItemId = l.RewardItem, ItemCount = l.RewardCount });
			l.RewardItem = 0;
			c.Send(Protocol.A_LEAGUE_GAME_REWARD, new PacketOut().Byte(0).Int(cost));
		}

		// LeagueMainSceneManager._REQ_LEAGUE_CANCEL. ReceiveLeagueCancel: 0 and the seasons started; the league ends.
		[Request(Protocol.R_LEAGUE_END_CANCEL)]
		static void LeagueEndCancel(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a == null || a.League == null)
			{
				c.Send(Protocol.A_LEAGUE_END_CANCEL, new PacketOut().Byte(1));
				return;
			}
			a.League = null;
			c.Send(Protocol.A_LEAGUE_END_CANCEL, new PacketOut().Byte(0).Int(a.LeagueCount));
		}

		// LeagueManager.ReagueReset: the game under way is dropped (the client rolls its day back). ReceiveGameReset: 0.
		[Request(Protocol.R_LEAGUE_GAME_RESET)]
		static void LeagueGameReset(Connection c, PacketIn p)
		{
			LeagueState l = c.Account == null ? null : c.Account.League;
			if (l == null)
			{
				c.Send(Protocol.A_LEAGUE_GAME_RESET, new PacketOut().Byte(1));
				return;
			}
			l.MatchState = LeagueState.MatchReady;
			c.Send(Protocol.A_LEAGUE_GAME_RESET, new PacketOut().Byte(0));
		}

		// LeagueMatchResultSceneManager._REQ_GAME_REMATCH: league UID, state, play round, total round, the gold and
		// stars it costs (eLCD_MATCH_REMATCH_COST_POINT). A_LEAGUE_GAME_REMATCH: 0 and the costs; the game reported
		// (not yet ended) is played again. 3 when it has ended, 4 without the gold.
		[Request(Protocol.R_LEAGUE_GAME_REMATCH)]
		static void LeagueGameRematch(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			p.Byte();
			byte totalRound = p.Byte();
			int costPoint = p.Int();
			int costCash = p.Int();
			Account a = c.Account;
			byte result = (byte)(l == null ? 1 : totalRound != l.TotalRound ? 2 : l.MatchState != LeagueState.MatchResult ? 3
				: costPoint != (int)LeagueCommon(7) || a.Point < costPoint || a.Cash < costCash ? 4 : 0);
			if (result == 0)
			{
				a.Point -= costPoint;
				a.Cash -= costCash;
				l.MatchState = LeagueState.MatchReady;
			}
			c.Send(Protocol.A_LEAGUE_GAME_REMATCH, new PacketOut().Byte(result).Int(costPoint).Int(costCash));
		}

		// LeagueMainSceneManager.REQ_USEITEM: the item's inventory id, the players (byte count; card slot type, card).
		// A_LEAGUE_GAME_PLAYER_MANAGEMENT: 0, the item, how many were used (one a player), its effect (BItemTBL: the
		// condition up or the stamina filled by its value), the players (slot type, card, new condition or stamina).
		[Request(Protocol.R_LEAGUE_GAME_PLAYER_MANAGEMENT)]
		static void LeagueGamePlayerManagement(Connection c, PacketIn p)
		{
			int itemUid = p.Int();
			List<Tuple<byte, int>> players = new List<Tuple<byte, int>>();
			for (int i = p.Byte(); i > 0; i--)
			{
				players.Add(Tuple.Create(p.Byte(), p.Int()));
			}
			Account a = c.Account;
			Item item = a == null ? null : a.Items.FirstOrDefault(i => i.Uid == itemUid);
			string[] row = item == null ? null : Tables.Rows("TBL/BItemTBL").FirstOrDefault(r => r[0] == item.TableUid.ToString());
			byte effect = row == null ? (byte)0 : byte.Parse(row[7]);
			List<Card> cards = players.Select(pl => a.Cards.FirstOrDefault(card => card.Uid == pl.Item2)).ToList();
			byte result = (byte)(item == null || (effect != ConditionUp && effect != FillHealth) ? 2
				: item.Count < players.Count ? 1 : cards.Contains(null) ? 4 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_LEAGUE_GAME_PLAYER_MANAGEMENT, new PacketOut().Byte(result));
				return;
			}
			int value = int.Parse(row[8]);
			Take(a, item, players.Count);
			PacketOut answer = new PacketOut().Byte(0).Int(itemUid).Byte((byte)players.Count).Byte(effect).Byte((byte)players.Count);
			for (int i = 0; i < players.Count; i++)
			{
				Card card = cards[i];
				if (effect == ConditionUp)
				{
					card.Condition = (byte)Math.Min(card.Condition + value, ConditionBest);
				}
				else
				{
					card.Stamina = (byte)Math.Min(card.Stamina + value, Tables.FullStamina(card.CardId));
				}
				answer.Byte(players[i].Item1).Int(card.Uid).Byte(effect == ConditionUp ? card.Condition : card.Stamina);
			}
			c.Send(Protocol.A_LEAGUE_GAME_PLAYER_MANAGEMENT, answer);
		}

		const byte ConditionUp = 8, FillHealth = 9;		// ItemInfo.E_EFFECT_CATEGORY
		const byte ConditionBest = 4;					// BPLAYER_CONDITION_STATE.eBPCS_BEST

		// The season awards the client reported at the end of the pennant race (type, position, team, card).
		static void ReadAwards(LeagueState l, PacketIn p)
		{
			for (int i = p.Byte(); i > 0; i--)
			{
				l.Awards.Add(new[] { p.Byte(), p.Byte(), p.Byte(), p.Int() });
			}
		}

		// The awards and their players' season records (award count; type, position, team, card; record count;
		// team, card, record type, value), as ReceiveLeagueAdvancePostSeason and ReceiveLeagueEndPostSeason read them.
		// The client names the account's own cards by their unique id (in the awards and the games' records) and reads
		// an award's card as its BPlayerCardTBL id (LeagueRank.SetAwardPlayer, the award boards), so they go back as that.
		static void WriteAwards(PacketOut answer, Account a, LeagueState l)
		{
			answer.Byte((byte)l.Awards.Count);
			foreach (int[] award in l.Awards)
			{
				answer.Byte((byte)award[0]).Byte((byte)award[1]).Byte((byte)award[2]).Int(AwardCard(a, (byte)award[2], award[3]));
			}
			List<KeyValuePair<Tuple<byte, int, byte>, int>> records = l.Records
				.Where(r => l.Awards.Any(award => award[2] == r.Key.Item1 && award[3] == r.Key.Item2)).ToList();
			answer.Short((short)records.Count);
			foreach (KeyValuePair<Tuple<byte, int, byte>, int> r in records)
			{
				answer.Byte(r.Key.Item1).Int(AwardCard(a, r.Key.Item1, r.Key.Item2)).Byte(r.Key.Item3).Int(r.Value);
			}
		}

		static int AwardCard(Account a, byte team, int card)
		{
			Card own = team == a.TeamUid ? a.Cards.FirstOrDefault(c => c.Uid == card) : null;
			return own == null ? card : own.CardId;
		}

		// Hand-play points a postseason step adds (flag 1: record type, count, hand-played count, points).
		static void ReadAdvancePoint(Account a, PacketIn p)
		{
			byte type = p.Byte();
			long[] r;
			Dictionary<byte, long[]> handPlay = HandPlayOf(a);
			if (!handPlay.TryGetValue(type, out r))
			{
				handPlay[type] = r = new long[3];
			}
			r[0] += p.Short();
			r[1] += p.Short();
			r[2] += p.Short();
			RecordClears(a);
		}

		// LeagueNetMessage._REQ_LEAGUE_PENNANTRACE_END (XOR): league UID, state, the next state (the postseason round
		// the account's team enters, or none), whether its players won the four awards and the manager award, a
		// division series point (flag 1 and the hand-play record), the postseason's first games (byte count; state,
		// round, home, away, scores), the season awards (byte count; type, position, team, card).
		// ReceiveLeagueEndPennantrace: 0 and the next state; the league ends when it is none. The season's rewards come
		// by mail (Season.cs).
		[Request(Protocol.R_LEAGUE_END_PENNANTRACE)]
		static void LeagueEndPennantrace(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			byte state = p.Byte();
			byte next = p.Byte();
			byte[] awards = new byte[5];
			for (int i = 0; i < awards.Length; i++)
			{
				awards[i] = p.Byte();
			}
			if (l == null || state != l.State || state != LeagueState.StatePennantRace)
			{
				c.Send(Protocol.A_LEAGUE_END_PENNANTRACE, new PacketOut().Byte(1));
				return;
			}
			if (p.Byte() == 1)
			{
				ReadAdvancePoint(c.Account, p);
			}
			for (int i = p.Byte(); i > 0; i--)
			{
				l.Results.Add(new short[] { p.Byte(), p.Byte(), p.Byte(), p.Byte(), p.Short(), p.Short() });
			}
			ReadAwards(l, p);
			PaySeason(c, l, awards);
			PaySeries(c, l, next);
			NextState(c.Account, l, next);
			c.Send(Protocol.A_LEAGUE_END_PENNANTRACE, new PacketOut().Byte(0).Byte(next));
		}

		// The league moves to a state: its first round; none ends the league, and so does the World Series won (the
		// client leaves that season for a new one, LeagueResultSceneUI.GoLeagueEnd, and asks nothing more of it).
		static void NextState(Account a, LeagueState l, byte state)
		{
			l.State = state;
			l.PlayRound = 1;
			l.TotalRound = 1;
			if (state == LeagueState.StateNone || state == StateWorldSeriesWon)
			{
				a.League = null;
			}
		}

		// LeagueNetMessage.REQ_LEAGUE_POSTSEASON_PLAYER_RESULT: league UID, state, the records of the postseason games
		// the account's team did not play (short count; team, card, record type, value). Answer: 0 (the next batch).
		[Request(Protocol.R_LEAGUE_POSTSEASON_PLAYER_RESULT)]
		static void LeaguePostseasonPlayerResult(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			if (l == null)
			{
				c.Send(Protocol.A_LEAGUE_POSTSEASON_PLAYER_RESULT, new PacketOut().Byte(1));
				return;
			}
			for (int i = p.Short(); i > 0; i--)
			{
				Tuple<byte, int, byte> key = Tuple.Create(p.Byte(), p.Int(), p.Byte());
				int total;
				l.Records.TryGetValue(key, out total);
				l.Records[key] = total + p.Short();
			}
			c.Send(Protocol.A_LEAGUE_POSTSEASON_PLAYER_RESULT, new PacketOut().Byte(0));
		}

		// LeagueNetMessage._REQ_LEAGUE_POSTSEASON_ADVANCE (AES): league UID, 0, the step's hand-play point (flag 1 and
		// the record; every step the account's team advances to has one), the next games (byte count; state, round,
		// home, away, scores). ReceiveLeagueAdvancePostSeason: 0, the next state (division series after the wild card,
		// then championship, World Series, World Series won), the season awards and their records. The series reached
		// is paid by mail.
		[Request(Protocol.R_LEAGUE_ADVANCE_POSTSEASON)]
		static void LeagueAdvancePostseason(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			p.Byte();
			byte next = l == null ? (byte)0 : NextPostseasonState(l.State);
			if (next == 0)
			{
				c.Send(Protocol.A_LEAGUE_ADVANCE_POSTSEASON, new PacketOut().Byte(1));
				return;
			}
			if (p.Byte() == 1)
			{
				ReadAdvancePoint(c.Account, p);
			}
			for (int i = p.Byte(); i > 0; i--)
			{
				l.Results.Add(new short[] { p.Byte(), p.Byte(), p.Byte(), p.Byte(), p.Short(), p.Short() });
			}
			PaySeries(c, l, next);
			NextState(c.Account, l, next);
			PacketOut answer = new PacketOut().Byte(0).Byte(next);
			WriteAwards(answer, c.Account, l);
			c.Send(Protocol.A_LEAGUE_ADVANCE_POSTSEASON, answer);
		}

		// LEAGUE_STATE: wild card 4, division series 5 and 6, championship 7, World Series 8, World Series won 9.
		static byte NextPostseasonState(byte state)
		{
			switch (state)
			{
			case 4: return 5;
			case 5: case 6: return 7;
			case 7: return 8;
			case 8: return 9;
			default: return 0;
			}
		}

		// LeagueNetMessage._REQ_LEAGUE_POSTSEASON_END (AES): league UID, state. ReceiveLeagueEndPostSeason: 0, the season
		// awards and their records; the league ends.
		[Request(Protocol.R_LEAGUE_END_POSTSEASON)]
		static void LeagueEndPostseason(Connection c, PacketIn p)
		{
			LeagueState l = LeagueOf(c, p.Int());
			byte state = p.Byte();
			if (l == null || state != l.State || state < 4)
			{
				c.Send(Protocol.A_LEAGUE_END_POSTSEASON, new PacketOut().Byte(1));
				return;
			}
			PacketOut answer = new PacketOut().Byte(0);
			WriteAwards(answer, c.Account, l);
			NextState(c.Account, l, LeagueState.StateNone);
			c.Send(Protocol.A_LEAGUE_END_POSTSEASON, answer);
		}

		// The weekly achievement tiers cleared, by any account, in the order they were cleared (BAchievement_RewardTBL:
		// tier, ?, the week's points it needs, reward item, count).
		sealed class Clear
		{
			public int Week;
			public int Tier;
			public Account Account;
			public DateTime Time;
		}

		static readonly List<Clear> s_Clears = new List<Clear>();

		// eMailBoxType of a tier's reward.
		const byte MailAchievementReward = 22;

		static List<string[]> AchievementTiers()
		{
			return Tables.Rows("TBL/BAchievement_RewardTBL").ToList();
		}

		// The account's points this week and the tiers they reach.
		static List<int> ReachedTiers(Account a)
		{
			long points = HandPlayOf(a).Values.Sum(r => r[2]);
			return AchievementTiers().Where(t => points >= int.Parse(t[2])).Select(t => int.Parse(t[0])).ToList();
		}

		// Tiers the account reached for the first time this week join the clears.
		static void RecordClears(Account a)
		{
			foreach (int tier in ReachedTiers(a))
			{
				if (!s_Clears.Any(cl => cl.Week == Week() && cl.Tier == tier && cl.Account == a))
				{
					s_Clears.Add(new Clear { Week = Week(), Tier = tier, Account = a, Time = DateTime.Now });
				}
			}
		}

		// LeagueWeekRecordRankSceneManager._REQ_SLOTRANK. OnReceiveServer_REQ_SLOTRANK: the week, the account's tiers
		// (byte count; tier, 1 reached or 2 reward taken), then the first five accounts to clear each tier this week
		// (byte count; tier, their order, team, team rating, seconds into the week, team name).
		[Request(Protocol.R_LEAGUE_ACHIEVEMENT_LIST)]
		static void LeagueAchievementList(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a == null)
			{
				return;
			}
			List<int> tiers = ReachedTiers(a);
			PacketOut answer = new PacketOut().Int(Week()).Byte((byte)tiers.Count);
			foreach (int tier in tiers)
			{
				answer.Byte((byte)tier).Byte((byte)(a.AchievementsTaken.Contains((byte)tier) ? 2 : 1));
			}
			List<Clear> firsts = s_Clears.Where(cl => cl.Week == Week()).GroupBy(cl => cl.Tier).SelectMany(g => g.Take(5)).ToList();
			DateTime weekStart = new DateTime(2001, 1, 1).AddDays(Week() * 7);
			answer.Byte((byte)firsts.Count);
			foreach (Clear cl in firsts)
			{
				answer.Byte((byte)cl.Tier).Byte((byte)s_Clears.Where(x => x.Week == cl.Week && x.Tier == cl.Tier).ToList().IndexOf(cl))
					.Byte(cl.Account.TeamUid).Short(cl.Account.TeamRating).Double((cl.Time - weekStart).TotalSeconds).Str(cl.Account.TeamName);
			}
			c.Send(Protocol.A_LEAGUE_ACHIEVEMENT_LIST, answer);
		}

		// LeagueWeekRecordRankSceneManager._REQ_REWARD: the tier. OnReceiveServer_REQ_REWARD: 0 and the tier; its
		// reward comes by mail, as the client's popup says (eMT_LEAGUE_ACHIEVEMENT_REWARD with the tier), once a week.
		// 1 when it is not reached or taken.
		[Request(Protocol.R_LEAGUE_ACHIEVEMENT_REWARD)]
		static void LeagueAchievementReward(Connection c, PacketIn p)
		{
			byte tier = p.Byte();
			Account a = c.Account;
			string[] row = AchievementTiers().FirstOrDefault(t => t[0] == tier.ToString());
			if (a == null || row == null || !ReachedTiers(a).Contains(tier) || a.AchievementsTaken.Contains(tier))
			{
				c.Send(Protocol.A_LEAGUE_ACHIEVEMENT_REWARD, new PacketOut().Byte(1).Byte(tier));
				return;
			}
			a.AchievementsTaken.Add(tier);
			SendMail(c, new Mail { Type = MailAchievementReward, Content2 = tier, ItemId = int.Parse(row[3]), ItemCount = int.Parse(row[4]) });
			c.Send(Protocol.A_LEAGUE_ACHIEVEMENT_REWARD, new PacketOut().Byte(0).Byte(tier));
		}
	}
}
