using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest
{
	[Fact]
	public void StartCommandsGoFromTheMenuIntoLevelOne()
	{
		Program.Command("send Menu btnPlay");
		Program.Command("send LevelSelection btnLevel 1");
		Program.Command("wait 0.2");
		Assert.Equal("playscreen", Engine.scene);
		Assert.True(Find("Level1").activeInHierarchy);
		Assert.False(Find("Level2").activeInHierarchy);
	}
}
