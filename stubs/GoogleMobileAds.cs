// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt here): every ad loads at
// once, and showing one raises its opening, (reward,) and closed events. Nothing is fetched or shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Debug.Log("[ads] initialised " + appId);
        }
    }

    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
    }

    public class InterstitialAd
    {
        protected readonly string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        /// <summary>
        /// The ad counts as loaded at once and OnAdLoaded fires before this returns. In the
        /// plug-in, loading is asynchronous and can fail. OnAdFailedToLoad is never raised here.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            loaded = true;
            if (OnAdLoaded != null)
            {
                OnAdLoaded(this, EventArgs.Empty);
            }
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Debug.Log("[ads] showing " + adUnitId);
            if (OnAdOpening != null)
            {
                OnAdOpening(this, EventArgs.Empty);
            }
            Watched();
            if (OnAdClosed != null)
            {
                OnAdClosed(this, EventArgs.Empty);
            }
        }

        protected virtual void Watched()
        {
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    /// <summary>A rewarded video: watching it to the end raises started and rewarded before closed.</summary>
    public class RewardBasedVideoAd : InterstitialAd
    {
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;

        public RewardBasedVideoAd(string adUnitId) : base(adUnitId)
        {
        }

        protected override void Watched()
        {
            if (OnAdStarted != null)
            {
                OnAdStarted(this, EventArgs.Empty);
            }
            if (OnAdRewarded != null)
            {
                OnAdRewarded(this, new Reward());
            }
        }
    }
}
