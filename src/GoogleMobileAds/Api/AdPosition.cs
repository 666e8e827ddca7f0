namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The banner ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Explicit values keep each position's number fixed if members are reordered.
        /// </summary>
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
}
