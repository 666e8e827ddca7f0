namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An interface that represents an iOS in-app purchase result.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        void FinishPurchase();
        /// <summary>
        /// Identifier of the product this purchase result belongs to.
        /// </summary>
        string ProductId { get; }
    }
}
