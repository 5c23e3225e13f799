namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender values in the ads API; Unknown is the enum default.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,
        
        /// <summary>
        /// The user is male.
        /// </summary>
        Male,
        
        /// <summary>
        /// The user is Female.
        /// </summary>
        Female
    }
}
