/*
 * Exercises the play screen once a level is loaded through Play: its setup, the countdown, pause
 * and resume, the result-screen buttons, the swap between the car and the flying ambulance,
 * crashes and the hooter. Messages go to the "tk2dCamera" and "timer" objects with Send, and
 * collisions are faked with Touch, each inside one engine frame. State is read back through
 * GameManager.Instance, Time.timeScale, AudioListener.pause and the Rigidbody kinematic flag.
 * Result screens are also checked for world y 0.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayScreenTests : GameTest
{
	/// <summary>
	/// The columns are the level, the one helicopter expected to be active, the world position of
	/// heliPos and the starting countdown in seconds.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 2322f, 76f, 704f, 130f)]
	[InlineData(6, 6, 1278f, 73f, 570f, 260f)]
	public void LevelSetupShowsOnlyTheChosenLevelAndHelicopter(int level, int helicopter, float x, float y, float z, float time)
	{
		Play(level);
		Assert.Equal(new[] { "Level" + level }, Enumerable.Range(1, 12).Select(i => "Level" + i).Where(n => Find(n).activeInHierarchy));
		Assert.Equal(new[] { "Helicopter" + helicopter }, Enumerable.Range(1, 6).Select(i => "Helicopter" + i).Where(n => Find(n).activeInHierarchy));
		Assert.Equal(new Vector3(x, y, z), Find("heliPos").transform.position);
		float count = Find("tk2dCamera").GetComponent<tk2dcam>().count;
		// One frame has run since the load, so the count sits just under its start, within 0.1
		// seconds.
		Assert.InRange(count, time - 0.1f, time);
		Assert.True(Find("controlles").activeSelf);
		Assert.Contains("AdMob banner hidden", Printed());
	}

	static Rigidbody Body(string name) => Find(name).GetComponent<Rigidbody>();

	[Fact]
	public void CountdownShowsTheTimeLeftThenGameOverWithTheAdAndTheFreeze()
	{
		Play(1);
		Engine.Run(60);
		// After 60 of level 1's 130 seconds, just under 70 remain, shown as 01:09. The 72 more
		// seconds then pass the end at 132.
		Assert.Equal("01:09", Find("Timer").GetComponent<tk2dTextMesh>().text);
		Engine.Run(72);
		Assert.Equal(0, Y("game_over_screen"));
		Assert.Contains("Unity Ads video shown", Printed());
		Assert.Equal(0, Time.timeScale);
		Assert.True(GameManager.Instance.game_over);
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeRestoresIt()
	{
		Play(1);
		Send("tk2dCamera", "pause_game");
		Assert.True(Body("Ambulance").isKinematic);
		Assert.False(Find("controlles").activeSelf);
		Engine.Run(1);
		// The pause screen reaches y 0 while timeScale is 0, and goes back to 15 after resume.
		Assert.Equal(0, Y("pause_screen"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Send("timer", "resume_game");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(Body("Ambulance").isKinematic);
		Engine.Run(1.5f);
		Assert.Equal(15, Y("pause_screen"));
		Assert.True(Find("controlles").activeSelf);
	}

	[Fact]
	public void PauseIsIgnoredAfterGameOver()
	{
		Play(1);
		// The gameover hit comes first, so the pause that follows leaves pause false and the
		// screen at 15.
		Touch(Find("Ambulance"), "hit", "gameover");
		Send("tk2dCamera", "pause_game");
		Engine.Run(1);
		Assert.False(GameManager.Instance.pause);
		Assert.Equal(15, Y("pause_screen"));
	}

	[Fact]
	public void ResultScreensReplayGoToTheMenuOrTheNextLevel()
	{
		Play(3);
		Printed();
		Send("timer", "replay_game");
		// Replay reloads the scene, and one more Step is run before checking that level 3 is
		// active again.
		Assert.Contains("Loaded scene playscreen", Printed());
		Engine.Step();
		Assert.True(Find("Level3").activeInHierarchy);
		Send("timer", "next_level");
		// next_level stores level 3 plus one and goes back to the level selection rather than
		// straight into play.
		Assert.Equal(4, PlayerPrefs.GetInt("levelConditions"));
		Assert.Equal("levelselection", Engine.scene);
		Play(3);
		Printed();
		Send("timer", "goto_menu");
		// On the way to the menu, the interstitial is shown before the banner comes back and the
		// scene loads.
		Assert.StartsWith("AdMob interstitial shown\nAdMob banner shown\nLoaded scene menu", Printed());
		Play(3);
		Send("timer", "game_finished");
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void ChangeAmbulanceSwapsCarAndFlyingAmbulanceBothWays()
	{
		Play(1);
		GameObject car = Find("Ambulance"), flying = Find("FlyingAmbulance");
		// The car is placed at (10, 0, 20) facing 30 degrees, so the flying ambulance can be seen
		// to take over that pose.
		car.transform.position = new Vector3(10, 0, 20);
		car.transform.rotation = Quaternion.Euler(0, 30, 0);
		Send("tk2dCamera", "ChangeAmbulance");
		Engine.Step();
		Assert.True(flying.activeSelf && Find("flyingCam").activeSelf && Find("flyingUI").activeSelf);
		Assert.False(Find("MainCamera").activeSelf);
		Assert.Equal(new Vector3(10, 0, 20), flying.transform.position);
		Assert.Equal(30, flying.transform.eulerAngles.y, 0.01f);
		// While the flying ambulance is in use, the car is parked at height 400 and frozen. The
		// player icon and the map follow the active vehicle.
		Assert.Equal(new Vector3(0, 400, 0), car.transform.position);
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(Vector3.zero, Find("Gas").transform.localScale);
		Assert.Same(flying.transform, Find("playerIcon").transform.parent);
		Assert.Equal(10, Find("map").transform.position.x);

		// Moving the flying ambulance first shows that swapping back puts the car where the flying
		// ambulance went.
		flying.transform.position = new Vector3(40, 5, 60);
		Send("tk2dCamera", "ChangeAmbulance");
		Engine.Step();
		Assert.False(flying.activeSelf || Find("flyingCam").activeSelf || Find("flyingUI").activeSelf);
		Assert.True(Find("MainCamera").activeSelf);
		Assert.Equal(new Vector3(40, 5, 60), car.transform.position);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
		Assert.Same(car.transform, Find("playerIcon").transform.parent);
		Assert.Equal(40, Find("map").transform.position.x);
	}

	[Theory]
	[InlineData("hit", "TrafficCar")]
	[InlineData("hit", "terrain")]
	[InlineData("stay", "water")]
	public void CrashFreezesTheCarShowsGameOverThenTheAdAndTheFreeze(string how, string tag)
	{
		Play(1);
		Touch(Find("Ambulance"), how, tag);
		Assert.True(Body("Ambulance").isKinematic);
		Assert.True(AudioListener.pause);
		Assert.False(Find("controlles").activeSelf);
		Engine.Run(1);
		Assert.Equal(0, Y("game_over_screen_1"));
		Assert.Contains("Unity Ads video shown", Printed());
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void CrashRepeatedEachPhysicsStepActsOnce()
	{
		Play(1);
		Printed();
		// Ninety stay touches, one per frame as physics repeats them, still print the video line
		// only once.
		for (int i = 0; i < 90; i++)
			Touch(Find("Ambulance"), "stay", "water");
		Assert.Single(Printed().Split('\n'), line => line == "Unity Ads video shown");
	}

	[Fact]
	public void CrashIsIgnoredWhilePausedAndAfterCompletion()
	{
		Play(1);
		Send("tk2dCamera", "pause_game");
		// While paused, a Ground hit sets no game over. Level 1 is then replayed to check the same
		// after the finish.
		Touch(Find("Ambulance"), "hit", "Ground");
		Assert.False(GameManager.Instance.game_over);
		Play(1);
		Touch(Find("Ambulance"), "enter", "Finish");
		Engine.Run(2.5f);
		Touch(Find("Ambulance"), "hit", "Ground");
		Assert.False(GameManager.Instance.game_over);
	}

	[Fact]
	public void HooterPlaysItsSound()
	{
		Play(1);
		Send("tk2dCamera", "PlayHooter");
		Assert.Contains("Hooter plays", Printed());
	}
}
