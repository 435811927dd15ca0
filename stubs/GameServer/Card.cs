// Game server stand-in: one player card of a team, as E_GAMEACCOUNT_PLAYINFO carries it to the client's
// MyTeamPlayerCardManager.CreateCard.
using System.Linq;

namespace GameServer
{
	sealed class Card
	{
		public const byte EquipBatter = 0;		// PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER
		public const byte EquipPitcher = 1;		// PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER
		const byte ConditionNormal = 2;			// BPLAYER_CONDITION_STATE.eBPCS_NORMAL

		public byte SlotType;
		public int Uid;
		public int CardId;			// BPlayerCardTBL UID
		public byte BattingOrder;	// the slot in the equipped list
		public byte NDHBattingOrder;
		public byte Position;
		public byte NDHPosition;
		public byte Condition = ConditionNormal;
		public float Exp;
		public byte Stamina;
		public byte StatPoint;
		public int RankupAttempts;
		public byte Lock;
		public readonly int[] AddStats = new int[10];	// PLAYERCARD_ADD_STAT: enchanted stat points
		public readonly int[] HiddenStats = new int[3];	// hidden stat slots (BHidden_StatTBL UIndex, 0 closed)

		// Field order of LogoSceneManager.onGameAccountPlayInfo and TeamCreateSceneManager.onGamePlayInfo.
		public void Write(PacketOut p)
		{
			p.Byte(SlotType).Int(Uid).Int(CardId).Byte(BattingOrder).Byte(NDHBattingOrder).Byte(Position)
				.Byte(NDHPosition).Byte(Condition).Float(Exp).Byte(Stamina).Byte(StatPoint).Int(RankupAttempts).Byte(Lock);
			foreach (int stat in AddStats.Concat(HiddenStats))
			{
				p.Byte((byte)stat);
			}
		}
	}
}
