using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void AdsManagerStartsTheAdServicesOnceAndOpensTheStorePages()
	{
		TsAdsManager.FirstTimeFlag = false;
		Engine.Load("menu");
		Engine.Step();
		Assert.Contains("AdMob banner banner-placeholder at Top loaded with child-directed request\nAdMob banner shown\nAdMob interstitial interstitial-placeholder loaded with child-directed request\nUnity Ads initialized with unity-placeholder\nChartboost interstitial cached at Default", Printed());

		TsAdsManager.RateUs();
		TsAdsManager.LoadMoreFun();
		TsAdsManager.HideAdmob();
		TsAdsManager.VisibleAdmob();
		TsAdsManager.ShowUnityAd();
		Advertisement.Initialize("");
		TsAdsManager.ShowUnityAd();
		Assert.Equal("OpenURL market://details?id=com.example.ambulancerescue\nOpenURL market://search?q=pub:Bluecrest Games\nAdMob banner hidden\nAdMob banner shown\nUnity Ads video shown\nUnity Ads initialized with \nAdMob interstitial shown\n", Printed());
		Advertisement.Initialize("unity-placeholder");
	}
}
