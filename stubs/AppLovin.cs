// A plain stand-in for the AppLovin SDK, not AppLovin itself: nothing goes over a network. Its events reach the
// listener object's onAppLovinEventReceived by SendMessage, and a shown interstitial is closed by the viewer at once.
using UnityEngine;

public static class AppLovin
{
    static bool initialized;
    static bool interstitialLoaded;
    static string listener;

    public static void InitializeSdk()
    {
        initialized = true;
        Debug.Log("AppLovin - SDK initialized");
    }

    public static void SetUnityAdListener(string gameObjectToNotify)
    {
        listener = gameObjectToNotify;
    }

    public static void PreloadInterstitial()
    {
        // Loads within the call, so LOADEDINTER arrives before this returns. The SDK loads later.
        interstitialLoaded = initialized;
        Notify(initialized ? "LOADEDINTER" : "LOADINTERFAILED");
    }

    public static void ShowInterstitial()
    {
        if (!interstitialLoaded)
        {
            Debug.Log("AppLovin - no interstitial loaded");
            return;
        }
        interstitialLoaded = false;
        Notify("DISPLAYEDINTER");
        Notify("HIDDENINTER");
    }

    public static void ShowAd(float x, float y)
    {
        Debug.Log("AppLovin - banner shown at " + x + ", " + y);
    }

    public static void HideAd()
    {
        Debug.Log("AppLovin - banner hidden");
    }

    static void Notify(string ev)
    {
        Debug.Log("AppLovin - " + ev);
        GameObject.Find(listener).SendMessage("onAppLovinEventReceived", ev);
    }
}
