// A plain stand-in for Facebook's Audience Network SDK, not the SDK itself: nothing goes over a network. An ad
// with a placement ID loads, one without fails to load; a shown interstitial is closed by the viewer at once.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize
    {
        BANNER_HEIGHT_50
    }

    public static class AdSettings
    {
        /// <summary>
        /// Only logs here; the SDK records the hash so that device is served test ads.
        /// </summary>
        public static void AddTestDevice(string deviceIDHash)
        {
            Debug.Log("Audience Network - test device " + deviceIDHash);
        }
    }

    public class Ad
    {
        protected string placementId;
        bool disposed;

        public void Register(GameObject gameObject)
        {
        }

        public void Dispose()
        {
            disposed = true;
            Debug.Log("Audience Network - " + placementId + " disposed");
        }

        // As the SDK's ads do, false once disposed.
        public static implicit operator bool(Ad ad)
        {
            return (object)ad != null && !ad.disposed;
        }

        /// <summary>
        /// Calls back at once, inside LoadAd, where the SDK answers later, once its request
        /// returns.
        /// </summary>
        protected void Load(Action didLoad, Action<string> didFailWithError)
        {
            if (string.IsNullOrEmpty(placementId))
            {
                didFailWithError("no placement ID");
            }
            else
            {
                didLoad();
            }
        }

        protected void Shown(string what, Action willLogImpression)
        {
            Debug.Log("Audience Network - " + what + " " + placementId + " shown");
            if (willLogImpression != null)
            {
                willLogImpression();
            }
        }
    }

    public class AdView : Ad
    {
        public Action AdViewDidLoad;
        public Action<string> AdViewDidFailWithError;
        public Action AdViewWillLogImpression;
        public Action AdViewDidClick;

        /// <summary>
        /// The size is ignored here; the SDK uses it for the banner's height.
        /// </summary>
        public AdView(string placementId, AdSize size)
        {
            this.placementId = placementId;
        }

        public void LoadAd()
        {
            Load(AdViewDidLoad, AdViewDidFailWithError);
        }

        public bool Show(double y)
        {
            Shown("banner at y " + y, AdViewWillLogImpression);
            return true;
        }
    }

    public class InterstitialAd : Ad
    {
        public Action InterstitialAdDidLoad;
        public Action<string> InterstitialAdDidFailWithError;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;

        public InterstitialAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void LoadAd()
        {
            Load(InterstitialAdDidLoad, InterstitialAdDidFailWithError);
        }

        public bool Show()
        {
            Shown("interstitial", InterstitialAdWillLogImpression);
            Debug.Log("Audience Network - interstitial " + placementId + " closed");
            return true;
        }
    }
}

namespace AudienceNetwork.Utility
{
    public static class AdUtility
    {
        // The stand-in screen's height.
        public static double height()
        {
            return 1920;
        }
    }
}
