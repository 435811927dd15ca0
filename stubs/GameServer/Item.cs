// Game server stand-in: one stack of items the account holds, as E_GAMEACCOUNT_PLAYINFO carries it to the client's
// MyItemManager.AddInventoryItem (unique id, item table UID, equip slot, expiry, equipped flag, count).
namespace GameServer
{
	sealed class Item
	{
		public int Uid;
		public int ItemId;		// BItemTBL UID
		public ushort Count;

		public void Write(PacketOut p)
		{
			p.Int(Uid).Int(ItemId).Byte(0).Double(0).Byte(0).UShort(Count);
		}
	}
}
