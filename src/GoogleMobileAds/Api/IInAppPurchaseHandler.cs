namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface required for supporting in app products. Users of this plugin must implement a handler.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// IInAppPurchaseListener's Fire methods call these members of the handler.
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }
}
