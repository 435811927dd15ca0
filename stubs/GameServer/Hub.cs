// Game server stand-in: the main menu's offers and gifts (monthly gifts, star packages, one-time sales), the daily
// missions it asks for, and the payment steps (the store's receipts can't be checked here, so every store payment is
// refused; charges paid in stars or gold go through). Each answer carries the fields the client's handler reads, in
// that order (the handler is named above each).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	// A monthly gift the account bought: claims so far (the day of purchase counts as the first, as the client's
	// FixPurchaseSingleton.UpdateData counts it, and pays that day's gift), extra claims bought.
	sealed class MonthlyGift
	{
		public int Uid;
		public int CheckCount = 1;
		public int AddCheckCount;
		public DateTime LastCheck = DateTime.Today;
	}

	static partial class Handlers
	{
		const byte Ok = 0;
		const byte Failed = 1;

		const int KickDelay = 3;		// seconds a kicked client shows its notice before it quits
		const int TopCardKind = 3;		// PLAYERCARD_KIND.GOLDEN: a drawn card of that kind or above is celebrated

		// A push to a client: sent under the handlers' gate, as their answers are; a connection closed since is passed over.
		static void Push(Connection c, Protocol type, PacketOut body = null)
		{
			try
			{
				c.Send(type, body);
			}
			catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
			{
				Console.WriteLine("[{0}] {1} not sent: {2}", c.ConIndex, type, e.Message);
			}
		}

		// s_NetManager's E_CELEBRATION (BroadcastManager.PushBroadcast_UserNotice) to the other accounts online, for a top
		// card drawn: eUBT_OBTAIN (0), the card, the item that gave it, the team that drew it.
		static void Celebrate(Account a, string[] card, string[] item)
		{
			if (card.Int(1) < TopCardKind)
			{
				return;
			}
			foreach (Account other in Account.All.Where(o => o != a && o.Online != null))
			{
				Push(other.Online, Protocol.E_CELEBRATION, new PacketOut().Byte(0).Int(int.Parse(card[0])).Int(int.Parse(item[0])).Str(a.TeamName));
			}
		}

		// A line typed into the server's console (Program's reader):
		//   notice <text>          E_NOTICE to every client online: server type 0, English (the client shows a notice in
		//                          its own language only), the text;
		//   logout <team name>     E_USER_LOGOUT to that team's client, which disconnects and offers to quit;
		//   vip <team name> <grade>  A_VIP_UPDATE to that team's client: the grade, its VIP points (BVipBenefitTBL
		//                          eVB_GRADE_POINT), none expiring.
		public static void ConsoleLine(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
			if (line.Trim() == "fa next")
			{
				FaNextDay();
				return;
			}
			if (line.Trim() == "battle next")
			{
				BattleNextDay();
				return;
			}
			lock (s_Gate)
			{
				if (words[0] == "notice" && rest.Length > 0)
				{
					foreach (Account a in Account.All.Where(o => o.Online != null))
					{
						Push(a.Online, Protocol.E_NOTICE, new PacketOut().Byte(0).Byte(0).Str(rest));
					}
					return;
				}
				int split = rest.LastIndexOf(' ');
				byte grade = 0;
				bool vip = words[0] == "vip" && split > 0 && byte.TryParse(rest.Substring(split + 1), out grade);
				string team = vip ? rest.Substring(0, split) : rest;
				Account to = Account.All.FirstOrDefault(o => o.HasTeam && o.TeamName == team && o.Online != null);
				if ((words[0] != "logout" && !vip) || to == null)
				{
					Console.WriteLine("console: notice <text> | logout <team name> | vip <team name> <grade>, for a team online | fa next | battle next");
					return;
				}
				if (vip)
				{
					string[] points = Tables.Rows("TBL/BVipBenefitTBL").FirstOrDefault(r => r[0] == "0");
					to.VipGrade = grade;
					Push(to.Online, Protocol.A_VIP_UPDATE, new PacketOut().Byte(grade)
						.Int(points == null || points.Length <= 2 + grade * 2 ? 0 : points.Int(2 + grade * 2)).Int(0).Int(0));
					return;
				}
				Push(to.Online, Protocol.E_USER_LOGOUT);
				to.Online = null;
			}
		}

		// BMonthGiftTBL columns (BFixPurchaseTBL.LoadData): uid, ..., days (9), extra claims (14), extra claim cost (15)
		// and its rise per claim (16).
		static string[] MonthlyGiftRow(int uid)
		{
			return Tables.Rows("TBL/BMonthGiftTBL").FirstOrDefault(r => r[0] == uid.ToString());
		}

		static int RemainDays(MonthlyGift gift)
		{
			return int.Parse(MonthlyGiftRow(gift.Uid)[9]) - gift.CheckCount;
		}


		// The day's gift of a monthly gift (BMonthGiftTBL: item 7, count 8) comes by mail (eMT_FIXED_MONTHLY_PRODUCT: the
		// gift, the claim's day).
		static void MonthlyGiftDay(Connection c, MonthlyGift gift)
		{
			string[] row = MonthlyGiftRow(gift.Uid);
			SendMail(c, new Mail { Type = Mail.MonthlyGift, Content1 = gift.Uid, Content2 = gift.CheckCount, ItemId = row.Int(7), ItemCount = row.Int(8) });
		}

		// SinglePlayMenuSceneManager._REQ_FIXLIST_CHECK: gift uid, claims the client counts. OnReceiveServer_REQ_FIXLIST_CHECK:
		// 0, the uid and the days left; anything else fails (not bought, or claimed today).
		[Request(Protocol.R_FIXED_MONTHLY_GIFT_CHECK)]
		static void FixedMonthlyGiftCheck(Connection c, PacketIn p)
		{
			int uid = p.Int();
			p.Byte();
			MonthlyGift gift = c.Account == null ? null : c.Account.MonthlyGifts.FirstOrDefault(g => g.Uid == uid);
			if (gift == null || gift.LastCheck >= DateTime.Today)
			{
				c.Send(Protocol.A_FIXED_MONTHLY_GIFT_CHECK, new PacketOut().Byte(Failed));
				return;
			}
			gift.CheckCount++;
			gift.LastCheck = DateTime.Today;
			MonthlyGiftDay(c, gift);
			int remain = RemainDays(gift);
			if (remain <= 0)
			{
				c.Account.MonthlyGifts.Remove(gift);
			}
			c.Send(Protocol.A_FIXED_MONTHLY_GIFT_CHECK, new PacketOut().Byte(Ok).Int(uid).Byte((byte)remain));
		}

		// SinglePlayMenuSceneManager._REQ_FIXLIST_ADD_CHECK: gift uid, claims, extra claims, the stars it costs.
		// OnReceiveServer_REQ_FIXLIST_ADDCHECK: 0, the uid, the cost, the days left. An extra claim is bought after
		// today's claim, up to the table's count, at the table's rising price, with the account's stars.
		[Request(Protocol.R_FIXED_MONTHLY_GIFT_ADD_CHECK)]
		static void FixedMonthlyGiftAddCheck(Connection c, PacketIn p)
		{
			int uid = p.Int();
			p.Byte();
			p.Byte();
			int cost = p.Int();
			Account a = c.Account;
			MonthlyGift gift = a == null ? null : a.MonthlyGifts.FirstOrDefault(g => g.Uid == uid);
			string[] row = gift == null ? null : MonthlyGiftRow(uid);
			if (row == null || gift.LastCheck < DateTime.Today || gift.AddCheckCount >= int.Parse(row[14])
				|| cost != int.Parse(row[15]) + gift.AddCheckCount * int.Parse(row[16]) || a.Cash < cost || RemainDays(gift) <= 0)
			{
				c.Send(Protocol.A_FIXED_MONTHLY_GIFT_ADD_CHECK, new PacketOut().Byte(Failed));
				return;
			}
			a.Cash -= cost;
			gift.CheckCount++;
			gift.AddCheckCount++;
			MonthlyGiftDay(c, gift);
			int remain = RemainDays(gift);
			if (remain <= 0)
			{
				a.MonthlyGifts.Remove(gift);
			}
			c.Send(Protocol.A_FIXED_MONTHLY_GIFT_ADD_CHECK, new PacketOut().Byte(Ok).Int(uid).Int(cost).Byte((byte)remain));
		}


		// BoneTimePopupTBL columns (OneTimePopUpTBL.LoadData): id, start day, end day (yyyymmdd), start and end time
		// (hhmmss), type, three shop pairs, buy type, price (stars), -, code, mileage.
		static bool OnSale(string[] row, DateTime now)
		{
			int day = now.Year * 10000 + now.Month * 100 + now.Day;
			int time = now.Hour * 10000 + now.Minute * 100 + now.Second;
			return int.Parse(row[1]) <= day && day <= int.Parse(row[2]) && int.Parse(row[3]) <= time && time <= int.Parse(row[4]);
		}

		// OneTimePopUpManager.REQ_ITEMINDEX: the screen (ONETIMETYPE). OnReceiveItemIndex: 0 and the offer for that
		// screen on sale now and not bought yet, else 1.
		[Request(Protocol.R_ONETIME_SALES_LIST)]
		static void OneTimeSalesList(Connection c, PacketIn p)
		{
			string type = p.Byte().ToString();
			string[] offer = Tables.Rows("TBL/BoneTimePopupTBL").FirstOrDefault(r => r[5] == type && OnSale(r, DateTime.Now)
				&& c.Account != null && !c.Account.OneTimeSalesBought.Contains(int.Parse(r[0])));
			c.Send(Protocol.A_ONETIME_SALES_LIST, new PacketOut().Byte(offer == null ? Failed : Ok).Int(offer == null ? 0 : int.Parse(offer[0])));
		}

		// OneTimePopUpManager.REQ_BUY: the offer. OneReceiveBuy: 0 with the stars paid and the mileage given; 3 sold
		// out (bought already), 4 the offer has ended, 1 not enough stars.
		[Request(Protocol.R_ONETIME_SALES_BUY)]
		static void OneTimeSalesBuy(Connection c, PacketIn p)
		{
			int id = p.Int();
			Account a = c.Account;
			string[] offer = Tables.Rows("TBL/BoneTimePopupTBL").FirstOrDefault(r => r[0] == id.ToString());
			byte result = a == null || offer == null ? Failed : a.OneTimeSalesBought.Contains(id) ? (byte)3
				: !OnSale(offer, DateTime.Now) ? (byte)4 : a.Cash < int.Parse(offer[13]) ? Failed : Ok;
			if (result != Ok)
			{
				c.Send(Protocol.A_ONETIME_SALES_BUY, new PacketOut().Byte(result));
				return;
			}
			int price = int.Parse(offer[13]);
			int mileage = int.Parse(offer[16]);
			a.Cash -= price;
			a.Mileage += mileage;
			a.OneTimeSalesBought.Add(id);
			c.Send(Protocol.A_ONETIME_SALES_BUY, new PacketOut().Byte(Ok).Int(price).Int(mileage));
		}

		// BCommonChargeTBL columns (BCommonChargeTBL.LoadData): uid, name, type, star cost, stars, star bonus, mileage
		// bonus, item bonus, item count, use type (1: through the store), stars paid, gold paid, gold, gold bonus,
		// monthly gift.
		static string[] ChargeRow(int uid)
		{
			return Tables.Rows("TBL/BCommonChargeTBL").FirstOrDefault(r => r[0] == uid.ToString());
		}

		// GlobalUIManager._REQ_PAY_START (AES): game index, team name, VID, charge, shop item. A_PAYMENT_START: 0, the
		// charge and a message for a charge in the table, else 1.
		[Request(Protocol.R_PAYMENT_START)]
		static void PaymentStart(Connection c, PacketIn p)
		{
			p.Int();
			p.Str();
			p.Str();
			int charge = p.Int();
			p.Int();
			if (c.Account == null || ChargeRow(charge) == null)
			{
				c.Send(Protocol.A_PAYMENT_START, new PacketOut().Byte(Failed));
				return;
			}
			c.Send(Protocol.A_PAYMENT_START, new PacketOut().Byte(Ok).Int(charge).Str(string.Empty));
		}

		// GlobalUIManager._REQ_PAY_END and the non-store path of A_PAYMENT_START (AES): game index, team name, VID, "",
		// charge, 1 when paid in stars or gold (0 through the store), signature, receipt, version, device, OS.
		// A_PAYMENT_END: result, charge, price, stars, gold and mileage added, two bonus items (the monthly gift bought is the
		// second, which the client's reward popup names), shop refresh count.
		// This server has no store to check a receipt with, so a store payment is refused (1); a charge paid in stars
		// or gold is paid from the account, and a monthly gift charge adds the gift and mails its first day's gift.
		[Request(Protocol.R_PAYMENT_END)]
		static void PaymentEnd(Connection c, PacketIn p)
		{
			p.Int();
			p.Str();
			p.Str();
			p.Str();
			int charge = (int)p.UInt();
			bool inGame = p.Byte() == 1;
			Account a = c.Account;
			string[] row = ChargeRow(charge);
			int useStar = row == null ? 0 : int.Parse(row[10]);
			int useGold = row == null ? 0 : int.Parse(row[11]);
			if (a == null || row == null || !inGame || row[9] == "1" || a.Cash < useStar || a.Point < useGold)
			{
				c.Send(Protocol.A_PAYMENT_END, new PacketOut().Byte(Failed).Int(charge).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0));
				return;
			}
			int stars = int.Parse(row[4]) + int.Parse(row[5]) - useStar;
			int gold = int.Parse(row[12]) + int.Parse(row[13]) - useGold;
			int mileage = int.Parse(row[6]);
			a.Cash += stars;
			a.Point += gold;
			a.Mileage += mileage;
			int gift = int.Parse(row[14]);
			MonthlyGift bought = gift != 0 && MonthlyGiftRow(gift) != null ? new MonthlyGift { Uid = gift } : null;
			if (bought != null)
			{
				a.MonthlyGifts.Add(bought);
			}
			c.Send(Protocol.A_PAYMENT_END, new PacketOut().Byte(Ok).Int(charge).Int(useStar + useGold).Int(stars).Int(gold).Int(mileage)
				.Int(0).Int(bought != null ? gift : 0).Int(0));
			if (bought != null)
			{
				MonthlyGiftDay(c, bought);
			}
		}

		// GlobalUIManager._REQ_GOLD_PAYMENT (AES): a charge of gold bought with stars. A_PAYMENT_GOLD: 0, the gold
		// added and the stars spent; 1 when the account lacks the stars or the charge is not one.
		[Request(Protocol.R_PAYMENT_GOLD)]
		static void PaymentGold(Connection c, PacketIn p)
		{
			string[] row = ChargeRow(p.Int());
			Account a = c.Account;
			int stars = row == null ? 0 : int.Parse(row[10]);
			if (a == null || row == null || row[2] != "1" || a.Cash < stars)
			{
				c.Send(Protocol.A_PAYMENT_GOLD, new PacketOut().Byte(Failed).Int(0).Int(0));
				return;
			}
			int gold = int.Parse(row[12]) + int.Parse(row[13]);
			a.Cash -= stars;
			a.Point += gold;
			c.Send(Protocol.A_PAYMENT_GOLD, new PacketOut().Byte(Ok).Int(gold).Int(stars));
		}
	}
}
