/*
 * Checks which interstitial source each ad script shows and how the rewarded video pays out. Load
 * starts a level, adds an AdMob component and the script under test, then runs one frame so their
 * start-up code fires; the shown-ad counters on Chartboost and on the AdMob component then tell
 * which source played. Each test relies on the base constructor having emptied the Chartboost
 * cache and zeroed its counter.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class AdTests : Level
{
    GoogleMobileAdsDemoScript admob;

    /// <summary>
    /// The level is loaded before the objects are added so they belong to it; admob is replaced on
    /// each call, so later asserts read the component from the last load.
    /// </summary>
    void Load<T>(int level) where T : MonoBehaviour, new()
    {
        Application.LoadLevel(level);
        admob = Add<GoogleMobileAdsDemoScript>("AdMob");
        Add<T>("Ads");
        Engine.Frame();
    }

    [Fact]
    public void AfterACompletionTheMainMenuShowsOneAdThenCachesAgain()
    {
        // Online here; the fallback test below skips this line and expects AdMob instead.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        AppController.chartBoostMainMenu = true;
        Load<ChartBoostCall>(1);
        Assert.Equal(1, Chartboost.interstitialsShown);
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
        Assert.False(AppController.chartBoostMainMenu);
        // The first load cleared chartBoostMainMenu, so this second menu load shows nothing: the
        // Chartboost count stays 1 and AdMob stays at 0.
        Load<ChartBoostCall>(1);
        Assert.Equal(1, Chartboost.interstitialsShown);
        Assert.Equal(0, admob.interstitialsShown);
    }

    [Fact]
    public void WithNoCachedAdTheMainMenuFallsBackToAdMob()
    {
        AppController.chartBoostMainMenu = true;
        Load<ChartBoostCall>(1);
        Assert.Equal(1, admob.interstitialsShown);
        Assert.Equal(0, Chartboost.interstitialsShown);
    }

    [Fact]
    public void EveryLevelEndShowsAnAdAndCachesTheNext()
    {
        // Trace: with an empty cache the first level end falls back to AdMob (1); once online and
        // cached, two more level ends show two Chartboost ads and a cached one remains, so each
        // shown ad is followed by caching the next.
        Load<ChartBoostCallGameLoopEnd>(3);
        Assert.Equal(1, admob.interstitialsShown);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Chartboost.cacheInterstitial(CBLocation.Default);
        Load<ChartBoostCallGameLoopEnd>(3);
        Load<ChartBoostCallGameLoopEnd>(3);
        Assert.Equal(2, Chartboost.interstitialsShown);
        Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
    }

    [Fact]
    public void ACompletedRewardedVideoRewardsItsObjectAndEveryAdClearsTheFlags()
    {
        InitializeVungle vungle = Add<InitializeVungle>("Vungle");
        Engine.Frame();
        Assert.Equal("YOUR_VUNGLE_APP_ID", Vungle.appId);
        Application.LoadLevel(2);
        Receiver reward = Add<Receiver>("Reward");
        PlayerPrefs.SetString("ObjectToFind", "Reward");
        Engine.Frame();
        // The Vungle object is made before LoadLevel(2) and is still alive after it; ObjectToFind
        // names the object that receives VideoWatched.
        Assert.True(vungle != null);

        InitializeVungle.rewardedAd = true;
        InitializeVungle.simpleAd = true;
        // Called with an argument, the ad clears both flags yet pays no reward; called with none
        // and only rewardedAd set, it sends one VideoWatched to Reward.
        Vungle.playAd(5);
        Assert.Equal(0, reward.videos);
        Assert.False(InitializeVungle.rewardedAd || InitializeVungle.simpleAd);
        InitializeVungle.rewardedAd = true;
        Vungle.playAd();
        Assert.Equal(1, reward.videos);

        // With the component disabled the ad neither rewards nor clears rewardedAd.
        vungle.enabled = false;
        InitializeVungle.rewardedAd = true;
        Vungle.playAd();
        Assert.Equal(1, reward.videos);
        Assert.True(InitializeVungle.rewardedAd);
    }
}
