using System.Linq;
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

	[Fact]
	public void PagedSelectionPagesUnlocksAndLoadsWithAFillingBar()
	{
		PlayerPrefs.SetInt("Level", 3);
		Engine.Load("levelselection");
		Engine.Step(KeyCode.Escape);
		Assert.Equal("menu", Engine.scene);
		Engine.Load("levelselection");
		Engine.Step();
		Assert.True(Find("Page1").activeSelf);
		Assert.Equal(new[] { false, false, false, true }, new[] { 1, 2, 3, 4 }.Select(i => Find("Lock" + i).activeSelf));
		Assert.False(Find("Left").GetComponent<tk2dButton>().enabled);
		for (int i = 0; i < 9; i++)
			Send("LevelSelection", "rightBtnFunc");
		Assert.True(Find("Page10").activeSelf);
		Assert.False(Find("Page9").activeSelf);
		Assert.False(Find("Right").GetComponent<tk2dButton>().enabled);
		Assert.True(Find("Left").GetComponent<tk2dButton>().enabled);

		Send("LevelSelection", "btnLevel", 5);
		Assert.False(Find("Loading").activeSelf);
		Printed();
		Send("LevelSelection", "btnLevel", 2);
		Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
		Assert.True(Find("Loading").activeSelf);
		Assert.Contains("AdMob interstitial shown", Printed());
		Engine.Step();
		float first = Clip("Filling").width;
		Engine.Step();
		Assert.InRange(first, 0.001f, Clip("Filling").width - 0.001f);
		Engine.Run(0.1f);
		Assert.Equal("playscreen", Engine.scene);
	}
}
