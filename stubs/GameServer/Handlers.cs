// Game server stand-in: one handler per request (here the boot's and the main menu's entry). Each reads the request as
// the client wrote it and answers with the fields the client's handler reads, in that order (the handler is named
// above each). Requests it does not know get no answer and a line on the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace GameServer
{
	static partial class Handlers
	{
		const string Address = "127.0.0.1";

		static readonly object s_Gate = new object();

		// Each handler names the request it answers; the handlers of a job's requests may stand in a file of their own.
		static readonly Dictionary<Protocol, Action<Connection, PacketIn>> s_Handlers = typeof(Handlers)
			.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
			.SelectMany(m => m.GetCustomAttributes<RequestAttribute>().Select(a => new { a.Type, Method = m }))
			.ToDictionary(x => x.Type, x => (Action<Connection, PacketIn>)Delegate.CreateDelegate(typeof(Action<Connection, PacketIn>), x.Method));

		public static void Handle(Connection c, Protocol type, PacketIn p)
		{
			Action<Connection, PacketIn> handler;
			if (!s_Handlers.TryGetValue(type, out handler))
			{
				Console.WriteLine("[{0}] no answer: protocol {1}", c.ConIndex, (ushort)type);
				return;
			}
			if (type != Protocol.HEART_BEAT)
			{
				Console.WriteLine("[{0}] {1}", c.ConIndex, type);
			}
			lock (s_Gate)
			{
				try
				{
					handler(c, p);
				}
				catch (EndOfStreamException)
				{
					Console.WriteLine("[{0}] {1}: request shorter than expected, no answer", c.ConIndex, type);
				}
			}
		}

		// s_NetManager._HEART_BEAT: seconds since the client started. Nothing answers it.
		[Request(Protocol.HEART_BEAT)]
		static void HeartBeat(Connection c, PacketIn p)
		{
			p.Int();
		}

		// s_NetManager.OnConnect sends (cheat flag, 0, "", 0); onUserConnect reads result, binary address, address,
		// port, reserved, and on result 0 reconnects to the game server named: this same program.
		[Request(Protocol.R_USER_CONNECT)]
		static void UserConnect(Connection c, PacketIn p)
		{
			uint ip = BitConverter.ToUInt32(IPAddress.Parse(Address).GetAddressBytes(), 0);
			c.Send(Protocol.A_USER_CONNECT, new PacketOut().Byte(0).UInt(ip).Str(Address).UShort((ushort)c.Port).UShort(0));
		}

		// LogoSceneManager._REQ_GAMEACCOUNT_LOGIN (AES): Hive UID, VID, device id, table version.
		// LogoSceneManager.onGameAccountLogin: 2 is a new user (team data cleared, then team creation); 0 an account
		// with a team (then BASEINFO), 1 one without (team creation), both followed by the account fields.
		[Request(Protocol.R_GAMEACCOUNT_LOGIN)]
		static void GameAccountLogin(Connection c, PacketIn p)
		{
			p.Str();
			Account a = Account.Find(p.Str());
			if (a == null)
			{
				c.Send(Protocol.A_GAMEACCOUNT_LOGIN, new PacketOut().Byte(2));
				return;
			}
			c.Account = a;
			if (a.Online != null && a.Online != c)
			{
				// s_NetManager's E_USER_KICK (GameNetworkManager.OnUserKicked): the reason, the seconds before it quits.
				Push(a.Online, Protocol.E_USER_KICK, new PacketOut().Byte(0).Int(KickDelay));
			}
			a.Online = c;
			c.Send(Protocol.A_GAMEACCOUNT_LOGIN, new PacketOut().Byte((byte)(a.HasTeam ? 0 : 1)).Int(a.GameIndex).Str(a.TeamName)
				.Byte(a.LoginType).Byte((byte)(a.FacebookId.Length > 0 ? 1 : 0)).Int(a.Country)
				.Int(a.Point).Int(a.Cash).Int(a.Mileage).Int(a.FriendPoint)
				.Byte(a.BatterInvenCount).Byte(a.PitcherInvenCount).Byte(0).Byte(a.UniformInvenCount)
				.Byte(a.CouponInvenCount).Byte(a.NormalInvenCount).Byte(a.CoachInvenCount).Byte(0)
				// No anti-cheat here, so no Xigncode cookie: the client then sends no cookie check.
				.StrA(string.Empty));
		}

		// s_NetManager._REQ_GAMEACCOUNT_RECONNECT: connection index, game index, VID. onGameAccountReconnect: 0
		// resumes the session, anything else sends the client back to a fresh login.
		[Request(Protocol.R_GAMEACCOUNT_RECONNECT)]
		static void GameAccountReconnect(Connection c, PacketIn p)
		{
			p.UInt();
			Account a = Account.Find((int)p.UInt());
			bool known = a != null && a.Vid == p.Str();
			if (known)
			{
				c.Account = a;
				a.Online = c;
			}
			c.Send(Protocol.A_GAMEACCOUNT_RECONNECT, new PacketOut().Byte((byte)(known ? 0 : 1)));
		}

		// TeamCreateSceneManager.REQ_GAMEACCOUNT_VALIDTEAMNAME: the name. onGameAccountValidTeamName: 0 free,
		// 1 taken.
		[Request(Protocol.R_GAMEACCOUNT_VALIDTEAMNAME)]
		static void GameAccountValidTeamName(Connection c, PacketIn p)
		{
			c.Send(Protocol.A_GAMEACCOUNT_VALIDTEAMNAME, new PacketOut().Byte((byte)(Account.NameTaken(p.Str()) ? 1 : 0)));
		}

		// TeamCreateSceneManager.REQ_GAMEACCOUNT_CREATE (AES): name, Hive UID, VID, device id, Facebook id, team,
		// country, login type, table version. onGameAccountCreate: 0 with the new account's fields; 5 the account
		// already has a team, 99 the name can't be used, 4 the team's first cards can't be made. The client then
		// waits for the account's base and play info, which follow as they do after a login.
		[Request(Protocol.R_GAMEACCOUNT_CREATE)]
		static void GameAccountCreate(Connection c, PacketIn p)
		{
			string name = p.Str();
			string uid = p.Str();
			string vid = p.Str();
			string did = p.Str();
			string facebookId = p.Str();
			byte team = p.Byte();
			int country = p.Int();
			byte loginType = p.Byte();
			Account a = Account.Find(vid);
			List<Card> cards = Tables.NewTeamCards(team);
			byte result = (byte)(a != null && a.HasTeam ? 5 : Account.NameTaken(name) ? 99 : cards == null ? 4 : 0);
			if (result != 0)
			{
				c.Send(Protocol.A_GAMEACCOUNT_CREATE, new PacketOut().Byte(result));
				return;
			}
			a = a ?? Account.Create(vid);
			a.TeamName = name;
			a.Uid = uid;
			a.Did = did;
			a.FacebookId = facebookId ?? string.Empty;
			a.TeamUid = team;
			a.Country = country;
			a.LoginType = loginType;
			a.Cards = cards;
			c.Account = a;
			a.Online = c;
			c.Send(Protocol.A_GAMEACCOUNT_CREATE, new PacketOut().Byte(0).Int(a.GameIndex).Str(a.TeamName).Byte(a.TeamUid)
				.Int(a.Country).Int(a.Point).Int(a.Cash).Int(a.Mileage).Int(a.FriendPoint)
				.Byte(a.BatterInvenCount).Byte(a.PitcherInvenCount).Byte(a.UniformInvenCount).Byte(a.CouponInvenCount)
				.Byte(a.NormalInvenCount).Byte(a.CoachInvenCount).Byte(0));
			SendAccountInfo(c, a);
		}

		// InventorySceneManager._REQ_TEAM_DELETE: the team reset item's inventory id (BItemTBL effect 12). onTeamDelete: 0
		// and the item's id, then the client goes to team creation; 1 no such item. The item is used up and the team
		// goes with its cards, staff, deck and league; the account keeps its name (the client keeps it and picks only a
		// new team, REQ_TEAM_CREATE) and the rest.
		[Request(Protocol.R_GAMEACCOUNT_TEAM_DELETE)]
		static void GameAccountTeamDelete(Connection c, PacketIn p)
		{
			int uid = p.Int();
			Account a = c.Account;
			Item item = a == null ? null : a.Items.FirstOrDefault(i => i.Uid == uid && i.Count > 0);
			string[] row = item == null ? null : Tables.Item(item.TableUid);
			if (row == null || row.Int(Tables.ItemEffect) != Tables.EffectDeleteTeam)
			{
				c.Send(Protocol.A_GAMEACCOUNT_TEAM_DELETE, new PacketOut().Byte(1));
				return;
			}
			Take(a, item, 1);
			a.TeamUid = 0;
			a.Cards = new List<Card>();
			a.Staff.Clear();
			a.TeamDeck = 0;
			a.League = null;
			c.Send(Protocol.A_GAMEACCOUNT_TEAM_DELETE, new PacketOut().Byte(0).Int(uid));
		}

		// TeamCreateSceneManager.REQ_TEAM_CREATE: the team, for an account that has none. onGameAccountTeamUpdate: 0
		// and the team, then the client asks for BASEINFO.
		[Request(Protocol.R_GAMEACCOUNT_TEAM_UPDATE)]
		static void GameAccountTeamUpdate(Connection c, PacketIn p)
		{
			byte team = p.Byte();
			List<Card> cards = Tables.NewTeamCards(team);
			if (c.Account == null || cards == null)
			{
				c.Send(Protocol.A_GAMEACCOUNT_TEAM_UPDATE, new PacketOut().Byte(1));
				return;
			}
			c.Account.TeamUid = team;
			c.Account.Cards = cards;
			c.Send(Protocol.A_GAMEACCOUNT_TEAM_UPDATE, new PacketOut().Byte(0).Byte(team));
		}

		// LogoSceneManager._REQ_GAMEACCOUNT_BASEINFO and TeamCreateSceneManager's (XOR): the game index.
		[Request(Protocol.R_GAMEACCOUNT_BASEINFO)]
		static void GameAccountBaseInfo(Connection c, PacketIn p)
		{
			Account a = Account.Find(p.Int());
			if (a == null)
			{
				Console.WriteLine("[{0}] no such account, no answer", c.ConIndex);
				return;
			}
			c.Account = a;
			SendAccountInfo(c, a);
		}

		static void SendAccountInfo(Connection c, Account a)
		{
			// LogoSceneManager.onGameAccountBaseInfo (TeamCreateSceneManager.onGameBaseInfo reads the same): team,
			// name, deck, team points; league total count, level, state, play round, total round, match state;
			// four trade offers, re-trade, trade value, PAA and SE conditions; four coach trade offers, re-trade and
			// value; tutorial rewards taken; attendance type; team rank. No trade, reward or rank yet.
			LeagueState l = a.League;
			PacketOut baseInfo = new PacketOut().Byte(a.TeamUid).Str(a.TeamName).Int(a.TeamDeck).Int(0)
				.Int(a.LeagueCount).Byte(l == null ? (byte)0 : l.Level).Byte(l == null ? LeagueState.StateNone : l.State)
				.Byte(l == null ? (byte)0 : l.PlayRound).Byte(l == null ? (byte)0 : l.TotalRound).Byte(l == null ? LeagueState.MatchReady : l.MatchState)
				.Int(0).Int(0).Int(0).Int(0).Byte(0).Int(0).Byte(0).Byte(0)
				.Int(0).Int(0).Int(0).Int(0).Byte(0).Byte(0)
				.Short(a.TutorialRewards).Byte(a.AttendanceType).Byte(0);
			c.Send(Protocol.A_GAMEACCOUNT_BASEINFO, baseInfo);
			// LogoSceneManager.onGameAccountPlayInfo (TeamCreateSceneManager.onGamePlayInfo reads the same): player
			// cards, staff cards, items, completed basic missions, daily missions.
			PacketOut playInfo = new PacketOut().Short((short)a.Cards.Count);
			foreach (Card card in a.Cards)
			{
				card.Write(playInfo);
			}
			playInfo.Byte((byte)a.Staff.Count);
			foreach (StaffCard staff in a.Staff)
			{
				staff.Write(playInfo);
			}
			c.Send(Protocol.E_GAMEACCOUNT_PLAYINFO, WriteItemsAndMissions(playInfo, a));
			// onGameAccountPlayInfoEX / onGamePlayInfo_EX read nothing: the login is complete.
			c.Send(Protocol.E_GAMEACCOUNT_PLAYINFO_EX);
		}

		// SinglePlayMenuSceneManager._NOTIFY_GAME_SCENE: the game mode the player is in. No answer.
		[Request(Protocol.N_GAME_SCENE)]
		static void GameScene(Connection c, PacketIn p)
		{
			byte mode = p.Byte();
			if (c.Account != null)
			{
				c.Account.GameScene = mode;
			}
		}

		// SinglePlayMenuSceneManager._NOTIFY_TEAMINFO_RATING: the team's average rating. No answer.
		[Request(Protocol.N_TEAMINFO_TEAMRATING)]
		static void TeamRating(Connection c, PacketIn p)
		{
			byte rating = p.Byte();
			if (c.Account != null)
			{
				c.Account.TeamRating = rating;
			}
		}

		// SinglePlayMenuSceneManager.onGameModeInfo: seconds to the weekly record reset, to the daily reset, to the
		// battle season's end and to the FA market's close, battle points, match-day AI team, attendance (0 = attended
		// today), friend requests, the FA market's eight players, two lucky cards.
		[Request(Protocol.R_GAMEMODE_INFO)]
		static void GameModeInfo(Connection c, PacketIn p)
		{
			DateTime now = DateTime.Now;
			int daysToMonday = (8 - (int)now.DayOfWeek) % 7;
			int toWeek = (int)(now.Date.AddDays(daysToMonday == 0 ? 7 : daysToMonday) - now).TotalSeconds;
			int toDay = (int)(now.Date.AddDays(1) - now).TotalSeconds;
			bool attended = c.Account != null && c.Account.AttendedToday;
			FaMarket fa = FaToday();
			byte matchDayAi = 0;
			bool away;
			if (c.Account != null)
			{
				MatchDayOpponent(c.Account, out matchDayAi, out away);
			}
			PacketOut answer = new PacketOut().Int(toWeek).Int(toDay).Int(BattleSeasonRemain).Int(FaRemainSeconds)
				.Int(c.Account == null ? 0 : Battle(c.Account).Score).Byte(matchDayAi).Byte((byte)(attended ? 0 : 1)).Byte(0);
			for (int i = 0; i < 8; i++)
			{
				answer.Int(fa.Cards[i]);
			}
			c.Send(Protocol.A_GAMEMODE_INFO, answer.Int(0).Int(0));
		}

		// FixPurchaseSingleton.OnReceiveMonthlyGiftList: the gifts bought (uid, claimable today, claims, days left,
		// extra claims), then the gifts on offer (the table's).
		[Request(Protocol.R_FIXED_MONTHLY_GIFT_LIST)]
		static void FixedMonthlyGiftList(Connection c, PacketIn p)
		{
			List<MonthlyGift> gifts = c.Account == null ? new List<MonthlyGift>() : c.Account.MonthlyGifts;
			PacketOut answer = new PacketOut().Byte((byte)gifts.Count);
			foreach (MonthlyGift gift in gifts)
			{
				answer.Int(gift.Uid).Byte((byte)(gift.LastCheck < DateTime.Today ? 1 : 0)).Byte((byte)gift.CheckCount)
					.Byte((byte)RemainDays(gift)).Byte((byte)gift.AddCheckCount);
			}
			string[][] offers = Tables.Rows("TBL/BMonthGiftTBL").ToArray();
			answer.Byte((byte)offers.Length);
			foreach (string[] row in offers)
			{
				answer.Int(int.Parse(row[0]));
			}
			c.Send(Protocol.A_FIXED_MONTHLY_GIFT_LIST, answer);
		}

		// SinglePlayMenuSceneManager.OnReceiveServer_REQ_STARPACKAGELIST: packages bought (none: they are sold only
		// through the store), packages on sale (the table's), then, when either list has any, the purchase count, the
		// account's attendance type and the seconds left of the offer (the rest of the welcome days).
		[Request(Protocol.R_STARPACKAGE_LIST)]
		static void StarPackageList(Connection c, PacketIn p)
		{
			string[][] packages = Tables.Rows("TBL/BStarpackageChargeTBL").ToArray();
			PacketOut answer = new PacketOut().Byte(0).Byte((byte)packages.Length);
			foreach (string[] row in packages)
			{
				answer.Int(int.Parse(row[0]));
			}
			if (packages.Length > 0)
			{
				Account a = c.Account;
				int seconds = a == null ? 0 : Math.Max(0, (int)(a.Created.AddDays(Account.WelcomeDays) - DateTime.Now).TotalSeconds);
				answer.Byte(0).Byte(a == null ? (byte)0 : a.AttendanceType).Int(seconds);
			}
			c.Send(Protocol.A_STARPACKAGE_LIST, answer);
		}

		// SinglePlayMenuSceneManager._REQ_XIGNCODE_COOKIE_CHECK: the anti-cheat cookie, sent only when the login gave
		// one, which this server never does. It has no anti-cheat and checked nothing, so it confirms nothing:
		// OnXigncodeCookieCheck takes any result but success (0) as a failed check.
		[Request(Protocol.R_XIGNCODE_COOKIE_CHECK)]
		static void XigncodeCookieCheck(Connection c, PacketIn p)
		{
			p.StrA();
			c.Send(Protocol.A_XIGNCODE_COOKIE_CHECK, new PacketOut().Byte(1));
		}

		// SinglePlayMenuSceneManager._REQ_GAMEACCOUNT_ATTENDANCE. onReceiveAttendance: reward paid (1 the first time
		// today), month, days attended this month. The day's reward (BattendanceTBL: month, day attended) comes by
		// mail (eMT_ATTENDANCE_REWARD: month, day).
		[Request(Protocol.R_GAMEACCOUNT_ATTENDANCE)]
		static void GameAccountAttendance(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a == null)
			{
				Console.WriteLine("[{0}] not logged in, no answer", c.ConIndex);
				return;
			}
			bool paid = !a.AttendedToday;
			if (paid)
			{
				a.AttendedDays.Add(DateTime.Today);
			}
			DateTime today = DateTime.Today;
			int days = a.AttendedDays.Count(d => d.Year == today.Year && d.Month == today.Month);
			c.Send(Protocol.A_GAMEACCOUNT_ATTENDANCE, new PacketOut().Byte((byte)(paid ? 1 : 0)).Byte((byte)today.Month).Int(days));
			string[] reward = Tables.Rows("TBL/BattendanceTBL").FirstOrDefault(r => r.Int(1) == today.Month && r.Int(2) == days);
			if (paid && reward != null)
			{
				SendMail(c, new Mail { Type = Mail.Attendance, Content1 = today.Month, Content2 = days, ItemId = reward.Int(3), ItemCount = reward.Int(4) });
			}
		}

		// SinglePlayMenuSceneManager._REQ_GAMEACCOUNT_ATTENDANCE_EX: the attendance type from BASEINFO (new or
		// comeback). onGameAccount_AttendanceEX: 0 (success), the type, the day of the welcome attendance; once a day,
		// 1 after. The day's gift (BattendancedReturnNewTBL: the type's row, an item and count a day) comes by mail
		// (eMT_NEW_ATTENDANCE_REWARD: type, day).
		[Request(Protocol.R_GAMEACCOUNT_ATTENDANCE_EX)]
		static void GameAccountAttendanceEx(Connection c, PacketIn p)
		{
			p.Byte();
			Account a = c.Account;
			if (a == null || a.AttendanceType == 0 || a.WelcomeAttended == DateTime.Today)
			{
				c.Send(Protocol.A_GAMEACCOUNT_ATTENDANCE_EX, new PacketOut().Byte(1));
				return;
			}
			a.WelcomeAttended = DateTime.Today;
			c.Send(Protocol.A_GAMEACCOUNT_ATTENDANCE_EX, new PacketOut().Byte(0).Byte(a.AttendanceType).Byte((byte)a.WelcomeDay));
			string[] gifts = Tables.Rows("TBL/BattendancedReturnNewTBL").FirstOrDefault(r => r.Int(0) == a.AttendanceType);
			if (gifts != null)
			{
				SendMail(c, new Mail { Type = Mail.NewAttendance, Content1 = a.AttendanceType, Content2 = a.WelcomeDay,
					ItemId = gifts.Int(2 * a.WelcomeDay - 1), ItemCount = gifts.Int(2 * a.WelcomeDay) });
			}
		}

		// SinglePlayMenuSceneManager.REQ_CONTRY_UPDATE: the country. OnCountryUpdate: 0 (success), the country.
		[Request(Protocol.R_GAMEACCOUNT_COUNTRY_UPDATE)]
		static void GameAccountCountryUpdate(Connection c, PacketIn p)
		{
			int country = p.Int();
			if (c.Account == null)
			{
				c.Send(Protocol.A_GAMEACCOUNT_COUNTRY_UPDATE, new PacketOut().Byte(1));
				return;
			}
			c.Account.Country = country;
			c.Send(Protocol.A_GAMEACCOUNT_COUNTRY_UPDATE, new PacketOut().Byte(0).Int(country));
		}
	}
}
