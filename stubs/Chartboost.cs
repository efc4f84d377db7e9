// A plain stand-in for the Chartboost SDK, not Chartboost itself: nothing goes over a network. It initializes
// when the app ID and signature are both set, and a cached interstitial, once shown, is closed by the viewer at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public enum CBLocation
    {
        Default
    }

    public enum CBMediation
    {
        AdMob
    }

    public enum CBImpressionError
    {
        SessionNotStarted,
        NoAdFound
    }

    public static class Chartboost
    {
        public static event Action<bool> didInitialize;
        public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
        public static event Action<CBLocation> didDismissInterstitial;
        public static event Action<CBLocation> didCloseInterstitial;
        public static event Action<CBLocation> didClickInterstitial;
        public static event Action<CBLocation> didCacheInterstitial;
        public static event Func<CBLocation, bool> shouldDisplayInterstitial;
        public static event Action<CBLocation> didDisplayInterstitial;

        static bool initialized;
        static bool autoCache;
        static List<CBLocation> cached = new List<CBLocation>();

        /// <summary>
        /// Only logs here; the SDK's Create adds its own Chartboost object to the scene.
        /// </summary>
        public static void Create()
        {
            Debug.Log("Chartboost - created");
        }

        public static void setAutoCacheAds(bool autoCacheAds)
        {
            autoCache = autoCacheAds;
        }

        public static void setMediation(CBMediation mediator, string version)
        {
            Debug.Log("Chartboost - mediation " + mediator + " " + version);
        }

        public static bool isInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// Here didInitialize and the first auto-cache fire inside this call; the SDK reports them
        /// later, after it has reached its servers.
        /// </summary>
        public static void CreateWithAppId(string appId, string appSignature)
        {
            initialized = !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appSignature);
            cached.Clear();
            Debug.Log("Chartboost - initialized: " + initialized);
            if (didInitialize != null)
            {
                didInitialize(initialized);
            }
            if (initialized && autoCache)
            {
                cacheInterstitial(CBLocation.Default);
            }
        }

        /// <summary>
        /// Caches at once and fires didCacheInterstitial before returning, where the SDK does so
        /// only when a download finishes.
        /// </summary>
        public static void cacheInterstitial(CBLocation location)
        {
            if (!initialized)
            {
                FailToLoad(location, CBImpressionError.SessionNotStarted);
                return;
            }
            cached.Add(location);
            Debug.Log("Chartboost - interstitial cached at " + location);
            if (didCacheInterstitial != null)
            {
                didCacheInterstitial(location);
            }
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!cached.Contains(location))
            {
                FailToLoad(location, CBImpressionError.NoAdFound);
                return;
            }
            if (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location))
            {
                return;
            }
            cached.Remove(location);
            Debug.Log("Chartboost - interstitial shown at " + location);
            if (didDisplayInterstitial != null)
            {
                didDisplayInterstitial(location);
            }
            if (didDismissInterstitial != null)
            {
                didDismissInterstitial(location);
            }
            if (didCloseInterstitial != null)
            {
                didCloseInterstitial(location);
            }
        }

        static void FailToLoad(CBLocation location, CBImpressionError error)
        {
            Debug.Log("Chartboost - interstitial failed to load at " + location + ": " + error);
            if (didFailToLoadInterstitial != null)
            {
                didFailToLoadInterstitial(location, error);
            }
        }
    }
}
