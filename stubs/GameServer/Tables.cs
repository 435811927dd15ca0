// Game server stand-in: what it reads from the client's own tables under Resources/ (the folder the setting
// GAME_RESOURCES names, else the nearest Resources/ with a TBL/ folder from the working directory up, as the
// client finds it): a new team's cards from the team table, and each card's strength from the card table.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
	static partial class Tables
	{
		// The rows of a resource such as "TBL/BTeamTBL", split at commas; none if the file is missing.
		public static IEnumerable<string[]> Rows(string path)
		{
			string dir = Path.GetDirectoryName(Path.Combine(Root, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
			return file == null ? new string[0][] : File.ReadAllLines(file).Where(l => l.Length > 0).Select(l => l.Split(','));
		}

		// The team row of the current team table: TeamTBLVersionManager reads "min,cur" and then "file,version" lines
		// from TBL/BTeamTBL_List and uses the file of version cur; columns as BTeamTBL.LoadData reads them.
		public static string[] TeamRow(byte teamUid)
		{
			string[][] list = Rows("TBL/BTeamTBL_List").ToArray();
			string file = list.Skip(1).Where(l => list[0].Length > 1 && l.Length > 1 && l[1] == list[0][1]).Select(l => l[0]).FirstOrDefault();
			return file == null ? null : Rows(file).FirstOrDefault(r => r[0] == teamUid.ToString());
		}

		// A new team's cards, laid out as the client's MyTeamPlayerCardManager.CreateDefaultTeamData lays out a team
		// from its table row: the 9 starting batters in slots 0-8 (non-DH orders 0-7, then 9), the 5 bench batters in
		// slots 9-13 (non-DH orders 10-14), 5 starting and 6 relief pitchers, the first starter batting 9th without
		// the DH (non-DH order 8, which the client mirrors into batter slot 14). Null if the team is not in the table.
		public static List<Card> NewTeamCards(byte teamUid)
		{
			string[] row = TeamRow(teamUid);
			if (row == null || row.Length < 72)
			{
				return null;
			}
			Dictionary<string, byte> strength = Rows("TBL/BPlayerCardTBL").Where(r => r.Length > 10)
				.GroupBy(r => r[0]).ToDictionary(g => g.Key, g => (byte)Math.Clamp(int.Parse(g.First()[10]), 0, 255));
			List<Card> cards = new List<Card>();
			byte ndhOrder = 0;
			for (int i = 0; i < 14; i++)
			{
				// BTeamTBL columns: 13-21 batter positions, 22-30 starting batters, 36-40 bench batters (-1 empty),
				// 47-55 non-DH batter positions.
				string id = i < 9 ? row[22 + i] : row[36 + i - 9];
				byte position = i < 9 ? byte.Parse(row[13 + i]) : (byte)100;
				byte ndhPosition = i < 9 ? byte.Parse(row[47 + i]) : (byte)100;
				if (int.Parse(id) > 0)
				{
					cards.Add(NewCard(Card.EquipBatter, cards.Count + 1, id, i, ndhOrder, position, ndhPosition, strength));
				}
				ndhOrder += (byte)(ndhOrder == 7 ? 2 : 1);
			}
			for (int i = 0; i < 11; i++)
			{
				// Columns 31-35 starting pitchers, 41-46 relief pitchers (-1 empty).
				string id = i < 5 ? row[31 + i] : row[41 + i - 5];
				byte position = i < 5 ? (byte)1 : (byte)101;
				if (int.Parse(id) > 0)
				{
					cards.Add(NewCard(Card.EquipPitcher, cards.Count + 1, id, i, (byte)(i == 0 ? 8 : 0), position, position, strength));
				}
			}
			return cards;
		}

		// A new card for the inventory (a signed free agent): the batter or pitcher inventory by the player's main
		// position (BPlayerTBL column 9, 1 = pitcher), full stamina.
		public static Card NewCard(int cardId, int uid)
		{
			string[] card = Rows("TBL/BPlayerCardTBL").FirstOrDefault(r => r[0] == cardId.ToString());
			string[] player = card == null ? null : Rows("TBL/BPlayerTBL").FirstOrDefault(r => r[0] == card[3]);
			bool pitcher = player != null && player[9] == "1";
			return new Card { SlotType = (byte)(pitcher ? 3 : 2), Uid = uid, CardId = cardId,
				Stamina = card == null ? (byte)0 : (byte)Math.Clamp(int.Parse(card[10]), 0, 255) };
		}

		static Card NewCard(byte slotType, int uid, string id, int slot, byte ndhOrder, byte position, byte ndhPosition, Dictionary<string, byte> strength)
		{
			byte stamina;
			strength.TryGetValue(id, out stamina);
			// A new card starts with its full stamina, the common strength stat (BPlayerCardTBL column 10), as the
			// client's own default team does.
			return new Card { SlotType = slotType, Uid = uid, CardId = int.Parse(id), BattingOrder = (byte)slot,
				NDHBattingOrder = ndhOrder, Position = position, NDHPosition = ndhPosition, Stamina = stamina };
		}

		// A card's full stamina: its strength stat (BPlayerCardTBL column 10), as a new card starts with.
		public static int FullStamina(int cardId)
		{
			string[] row = Rows("TBL/BPlayerCardTBL").FirstOrDefault(r => r[0] == cardId.ToString());
			return row == null ? 0 : int.Parse(row[10]);
		}

		// A card's recovery stat (BPlayerCardTBL column 11).
		public static int Recovery(int cardId)
		{
			string[] row = Rows("TBL/BPlayerCardTBL").FirstOrDefault(r => r[0] == cardId.ToString());
			return row == null ? 0 : int.Parse(row[11]);
		}
	}
}
