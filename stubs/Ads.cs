// Stand-ins for the ad networks, not rebuilt: Unity Ads is ready and reports Finished unless a test
// picks another result; AppLovin and Vungle have no ad unless a test says so.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool ready = true;
        internal static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId)
        {
            return ready;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(result);
        }
    }
}

public static class AppLovin
{
    internal static bool ready;

    public static bool IsIncentInterstitialReady()
    {
        return ready;
    }

    public static void ShowRewardedInterstitial()
    {
        Debug.Log("AppLovin rewarded ad shown");
    }
}

public static class Vungle
{
    internal static bool available;
    public static event Action<string> onAdFinishedEvent;

    public static bool isAdvertAvailable(string placementID)
    {
        return available;
    }

    // The ad plays, and its end is reported on the next frame.
    public static void playAd(string placementID)
    {
        Engine.nextFrame += () => onAdFinishedEvent?.Invoke(placementID);
    }
}
