// Stand-in for the ad and share library: no ad network here, so the banner's shown or hidden state
// is kept and printed, no interstitial is ever ready, and a share prints its URL.
using System;

namespace EasyMobile
{
    public enum BannerAdPosition { Bottom }

    public sealed class BannerAdSize
    {
        public static readonly BannerAdSize SmartBanner = new BannerAdSize();
    }

    public static class AdManager
    {
        static bool showingBanner;

        public static void ShowBannerAd(BannerAdPosition position, BannerAdSize size)
        {
            if (!showingBanner) Console.WriteLine("ad: banner shown at " + position);
            showingBanner = true;
        }

        public static bool IsShowingBannerAd() => showingBanner;

        public static void HideBannerAd()
        {
            if (showingBanner) Console.WriteLine("ad: banner hidden");
            showingBanner = false;
        }

        public static bool IsInterstitialAdReady() => false;

        public static void ShowInterstitialAd() => Console.WriteLine("ad: no interstitial ready");
    }

    public static class MobileNativeShare
    {
        public static void ShareURL(string url, string title) => Console.WriteLine("share: " + url);
    }
}
