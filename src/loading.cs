/*
 * Shows a banner on start, then after four seconds tries a video ad or an interstitial, loads
 * scene 8, and logs how the video ad ended.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class loading : MonoBehaviour
{

	public float time;
	void Start () 
	{
        // Time.deltaTime is zero while timeScale is zero, so this keeps the four-second timer in
        // Update moving.
        Time.timeScale = 1;

        // Uses the AdViewScene banner when its adView is set, otherwise the AdMob banner.
        if (AdViewScene.instance.adView)
        {
            AdViewScene.instance.LoadBanner();
        }
        else
        {
            AdmobAds.instance.showBannerAd();
        }
        
    }
	
	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime;
		// time is never reset, so once past 4 seconds this branch runs on every frame until the
		// scene change takes effect.
		if (time > 4) 
		{

            if (Advertisement.IsReady("video"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("video", options);
            }
            else if (AdmobAds.instance.interstitial.IsLoaded())
            {
                AdmobAds.instance.interstitial.Show();
                AdmobAds.instance.ReloadAd();
            }
           

            Application.LoadLevel(8);
		}
	}



    /// <summary>
    /// Result callback passed only to the video ad; it just logs the outcome.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
