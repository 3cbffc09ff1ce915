/*
 * Creates and loads an interstitial ad when the scene starts and keeps it in a public field;
 * Instance points at the last component to run Awake.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class AdsInterstishial : MonoBehaviour
{ 
	public InterstitialAd interstitial;
	public static AdsInterstishial Instance;
	public void Awake()
    {
		Instance = this;

    }
    public void Start()
    {

        string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    
}
