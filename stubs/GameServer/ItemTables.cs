// Game server stand-in: the client's item, shop and reward-rule tables, as the server reads them (columns as the
// client's BItemTBL, BShopTBL, BRuleItemGetTBL and BRuleItemRandomGetTBL read them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
	static partial class Tables
	{
		// BItemTBL columns.
		public const int ItemCategory = 3, ItemProperty = 4, ItemEffect = 7, ItemEffectValue = 8, ItemMinGrade = 9,
			ItemMaxGrade = 10, ItemStacked = 23, ItemMaxStack = 24;
		public const int CategoryUniform = 1;				// E_ITEM_CATEGORY.E_UNIFORM
		public const int PropertyTimeLimit = 2;				// E_ITEM_PROPERTY.E_TIMELIMIT
		public const int EffectMoney = 1, EffectCash = 2, EffectMileage = 3, EffectFriendPoint = 4;
		public const int EffectBatterInven = 11, EffectPitcherInven = 10, EffectNormalInven = 24;
		public const int EffectDeleteTeam = 12;
		public const int EffectCardBox = 18, EffectItemBox = 19, EffectCoachBox = 22, EffectPackageBox = 23;

		// BShopTBL columns: sale days (yyyymmdd) and times (hhmmss), stock, per-account limit, category, open, item,
		// VIP grade, buy method, then per quantity button (0-2) the count, the price and the repeat-buy price.
		public const int ShopStartDay = 1, ShopEndDay = 2, ShopStartTime = 3, ShopEndTime = 4, ShopStock = 5,
			ShopLimit = 6, ShopCategory = 7, ShopOpen = 8, ShopItem = 10, ShopVip = 12, ShopMethod = 13, ShopAndroidId = 48;
		public static int ShopCount(int button) { return 14 + 2 * button; }
		public static int ShopPrice(int button) { return 21 + 2 * button; }
		public static int ShopOneMorePrice(int button) { return 28 + 2 * button; }

		public static int Int(this string[] row, int column)
		{
			return (int)double.Parse(row[column], CultureInfo.InvariantCulture);
		}

		public static string[] Item(int uid)
		{
			return Rows("TBL/BItemTBL").FirstOrDefault(r => r.Length > ItemMaxStack && r[0] == uid.ToString());
		}

		// The first item of the table with that effect (the currencies' items).
		public static string[] ItemByEffect(int effect)
		{
			return Rows("TBL/BItemTBL").FirstOrDefault(r => r.Length > ItemMaxStack && r.Int(ItemEffect) == effect);
		}

		public static string[] ShopProduct(int uid)
		{
			return ShopProducts().FirstOrDefault(r => r[0] == uid.ToString());
		}

		public static IEnumerable<string[]> ShopProducts()
		{
			return Rows("TBL/BShopTBL").Where(r => r.Length > ShopAndroidId);
		}

		// When the product's sale ends (its end day at its end time).
		public static DateTime ShopSaleEnd(string[] product)
		{
			return Date(product.Int(ShopEndDay), product.Int(ShopEndTime));
		}

		public static bool OnSale(string[] product, DateTime now)
		{
			return product.Int(ShopOpen) == 1 && Date(product.Int(ShopStartDay), product.Int(ShopStartTime)) <= now
				&& now <= ShopSaleEnd(product);
		}

		static DateTime Date(int day, int time)
		{
			return new DateTime(day / 10000, day / 100 % 100, day % 100, time / 10000, time / 100 % 100, time % 100);
		}

		// BRuleItemGetTBL: the fixed items (item, count) of a package rule.
		public static IEnumerable<int[]> PackageItems(int rule)
		{
			string[] row = Rows("TBL/BRuleItemGetTBL").FirstOrDefault(r => r[0] == rule.ToString());
			for (int i = 2; row != null && i + 1 < row.Length; i += 2)
			{
				if (row.Int(i) > 0)
				{
					yield return new[] { row.Int(i), row.Int(i + 1) };
				}
			}
		}

		// BRuleItemRandomGetTBL: one draw (item, count) from a random group, by the rows' weights.
		public static int[] RandomItem(int group, Random random)
		{
			string[][] rows = Rows("TBL/BRuleItemRandomGetTBL").Where(r => r.Length > 4 && r[0] == group.ToString()).ToArray();
			int roll = random.Next(Math.Max(1, rows.Sum(r => r.Int(4))));
			foreach (string[] r in rows)
			{
				roll -= r.Int(4);
				if (roll < 0)
				{
					return new[] { r.Int(2), r.Int(3) };
				}
			}
			return null;
		}
	}
}
