// Stand-ins for the Audience Network ad scripts of the scene (InterstitialAdScene, AdViewScene),
// an ad service: nothing ever loads, and a banner view holds no ad.
using UnityEngine;

public class InterstitialAdScene : MonoBehaviour
{
    public static InterstitialAdScene instance;
    public bool isLoaded;

    void Awake()
    {
        instance = this;
    }

    public void LoadInterstitial() { }

    public void ShowInterstitial() { }
}

public class AdViewScene : MonoBehaviour
{
    public static AdViewScene instance;
    public Object adView;

    void Awake()
    {
        instance = this;
    }

    public void LoadBanner() { }
}
