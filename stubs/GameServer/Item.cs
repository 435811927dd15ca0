// Game server stand-in: one item of an account's inventory, as E_GAMEACCOUNT_PLAYINFO carries it to the client's
// MyItemManager.AddInventoryItem: inventory id, item (BItemTBL UID), equip slot, expiry (OLE date, 0 for none),
// equipped, count.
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
			p.Int(Uid).Int(TableUid).Byte(EquipSlot).Double(Expire).Byte((byte)(Equipped ? 1 : 0)).UShort(Count);
		}
	}
}
