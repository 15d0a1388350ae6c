/*
 * Walks the level selection scene in its default paged form and in the "tiles" and "buttons" forms
 * chosen through Scenes.Register. Unlocking is set by the saved "Level" value before the scene
 * loads. A chosen level shows in the saved "levelConditions" value, the Loading object and the
 * printed ad line. Loading is followed frame by frame through the width of the Filling clip until
 * the scene becomes "playscreen".
 */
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
		// Escape on the first frame goes back to the menu, and the scene is then loaded again to
		// test the selection itself.
		Engine.Step(KeyCode.Escape);
		Assert.Equal("menu", Engine.scene);
		Engine.Load("levelselection");
		Engine.Step();
		Assert.True(Find("Page1").activeSelf);
		// With "Level" at 3, levels 1 to 3 show no lock and level 4 shows one.
		Assert.Equal(new[] { false, false, false, true }, new[] { 1, 2, 3, 4 }.Select(i => Find("Lock" + i).activeSelf));
		Assert.False(Find("Left").GetComponent<tk2dButton>().enabled);
		// Nine right presses from page 1 reach page 10. There Right turns off, and Left, which was
		// off on page 1, turns on.
		for (int i = 0; i < 9; i++)
			Send("LevelSelection", "rightBtnFunc");
		Assert.True(Find("Page10").activeSelf);
		Assert.False(Find("Page9").activeSelf);
		Assert.False(Find("Right").GetComponent<tk2dButton>().enabled);
		Assert.True(Find("Left").GetComponent<tk2dButton>().enabled);

		// Level 5 is beyond the 3 unlocked levels, so no load starts.
		Send("LevelSelection", "btnLevel", 5);
		Assert.False(Find("Loading").activeSelf);
		// Clears the captured output so that the next Contains sees only what the level 2 click
		// printed.
		Printed();
		Send("LevelSelection", "btnLevel", 2);
		Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
		Assert.True(Find("Loading").activeSelf);
		Assert.Contains("AdMob interstitial shown", Printed());
		Engine.Step();
		// Two frames apart, the bar must have grown by at least 0.001 from a start above zero.
		float first = Clip("Filling").width;
		Engine.Step();
		Assert.InRange(first, 0.001f, Clip("Filling").width - 0.001f);
		Engine.Run(0.1f);
		Assert.Equal("playscreen", Engine.scene);
	}

	[Fact]
	public void TilesSlideInHideTheUnlockedMarkersAndLoadAnUnlockedLevel()
	{
		Scenes.Register("tiles");
		PlayerPrefs.SetInt("Level", 2);
		Engine.Load("levelselection");
		Engine.Step(KeyCode.Escape);
		Assert.Equal("menu", Engine.scene);
		Engine.Load("levelselection");
		Engine.Run(2);
		// Expected world x and y of tiles L1 to L8 after two seconds, in two rows near y 0.44 and
		// y -1.16.
		float[,] ends = { { -2.84f, 0.44f }, { -1, 0.445f }, { 1, 0.445f }, { 2.9f, 0.44f }, { -2.84f, -1.16f }, { -1, -1.15f }, { 1, -1.15f }, { 2.9f, -1.16f } };
		for (int i = 0; i < 8; i++)
		{
			Assert.Equal(ends[i, 0], Find("L" + (i + 1)).transform.position.x, 0.001f);
			Assert.Equal(ends[i, 1], Y("L" + (i + 1)), 0.001f);
		}
		// With 2 unlocked, markers l1 and l2 are hidden and l3 stays shown.
		Assert.Equal(new[] { false, false, true }, new[] { 1, 2, 3 }.Select(i => Find("l" + i).activeSelf));
		// Level 3 is locked here, so the scene stays, while level 2 then reaches "playscreen"
		// within the same Send.
		Send("LevelSelection", "btnLevel", 3);
		Assert.Equal("levelselection", Engine.scene);
		Send("LevelSelection", "btnLevel", 2);
		Assert.Equal(2, PlayerPrefs.GetInt("levelConditions"));
		Assert.Equal("playscreen", Engine.scene);
	}

	[Fact]
	public void ButtonsUnlockLevelOneForANewPlayerAndLoadWithTheBarFollowingProgress()
	{
		Scenes.Register("buttons");
		Engine.Load("levelselection");
		Engine.Step();
		// With nothing saved, loading this form stores 1 for both values.
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelConditions"));
		// A red channel of 1 marks the unlocked button and 0.5 marks the locked one.
		Assert.Equal(1, Find("Button1").GetComponent<tk2dSprite>().color.r);
		Assert.Equal(0.5f, Find("Button2").GetComponent<tk2dSprite>().color.r);
		Send("LevelSelection", "playButton");
		Send("LevelSelection", "OnButtonClick", 2);
		Assert.False(Find("Loading").activeSelf);
		Printed();
		Send("LevelSelection", "OnButtonClick", 1);
		Assert.True(Find("Loading").activeSelf);
		Assert.Contains("AdMob interstitial shown", Printed());
		Engine.Step();
		// The bar fills by 0.25 a frame here, so it reads 0.25 and then 0.5.
		Assert.Equal(0.25f, Clip("Filling").width);
		Engine.Step();
		Assert.Equal(0.5f, Clip("Filling").width);
		Engine.Run(0.1f);
		Assert.Equal("playscreen", Engine.scene);
	}

	[Fact]
	public void ButtonsGoBackToTheMenuOnlyBeforeALoadBegins()
	{
		Scenes.Register("buttons");
		Engine.Load("levelselection");
		Engine.Step();
		Send("LevelSelection", "GotoMenu");
		Assert.Equal("menu", Engine.scene);
		Engine.Load("levelselection");
		Engine.Step();
		// Once a load has begun, neither Escape nor GotoMenu leaves the scene, and the load still
		// ends in "playscreen".
		Send("LevelSelection", "OnButtonClick", 1);
		Engine.Step(KeyCode.Escape);
		Send("LevelSelection", "GotoMenu");
		Assert.Equal("levelselection", Engine.scene);
		Engine.Run(0.1f);
		Assert.Equal("playscreen", Engine.scene);
	}
}
