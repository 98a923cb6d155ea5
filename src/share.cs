/*
 * Drives the main menu. Each frame it shows the saved coin and life counts in labels, and on
 * Escape it loads scene 8 and tries to show an interstitial ad. Buttons load other scenes, open or
 * close the rate, daily reward, hourly reward and exit panels, share the store link through an
 * Android send intent, and play video or interstitial ads. Several handlers try ad sources in a
 * fixed order and show only the first one that is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class share : MonoBehaviour {
	public int ratedStar;
	string subject="Stack Go Jump";	
	string body="https://play.google.com/store/apps/details?id=com.stack.go.cube.jump.game";
	public UILabel coinla,lifestext;
	public GameObject ratepop,exitwindow,dailypage,hourlypage;
	public GameObject[] starts;
	void Start () {
		// Sets the time scale back to 1 so that time-based movement runs at normal speed in this
		// scene.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		coinla.text = PlayerPrefs.GetInt ("coins").ToString ();
		print ("adssadsad"+PlayerPrefs.GetInt("coins"));
		lifestext.text = PlayerPrefs.GetInt ("life").ToString ();
		print ("adssadsad"+PlayerPrefs.GetInt("life"));
		coinla.text = string.Empty+PlayerPrefs.GetInt ("coins");
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(8);
			// The scene's own interstitial is tried first, then Unity Ads, then the AdmobAds
			// interstitial, which is reloaded after it is shown. If none of them is ready, no ad
			// appears.
			if (InterstitialAdScene.instance.isLoaded) {
				InterstitialAdScene.instance.ShowInterstitial ();
			} else if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (AdmobAds.instance.interstitial.IsLoaded()) {
				AdmobAds.instance.interstitial.Show ();
				AdmobAds.instance.ReloadAd ();
			}
		}
	}

	public void shareText() {
		// Builds an ACTION_SEND intent of plain text, with the subject and the store link as its
		// text, and starts it from Unity's current Android activity so that Android offers the
		// apps that accept text.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call ("startActivity", intentObject);

	}

	public void Play()
	{		
		Application.LoadLevel(2);
		fa.instance.FirebasePlay ();
	}
	public void Rate()
	{
		ratepop.SetActive (true);
	}
	public void Dailyrewards()
	{
		dailypage.SetActive (true);
	}
	public void HourlyRewards()
	{
		hourlypage.SetActive (true);
	}

	public void Achi()
	{
		Application.LoadLevel(4);
	}
	public void RewardClose()
	{
		if (InterstitialAdScene.instance.isLoaded) {
			InterstitialAdScene.instance.ShowInterstitial ();
		} else if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else if (AdmobAds.instance.interstitial.IsLoaded()) {
			AdmobAds.instance.interstitial.Show ();
			AdmobAds.instance.ReloadAd ();
		}
		dailypage.SetActive (false);
	}
	public void RewardClose1()
	{
		if (InterstitialAdScene.instance.isLoaded) {
			InterstitialAdScene.instance.ShowInterstitial ();
		} else if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else if (AdmobAds.instance.interstitial.IsLoaded()) {
			AdmobAds.instance.interstitial.Show ();
			AdmobAds.instance.ReloadAd ();
		}
		hourlypage.SetActive (false);
	}
	public void Yes()
	{
		Application.Quit ();
	}
	public void No()
	{
		if (InterstitialAdScene.instance.isLoaded) {
			InterstitialAdScene.instance.ShowInterstitial ();
		} else if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		} else if (AdmobAds.instance.interstitial.IsLoaded()) {
			AdmobAds.instance.interstitial.Show ();
			AdmobAds.instance.ReloadAd ();
		}
		exitwindow.SetActive (false);
	}
	public void Giftbox()
	{
		// A rewarded video is tried first, with Unity Ads as the fallback.
		if (AdmobAds.instance.rewardBasedVideo.IsLoaded()) {
			AdmobAds.instance.rewardBasedVideo.Show();
			AdmobAds.instance.ReloadAd ();
			Debug.Log("RV1");
		}else if (Advertisement.IsReady ()){
			Advertisement.Show ();
		}
	}
	public void RateGame(int ratestar)
	{
		// Ratings 1 to 5 map to starts[1] through starts[5], so the array needs at least six
		// entries. For ratestar 3, stars 1 to 3 turn on and stars 4 and 5 turn off.
		for(int i=1;i<=5;i++)
		{
			if(i<=ratestar)
			{
				starts[i].gameObject.SetActive(true);
			}
			else
			{
				starts[i].gameObject.SetActive(false);
			}
		}
		ratedStar = ratestar;
	}
	public void Submit() {
		// Only a rating above 4 saves rate as "false" and opens the store page; lower ratings just
		// close the popup.
		if (ratedStar > 4) {
			PlayerPrefs.SetString("rate","false");
			ratepop.SetActive (false);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.stack.go.cube.jump.game");
		} else {
			ratepop.SetActive (false);
		}
	}
	public void Rateclose()
	{
		ratepop.SetActive (false);
	}
}
