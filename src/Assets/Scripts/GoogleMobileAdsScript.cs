/*
 * Keeps one AdMob helper alive across scenes and wraps its banner and interstitial. Awake makes
 * the first instance the static advertise and keeps it on scene loads, destroying any later copy's
 * object. Start initializes AdMob with GameCodes.instance's app ID, so GameCodes.instance must
 * exist by then. Showing a loaded interstitial at once requests the next one, and the banner is
 * created and loaded on the first ShowBanner, then reused.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsScript : MonoBehaviour
{
    public static GoogleMobileAdsScript advertise;
    private BannerView bannerView;
    private InterstitialAd interstitial;

    void Awake()
    {
        if (advertise == null)
        {
            DontDestroyOnLoad(this.gameObject);
            advertise = this;
        }
        else if (advertise != this)
        {
            Destroy(this.gameObject);
        }
    }

    void Start()
    {
        MobileAds.Initialize(GameCodes.instance.AdmobAppID);
    }

    public void RequestInterstitial()
    {
        Debug.Log("Admob - Requesting interstitial");
        interstitial = new InterstitialAd(GameCodes.instance.AdmobInGameInterstitial);
        interstitial.LoadAd();
    }

    public void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
            RequestInterstitial();
        }
        else
        {
            Debug.Log("Admob - Interstitial is not ready yet");
        }
    }

    public void ShowBanner()
    {
        if (bannerView == null)
        {
            bannerView = new BannerView(GameCodes.instance.AdmobInGameBanner);
            bannerView.LoadAd();
        }
        bannerView.Show();
    }

    public void HideBanner()
    {
        if (bannerView != null)
        {
            bannerView.Hide();
        }
    }
}
