/// <summary>
/// A battle-mode weekly reward step: 1 can be received, 2 was received.
/// </summary>
public enum eWeekRewardState
{
	END = 2,
}
