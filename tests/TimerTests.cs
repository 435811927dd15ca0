using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The logo steps run on CTimeAccumulator timers (job 1): a one-shot timer fires once after its time.
public class TimerTests
{
	[Fact]
	public void OneShotTimerFiresOnceAfterItsTime()
	{
		Engine.Reset();
		int fired = 0;
		CTimeAccumulator timer = new CTimeAccumulator();
		timer.Init(3f, 0f, o => fired++, true);
		while (Time.time < 2.9f)
		{
			Engine.Frame();
			Assert.False(timer.Update());
		}
		for (int i = 0; i < 10; i++)
		{
			Engine.Frame();
			timer.Update();
		}
		Assert.Equal(1, fired);
		Assert.Equal(0f, timer.GetEndTime());
	}
}
