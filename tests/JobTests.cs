using UnityEngine;
using Xunit;

public class JobTests : Play
{
	[Fact]
	public void ShootingDrainsTheEnemy()
	{
		Fight();
		Run("tap Shoot", "wait 1");
		Assert.True(Health < 100);
	}
}
