using GoogleMobileAds.Api;
using UnityEngine;

public class AdsBanner : MonoBehaviour {
	private BannerView bannerView;

    public void Start () {

        #if UNITY_ANDROID
            string appId = "YOUR_ADMOB_APP_ID";
        #endif 

    }

    private void RequestBanner()
    {
        #if UNITY_ANDROID
                    string adUnitId = "YOUR_ADMOB_BANNER_UNIT_ID";
        #endif

    }
    public void ShowBanner()
    {
       
    }


}
