// Stand-ins for the ad SDKs: Chartboost (ChartboostSDK), AdMob (the GoogleMobileAdsDemoScript on the
// "AdMob" object) and Vungle. No ad network is reached: each keeps its state and prints and counts
// what it would show.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        public static readonly List<CBLocation> cached = new List<CBLocation>();
        public static int interstitialsShown;

        public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

        /// <summary>An ad is fetched only while the network is reachable, so offline none is cached.</summary>
        public static void cacheInterstitial(CBLocation location)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable && !cached.Contains(location)) cached.Add(location);
        }

        public static void showInterstitial(CBLocation location)
        {
            if (!cached.Remove(location)) return;
            interstitialsShown++;
            Debug.Log("Chartboost: interstitial shown");
        }
    }
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public int interstitialsShown;
    public bool bannerDestroyed;

    public void ShowInterstitial()
    {
        interstitialsShown++;
        Debug.Log("AdMob: interstitial shown");
    }

    public void DestroyBanner()
    {
        bannerDestroyed = true;
        Debug.Log("AdMob: banner removed");
    }
}

public class AdFinishedEventArgs
{
    public bool IsCompletedView;
    public double TimeWatched, TotalDuration;
}

public static class Vungle
{
    public static event Action onAdStartedEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<bool> adPlayableEvent;
    public static string appId;

    public static void init(string androidAppId, string iosAppId, string windowsAppId)
    {
        appId = androidAppId;
        Debug.Log("Vungle: init " + androidAppId);
    }

    /// <summary>Plays a 15 s ad of which the viewer watches watchedSeconds, raising the three events.</summary>
    public static void playAd(double watchedSeconds = 15)
    {
        adPlayableEvent?.Invoke(true);
        onAdStartedEvent?.Invoke();
        onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = watchedSeconds >= 15, TimeWatched = watchedSeconds, TotalDuration = 15 });
    }
}
