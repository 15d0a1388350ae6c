// Plain stand-in for the Chartboost ad service: shows no ad, prints a line for each cache and show.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost interstitial cached at " + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Console.WriteLine("Chartboost interstitial shown at " + location);
        }
    }
}
