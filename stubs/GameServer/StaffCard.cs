// Game server stand-in: one staff (manager) card of a team, as E_GAMEACCOUNT_PLAYINFO carries it to the client's
// MyTeamStaffCardManager.CreateCard.
namespace GameServer
{
	sealed class StaffCard
	{
		public int Uid;
		public int CardId;			// BStaffCardTBL UID
		public bool Appointed;
		public int Games;			// games left in the contract
		public int Recharters;		// contracts renewed
		public readonly int[] AddStats = new int[10];

		// Field order of LogoSceneManager.onGameAccountPlayInfo: UID, card, appointed, games left, renewals, stats.
		public void Write(PacketOut p)
		{
			p.Int(Uid).Int(CardId).Byte((byte)(Appointed ? 1 : 0)).Int(Games).Int(Recharters);
			foreach (int stat in AddStats)
			{
				p.Byte((byte)stat);
			}
		}
	}
}
