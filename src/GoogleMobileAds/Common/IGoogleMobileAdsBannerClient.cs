#region

using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    // Defines a native banner client and its desired mediation behavior.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a simple banner ad view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Asynchronously loads a new banner.
        void LoadAd(AdRequest request);

        // Show the AdView when ready.
        void ShowBannerView();

        // Hide the AdView.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
