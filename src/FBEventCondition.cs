/// <summary>
/// One reward step of a Facebook invitation event: the reward for inviting Personcount friends.
/// </summary>
public class FBEventCondition
{
	public int Personcount;
	public uint itemID;
	public int itemCount;
}
