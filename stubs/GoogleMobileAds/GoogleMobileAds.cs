// Stand-in for the Google Mobile Ads SDK: the members GoogleMobileAdsDemoScript calls and the types that
// src/GoogleMobileAds/Common names. No ad network is asked: a load fills at once and raises the loaded event
// unless a test has set MobileAds.NoFill, and then it raises the failed-to-load event; a banner that loads
// shows itself, as the SDK's does. Showing an ad raises
// the events a shown ad raises, and each banner change and each ad shown is reported to the host.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        private class Settings
        {
            public bool noFill;
        }

        /// <summary>The stand-in's switch: while true, no request fills.</summary>
        public static bool NoFill
        {
            get { return Engine.Single<Settings>().noFill; }
            set { Engine.Single<Settings>().noFill = value; }
        }

        public static void Initialize(string appId)
        {
        }

        internal static void Fill(object sender, EventHandler<EventArgs> loaded, EventHandler<AdFailedToLoadEventArgs> failed)
        {
            if (NoFill)
            {
                if (failed != null)
                    failed(sender, new AdFailedToLoadEventArgs { Message = "No fill" });
            }
            else if (loaded != null)
            {
                loaded(sender, EventArgs.Empty);
            }
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            OnAdLoaded += (sender, args) => Show();
        }

        /// <summary>Whether the banner is on screen.</summary>
        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request)
        {
            MobileAds.Fill(this, OnAdLoaded, OnAdFailedToLoad);
        }

        public void Show()
        {
            if (!IsShown)
                Engine.Report("banner shown");
            IsShown = true;
        }

        public void Hide()
        {
            if (IsShown)
                Engine.Report("banner hidden");
            IsShown = false;
        }
    }

    /// <summary>What an interstitial and a rewarded video share: a load, and the events of a showing.</summary>
    public abstract class FullScreenAd
    {
        private bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        protected FullScreenAd()
        {
            OnAdLoaded += (sender, args) => loaded = true;
        }

        protected void Load()
        {
            MobileAds.Fill(this, OnAdLoaded, OnAdFailedToLoad);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        /// <summary>Opens the ad, runs what happens while it is open, then closes it.</summary>
        protected void Show(string report, Action whileOpen)
        {
            loaded = false;
            Engine.Report(report);
            if (OnAdOpening != null)
                OnAdOpening(this, EventArgs.Empty);
            whileOpen();
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            loaded = false;
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            Load();
        }

        public void Show()
        {
            Show("interstitial shown", () => { });
        }
    }

    /// <summary>One per run of the engine, as the SDK keeps one per app.</summary>
    public class RewardBasedVideoAd : FullScreenAd
    {
        public event EventHandler<Reward> OnAdRewarded;

        public static RewardBasedVideoAd Instance
        {
            get { return Engine.Single<RewardBasedVideoAd>(); }
        }

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Load();
        }

        public void Show()
        {
            Show("rewarded video shown", () =>
            {
                if (OnAdRewarded != null)
                    OnAdRewarded(this, new Reward { Type = "continue", Amount = 1 });
            });
        }
    }
}
