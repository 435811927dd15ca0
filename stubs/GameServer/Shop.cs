// Game server stand-in: the shop, inventory, mail box, missions, collection, friends, tutorial rewards and the
// account's Hive link. Each handler answers with the fields the client's handler (named above it) reads, in order,
// from the account and the client's tables.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	static partial class Handlers
	{
		// Limited products sold so far, all accounts together (a product's stock is shared).
		static readonly Dictionary<int, int> s_ShopSold = new Dictionary<int, int>();

		const byte ShopPremium = 1, ShopPlayer = 2, ShopVip = 5;	// eShopTBL_Category
		const byte BuyGold = 1, BuyStar = 2, BuyMileage = 3, BuyFriendPoint = 5;	// eShopTBL_BuyMethod (4 is real money)

		// ShopSceneManager._REQ_SHOPLIST and SinglePlayMenuSceneManager._REQ_SHOPLIST: the page (eShopTBL_Category).
		// The premium and VIP pages (OnReceiveServer_REQ_SHOPLIST_PREMIUM): the account's purchases of limited
		// products (product, count), then each product on sale with the count sold and the seconds its sale has
		// left. The other pages (OnReceiveServer_REQ_SHOPLIST): the page, then the products on sale.
		[Request(Protocol.R_SHOP_PRODUCT_LIST)]
		static void ShopProductList(Connection c, PacketIn p)
		{
			byte page = p.Byte();
			DateTime now = DateTime.Now;
			string[][] products = Tables.ShopProducts().Where(r => r.Int(Tables.ShopCategory) == page && Tables.OnSale(r, now)).ToArray();
			if (page != ShopPremium && page != ShopVip)
			{
				PacketOut list = new PacketOut().Byte(page).Byte((byte)products.Length);
				foreach (string[] r in products)
				{
					list.UInt(uint.Parse(r[0]));
				}
				c.Send(Protocol.A_SHOP_NORMAL_PRODUCT_LIST, list);
				return;
			}
			Dictionary<int, int> bought = c.Account == null ? new Dictionary<int, int>() : c.Account.ShopBought;
			PacketOut answer = new PacketOut().Byte((byte)bought.Count);
			foreach (KeyValuePair<int, int> b in bought)
			{
				answer.Int(b.Key).Int(b.Value);
			}
			answer.Byte((byte)products.Length);
			foreach (string[] r in products)
			{
				int sold;
				s_ShopSold.TryGetValue(int.Parse(r[0]), out sold);
				answer.Int(int.Parse(r[0])).Int(sold).Double((Tables.ShopSaleEnd(r) - now).TotalSeconds);
			}
			c.Send(Protocol.A_SHOP_PRIMIUM_PRODUCT_LIST, answer);
		}

		// ShopSceneManager._REQ_SHOPBUY (XOR): product, buy method, quantity button, repeat buy, coupon (inventory id,
		// -1 none), the price the client shows. OnReceiveServer_REQ_SHOPBUY: result (0 bought; 3 sold out; 4 the
		// price can't be paid), product, count sold; on 0 the changes of gold, stars, mileage and friend points,
		// a piece flag, the coupon used. Then what was bought: E_SHOP_BUY_CARD_PLAYER for a card pack
		// (OnReceiveServer_REQ_SHOPBUY_PLAYERCARD), E_SHOP_BUY_CARD_COACH for staff cards (Team.cs), else E_SHOP_BUY_ITEM
		// (OnReceiveServer_REQ_SHOPBUY_ITEM).
		[Request(Protocol.R_SHOP_BUY)]
		static void ShopBuy(Connection c, PacketIn p)
		{
			int shopId = p.Int();
			byte method = p.Byte();
			int button = p.Byte();
			bool oneMore = p.Byte() == 1;
			int couponUid = p.Int();
			p.Int();
			Account a = c.Account;
			string[] product = Tables.ShopProduct(shopId);
			string[] item = product == null ? null : Tables.Item(product.Int(Tables.ShopItem));
			if (a == null || item == null || button > 2 || method != product.Int(Tables.ShopMethod) || product.Int(Tables.ShopCount(button)) <= 0
				|| !Tables.OnSale(product, DateTime.Now))
			{
				c.Send(Protocol.A_SHOP_BUY, new PacketOut().Byte(99).Int(shopId).Int(0));
				return;
			}
			int sold, bought;
			s_ShopSold.TryGetValue(shopId, out sold);
			a.ShopBought.TryGetValue(shopId, out bought);
			int stock = product.Int(Tables.ShopStock), limit = product.Int(Tables.ShopLimit);
			if ((stock > 0 && sold >= stock) || (limit > 0 && bought >= limit))
			{
				c.Send(Protocol.A_SHOP_BUY, new PacketOut().Byte(3).Int(shopId).Int(sold));
				return;
			}
			// ShopSceneUI.OnclickCoupon: a coupon takes its effect value in percent off a price above the minimum.
			int price = product.Int(oneMore ? Tables.ShopOneMorePrice(button) : Tables.ShopPrice(button));
			Item coupon = a.Items.FirstOrDefault(i => i.Uid == couponUid && couponUid > 0);
			string[] couponItem = coupon == null ? null : Tables.Item(coupon.TableUid);
			if (couponItem != null && price > GameCommon(CouponMinPrice))
			{
				price = Math.Max(1, (int)((100 - couponItem.Int(Tables.ItemEffectValue)) * 0.01 * price));
			}
			int[] paid = new int[4];
			int slot = method == BuyGold ? 0 : method == BuyStar ? 1 : method == BuyMileage ? 2 : method == BuyFriendPoint ? 3 : -1;
			if (slot < 0 || Balance(a, slot) < price)
			{
				c.Send(Protocol.A_SHOP_BUY, new PacketOut().Byte(4).Int(shopId).Int(sold));
				return;
			}
			paid[slot] = -price;
			Pay(a, paid);
			if (coupon != null)
			{
				Take(a, coupon, 1);
			}
			if (stock > 0 || limit > 0)
			{
				s_ShopSold[shopId] = ++sold;
				a.ShopBought[shopId] = bought + 1;
			}
			c.Send(Protocol.A_SHOP_BUY, new PacketOut().Byte(0).Int(shopId).Int(sold).Int(paid[0]).Int(paid[1]).Int(paid[2]).Int(paid[3])
				.Byte(0).Int(coupon == null ? 0 : coupon.Uid));
			int count = product.Int(Tables.ShopCount(button));
			if (product.Int(Tables.ShopCategory) == ShopPlayer && item.Int(Tables.ItemEffect) == Tables.EffectCardBox)
			{
				PacketOut cards = new PacketOut().Byte((byte)count);
				for (int i = 0; i < count; i++)
				{
					Card card = NewCard(a, item);
					cards.Byte(card.SlotType).Int(card.Uid).Int(card.CardId).Byte(0).Byte(0).Byte(0);
				}
				c.Send(Protocol.E_SHOP_BUY_CARD_PLAYER, cards);
				return;
			}
			if (product.Int(Tables.ShopCategory) == ShopPlayer && item.Int(Tables.ItemEffect) == StaffBox)
			{
				c.Send(Protocol.E_SHOP_BUY_CARD_COACH, StaffCardsBought(a, item, count));
				return;
			}
			// E_SHOP_BUY_ITEM: the stacks that grew (inventory id, count added), then the new items (inventory id,
			// item, days left or 0, count).
			bool added;
			Item got = Give(a, item, count, out added);
			PacketOut items = new PacketOut();
			if (got == null || added)
			{
				items.Byte(0);
			}
			else
			{
				items.Byte(1).Int(got.Uid).UShort((ushort)count);
			}
			if (got != null && added)
			{
				items.Byte(1).Int(got.Uid).Int(got.TableUid).Double(got.Expire > 0 ? got.Expire - DateTime.Now.ToOADate() : 0).UShort(got.Count);
			}
			else
			{
				items.Byte(0);
			}
			c.Send(Protocol.E_SHOP_BUY_ITEM, items);
		}

		// ShopSceneManager._REQ_RANDOMBOXOPEN and InventorySceneManager.REQ_RANDOMBOX_OPEN: category, the box's
		// inventory id, how many to open. ReceiveRandomBox_PlayerCard (a card box, A_RANDOMBOX_PLAYERCARD) and
		// ReceiveRandomBox_Item (A_RANDOMBOX_ITEM): category, box, count, result (1 no such box), then what the boxes
		// held (OpenBox).
		[Request(Protocol.R_RANDOMBOX_OPEN)]
		static void RandomBoxOpen(Connection c, PacketIn p)
		{
			byte category = p.Byte();
			int boxUid = p.Int();
			ushort open = p.UShort();
			Account a = c.Account;
			Item box = a == null ? null : a.Items.FirstOrDefault(i => i.Uid == boxUid);
			string[] boxItem = box == null ? null : Tables.Item(box.TableUid);
			PacketOut head = new PacketOut().Byte(category).Int(boxUid).UShort(open);
			if (!IsBox(boxItem) || open == 0 || box.Count < open)
			{
				c.Send(Protocol.A_RANDOMBOX_ITEM, head.Byte(1));
				return;
			}
			Take(a, box, open);
			bool cards = boxItem.Int(Tables.ItemEffect) == Tables.EffectCardBox;
			c.Send(cards ? Protocol.A_RANDOMBOX_PLAYERCARD : Protocol.A_RANDOMBOX_ITEM, head.Byte(0).Bytes(OpenBox(a, boxItem, open)));
		}

		static bool IsBox(string[] item)
		{
			int effect = item == null ? 0 : item.Int(Tables.ItemEffect);
			return effect == Tables.EffectCardBox || effect == Tables.EffectItemBox || effect == Tables.EffectPackageBox;
		}

		// What boxes hold, as the open answers list it. A card box: the count, then each card drawn (slot, id, card,
		// three bytes of kind and stats, none here). An item or package box (the random group's draw or the package's
		// items, BItemTBL effect value): the item and amount of gold, stars, mileage and friend points got, then the
		// items got: 1 and a new inventory item or 0 and a stack that grew, inventory id, item, count (days for a
		// timed item), 1 if not timed.
		static PacketOut OpenBox(Account a, string[] boxItem, int open)
		{
			PacketOut got = new PacketOut();
			if (boxItem.Int(Tables.ItemEffect) == Tables.EffectCardBox)
			{
				got.Byte((byte)open);
				for (int i = 0; i < open; i++)
				{
					Card card = NewCard(a, boxItem);
					got.Byte(card.SlotType).Int(card.Uid).Int(card.CardId).Byte(0).Byte(0).Byte(0);
				}
				return got;
			}
			List<int[]> contents = new List<int[]>();
			for (int i = 0; i < open; i++)
			{
				int rule = boxItem.Int(Tables.ItemEffectValue);
				contents.AddRange(boxItem.Int(Tables.ItemEffect) == Tables.EffectPackageBox ? Tables.PackageItems(rule)
					: new[] { Tables.RandomItem(rule, s_Random) }.Where(x => x != null));
			}
			int[] currencies = new int[4];
			PacketOut items = new PacketOut();
			int count = 0;
			foreach (int[] content in contents)
			{
				string[] item = Tables.Item(content[0]);
				int currency = item == null ? -1 : CurrencySlot(item);
				if (currency >= 0)
				{
					currencies[currency] += content[1];
					continue;
				}
				bool added = false;
				Item to = item == null ? null : Give(a, item, content[1], out added);
				if (to != null)
				{
					bool timed = item.Int(Tables.ItemProperty) == Tables.PropertyTimeLimit;
					items.Byte((byte)(added ? 1 : 0)).Int(to.Uid).Int(to.TableUid).Int(content[1]).Byte((byte)(timed ? 0 : 1));
					count++;
				}
			}
			Pay(a, currencies);
			for (int i = 0; i < 4; i++)
			{
				string[] currencyItem = Tables.ItemByEffect(i + Tables.EffectMoney);
				got.Int(currencyItem == null ? 0 : int.Parse(currencyItem[0])).Int(currencies[i]);
			}
			return got.Byte((byte)count).Bytes(items);
		}

		// ShopSceneManager._REQ_TEAMITEMUSE and InventorySceneManager.R_TEAMITEM_USEITEM: the item's inventory id.
		// OnReceiveServer_REQ_TEAMITEMUSE / A_TEAMITEM_USEITEM: result (0 used, 1 nothing left), inventory id,
		// count used, the item's effect, the slots it added. Items used from the inventory are the inventory
		// extensions; others have their use where the game spends them.
		[Request(Protocol.R_TEAMITEM_USEITEM)]
		static void TeamItemUse(Connection c, PacketIn p)
		{
			int uid = p.Int();
			Account a = c.Account;
			Item used = a == null ? null : a.Items.FirstOrDefault(i => i.Uid == uid);
			string[] item = used == null ? null : Tables.Item(used.TableUid);
			if (item == null)
			{
				c.Send(Protocol.A_TEAMITEM_USEITEM, new PacketOut().Byte(1).Int(uid).Int(0).Byte(0).Byte(0));
				return;
			}
			int effect = item.Int(Tables.ItemEffect);
			byte slots = (byte)item.Int(Tables.ItemEffectValue);
			if (effect == Tables.EffectBatterInven)
			{
				a.BatterInvenCount += slots;
			}
			else if (effect == Tables.EffectPitcherInven)
			{
				a.PitcherInvenCount += slots;
			}
			else if (effect == Tables.EffectNormalInven)
			{
				a.NormalInvenCount += slots;
			}
			Take(a, used, 1);
			c.Send(Protocol.A_TEAMITEM_USEITEM, new PacketOut().Byte(0).Int(uid).Int(1).Byte((byte)effect).Byte(slots));
		}

		// InventorySceneManager.REQ_TEAMITEM_EQUIP: category, inventory id, 1 to put it on (0 to take it off), slot.
		// ReceiveItemEquip: the same four, result (0; 1 no such item, not a uniform or expired), a card (none). Putting a
		// uniform on takes off the one in that slot.
		[Request(Protocol.R_TEAMITEM_EQUIP)]
		static void TeamItemEquip(Connection c, PacketIn p)
		{
			byte category = p.Byte();
			int uid = p.Int();
			byte equip = p.Byte();
			byte slot = p.Byte();
			Account a = c.Account;
			Item item = a == null ? null : a.Items.FirstOrDefault(i => i.Uid == uid);
			string[] row = item == null ? null : Tables.Item(item.TableUid);
			bool ok = row != null && row.Int(Tables.ItemCategory) == Tables.CategoryUniform && (item.Expire == 0 || item.Expire > DateTime.Now.ToOADate());
			if (ok)
			{
				foreach (Item worn in a.Items.Where(i => equip == 1 && i.Equipped && i.EquipSlot == slot))
				{
					worn.Equipped = false;
				}
				item.Equipped = equip == 1;
				item.EquipSlot = slot;
			}
			c.Send(Protocol.A_TEAMITEM_EQUIP, new PacketOut().Byte(category).Int(uid).Byte(equip).Byte(slot).Byte((byte)(ok ? 0 : 1)).Int(0));
		}

		// The lucky pull's cards each account has in front of it (the draw's UID, then its five cards), as refreshes
		// left them; a new draw starts from its table row.
		static readonly Dictionary<Account, int[]> s_LuckyCards = new Dictionary<Account, int[]>();

		const int LuckyTicket = 3000020;	// the lucky pull's ticket item (LuckyPullEffect.UpdateControl_Info)
		const int LuckyPullRefresh = 74;	// GAMECOMMON_DATA.eGCOM_LUCKYPULL_REFRESH: seconds a refresh must leave

		// The draw on now (BLuckSelectkScheduleTBL), or null. Columns: UID, days, times, ticket, stars, refresh gold,
		// five odds, fixed count, five (card, rule: the card kind a refresh draws that slot's card from).
		static string[] LuckyDraw(DateTime now)
		{
			return Tables.Rows("TBL/BLuckSelectkScheduleTBL").FirstOrDefault(r => r.Length > 23
				&& new DateTime(r.Int(1) / 10000, r.Int(1) / 100 % 100, r.Int(1) % 100) <= now && now < LuckyDrawEnd(r));
		}

		static DateTime LuckyDrawEnd(string[] draw)
		{
			return new DateTime(draw.Int(2) / 10000, draw.Int(2) / 100 % 100, draw.Int(2) % 100).AddDays(1);
		}

		static int[] LuckyCards(Account a, string[] draw)
		{
			int[] cards;
			if (!s_LuckyCards.TryGetValue(a, out cards) || cards[0] != draw.Int(0))
			{
				s_LuckyCards[a] = cards = new[] { draw.Int(0), draw.Int(14), draw.Int(16), draw.Int(18), draw.Int(20), draw.Int(22) };
			}
			return cards;
		}

		// ShopSceneManager._REQ_LUCKYPULL_LIST, sent when the premium page opens. OnReceiveServer_REQ_LUCKYPULL_LIST:
		// the draw on now (BLuckSelectkScheduleTBL UID, 0 none), its fixed count, then its five cards and the seconds
		// it has left.
		[Request(Protocol.R_SHOP_LUCKYDIP_INFO)]
		static void ShopLuckyDipInfo(Connection c, PacketIn p)
		{
			DateTime now = DateTime.Now;
			string[] draw = LuckyDraw(now);
			if (draw == null || c.Account == null)
			{
				c.Send(Protocol.A_SHOP_LUCKYDIP_INFO, new PacketOut().Int(0).Byte(0));
				return;
			}
			PacketOut answer = new PacketOut().Int(draw.Int(0)).Byte((byte)draw.Int(13));
			foreach (int card in LuckyCards(c.Account, draw).Skip(1))
			{
				answer.Int(card);
			}
			c.Send(Protocol.A_SHOP_LUCKYDIP_INFO, answer.Int((int)Math.Min(int.MaxValue, (LuckyDrawEnd(draw) - now).TotalSeconds)));
		}

		// LuckyPullEffect.SendRefresh -> ShopSceneManager._REQ_LUCKYPULL_REFRESH: the draw, the gold it shows.
		// OnReceiveServer_REQ_LUCKYPULL_REFRESH: result (0; 1 the draw is over, the client asks for the list again; 2 the
		// gold can't be paid or too little time is left), the draw, the gold paid, the five cards: the fixed first
		// ones kept, each other one a new card of its slot's kind.
		[Request(Protocol.R_SHOP_LUCKYDIP_CHANGE)]
		static void ShopLuckyDipChange(Connection c, PacketIn p)
		{
			int uid = p.Int();
			p.Int();
			Account a = c.Account;
			DateTime now = DateTime.Now;
			string[] draw = LuckyDraw(now);
			if (a == null || draw == null || draw.Int(0) != uid)
			{
				c.Send(Protocol.A_SHOP_LUCKYDIP_CHANGE, new PacketOut().Byte(1));
				return;
			}
			int price = draw.Int(7);
			if (a.Point < price || (LuckyDrawEnd(draw) - now).TotalSeconds <= GameCommon(LuckyPullRefresh))
			{
				c.Send(Protocol.A_SHOP_LUCKYDIP_CHANGE, new PacketOut().Byte(2));
				return;
			}
			a.Point -= price;
			int[] cards = LuckyCards(a, draw);
			for (int i = draw.Int(13); i < 5; i++)
			{
				string[][] kind = Tables.Rows("TBL/BPlayerCardTBL").Where(r => r.Length > 3 && r.Int(1) == draw.Int(15 + 2 * i)
					&& !cards.Skip(1).Contains(r.Int(0))).ToArray();
				if (kind.Length > 0)
				{
					cards[i + 1] = kind[s_Random.Next(kind.Length)].Int(0);
				}
			}
			PacketOut answer = new PacketOut().Byte(0).Int(uid).Int(price);
			foreach (int card in cards.Skip(1))
			{
				answer.Int(card);
			}
			c.Send(Protocol.A_SHOP_LUCKYDIP_CHANGE, answer);
		}

		// LuckyPullEffect.SelectCard -> ShopSceneManager._REQ_LUCKYPULL_BUY: the draw, the ticket's inventory id and the
		// tickets it takes (0 and 0 when paid in stars), the stars. OnReceiveServer_REQ_LUCKYPULL_BUY: result (0; 2 the
		// draw is over, the client asks for the list again; 3 the price can't be paid), the ticket's inventory id, the
		// tickets and the stars paid, then the card won (slot, id, card, condition, stamina, stat points): one of the
		// five by the draw's odds, into the batter or pitcher inventory.
		[Request(Protocol.R_SHOP_LUCKYDIP_SELECT)]
		static void ShopLuckyDipSelect(Connection c, PacketIn p)
		{
			int uid = p.Int();
			int ticketUid = p.Int();
			p.Int();
			p.Int();
			Account a = c.Account;
			string[] draw = LuckyDraw(DateTime.Now);
			if (a == null || draw == null || draw.Int(0) != uid)
			{
				c.Send(Protocol.A_SHOP_LUCKYDIP_SELECT, new PacketOut().Byte(2));
				return;
			}
			Item ticket = ticketUid == 0 ? null : a.Items.FirstOrDefault(i => i.Uid == ticketUid && i.TableUid == LuckyTicket);
			int tickets = ticketUid == 0 ? 0 : draw.Int(5), stars = ticketUid == 0 ? draw.Int(6) : 0;
			if ((ticketUid != 0 && (ticket == null || ticket.Count < tickets)) || a.Cash < stars)
			{
				c.Send(Protocol.A_SHOP_LUCKYDIP_SELECT, new PacketOut().Byte(3));
				return;
			}
			if (ticket != null)
			{
				Take(a, ticket, tickets);
			}
			a.Cash -= stars;
			int roll = s_Random.Next(Math.Max(1, Enumerable.Range(8, 5).Sum(i => draw.Int(i)))), slot = 0;
			while (slot < 4 && (roll -= draw.Int(8 + slot)) >= 0)
			{
				slot++;
			}
			Card card = Tables.NewCard(LuckyCards(a, draw)[slot + 1], a.NewCardUid());
			a.Cards.Add(card);
			c.Send(Protocol.A_SHOP_LUCKYDIP_SELECT, new PacketOut().Byte(0).Int(ticketUid).Int(tickets).Int(stars)
				.Byte(card.SlotType).Int(card.Uid).Int(card.CardId).Byte(0).Byte(card.Stamina).Byte(0));
		}

		// LogoSceneManager.onGameAccountPlayInfo, after the staff cards: the items, the basic missions rewarded, the
		// day's missions (id, 1 if rewarded).
		static PacketOut WriteItemsAndMissions(PacketOut p, Account a)
		{
			p.Byte((byte)a.Items.Count);
			foreach (Item item in a.Items)
			{
				item.Write(p);
			}
			p.Byte((byte)a.BasicMissionsRewarded.Count);
			foreach (int id in a.BasicMissionsRewarded)
			{
				p.Int(id);
			}
			Dictionary<int, bool> daily = a.DailyMissionDay == DateTime.Today ? a.DailyMissions : new Dictionary<int, bool>();
			p.Byte((byte)daily.Count);
			foreach (KeyValuePair<int, bool> m in daily)
			{
				p.Int(m.Key).Byte((byte)(m.Value ? 1 : 0));
			}
			return p;
		}

		// MissionNetwork.Request_DailyMissionUpdate (sent when the account has no missions for the day).
		// Receive_DailyMissionUpdate: error (0, 1 none), count, the day's missions: the daily missions of the table
		// (BDailyMissionTBL), a new set each day.
		[Request(Protocol.R_MISSION_DAILY_UPDATE)]
		static void MissionDailyUpdate(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a == null)
			{
				c.Send(Protocol.A_MISSION_DAILY_UPDATE, new PacketOut().Byte(1).Byte(0));
				return;
			}
			if (a.DailyMissionDay != DateTime.Today)
			{
				a.DailyMissionDay = DateTime.Today;
				a.DailyMissions.Clear();
				foreach (string[] m in Tables.Rows("TBL/BDailyMissionTBL").Where(r => r.Length > 5))
				{
					a.DailyMissions[int.Parse(m[0])] = false;
				}
			}
			PacketOut answer = new PacketOut().Byte((byte)(a.DailyMissions.Count > 0 ? 0 : 1)).Byte((byte)a.DailyMissions.Count);
			foreach (int id in a.DailyMissions.Keys)
			{
				answer.Int(id);
			}
			c.Send(Protocol.A_MISSION_DAILY_UPDATE, answer);
		}

		// MissionNetwork.Request_MissionComplete: kind (eMission: 0 daily, 1 basic), mission. The client counts the
		// missions' progress; the reward (BMissionTBL / BDailyMissionTBL item and count) goes to the mail box.
		// Receive_MissionComplete: error (0; 2 the day's set changed), mission.
		[Request(Protocol.R_MISSION_COMPLETE)]
		static void MissionComplete(Connection c, PacketIn p)
		{
			byte kind = p.Byte();
			int id = p.Int();
			Account a = c.Account;
			bool daily = kind == 0;
			string[] mission = Tables.Rows(daily ? "TBL/BDailyMissionTBL" : "TBL/BMissionTBL").FirstOrDefault(r => r.Length > 5 && r[0] == id.ToString());
			bool rewarded;
			if (a == null || mission == null)
			{
				c.Send(Protocol.A_MISSION_COMPLETE, new PacketOut().Byte(1).Int(id));
				return;
			}
			if (daily && (a.DailyMissionDay != DateTime.Today || !a.DailyMissions.TryGetValue(id, out rewarded) || rewarded))
			{
				c.Send(Protocol.A_MISSION_COMPLETE, new PacketOut().Byte(2).Int(id));
				return;
			}
			if (!daily && a.BasicMissionsRewarded.Contains(id))
			{
				c.Send(Protocol.A_MISSION_COMPLETE, new PacketOut().Byte(1).Int(id));
				return;
			}
			if (daily)
			{
				a.DailyMissions[id] = true;
			}
			else
			{
				a.BasicMissionsRewarded.Add(id);
			}
			c.Send(Protocol.A_MISSION_COMPLETE, new PacketOut().Byte(0).Int(id));
			SendMail(c, new Mail { Type = Mail.Mission, Content1 = kind, Content2 = id, ItemId = mission.Int(4), ItemCount = mission.Int(5) });
		}

		// A mail into the account's box, and s_NetManager's E_NEW_MAIL: how many mails came.
		static void SendMail(Connection c, Mail mail)
		{
			mail.Id = ++c.Account.LastMailId;
			c.Account.Mails.Add(mail);
			c.Send(Protocol.E_NEW_MAIL, new PacketOut().Byte(1));
		}

		const int MailPageSize = 20;

		// MailBoxNetwork.Request_MailList: the page (from 1). Receive_MailList: the page, the mails in the box, then
		// the page's mails, the newest first (the next page comes by a drag past the last). Mails past their time are
		// gone.
		[Request(Protocol.R_MAIL_LIST)]
		static void MailList(Connection c, PacketIn p)
		{
			byte page = p.Byte();
			List<Mail> mails = c.Account == null ? new List<Mail>() : c.Account.Mails;
			mails.RemoveAll(m => m.Expire < DateTime.Now);
			Mail[] shown = mails.AsEnumerable().Reverse().Skip((page - 1) * MailPageSize).Take(MailPageSize).ToArray();
			PacketOut answer = new PacketOut().Byte(page).Int(mails.Count).Byte((byte)shown.Length);
			foreach (Mail m in shown)
			{
				m.Write(answer);
			}
			c.Send(Protocol.A_MAIL_LIST, answer);
		}

		// MailBoxNetwork.Request_MailUse: mail, item, count, for a box held in a mail. Receive_MailUseRandomItem
		// (A_MAIL_USE_RANDOM_ITEM) and Receive_MailUseRandom_PlayerCard (a card box, A_MAIL_USE_RANDOM_PLAYERCARD):
		// result (2 the mail holds no box), mail, then what the boxes held (OpenBox).
		[Request(Protocol.R_MAIL_USE_ITEM)]
		static void MailUseItem(Connection c, PacketIn p)
		{
			long id = p.Long();
			Mail mail = c.Account == null ? null : c.Account.Mails.FirstOrDefault(m => m.Id == id);
			string[] item = mail == null ? null : Tables.Item(mail.ItemId);
			if (!IsBox(item))
			{
				c.Send(Protocol.A_MAIL_USE_RANDOM_ITEM, new PacketOut().Byte(2));
				return;
			}
			c.Account.Mails.Remove(mail);
			bool cards = item.Int(Tables.ItemEffect) == Tables.EffectCardBox;
			c.Send(cards ? Protocol.A_MAIL_USE_RANDOM_PLAYERCARD : Protocol.A_MAIL_USE_RANDOM_ITEM,
				new PacketOut().Byte(0).Long(id).Bytes(OpenBox(c.Account, item, mail.ItemCount)));
		}

		// MailBoxNetwork.Request_MailDelete: the mail. Receive_MailDelete: result, mail.
		[Request(Protocol.R_MAIL_DELETE)]
		static void MailDelete(Connection c, PacketIn p)
		{
			long id = p.Long();
			Mail mail = c.Account == null ? null : c.Account.Mails.FirstOrDefault(m => m.Id == id);
			if (mail != null)
			{
				c.Account.Mails.Remove(mail);
			}
			c.Send(Protocol.A_MAIL_DELETE, new PacketOut().Byte((byte)(mail == null ? 1 : 0)).Long(id));
		}

		// MailBoxNetwork.Request_MailReceive: mail, what it holds, item, count. The mails here hold items:
		// Receive_MailReceive_Item reads result, mail, then the item got (ReceivedItem).
		[Request(Protocol.R_MAIL_RECV)]
		static void MailReceive(Connection c, PacketIn p)
		{
			long id = p.Long();
			Mail mail = c.Account == null ? null : c.Account.Mails.FirstOrDefault(m => m.Id == id);
			string[] item = mail == null ? null : Tables.Item(mail.ItemId);
			if (item == null)
			{
				c.Send(Protocol.A_MAIL_RECV_ITEM, new PacketOut().Byte(2));
				return;
			}
			c.Account.Mails.Remove(mail);
			c.Send(Protocol.A_MAIL_RECV_ITEM, ReceivedItem(c.Account, new PacketOut().Byte(0).Long(id), item, mail.ItemCount));
		}

		// MailBoxNetwork.Request_MailAllReceive: count, then each mail as Request_MailReceive. Receive_MailAllReceive:
		// result, the mails taken, the items got (ReceivedItem), the player cards, the coach cards.
		[Request(Protocol.R_MAIL_RECV_ALL)]
		static void MailReceiveAll(Connection c, PacketIn p)
		{
			int count = p.Byte();
			List<Mail> taken = new List<Mail>();
			for (int i = 0; i < count; i++)
			{
				long id = p.Long();
				p.Byte();
				p.Int();
				p.Int();
				Mail mail = c.Account == null ? null : c.Account.Mails.FirstOrDefault(m => m.Id == id);
				if (mail != null && Tables.Item(mail.ItemId) != null)
				{
					taken.Add(mail);
				}
			}
			PacketOut answer = new PacketOut().Byte(0).Byte((byte)taken.Count);
			foreach (Mail mail in taken)
			{
				answer.Long(mail.Id);
			}
			answer.Byte((byte)taken.Count);
			foreach (Mail mail in taken)
			{
				c.Account.Mails.Remove(mail);
				ReceivedItem(c.Account, answer, Tables.Item(mail.ItemId), mail.ItemCount);
			}
			c.Send(Protocol.A_MAIL_RECV_ALL, answer.Byte(0).Byte(0));
		}

		// An item taken from a mail, as Receive_MailReceive_Item reads it: the item's category (5-8 currencies),
		// inventory id, item, 1 if a new inventory item, 1 if the count is a count (0: days), count.
		static PacketOut ReceivedItem(Account a, PacketOut p, string[] item, int count)
		{
			bool added;
			Item got = Give(a, item, count, out added);
			bool timed = item.Int(Tables.ItemProperty) == Tables.PropertyTimeLimit;
			return p.Byte((byte)item.Int(Tables.ItemCategory)).Int(got == null ? 0 : got.Uid).Int(int.Parse(item[0]))
				.Byte((byte)(added ? 1 : 0)).Byte((byte)(timed ? 0 : 1)).Int(count);
		}

		// CollectionInfomationManager._REQ_COLLECTION_LIST (main menu). _A_CollectionList: the collections whose reward
		// was taken, then the (collection, card) pairs collected.
		[Request(Protocol.R_COLLECTION_LIST)]
		static void CollectionList(Connection c, PacketIn p)
		{
			Account a = c.Account;
			PacketOut answer = new PacketOut().Byte((byte)(a == null ? 0 : a.CollectionsCompleted.Count));
			foreach (int id in a == null ? new List<int>() : a.CollectionsCompleted)
			{
				answer.Int(id);
			}
			answer.Short((short)(a == null ? 0 : a.Collected.Count));
			foreach (int[] pair in a == null ? new List<int[]>() : a.Collected)
			{
				answer.Int(pair[0]).Int(pair[1]);
			}
			c.Send(Protocol.A_COLLECTION_LIST, answer);
		}

		// CollectionInfomationManager._REQ_ACQUIRECARDLIST: count, the (collection, card) pairs the team's new cards
		// fill. _A_ReceiveCardAcquire: result (0), the pairs taken: those of the collection table (BCollectionListTBL:
		// collection, card, player, kind) for which the account holds a card of that player of at least that kind.
		[Request(Protocol.R_COLLECTION_ACQUIRE)]
		static void CollectionAcquire(Connection c, PacketIn p)
		{
			int count = p.Byte();
			Account a = c.Account;
			string[][] cardTable = Tables.Rows("TBL/BPlayerCardTBL").Where(r => r.Length > 3).ToArray();
			List<int[]> taken = new List<int[]>();
			for (int i = 0; i < count; i++)
			{
				int[] pair = { p.Int(), p.Int() };
				string[] slot = Tables.Rows("TBL/BCollectionListTBL").FirstOrDefault(r => r.Length > 3 && r.Int(0) == pair[0] && r.Int(1) == pair[1]);
				bool held = slot != null && a != null && a.Cards.Any(card => cardTable.Any(r => r.Int(0) == card.CardId && r[3] == slot[2] && r.Int(1) >= slot.Int(3)));
				if (held && !a.Collected.Any(x => x[0] == pair[0] && x[1] == pair[1]))
				{
					a.Collected.Add(pair);
					taken.Add(pair);
				}
			}
			PacketOut answer = new PacketOut().Byte(0).Byte((byte)taken.Count);
			foreach (int[] pair in taken)
			{
				answer.Int(pair[0]).Int(pair[1]);
			}
			c.Send(Protocol.A_COLLECTION_ACQUIRE, answer);
		}

		// CollectionSceneManager._REQ_COLLECTION_COMPLETE: the collection. _A_CollectionComplete: result
		// (eReceiveMessageResults: 0, 1 not all its cards collected, 2 reward already taken), then the collection, the
		// collections completed, all collections, the gold and stars of its reward (BCollectionTBL); its item goes to
		// the mail box.
		[Request(Protocol.R_COLLECTION_COMPLETE)]
		static void CollectionComplete(Connection c, PacketIn p)
		{
			int id = p.Int();
			Account a = c.Account;
			string[] collection = Tables.Rows("TBL/BCollectionTBL").FirstOrDefault(r => r.Length > 8 && r.Int(0) == id);
			int[] cards = Tables.Rows("TBL/BCollectionListTBL").Where(r => r.Length > 3 && r.Int(0) == id).Select(r => r.Int(1)).ToArray();
			if (a == null || collection == null || cards.Any(card => !a.Collected.Any(x => x[0] == id && x[1] == card)))
			{
				c.Send(Protocol.A_COLLECTION_COMPLETE, new PacketOut().Byte(1));
				return;
			}
			if (a.CollectionsCompleted.Contains(id))
			{
				c.Send(Protocol.A_COLLECTION_COMPLETE, new PacketOut().Byte(2));
				return;
			}
			a.CollectionsCompleted.Add(id);
			int gold = collection.Int(8), stars = collection.Int(7);
			Pay(a, new[] { gold, stars, 0, 0 });
			c.Send(Protocol.A_COLLECTION_COMPLETE, new PacketOut().Byte(0).Int(id).Int(a.CollectionsCompleted.Count)
				.Int(Tables.Rows("TBL/BCollectionTBL").Count()).Int(gold).Int(stars));
			if (collection.Int(5) > 0)
			{
				SendMail(c, new Mail { Type = Mail.Collection, Content1 = id, ItemId = collection.Int(5), ItemCount = collection.Int(6) });
			}
		}

		// ShopSceneManager._REQ_TUTORIAL (and the team management and match scenes' own): the tutorial's bit
		// (eTutoType: attack 1, defence 2, entry 4, trade 8, train 16, recruit 32). OnReceiveServer_REQ_TUTORIAL:
		// result (0, 1 already rewarded), the bit newly rewarded, which the client adds to the rewards it holds. The
		// reward is the tutorial reward table's row for the count of rewards taken before (BTutorialRewardTBL:
		// index, item, count), sent to the mail box.
		[Request(Protocol.R_TUTORIAL_COMPLETE)]
		static void TutorialComplete(Connection c, PacketIn p)
		{
			short bit = p.Short();
			Account a = c.Account;
			string[][] rewards = Tables.Rows("TBL/BTutorialRewardTBL").Where(r => r.Length > 2).ToArray();
			int taken = Enumerable.Range(0, 16).Count(i => a != null && (a.TutorialRewards & (1 << i)) != 0);
			if (a == null || bit <= 0 || (a.TutorialRewards & bit) != 0 || taken >= rewards.Length)
			{
				c.Send(Protocol.A_TUTORIAL_COMPLETE, new PacketOut().Byte(1).Short(0));
				return;
			}
			a.TutorialRewards |= bit;
			c.Send(Protocol.A_TUTORIAL_COMPLETE, new PacketOut().Byte(0).Short(bit));
			SendMail(c, new Mail { Type = Mail.Tutorial, Content1 = bit, ItemId = rewards[taken].Int(1), ItemCount = rewards[taken].Int(2) });
		}

		// GAMECOMMON_DATA: friendship points for sending and for taking one, most friends, requests and deletes a day.
		const int FriendSendPoint = 61, FriendReceivePoint = 62, FriendMax = 63, FriendRequestsADay = 64, FriendDeletesADay = 65;
		const int FriendRecommendCount = 6;		// RecommedFriendUI shows six teams

		// The other account of a friend request, or null; the day's request and delete counts start again each day.
		static Account FriendOf(Connection c, int gameIndex)
		{
			Account a = c.Account;
			if (a != null && a.FriendDay != DateTime.Today)
			{
				a.FriendDay = DateTime.Today;
				a.FriendRequestsToday = 0;
				a.FriendDeletesToday = 0;
			}
			Account other = Account.Find(gameIndex);
			return a == null || other == null || other == a || !other.HasTeam ? null : other;
		}

		// A team in a friend answer (HiveFriendsManager.Read_FriendInfo): game index, team name, team, rating,
		// profile URL (none), relation (2 friends), seconds until a point can be sent, a point waiting, seconds left
		// to take it.
		static void WriteFriend(PacketOut p, Account other, Friend tie)
		{
			DateTime now = DateTime.Now;
			p.Int(other.GameIndex).Str(other.TeamName).Byte(other.TeamUid).Int(other.TeamRating).Str(string.Empty)
				.Byte(tie == null ? Friend.Sent : tie.State).Int(tie == null ? 0 : Math.Max(0, (int)(tie.NextSend - now).TotalSeconds))
				.Byte((byte)(tie != null && tie.PointUntil > now ? 1 : 0))
				.Int(tie == null ? 0 : Math.Max(0, (int)(tie.PointUntil - now).TotalSeconds));
		}

		// HiveFriendsManager._R_FRIEND_LIST. Receive_FriendList: requests sent and friends deleted today, then the
		// friends and the requests received.
		[Request(Protocol.R_FRIEND_LIST)]
		static void FriendList(Connection c, PacketIn p)
		{
			FriendOf(c, 0);
			Account a = c.Account;
			KeyValuePair<int, Friend>[] ties = a == null ? new KeyValuePair<int, Friend>[0]
				: a.Friends.Where(f => f.Value.State != Friend.Sent && Account.Find(f.Key) != null).ToArray();
			PacketOut answer = new PacketOut().Byte((byte)(a == null ? 0 : a.FriendRequestsToday))
				.Byte((byte)(a == null ? 0 : a.FriendDeletesToday)).Byte((byte)ties.Length);
			foreach (KeyValuePair<int, Friend> tie in ties)
			{
				WriteFriend(answer, Account.Find(tie.Key), tie.Value);
			}
			c.Send(Protocol.A_FRIEND_LIST, answer);
		}

		// HiveFriendsManager._R_FRIEND_RECOMMEND_LIST. Receive_FriendList: other teams not yet tied to the account.
		[Request(Protocol.R_FRIEND_RECOMMEND_LIST)]
		static void FriendRecommendList(Connection c, PacketIn p)
		{
			Account a = c.Account;
			Account[] others = Account.All.Where(o => a != null && o != a && o.HasTeam && !a.Friends.ContainsKey(o.GameIndex))
				.Take(FriendRecommendCount).ToArray();
			PacketOut answer = new PacketOut().Byte((byte)others.Length);
			foreach (Account o in others)
			{
				WriteFriend(answer, o, null);
			}
			c.Send(Protocol.A_FRIEND_RECOMMEND_LIST, answer);
		}

		// HiveFriendsManager._R_FRIEND_SEARCH: a team name. Receive_Search: 0 and the team, or 1 (no other team has
		// that name).
		[Request(Protocol.R_FRIEND_SEARCH)]
		static void FriendSearch(Connection c, PacketIn p)
		{
			string name = p.Str();
			Account other = Account.All.FirstOrDefault(o => o.TeamName == name);
			other = other == null ? null : FriendOf(c, other.GameIndex);
			if (other == null)
			{
				c.Send(Protocol.A_FRIEND_SEARCH, new PacketOut().Byte(1));
				return;
			}
			Friend tie;
			c.Account.Friends.TryGetValue(other.GameIndex, out tie);
			PacketOut answer = new PacketOut().Byte(0);
			WriteFriend(answer, other, tie);
			c.Send(Protocol.A_FRIEND_SEARCH, answer);
		}

		// HiveFriendsManager._R_FRIEND_REQUEST: the team asked. Receive_Request: result (0 sent; 1 no such team or
		// already tied; 2 the day's requests or the friends are at their most), the team.
		[Request(Protocol.R_FRIEND_REQUEST)]
		static void FriendRequest(Connection c, PacketIn p)
		{
			int gameIndex = p.Int();
			Account other = FriendOf(c, gameIndex);
			Account a = c.Account;
			byte result = (byte)(other == null || a.Friends.ContainsKey(gameIndex) ? 1
				: a.FriendRequestsToday >= GameCommon(FriendRequestsADay) || a.Friends.Count >= GameCommon(FriendMax) ? 2 : 0);
			if (result == 0)
			{
				a.FriendRequestsToday++;
				a.Friends[gameIndex] = new Friend { State = Friend.Sent };
				other.Friends[a.GameIndex] = new Friend { State = Friend.Received };
			}
			c.Send(Protocol.A_FRIEND_REQUEST, new PacketOut().Byte(result).Int(gameIndex));
		}

		// HiveFriendsManager._R_FRIEND_ACCEPT: the team whose request is answered, 1 to accept. Receive_Accept:
		// result (1 no such request), the team, accepted. A refused request is gone from both.
		[Request(Protocol.R_FRIEND_ACCEPT)]
		static void FriendAccept(Connection c, PacketIn p)
		{
			int gameIndex = p.Int();
			bool accept = p.Byte() == 1;
			Account other = FriendOf(c, gameIndex);
			Friend tie = null;
			if (other == null || !c.Account.Friends.TryGetValue(gameIndex, out tie) || tie.State != Friend.Received)
			{
				c.Send(Protocol.A_FRIEND_ACCEPT, new PacketOut().Byte(1).Int(gameIndex).Byte(0));
				return;
			}
			if (accept)
			{
				tie.State = Friend.Friends;
				other.Friends[c.Account.GameIndex] = new Friend { State = Friend.Friends };
			}
			else
			{
				c.Account.Friends.Remove(gameIndex);
				other.Friends.Remove(c.Account.GameIndex);
			}
			c.Send(Protocol.A_FRIEND_ACCEPT, new PacketOut().Byte(0).Int(gameIndex).Byte((byte)(accept ? 1 : 0)));
		}

		// HiveFriendsManager._R_FRIEND_DELETE: the friend. Receive_Delete: result (1 no such friend, 2 the day's
		// deletes are used), the team.
		[Request(Protocol.R_FRIEND_DELETE)]
		static void FriendDelete(Connection c, PacketIn p)
		{
			int gameIndex = p.Int();
			Account other = FriendOf(c, gameIndex);
			byte result = (byte)(other == null || !c.Account.Friends.ContainsKey(gameIndex) ? 1
				: c.Account.FriendDeletesToday >= GameCommon(FriendDeletesADay) ? 2 : 0);
			if (result == 0)
			{
				c.Account.FriendDeletesToday++;
				c.Account.Friends.Remove(gameIndex);
				other.Friends.Remove(c.Account.GameIndex);
			}
			c.Send(Protocol.A_FRIEND_DELETE, new PacketOut().Byte(result).Int(gameIndex));
		}

		// HiveFriendsManager._R_FRIEND_LINEUP: a team. Receive_LineUp: 0, its team, manager card (none), then its
		// equipped cards: slot type, card, batting order, non-DH order, position, non-DH position, 10 added and 3
		// hidden stats.
		[Request(Protocol.R_FRIEND_LINEUP)]
		static void FriendLineup(Connection c, PacketIn p)
		{
			Account other = FriendOf(c, p.Int());
			if (other == null)
			{
				c.Send(Protocol.A_FRIEND_LINEUP, new PacketOut().Byte(1));
				return;
			}
			Card[] lineup = other.Cards.Where(k => k.SlotType == Card.EquipBatter || k.SlotType == Card.EquipPitcher).ToArray();
			PacketOut answer = new PacketOut().Byte(0).Byte(other.TeamUid).UInt(0).Byte((byte)lineup.Length);
			foreach (Card k in lineup)
			{
				answer.Byte(k.SlotType).Int(k.CardId).Byte(k.BattingOrder).Byte(k.NDHBattingOrder).Byte(k.Position).Byte(k.NDHPosition);
				for (int i = 0; i < 13; i++)
				{
					answer.Byte(0);
				}
			}
			c.Send(Protocol.A_FRIEND_LINEUP, answer);
		}

		// Sends a friendship point to a friend who can get one now: it waits a day for them; the sender earns the send
		// points. Returns whether it was sent.
		static bool SendFriendPoint(Account a, int gameIndex)
		{
			Friend tie, back;
			Account other = Account.Find(gameIndex);
			if (other == null || !a.Friends.TryGetValue(gameIndex, out tie) || tie.State != Friend.Friends || tie.NextSend > DateTime.Now
				|| !other.Friends.TryGetValue(a.GameIndex, out back))
			{
				return false;
			}
			tie.NextSend = DateTime.Now.AddDays(1);
			back.PointUntil = DateTime.Now.AddDays(1);
			a.FriendPoint += GameCommon(FriendSendPoint);
			return true;
		}

		// Takes a waiting point from a friend: the receive points. Returns whether one was waiting.
		static bool TakeFriendPoint(Account a, Friend tie)
		{
			if (tie.PointUntil <= DateTime.Now)
			{
				return false;
			}
			tie.PointUntil = DateTime.MinValue;
			a.FriendPoint += GameCommon(FriendReceivePoint);
			return true;
		}

		// HiveFriendsManager._R_FRIEND_POINT_SEND: the friend. Receive_PointSend: result (1 not now), the friend, the
		// account's friendship points, seconds until it can send that friend one again.
		[Request(Protocol.R_FRIEND_POINT_SEND)]
		static void FriendPointSend(Connection c, PacketIn p)
		{
			int gameIndex = p.Int();
			Account a = c.Account;
			bool sent = FriendOf(c, gameIndex) != null && SendFriendPoint(a, gameIndex);
			c.Send(Protocol.A_FRIEND_POINT_SEND, new PacketOut().Byte((byte)(sent ? 0 : 1)).Int(gameIndex)
				.Int(a == null ? 0 : a.FriendPoint).Int(sent ? (int)TimeSpan.FromDays(1).TotalSeconds : 0));
		}

		// HiveFriendsManager._R_FRIEND_POINT_RECV: the friend. Receive_PointRecv: result (1 none waiting), the friend,
		// the account's friendship points.
		[Request(Protocol.R_FRIEND_POINT_RECV)]
		static void FriendPointReceive(Connection c, PacketIn p)
		{
			int gameIndex = p.Int();
			Account a = c.Account;
			Friend tie = null;
			bool taken = FriendOf(c, gameIndex) != null && a.Friends.TryGetValue(gameIndex, out tie) && TakeFriendPoint(a, tie);
			c.Send(Protocol.A_FRIEND_POINT_RECV, new PacketOut().Byte((byte)(taken ? 0 : 1)).Int(gameIndex).Int(a == null ? 0 : a.FriendPoint));
		}

		// HiveFriendsManager._R_FRIEND_POINT_ALL_SEND. Receive_PointAll: 0, the account's friendship points, seconds
		// until those friends can be sent one again.
		[Request(Protocol.R_FRIEND_POINT_ALL_SEND)]
		static void FriendPointAllSend(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a != null)
			{
				foreach (int gameIndex in a.Friends.Keys.ToArray())
				{
					SendFriendPoint(a, gameIndex);
				}
			}
			c.Send(Protocol.A_FRIEND_POINT_ALL_SEND, new PacketOut().Byte((byte)(a == null ? 1 : 0)).Int(a == null ? 0 : a.FriendPoint)
				.Int((int)TimeSpan.FromDays(1).TotalSeconds));
		}

		// HiveFriendsManager._R_FRIEND_POINT_ALL_RECV. Receive_PointAll: 0, the account's friendship points.
		[Request(Protocol.R_FRIEND_POINT_ALL_RECV)]
		static void FriendPointAllReceive(Connection c, PacketIn p)
		{
			Account a = c.Account;
			if (a != null)
			{
				foreach (Friend tie in a.Friends.Values)
				{
					TakeFriendPoint(a, tie);
				}
			}
			c.Send(Protocol.A_FRIEND_POINT_ALL_RECV, new PacketOut().Byte((byte)(a == null ? 1 : 0)).Int(a == null ? 0 : a.FriendPoint));
		}

		// The account's Hive link (options -> customer service). This server has no Hive account service to link or
		// switch accounts with (the sign-in stand-in gives guest accounts only), so each request is refused.
		// GameOptionSceneManager.REQ_GAMEACCOUNT_LINK: the VID. OnReceiveGameAccountLink: result, link type.
		[Request(Protocol.R_GAMEACCOUNT_LINKINFO)]
		static void GameAccountLinkInfo(Connection c, PacketIn p)
		{
			p.Str();
			c.Send(Protocol.A_GAMEACCOUNT_LINKINFO, new PacketOut().Byte(1).Byte(0));
		}

		// GameOptionSceneManager._REQ_REQUEST_USERINFO: current and used VID. onGameAccountTeamInfo: result, push
		// type, block, reserved, friendship, reserved, nickname, nick code, image and profile URLs.
		[Request(Protocol.R_GAMEACCOUNT_TEAMINFO)]
		static void GameAccountTeamInfo(Connection c, PacketIn p)
		{
			c.Send(Protocol.A_GAMEACCOUNT_TEAMINFO, new PacketOut().Byte(1).Byte(0).Byte(0).Byte(0).Short(0).Short(0)
				.Str(string.Empty).Str(string.Empty).Str(string.Empty).Str(string.Empty));
		}

		// GameOptionSceneManager._REQ_GAMEACCOUNT_UPDATE (AES): update type, Hive UID, VID. onGameAccountUpdate: result
		// (0 and 1 done; 4 the same VID; 99 banned; others a fault).
		[Request(Protocol.R_GAMEACCOUNT_UPDATE_HIVE)]
		static void GameAccountUpdateHive(Connection c, PacketIn p)
		{
			c.Send(Protocol.A_GAMEACCOUNT_UPDATE_HIVE, new PacketOut().Byte(5));
		}

		const int CouponMinPrice = 72;	// GAMECOMMON_DATA.eGCOM_COUPONMINPRICE

		// A value of the client's GameCommonTBL (one line; GAMECOMMON_DATA order).
		static int GameCommon(int index)
		{
			string[] row = Tables.Rows("TBL/GameCommonTBL").FirstOrDefault();
			return row == null || row.Length <= index ? 0 : row.Int(index);
		}

		// Gold, stars, mileage, friend points (the order of the answers' currency fields).
		static int Balance(Account a, int slot)
		{
			return slot == 0 ? a.Point : slot == 1 ? a.Cash : slot == 2 ? a.Mileage : a.FriendPoint;
		}

		static void Pay(Account a, int[] change)
		{
			a.Point += change[0];
			a.Cash += change[1];
			a.Mileage += change[2];
			a.FriendPoint += change[3];
		}

		// The currency an item is (0-3 as Balance), or -1.
		static int CurrencySlot(string[] item)
		{
			int effect = item.Int(Tables.ItemEffect);
			return effect >= Tables.EffectMoney && effect <= Tables.EffectFriendPoint ? effect - Tables.EffectMoney : -1;
		}

		// Puts count of the item in the account's inventory: onto the stack it holds of a stackable item, else as a
		// new item (a timed item lasts count days). Returns the item changed; added tells a new one. A currency
		// item goes to its balance (no item).
		static Item Give(Account a, string[] item, int count, out bool added)
		{
			added = false;
			int currency = CurrencySlot(item);
			if (currency >= 0)
			{
				int[] change = new int[4];
				change[currency] = count;
				Pay(a, change);
				return null;
			}
			int uid = int.Parse(item[0]);
			bool timed = item.Int(Tables.ItemProperty) == Tables.PropertyTimeLimit;
			Item stack = timed || item.Int(Tables.ItemStacked) == 0 ? null : a.Items.FirstOrDefault(i => i.TableUid == uid);
			if (stack != null)
			{
				stack.Count = (ushort)Math.Min(stack.Count + count, item.Int(Tables.ItemMaxStack));
				return stack;
			}
			added = true;
			Item made = new Item { Uid = ++a.LastItemUid, TableUid = uid, Count = (ushort)(timed ? 1 : count),
				Expire = timed ? DateTime.Now.AddDays(count).ToOADate() : 0 };
			a.Items.Add(made);
			return made;
		}

		static void Take(Account a, Item item, int count)
		{
			item.Count = (ushort)Math.Max(0, item.Count - count);
			if (item.Count == 0)
			{
				a.Items.Remove(item);
			}
		}

		// A card drawn for a card pack or box: a card of the table whose kind is within the item's grades
		// (BPlayerCardTBL: UID, kind, grade, player), into the batter or pitcher inventory by the player's main
		// position (BPlayerTBL column 9; 1 is the pitcher).
		static Card NewCard(Account a, string[] item)
		{
			string[][] cards = Tables.Rows("TBL/BPlayerCardTBL").Where(r => r.Length > 3 && r.Int(1) >= item.Int(Tables.ItemMinGrade)
				&& r.Int(1) <= Math.Max(item.Int(Tables.ItemMinGrade), item.Int(Tables.ItemMaxGrade))).ToArray();
			string[] card = cards[s_Random.Next(cards.Length)];
			string[] player = Tables.Rows("TBL/BPlayerTBL").FirstOrDefault(r => r.Length > 9 && r[0] == card[3]);
			bool pitcher = player != null && player.Int(9) == 1;
			Card made = new Card { SlotType = pitcher ? InvenPitcher : InvenBatter, Uid = a.Cards.Select(x => x.Uid).DefaultIfEmpty(0).Max() + 1,
				CardId = int.Parse(card[0]), Position = (byte)(pitcher ? 1 : 100), NDHPosition = (byte)(pitcher ? 1 : 100) };
			a.Cards.Add(made);
			Celebrate(a, card, item);
			return made;
		}
	}
}
