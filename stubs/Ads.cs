// Stand-ins for the ad services: the admob banner plug-in and Unity Ads. No network and no ads:
// they print and count what the game asked for.
using System;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public static class AdPosition
    {
        public const int TOP_CENTER = 2;
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        public int initCount, bannerCount;

        public static Admob Instance() { return instance; }

        public void initAdmob(string bannerID, string fullID) { initCount++; }

        public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
        {
            bannerCount++;
            Console.WriteLine("[admob] banner " + instanceName);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static int showCount;

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady() { return initialized; }

        public static void Show()
        {
            showCount++;
            Console.WriteLine("[ads] interstitial");
        }
    }
}
