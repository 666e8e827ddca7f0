namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An arbitrary interface that most mediated ad SDKs implement.  This is a good starting point for
    /// your adapter when integrating with the UnityPlugin SDK as it wraps the concepts for most SDKs.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Called when an ad is clicked.  The user will be taken outside the app, typically to the App Store or
        /// default web browser.  You should mediate this event to your UnityPlugin Event Handler.
        /// </summary>
        void FireAdLeftApplication();

        /// <summary>
        /// Called when an ad request loaded an ad.  You should mediate this event to your UnityPlugin Event Handler.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Called when an ad request failed to load an ad.  You should mediate this event to your UnityPlugin Event Handler.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Called when an ad is shown in a modal state, taking over the screen and blocking user interaction.
        /// This normally occurs after you request an ad from your interstitial adapter.
        /// Betters & BannerAd's generally block your app from being used and will one day be deprecated, however
        /// some networks still exhibit this behavior when calling for a BannerAd.  You should mediate this event
        /// to your UnityPlugin Event Handler.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Called when a modal interstitial is about to close.  You should mediate this event to your UnityPlugin
        /// Event Handler.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// A callback point for modal interstitials named analogously to do trackViewWillDismiss &
        /// trackViewDidDismiss in the GADBannerViewDelegate protocol for GoogleMobileAds.  You should mediate this
        /// event to your UnityPlugin Event Handler.
        /// </summary>
        void FireAdClosed();
    }
}
