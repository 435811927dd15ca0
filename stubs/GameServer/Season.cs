// Game server stand-in: the season's rewards, paid into the account's mail box as the client's mail kinds
// (eMailBoxType) name them: at the pennant race's end the tier of season points the league reached and the awards
// the account's players won; in the postseason each series the account's team enters or wins.
using System.Linq;

namespace GameServer
{
	static partial class Handlers
	{
		// eMailBoxType: the season points' reward; the awards from Cy Young (Cy Young, Hank Aaron, relief man, as
		// eLEAGUE_REWARD_TYPE counts them); the series from the World Series won down to the division series entered.
		const byte MailLeaguePoint = 23, MailCyYoung = 26, MailWorldSeriesWon = 32, MailDivisionSeries = 35;
		const byte StateDivisionSeries1 = 5, StateDivisionSeries2 = 6, StateWorldSeriesWon = 9;	// LEAGUE_STATE

		// The pennant race's end: the highest tier of BLeaguePennantraceResultTBL (UID, level, points, then five (type,
		// item, count)) the league's points reach, and each award the request says the account's players won
		// (LeagueNetMessage._REQ_LEAGUE_PENNANTRACE_END: Cy Young, Hank Aaron, relief man, MVP, manager) that
		// BLeagueRewardTBL (level, type, name, item, count) rewards at the league's level.
		static void PaySeason(Connection c, LeagueState l, byte[] awards)
		{
			string level = l.Level.ToString();
			string[] tier = Tables.Rows("TBL/BLeaguePennantraceResultTBL").LastOrDefault(r => r[1] == level && int.Parse(r[2]) <= l.Point);
			for (int i = 3; tier != null && i + 2 < tier.Length; i += 3)
			{
				if (int.Parse(tier[i + 1]) > 0)
				{
					SendMail(c, new Mail { Type = MailLeaguePoint, Content2 = l.Point, ItemId = int.Parse(tier[i + 1]), ItemCount = int.Parse(tier[i + 2]) });
				}
			}
			for (int type = 0; type < awards.Length; type++)
			{
				string[] row = Tables.Rows("TBL/BLeagueRewardTBL").FirstOrDefault(r => r[0] == level && r[1] == type.ToString());
				if (awards[type] == 1 && row != null)
				{
					SendMail(c, new Mail { Type = (byte)(MailCyYoung + type), ItemId = int.Parse(row[3]), ItemCount = int.Parse(row[4]) });
				}
			}
		}

		// A postseason state the account's team reaches (division series 5 and 6, championship 7, World Series 8, won 9):
		// BLeaguePostSeasonResultTBL's row (mode, level, series 1-4, item, count) of the league's mode (the CPU one for a
		// league BLeagueStart makes a postseason one, type 3) and level, as PostSeasonSeriesWinnerPopupUI shows it.
		static void PaySeries(Connection c, LeagueState l, byte state)
		{
			if (state < StateDivisionSeries1)
			{
				return;
			}
			int series = state <= StateDivisionSeries2 ? 1 : state - StateDivisionSeries2 + 1;
			string[][] starts = Tables.Rows("TBL/BLeagueStart").ToArray();
			string mode = starts[c.Account.LeagueCount % starts.Length][1] == "3" ? "1" : "0";
			string[] row = Tables.Rows("TBL/BLeaguePostSeasonResultTBL")
				.FirstOrDefault(r => r[0] == mode && r[1] == l.Level.ToString() && r[2] == series.ToString());
			if (row != null)
			{
				SendMail(c, new Mail { Type = state <= StateDivisionSeries2 ? MailDivisionSeries : (byte)(MailWorldSeriesWon + StateWorldSeriesWon - state),
					ItemId = int.Parse(row[3]), ItemCount = int.Parse(row[4]) });
			}
		}
	}
}
