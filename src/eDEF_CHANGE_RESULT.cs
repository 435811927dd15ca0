/// <summary>
/// Result of a fielder change in a match: 1 is success, as the change pop-up reads it; otherwise the
/// substitute cannot play the position, or the change was refused.
/// </summary>
public enum eDEF_CHANGE_RESULT
{
	eDCR_POS_DIFFER = 0,
	eDCR_SUCCESS = 1,
	eDCR_BENCH_DIFFER = 2,
}
