using GoogleMobileAds.Api;
using UnityEngine;

public class AdsBanner : MonoBehaviour {
	private BannerView bannerView;

    public void Start () {

        #if UNITY_ANDROID
            string appId = "YOUR_ADMOB_APP_ID";
        #endif 
        MobileAds.Initialize(appId);
        RequestBanner();

    }

    private void RequestBanner()
    {
        #if UNITY_ANDROID
                    string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
        #endif
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        bannerView.LoadAd(new AdRequest.Builder().Build());

    }
    public void ShowBanner()
    {
        bannerView.Show();
    }


}
