using System.Collections.Generic;

/// <summary>
/// One Facebook invitation event of BFacebookEventTBL and its reward steps.
/// </summary>
public class FBEventInfomation
{
	public uint UID;
	public bool Show;
	public int StartDay;
	public int EndDay;
	public List<FBEventCondition> Condition;
	public uint EventCount;
}
