/// <summary>
/// Holds one season-end reward buff row; Buff_MIN and Buff_MAX bound the stat value.
/// </summary>
public class SeasonBuffInfo		// 시즌 종료보상 버프정보
{
	public int BuffID;			// 버프NO
	public int Buff_SeasonLevel;	// 현재시즌 레벨
	public int Buff_SeasonStep;		// 현재 레벨에서 몇 단계인지
	public int Buff_MIN;			// 버프스탯 최저치
	public int Buff_MAX;			// 버프스탯 최대치

	public SeasonBuffInfo()
	{
		BuffID				= 0;
		Buff_SeasonLevel	= 0;
		Buff_SeasonStep		= 0;
		Buff_MIN			= 0;
		Buff_MAX			= 0;
	}
}
