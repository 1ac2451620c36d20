using UnityEngine;
using Xunit;

public class SmokeTest
{
	[Fact]
	public void LevelOneStarts()
	{
		Play.Level(1).Wait(3);
		Assert.False(LevelSelector.WarmupWait);
	}
}
