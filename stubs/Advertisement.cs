// Plain stand-in for the Unity Ads service: shows no ad, prints a line for each show.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string gameId;

        public static bool isSupported => true;

        public static void Initialize(string appId)
        {
            gameId = appId;
            Console.WriteLine("Unity Ads initialized with " + appId);
        }

        // A video is ready once initialized with an id.
        public static bool IsReady()
        {
            return !string.IsNullOrEmpty(gameId);
        }

        public static void Show()
        {
            Console.WriteLine("Unity Ads video shown");
        }
    }
}
