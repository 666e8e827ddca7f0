namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// An interface for requesting synchronous calls to IInAppPurchaseHandler.
    /// </summary>
    internal interface IInAppPurchaseListener
    {
        /// <summary>
        /// Calls OnInAppPurchaseFinished of IInAppPurchaseHandler.
        /// </summary>
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Calls IsValidPurchase of IInAppPurchaseHandler.
        /// </summary>
        /// <returns><c>true</c>, if valid purchase was firesed, <c>false</c> otherwise.</returns>
        bool FireIsValidPurchase(string sku);
    }
}
