using UnityEngine;
using Xunit;

public class FinishTests : GameTest
{
	static play PlayScript => Find("timer").GetComponent<play>();

	[Fact]
	public void LevelTenHandsBackToTheCarAfterItsFirstFinishAndCompletesOnTheSecond()
	{
		Play(10, 10);
		Touch(Find("Ambulance"), "enter", "Finish");
		Assert.True(Find("Level10").transform.FindChild("point (1)").gameObject.activeSelf);
		Engine.Run(3);
		Assert.True(Find("controlles").activeSelf);
		Assert.False(Find("Ambulance").GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, PlayScript.int_count);

		Touch(Find("Ambulance"), "enter", "Finish");
		Engine.Run(3.5f);
		Assert.Equal(0, Y("level_complete_screen"));
		Assert.Equal(11, PlayerPrefs.GetInt("Level"));
	}
}
