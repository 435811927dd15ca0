/// <summary>
/// Holds a rank band and three parallel itemindex/Itemnum reward slots.
/// </summary>
public class MatchDay_RewardInfo
{
    public int			ID;
    public int 			minrank;              
    public int 			maxrank;                 

    public int[]		itemindex = new int[3];        
    public int[]		Itemnum = new int[3];        
}
