/*
 * Field-only message classes: one info record owning a list of item entries.
 */
using System.Collections.Generic;

public class GoldenBallInfo
{
	public uint UIndex;

	public uint UseDay;
	public uint UseGoldenBallCount;
	public uint UserGoldenBallCount4ListUP;
	public uint JackPot;
	public uint DisplayBallCount;
    /// <summary>
    /// Each instance creates its own empty list, so items can be added without a null check.
    /// </summary>
    public List<GoldenBallItemInfo> ItemInfoList = new List<GoldenBallItemInfo>();
}

public class GoldenBallItemInfo
{
    public uint ItemID;
    public uint ItemCount;
    public uint ItemPercent;
    public bool OneMore;
}
