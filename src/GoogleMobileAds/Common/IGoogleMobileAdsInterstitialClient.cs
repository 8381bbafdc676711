#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    // Defines a native interstitial client and its desired mediation behavior.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an intersitial ad view.
        void CreateInterstitialAd(string adUnitId);

        // Asynchronously loads a new interstitial.
        void LoadAd(AdRequest request);

        // Determine whether an interstitial ad is ready to be shown.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
