// A plain stand-in for Google's AdMob plug-in (GoogleMobileAds.Api), not AdMob itself: nothing goes over a network.
// An ad loads when the app ID given to MobileAds.Initialize and its unit ID are both set; a shown interstitial is
// closed by the viewer at once.
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        static string appId;

        public static void Initialize(string appId)
        {
            MobileAds.appId = appId;
            Debug.Log("AdMob - initialized with " + appId);
        }

        internal static bool Load(string what, string adUnitId)
        {
            // Only checks that both IDs are non-empty, within the call. AdMob loads over the
            // network and finishes later.
            bool loaded = !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(adUnitId);
            Debug.Log(loaded ? "AdMob - " + what + " loaded" : "AdMob - " + what + " failed to load: no app ID or unit ID");
            return loaded;
        }
    }

    public class BannerView
    {
        string adUnitId;
        bool loaded;

        public BannerView(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd()
        {
            loaded = MobileAds.Load("banner", adUnitId);
        }

        public void Show()
        {
            Debug.Log(loaded ? "AdMob - banner shown" : "AdMob - no banner to show");
        }

        public void Hide()
        {
            Debug.Log("AdMob - banner hidden");
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd()
        {
            loaded = MobileAds.Load("interstitial", adUnitId);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Debug.Log("AdMob - interstitial shown, then closed");
        }
    }
}
