/*
 * Drives the game through the stub engine and checks scene flow, music, ads, analytics and sharing
 * by their state and by the lines Debug.Log recorded. The engine's state lives in static fields
 * shared by every test, so parallel runs are switched off and each test starts from a wiped world
 * with Program's scenes registered again. Load queues a scene and runs one frame to build it,
 * Settle runs frames until nothing is pending, and Click and Press send a message or set a key and
 * then settle. AssertLogged checks that lines appear in the given order, not that they are
 * adjacent.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh world with the example's scenes, as the game's start builds them.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one; Clear destroys kept
    /// objects too, so a kept singleton's static field compares equal to null and the next copy can
    /// claim it.
    /// </summary>
    public GameTests()
    {
        Application.Clear();
        Program.RegisterScenes();
    }

    static void Load(string scene)
    {
        Application.LoadLevel(scene);
        // The queued load runs at the end of this frame, so the scene's objects exist with Awake
        // and OnEnable done, while their Start waits for the next frame.
        Application.RunFrame();
    }

    static void Settle()
    {
        // Never returns while a coroutine keeps running.
        while (Application.RunFrame())
        {
        }
    }

    // Leaves LoadingScene, with GameCodes as set, through HomeScene into a started GameScene.
    static void StartGameScene()
    {
        // Settling first lets LoadingScene run until it has opened HomeScene and gone idle.
        Settle();
        Load("GameScene");
        Settle();
    }

    static void Click(string objectName, string method)
    {
        // Throws a NullReferenceException if no object has that name.
        GameObject.Find(objectName).SendMessage(method);
        Settle();
    }

    static void Press(KeyCode key)
    {
        // The key is seen by the first frame's Update and cleared at that frame's end, so it
        // counts as one press.
        Input.keyDown = key;
        Settle();
    }

    static void AssertLogged(params string[] lines)
    {
        int at = 0;
        foreach (string line in lines)
        {
            // The search starts just past the previous match; a miss gives -1 + 1 = 0 and fails.
            // With "a" logged at index 3 and "b" at 7, at becomes 4, then 8.
            at = Debug.logged.IndexOf(line, at) + 1;
            Assert.True(at > 0, "not logged in order: " + line);
        }
    }

    [Fact]
    public void LoadingFillsTheBarOver120FramesThenOpensHome()
    {
        Load("LoadingScene");
        Image loadbar = GameObject.Find("LoadBar").GetComponent<Image>();
        for (int frame = 0; frame < 120; frame++)
        {
            Application.RunFrame();
        }
        // A range rather than equality, since a fill built from float steps need not land exactly
        // on 1.
        Assert.InRange(loadbar.fillAmount, 0.9999f, 1.0001f);
        Assert.Null(GameObject.Find("Home"));
        // This frame handles the queued HomeScene load, destroying LoadBar because it was not
        // kept.
        Application.RunFrame();
        Assert.NotNull(GameObject.Find("Home"));
        Assert.Null(GameObject.Find("LoadBar"));
    }

    [Fact]
    public void HomeShowsItsTextsPlaysMenuMusicAndRunsTheQuitDialog()
    {
        Load("LoadingScene");
        Settle();
        Home home = GameObject.Find("Home").GetComponent<Home>();
        Assert.Equal("Match 3", home.Titletext.text);
        Assert.Equal("Are you sure, you want to quite?", home.MessageText.text);
        Assert.Equal("BG_menu", MusicController.Music.source.clip.name);
        Assert.True(MusicController.Music.source.isPlaying);

        // The first Escape opens the popup; the second finds it open, leaves it so and logs that
        // the dialog is showing.
        Press(KeyCode.Escape);
        Assert.True(home.PopupAlert.activeSelf);
        Press(KeyCode.Escape);
        Assert.True(home.PopupAlert.activeSelf);
        Assert.Contains("MD - Dialog is showing", Debug.logged);
        Click("Home", "ClosePopup");
        Assert.False(home.PopupAlert.activeSelf);
        Assert.False(Application.quit);
        Click("Home", "ExitOK");
        Assert.True(Application.quit);
    }

    [Fact]
    public void GameSceneStartPlaysGameMusicSetsTheRequestAndShowsTheBanner()
    {
        Load("LoadingScene");
        StartGameScene();
        Assert.Equal("BG_play", MusicController.Music.source.clip.name);
        Assert.True(Timer.timer.isreq);
        AssertLogged("GM - Admob Banner Enable show it", "AdMob - banner loaded", "AdMob - banner shown");
    }

    [Fact]
    public void GameCodesAndAnalyticsAreKeptAndTheirSecondCopiesDestroyed()
    {
        Load("LoadingScene");
        Settle();
        GameCodes codes = GameCodes.instance;
        AdmobGA analytics = AdmobGA.load;
        Load("GameScene");
        Settle();
        Load("LoadingScene");
        Settle();
        // These comparisons use the engine's operator, so they also fail if the objects had been
        // destroyed.
        Assert.True(GameCodes.instance != null && AdmobGA.load != null);
        Assert.Same(codes, GameCodes.instance);
        Assert.Same(analytics, AdmobGA.load);
        // The second LoadingScene's copies are destroyed in Awake, and RunFrame skips Start for
        // destroyed components, so each session and creation happens once.
        Assert.Single(Debug.logged, "GA - session started");
        Assert.Single(Debug.logged, "Chartboost - created");
    }

    /// <summary>
    /// Each row gives the AdMob, Audience Network and Chartboost flags, the in-game Audience
    /// Network placement and the Chartboost app ID, then the lines expected in order. In the third
    /// row the empty placement fails to load and the empty app ID leaves Chartboost with NoAdFound,
    /// so the expected log falls through to AppLovin.
    /// </summary>
    [Theory]
    [InlineData(true, true, true, "ingame", "cb", "GM - Admob Enable show it", "AdMob - interstitial shown, then closed", "Admob - Requesting interstitial", "AdMob - interstitial loaded")]
    [InlineData(false, true, true, "ingame", "cb", "GM - FB Enable show it", "Audience Network - interstitial ingame shown", "FB - Showing Interstitial", "FB - Loading interstitial ad...", "FB - Interstitial ad loaded.")]
    [InlineData(false, true, true, "", "", "FB - Ad not loaded.show chartbooost", "Chartboost - interstitial failed to load at Default: NoAdFound", "AppLovin - DISPLAYEDINTER", "AppLovin - HIDDENINTER", "AppLovin - LOADEDINTER")]
    [InlineData(false, true, false, "", "cb", "FB - Ad not loaded.show chartbooost", "GM - AL Enable show it", "AppLovin - DISPLAYEDINTER")]
    [InlineData(false, false, true, "ingame", "cb", "GM - CB Enable show it", "Chartboost - interstitial shown at Default", "didCloseInterstitial: Default", "CacheCBInterstitial", "Chartboost - interstitial cached at Default")]
    [InlineData(false, false, false, "ingame", "cb", "GM - AL Enable show it", "AppLovin - DISPLAYEDINTER", "AppLovin - HIDDENINTER", "AppLovin - LOADEDINTER")]
    public void ShowFullScreenAdFallsOverFromNetworkToNetwork(bool admob, bool fb, bool cb, string fbPlacement, string cbAppId, params string[] expected)
    {
        Load("LoadingScene");
        // Set after Load's single frame, before any of the scene's Start methods have run.
        GameCodes.instance.enableAdmob = admob;
        GameCodes.instance.enableFB = fb;
        GameCodes.instance.enableCB = cb;
        GameCodes.instance.FBInGameInterstitial = fbPlacement;
        GameCodes.instance.AppID = cbAppId;
        StartGameScene();
        // Cleared so that AssertLogged sees only what this click logs.
        Debug.logged.Clear();
        Click("GameCodes", "ShowFullScreenAd");
        AssertLogged(expected);
    }

    /// <summary>
    /// Each row gives the AdMob and Audience Network flags and the Audience Network banner
    /// placement, then the line for the shown banner and the line for hiding it.
    /// </summary>
    [Theory]
    [InlineData(true, true, "banner", "AdMob - banner shown", "AdMob - banner hidden")]
    [InlineData(false, true, "banner", "Audience Network - banner at y 1920 banner shown", "GM - FB Banner Enable hide it")]
    [InlineData(false, true, "", "AppLovin - banner shown at -10000, -50000", "GM - FB Banner Enable hide it")]
    [InlineData(false, false, "banner", "AppLovin - banner shown at -10000, -50000", "AppLovin - banner hidden")]
    public void BannersFallOverAndHide(bool admob, bool fb, string fbBanner, string shown, string hidden)
    {
        Load("LoadingScene");
        GameCodes.instance.enableAdmob = admob;
        GameCodes.instance.enableFB = fb;
        GameCodes.instance.FBInGameBanner = fbBanner;
        StartGameScene();
        Click("GameCodes", "HideBanners");
        AssertLogged(shown, hidden);
    }

    [Fact]
    public void FacebookAdsShowAsTheyLoadAndAreDisposedWithTheirScene()
    {
        Load("LoadingScene");
        GameCodes.instance.enableAdmob = false;
        // Set before Settle, so the menu interstitial is loaded and shown while the game moves on
        // to HomeScene.
        GameCodes.instance.FBMainMenuInterstitial = "menu";
        GameCodes.instance.FBInGameInterstitial = "ingame";
        GameCodes.instance.FBInGameBanner = "banner";
        Settle();
        AssertLogged("FB - Interstitial ad loaded.", "Audience Network - interstitial menu shown");
        Load("GameScene");
        Settle();
        AssertLogged("Audience Network - menu disposed", "Audience Network - banner at y 1920 banner shown");
        Load("HomeScene");
        // Destroy sends OnDisable and OnDestroy at once, so the disposals are logged within Load's
        // single frame, before any settling.
        AssertLogged("Audience Network - banner disposed", "Audience Network - ingame disposed", "FB - InterstitialAdTest was destroyed!");
    }

    [Fact]
    public void SharingStartsAndroidIntents()
    {
        Load("LoadingScene");
        Settle();
        Click("NativeShare", "ShareScreenshotWithText");
        AndroidJavaObject intent = AndroidJavaObject.lastStarted;
        Assert.Equal("ACTION_SEND", intent.fields["action"]);
        Assert.Equal("text/plain", intent.fields["type"]);
        Assert.Equal(GameCodes.instance.Sharelink, intent.fields["EXTRA_TEXT"]);

        // Called directly, since it takes four arguments and SendMessage passes at most one.
        GameObject.Find("NativeShare").GetComponent<NativeShare>().Share("Beat my score", "shot.png", "content://shot.png", "Share game");
        AndroidJavaObject chooser = AndroidJavaObject.lastStarted;
        Assert.Equal("ACTION_CHOOSER", chooser.fields["action"]);
        Assert.Equal("Share game", chooser.fields["EXTRA_TITLE"]);
        // The chooser carries the share intent under EXTRA_INTENT.
        intent = (AndroidJavaObject)chooser.fields["EXTRA_INTENT"];
        Assert.Equal("image/png", intent.fields["type"]);
        // EXTRA_STREAM holds the Uri object, whose path is the string it was parsed from.
        Assert.Equal("content://shot.png", ((AndroidJavaObject)intent.fields["EXTRA_STREAM"]).fields["path"]);
        Assert.Equal("Beat my score", intent.fields["EXTRA_TEXT"]);
    }
}
