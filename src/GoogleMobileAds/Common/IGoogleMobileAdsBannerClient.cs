using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface is required to bridge the iOS & Android native SDKs with the Unity SDK for banner ads.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a BannerView, should handle cleanup of a prior banner view if one exists.
        /// </summary>
        /// <param name="adSize">
        /// Associated AdSize for this banner
        /// </param>
        /// <param name="adUnitId">
        /// Ad unit id obtained from https://www.google.com/ads/publisher
        /// </param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads an ad with the supplied AdRequest into the created banner view.
        /// </summary>
        /// <param name="request">
        /// AdRequest containing data such as targeting criteria and extra parameters for mediation.  If
        /// null is passed the SDK will auto-generate a request for convenience.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Should show the banner view.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Should hide the banner view.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Should handle any cleanup on the banner view if any exists, otherwise silently ignore.
        /// </summary>
        void DestroyBannerView();
    }
}
