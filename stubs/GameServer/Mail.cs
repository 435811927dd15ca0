// Game server stand-in: one mail of an account's mail box, as A_MAIL_LIST carries it to the client's MailBoxNetwork:
// id, kind (eMailBoxType), two values its message shows (the reward's source), message string id and text, what it
// holds (eMailBoxItemType: 0 item, 1 player card, 2 coach card), the item or card and its count, hours left.
using System;

namespace GameServer
{
	sealed class Mail
	{
		public const byte GoldenBall = 3, MonthlyGift = 4, Attendance = 14, NewAttendance = 15, Mission = 16, Collection = 17, Tutorial = 18, LeagueMatchReward = 21;	// eMailBoxType
		const int KeptDays = 30;

		public long Id;
		public byte Type;
		public int Content1;
		public int Content2;
		public int ItemId;
		public int ItemCount;
		public DateTime Expire = DateTime.Now.AddDays(KeptDays);

		public void Write(PacketOut p)
		{
			p.Long(Id).Byte(Type).Int(Content1).Int(Content2).Int(0).Str(string.Empty).Byte(0).Int(ItemId).Int(ItemCount)
				.Double((Expire - DateTime.Now).TotalHours);
		}
	}
}
