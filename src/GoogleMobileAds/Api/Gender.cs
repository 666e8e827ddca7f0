namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the enum's default value.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
