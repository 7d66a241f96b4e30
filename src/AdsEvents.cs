/*
 * Static handlers that ad objects can be wired to. A caller stores a pending reward action in
 * onVideoRewarded, and OnVideoRewarded runs it once when a rewarded video pays out. Closing a
 * rewarded ad or finishing an interstitial asks AdsManager to load the next ad. The remaining
 * handlers only write to the log.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
public static class AdsEvents
{
    /// <summary>
    /// A one-shot reward action, such as ReviveScreen's Revive, that is replaced whenever a new
    /// video is requested.
    /// </summary>
    public static System.Action onVideoRewarded;

    public static void OnVideoRewarded(object sender, EventArgs args)
    {
        if (onVideoRewarded != null)
        {
            onVideoRewarded();
        }
        // Cleared after running, so a later reward cannot repeat the action stored for an earlier
        // video.
        onVideoRewarded = null;

    }

    public static void OnFailedToLoad(object sender, EventArgs args)
    {
        Debug.Log("AD FAILED TO LOAD: " + args + " " + sender);
    }

    public static void OnAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("ON AD LOADED: " + args + " " + sender);
    }

    public static void OnRewardedAdClosed(object sender, EventArgs args)
    {
        AdsManager.Instance.FetchRewarded();
    }
    public static void OnRewardedStarted(object sender, EventArgs args)
    {
    }

    public static void OnInterstitalWatched(object sender, EventArgs args)
    {
        // The finished interstitial is destroyed before a new one is requested.
        AdsManager.Instance.interstitial.Destroy();
        AdsManager.Instance.FetchInterstital();
    }

    #region Google Ads Callbacks
    public static void HandleOnAdLoaded(object sender, EventArgs args)
    {
        Debug.LogWarning("HandleAdLoaded event received");
    }

    public static void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.LogWarning(
                "HandleFailedToReceiveAd event received with message: "
                                + args.Message);
    }

    public static void HandleOnAdOpened(object sender, EventArgs args)
    {
        Debug.LogWarning("HandleAdOpened event received");
    }

    public static void HandleOnAdClosed(object sender, EventArgs args)
    {
        Debug.LogWarning("HandleAdClosed event received");
    }

    public static void HandleOnAdLeavingApplication(object sender, EventArgs args)
    {
        Debug.LogWarning("HandleAdLeavingApplication event received");
    }

    public static void HandleOnAdStarted()
    {
        Debug.Log("Ad Started");
    }
    #endregion
}
