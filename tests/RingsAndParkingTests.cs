/*
 * Tests the ring and parking levels 11 and 12. The player must touch the rings named "point (n)"
 * under the level object in order. After that, parking the car on the spot fills a bar that
 * completes the level. Park sets the car's world pose directly and steps one frame, and
 * CollectRings touches rings 1 to 3 in order.
 */
using UnityEngine;
using Xunit;

public class RingsAndParkingTests : GameTest
{
	static GameObject Ring(int n, int level = 11) => Find("Level" + level).transform.FindChild("point (" + n + ")").gameObject;

	static void Park(float x, float yaw)
	{
		// Places the car at (x, 0, 50). In these tests x 50 is on the spot, x 60 is off it, and
		// the yaw is measured from 0.
		Find("Ambulance").transform.position = new Vector3(x, 0, 50);
		Find("Ambulance").transform.rotation = Quaternion.Euler(0, yaw, 0);
		Engine.Step();
	}

	static void CollectRings(int level = 11)
	{
		for (int n = 1; n <= 3; n++)
			Touch(Ring(n, level), "enter", "Player");
	}

	[Fact]
	public void RingsAreCollectedInNumberedOrderEachLightingTheNext()
	{
		Play(11);
		// Touching ring 2 before ring 1 counts for nothing.
		Touch(Ring(2), "enter", "Player");
		Assert.Equal(0, GameManager.Instance.rings_collected);
		Touch(Ring(1), "enter", "Player");
		Assert.False(Ring(1).activeSelf);
		Assert.True(Ring(2).activeSelf);
		Assert.False(Ring(3).activeSelf);
		Touch(Ring(2), "enter", "Player");
		Assert.True(Ring(3).activeSelf);
		Touch(Ring(3), "enter", "Player");
		Assert.Equal(3, GameManager.Instance.rings_collected);
		Assert.False(Ring(3).activeSelf);
		Assert.True(Find("ParkingPoint").GetComponent<checkDistance>().hitAllPoints);
	}

	[Fact]
	public void ParkingFillsOnlyAfterTheLastRingAndStartsOverOffTheSpot()
	{
		Play(11, 11);
		// On the spot before any ring is collected, the bar stays hidden.
		Park(50, 0);
		Engine.Run(1);
		Assert.False(Find("bar").activeSelf);
		CollectRings();
		Engine.Run(1);
		Assert.True(Find("bar").activeSelf);
		float filled = Clip("filling").width;
		Park(60, 0);
		Assert.False(Find("bar").activeSelf);
		Park(50, 0);
		// Stepping off and back restarts the fill near zero, under a quarter of what it had.
		Assert.InRange(Clip("filling").width, 0, filled / 4);
		Engine.Run(4);
		Assert.Equal(12, PlayerPrefs.GetInt("Level"));
		Assert.True(GameManager.Instance.level_completed);
		Assert.Equal(0, Y("level_complete_screen"));
	}

	/// <summary>
	/// A yaw of 358 degrees is 2 off 0 and completes level 11, while 350 is 10 off and leaves
	/// "Level" at 11.
	/// </summary>
	[Theory]
	[InlineData(358f, 12)]
	[InlineData(350f, 11)]
	public void ParkingAlignmentIsMeasuredAcrossNorth(float yaw, int level)
	{
		Play(11, 11);
		CollectRings();
		Park(50, yaw);
		Engine.Run(4);
		Assert.Equal(level, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void LevelTwelveEndsOnTheGameCompleteScreen()
	{
		Play(12, 12);
		CollectRings(12);
		Park(50, 0);
		Engine.Run(4);
		Assert.Equal(0, Y("game_complete_screen"));
		// Level 12 ends on the game complete screen, and the level complete screen stays at 15.
		Assert.Equal(15, Y("level_complete_screen"));
	}
}
