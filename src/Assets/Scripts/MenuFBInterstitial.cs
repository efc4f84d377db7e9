using AudienceNetwork;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Main-menu Facebook interstitial. It is shown as soon as it loads, with no separate show call.
/// </summary>
public class MenuFBInterstitial : MonoBehaviour
{
    public static MenuFBInterstitial instance;
	private InterstitialAd interstitialAd;

	private bool isLoaded;
	// Use this for initialization

    void Awake()
    {
        instance = this;
        //test device Id
        AdSettings.AddTestDevice("YOUR_TEST_DEVICE_HASH");
    }

	void Start()
	{
        // Runs on every Start and is not gated on enableFB. Each load of the menu requests one ad
        // that shows itself.
        LoadFBInterstitial();   
       
	}

	void OnDestroy()
	{
		
		// Dispose of ad when the scene is destroyed
		if (interstitialAd != null)
		{
			interstitialAd.Dispose();
		}

	}
    public void LoadFBInterstitial()
    {
		Debug.Log("FB - Loading interstitial ad...");

		// Create the interstitial unit with a placement ID (generate your own on the Facebook app settings).
		// Use different ID for each ad placement in your App.

		InterstitialAd interstitialAd = new InterstitialAd(GameCodes.instance.FBMainMenuInterstitial);
		// Set delegates to get notified on changes or when the user interacts with the ad.
		

		this.interstitialAd = interstitialAd;

		interstitialAd.Register(this.gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
		interstitialAd.InterstitialAdDidLoad = delegate() {
			Debug.Log("FB - Interstitial ad loaded.");

            isLoaded = true;
            // Shown directly from the load callback, so isLoaded never stays true.
            interstitialAd.Show();
            isLoaded = false;

        };
		interstitialAd.InterstitialAdDidFailWithError = delegate(string error) {
			Debug.Log("FB - Interstitial ad failed to load with error: " + error);
		};
		interstitialAd.InterstitialAdWillLogImpression = delegate() {
			Debug.Log("FB - Interstitial ad logged impression.");
		};
		interstitialAd.InterstitialAdDidClick = delegate() {
			Debug.Log("FB - Interstitial ad clicked.");
		};

		// Initiate the request to load the ad.
		interstitialAd.LoadAd();
	}




}
