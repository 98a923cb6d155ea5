/*
 * Keeps a single ad object alive across scene loads and loads Google Mobile Ads interstitial and
 * rewarded video ads. Awake keeps the first instance and destroys later copies. Start then makes
 * the survivor persistent, initializes the SDK, loads an interstitial, takes the shared rewarded
 * video object, loads it and subscribes to its reward event. ReloadAd repeats both loads, and a
 * banner is built only when showBannerAd is called.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdmobAds : MonoBehaviour
{
    public BannerView bannerAd;
    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;

    public static AdmobAds instance;

    public event EventHandler<Reward> OnAdRewarded;

    private void Awake()
    {
        // The first copy lives on across scene loads; the copy of a scene loaded again goes.
        if (instance)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
    }

    private void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        string appId = "YOUR_ADMOB_APP_ID";
        MobileAds.Initialize(appId);
        RequestInterstitialAds();
        // This must come before AdmobRewardVideoAd, which calls LoadAd on this field and would
        // throw a NullReferenceException if it were still null.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdmobRewardVideoAd();

        // The handler is attached only here, so ReloadAd fetching the object again never adds it
        // twice.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
    }

    private void Update()
    {
    }

    private void RequestInterstitialAds()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

        // Each call replaces the field with a fresh interstitial and drops the previous one.
        interstitial = new InterstitialAd(adUnitId);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    public void showBannerAd()
    {
        string bannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";
        AdRequest request = new AdRequest.Builder().Build();
        // The banner is kept only in this local, not in bannerAd, and each call builds another
        // one.
        BannerView _bannerView = new BannerView(bannerAdUnitId, AdSize.SmartBanner, AdPosition.Top);
        _bannerView.LoadAd(request);
    }

    public void AdmobRewardVideoAd()
    {
        string rewardAdVideoUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, rewardAdVideoUnitId);
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        print("Rewarded");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
    }
    public void ReloadAd()
    {
        RequestInterstitialAds();
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdmobRewardVideoAd();
    }
}
