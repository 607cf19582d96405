using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void ThunderLightRandomValuesKeepWithinBothBounds()
	{
		var light = Host.Add<ThunderLight>("thunder");
		for (int i = 0; i < 200; i++)
		{
			int flashes = light.GetRandomValue(3, 6);
			float strength = light.GetRandomValue(3.0f, 5.0f);
			Assert.InRange(flashes, 3, 6);
			Assert.InRange(strength, 3.0f, 5.0f);
		}
	}
}
