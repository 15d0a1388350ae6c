// Plain stand-in for the Google Mobile Ads (AdMob) service: shows no ad, prints a line for each
// load, show and hide.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        internal bool childDirected;

        public class Builder
        {
            bool childDirected;

            public Builder TagForChildDirectedTreatment(bool value)
            {
                childDirected = value;
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest { childDirected = childDirected };
            }
        }

        public override string ToString() => childDirected ? "child-directed request" : "request";
    }

    public class BannerView
    {
        readonly string id;
        readonly AdPosition position;

        /// <summary>
        /// The size argument is ignored in this stub, whereas AdMob's BannerView is laid out at the
        /// given AdSize; LoadAd only prints a line here, while AdMob fetches and shows a banner.
        /// </summary>
        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            id = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob banner " + id + " at " + position + " loaded with " + request);
        }

        public void Show()
        {
            Console.WriteLine("AdMob banner shown");
        }

        public void Hide()
        {
            Console.WriteLine("AdMob banner hidden");
        }
    }

    public class InterstitialAd
    {
        readonly string id;

        public InterstitialAd(string adUnitId)
        {
            id = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob interstitial " + id + " loaded with " + request);
        }

        public void Show()
        {
            Console.WriteLine("AdMob interstitial shown");
        }
    }
}
