using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// Loads and shows the interstitial and the rewarded video, with every AdsEvents handler hooked to
/// the ad event it names.
/// </summary>
public class AdsManager : Singleton<AdsManager>
{
    public string appId = "ADS_APP_ID";
    public string interstitialId = "INTERSTITIAL_AD_UNIT_ID";
    public string rewardedId = "REWARDED_AD_UNIT_ID";
    public InterstitialAd interstitial;
    private RewardBasedVideoAd rewardedVideo;

    /// <summary>
    /// Hooks the rewarded video once; FetchRewarded then only loads it again.
    /// </summary>
    public static void Init()
    {
        MobileAds.Initialize(Instance.appId);
        RewardBasedVideoAd video = new RewardBasedVideoAd(Instance.rewardedId);
        video.OnAdLoaded += AdsEvents.OnAdLoaded;
        video.OnAdFailedToLoad += AdsEvents.OnFailedToLoad;
        video.OnAdStarted += AdsEvents.OnRewardedStarted;
        video.OnAdStarted += (sender, args) => AdsEvents.HandleOnAdStarted();
        video.OnAdRewarded += AdsEvents.OnVideoRewarded;
        video.OnAdClosed += AdsEvents.OnRewardedAdClosed;
        Instance.rewardedVideo = video;
    }

    public void Fetch()
    {
        FetchInterstital();
        FetchRewarded();
    }

    public void FetchInterstital()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.OnAdLoaded += AdsEvents.HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += AdsEvents.HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += AdsEvents.HandleOnAdOpened;
        interstitial.OnAdClosed += AdsEvents.HandleOnAdClosed;
        interstitial.OnAdClosed += AdsEvents.OnInterstitalWatched;
        interstitial.OnAdLeavingApplication += AdsEvents.HandleOnAdLeavingApplication;
        interstitial.LoadAd(new AdRequest());
    }

    public void FetchRewarded()
    {
        rewardedVideo.LoadAd(new AdRequest());
    }

    /// <summary>
    /// With no interstitial ready, loadIfMissing asks for one to be ready next time.
    /// </summary>
    public static void ShowInterstitial(bool loadIfMissing)
    {
        if (Instance.interstitial != null && Instance.interstitial.IsLoaded())
        {
            Instance.interstitial.Show();
        }
        else if (loadIfMissing)
        {
            Instance.FetchInterstital();
        }
    }

    public static void WatchRewardedVideo()
    {
        if (Instance.rewardedVideo != null && Instance.rewardedVideo.IsLoaded())
        {
            Instance.rewardedVideo.Show();
        }
    }
}
