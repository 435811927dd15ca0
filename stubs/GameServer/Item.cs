// Game server stand-in: one item of an account's inventory, as E_GAMEACCOUNT_PLAYINFO carries it to the client's
// MyItemManager.AddInventoryItem: inventory id, item (BItemTBL UID), equip slot, days left (0 for no expiry),
// equipped, count. The expiry is kept as an OLE date.
using System;

namespace GameServer
{
	sealed class Item
	{
		public int Uid;
		public int TableUid;
		public byte EquipSlot;
		public double Expire;
		public bool Equipped;
		public ushort Count;

		public void Write(PacketOut p)
		{
			p.Int(Uid).Int(TableUid).Byte(EquipSlot).Double(Expire > 0 ? Expire - DateTime.Now.ToOADate() : 0).Byte((byte)(Equipped ? 1 : 0)).UShort(Count);
		}
	}
}
