/*
 * Keeps one persistent ad manager with a banner built once and kept hidden until a scene shows it,
 * plus an interstitial offered every few rounds. GameScenarioScript.adsCount counts rounds down
 * from 5: each round start calls LoadInterstitial, and each hit calls ShowInterstitial, which
 * resets the count only when a loaded ad is shown.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(System.Type type)
    {
    }
}

public class AdMob : MonoBehaviour
{
    public static AdMob instance;
    public static InterstitialAd interstitial;
    public static BannerView bannerView = null;

	void Awake()
	{
		if (instance != null && instance != this) Destroy(gameObject);
		else
		{
			instance = this;
		}
		DontDestroyOnLoad(this);
	}

	// Use this for initialization
	void Start ()
	{
        
		if (bannerView == null)
		{
            bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.MediumRectangle, AdPosition.Bottom);
		}
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice("SIMULATOR")
                .AddTestDevice("YOUR_TEST_DEVICE_ID")
                .Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
        // The banner is loaded but hidden at once; HighScore shows it, and NavigationScript hides
        // it before going to RateUs.
        bannerView.Hide();
	}

    public static void LoadInterstitial()
	{
        // Any previous interstitial is destroyed on every call, whether or not a new one is
        // loaded.
        if (interstitial != null) {
            interstitial.Destroy();
        }
        // Starting from 5, the first four calls step the count down to 1 and the fifth loads an
        // ad. If that ad is not ready when the kite is hit, the count stays 1 and the next round
        // loads again.
        if (GameScenarioScript.adsCount == 1)
        {
            interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();
            // Load the interstitial with the request.
            interstitial.LoadAd(request);
        }
        else
        {
            GameScenarioScript.adsCount--;
        }
	}

	public static void ShowInterstitial()
	{
        if (interstitial != null && interstitial.IsLoaded())
        {
            GameScenarioScript.adsCount = 5;
            interstitial.Show();
        }
	}
}
