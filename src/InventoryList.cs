/*
 * Plain field holders for an inventory item record and for a unique ID paired with a count.
 */
using UnityEngine;

public class InvenData
{
    public uint		ItemUniqueID;
    public uint		ItemUID;
    public byte		ItemEquipSlot;
    public double	ItemExpire;
    public bool		bEquip;
    public ushort	StackCount;
}

public class _STACKABLE_INFO
{
	public uint UniqueID;
	public ushort AddCount;
}
