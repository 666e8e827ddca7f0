using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is required to bridge the iOS & Android native SDKs with the Unity SDK for Interstitial ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad and loads it with the specified ad unit.
        /// </summary>
        /// <param name="adUnitId">
        /// Ad unit id obtained from https://www.google.com/ads/publisher
        /// </param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads an interstitial ad with the specified request.
        /// </summary>
        /// <param name="request">
        /// AdRequest containing data such as targeting criteria and extra parameters for mediation.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns whether or not an interstitial ad is loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Presents an interstitial ad to the UI.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys an interstitial ad.
        /// </summary>
        void DestroyInterstitial();

        /// <summary>
        /// Sets the in-app purchase related parameters.
        /// </summary>
        /// <param name="listener">Delegate that represents the in-app purchase listener.</param>
        /// <param name="androidPublicKey">The Google Play public key for verifying Android purchases.</param>
        void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
    }
}
