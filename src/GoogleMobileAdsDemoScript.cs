using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps the ads for the whole run, reached through the static instance: a bottom banner, an
/// interstitial and a rewarded video. The reward goes to the game that is open.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    // The SDK's published test ids.
    const string appId = "ca-app-pub-3940256099942544~3347511713";
    const string bannerId = "ca-app-pub-3940256099942544/6300978111";
    const string interstitialId = "ca-app-pub-3940256099942544/1033173712";
    const string rewardBasedVideoId = "ca-app-pub-3940256099942544/5224354917";

    BannerView bannerView;
    InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// True while a rewarded video is loaded and not yet shown.
    /// </summary>
    public bool RewardedAds_flag;

    void Start()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        MobileAds.Initialize(appId);

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;

        bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        RequestInterstitial();
        RequestRewardBasedVideo();
    }

    public void show_banner()
    {
        bannerView.Show();
    }

    public void Hide_banner()
    {
        bannerView.Hide();
    }

    void RequestInterstitial()
    {
        interstitial = new InterstitialAd(interstitialId);
        interstitial.OnAdClosed += HandleInterstitialClosed;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // An interstitial shows once, so a new one is loaded for the next time.
        interstitial.Destroy();
        RequestInterstitial();
    }

    public void RequestRewardBasedVideo()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardBasedVideoId);
    }

    public void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            RewardedAds_flag = false;
            rewardBasedVideo.Show();
        }
    }

    void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        RewardedAds_flag = true;
    }

    void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        RewardedAds_flag = false;
        print("Rewarded video failed to load: " + args.Message);
    }

    void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();
    }

    /// <summary>
    /// Each game keeps its controller in a static; only the one of the open scene is alive, the
    /// others compare equal to null.
    /// </summary>
    void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (colorContrsller.instance != null) colorContrsller.instance.getReward();
        if (OperatorContraller.instance != null) OperatorContraller.instance.getReward();
        if (AnswerContraller.instance != null) AnswerContraller.instance.getReward();
        if (statementContraller.instance != null) statementContraller.instance.getReward();
        if (scrambledController.instance != null) scrambledController.instance.getReward();
        if (DoNotTouchContraller.instance != null) DoNotTouchContraller.instance.getReward();
        if (aqveriumContraller.instance != null) aqveriumContraller.instance.getReward();
        if (MMContraler.instance != null) MMContraler.instance.getReward();
        if (incrementcolor.instance != null) incrementcolor.instance.getReward();
        if (IncrementOrder.instance != null) IncrementOrder.instance.getReward();
        if (ChattaiContaller.instance != null) ChattaiContaller.instance.getReward();
        if (memoryMatch.mm != null) memoryMatch.mm.getReward();
        if (BrainShift.instance != null) BrainShift.instance.getReward();
        if (BallSpeedContraller.instance != null) BallSpeedContraller.instance.getReward();
    }
}
