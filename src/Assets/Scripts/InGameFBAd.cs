using AudienceNetwork;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Facebook banner and in-game interstitial for the current scene. When Facebook fails, it falls
/// back through GameCodes.
/// </summary>
public class InGameFBAd : MonoBehaviour
{
    public static InGameFBAd instance;
    private AdView adView;
    private InterstitialAd interstitialAd;

    private bool isLoaded;
    // Use this for initialization

    void Awake()
    {
        // Each new instance replaces the static reference. It is not kept across scenes.
        instance = this;
        //test device Id
        AdSettings.AddTestDevice("YOUR_TEST_DEVICE_HASH");
    }

    void Start()
    {
        // GameCodes.instance must already exist here.
        if (GameCodes.instance.enableFB)
        {
            LoadFBInterstitial();
        }
           
       
    }

    void OnDestroy()
    {
        // Dispose of ad when the scene is destroyed
        if (adView) adView.Dispose();
        if (interstitialAd) interstitialAd.Dispose();

        Debug.Log("FB - InterstitialAdTest was destroyed!");
        Debug.Log("FB - AdViewTest was destroyed!");
    }

    public void LoadFBBanner()
    {
        Debug.Log("FB - Loading banner ad...");

        // Create a banner's ad view with a unique placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your App.

        AdView adView = new AdView(GameCodes.instance.FBInGameBanner, AdSize.BANNER_HEIGHT_50);
        // Set delegates to get notified on changes or when the user interacts with the ad.
        this.adView = adView;
        // Initiate a request to load an ad.
        adView.Register(this.gameObject);
        // Handlers are set before LoadAd so they are in place when the request completes.
        adView.AdViewDidLoad = delegate ()
        {
            Debug.Log("FB - Ad view loaded.");
            // The banner appears only after it has loaded.
            adView.Show(AudienceNetwork.Utility.AdUtility.height());
        };
        adView.AdViewDidFailWithError = delegate (string error)
        {
            Debug.Log("FB - Ad view failed to load with error: " + error);
            // On failure, the AppLovin banner is used if enabled.
            FailoverBanner();
        };
        adView.AdViewWillLogImpression = delegate ()
        {
            Debug.Log("FB - Ad view logged impression.");
        };
        adView.AdViewDidClick = delegate ()
        {
            Debug.Log("FB - Ad view clicked.");
        };
        adView.LoadAd();
    }

    public void LoadFBInterstitial()
    {
        Debug.Log("FB - Loading interstitial ad...");

        // Create the interstitial unit with a placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your App.

        InterstitialAd interstitialAd = new InterstitialAd(GameCodes.instance.FBInGameInterstitial);
        // Set delegates to get notified on changes or when the user interacts with the ad.

        this.interstitialAd = interstitialAd;

        interstitialAd.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAd.InterstitialAdDidLoad = delegate ()
        {
            Debug.Log("FB - Interstitial ad loaded.");
           

            // Only this callback sets isLoaded, which gates ShowFBInterstitial.
            isLoaded = true;

        };
        interstitialAd.InterstitialAdDidFailWithError = delegate (string error)
        {
            Debug.Log("FB - Interstitial ad failed to load with error: " + error);
        };
        interstitialAd.InterstitialAdWillLogImpression = delegate ()
        {
            Debug.Log("FB - Interstitial ad logged impression.");
        };
        interstitialAd.InterstitialAdDidClick = delegate ()
        {
            Debug.Log("FB - Interstitial ad clicked.");
        };

        // Initiate the request to load the ad.
        interstitialAd.LoadAd();
    }

    public void ShowFBInterstitial()
    {
        if (isLoaded)
        {
            interstitialAd.Show();
            // Cleared and reloaded at once, so the next call waits for a fresh ad instead of
            // reusing the one just shown.
            isLoaded = false;
            Debug.Log("FB - Showing Interstitial");
            LoadFBInterstitial();
        }
        else
        {
            Debug.Log("FB - Ad not loaded.show chartbooost");
            // No Facebook ad is ready, so Chartboost is tried first, then AppLovin.
            FailOverAd();
        }
    }

    void FailOverAd()
    {
        // Checked for null because the fallback may run when no GameCodes exists.
        if (GameCodes.instance != null)
        {
            if (GameCodes.instance.enableCB)
            {
                Debug.Log("GM - CB Enable show it");
                GameCodes.instance.ShowCBInterstitial();

            }
            else
            if (GameCodes.instance.enableApplovin)
            {
                Debug.Log("GM - AL Enable show it");
                GameCodes.instance.ShowApplovinInterstitial();

            }
        }
      
    }

    void FailoverBanner()
    {
        if (GameCodes.instance != null && GameCodes.instance.enableApplovin)
        {
            Debug.Log("GM - AL inGame Banner Enable show it");
            GameCodes.instance.ShowApplovinBanner();
        }
    }


}
