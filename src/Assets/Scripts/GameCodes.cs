/*
 * Holds ad-network settings in one persistent singleton and routes interstitial and banner
 * requests to Google Mobile Ads, Facebook Audience Network, Chartboost or AppLovin. Awake keeps
 * the first instance across scene loads, and Start preloads full-screen ads from every enabled
 * network. ShowFullScreenAd, ShowBanners and HideBanners each try only the first enabled network
 * in a fixed order, with AdMob first and AppLovin last, so a higher flag shadows the lower ones.
 * Chartboost callbacks are attached in OnEnable and removed in OnDisable. A failed Chartboost load
 * falls back to AppLovin, and a closed Chartboost ad triggers re-caching.
 */
using UnityEngine.UI;
using UnityEngine;
using ChartboostSDK;

public class GameCodes : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and read by InGameFBAd, MenuFBInterstitial, Ads and NativeShare; it
    /// is null until that Awake runs, so those callers need this object loaded before them.
    /// </summary>
    public static GameCodes instance;

    //Admob
    [Header("ADMobSection")]
    public bool enableAdmob = true;
    public string AdmobAppID = "YOUR_ADMOB_APP_ID";
    public string AdmobInGameBanner = "YOUR_ADMOB_BANNER_UNIT_ID";
    public string AdmobInGameInterstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";


    //Facebook
    [Header("FacebookSection")]
    public bool enableFB = true;
    /// <summary>
    /// Placement IDs read when Facebook ads are built: MenuFBInterstitial uses the menu one, and
    /// InGameFBAd uses the in-game banner and interstitial ones.
    /// </summary>
    public string FBMainMenuInterstitial = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";
    public string FBInGameBanner = "YOUR_FB_BANNER_PLACEMENT_ID";
    public string FBInGameInterstitial = "YOUR_FB_INTERSTITIAL_PLACEMENT_ID";

    //ChartBoost
    [Header("Chartboost")]
    public bool enableCB = true;
    /// <summary>
    /// Passed together to Chartboost.CreateWithAppId in LoadChartBoost.
    /// </summary>
    public string AppID = "YOUR_CHARTBOOST_APP_ID";
    public string AppSignature = "YOUR_CHARTBOOST_APP_SIGNATURE";

    //Applovin
    [Header("Applovin")]
    public bool enableApplovin = true;

    //Sharing
    [Header("Sharing")]
    public string RateUrls = "market://details?id=com.evvovex.island";
    /// <summary>
    /// Read by NativeShare.ShareScreenshotWithText and sent as the shared text.
    /// </summary>
    public string Sharelink = "https://play.google.com/store/apps/details?id=com.evvovex.island";


    private void Awake()
    {
        // The first instance survives scene changes; a copy placed in a later scene destroys its
        // own GameObject, so its Inspector settings never take effect.
        if (instance == null)
        {

            DontDestroyOnLoad(this.gameObject);
            instance = this;

        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        // Starts loading full-screen ads up front so the Show methods have something to display
        // later.
        RequestFullScreen();
    }


    //Chartboost Code

    public void LoadChartBoost()
    {
        Chartboost.Create();
        // With auto-caching on, Chartboost fetches a new interstitial after one is shown;
        // didCloseInterstitial also caches explicitly.
        Chartboost.setAutoCacheAds(true);
        Chartboost.setMediation(CBMediation.AdMob, "1.0");
        Debug.Log("Is Initialized: " + Chartboost.isInitialized());
        Chartboost.CreateWithAppId(AppID, AppSignature);
    }

    void OnEnable()
    {

        // Unity calls OnEnable before Start, so these handlers are attached before
        // RequestFullScreen starts Chartboost.
        if (enableCB)
        {
            SetupDelegates();
        }
        else
        {
            Debug.Log("CB is disable");
        }
    }

    void SetupDelegates()
    {
        Chartboost.didInitialize += didInitialize;
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;
        Chartboost.didClickInterstitial += didClickInterstitial;
        Chartboost.didCacheInterstitial += didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;
    }
    void OnDisable()
    {
        // Checks the same flag as OnEnable, so removal mirrors what was added as long as enableCB
        // has not changed in between.
        if (enableCB)
        {
            Chartboost.didInitialize -= didInitialize;
            Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
            Chartboost.didDismissInterstitial -= didDismissInterstitial;
            Chartboost.didCloseInterstitial -= didCloseInterstitial;
            Chartboost.didClickInterstitial -= didClickInterstitial;
            Chartboost.didCacheInterstitial -= didCacheInterstitial;
            Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
            Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
        }
        else
        {
            Debug.Log("CB is disable");
        }
    }

    void didInitialize(bool status)
    {
        Debug.Log(string.Format("didInitialize: {0}", status));
    }

    /// <summary>
    /// On a Chartboost load failure, the AppLovin interstitial is shown instead when enableApplovin
    /// is set.
    /// </summary>
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
        if (enableApplovin)
        {
            Debug.Log("GM - AL Enable show it");
            ShowApplovinInterstitial();

        }

    }

    void didDismissInterstitial(CBLocation location)
    {
        Debug.Log("didDismissInterstitial: " + location);

    }

    void didCloseInterstitial(CBLocation location)
    {
        Debug.Log("didCloseInterstitial: " + location);
        // Re-caches the default location so the next ShowCBInterstitial has an ad ready.
        CacheCBInterstitial();
    }

    void didClickInterstitial(CBLocation location)
    {
        Debug.Log("didClickInterstitial: " + location);
    }

    void didCacheInterstitial(CBLocation location)
    {
        Debug.Log("didCacheInterstitial: " + location);

    }

    /// <summary>
    /// Returning true lets Chartboost display every interstitial it is asked to show.
    /// </summary>
    bool shouldDisplayInterstitial(CBLocation location)
    {
        Debug.Log("shouldDisplayInterstitial @" + location + " : " + true);

        return true;
    }

    void didDisplayInterstitial(CBLocation location)
    {
        Debug.Log("didDisplayInterstitial: " + location);
    }

    void CacheCBInterstitial()
    {
        Debug.Log("CacheCBInterstitial");
        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public void ShowCBInterstitial()
    {
        Chartboost.showInterstitial(CBLocation.Default);

    }

    //Applovin Code

    void LoadApplovin()
    {
        AppLovin.InitializeSdk();
        // AppLovin reports events to this GameObject by its name, where they reach
        // onAppLovinEventReceived, so renaming the object at runtime would break that link.
        AppLovin.SetUnityAdListener(gameObject.name);
        AppLovin.PreloadInterstitial();

    }

    /// <summary>
    /// The first three events are matched by substring and the last by exact string. After an
    /// interstitial is hidden, the next one is preloaded so ShowApplovinInterstitial has one ready.
    /// </summary>
    void onAppLovinEventReceived(string ev)
    {

        if (ev.Contains("DISPLAYEDINTER"))
        {
            Debug.Log("AL - An ad was shown.  Pause the game");


        }
        else if (ev.Contains("HIDDENINTER"))
        {
            AppLovin.PreloadInterstitial();
            Debug.Log("AL - Ad ad was closed.  Resume the game.");

        }
        else if (ev.Contains("LOADEDINTER"))
        {
            Debug.Log("AL - An interstitial ad was successfully loaded.");


        }
        else if (ev.Equals("LOADINTERFAILED"))
        {
            Debug.Log("AL - An interstitial ad failed to load.");


        }
    }



    public void ShowApplovinInterstitial()
    {
        Debug.Log("AL - ShowApplovinInterstitial");
        AppLovin.ShowInterstitial();
    }

    public void ShowApplovinBanner()
    {
        Debug.Log("AL - ShowApplovinBanner");
        AppLovin.ShowAd(-10000, -50000);
    }

    /// <summary>
    /// Unlike the Show methods, this loads every enabled network rather than just the first, so the
    /// fallbacks have ads preloaded. Facebook is not loaded here; InGameFBAd loads its own
    /// interstitial in Start.
    /// </summary>
    public void RequestFullScreen()
    {
        if (enableAdmob)
        {
            GoogleMobileAdsScript.advertise.RequestInterstitial();
        }
        if (enableCB)
        {
            LoadChartBoost();
        }
        if (enableApplovin)
        {
            LoadApplovin();
        }
    }

    /// <summary>
    /// Only one network is tried here. For example, with enableAdmob false, enableFB true and
    /// enableCB true, the call goes to Facebook, and Chartboost is reached only through
    /// InGameFBAd's own fallback when its ad isn't loaded. If InGameFBAd.instance is null in that
    /// case, nothing is shown.
    /// </summary>
    public void ShowFullScreenAd()
    {
        Debug.Log("GM - ShowFullScreenAd");
        if (enableAdmob)
        {
            Debug.Log("GM - Admob Enable show it");
            GoogleMobileAdsScript.advertise.ShowInterstitial();
        }
        else
        if (enableFB)
        {
            if (InGameFBAd.instance != null)
            {
                Debug.Log("GM - FB Enable show it");
                InGameFBAd.instance.ShowFBInterstitial();
            }


        }
        else
        if (enableCB)
        {
            Debug.Log("GM - CB Enable show it");
            ShowCBInterstitial();

        }
        else
        if (enableApplovin)
        {
            Debug.Log("GM - AL Enable show it");
            ShowApplovinInterstitial();

        }

    }

    /// <summary>
    /// There is no Chartboost banner, so the order is AdMob, Facebook, AppLovin; a failed Facebook
    /// banner falls back to the AppLovin banner inside InGameFBAd.
    /// </summary>
    public void ShowBanners()
    {
        if (enableAdmob)
        {
            Debug.Log("GM - Admob Banner Enable show it");
            GoogleMobileAdsScript.advertise.ShowBanner();

        }
        else
        if (enableFB)
        {
            if (InGameFBAd.instance != null)
            {
                Debug.Log("GM - FB Banner Enable show it");
                InGameFBAd.instance.LoadFBBanner();
            }


        }
        else
        if (enableApplovin)
        {
            Debug.Log("GM - AL Banner Enable show it");
            ShowApplovinBanner();

        }


    }

    public void HideBanners()
    {
        if (enableAdmob)
        {
            Debug.Log("GM - Admob Banner Enable hide it");
            GoogleMobileAdsScript.advertise.HideBanner();

        }
        else if (enableFB)
        {
            Debug.Log("GM - FB Banner Enable hide it");

        }
        else if (enableApplovin)
        {
            Debug.Log("GM - AL Banner Enable Hide it");
            AppLovin.HideAd();

        }
    }
}
