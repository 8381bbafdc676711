namespace GoogleMobileAds.Common
{
    // Interface for a native component to inform its monobehaviour of ad events.
    internal interface IAdListener
    {
        // An ad request succeeded.
        void FireAdLoaded();

        // An Ad request failed.
        void FireAdFailedToLoad(string message);

        // The ad has opened.
        void FireAdOpened();

        // An Ad is about to close.
        void FireAdClosing();

        // The ad closed.
        void FireAdClosed();

        // The user will leave the app.
        void FireAdLeftApplication();
    }
}
