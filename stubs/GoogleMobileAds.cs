// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service: every request
// is taken and recorded in MobileAds.requests, no ad ever loads, and Show of an ad that isn't
// loaded shows nothing.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        /// <summary>The ad unit ids that ads were requested for, in order.</summary>
        public static readonly List<string> requests = new List<string>();
        /// <summary>The app ids that the plug-in was initialized with, in order.</summary>
        public static readonly List<string> initialized = new List<string>();
        public static void Initialize(string appId) => initialized.Add(appId);
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class Reward : EventArgs { }

    public abstract class Ad
    {
        protected string adUnitId;
        public void LoadAd(AdRequest request) => MobileAds.requests.Add(adUnitId);
        public bool IsLoaded() => false;
        public void Show() { }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = adUnitId;
            LoadAd(request);
        }
    }
}
