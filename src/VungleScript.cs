/*
 * When a Vungle ad ends, credits coins if rewardedAd was set, then clears both ad flags. It hears
 * the event only after Start has subscribed.
 */
using UnityEngine;

public class VungleScript : MonoBehaviour
{
    public static string vunglePlacementID = "rewardedVideo";
    public static bool rewardedAd;

    void Start()
    {
        Vungle.onAdFinishedEvent += OnAdFinished;
    }

    void OnAdFinished(string placementID)
    {
        if (rewardedAd)
        {
            InAppsData.RewardedAdWatched();
        }
        rewardedAd = false;
        AppController.adShowing = false;
    }
}
