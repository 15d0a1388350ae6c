/*
 * Sets up and shows ads from AdMob, Unity Ads and Chartboost, and opens store links. The first
 * Start copies inspector values into static fields, guarded by the static FirstTimeFlag. It then
 * creates the banner, loads an interstitial, initializes Unity Ads and caches a Chartboost
 * interstitial. The static Show, Hide, RateUs and LoadMoreFun methods read those static copies, so
 * they rely on that first Start having run.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour
{

    [Header("Google Ad Id's")]
    public string PSBannerID = string.Empty;
    [Space(8)]
    public string PSInterstitialID = string.Empty;
    [Space(8)]
    public string PSUnityID = string.Empty;
    [Space(20)]
    public string GooglePackage = string.Empty;
    [Header("Apple Ad Id's")]
    [Space(8)]
    public string APBannerID = string.Empty;
    [Space(8)]
    public string APInterstitialID = string.Empty;
    [Space(8)]
    public string APUnityID = string.Empty;
    [Space(8)]
    public string AppleURL = string.Empty;
    [Space(20)]
    public AMPosition BannerPosition;
    [Space(20)]
    public AccountName GameAccount;
    [Space(20)]
    public GameType GameGenre;

    public bool IOSBannerTest;

    /// <summary>
    /// Static copies filled once from the first instance's inspector fields, so the static methods
    /// can use them without an instance.
    /// </summary>
    private static string AMBannerLoc = null;
    private static string AMInterstitialLoc = null;
    private static string AndroidUnityIDLoc = null;
    private static string IOSUnityIDLoc = null;
    private static string AppleUrlLoc = null;
    private static string BannerPosLoc = null;
    private static string GooglePackageLoc = null;
    private static string AccountNameLoc = null;
    private static string GameGenreLoc = null;
    private static bool BannerTestLoc;

    /// <summary>
    /// Set by the first Start; because it is static, it stays true for later instances, which then
    /// skip all setup.
    /// </summary>
    public static bool FirstTimeFlag = false;

    public static BannerView banner;
    public static InterstitialAd interstitial;

    private void Start()
    {
        if (FirstTimeFlag == false)
        {
            FirstTimeFlag = true;

            // Enums are stored as their names, and the banner position, ad request and account
            // checks compare against those strings.
            BannerPosLoc = BannerPosition.ToString();
            AccountNameLoc = GameAccount.ToString();
            GameGenreLoc = GameGenre.ToString();

            AMBannerLoc = PSBannerID;
            AMInterstitialLoc = PSInterstitialID;
            AndroidUnityIDLoc = PSUnityID;
            GooglePackageLoc = GooglePackage;
            InitializeAdmobBanner();
            InitializeAdmobInterstitial();
            InitializeUnityAds();
            InitializeChartboost();
        }
    }

    private static void InitializeAdmobBanner()
    {
        // Any value other than Top gives a bottom banner.
        if (BannerPosLoc.Equals("Top"))
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
        }
        else
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
        }

        banner.LoadAd(createAdRequest());
        banner.Show();

    }

    public static void InitializeAdmobInterstitial()
    {
        // Each call replaces the static interstitial with a new one and starts loading it;
        // MainMenuEfftecs calls this again when GameManager reports firstTime.
        interstitial = new InterstitialAd(AMInterstitialLoc);
        interstitial.LoadAd(createAdRequest());

    }

    public static void ShowAdmobInterstitial()
    {
        // Needs InitializeAdmobInterstitial to have run first, otherwise interstitial is null.
        interstitial.Show();
    }

    private static AdRequest createAdRequest()
    {
        // Game2D requests are tagged for child-directed treatment; Game3D and every other genre
        // get a plain request.
        if (GameGenreLoc.Equals("Game2D"))
        {
            return new AdRequest.Builder().TagForChildDirectedTreatment(true)
                .Build();
        }
        else if (GameGenreLoc.Equals("Game3D"))
        {
            return new AdRequest.Builder()
                .Build();
        }
        else
        {
            return new AdRequest.Builder()
              .Build();
        }

    }

    public static void VisibleAdmob()
    {
        banner.Show();
    }

    public static void HideAdmob()
    {
        banner.Hide();
    }

    public void InitializeUnityAds()
    {
        // Initializes with the Android Unity ID only, and only where Unity Ads reports support.
        if (UnityEngine.Advertisements.Advertisement.isSupported)
        {
            UnityEngine.Advertisements.Advertisement.Initialize(AndroidUnityIDLoc);
        }
    }

    public static void ShowUnityAd()
    {
        // Falls back to the AdMob interstitial when no Unity ad is ready.
        if (UnityEngine.Advertisements.Advertisement.IsReady())
            UnityEngine.Advertisements.Advertisement.Show();
        else
        {
            ShowAdmobInterstitial();
        }
    }

    private void InitializeChartboost()
    {
        // Caches a Chartboost interstitial at the default location so that ShowChartboost can show
        // it.
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public static void ShowChartboost()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public static void RateUs()
    {
        // Both store-link methods do nothing while GameManager reports the exit dialog as enabled.
        if (GameManager.Instance.b_ExitDialogEnable == false)
        {
            // Opens the store page for the package name copied from GooglePackage in Start.
            Application.OpenURL("market://details?id=" + GooglePackageLoc);
        }

    }

    public static void LoadMoreFun()
    {
        if (GameManager.Instance.b_ExitDialogEnable == false)
        {
            // Each known account name opens a store search for its publisher; an unmatched name
            // opens nothing.
            if (AccountNameLoc.Equals("JalvaNex"))
            {
                Application.OpenURL("market://search?q=pub:Pebble Play Works");
            }
            else if (AccountNameLoc.Equals("DorralorStudio"))
            {
                Application.OpenURL("market://search?q=pub:Brightmoor Apps");
            }
            else if (AccountNameLoc.Equals("BrameFen"))
            {
                Application.OpenURL("market://search?q=pub:Clearwater Labs");
            }
            else if (AccountNameLoc.Equals("TalriZa"))
            {
                Application.OpenURL("market://search?q=pub:Harbor Kite Apps");
            }
            else if (AccountNameLoc.Equals("BrataLio"))
            {
                Application.OpenURL("market://search?q=pub:Bluecrest Games");
            }
            else if (AccountNameLoc.Equals("SelvaLin"))
            {
                Application.OpenURL("market://search?q=pub:Quietfield Software");
            }
            else if (AccountNameLoc.Equals("RenbeBex"))
            {
                Application.OpenURL("market://search?q=pub:Ravelbyte");
            }
        }

    }
}
