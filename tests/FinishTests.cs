/*
 * Plays finishes through to the end and checks what they leave behind. Each test loads a level
 * through Play with a chosen highest unlocked level and touches the vehicle with the Finish tag
 * for one frame. It then runs the engine forward and reads which objects are active, the result
 * screen's world height and the saved "Level" value. Levels 10 and 5 need two finishes, the second
 * after a handover, while level 1 completes on its first.
 */
using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
	/// <summary>
	/// The "timer" object holds the play script, whose int_count reads 1 after the first finish of
	/// a two-finish level.
	/// </summary>
	static play PlayScript => Find("timer").GetComponent<play>();

	[Fact]
	public void LevelTenHandsBackToTheCarAfterItsFirstFinishAndCompletesOnTheSecond()
	{
		// Level 10 is also the highest unlocked level, so completing it is expected to raise the
		// saved "Level" to 11.
		Play(10, 10);
		Touch(Find("Ambulance"), "enter", "Finish");
		Assert.True(Find("Level10").transform.FindChild("point (1)").gameObject.activeSelf);
		Engine.Run(3);
		Assert.True(Find("controlles").activeSelf);
		Assert.False(Find("Ambulance").GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, PlayScript.int_count);

		Touch(Find("Ambulance"), "enter", "Finish");
		Engine.Run(3.5f);
		// A result screen at world y 0 is on view, while elsewhere these tests read 15 for a
		// screen that stays away.
		Assert.Equal(0, Y("level_complete_screen"));
		Assert.Equal(11, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void LevelOneFinishFadesShowsTheRescueThenCompletesAndUnlocks()
	{
		Play(1, 1);
		Touch(Find("Ambulance"), "enter", "Finish");
		Assert.True(Find("Ambulance").GetComponent<Rigidbody>().isKinematic);
		Assert.False(Find("ParkingPoint").activeSelf);
		Engine.Run(0.5f);
		Assert.True(Find("fadeImg").activeSelf);
		Engine.Run(1.6f);
		Assert.True(Find("ambulanceAnim").activeSelf);
		Assert.False(Find("MainCamera").activeSelf);
		Engine.Run(3.5f);
		Assert.False(Find("fadeImg").activeSelf);
		Assert.Equal(0, Y("level_complete_screen"));
		Assert.Contains("Chartboost interstitial shown", Printed());
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelFiveLadderRescueHandsOverToTheFlyingAmbulanceWhichFinishes()
	{
		Play(5, 5);
		Touch(Find("Ambulance"), "enter", "Finish");
		Engine.Run(2.5f);
		Assert.True(Find("saving").activeSelf);
		Engine.Run(4);
		Assert.False(Find("drowning").activeSelf);
		Assert.True(Find("bnda").activeSelf);
		Assert.True(Find("FlyingAmbulance").activeSelf);
		Assert.True(GameManager.Instance.fly);
		Assert.Equal(1, PlayScript.int_count);
		Touch(Find("FlyingAmbulance"), "enter", "Finish");
		Engine.Run(3.5f);
		Assert.Equal(0, Y("level_complete_screen"));
		Assert.Equal(6, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void FinishingALowerLevelThanTheHighestUnlockedUnlocksNothing()
	{
		// Level 1 is played with 5 unlocked, so after the complete screen the saved value is still
		// 5, not 2.
		Play(1, 5);
		Touch(Find("Ambulance"), "enter", "Finish");
		Engine.Run(5.5f);
		Assert.Equal(0, Y("level_complete_screen"));
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
	}
}
