/*
 * Two plain data records: ticket refill and charge settings, and a trade result entry with four
 * unsigned values.
 */
using UnityEngine;

public class TicketData
{
	public int mode;
	public uint RefillItemUID;
	public uint SubItemUID;
	public int UseCount;
	public int ChargeCount;
	public int ChargeTime;
	public int MaxChargeCount;
}
public class TradeResultInfo
{
	public int index;
	public uint Legend;
	public uint SE;
	public uint Normal;
	public uint Result;
}
