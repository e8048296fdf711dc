// Stand-ins for the Heyzap and Chartboost ad SDKs: no ad network here, each call prints what it was asked.
using System;

namespace Heyzap
{
    public static class HZInterstitialAd { public static void Show() => Console.WriteLine("HZInterstitialAd.Show()"); }
    public static class HZIncentivizedAd { public static void Show() => Console.WriteLine("HZIncentivizedAd.Show()"); }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }
    public static class Chartboost { public static void cacheInterstitial(CBLocation at) => Console.WriteLine("Chartboost.cacheInterstitial " + at); }
}
