/*
 * Checks the menu scene: the ad manager's start-up and store links, the logo and button intro, the
 * menu buttons, the quit dialog and the background sound that outlives scene loads. Results are
 * read mostly from printed lines, captured by GameTest and taken with Printed. Positions and
 * angles are read after stepping frames.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void AdsManagerStartsTheAdServicesOnceAndOpensTheStorePages()
	{
		// With the flag set to false, loading the menu again is expected to print the full ad
		// start-up sequence.
		TsAdsManager.FirstTimeFlag = false;
		Engine.Load("menu");
		Engine.Step();
		Assert.Contains("AdMob banner banner-placeholder at Top loaded with child-directed request\nAdMob banner shown\nAdMob interstitial interstitial-placeholder loaded with child-directed request\nUnity Ads initialized with unity-placeholder\nChartboost interstitial cached at Default", Printed());

		TsAdsManager.RateUs();
		TsAdsManager.LoadMoreFun();
		TsAdsManager.HideAdmob();
		TsAdsManager.VisibleAdmob();
		TsAdsManager.ShowUnityAd();
		// With an empty Unity Ads id, the second ShowUnityAd prints the AdMob interstitial instead
		// of a video. The id is set back at the end for the tests that follow.
		Advertisement.Initialize("");
		TsAdsManager.ShowUnityAd();
		Assert.Equal("OpenURL market://details?id=com.example.ambulancerescue\nOpenURL market://search?q=pub:Bluecrest Games\nAdMob banner hidden\nAdMob banner shown\nUnity Ads video shown\nUnity Ads initialized with \nAdMob interstitial shown\n", Printed());
		Advertisement.Initialize("unity-placeholder");
	}

	[Fact]
	public void LoadMoreFunOpensNothingForAnUnknownAccount()
	{
		TsAdsManager.FirstTimeFlag = false;
		Engine.Load("menu");
		// The cast value 99 is set before the first Step, so the manager has it when it starts.
		Find("AdsManager").GetComponent<TsAdsManager>().GameAccount = (AccountName)99;
		Engine.Step();
		Printed();
		TsAdsManager.LoadMoreFun();
		Assert.DoesNotContain("OpenURL", Printed());
	}

	/// <summary>
	/// Gives the angle in the range -180 to 180, so a z of 345 reads -15.
	/// </summary>
	static float Signed(float angle) => Mathf.DeltaAngle(0, angle);

	[Fact]
	public void IntroDropsAndSwingsTheLogoThenStraightensItAndSlidesTheButtonsIn()
	{
		float low = 0, high = 0;
		// 120 single frames sample the swing, and since low and high start at 0, the logo has to
		// reach both 15 and -15 degrees.
		for (int i = 0; i < 120; i++)
		{
			Engine.Step();
			float z = Signed(Find("Logo").transform.eulerAngles.z);
			low = System.Math.Min(low, z);
			high = System.Math.Max(high, z);
		}
		Assert.Equal(15, high, 0.1f);
		Assert.Equal(-15, low, 0.1f);
		Engine.Run(1.5f);
		// After the swing the logo rests level at y 0.65, and Play and RateUs have slid to local x
		// 0.
		Assert.Equal(0.65f, Y("Logo"), 0.001f);
		Assert.Equal(0, Signed(Find("Logo").transform.eulerAngles.z), 0.001f);
		Assert.Equal(0, Find("Play").transform.localPosition.x, 0.001f);
		Assert.Equal(0, Find("RateUs").transform.localPosition.x, 0.001f);
	}

	[Fact]
	public void MenuButtonsOpenTheStorePagesAndTheLevelSelection()
	{
		Printed();
		Send("Menu", "btnFun");
		Send("Menu", "btnRateUs");
		Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=Bluecrest%20Games&hl=en\nOpenURL market://details?id=com.example.ambulancerescue\n", Printed());
		Send("Menu", "btnPlay");
		Assert.Equal("levelselection", Engine.scene);
	}

	[Fact]
	public void QuitDialogBlocksTheMenuButtonsUntilNoAndYesQuits()
	{
		// Escape opens the dialog, which sits at y 0 after a second. While it is up, the three
		// buttons print nothing and the scene stays.
		Engine.Step(KeyCode.Escape);
		Engine.Run(1);
		Assert.Equal(0, Y("Dialog"));
		Printed();
		foreach (string button in new[] { "btnFun", "btnRateUs", "btnPlay" })
			Send("Menu", button);
		Assert.Equal("", Printed());
		Assert.Equal("menu", Engine.scene);
		Send("Menu", "btnNo");
		Engine.Run(1);
		// No sends the dialog back to y -15, after which the buttons answer again.
		Assert.Equal(-15, Y("Dialog"));
		Send("Menu", "btnRateUs");
		Assert.Contains("OpenURL market://details", Printed());
		Send("Menu", "btnYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BackgroundSoundKeepsItsFirstCopyAcrossSceneLoads()
	{
		GameObject first = Find("BgSound");
		// Renamed so that Find("BgSound") after the reload returns the new copy rather than this
		// one.
		first.name = "first BgSound";
		Engine.Load("levelselection");
		Engine.Step();
		Engine.Load("menu");
		GameObject copy = Find("BgSound");
		Engine.Step();
		Assert.True(first);
		// The implicit bool is false for a destroyed object, so the copy is gone after one frame
		// and the first one remains.
		Assert.False(copy);
	}
}
