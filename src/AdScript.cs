/*
 * Loads a smart-sized banner ad at the bottom of the screen when the component starts, using a
 * request that marks the simulator and one device as test devices.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class AdScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		showBannerAd();
	}
	
	void showBannerAd() {
		
		string adUnitId = "ca-app-pub-3940256099942544/6300978111";

		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("YOUR_TEST_DEVICE_ID")
			.Build();

		BannerView bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);

		bannerView.LoadAd(request);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
