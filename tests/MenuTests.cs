using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashFadesInTheLogoAndLoadsMainAfterTwoSeconds()
	{
		Start("Splash");
		Run("wait 1.1");
		Assert.Equal(1f, Find("Logo").GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Run("wait 0.8");
		Assert.Equal("Splash", Scene);
		Run("wait 0.2");
		Assert.Equal("main", Scene);
	}
}
