// Stand-ins for the ads plug-ins (UnityEngine.Advertisements, GoogleMobileAds.Api): they print what is
// initialised, loaded and shown; no ad is fetched.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported => Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
        /// <summary>
        /// testMode is ignored here; in Unity Ads it makes the SDK serve test ads.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) => Debug.Log("Unity Ads initialised: " + gameId);
    }
}

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("Mobile Ads initialised: " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        readonly string adUnitId;
        public BannerView(string adUnitId, AdSize size, AdPosition position) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => Debug.Log("Banner loaded: " + adUnitId);
        public void Show() => Debug.Log("Banner shown: " + adUnitId);
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
        public void LoadAd(AdRequest request) => Debug.Log("Interstitial loaded: " + adUnitId);
    }
}
